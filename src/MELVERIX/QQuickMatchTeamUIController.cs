/*
 * Runs a quick team-matching window with three tabs. Each tab lists candidate match targets stored
 * in the shared QTeamData.MatchDic under keys 0 to 2. PreInit takes the QTeamData singleton,
 * creates its internal data and wires up the UI. PostInit then rebuilds the lists from guardian
 * and hunt state, or, when a match is already running, restores the saved tab and opens the
 * waiting window on top. UpdateMatchListUI clones a hidden template row for each entry, and each
 * row's checkbox reports its index through its name. The match button packs the selected values of
 * the active tab into a TeamMatchConditionDto, sends the request and hands tabId to the waiting
 * window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
	public class QQuickMatchTeamUIController : QBaseController
	{
		/// <summary>
		/// Tab indexes for SetActiveTab.
		/// </summary>
		public enum UIType
		{
			Team = 0,
		}

		/// <summary>
		/// Number of lists InitMatchDic creates; UpdateMatchListUI reads keys 0 to TAB_NUM-1
		/// without checking, so both constants must stay equal.
		/// </summary>
		const int MATCH_TYPE_NUM = 3;
		const int TAB_NUM = 3;
		/// <summary>
		/// Indexed by tab: per the language keys in InitUI, 0 is the guardian team, 1 the monster
		/// hunt team and 2 the daemon guardian team.
		/// </summary>
		UIToggle[] Tabs = new UIToggle[TAB_NUM];
		Transform[] Contents = new Transform[TAB_NUM];
		UILabel[] ContentTitle = new UILabel[TAB_NUM];
		UIGrid[] Grids = new UIGrid[TAB_NUM];
		
		QTeamData data;
		
		Transform Prefab_Hunt_Template_Item;
		Transform Prefab_Normal_Guardian_Template_Item;
		Transform Prefab_Daemon_Guardian_Template_Item;

		Transform BtnMatchTeam;
		UILabel BtnMatchTeamFont;
		UILabel NormalCommonGuardianKeyCount;
		UILabel DaemonCommonGuardianKeyCount;
		/// <summary>
		/// When positive, InitMatchDic preselects this guardian instead of the current map's one;
		/// PreInit sets -1 to mean no override, so a caller must set it after PreInit and before
		/// PostInit.
		/// </summary>
		public short mapGuardinId{get; set;}
		/// <summary>
		/// If true when PostInit runs, the match request is sent as soon as the lists are built,
		/// then the flag is cleared.
		/// </summary>
		public bool isClickAuto{get; set;}
		
		/// <summary>
		/// Active tab, used as the key into MatchDic and passed on to the waiting window; it stays
		/// 0 unless SetActiveTab or a tab toggle changes it.
		/// </summary>
		int tabId;
		
		protected override void PreInit ()
		{
			data = QTeamData.Instance;
			// Paired with DestroyInternalData in DoDestroy; the waiting window does the same pair
			// on the same singleton.
			data.CreateInternalData();
			mapGuardinId=-1;
			isClickAuto = false;
			isClickAuto=false;
			InitUI();
		}
		
		protected override void PostInit ()
		{
			// Outside a running match the lists are rebuilt; during one, the existing MatchDic is
			// kept, so earlier selections are what the rows show.
			if (!data.IsInQuickMatchTeam)
			{
				InitMatchDic();
				
				if (QGuardianData.Instance.IsEnterDaemonGuardian)
				{
					// Coming from a daemon guardian jumps to the daemon tab.
					SetActiveTab(2);
				}
			}
			else
			{
				SetActiveTab(data.ActiveTabIndex);
				// Stacks the waiting window over this one so a running match shows its progress
				// straight away.
				QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_QuickMatchTeamWaiting");
				QQuickMatchTeamWaitingController ctl = ui.objRoot.GetComponent<QQuickMatchTeamWaitingController>();
				ctl.tabId = this.tabId;
			}
			UpdateMatchListUI();
			if(this.isClickAuto)
			{
				// The handler does not use its argument, so null is passed.
				this.OnClick_BtnMatchTeam(null);
				this.isClickAuto=false;
			}
		}
		
		protected override void DoDestroy ()
		{
			data.DestroyInternalData();
		}
		
		void InitUI()
		{
			Transform Panel = transform.Find("Root/Panel");
			Transform BtnClose = Panel.Find("BtnClose");
			UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;
			
			for (int i = 0; i < Tabs.Length; i++)
			{
				Transform tab = Panel.Find("Tab" + i);
				// Renamed to "Tab_n" so OnChange_Tab can parse n from the name's trailing digits;
				// the label lookups further down use these new names and must run after this loop.
				tab.name = "Tab_" + i;
				Tabs[i] = tab.GetComponent<UIToggle>();
				EventDelegate.Add(Tabs[i].onChange, OnChange_Tab);
			}
			
			for (int i = 0; i < TAB_NUM; i++)
			{
				Contents[i] = Panel.Find("Content" + i);
				Grids[i] = Contents[i].Find("List/Grid").GetComponent<UIGrid>();
				ContentTitle[i] = Contents[i].Find("Title/Name").GetComponent<UILabel>();
				
				// Each content panel has its own template row; tabs 0 and 2 also have a common-key
				// counter in their title.
				if (i == 0)
				{
					NormalCommonGuardianKeyCount = Contents[i].Find("Title/Count/Label").GetComponent<UILabel>();
					
					Prefab_Normal_Guardian_Template_Item = Grids[i].transform.Find("Guardian_Template_Item");
					UILabel labelJoin1 = Prefab_Normal_Guardian_Template_Item.Find("Join").GetComponent<UILabel>();
					labelJoin1.text = QLanguage.GetLangCustom("Team_QuickMatchTeamJoin");
					UILabel labelKey1 = Prefab_Normal_Guardian_Template_Item.Find("Key/Name").GetComponent<UILabel>();
					labelKey1.text = QLanguage.GetLangCustom("Guardian_ProprietaryMagicCore");
					// Templates stay hidden; UpdateMatchListUI activates each clone separately.
					Prefab_Normal_Guardian_Template_Item.gameObject.SetActive(false);
				}
				else if (i == 1)
				{
					Prefab_Hunt_Template_Item = Grids[i].transform.Find("Hunt_Template_Item");
					UILabel labelJoin = Prefab_Hunt_Template_Item.Find("Join").GetComponent<UILabel>();
					labelJoin.text = QLanguage.GetLangCustom("Team_QuickMatchTeamJoin");
					Prefab_Hunt_Template_Item.gameObject.SetActive(false);
					
					UILabel label = Contents[i].Find("Title/Label").GetComponent<UILabel>();
					label.text = QLanguage.GetLangCustom("QuickMatch_Text");
				}
				else if (i == 2)
				{
					DaemonCommonGuardianKeyCount = Contents[i].Find("Title/Count/Label").GetComponent<UILabel>();
					
					Prefab_Daemon_Guardian_Template_Item = Grids[i].transform.Find("Guardian_Template_Item");
					UILabel labelJoin2 = Prefab_Daemon_Guardian_Template_Item.Find("Join").GetComponent<UILabel>();
					labelJoin2.text = QLanguage.GetLangCustom("Team_QuickMatchTeamJoin");
					Prefab_Daemon_Guardian_Template_Item.gameObject.SetActive(false);
				}
			}

			BtnMatchTeam = Panel.Find("BtnMatchTeam");
			BtnMatchTeamFont = BtnMatchTeam.Find("Label").GetComponent<UILabel>();
			UIEventListener.Get(BtnMatchTeam.gameObject).onClick = OnClick_BtnMatchTeam;

			UILabel title = Panel.Find("LabelTitle").GetComponent<UILabel>();
			title.text = QLanguage.GetLangCustom("Team_QuickTeam");
			
			UILabel tabLabel0 = Panel.Find("Tab_0/Label").GetComponent<UILabel>();
			tabLabel0.text = QLanguage.GetLangCustom("Team_GuardianTeam");
			UILabel tabLabel1 = Panel.Find("Tab_1/Label").GetComponent<UILabel>();
			tabLabel1.text = QLanguage.GetLangCustom("Team_MonsterHuntTeam");
			UILabel tabLabel2 = Panel.Find("Tab_2/Label").GetComponent<UILabel>();
			tabLabel2.text = QLanguage.GetLangCustom("Team_DaemonGuardianTeam");
			
			UILabel desc0 = Panel.Find("Content0/Desc").GetComponent<UILabel>();
			desc0.text = QLanguage.GetLangCustom("Team_NotFoundTips");
			UILabel desc1 = Panel.Find("Content1/Desc").GetComponent<UILabel>();
			desc1.text = QLanguage.GetLangCustom("Team_NotFoundTips");
			UILabel desc2 = Panel.Find("Content2/Desc").GetComponent<UILabel>();
			desc2.text = QLanguage.GetLangCustom("Team_NotFoundTips");
			
			UILabel content0Title = Panel.Find("Content0/Title/Name").GetComponent<UILabel>();
			content0Title.text = QLanguage.GetLangCustom("Team_CurrentCommonMagicNucleus");
			// The hunt panel's text sits at Title/Label rather than Title/Name.
			content0Title = Panel.Find("Content1/Title/Label").GetComponent<UILabel>();
			content0Title.text = QLanguage.GetLangCustom("Team_HuntDesc");
			content0Title = Panel.Find("Content2/Title/Name").GetComponent<UILabel>();
			content0Title.text = QLanguage.GetLangCustom("Team_CurrentDaemonCommonKey");
			
			UILabel btnLabel = BtnMatchTeam.Find("Label").GetComponent<UILabel>();
			btnLabel.text = QLanguage.GetLangCustom("Team_QuickTeam");
			
			// The daemon tab and its content are hidden while the daemon guardian function is
			// locked; InitMatchDic then also leaves list 2 empty.
			Tabs[2].gameObject.SetActive(QTaskDataNew.IsFunctionUnlock((int)FunctionId.DAEMON_GUARDIAN, 0, 0, QTaskDataNew.UnlockType.OnlyId));
			Contents[2].gameObject.SetActive(QTaskDataNew.IsFunctionUnlock((int)FunctionId.DAEMON_GUARDIAN, 0, 0, QTaskDataNew.UnlockType.OnlyId));
		}
		
		void InitMatchDic()
		{
			Dictionary<int, List<QuickMatchTeamParam>> MatchDic = data.MatchDic;
			// Clearing and re-adding keys 0 to 2 makes sure every tab has a list, even an empty
			// one, since later lookups index MatchDic directly.
			MatchDic.Clear();
			for (int i = 0; i < MATCH_TYPE_NUM; i++)
			{
				MatchDic.Add(i, new List<QuickMatchTeamParam>());
			}
			for (int i = 0; i < QGuardianData.Instance.GuardianList.Count; i++)
			{
				QGuardianData.MapGuardianState ms = QGuardianData.Instance.GuardianList[i];
				// Only open guardians become entries.
				if (ms.isOpen)
				{
					bool choosen = true;
					// With no current map config every open guardian starts selected; otherwise
					// only the one matching mapId does. For example, with mapGuardinId -1 and the
					// map's MapGuardian 5, only the entry with cfg_id 5 is selected.
					if (QYGlobalData.Instance.CurrentMapConfig != null)
					{
						short mapId = (mapGuardinId >0)? mapGuardinId : QYGlobalData.Instance.CurrentMapConfig.MapGuardian;
						choosen = mapId == ms.dto.cfg_id;
					}
					MatchDic[0].Add(new QuickMatchTeamParam(){value = ms.dto.cfg_id, selected = choosen});
					
					MapGuardianCfg cfg = CfgManager.GetConfigById<MapGuardianCfg>(ms.dto.cfg_id);
					// A daemon entry also needs the function unlocked, a player level of at least
					// DemonOpenLevel and a DemonModle above zero, and it copies the same
					// preselection as tab 0.
					if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.DAEMON_GUARDIAN, 0, 0, QTaskDataNew.UnlockType.OnlyId) && QYPlayerInfoData.Instance.IsLevelEnough(cfg.DemonOpenLevel) && cfg.DemonModle > 0)
					{
						MatchDic[2].Add(new QuickMatchTeamParam(){value = ms.dto.cfg_id, selected = choosen});
					}
				}
			}
			
			// Sorts by value, highest first: values 3, 7, 5 become 7, 5, 3.
			MatchDic[0].Sort((param1, param2)=>{
				return param2.value - param1.value;
			});
			
			if (MatchDic.ContainsKey(2))
			{
				MatchDic[2].Sort((param1, param2)=>{
					return param2.value - param1.value;
				});
			}

			int minLvl = QHuntData.Instance.REQUIRED_MIN_LEVEL;
			int maxLvl = QCommon.GetLimitMaxLevel(QMaxLevelLimitType.PLAYER);
			if (QYPlayerInfoData.Instance.Level >= minLvl)
			{
				// The single hunt entry packs both level bounds into one value: min 30 and max 80
				// give 30*1000+80 = 30080. Below the minimum level, tab 1 stays empty.
				MatchDic[1].Add(new QuickMatchTeamParam(){value = minLvl * 1000 + maxLvl, selected = true});
			}
		}
		
		/// <summary>
		/// For each tab, shows the not-found text when its list is empty, otherwise clones one row
		/// per entry and may scroll to the selected row.
		/// </summary>
		void UpdateMatchListUI()
		{
			for (int i = 0; i < TAB_NUM; i++)
			{
				List<QuickMatchTeamParam> list = data.MatchDic[i];
				
				bool b_dis = list.Count > 0;
				DisplayMatchList(Contents[i], b_dis);
				if (b_dis)
				{
					Transform templateItem = null;
					int panelOffset = 0;
					switch (i)
					{
						case 0:
							// The common key count shown in the title comes from the bag, not from
							// the list.
							int commonKeyCount = QYBagData.Instance.GetGoodsCountInBag(QGuardianData.MAP_GUARDIAN_NORMAL_COMMON_KEY);
							NormalCommonGuardianKeyCount.text = commonKeyCount.ToString();
							templateItem = Prefab_Normal_Guardian_Template_Item;
							for (int j = 0; j < list.Count; j++)
							{
								Transform item = ((GameObject)Instantiate(templateItem.gameObject)).transform;
								item.gameObject.SetActive(true);
								item.name = "Item_" + j;
								item.parent = Grids[i].transform;
								item.LocalNormalize();
								UISprite spMap = item.Find("Map").GetComponent<UISprite>();
								UISprite spIcon = item.Find("Map/Icon").GetComponent<UISprite>();
								UILabel labName = item.Find("Name").GetComponent<UILabel>();
								UILabel labKeyCount = item.Find("Key/Count/Label").GetComponent<UILabel>();
								UIToggle checkbox = item.Find("Join/Checkbox").GetComponent<UIToggle>();
								// "Checkbox_j" lets OnChange_Checkbox recover j as the index into
								// this tab's list, so row order must match list order.
								checkbox.name = "Checkbox_" + j;
								checkbox.value = list[j].selected;
								if (checkbox.value)
								{
									// Scroll offset for a selected row; the last selected row
									// wins. With 6 entries, j=5 and a cellWidth of 200, this gives
									// -min(5, 2)*200 = -400. With 3 entries, min(j, -1) makes the
									// offset positive, and it is then ignored below.
									panelOffset = (0 - Mathf.Min(j, list.Count - 4)) * (int)Grids[i].cellWidth;
								}
								
								EventDelegate.Add(checkbox.onChange, OnChange_Checkbox);
								int id = list[j].value;
								// Each guardian's own key item id is
								// MAP_GUARDIAN_SPECIAL_KEY_START plus its cfg id.
								int specialCommonKeyCount = QYBagData.Instance.GetGoodsCountInBag(QGuardianData.MAP_GUARDIAN_SPECIAL_KEY_START + id);
								MapGuardianCfg cfg = CfgManager.GetConfigById<MapGuardianCfg>(id);
								spIcon.spriteName = "icon" + cfg.Icon;
								spMap.spriteName = "bigmap_0" + cfg.Background;
								// Only the first line of the localized name is shown.
								labName.text = QLanguage.GetLang(LangConfig.MAPGUARDIAN_NAME, id).Split('\n')[0];
								labKeyCount.text = specialCommonKeyCount.ToString();
							}
							Grids[i].repositionNow = true;
							break;
						case 1:
							string content = QLanguage.GetLangCustom("QuickMatchTeam_HuntTitle");
							// The hunt count is split into tens and ones, each plus one: a count
							// of 23 gives %1=3 and %2=4.
							content = content.Replace("%1", (QHuntData.Instance.m_HuntCount / 10 + 1).ToString());
							content = content.Replace("%2", (QHuntData.Instance.m_HuntCount % 10 + 1).ToString());
							
							ContentTitle[i].text = content;
							
							templateItem = Prefab_Hunt_Template_Item;
							
							for (int j = 0; j < list.Count; j++)
							{
								Transform item = ((GameObject)Instantiate(templateItem.gameObject)).transform;
								item.gameObject.SetActive(true);
								item.name = "Item_" + j;
								item.parent = Grids[i].transform;
								item.LocalNormalize();
								
								UIToggle checkbox = item.Find("Join/Checkbox").GetComponent<UIToggle>();
								checkbox.name = "Checkbox_" + j;
								checkbox.value = list[j].selected;
								if (checkbox.value)
								{
									// The hunt tab uses 5 here; with its single entry, min(0, -4)
									// gives a positive offset, so it never scrolls.
									panelOffset = (0 - Mathf.Min(j, list.Count - 5)) * (int)Grids[i].cellWidth;
								}
								EventDelegate.Add(checkbox.onChange, OnChange_Checkbox);
							}
							
							Grids[i].repositionNow = true;
							break;
						case 2:
							int daemonCommonKeyCount = QYBagData.Instance.GetGoodsCountInBag(QGuardianData.MAP_GUARDIAN_DAEMON_COMMON_KEY);
							DaemonCommonGuardianKeyCount.text = daemonCommonKeyCount.ToString();
							templateItem = Prefab_Daemon_Guardian_Template_Item;
							for (int j = 0; j < list.Count; j++)
							{
								Transform item = ((GameObject)Instantiate(templateItem.gameObject)).transform;
								item.gameObject.SetActive(true);
								item.name = "Item_" + j;
								item.parent = Grids[i].transform;
								item.LocalNormalize();
								UISprite spMap = item.Find("Map").GetComponent<UISprite>();
								UISprite spIcon = item.Find("Map/Icon").GetComponent<UISprite>();
								UILabel labName = item.Find("Name").GetComponent<UILabel>();
								UIToggle checkbox = item.Find("Join/Checkbox").GetComponent<UIToggle>();
								checkbox.name = "Checkbox_" + j;
								checkbox.value = list[j].selected;
								if (checkbox.value)
								{
									panelOffset = (0 - Mathf.Min(j, list.Count - 4)) * (int)Grids[i].cellWidth;
								}
								
								EventDelegate.Add(checkbox.onChange, OnChange_Checkbox);
								int id = list[j].value;
								MapGuardianCfg cfg = CfgManager.GetConfigById<MapGuardianCfg>(id);
								// Daemon rows use the DemonIcon field and the daemon name table,
								// but share the normal background.
								spIcon.spriteName = "icon" + cfg.DemonIcon;
								spMap.spriteName = "bigmap_0" + cfg.Background;
								labName.text = QLanguage.GetLang(LangConfig.MAPGUARDIAN_DEMONNAME, id).Split('\n')[0];
							}
							Grids[i].repositionNow = true;
							break;
					}
					//需要调整panel的x坐标
					if (panelOffset < 0)
					{
						// The grid's parent carries the UIScrollView, so the offset shifts the
						// scrolled content.
						Transform bg = Grids[i].transform.parent;
						Vector3 pos = new Vector3(bg.localPosition.x + panelOffset, bg.localPosition.y, bg.localPosition.z);
						UIScrollView scrollView = bg.GetComponent<UIScrollView>();
						
						// Unity cannot start a coroutine on an inactive object, so an inactive
						// window gets no scroll at all.
						if (gameObject.activeInHierarchy)
						{
							StartCoroutine(SetScrollViewPos(scrollView, pos));
						}
					}
				}
			}
		}

		/// <summary>
		/// Waits until the end of the frame, after the grid flagged with repositionNow has had its
		/// update, then springs the panel to pos.
		/// </summary>
		IEnumerator SetScrollViewPos(UIScrollView scrollView, Vector3 pos)
		{
			yield return new WaitForEndOfFrame();
			SpringPanel.Begin(scrollView.panel.gameObject, pos, 13);
		}
		
		/// <summary>
		/// The description shows only when the tab has no entries.
		/// </summary>
		void DisplayMatchList(Transform content, bool b_dis)
		{
			content.Find("Desc").gameObject.SetActive(!b_dis);
		}
		
		void OnClick_BtnMatchTeam(GameObject obj)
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
			// Tab 2 uses the map guardian type explicitly; the other tabs cast tabId+1.
			if (tabId == 2)
			{
				mode = TeamMatchConditionType.TEAM_MATCH_MAP_GUARDIAN;
			}
			else
			{
				mode = (TeamMatchConditionType)(tabId + 1);
			}
			
			List<int> list = new List<int>();
			List<QuickMatchTeamParam> dicParam = data.MatchDic[tabId];
			for (int i = 0; i < dicParam.Count; i++)
			{
				QuickMatchTeamParam param = dicParam[i];
				if (param.selected)
				{
					if (tabId == 2)
					{
						// Daemon entries are sent with 10000 added to the cfg id (7 becomes
						// 10007), so their values differ from tab 0 entries of the same type.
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
			data.RequestStartMatchTeam(dto);
			// The waiting window receives tabId, so its call-up button rebuilds the same condition
			// from the same list.
			QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_QuickMatchTeamWaiting");
			QQuickMatchTeamWaitingController ctl = ui.objRoot.GetComponent<QQuickMatchTeamWaitingController>();
			ctl.tabId = this.tabId;
		}
		
		void OnClick_BtnClose(GameObject obj)
		{
			QUIManager.Instance.RemoveUIByName("UI_QuickMatchTeam");
		}
		
		void OnChange_Tab()
		{
			// Only a toggle turning on is handled; the partner toggle turning off is ignored.
			bool b = UIToggle.current.value;
			if (b)
			{
				data.ActiveTabIndex = tabId = QCommon.GetIntFromStringEnding(UIToggle.current.gameObject.name);
				JudgeDisBtnQuickTeam();
			}
		}
		
		/// <summary>
		/// Sets tabId and the saved index, and marks which toggle starts active; startsActive is
		/// read when the toggle starts, so this call belongs before the toggles start, as in
		/// PostInit.
		/// </summary>
		public void SetActiveTab(int index)
		{
			data.ActiveTabIndex = tabId = index;
			for (int i = 0; i < Tabs.Length; i++)
			{
				Tabs[i].startsActive = i == index;
			}
		}
		
		void OnChange_Checkbox()
		{
			// The index is parsed from the "Checkbox_j" name given in UpdateMatchListUI.
			int index = QCommon.GetIntFromStringEnding(UIToggle.current.gameObject.name);
			bool b = UIToggle.current.value;
			
			QuickMatchTeamParam param = data.MatchDic[tabId][index];
			param.selected = b;
			
			// Here the mode is always tabId+1, so the key check runs only for the tab whose cast
			// equals TEAM_MATCH_MAP_GUARDIAN; other tabs go straight to the button update.
			TeamMatchConditionType mode = (TeamMatchConditionType)(tabId + 1);
			switch (mode)
			{
				case TeamMatchConditionType.TEAM_MATCH_MAP_GUARDIAN:
					if (b)
					{
						int id = param.value;
						int commonKeyCount = QYBagData.Instance.GetGoodsCountInBag(QGuardianData.MAP_GUARDIAN_NORMAL_COMMON_KEY);
						int specialCommonKeyCount = QYBagData.Instance.GetGoodsCountInBag(QGuardianData.MAP_GUARDIAN_SPECIAL_KEY_START + id);
						// With neither the common key nor this guardian's own key, the selection
						// is undone on both the entry and the toggle, and a tip is shown.
						if (commonKeyCount <= 0 && specialCommonKeyCount <= 0)
						{
							param.selected = false;
							UIToggle.current.value = false;
							QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guardian_No_Keys"), 1, 1);
						}
					}
					break;
				case TeamMatchConditionType.TEAM_MATCH_HUNT:
					break;
			}
			JudgeDisBtnQuickTeam();
		}
		
		/// <summary>
		/// Enables the match button only if at least one entry of the active tab is selected; an
		/// empty list leaves it disabled.
		/// </summary>
		void JudgeDisBtnQuickTeam()
		{
			bool b = false;
			List<QuickMatchTeamParam> list = data.MatchDic[tabId];
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].selected)
				{
					b = true;
					break;
				}
			}
			
			QCommon.SetBtnEnabled(BtnMatchTeam, b);
			if (b)
			{
				// Restores the enabled label colour that SetGrey would otherwise leave greyed.
				BtnMatchTeamFont.color = new Color(1f, 240 / 255f, 210 / 255f);
			}
			else
			{
				BtnMatchTeamFont.SetGrey(true);
			}
		}
	}
}
