/*
 * Drives a single message tip by itself on unscaled time. Awake adds a transparent UIPanel at
 * depth 100. Update waits out the delay, then ShowTip sets the text and fades in, optionally
 * moving to idealPos. It then counts down lifeTime and calls HideTips, which fades out and
 * destroys the object. The public fields and msg are read when ShowTip runs, so they must be set
 * before the delay ends.
 */
using UnityEngine;

namespace MELVERIX
{
	public class QFlyInMsgTips : MonoBehaviour
	{
		public float lifeTime;
		public float delay;
		private UILabel m_info;
		private Transform m_transform;

		public bool tweenPosition = false;

		public Vector3 showStartPos;
		public Vector3 idealPos;
		public Vector3 hideEndPos;

		public AnimationCurve animCV = null;

		public float flyInTime = 0.6f;
		public float flyOutTime = 0.8f;

		public bool started = false;

		public string msg;

		public bool useCurv = false;

		void Awake()
		{
			m_transform = this.transform;
			m_info = m_transform.Find("Label_Info").GetComponent<UILabel>();
	 
			UIPanel panel = NGUITools.AddMissingComponent<UIPanel>(gameObject);
			panel.alpha = 0.0f;
			panel.depth = 100;

			started = false;
		}

		// 由于Tips可能需要弹出到本身所在UI的层级之上, 所以处理下Depth
		public void AdjustDepth(int d)
		{
			UIPanel panel = NGUITools.AddMissingComponent<UIPanel>(gameObject);
			if (panel != null)
			{
				panel.depth += d;
			}
		}

		private void ShowTip()
		{
			m_info.text = msg;
			m_transform.localPosition = showStartPos;
			TweenAlpha twa = TweenAlpha.Begin(gameObject, flyInTime, 1.0f);
			if (useCurv) twa.animationCurve = animCV;
			if (tweenPosition)
			{
				TweenPosition tpc = TweenPosition.Begin(gameObject, flyInTime, idealPos);
				if(useCurv) tpc.animationCurve = animCV;
			}
				
			// Adds the fly-in to the hold, e.g. lifeTime 2 with flyInTime 0.6 starts hiding 2.6s
			// after ShowTip.
			lifeTime += flyInTime;
			started = true;
		}

		private void HideTips()
		{
			TweenAlpha twa = TweenAlpha.Begin(gameObject, flyOutTime, 0.0f);
			if (useCurv) twa.animationCurve = animCV;
			if (tweenPosition)
			{
				TweenPosition tpc = TweenPosition.Begin(gameObject, flyOutTime, hideEndPos);
				if (useCurv) tpc.animationCurve = animCV;
			}
		
			// Destroys the object 0.2s after the fade-out should end.
			Destroy(gameObject, flyOutTime + 0.2f);
		}

		private void Update()
		{
			if (delay > 0)
			{
				delay -= Time.unscaledDeltaTime; // 当前UI是AlwaysOnTop， 不受Time.TimeScale影响
			}
			else
			{
				if(!started)
				{
					ShowTip();
				}
				else
				{
					// lifeTime stops at or below zero after HideTips, so hiding happens once.
					if (lifeTime > 0)
					{
						lifeTime -= Time.unscaledDeltaTime; // 当前UI是AlwaysOnTop， 不受Time.TimeScale影响
						if (lifeTime <= 0)
						{
							HideTips();
						}
					}
				}
			}
		}
	}
}
