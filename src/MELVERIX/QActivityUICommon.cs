/*
 * Renders the common activity window from the shared QActivityData singleton: open time, remaining
 * chances, reset time, difficulty buttons, drop rewards and, in team mode, up to two teammates
 * with their reply states. ShowContent is the entry point, called by the parent controller and by
 * difficulty clicks. It runs the condition, difficulty-button and detail steps in that order, so
 * the selected difficulty can be moved before the highlight and the sweep state read it. Team
 * events from QEventCenter update reply records in QActivityData and redraw the teammates. When
 * the waiting leader sees every reply pass CheckAllMemberReplies, the team activity starts.
 */
using UnityEngine;
using System.Collections.Generic;

using ProtoBuf;

namespace MELVERIX
{
	public class QActivityUICommon : QBaseController
	{
		/// <summary>
		/// Number of teammate panels; the local player is never drawn in one, so at most two other
		/// members appear.
		/// </summary>
		private const int TEAMMATE_COUNT = 2;
		/// <summary>
		/// Number of mode tabs toggled in _ShowActivityDetail, where tab index 0 matches mode 1.
		/// </summary>
		private const int MOD_COUNT = 2;
		/// <summary>
		/// Difficulties are 1-based (1 to 3) in _data.curSelectedDifficulty, while the arrays sized
		/// by this are 0-based, so every lookup uses difficulty - 1.
		/// </summary>
		private const int DIF_COUNT = 3;
		/// <summary>
		/// Above this many drop entries the grid is left to the scroll view to lay out; at or below
		/// it the icons are centered by hand.
		/// </summary>
		private const int Max_RewardIconShow = 4;

		private QActivityData _data;

		/// <summary>
		/// Only the first MOD_COUNT entries are assigned in InitUI and toggled in
		/// _ShowActivityDetail.
		/// </summary>
		private readonly GameObject[] _tabMode = new GameObject[DIF_COUNT];
		private readonly GameObject[] _btnDifficulty = new GameObject[DIF_COUNT];
		private readonly Transform[] _slotTabs = new Transform[TEAMMATE_COUNT];
		/// <summary>
		/// Locator positions; visible difficulty buttons are packed into these slots in order, so
		/// hidden difficulties leave no gap.
		/// </summary>
		private readonly Transform[] _slotBtns = new Transform[DIF_COUNT];
		private UILabel _valueLevel;
		private UILabel _valueTime;
		private UILabel _valueChanceLeft;
		private UILabel _valuelReset;
		private UILabel _desc;
		private Transform _difHL;
		/// <summary>
		/// Reward icon clones from rewardPrefab; all are destroyed and rebuilt on every
		/// _ShowActivityDetail call.
		/// </summary>
		private List<GameObject> imgDetailMaterial = new List<GameObject>();

		private GameObject rewardPrefab;

		UIScrollView m_scv;

		Transform m_grid;
		Transform _btnStart;
		Transform _btnSweep;

		UILabel sweepLabel;

		/// <summary>
		/// Teammate panels under Tab_Mode_2, filled in member order by ShowTeamInfo and hidden when
		/// unused.
		/// </summary>
		readonly Transform[] _teamInfo = new Transform[TEAMMATE_COUNT];

		protected override void PreInit()
		{
			// The singleton is cached before InitUI because the click and event handlers all read
			// it.
			_data = QActivityData.Instance;
			InitUI();
		}

		protected override void RegisterEvent()
		{
			QEventCenter.Instance.RegisterEvent(QEventType.TEAM_INFO_RECEIVED, UpdateTeamInfo_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.TEAM_INVITE_ACTIVITY, UpdateInviteTeam_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.TEAM_INVITE_CANCEL, CancelInviteTeam_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.TEAM_INVITE_REPLY, InviteTeamReply_Handler);
		}

