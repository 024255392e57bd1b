/*
 * Plays a looping bounce over eight child objects, Icon1 to Icon8, one at a time. Start configures
 * each child's TweenPosition to rise and fall back along a 0-1-0 curve. PlayAnim then starts the
 * current tween and registers OnFinish_TweenPositon, which unregisters itself, advances index
 * modulo eight and starts the next, so the cycle repeats indefinitely.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QAutoPathAnimation : MonoBehaviour
    {
        [SerializeField]
        public float TextPlayDuration = 0.25f;

        [SerializeField]
        public float PointPlayDuration = 0.15f;

        [SerializeField]
        public float Delay = 0.05f;

        private const int ICON_NUM = 8;

        private Transform[] iconTransArray = new Transform[ICON_NUM];
        private TweenPosition[] tweenPositionArray = new TweenPosition[ICON_NUM];
        private int index = 0;

        private void Start()
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -80, 0);

            for (int i = 0; i < ICON_NUM; i++)
            {
                // Icon6 to Icon8 (i 5 to 7) get the smaller hop from y -8 to 2 with
                // PointPlayDuration; the others go from 0 to 18 with TextPlayDuration.
                var is_point = i >= 5;
                iconTransArray[i] = transform.Find("Icon" + (i + 1));
                TweenPosition tw = iconTransArray[i].GetComponent<TweenPosition>();
                tw.enabled = false;
                tw.from = new Vector3(iconTransArray[i].localPosition.x, is_point ? -8 : 0, 0);
                tw.to = new Vector3(iconTransArray[i].localPosition.x, is_point ? 2 : 18, 0);
                // The curve peaks halfway and returns to 0, so each tween ends where it began, at
                // its from position.
                tw.animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
                tw.duration = is_point ? PointPlayDuration : TextPlayDuration;
                tw.style = UITweener.Style.Once;
                tw.delay = Delay;
                tweenPositionArray[i] = tw;
            }

            PlayAnim();
        }

        private void OnFinish_TweenPositon()
        {
            // Removing the handler first keeps each tween at one registration, since PlayAnim adds
            // it again when this index comes round.
            EventDelegate.Remove(tweenPositionArray[index].onFinished, OnFinish_TweenPositon);
            index = (index + 1) % ICON_NUM;
            PlayAnim();
        }

        private void PlayAnim()
        {
            EventDelegate.Add(tweenPositionArray[index].onFinished, OnFinish_TweenPositon);
            tweenPositionArray[index].enabled = false;
            tweenPositionArray[index].ResetToBeginning();
            tweenPositionArray[index].PlayForward();
        }
    }
}
