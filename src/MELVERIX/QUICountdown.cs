/*
 * Counts down whole seconds on the UILabel on this object and then calls a callback. It uses
 * unscaled time, so it keeps running when Time.timeScale is 0.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QUICountdown : MonoBehaviour
    {
        public delegate void OnFinish();
        private OnFinish onFinished;

        private UILabel countdown;

        private bool isStart;   
        private int startNum;
        private float time;

        void Awake()
        {
            countdown = transform.GetComponent<UILabel>();
            countdown.text = string.Empty;
        }

        /// <summary>
        /// Starting at 3, the label shows 3, then 2 and 1 at one-second steps; the third step
        /// clears the label and calls the callback.
        /// </summary>
        public void StartCountdown(int start_num, OnFinish callback)
        {
            startNum = start_num;
            isStart = true;
            countdown.text = startNum.ToString();
            onFinished = callback;
        }

        void Update()
        {
            if (isStart)
            {
                time += Time.unscaledDeltaTime;
                if (time >= 1.0f)
                {
                    time = 0f;
                    startNum--;
                    // With a start of 1, the first step reaches 0 and finishes after one second.
                    if (startNum > 0)
                    {
                        countdown.text = startNum.ToString();
                    }
                    else
                    {
                        isStart = false;
                        countdown.text = string.Empty;
                        if (onFinished != null)
                        {
                            onFinished();
                        }
                    }
                }
            }
        }
    }
}