		protected override void UnregisterEvent()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.TEAM_INFO_RECEIVED, UpdateTeamInfo_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.TEAM_INVITE_ACTIVITY, UpdateInviteTeam_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.TEAM_INVITE_CANCEL, CancelInviteTeam_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.TEAM_INVITE_REPLY, InviteTeamReply_Handler);

		}

		/// <summary>
		/// The event payload must be a List&lt;ActivityTeamInfoDto&gt;; any other type makes the
		/// cast throw.
		/// </summary>
		private void UpdateTeamInfo_Handler(object param)
		{
			List<ActivityTeamInfoDto> list = (List<ActivityTeamInfoDto>)param;
			// 队员列表更新，退队的玩家状态会被移除
			_data.CheckOutTeamData(true);
			foreach (var member in list)
			{
                // An existing reply record is reused, so only its chance is overwritten from
                // left_count; a member without one gets a new default record.
                QActivityData.TeamMemberReplyInfo replyInfo = _data.GetTeamMemberReply(member.player_id);
                if (replyInfo == null)
                    replyInfo = new QActivityData.TeamMemberReplyInfo();
				replyInfo.chance = member.left_count;
				_data.TryAddTeamMemberReply(member.player_id, replyInfo);
			}

			ShowTeamInfo();

		}

		/// <summary>
		/// When an invite goes out while in a team, the start button switches to the waiting text
		/// and the teammate states are redrawn.
		/// </summary>
		private void UpdateInviteTeam_Handler(object param)
		{
			if (QTeamData.Instance.IsInTeam())
			{
				_btnStart.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Activity_UI_Btn_Waitting");
				ShowTeamInfo();
			}
		}

		/// <summary>
		/// Restores the start label with the same key and spacing InitUI uses, then redraws the
		/// teammates.
		/// </summary>
		private void CancelInviteTeam_Handler(object param)
		{
			if (QTeamData.Instance.IsInTeam())
			{
				_btnStart.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("Activity_UI_Btn_Start", 1);
				ShowTeamInfo();
			}
		}

		private void InviteTeamReply_Handler(object param)
		{
			if (QTeamData.Instance.IsInTeam())
			{
                ShowTeamInfo();
                // 所有队员都已回复并且都是同意加入，并且队长还有剩余次数，则开始挑战活动
                if (QTeamData.Instance.IsTeamLeader() && _data.waitingForTeamReply)
                {
                    // The null check keeps StartActivity from running when no activity is
                    // selected.
                    if(_data.CheckAllMemberReplies() && _data.curSelectedCfg != null)
                        _data.StartActivity(_data.curSelectedCfg.Id, _data.curSelectedDifficulty);
                }
			}
		}

		/// <summary>
		/// Every child is found by a fixed name; if a name is missing from the prefab, Find returns
		/// null and the chained GetComponent throws.
		/// </summary>
		private void InitUI()
		{
			Transform panel = transform;

			Transform desc1 = panel.Find("Desc");
			_valueLevel = desc1.Find("ValueLevel").GetComponent<UILabel>();
			_valueTime = desc1.Find("ValueTime").GetComponent<UILabel>();
			_valueChanceLeft = desc1.Find("ValueChanceLeft").GetComponent<UILabel>();
			_valuelReset = desc1.Find("ValuelReset").GetComponent<UILabel>();

			_btnDifficulty[0] = panel.Find("Btn_Dif_1").gameObject;
			_btnDifficulty[1] = panel.Find("Btn_Dif_2").gameObject;
			_btnDifficulty[2] = panel.Find("Btn_Dif_3").gameObject;

			_difHL = panel.Find("DifHL");
			_btnStart = panel.Find("Btn_Start");
			_btnSweep = panel.Find("Btn_Sweep");
			sweepLabel = _btnSweep.Find("Label").GetComponent<UILabel>();
			sweepLabel.text = string.Empty;

			Transform locs = panel.Find("Locators");
			_slotTabs[0] = locs.Find("Slot_Tab_1");
			_slotTabs[1] = locs.Find("Slot_Tab_2");
			_slotBtns[0] = locs.Find("Slot_Dif_1");
			_slotBtns[1] = locs.Find("Slot_Dif_2");
			_slotBtns[2] = locs.Find("Slot_Dif_3");
			Transform rewards = panel.Find("Rewards");

			m_scv = rewards.Find("Scroll View").GetComponent<UIScrollView>();
			m_grid = rewards.Find("Scroll View/Grid");
			rewardPrefab = rewards.Find("Icon").gameObject;

			// The template is hidden so it never shows in the rewards area; each clone is
			// activated on its own.
			rewardPrefab.SetActive(false);
			Transform mode1 = panel.Find("Tab_Mode_1");
			_tabMode[0] = mode1.gameObject;
			_desc = mode1.Find("Desc").GetComponent<UILabel>();

			Transform mode2 = panel.Find("Tab_Mode_2");
			_tabMode[1] = mode2.gameObject;
			for (int i = 0; i < TEAMMATE_COUNT; i++)
			{
				_teamInfo[i] = mode2.Find("Teammate" + (i + 1));
				// Teammate panels stay hidden until ShowTeamInfo has a member for them.
				_teamInfo[i].gameObject.SetActive(false);
			}

			UIEventListener.Get(_btnStart.gameObject).onClick = OnClickedStart;
			UIEventListener.Get(_btnSweep.gameObject).onClick = OnClickedSweep;
			for (int i = 0; i < _btnDifficulty.Length; i++)
			{
				UIEventListener.Get(_btnDifficulty[i]).onClick = OnClickedDifficulty;
			}

			// Key order matches Btn_Dif_1 to Btn_Dif_3, and OnClickedSweep uses the same keys to
			// name the difficulty in its confirmation text.
			string[] _difficultyTags = new string[] { "Level_Button_Easy", "Activity_UI_DIF_2", "Activity_UI_DIF_3" };
			for (int i = 0; i < _difficultyTags.Length; i++)
			{
				_btnDifficulty[i].transform.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom(_difficultyTags[i]);
			}

			// 初始化文本
			Transform desc = panel.Find("Desc");
			UILabel label = desc.Find("LabelLevel").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("Activity_ParticipationLevel");
			label = desc.Find("LabelTime").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("Activity_ActivityTime");
			label = desc.Find("type").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("Activity_AcityvityType");
			label = desc.Find("LabelChanceLeft").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("Activity_RemainingNum");
			label = desc.Find("LabelReset").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("Activity_ResetTime");
			label = panel.Find("Rewards/Label").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("Activity_FallRelated");
			label = _btnStart.Find("Label").GetComponent<UILabel>();
			label.text = label.text = QLanguage.GetLangWithSpace("Activity_UI_Btn_Start", 1);
			label = desc.Find("typeNote").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("Activity_ActivityModel");
		}

		/// <summary>
		/// IsPlayable returns 0 when entry is allowed; any other code goes to ShowPlayableMsg. Team
		/// mode only requests a launch, and StartActivity for the team is reached later from
		/// InviteTeamReply_Handler.
		/// </summary>
		private void OnClickedStart(GameObject g)
		{
			if (_data.LockUI)
				return;
			ActivityCfg cfg = _data.curSelectedCfg;
			if (cfg != null)
			{
                int playable = _data.IsPlayable(cfg, _data.curSelectedMode, _data.curSelectedDifficulty);
				if (playable == 0)
				{
                    if (_data.curSelectedMode == (int)Activity_Mode.TEAM_MODE)
                    {
                        // 组队活动
                        _data.RequestLaunchTeamChallenge(cfg.Id, _data.curSelectedDifficulty);
                    }
                    else
                    {
                        // 个人活动
                        _data.StartActivity(cfg.Id, _data.curSelectedDifficulty);
                    }
				}
				else
					_data.ShowPlayableMsg(playable);
			}
		}

		/// <summary>
		/// Checks run in this order: not in a team, then a record with history, then count under
		/// Limit, then progress on the selected difficulty of at least MIN_WAVE_COUNT. Only after
		/// all pass is the confirmation popup shown. A missing record or empty history does
		/// nothing.
		/// </summary>
		private void OnClickedSweep(GameObject obj)
		{
			if(QTeamData.Instance.IsInTeam())
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("SweepActivity_ForbidInTeam"), 3);
                return;
            }

            QActivityData.ActivityRec record = _data.GetActivityRecord(_data.curSelectedCfg.Id);
            if(record != null)
            {
                if(record.history != null && record.history.Count > 0)
                {
                        if (record.count >= _data.curSelectedCfg.Limit)
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("EnterLevelERROR-2"), 3);
                            return;
                        }
                        // History is indexed by difficulty - 1, so difficulty 2 reads history[1].
                        if(record.history[_data.curSelectedDifficulty - 1].progress < _data.MIN_WAVE_COUNT)
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("SweepActivity_WaveNotEnough").Replace("%1", _data.MIN_WAVE_COUNT.ToString()), 3);
                            return;
                        }
                        List<string> btns = new List<string>();
                        btns.Add(QLanguage.GetLangCustom("Common_Cancel"));
                        btns.Add(QLanguage.GetLangCustom("Common_OK"));

                        // Callbacks line up with btns by index: Cancel gets null and OK runs
                        // RequestSweepActivityCombat.
                        List<QCommonPopupUIController.Callback> callback = new List<QCommonPopupUIController.Callback>();
                        callback.Add(null);
                        callback.Add(RequestSweepActivityCombat);

                        string difName = string.Empty;
                        switch(_data.curSelectedDifficulty)
                        {
                            case 1:
                                difName = QLanguage.GetLangCustom("Level_Button_Easy");
                                break;
                            case 2:
                                difName = QLanguage.GetLangCustom("Activity_UI_DIF_2");
                                break;
                            case 3:
                                difName = QLanguage.GetLangCustom("Activity_UI_DIF_3");
                                break;
                        }

                        // %2 takes the wave progress and %1 the difficulty name; difficulty 3 with
                        // progress 12 yields the Activity_UI_DIF_3 text and "12".
                        string text = QLanguage.GetLangCustom("SweepActivity_ConfirmDesc").Replace("%2", record.history[_data.curSelectedDifficulty - 1].progress.ToString());
                        text = text.Replace("%1", difName);
                        QCommon.CreateCommonPopup(text, btns, callback, 0, null, null, false);
                }
            }
		}

		/// <summary>
		/// The record is read again at confirm time, so the request sends the progress current at
		/// that moment.
		/// </summary>
		private void RequestSweepActivityCombat()
		{
			QActivityData.ActivityRec record = _data.GetActivityRecord(_data.curSelectedCfg.Id);
			if (record != null)
			{
				if (record.history != null)
				{
					_data.RequestSweepActivityCombat(_data.curSelectedCfg.Id, _data.curSelectedDifficulty, record.history[_data.curSelectedDifficulty - 1].progress);
				}
			}
		}

		private void OnClickedDifficulty(GameObject g)
		{
			if (_data.LockUI)
				return;
			// The difficulty comes from the trailing digits of the button name, so Btn_Dif_2 gives
			// 2; the view is redrawn only when it changes.
			int diftype = QCommon.GetIntFromStringEnding(g.name);

			if (_data.curSelectedDifficulty != diftype)
			{
				_data.curSelectedDifficulty = diftype;
				ShowContent();
			}
		}

		private void _ShowActivityCommonCondtition(ActivityCfg cfg, QActivityData.ActivityRec ac)
		{
			_valueTime.text = QLanguage.GetLang(LangConfig.ACTIVITY_OPENTIMEDESC, cfg.Id);
			// Remaining chances are Limit minus count, so Limit 5 and count 2 show "3/5".
			_valueChanceLeft.text = (cfg.Limit - ac.count).ToString() + "/" + cfg.Limit;
			// RefreshType 0 shows the single RefreshTime. Otherwise each open time overwrites the
			// label, so the last entry in listOpenTime is the one left shown, and an empty list
			// leaves the previous text.
			if (cfg.RefreshType == 0)
			{
				_valuelReset.text = IntToTimeString(cfg.RefreshTime);
			}
			else
			{
				foreach (int time in cfg.listOpenTime)
				{
					_valuelReset.text = IntToTimeString(time);
				}
			}
		}

		// 根据当前配置刷新难度选择按钮
		private void _ShowDifButtons(ActivityCfg cfg)
		{
			// index counts the buttons shown so far and doubles as the next slot to use.
			int index = 0;
			for (int difficulty = 0; difficulty < DIF_COUNT; difficulty++)
			{
				if (QActivityData.HasDifficulty(cfg, _data.curSelectedMode, difficulty + 1))
				{
                    // 有该难度配置，显示对应按钮
					_btnDifficulty[difficulty].transform.position = _slotBtns[index].position;
					_btnDifficulty[difficulty].SetActive(true);
                    ++index;
				}
				else
				{
                    // 没有该难度配置，隐藏对应按钮
                    _btnDifficulty[difficulty].SetActive(false);
                    // 最高难度可能已失效，需要回退难度配置
                    if(_data.curSelectedDifficulty == (difficulty + 1))
                    {
                        // If the selected difficulty is not configured and none has been shown
                        // yet, the selection is moved up one so the next pass checks it. Otherwise
                        // it becomes index; with difficulties 1 and 2 present and 3 selected,
                        // index is 2 and 2 is selected.
                        if(index == 0) ++_data.curSelectedDifficulty;
                        else _data.curSelectedDifficulty = index;
                    }
				}
			}
		}

		private void _ShowActivityDetail()
		{
			ActivityDetailCfg tempData = _data.curSelectedDetail;

			_difHL.gameObject.SetActive(true);
			_valueLevel.text = tempData.RequiredLvl.ToString();

			_desc.text = QLanguage.GetLang(LangConfig.ACTIVITYDETAIL_DESC, tempData.Id);
			UpdateBtnLook();

			// 处理活动产出掉落配置
			string[] rewardArr = tempData.Droppack.Split(';');

			// 删除图片
			foreach (GameObject tempObj in imgDetailMaterial)
			{
				Destroy(tempObj);
			}
			imgDetailMaterial.Clear();

			UIGrid grid = m_grid.GetComponent<UIGrid>();
			// The grid is disabled so it does not rearrange the icons while they are placed by
			// hand.
			grid.enabled = false;
			// 重置Grid位置
			m_grid.localPosition = Vector3.zero;
			for (int i = 0; i < rewardArr.Length; i++)
			{
				int cfgId = 0;
				// Entries that do not parse as integers are skipped, but the x offset still uses
				// i.
				if (int.TryParse(rewardArr[i], out cfgId))
				{
					GameObject goObj = (GameObject)Instantiate(rewardPrefab);
					// The name ends with cfgId so OnIconClicked can read it back with
					// GetIntFromStringEnding.
					goObj.name = " Item_" + cfgId.ToString();

					Transform goTrans = goObj.transform;
					goTrans.parent = m_grid;
					goTrans.LocalNormalize();
					// Icons are laid out left to right at cellWidth * i from the grid origin that
					// was reset above.
					goTrans.localPosition = new Vector3(grid.cellWidth * i, 0, 0);

					// 设置奖励的Icon
					QGoodsIconParamStruct goodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfgId);
					QCommon.SetCommonItemSprite(goTrans, goodsIconParam);

					// 添加点击记录
					UIEventListener.Get(goObj).onClick = OnIconClicked;

					// 激活
					goObj.SetActive(true);

					//将图片的引用保存起来
					imgDetailMaterial.Add(goObj);
				}
			}

            // 奖励数量超出限制，支持拖动
            if (rewardArr.Length > Max_RewardIconShow)
            {
                grid.repositionNow = true;
                m_scv.ResetPosition();
            }
            else // 奖励数少则居中显示
            {
                // The grid shifts left by half the total span to center the icons. With 3 rewards
                // and a cellWidth of 100 it moves by -100, putting the icons at -100, 0 and 100.
                // The count includes any entries that failed to parse.
                m_grid.localPosition += new Vector3(((float) -(rewardArr.Length - 1) * grid.cellWidth) * 0.5f, 0, 0);
            }

			for (int difficulty = 0; difficulty < MOD_COUNT; difficulty++)
			{
                _tabMode[difficulty].gameObject.SetActive((difficulty + 1) == _data.curSelectedMode);
			}

			if (QTeamData.Instance.IsInTeam())
			{
				// Team conditions are requested each time the detail is shown while in a team, and
				// members who are not the leader get no start button.
				_data.RequestTeamCondition();
                // 队员界面，隐藏开始按钮
                if (!QTeamData.Instance.IsTeamLeader())
                    _btnStart.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// The record for the selected config is dereferenced without a check, so GetActivityRecord
		/// must return one here.
		/// </summary>
		public void ShowContent()
		{
			if (_data.curSelectedCfg != null)
			{
				QActivityData.ActivityRec ac = _data.GetActivityRecord(_data.curSelectedCfg.Id);
				_ShowActivityCommonCondtition(_data.curSelectedCfg, ac);
				_ShowDifButtons(_data.curSelectedCfg);
				_ShowActivityDetail();
				int progress = 0;
				if (ac.history != null && ac.history.Count > 0)
				progress = ac.history[_data.curSelectedDifficulty - 1].progress;

				// Sweep is enabled under the same conditions OnClickedSweep enforces: enough
				// waves, not in a team, and chances left.
				bool canSweep = (progress >= _data.MIN_WAVE_COUNT) && (!QTeamData.Instance.IsInTeam()) && (ac.count < _data.curSelectedCfg.Limit);
                QCommon.SetBtnGrey(_btnSweep, !canSweep);
                // Once progress reaches MIN_WAVE_COUNT, the label includes the wave count; below
                // it, the generic sweep text is shown.
                sweepLabel.text = progress < _data.MIN_WAVE_COUNT ? QLanguage.GetLangCustom("Common_Sweep") : QLanguage.GetLangCustom("Activity_Sweep").Replace("%1", progress.ToString());
			}
		}

		private void ShowTeamInfo()
		{
			ActivityDetailCfg tempData = _data.curSelectedDetail;
			if (_data.curSelectedCfg != null && tempData != null)
			{
				_data.CheckOutTeamData(false);
				// 队伍状态
				int index = 0;
				// Null entries and the local player are skipped; panels fill in list order until
				// TEAMMATE_COUNT is reached, and the loop below hides any left over.
				foreach (TeamPlayerDto tpd in QTeamData.Instance.TeamMemberList)
				{
					if (tpd != null && !QYPlayerInfoData.Instance.IsSelf(tpd.player_id))
					{
						// 生成队员信息 
						_ShowTeamIcon(_teamInfo[index], tpd, _data.curSelectedCfg, tempData);
						_teamInfo[index].gameObject.SetActive(true);
						++index;
						// 显示2个队员信息，不包括自己
						if (index >= TEAMMATE_COUNT)
							break;
					}
				}
				for (; index < TEAMMATE_COUNT; index++)
				{
					_teamInfo[index].gameObject.SetActive(false);

				}
			}
		}

		private void UpdateBtnLook()
		{
			// The highlight follows the selected button's position, so _ShowDifButtons must have
			// placed the buttons before this runs.
			_difHL.position = _btnDifficulty[_data.curSelectedDifficulty - 1].transform.position;
		}

		private string IntToTimeString(int t)
		{
			// The time is packed as hours*100+minutes, so 930 gives "09:30" and 2100 gives
			// "21:00".
			return string.Format("{0:D2}:{1:D2}", t / 100, t % 100);
		}

		private void OnIconClicked(GameObject g)
		{
			// The item id comes from the trailing digits of the clone name set in
			// _ShowActivityDetail.
			int cfgId = QCommon.GetIntFromStringEnding(g.name);
			QUIManager.Instance.CreateCommonGoodsTips(cfgId);
		}

		private void _ShowTeamIcon(Transform t, TeamPlayerDto pd, ActivityCfg cfg, ActivityDetailCfg detail)
		{
			t.Find("Name").GetComponent<UILabel>().text = pd.name;
			// 是否为队长
			t.Find("captain").gameObject.SetActive(QTeamData.Instance.IsTeamLeader(pd.player_id));
			// 职业
			t.Find("Icon").GetComponent<UISprite>().spriteName = QCommon.GetProfessionIconName(pd.profession % 10);

			// 状态
			UILabel state = t.Find("State").GetComponent<UILabel>();
            // With no reply yet, the first matching state is shown: level too low, then chance
            // below zero, then chance at or above Limit, then waiting, otherwise blank. A reply
            // shows agree or refuse, and a member with no record shows refuse.
            QActivityData.TeamMemberReplyInfo replyInfo = _data.GetTeamMemberReply(pd.player_id);
            if(replyInfo != null)
            {
                // 未回复
                if (!replyInfo.replied)
                {
                    if (replyInfo.level < detail.RequiredLvl)
                    {
                        state.text = QLanguage.GetLangCustom("Common_Level_Not_Enough");
                    }
                       
                    else if (replyInfo.chance < 0)
                    {
                        state.text = QLanguage.GetLangCustom("Common_Function_Locked");
                    }
                    else if (replyInfo.chance >= cfg.Limit)
                    {
                        state.text = QLanguage.GetLangCustom("Activity_UI_State_Member_Chance_Limited");
                    }
                    else if (_data.waitingForTeamReply)
                    {
                        // 队员战中状态，等待回复
                        state.text = QLanguage.GetLangCustom("Activity_UI_State_Member_Waitting");
                    }
                    else
                    {
                        // 队员非战中状态，清空文字
                        state.text = string.Empty;
                    }
                }
                else // 已回复
                {
                    state.text = replyInfo.agreed ? QLanguage.GetLangCustom("Common_Agree") : QLanguage.GetLangCustom("Common_Refuse");
                }
            }
            else
            {
                // 没有数据，默认拒绝
                state.text = QLanguage.GetLangCustom("Common_Refuse");
            }
		}
	}
}
