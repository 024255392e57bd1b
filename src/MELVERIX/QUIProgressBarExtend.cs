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
        /// Every change starts its own 0.1 s delay. The drained bar is this same bar, already at the
        /// new value, so the drain only holds it there; its own steps are not taken as changes.
        /// </summary>
        void OnChange_ProgressBar()
        {
            if (b_draining) return;
            value_new = UIProgressBar.current.value;
            StartCoroutine(DelayTime());
        }

        void Update()
        {

            if (b_on_change)
            {
                b_draining = true;
                progress_bar_bg_fg.value -= Time.deltaTime * 0.4f;
                if (progress_bar_bg_fg.value <= value_new)
                {
                    progress_bar_bg_fg.value = value_new;
                    b_on_change = false;
                }
                b_draining = false;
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
        private bool b_draining = false;
        private float value_new = 0;

    }
}
