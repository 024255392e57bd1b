/*
 * Shows one text tip that slides in from an off-screen start to the centre, holds, then moves up
 * while fading out and removes its own UI. ShowMessage sets the text, path and delay and starts
 * the timer. Update counts the delay down and calls ShowTip, then counts time from -flyInTime up
 * to lifeTime and calls HideTip. When the fade-out tween finishes, it stops the timer, hides the
 * tip and removes "UI_CommonTipsAutoFly".
 */
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
	public class QCommonTipsAutoFlyController : QBaseController
	{
		private enum FlyType
		{
			Right_Center_Top = 1,
			Down_Center_Top,
		}

		private int mFlyType = (int)FlyType.Right_Center_Top;

		private const float flyInTime = 0.3f;
		private const float flyOutTime = 0.6f;
		private const float lifeTime = 1.5f;
		private float time;
		private float delayTime;

		private UILabel m_info;

		private Transform transTips;

		public Vector3 showStartPos { set; get; }
		public Vector3 idealPos { set; get; }
		public Vector3 hideEndPos { set; get; }

		private bool _started;

		private TweenAlpha twa;

		protected override void PreInit()
		{
			transTips = transform.Find("Root/Panel/Tips");
			m_info = transTips.Find("Info").GetComponent<UILabel>();

			mFlyType = (int)FlyType.Right_Center_Top;		 
		}

		protected override void DoEnable ()
		{

		}

		public void ShowMessage(string msg, int type, float delay)
		{
			m_info.text = msg;
			mFlyType = type;
			delayTime = delay;

			// Starting at -0.3 makes the hold include the fly-in: the tip starts hiding about 1.8s
			// after ShowTip.
			time = -flyInTime;

			// Any type other than 1 or 2 keeps the positions from the previous call, or
			// Vector3.zero on first use.
			if (mFlyType == (int)FlyType.Right_Center_Top)
			{
				showStartPos = new Vector3(600, 0, 0);
				idealPos = new Vector3(0,  0, 0);
				hideEndPos = new Vector3( 0, 500, 0);
			}
			else if (mFlyType == (int)FlyType.Down_Center_Top)
			{
				showStartPos = new Vector3( 0,  -800, 0);
				idealPos = new Vector3(0,   0, 0);
				hideEndPos = new Vector3( 0, 500, 0);
			}

			transTips.localPosition = showStartPos;
			_started = true;
		}

		private void ShowTip()
		{
			transTips.localPosition = showStartPos;
			transTips.gameObject.SetActive(true);
			twa = TweenAlpha.Begin(transTips.gameObject, flyInTime, 1.0f);
			if (twa != null)
			{
				twa.onFinished.Clear();
			}
			TweenPosition tpc = TweenPosition.Begin(transTips.gameObject, flyInTime, idealPos);
		}

		private void HideTip()
		{
			twa = TweenAlpha.Begin(transTips.gameObject, flyOutTime, 0.0f);
			if (twa != null)
			{
				twa.onFinished.Clear();
				// Clearing first keeps a reused tween from stacking several finish callbacks.
				twa.AddOnFinished(OnFinishedCB);
			}
			TweenPosition tpc = TweenPosition.Begin(transTips.gameObject, flyOutTime, hideEndPos);
		}

		private void OnFinishedCB()
		{
			_started = false;
			time = 0.0f;
			transTips.gameObject.SetActive(false);
			QUIManager.Instance.RemoveUIByName("UI_CommonTipsAutoFly");
		}

		private void Update()
		{
			if (_started)
			{
				// A delay of 0 shows the tip on the next frame; a negative delay skips ShowTip and
				// goes straight to the lifetime count.
				if (delayTime >= 0)
				{
					delayTime -= Time.deltaTime;
					if (delayTime <= 0)
					{
						ShowTip();
					}
				}
				else
				{
					if (time < lifeTime)
					{
						time += Time.deltaTime;
						// Once time passes lifeTime it stops growing, so HideTip runs only once
						// per message.
						if (time > lifeTime)
						{
							HideTip();
						}
					}
				}
			}
		}
	}
}
