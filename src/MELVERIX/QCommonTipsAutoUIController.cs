/*
 * Each time the tip is enabled, rewinds its panel's alpha and scale tweens if present and
 * schedules a timer event that removes UI_CommonTipsAuto, so the tip closes itself.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QCommonTipsAutoUIController : QBaseController
    {
        private Transform mPanelTransform;
        protected override void PreInit()
        {
            mPanelTransform = transform.Find("Root/Panel");
        }

        protected override void DoEnable()
        {
            // Either tween may be absent; only those found are reset to their start values.
            TweenAlpha alpha = mPanelTransform.GetComponent<TweenAlpha>();
            if (alpha != null)
            {
                alpha.ResetToBeginning();
            }
            TweenScale scale = mPanelTransform.GetComponent<TweenScale>();
            if (scale != null)
            {
                scale.ResetToBeginning();
            }

            QEventCenter.Instance.SendTimerActionEvent(QEventType.ETimerAction_commonTipsAutoRemove, (newValue) =>
            {
                QUIManager.Instance.RemoveUIByName("UI_CommonTipsAuto");
            }, null, 1, false, 1);
        }
    }
}
