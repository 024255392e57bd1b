/*
 * Shows the waiting state of a running quick match, with the elapsed time since
 * QTeamData.matchedTime refreshed every frame. The player can cancel the match, close every window
 * except the map, or resend the condition as a call-up, which then waits out a 60-second cooldown.
 * The cooldown start is kept in QTeamData.CallUpStartTime, so reopening the window restores the
 * remaining seconds. tabId, set by the opener, chooses which MatchDic list the call-up is built
 * from.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
	public class QQuickMatchTeamWaitingController : QBaseController
	{
		/// <summary>
		/// Call-up cooldown in seconds.
		/// </summary>
		const int CALL_UP_TIME = 60;
		const int QUICK_MATCH_OFFLINE_IN_GAME_EVENT = 1230;
		
		QTeamData data;
		/// <summary>
		/// Must be set by whoever creates this window, right after CreateUI; it keys MatchDic.
		/// </summary>
		public int tabId;
		
		Transform BtnCancel;
		Transform BtnClose;
		
		UILabel matchTimeLabel;
		Transform BtnCallUp;
		UILabel labelCallUp;
		int CallUpCountdown = 0;
		
		/// <summary>
		/// Unscaled seconds gathered since the last countdown tick.
		/// </summary>
		float addTime = 0;
		
		protected override void PreInit ()
		{
			data = QTeamData.Instance;
			data.CreateInternalData();
			
			if (data.CallUpStartTime > 0)
			{
				// Remaining cooldown: started at 100 s and now 130 s gives 60-30 = 30 seconds
				// left.
				CallUpCountdown = CALL_UP_TIME - (int)(Time.realtimeSinceStartup - data.CallUpStartTime);
				
				// An expired cooldown is cleared so the button starts enabled.
				if (CallUpCountdown <= 0)
				{
					CallUpCountdown = 0;
					data.CallUpStartTime = 0;
				}
			}
			
			InitUI();
		}
		
		protected override void PostInit ()
		{
		}
		
		protected override void DoDestroy ()
		{
			data.DestroyInternalData();
		}
		
		protected override void RegisterEvent ()
		{
			QEventCenter.Instance.RegisterEvent(QUICK_MATCH_OFFLINE_IN_GAME_EVENT, OfflineInGame_Handler);
		}
		
		protected override void UnregisterEvent ()
		{
			QEventCenter.Instance.UnregisterEvent(QUICK_MATCH_OFFLINE_IN_GAME_EVENT, OfflineInGame_Handler);
		}
		
		void InitUI()
		{
			Transform Panel = transform.Find("Root/Panel");
			Transform Match = Panel.Find("Match");
			
			BtnCancel = Panel.Find("BtnCancel");
			UIEventListener.Get(BtnCancel.gameObject).onClick = OnClick_BtnCancel;
			
			BtnClose = Panel.Find("BtnClose");
			UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;
			
			matchTimeLabel = Match.Find("Time").GetComponent<UILabel>();
			BtnCallUp = Panel.Find("BtnCallUp");
			UIEventListener.Get(BtnCallUp.gameObject).onClick = OnClick_BtnCallUp;
			labelCallUp = BtnCallUp.Find("LabelCallUp").GetComponent<UILabel>();
			// Needs labelCallUp, so it must follow that lookup.
			SetBtnState();
			
			UILabel lbMatchTime = Match.Find("Name").GetComponent<UILabel>();
			lbMatchTime.text = QLanguage.GetLangCustom("Team_MatchedTime");
			
			UILabel lbMatchCount = Match.Find("MatchedCount").GetComponent<UILabel>();
			lbMatchCount.text = QLanguage.GetLangCustom("Team_InMatchTeam");
			
			UILabel lbMatchText = Match.Find("Circle/Bg/Label").GetComponent<UILabel>();
			lbMatchText.text = QLanguage.GetLangCustom("Team_Match");
			
			UILabel lbBtnTxt = BtnCancel.Find("Label").GetComponent<UILabel>();
			lbBtnTxt.text = QLanguage.GetLangCustom("Real_CancelMatch");
		}

		void OnClick_BtnCallUp(GameObject obj)
		{
			//检查是否有队员离线
			if (QTeamData.Instance.IsInTeam() && QTeamData.Instance.HasMemberOffline())
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("QuickTeam_MemberOffline"), 3, 1);
				return;
			}
			else if (QTeamData.Instance.IsInTeam() && QTeamData.Instance.IsTeamFull())
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Is_Full"), 3, 1);
				return;
			}
			TeamMatchConditionType mode;
			if (tabId == 2)
			{
				mode = TeamMatchConditionType.TEAM_MATCH_MAP_GUARDIAN;
			}
			else
			{
				mode = (TeamMatchConditionType)(tabId + 1);
			}
			
			List<int> list = new List<int>();
			// Same condition building as the match button in QQuickMatchTeamUIController,
			// including the +10000 for tab 2.
			List<QuickMatchTeamParam> dicParam = data.MatchDic[tabId];
			for (int i = 0; i < dicParam.Count; i++)
			{
				QuickMatchTeamParam param = dicParam[i];
				if (param.selected)
				{
					if (tabId == 2)
					{
						list.Add(10000 + param.value);
					}
					else
					{
						list.Add(param.value);
					}
				}
			}
			
			TeamMatchConditionDto dto = new TeamMatchConditionDto()
			{
				type = mode
			};
			dto.value.AddRange(list);
			data.RequestSummonTeamRequest(dto);
			// Recording the start lets a reopened window resume the countdown in PreInit.
			data.CallUpStartTime = Time.realtimeSinceStartup;
			CallUpCountdown = CALL_UP_TIME;
			SetBtnState();
		}

		void OfflineInGame_Handler(object param)
		{
			data.IsInQuickMatchTeam = false;
			CloseUI();
		}
		
		void SetBtnState()
		{
			if (CallUpCountdown > 0)
			{
				QCommon.SetBtnEnabled(BtnCallUp, false);
				// The label shows the seconds left in place of %1.
				labelCallUp.text = QLanguage.GetLangCustom("QuickMatch_CallUping").Replace("%1", CallUpCountdown.ToString());
			}
			else
			{
				QCommon.SetBtnEnabled(BtnCallUp, true);
				labelCallUp.text = QLanguage.GetLangCustom("QuickMatch_CallUp");
				// Once the countdown ends, the stored start is cleared so reopening does not
				// restart it.
				data.CallUpStartTime = 0;
			}
		}
		
		void OnClick_BtnCancel(GameObject obj)
		{
			// Clears the in-match flag, so a reopened team window rebuilds its lists.
			data.IsInQuickMatchTeam = false;
			data.RequestCancelMatchTeam();
			CloseUI();
		}
		
		void OnClick_BtnClose(GameObject obj)
		{
			QUIManager.Instance.RemoveAllUIExcept(new List<string>(){"UI_Map"});
		}
		
		void CloseUI()
		{
			QUIManager.Instance.RemoveUIByName("UI_QuickMatchTeamWaiting");
		}

		void Update()
		{
			if (data != null)
			{
				float now = Time.unscaledTime;
				int matchedTime = (int)(now - data.matchedTime);
				matchTimeLabel.text = QCommon.Sec2TimeStringWithoutHours(matchedTime);
				
				if (CallUpCountdown > 0)
				{
					addTime += Time.unscaledDeltaTime;
					// Resetting to zero drops any excess, so each countdown step takes at least
					// one second.
					if (addTime > 1.0f)
					{
						addTime = 0f;
						CallUpCountdown--;
						SetBtnState();
					}
				}
			}
		}
	}
}
