/*
 * Swaps a renderer's material for a highlight material while enabled and swaps it back when
 * disabled. The material property lazily clones a material loaded from Resources. OnEnable copies
 * the original main texture onto the clone before assigning it, OnDisable restores the saved
 * material, and ChangeMatParams sets the rim color and strength on the clone.
 */
using UnityEngine;


namespace MELVERIX
{
    public class QHighLightMaterial : MonoBehaviour
    {
        Material _oldMat;
        Material _newMat;
        Renderer _renderer;


        Material material
        {
            get
            {
                if (_newMat == null)
                {
                    Material mat = Resources.Load<Material>("Shader/HLMat");
                    if (mat != null)
                    {                        
                        // Cloning keeps changes made by ChangeMatParams off the loaded asset, and
                        // the clone is destroyed in OnDestroy.
                        _newMat = new Material(mat) { hideFlags = HideFlags.DontSave};
                    }
                }
                return _newMat;
            }
        }


        void Awake()
        {
            _renderer = GetComponent<Renderer>();
            // Starting disabled means the swap happens only when something enables the component.
            enabled = false;
        }

        void OnDestroy()
        {
            if (_newMat)
            {
                Destroy(_newMat);
                _newMat=null;
            }
        }

        protected void OnEnable()
        {
            if (material != null)
            {
                if (QGfxManager.Instance.IsSupportShader(material.shader))
                    enabled = true;

                if (_renderer != null)
                {
                    // Reading Renderer.material gives this renderer its own material instance,
                    // which is what OnDisable puts back.
                    _oldMat = _renderer.material;
                    material.mainTexture = _oldMat.mainTexture;
                    _renderer.material = material;
                }
            }
        }

        protected void OnDisable()
        {
            if (_renderer != null && _oldMat != null)
            {
                _renderer.material = _oldMat;
            }
        }

        public void ChangeMatParams(Color rimColor, float rimIntensity, float rimPower)
        {
            Material mat = material;
            if (mat)
            {
                mat.SetColor("_RimColor", rimColor);
                mat.SetFloat("_RimIntensity", rimIntensity);
                mat.SetFloat("_RimPower", rimPower);
            }
        }
    }
}
