/*
 * Builds a grid with one row for each gain-way id parsed from a semicolon-separated string. Each
 * row shows an icon, a description and a go-to button, all taken from the id's ShortcutCfg.
 * DisplayGainWay destroys the previous rows and clears the id list before rebuilding. It writes
 * each row's index into its button name, so OnClick_Goto can map a click back to an entry in the
 * shared data list. Buttons are disabled while the related function, level or guardian is still
 * locked. A click may be refused during combat; otherwise it jumps and then runs the stored
 * callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
	public class QCommonShortcutController : QBaseController
	{
		/// <summary>
		/// Values compared against ShortcutCfg.Type; rows of type 0 get no button and are never
		/// checked for an unlock.
		/// </summary>
		private const int SHORTCUT_DEFAULT = 0;
		private const int SHORTCUT_CHAPTER_LEVEL = 1;
		private const int SHORTCUT_MAPGUARDIAN = 2;
		private const int SHORTCUT_ACHIEVEMENT = 13;

		private Transform TemplateItem;
		private UIGrid RightGrid;

		/// <summary>
		/// Shortcut config ids of the current rows, in row order; entry i belongs to the button
		/// named "Btn_i", so it must stay in step with ItemObjList.
		/// </summary>
		private List<int> data = new List<int>();
		private List<GameObject> ItemObjList = new List<GameObject>();

		private bool _inited = false;

		public delegate void Callback();
		private Callback callback = null;

		/// <summary>
		/// InitUI runs at most once; DisplayGainWay repeats the same check so it also works if
		/// called before PreInit.
		/// </summary>
		protected override void PreInit()
		{
			if (_inited == false)
			{
				this.InitUI();
			}
		}

		private void InitUI()
		{
			RightGrid = transform.Find("List/Grid").GetComponent<UIGrid>();
			TemplateItem = RightGrid.transform.Find("Template_Item");
			// The template stays inactive so only the activated clones appear in the grid.
			TemplateItem.gameObject.SetActive(false);

			gameObject.SetActive(false);

			// init
			UILabel labGoto = TemplateItem.transform.Find("Btn/Label").GetComponent<UILabel>();
			labGoto.text = QLanguage.GetLangWithSpace("Quick_Buy_Btn_Goto");

			_inited = true;
		}

		public void DisplayGainWay(QGoodsIconParamStruct param, Callback _callback)
		{
			if (_inited == false)
			{
				this.InitUI();
			}

			this.callback = _callback;

			gameObject.SetActive(true);

			// Old rows must be destroyed here, not just dropped from the list, or clones from
			// earlier calls would pile up under the grid.
			for (int i = 0; i < ItemObjList.Count; i++)
			{
				Destroy(ItemObjList[i]);
			}
			ItemObjList.Clear();
			data.Clear();

			// Entries that fail to parse or are not above zero are dropped, e.g. "101;;abc;7"
			// gives data [101, 7].
			string[] strGainWay = param.GainWay.Split(';');
			for (int i = 0; i < strGainWay.Length; i++)
			{
				int wayid = 0;
				int.TryParse(strGainWay[i], out wayid);
				if (wayid > 0)
				{
					data.Add(wayid);
				}
			}

			for (int i = 0; i < data.Count; i++)
			{
				Transform trans = ((GameObject)Instantiate(TemplateItem.gameObject)).transform;
				trans.gameObject.SetActive(true);
				trans.name = "Item_" + i;
				trans.parent = RightGrid.transform;
				trans.localPosition = Vector3.zero;
				trans.localScale = Vector3.one;
				ItemObjList.Add(trans.gameObject);

				UISprite iconImg = trans.Find("Icon").GetComponent<UISprite>();
				Transform btn = trans.Find("Btn");
				// The "_i" suffix is how OnClick_Goto finds its entry, e.g. "Btn_3" reads data[3].
				btn.name = "Btn_" + i;
				UILabel desc = trans.Find("Desc").GetComponent<UILabel>();

				// config
				ShortcutCfg entryCfg = CfgManager.GetConfigById<ShortcutCfg>(data[i]);
				string longDesc = QLanguage.GetLang(LangConfig.SHORTCUT_DESC, data[i]);

				bool btnEnabled = true;
				// A function id of -1 means the type has no function gate; a locked function
				// clears btnEnabled, which the guardian case reads to skip its own check.
				int functionid = QCommon.GetFunctionTypeByShortcutType(entryCfg.Type);
				if (entryCfg.Type != SHORTCUT_DEFAULT && functionid != -1)
				{
					if (QTaskDataNew.IsFunctionUnlock(functionid, 0, 0, QTaskDataNew.UnlockType.OnlyId) == false)
					{
						QCommon.SetBtnEnabled(btn, false);
						btnEnabled = false;
					}
				}

				desc.text = longDesc;

				switch (entryCfg.Type)
				{
					case SHORTCUT_DEFAULT:
						{
							btn.gameObject.SetActive(false);
							break;
						}
					case SHORTCUT_CHAPTER_LEVEL:
						{
							int level = entryCfg.Para;

							// 特殊处理：描述为空时显示具体关卡编号
							if (string.IsNullOrEmpty(longDesc))
							{
								longDesc = QLanguage.GetLangCustom("Shortcut_ChapterLevel");
								// Para holds chapter and level as chapter*10000+level, e.g. 30012
								// fills %1 with 3 and %2 with 12.
								longDesc = longDesc.Replace("%1", "" + level / 10000);
								longDesc = longDesc.Replace("%2", "" + level % 10000);
								desc.text = longDesc;
							}

							// The level check runs even if the function check already disabled the
							// button.
							if (!QSelectLevelData.Instance.IsLevelOpen(level))
							{
								QCommon.SetBtnEnabled(btn, false);
							}

							break;
						}

					case SHORTCUT_MAPGUARDIAN:
						{
							int guardianid = entryCfg.Para;

							// 特殊处理：描述为空时显示具体守护者名称
							if (string.IsNullOrEmpty(longDesc))
							{
								longDesc = QLanguage.GetLangCustom("GainWay_MapGuardian");
								longDesc = longDesc.Replace("%1", QLanguage.GetLang(LangConfig.MAPGUARDIAN_NAME, guardianid));
								desc.text = longDesc;
							}

							if (btnEnabled)
							{
								if (!QGuardianData.Instance.IsGuardianOpen(guardianid))
								{
									QCommon.SetBtnEnabled(btn, false);
								}
							}

							break;
						}

					case 30:
						{
							break;
						}
					case 3:
						{
							break;
						}

					case 4:
						{
							break;
						}

					case 5:
						{
							break;
						}

					case 6:
						{
							break;
						}

					case 7:
						{
							break;
						}

					case 8:
						{
							break;
						}

					case 9:
						{
							break;
						}

					case 10:
						{
							break;
						}

					case 11:
						{
							break;
						}

					case 12:
						{
							break;
						}

					case SHORTCUT_ACHIEVEMENT:
						{
							int achievement = entryCfg.Para;
							// Achievement rows always replace the description with the
							// achievement's own text.
							desc.text = QLanguage.GetLang(LangConfig.ACHIEVEMENT_DESC, achievement);
							break;
						}

					case 14:
						{

							break;
						}
					case 15:
						{
							break;
						}
					case 16:
						{
							break;
						}

					case 17:
						{
							break;
						}

					case 18:
						{
							break;
						}
				}

				iconImg.spriteName = entryCfg.Icon;

				// Disabled buttons are still shown and wired here; the disabled look comes from
				// the earlier SetBtnEnabled calls.
				if (entryCfg.Type != SHORTCUT_DEFAULT)
				{
					iconImg.gameObject.SetActive(true);
					btn.gameObject.SetActive(true);

					UIEventListener.Get(btn.gameObject).onClick = OnClick_Goto;
				}
				else
				{
					btn.gameObject.SetActive(false);
				}
			}
			
			// Asks the grid to lay out the new children.
			RightGrid.repositionNow = true;
		}

		void OnClick_Goto(GameObject obj)
		{
			// Recovers i from the trailing digits of the "Btn_i" name set in DisplayGainWay.
			int index = QCommon.GetIntFromStringEnding(obj.name);
			int shortcutcfgid = data[index];

			ShortcutCfg entryCfg = CfgManager.GetConfigById<ShortcutCfg>(shortcutcfgid);
			if (entryCfg != null)
			{
				// 战斗中有一些跳转功能不允许
				switch (entryCfg.Type)
				{
					// For these types the jump is refused while encounteredBattle is set; the
					// early return also skips the callback and the guide event below.
					case SHORTCUT_CHAPTER_LEVEL:
					case SHORTCUT_MAPGUARDIAN:
					case 4:
					case 9:
					case 10:
					case 37:
					case 40:
					case 22:
					case 24:
					case 28:
					case 30:
					{
						QYGlobalData globalData = QYGlobalData.Instance;
						if (globalData.encounteredBattle == true)
						{
							QGameModeManager.Instance.ShowForbidInCombatTips();
							return;
						}

						break;
					}
					default:
					{
						break;
					}
				}

				// The callback runs only after a jump; the guide event after this block is sent
				// even when no config is found.
				QCommon.QuickJump(data[index], true);
				if (callback != null)
				{
					callback();
				}
			}


			// guide
			QNewbieGuideData.Instance.InformEvent("ET_UI_CommonGoodsTips_002");
		}
	}
}
