/*
 * Drives a UILabel countdown in whole seconds. SetParam records the start on the server clock from
 * QYGlobalData and on Time.realtimeSinceStartup. Update then subtracts one from timeCount after
 * each second of real time and redraws it through transTime in the chosen ShowTimeType. On enable
 * and on each ReceiveGetServerTime_Msg, ResetServerTime recomputes the remainder from the server
 * clock, so time spent disabled is counted. Below zero it stops, shows 0, and calls the Lua
 * callback if SetCallBackForLua was used, otherwise onFinished.
 */
using UnityEngine;
using LuaInterface;

namespace MELVERIX
{
    [ExportToLua]
    public class QCountDownLabelController : QBaseController
    {
        public delegate void OnFinished();
		UILabel label = null;
        public OnFinished onFinished = null;
        private bool useInLua = false;
        private object luaCallback;

		/// <summary>
		/// Seconds left; it reaches -1 on the final tick, while the label then shows 0.
		/// </summary>
		[System.NonSerialized]
		[ExportToLua]
        public int timeCount = 0;
        public enum ShowTimeType
        {
            Normal = 1,  //标准样式  2m3s
            WithoutHours = 2,  //没有小时项  2m1s
            WithDay = 3,    //带Day  03D 11:23:07
            WithoutSeconds = 4,  //没有秒项 00:02
        }

        private ShowTimeType showType = ShowTimeType.Normal;

        private int oriTotalTime = 0;   //倒计时总时长
        private int oriStartTime = 0;   //开始倒计时时刻

        private float startTime = 0;
        private bool startCountdown = false;


        protected override void PreInit()
        {
            label = this.transform.GetComponent<UILabel>();
        }

        protected override void PostInit()
        {
            // Formats with showType as set at this point, which is Normal unless SetParam already
            // ran.
            label.text = transTime(timeCount);
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.ReceiveGetServerTime_Msg, this.ResetServerTime_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.ReceiveGetServerTime_Msg, this.ResetServerTime_Handler);
        }

        protected override void DoEnable()
        {
            ResetServerTime();
        }

        protected override void DoDestroy()
        {
        }

        private void ResetServerTime_Handler(object param)
        {
            this.ResetServerTime();
        }

        private void ResetServerTime()
        {
            // Acts only after SetParam, since oriTotalTime stays 0 until then.
            if (oriTotalTime > 0)
            {
                var currTime = QYGlobalData.Instance.GetCurrTime();
                var passTime = currTime - oriStartTime;
                // E.g. a 60-second total started at server time 1000 with the clock now at 1025
                // gives 35; the result never goes below 0.
                this.timeCount = Mathf.Max(oriTotalTime - passTime, 0);
                // Backdating by a second makes the next Update tick at once, lowering the 35 to 34
                // and redrawing.
                startTime = Time.realtimeSinceStartup - 1;
            }
        }

        public void SetCountDownTimeAux(int time, ShowTimeType _type = ShowTimeType.Normal, bool forceUpdate = false)
        {
            // A running countdown is kept unless forceUpdate is true.
            if (!startCountdown || forceUpdate)
            {
                this.SetParam(time, _type);
            }
        }

        /// <summary>
        /// 取消倒计时
        /// </summary>
        [ExportToLua]
        public void ResetCountDown()
        {
            // Stops ticking without redrawing or calling back; oriTotalTime is kept, so a later
            // enable or server-time message still recomputes timeCount.
            startCountdown = false;
            timeCount = 0;
        }

        [ExportToLua]
        public void SetCountDownTime(int time, int type = 1)
        {
            // There is no force option here: while running, calls are ignored until the countdown
            // ends or ResetCountDown clears startCountdown.
            if (!startCountdown)
            {
                // The int is cast unchecked; a value matching none of Normal, WithoutHours or
                // WithoutSeconds is formatted like WithDay.
                this.SetParam(time, (ShowTimeType)type);
            }
        }

        private void SetParam(int time, ShowTimeType _type = ShowTimeType.Normal)
        {
            oriStartTime = QYGlobalData.Instance.GetCurrTime();
            startTime = Time.realtimeSinceStartup;
            this.oriTotalTime = this.timeCount = time;
            startCountdown = true;
            this.showType = _type;
            this.SetLabelText(this.timeCount);
        }

        [ExportToLua]
        public void SetCallBackForLua(object callback)
        {
            // Once set, the Lua path replaces onFinished at the end, even when callback is null.
            useInLua = true;
            luaCallback = callback;
        }

        private string transTime(int secs)
        {
            if (showType == ShowTimeType.Normal)
            {
                return QCommon.Sec2TimeString(secs);
            }
            if (showType == ShowTimeType.WithoutHours)
            {
                return QCommon.Sec2TimeStringWithoutHours(secs);
            }
            if (showType == ShowTimeType.WithoutSeconds)
            {
                // Passes whole hours and leftover minutes; 7384 seconds gives 2 and 3.
                return QCommon.GetTimeStringWithoutSec(secs / 3600, (secs / 60) % 60);
            }
            return QCommon.Sec2TimeWithDay(secs);
        }

        private void SetLabelText(int timeSec)
        {
            if (label != null)
            {
                label.text = transTime(timeSec);
            }
        }

        private void Update()
        {
            if (this.startCountdown)
            {
                float newTime = Time.realtimeSinceStartup;
                float passTime = newTime - startTime;
                if (passTime >= 1.0f)
                {
                    // Restarts timing from now, so any fraction past one second is not carried
                    // into the next tick.
                    startTime = newTime;
                    this.timeCount--;
                    if (this.timeCount >= 0)
                    {
                        this.SetLabelText(this.timeCount);
                    }
                    else
                    {
                        startCountdown = false;
                        this.SetLabelText(0);

                        if (useInLua)
                        {
                            if (luaCallback != null)
                            {
								((LuaFunction)luaCallback).Call();
                            }
                        }
                        else if (onFinished != null)
                        {
                            onFinished();
                        }
                    }
                }
            }
        }
    }
}
