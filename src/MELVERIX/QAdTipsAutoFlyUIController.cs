/*
 * Shows queued ad notices one at a time in a strip, taking each string from the shared
 * QAdTipsAutoData.Instance.queueNoticeFly list. StartShowAdsTips removes the head entry and picks
 * a mode. Text narrower than the Bg sprite is shown still on Content1, while wider text goes on
 * Content and is scrolled by TweenPosition. It only sets _playTime, _endTime and _started;
 * FixedUpdate then starts the tween once inside that window. After _endTime, FixedUpdate calls
 * textMoveFinished, which loads the next entry or closes UI_AdTipsAutoFly when the queue is empty.
 */
using ProtoBuf;
using UnityEngine;


namespace MELVERIX
{
    public class QAdTipsAutoFlyUIController : QBaseController
    {

        private UILabel newtipContentLabel;
        private UILabel newtipContentLabel1;
        private TweenPosition tweenPos;
        private Vector3 mStartPos;
        private QAdTipsAutoData data;

        /// <summary>
        /// Width of the Bg sprite, read once in InitUI; every tween endpoint and the choice between
        /// still and scrolling text are measured against it.
        /// </summary>
        private int backImageWidth;
        private const int speed = 60;
        private const float StayTime = 3.0f;


        /// <summary>
        /// FixedUpdate's window: the tween may start once while _started is set, the current real
        /// time is after _playTime and not past _endTime.
        /// </summary>
        private float _playTime;
        private float _endTime;
        private bool _started;

        private const float intervalTime = 0.5f; //滚动间隔时间
        private bool IsLessThanBgWidth;

        protected override void PreInit()
        {
            data = QAdTipsAutoData.Instance;
            InitUI();
        }

        protected override void PostInit()
        {
            StartShowAdsTips(null);
            // Disabling after the first layout keeps the tween from running on its own; only
            // FixedUpdate enables it.
            tweenPos.enabled = false;
        }

        private void InitUI()
        {

            Transform panelTrans = transform.Find("Root/Panel");
            newtipContentLabel1 = panelTrans.Find("Panel/Content1").GetComponent<UILabel>();
            newtipContentLabel1.gameObject.SetActive(false);

            Transform effectTrans = panelTrans.Find("Panel/Content");
            if (effectTrans)
            {
                newtipContentLabel = effectTrans.GetComponent<UILabel>();
                mStartPos = newtipContentLabel.transform.localPosition;
                mStartPos.x += 10; //加上文字左右padding 10
                tweenPos = effectTrans.GetComponent<TweenPosition>();
            }

            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool("8_UI_AdTipsAutoFly", 3, panelTrans, Vector3.zero,Quaternion.identity, false, 0);
            if(fxInfo != null && fxInfo.fxObject != null)
            {
                Transform pt = fxInfo.fxObject.transform;
                QCommon.ChangeParticleRenderQueue(pt, 3105);
    }
            if(fxInfo != null && fxInfo.fxObject != null)
{
                fxInfo.fxObject.transform.localScale = new Vector3(360, 290, 320);
}
            backImageWidth = panelTrans.Find("Bg").GetComponent<UISprite>().width;
        }

        private void StartShowAdsTips(object param)
        {
            if (data.queueNoticeFly.Count > 0)
            {
                // Puts the scrolling label back at its start so the previous tween's end position
                // does not carry over.
                newtipContentLabel.transform.localPosition = mStartPos;
                string content = data.queueNoticeFly[0];
                data.queueNoticeFly.RemoveAt(0);
                // An empty string sets nothing, so _endTime keeps its already-passed value and
                // FixedUpdate's end check moves straight on to the next entry.
                if (content.Length > 0)
                {
                    newtipContentLabel.text = content;
                    newtipContentLabel1.text = content;
                    int c_width = newtipContentLabel.width;

                    // The scroll runs from the left edge of Bg leftward by the overflow plus 10;
                    // e.g. Bg 400 and text 520 give from x -200 to x -330, over (520-400)/60 = 2
                    // seconds.
                    tweenPos.from = new Vector3(-backImageWidth / 2f, newtipContentLabel.gameObject.transform.localPosition.y, 0);
                    tweenPos.to = new Vector3(-backImageWidth / 2f - (c_width - backImageWidth) - 10, newtipContentLabel.gameObject.transform.localPosition.y, 0);
                    float time;
                    if (c_width < backImageWidth)
                    {
                        newtipContentLabel1.gameObject.SetActive(true);
                        newtipContentLabel.gameObject.SetActive(false);
                        IsLessThanBgWidth = true;
                        time = StayTime;
                        tweenPos.enabled = false;
                        // _playTime is now, so the next FixedUpdate clears _started without
                        // enabling the tween; the still text stays up for StayTime, 3 seconds.
                        _playTime = Time.realtimeSinceStartup;
                        _endTime =Time.realtimeSinceStartup + StayTime;
                    }
                    else
                    {
                        newtipContentLabel1.gameObject.SetActive(false); 
                        newtipContentLabel.gameObject.SetActive(true);
                        IsLessThanBgWidth = false;
                        time = (c_width - backImageWidth) / (float)speed;
                        // Scrolling waits StayTime before moving, then the window covers the move
                        // plus another StayTime and two intervals; with the 2-second move above it
                        // ends 9 seconds after start.
                        _playTime =Time.realtimeSinceStartup+ StayTime;
                        _endTime = Time.realtimeSinceStartup+ StayTime*2f + time+intervalTime*2f;
                    }
                    tweenPos.duration = time;
                    _started = true;
                }
            }
        }

        private void FixedUpdate()
        {
            // Fires once per notice because _started is cleared here; for still text it only
            // clears the flag.
            if (_started && _playTime < Time.realtimeSinceStartup&& Time.realtimeSinceStartup <= _endTime)
            {
                _started = false;
                if (!IsLessThanBgWidth)
                {
                    tweenPos.enabled = true;
                    tweenPos.ResetToBeginning();
                    tweenPos.PlayForward();
                }
            }
            // Also true when no notice was loaded, since _endTime is then still 0 or already past,
            // so an empty queue closes the UI.
            if (Time.realtimeSinceStartup >= _endTime)
            {
                textMoveFinished(null);
            }
        }

        private void textMoveFinished(object param)
        {
            if (QAdTipsAutoData.Instance.queueNoticeFly.Count == 0)
            {
                QUIManager.Instance.RemoveUIByName("UI_AdTipsAutoFly");
            }
            else
            {
                StartShowAdsTips(null);
            }
        }
    }
}
