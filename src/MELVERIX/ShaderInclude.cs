/*
 * Holds an inspector-set array of Shader references on its GameObject.
 */
using UnityEngine;

namespace MELVERIX
{
    public class ShaderInclude : MonoBehaviour
    {
        public Shader[] list;
    }
}
