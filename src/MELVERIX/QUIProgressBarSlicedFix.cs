/*
 * Keeps the foreground widget of the UIProgressBar on this object disabled while the value is 0
 * and enabled above 0. This is checked at Start and on each change.
 */
using UnityEngine;

namespace MELVERIX
{
    // fix progress bar's foreground
    public class QUIProgressBarSlicedFix : MonoBehaviour
    {
        void Start()
        {
            progress_bar = transform.GetComponent<UIProgressBar>();
            bar_fg = progress_bar.foregroundWidget;
            EventDelegate.Add(progress_bar.onChange, OnChange_ProgressBar);
            bar_fg.enabled = progress_bar.value > 0;
        }

        void OnChange_ProgressBar()
        {
            // The foreground widget is fetched again on each change, so a replaced widget is still
            // covered.
            bar_fg = progress_bar.foregroundWidget;
            bar_fg.enabled = progress_bar.value > 0;
        }

        private UIWidget bar_fg;
        private UIProgressBar progress_bar;
    }
}
