using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// A bar that fills over a given time while something is collected or opened, with its text;
    /// when full it closes and calls back with the caller's param. Closing it early (by
    /// QCommonLoadUIController) cancels without the call. With enableClick the rest of the
    /// screen stays clickable, so the player can walk away.
    /// </summary>
    public class QCommonProgressUIController : QBaseController
    {
        public const string UI_NAME = "UI_CommonProgress";

        public delegate void ProgressFinishCallBack(object param);

        private UILabel _content;
        private UIProgressBar _bar;
        private GameObject _mask;

        private ProgressFinishCallBack _callback;
        private object _param;
        private float _openTime;
        private float _elapsed;
        private bool _running;

        protected override void PreInit()
        {
            Transform panel = transform.Find("Root/Panel");
            _content = panel.Find("Content").GetComponent<UILabel>();
            _bar = panel.Find("Progress").GetComponent<UIProgressBar>();
            Transform mask = transform.Find("Root/MaskBg");
            _mask = mask != null ? mask.gameObject : null;
        }

        public void SetParam(string content, ProgressFinishCallBack callback, object param, float openTime, bool enableClick)
        {
            _content.text = content;
            _callback = callback;
            _param = param;
            _openTime = openTime;
            _elapsed = 0f;
            _bar.value = 0f;
            if (_mask != null)
            {
                _mask.SetActive(!enableClick);
            }
            _running = true;
        }

        void Update()
        {
            if (!_running)
            {
                return;
            }
            _elapsed += Time.deltaTime;
            _bar.value = _openTime > 0f ? Mathf.Clamp01(_elapsed / _openTime) : 1f;
            if (_elapsed >= _openTime)
            {
                _running = false;
                ProgressFinishCallBack callback = _callback;
                object param = _param;
                QUIManager.Instance.RemoveUIByName(UI_NAME);
                if (callback != null)
                {
                    callback(param);
                }
            }
        }
    }
}
