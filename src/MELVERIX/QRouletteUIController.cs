/*
 * Spins a pointer when the recharge button is clicked. Each click adds a new TweenRotation that
 * turns the pointer over 3 seconds from its current angle to -1800 degrees plus a random multiple
 * of 36, borrowing the curve of the tween already on the pointer. The finished callback destroys
 * whichever tween has just ended.
 */
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// 幸运大转盘
    /// </summary>
    public class QRouletteUIController : QBaseController
    {
        private Transform btnRecharge;
        private Transform pointTrans;
        private TweenRotation curTween;

        protected override void PreInit()
        {
            InitUI();
        }

        private void InitUI()
        {
            Transform bgTrans = transform.Find("Root/Panel");

            pointTrans = bgTrans.Find("Left/Top/Point");
            btnRecharge = bgTrans.Find("Right/Top/BtnRecharge");
            UIEventListener.Get(btnRecharge.gameObject).onClick = OnClick_BtnRecharge;
        }

        private void OnClick_BtnRecharge(GameObject obj)
        {
            float result = UnityEngine.Random.Range(0f, 360.0f);
            // Rounds down to one of ten 36-degree steps: 250 becomes 216, so the pointer ends at
            // -1584.
            result = (int)(result / 36) * 36;
            TweenRotation tweenRotationDefault = pointTrans.GetComponent<TweenRotation>();
            TweenRotation tweenRotation = pointTrans.gameObject.AddComponent<TweenRotation>();
            tweenRotation.from = new Vector3(0, 0, tweenRotationDefault.transform.localEulerAngles.z);
            tweenRotation.to = new Vector3(0, 0, -1800 + result);
            tweenRotation.duration = 3;
            tweenRotation.AddOnFinished(OnFinish_TweenRotation);
            tweenRotation.animationCurve = tweenRotationDefault.animationCurve;
            tweenRotation.Play(true);
            
            // Only the latest tween is tracked; each tween destroys itself when it finishes.
            curTween = tweenRotation;
        }

        private void OnFinish_TweenRotation()
        {
            TweenRotation finished = UITweener.current as TweenRotation;
            if (finished != null)
            {
                Destroy(finished);
            }
        }
    }
}
