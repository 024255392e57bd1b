/*
 * Empty component: it declares no fields and no behaviour.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QPlaceHolder : MonoBehaviour
    {
    }
}
