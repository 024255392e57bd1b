using UnityEngine;
using System.Collections;

namespace MELVERIX
{
    [AddComponentMenu("NGUI/UI/ProgressBarExtend")]
    public class QUIProgressBarExtend : MonoBehaviour
    {

        void Start()
        {
            progress_bar = gameObject.GetComponent<UIProgressBar>();
            progress_bar_bg_fg = transform.GetComponent<UIProgressBar>();
            EventDelegate.Add(progress_bar.onChange, OnChange_ProgressBar);
        }


        /// <summary>
        /// Every change starts its own 0.1 s delay. After it, the bar drains at 0.4 per second, so
        /// 0.8 to 0.4 takes 1 s.
        /// </summary>
        void OnChange_ProgressBar()
        {
            value_new = UIProgressBar.current.value;
            StartCoroutine(DelayTime());
        }

        void Update()
        {

            if (b_on_change)
            {
                progress_bar_bg_fg.value -= Time.deltaTime * 0.4f;
                if (progress_bar_bg_fg.value <= value_new)
                {
                    progress_bar_bg_fg.value = value_new;
                    b_on_change = false;
                }
            }
        }

        private IEnumerator DelayTime()
        {
            yield return new WaitForSeconds(0.1f);
            b_on_change = true;
        }

        private UIProgressBar progress_bar;
        private UIProgressBar progress_bar_bg_fg;

        private bool b_on_change = false;
        private float value_new = 0;

    }
}
