/*
 * Drives a two-layer energy bar: the UIProgressBar on this object and a "progress_bar_fg" child
 * bar. When the background value drops, the foreground jumps down to it at once; when it rises,
 * the foreground climbs 0.1 per second until it catches up.
 */
using UnityEngine;

namespace MELVERIX
{
	[AddComponentMenu("NGUI/UI/Hud Enegy BarBase")]
	public class QUIHudEnegyBar : MonoBehaviour
	{
        private UIProgressBar barProgressBg;
        private UIProgressBar barProgressFg;

        private bool b_on_change = false;
        private float value_new = 0;


        void Awake()
        {
            barProgressBg = gameObject.GetComponent<UIProgressBar>();
            barProgressFg = gameObject.transform.Find("progress_bar_fg").GetComponent<UIProgressBar>();
            EventDelegate.Add(barProgressBg.onChange, OnChange_ProgressBar);
        }

        /// <summary>
        /// Raises the background value by 0.05 once at start.
        /// </summary>
        void Start()
        {
            // 手动对齐
            barProgressBg.value += 0.05f;
        }

        void OnChange_ProgressBar()
        {
            value_new = UIProgressBar.current.value;
            // Same or lower values are copied at once. Higher values are left to Update, with
            // value_new as the target.
            if (barProgressFg.value >= value_new)
            {
                barProgressFg.value = value_new;
            }
            else
            {
                b_on_change = true;
            }
        }

        void Update()
        {
            if (b_on_change)
            {
                // Climbing from 0.3 to 0.5 at 0.1 per second takes about 2 s, and the last step is
                // clamped to the target.
                barProgressFg.value += Time.deltaTime * 0.1f;
                if (barProgressFg.value >= value_new)
                {
                    barProgressFg.value = value_new;
                    b_on_change = false;
                }
            }
        }

    }
}
