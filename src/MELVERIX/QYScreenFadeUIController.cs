/*
 * Fades a full-screen mask sprite. PreInit hides the mask and disables its tween, Show sets the
 * direction, duration and delay and restarts the tween, and the finish callback removes the UI if
 * autoRemove was set.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

namespace MELVERIX
{
	public class QYScreenFadeUIController : QBaseController
	{
		private UISprite _mask;

		private float _alphaFrom = 0.0f;

		private float _alphaTo = 1.0f;

		private bool _autoRemove;

		private TweenAlpha _ta;

		public QYScreenFadeUIController()
		{
		}

		override protected void PreInit()
		{
			_mask = base.transform.Find("Root/Mask").GetComponent<UISprite>();
			_mask.alpha = 0.0f;

			_ta = _mask.GetComponent<TweenAlpha>();
			_ta.ignoreTimeScale = false;
			_ta.AddOnFinished(new EventDelegate(OnFadeFinish));
			_ta.enabled = false;
		}

		public void Show(bool isDarken, float fadeTime, float delayTime, bool autoRemove)
		{
			_autoRemove = autoRemove;

			// Darkening fades the alpha from 0 to 1 and lightening from 1 to 0. The alpha is set
			// first so the mask already matches the start value during the delay.
			_mask.alpha = isDarken ? _alphaFrom : _alphaTo;
			_ta.from = isDarken ? _alphaFrom : _alphaTo;
			_ta.to = isDarken ? _alphaTo : _alphaFrom;
			_ta.duration = fadeTime;
			_ta.delay = delayTime;

			_ta.ResetToBeginning();
			_ta.PlayForward();
		}

		private void OnFadeFinish()
		{
			if (_autoRemove)
			{
				QUIManager.Instance.RemoveUIByName(@"UI_FadeScreen");
			}
		}
	}
}
