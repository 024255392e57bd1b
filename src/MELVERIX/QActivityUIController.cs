/*
 * Hosts the activity window. It picks the activity config from a function id, keeps the list
 * markers and title in step with QActivityData's selected config, and hands the body to the
 * QActivityUICommon child when the config's UI type is COMMON. It also owns the team-invite
 * timeout: an invite event sets waitingForTeamReply and a 20-second deadline on the realtime
 * clock, and FixedUpdate cancels the launch once that deadline passes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace MELVERIX
{
	public class QActivityUIController : QBaseController
	{
		private QActivityData _data;
		private readonly List<GameObject> _listItem = new List<GameObject>();

		private UISprite Icon;
		private UILabel TitleLabel;

		private QActivityUICommon _commonWin;

		// 组队活动中，邀请有效期时间
		private float timeTeamInvitedEnd;

		protected override void PreInit()
		{
			_data = QActivityData.Instance;
            // The deadline uses realtimeSinceStartup, so it is not affected by Time.timeScale.
            timeTeamInvitedEnd = Time.realtimeSinceStartup + 20f;
			InitUI();
		}

		private void InitUI()
		{
			Transform panel = transform.Find("Root/Panel");
			Transform Btn_Exit = panel.Find("Btn_Exit");
			UIEventListener.Get(Btn_Exit.gameObject).onClick = OnClick_BtnExit;
			TitleLabel = panel.Find("Title").GetComponent<UILabel>();
			TitleLabel.text = string.Empty;
			// 单挑/组队
			_commonWin = panel.Find("Win_Common").GetComponent<QActivityUICommon>();
			_commonWin.gameObject.SetActive(false);
			// The shared selection is cleared so a config left from an earlier opening is not
			// shown before one is assigned.
			_data.curSelectedCfg = null;
			Icon = panel.Find("Icon").GetComponent<UISprite>();
			UILabel title = panel.Find("Title").GetComponent<UILabel>();
			title.text = QLanguage.GetLangWithSpace("Common_Activity", 3);
		}

		protected override void PostInit()
		{
			UpdateContent_Handler(null);
			QActivityData.Instance.RequestActivityRecord(null);
			if (_data.curSelectedCfg != null)
			{
				UpdateBtn_Handler(_data.curSelectedCfg.Id);
			}
		}

		protected override void DoDestroy()
		{
			// The flag lives on the shared singleton, so it is reset here to keep a closed
			// window's pending invite from carrying into the next opening.
			_data.waitingForTeamReply = false;
		}

		protected override void RegisterEvent()
		{
			QEventCenter.Instance.RegisterEvent(QEventType.QACTIVITY_CONTENT_UPDATE, UpdateContent_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.TEAM_INVITE_ACTIVITY, InviteTeam_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.TEAM_INVITE_CANCEL, CancelInviteTeam_Handler);
		}

		protected override void UnregisterEvent()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.QACTIVITY_CONTENT_UPDATE, UpdateContent_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.TEAM_INVITE_ACTIVITY, InviteTeam_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.TEAM_INVITE_CANCEL, CancelInviteTeam_Handler);
		}

		/// <summary>
		/// Maps a function id to an activity index. An id not listed leaves index 0, and the config
		/// it loads is used without a null check.
		/// </summary>
		public void SetParam(int function_id)
		{
			int index = 0;
			switch (function_id)
			{
				case 210036:
					index = (int)Activity.CONSTSRV;
					break;

				case 210048:
					index = (int)Activity.BOSS;
					break;
			}

			QActivityData.Instance.CurrentActivityFunctionId = function_id;

			ActivityCfg temp = (ActivityCfg)CfgManager.GetConfigById<ActivityCfg>(index, false);
			_data.curSelectedCfg = temp;
			Icon.spriteName = "icon" + temp.Icon;
			TitleLabel.text = QLanguage.GetLang(LangConfig.ACTIVITY_NAME, index);

			UpdateBtn_Handler(index);
		}

        // 队员拒绝参加组队活动时，队员和队长都能收到该拒绝邀请的RPC
		private void CancelInviteTeam_Handler(object param)
		{
			if (QTeamData.Instance.IsInTeam())
			{
				// The payload is the decliner's player id. The leader's decline shows the leader
				// message, another member's shows a refusal with their name, and the local
				// player's own decline shows nothing.
				int decliner = (int)param;

				if (QTeamData.Instance.IsTeamLeader(decliner))
				{
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Activity_UI_Leader_Cancel_Invitation"), 3);
				}
				else if(!QYPlayerInfoData.Instance.IsSelf(decliner))
				{
					string declineMsg = QLanguage.GetLangCustom("Activity_UI_Member_Refuse_Invitation");
					declineMsg = declineMsg.Replace("%1", _data.GetPlayerName(decliner));
					QCommon.CreateAutoTips(declineMsg, 3);
				}
			}
		}

		private void OnClick_BtnExit(GameObject obj)
		{
            // While LockUI is set, the window closes only for a team leader waiting on replies,
            // and that case cancels the activity first.
            if (_data.LockUI)
            {
                // 队长点击关闭且组队中时，请求队员退出当前活动
                if (QTeamData.Instance.IsInTeam() && QTeamData.Instance.IsTeamLeader() && _data.waitingForTeamReply)
                {
                    _data.RequestCancelActivity();
                    // 提示不会在此处，在收到RPC后提示
                }
                else
                {
                    return;
                }
            }

			QUIManager.Instance.RemoveUIByName("UI_Activity");
		}

		private void UpdateBtn_Handler(int index)
		{
			// A missing config keeps the previous selection, and the list and content are still
			// refreshed.
			ActivityCfg temp = (ActivityCfg)CfgManager.GetConfigById<ActivityCfg>(index, false);
			if (temp != null)
			{
				// 存储当前所选活动配置数据
				_data.curSelectedCfg = temp;
			}

			RereshListButtons();
			ShowContent();
		}

		private void UpdateContent_Handler(object obj)
		{
			RereshListButtons();
			ShowContent();
		}

		private void InviteTeam_Handler(object obj)
		{
			timeTeamInvitedEnd = Time.realtimeSinceStartup + 20f;
            _data.waitingForTeamReply = true;
		}

		private void RereshListButtons()
		{
			foreach (GameObject item in _listItem)
			{
				// Item names end with the activity id. The chosen marker compares config
				// references, so only the same loaded config object counts as selected.
				int index = QCommon.GetIntFromStringEnding(item.name);
                QActivityData.ActivityRec record = _data.GetActivityRecord(index);
                if(record != null)
				{
					Transform t = item.transform;
					t.Find("ChoseSprite").gameObject.SetActive(_data.curSelectedCfg == record.cfg);
					t.Find("StateSprite").gameObject.SetActive(record.alive);
				}
			}
		}

		private void ShowContent()
		{
			if (_data.curSelectedCfg != null)
            {
                if (_data.curSelectedCfg.UIType == (int)Activity_UIType.COMMON)
                {
                    _commonWin.gameObject.SetActive(true);
                    _commonWin.ShowContent();
                }
			}
		}

        private void FixedUpdate()
        {
            // 组队状态，逾期未回复剔除该玩家组队状态
            if(_data.waitingForTeamReply)
            {
                // Once the deadline passes, the wait ends and the launch is cancelled for the
                // local player.
                if(timeTeamInvitedEnd < Time.realtimeSinceStartup)
                {
                    _data.waitingForTeamReply = false;
                    _data.CancelLaunchTeamActivity(QYPlayerInfoData.Instance.PlayerId);
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Activity_UI_Leader_Invitation_TimeOut"), 3);
                }
            }
        }
	}
}
