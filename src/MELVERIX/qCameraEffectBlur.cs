/*
 * Blurs the camera image after rendering while the graphics manager's blur switch is on. The
 * material property lazily finds the blur shader and builds a material for it, and OnEnable and
 * OnRenderImage turn the component off when either is missing or blur is switched off.
 * OnRenderImage downsamples the frame, runs alternating blur passes, and copies the result to the
 * destination.
 */
using UnityEngine;


namespace MELVERIX
{
    [RequireComponent(typeof(Camera))]
    public class QCameraEffectBlur : MonoBehaviour {
        [SerializeField]
        public int downsample = 1;
        [SerializeField]
        public float blurSize = 3.0f;
        [SerializeField]
        public int blurIterations = 1;

        private Shader _blurShader;
        private Material _blurMaterial;
    
        /// <summary>
        /// Returns null when the shader cannot be found. The material is built once and destroyed
        /// in OnDestroy.
        /// </summary>
        public Material material {
            get {
                if (_blurShader == null ) {
                    _blurShader = Shader.Find("Hidden/SimpleBlur");
                }
                if (_blurMaterial == null  && _blurShader != null) {
                    _blurMaterial = new Material(_blurShader);
                    _blurMaterial.hideFlags = HideFlags.DontSave;
                } 
                return _blurMaterial;
            }
        }
    
        void OnDestroy ()
        {
            if( _blurMaterial )
            {
			    Destroy (_blurMaterial);
			    _blurMaterial = null;
            }
	    }
    
    
        void OnEnable ()
        {
            if( !QGfxManager.Instance.UseBlur )
            {
                enabled = false;
            }
		    if (material == null) {
                enabled = false;
			    return;
		    }
	    }
    
    
        void OnRenderImage (RenderTexture source, RenderTexture destination) {
            // Passing the image through unchanged keeps the camera output intact on the frame the
            // component turns itself off.
            if( (_blurMaterial == null)|| !QGfxManager.Instance.UseBlur )
            {
                Graphics.Blit( source, destination );
                enabled = false;
                return;
            }

            // off is 1 / 2^downsample, so downsample 1 gives 0.5 and blurSize 3 sets the parameter
            // to (1.5, -1.5).
            float off = (1.0f / (1.0f * (1<<downsample)));
            _blurMaterial.SetVector ("_Parameter", new Vector4 (blurSize * off, -blurSize * off, 0.0f, 0.0f));
            source.filterMode = FilterMode.Bilinear;

            // Each step of downsample halves the size, so a 1920 x 1080 source at downsample 1
            // becomes 960 x 540.
            int rtW = source.width >> downsample;
            int rtH = source.height >> downsample;
		
            // downsample
            RenderTexture rt = RenderTexture.GetTemporary (rtW, rtH,0, source.format);
            rt.filterMode = FilterMode.Bilinear;
            Graphics.Blit (source, rt,_blurMaterial,0);

            for(int i=0; i < blurIterations; i++) {
                // Each iteration widens the offset by its index, so with the values above,
                // iteration 1 uses (2.5, -2.5).
                float iterationOffs = (i*1.0f);
                _blurMaterial.SetVector ("_Parameter", new Vector4 (blurSize * off + iterationOffs, -blurSize * off - iterationOffs, 0.0f, 0.0f));
			
                // vertical blur
                RenderTexture rt2 = RenderTexture.GetTemporary (rtW, rtH, 0, source.format);
                rt2.filterMode = FilterMode.Bilinear;
                Graphics.Blit (rt, rt2, _blurMaterial, 1);
                // Each temporary is released as soon as it has been read, so at most two are held
                // at once.
                RenderTexture.ReleaseTemporary (rt);
                rt = rt2;
			
                // horizontal blur
                rt2 = RenderTexture.GetTemporary (rtW, rtH, 0, source.format);
                rt2.filterMode = FilterMode.Bilinear;
                Graphics.Blit (rt, rt2, _blurMaterial, 2);
                RenderTexture.ReleaseTemporary (rt);
                rt = rt2;
            }

            Graphics.Blit (rt, destination);
		    RenderTexture.ReleaseTemporary (rt);
	    }
    }
}
