/*
 * Shows a gold tip with an icon that flies in, holds and flies up while fading, and also posts the
 * amount as a system chat line. ShowMessage sends the chat line at once, sets text, icon, path and
 * delay, and starts the timer. Update waits out the delay, calls ShowTip, then counts from
 * -flyInTime to lifeTime and calls HideTip. The fade-out's finish callback hides the tip and
 * removes "UI_CommonBuyGoldTips".
 */
using UnityEngine;
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace MELVERIX
{
	public class QCommonTipsBuyGoldController : QBaseController
	{
		private enum FlyType
		{
			Right_Center_Top = 1,
			Down_Center_Top,
			Center_Top
		}

		private int mFlyType = (int)FlyType.Right_Center_Top;

		private const float flyInTime = 0.3f;
		private const float flyOutTime = 0.8f;
		private const float lifeTime = 1.0f;
		private float time;

		private float delayTime;

		private UILabel m_info;
		private UISprite iconSprite;

		private Transform transTips;

		private Vector3 showStartPos;
		private Vector3 idealPos;
		private Vector3 hideEndPos;

		private bool _started;

		private TweenAlpha twa;

		protected override void PreInit()
		{
			transTips = transform.Find("Root/Panel/Tips");
			m_info = transTips.Find("Info").GetComponent<UILabel>();
			iconSprite = transTips.Find("Icon").GetComponent<UISprite>();

			mFlyType = (int)FlyType.Right_Center_Top;		 
		}

		protected override void DoEnable ()
		{

		}

		public void ShowMessage(string msg, int type, float delay, string spriteName)
		{
			m_info.text = msg;
            // The chat line is sent when ShowMessage is called, before any delay, even if the tip
            // is never shown.
            Reward_SendSelfMessage(msg);
			mFlyType = type;
			iconSprite.spriteName = spriteName;
			delayTime = delay;

			// With a 0.3s fly-in and a 1.0s lifetime, hiding starts about 1.3s after ShowTip.
			time = -flyInTime;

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
			else if (mFlyType == (int)FlyType.Center_Top)
			{
				// Center_Top starts at its resting position, so it only fades in without moving.
				showStartPos = new Vector3( 0,  0, 0);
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
			QUIManager.Instance.RemoveUIByName("UI_CommonBuyGoldTips");
		}

		private void Update()
		{
			if (_started)
			{
				// A delay of 0 shows on the next frame; a negative delay skips ShowTip and only
				// counts the lifetime.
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
						if (time > lifeTime)
						{
							HideTip();
						}
					}
				}
			}
		}

	    /// <summary>
	    /// Builds a two-part system chat message: the displayed text with every "+" removed (e.g.
	    /// "+500" becomes "500") in the goods pattern, then the gold name in the quality-4 colour.
	    /// </summary>
	    private void Reward_SendSelfMessage(string Number)
	    {
	        List<QChatLinkParam> paramList = new List<QChatLinkParam>();

            string msg = QLanguage.GetLangCustom("Result_AddItem_Tips");

            string value = Number.Replace("+", "");

            QChatLinkParam param1 = new QChatLinkParam()
            {
                txt = value,
                patternString = QLanguage.GetLangCustom("Result_AddItem_Tips_Goods"),
            };

            paramList.Add(param1);

            QChatLinkParam param2 = new QChatLinkParam()
            {
                txt = QLanguage.GetLangCustom("Common_Gold"),
                patternString = QCommon.GetQualitySixTeenColor(4) + "%1[-]",
            };

            paramList.Add(param2);

	        QChatService.Instance.SendSelfTeamLink(ProtoBuf.ChannelType.CHANNEL_SYSTEM, msg, paramList);
	    }
	}
}
