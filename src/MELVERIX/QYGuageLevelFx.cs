using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// The beast's anger gauge in battle: a progress bar whose glow ("Fx") lights up once the
    /// gauge reaches FULL_LEVEL (full anger fills it to 0.7; the rest of the bar is the safety
    /// margin). The bar moves to a new value over a short time rather than jumping.
    /// </summary>
    public class QYGuageLevelFx : MonoBehaviour
    {
        public const float FULL_LEVEL = 0.7f;
        private const float FILL_SPEED = 1f;

        /// <summary>
        /// The camera that draws the gauge; the glow is kept on its layer.
        /// </summary>
        public Camera UICamera;

        private UIProgressBar _bar;
        private Transform _fx;
        private float _target;

        void Awake()
        {
            _bar = GetComponent<UIProgressBar>();
            _fx = transform.Find("Fx");
            if (_fx != null)
            {
                _fx.gameObject.SetActive(false);
            }
        }

        public void SetValue(float value)
        {
            _target = Mathf.Clamp01(value);
            // A drop is shown at once; a rise is filled in Update.
            if (_bar != null && _bar.value > _target)
            {
                _bar.value = _target;
            }
            UpdateFx();
        }

        void Update()
        {
            if (_bar == null || _bar.value >= _target)
            {
                return;
            }
            _bar.value = Mathf.Min(_target, _bar.value + FILL_SPEED * Time.deltaTime);
        }

        private void UpdateFx()
        {
            if (_fx == null)
            {
                return;
            }
            bool full = _target >= FULL_LEVEL - 0.0001f;
            _fx.gameObject.SetActive(full);
            if (full && UICamera != null)
            {
                _fx.gameObject.layer = UICamera.gameObject.layer;
            }
        }
    }
}
