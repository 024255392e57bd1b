/*
 * Builds a three-level tab menu in one of three modes and wires up its clicks. SetParam stores the
 * caller's two click callbacks and the mode. It then fills the LEVEL_1/2/3_MENU label lists for
 * that mode, and InitUI clones the level-1 and level-2 item templates under a UITable from those
 * lists. A level-1 click collapses the other groups and forwards to the caller, selects the
 * clicked group's first sub-item, and shortly afterwards resets that group's grid position. A
 * level-2 click moves one shared highlight and forwards to the caller. SetParam must run before
 * ShowInitMenu or any click.
 */
namespace MELVERIX
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Item indices are recovered from the GameObject names InitUI gives each clone, so the naming
    /// scheme and the click handlers must stay in step.
    /// </summary>
    public class QTradeMenuUIController : QBaseController
    {
        /// <summary>
        /// Distinct MarketItemCfg Group values in ascending order, filled only by InitMarketMenu;
        /// the Contains check keeps a repeat call from adding duplicates.
        /// </summary>
        public List<int> MarketGroupList = new List<int>();
        /// <summary>
        /// Each market group maps to a one-element list holding 0.
        /// </summary>
        public Dictionary<int, List<int>> MarketTagDic = new Dictionary<int, List<int>>();
        /// <summary>
        /// Group to its distinct Type values, in the order they first appear in the config, not
        /// sorted.
        /// </summary>
        public Dictionary<int, List<int>> MarketTypeDic = new Dictionary<int, List<int>>();
        /// <summary>
        /// Mode numbers for SetParam; InitItemTag switches on the matching literals 0 (trade), 1
        /// (market) and 2 (rank).
        /// </summary>
        public const int TYPE_MARKET = 1;
        public const int TYPE_RANK = 2;
        public const int TYPE_TRADE = 0;

        /// <summary>
        /// Reassigned for every level-1 item in InitUI, so it ends up as the last group's
        /// highlight; that one object is then reparented under whichever level-2 item is clicked,
        /// in any group.
        /// </summary>
        private Transform _Level2MenuItemHighLight;
        private GameObject _NowSelect1MenuItemObj;
        /// <summary>
        /// Both callbacks are invoked without a null check, so clicks before SetParam would throw.
        /// </summary>
        private UIEventListener.VoidDelegate _OnClick_Level1MenuItemCallback;
        private UIEventListener.VoidDelegate _OnClick_Level2MenuItemCallback;
        /// <summary>
        /// LEVEL_1_MENU[i] labels level-1 item i and LEVEL_2_MENU[i] holds its sub-item labels, so
        /// InitUI needs LEVEL_2_MENU to have at least as many entries as LEVEL_1_MENU.
        /// </summary>
        public List<string> LEVEL_1_MENU;
        public List<List<string>> LEVEL_2_MENU;
        /// <summary>
        /// Built for each mode but not read by this class.
        /// </summary>
        public List<List<string>> LEVEL_3_MENU;
        /// <summary>
        /// Local position of the template's grid, captured in InitUI; only its y is reapplied after
        /// a level-1 click.
        /// </summary>
        private Vector3 _gridPos;
        /// <summary>
        /// Stays -1 until SetParam; InitUI shows or hides the Bg3 backgrounds only when it is 0.
        /// </summary>
        private int _selecetType = -1;
        /// <summary>
        /// One tween per level-1 item, indexed by the same number as the item's name suffix.
        /// </summary>
        private List<UIPlayTween> _Level1MenuPlayTweenList = new List<UIPlayTween>();
        /// <summary>
        /// Level-1 index to its level-2 item transforms, in display order.
        /// </summary>
        private Dictionary<int, List<Transform>> _Level2MenuItemDic = new Dictionary<int, List<Transform>>();

        /// <summary>
        /// Derives the level-1 labels from market groups and the level-2 labels from each group's
        /// types, looking both up in the language table.
        /// </summary>
        private void InitMarketMenu()
        {
            // Every entry is cast to MarketItemCfg; an entry of another type would throw
            // InvalidCastException.
            IList<CfgBase> configList = CfgManager.GetConfig<MarketItemCfg>();
            for (int j = 0; j < configList.Count; j++)
            {
                MarketItemCfg data = (MarketItemCfg) configList[j];
                if (!this.MarketGroupList.Contains((int) data.Group))
                {
                    this.MarketGroupList.Add((int) data.Group);
                }
            }
            // Ascending order, e.g. groups seen as 3, 1, 2 become 1, 2, 3, which fixes the level-1
            // index of each group.
            this.MarketGroupList.Sort((group1, group2) => group1 - group2);
            // Second pass, because the group list must be complete and sorted before types are
            // collected per group.
            for (int k = 0; k < configList.Count; k++)
            {
                MarketItemCfg itemCfg = (MarketItemCfg) configList[k];
                int group = itemCfg.Group;
                int key = itemCfg.Type;
                List<int> list;
                if (!this.MarketTypeDic.TryGetValue(group, out list))
                {
                    list = new List<int>();
                    this.MarketTypeDic[group] = list;
                }
                if (!list.Contains(key))
                {
                    list.Add(key);
                }
            }
            // Skips groups already present, so a repeat call keeps the existing lists.
            for (int i = 0; i < this.MarketGroupList.Count; i++)
            {
                int item = this.MarketGroupList[i];
                if (!this.MarketTagDic.ContainsKey(item))
                {
                    this.MarketTagDic.Add(item, new List<int> { 0 });
                }
            }
            this.LEVEL_1_MENU = new List<string>();
            for (int m = 0; m < this.MarketGroupList.Count; m++)
            {
                // Group 3 gives language id 250300.
                int index = 250000 + (this.MarketGroupList[m] * 100);
                this.LEVEL_1_MENU.Add(QLanguage.GetLang(LangConfig.MISC_DESC1, index));
            }
            this.LEVEL_2_MENU = new List<List<string>>();
            for (int n = 0; n < this.MarketGroupList.Count; n++)
            {
                this.LEVEL_2_MENU.Add(new List<string>());
                int group = this.MarketGroupList[n];
                for (int typeIndex = 0; typeIndex < this.MarketTypeDic[group].Count; typeIndex++)
                {
                    int marketType = this.MarketTypeDic[group][typeIndex];
                    // The type is added to the group's base id, e.g. group 3, type 5 gives 250305.
                    int langId = 250000 + (group * 100) + marketType;
                    this.LEVEL_2_MENU[n].Add(QLanguage.GetLang(LangConfig.MISC_DESC1, langId));
                }
            }
            this.LEVEL_3_MENU = new List<List<string>>();
            for (int s = 0; s < this.MarketGroupList.Count; s++)
            {
                // One "Common_All" label per group.
                this.LEVEL_3_MENU.Add(new List<string> { QLanguage.GetLangCustom("Common_All") });
            }
        }

        /// <summary>
        /// Fixed rank layout of three groups with five, three and two sub-items; LEVEL_3_MENU holds
        /// eight four-label lists.
        /// </summary>
        private void InitRankMenu()
        {
            this.LEVEL_1_MENU = new List<string>
            {
                QLanguage.GetLangCustom("Rank_Person_Title"),
                QLanguage.GetLangCustom("Common_Guild"),
                QLanguage.GetLangCustom("Glamour_Rank")
            };
            this.LEVEL_2_MENU = new List<List<string>>
            {
                new List<string>
                {
                    QLanguage.GetLangCustom("Common_Level"),
                    QLanguage.GetLangCustom("Common_FightPoint"),
                    QLanguage.GetLangCustom("Rank_Person_ChapterStar"),
                    QLanguage.GetLangCustom("Rank_Person_Battle_Score"),
                    QLanguage.GetLangCustom("Popularity_Ranking")
                },
                new List<string>
                {
                    QLanguage.GetLangCustom("Rank_Tab_Guild_Level"),
                    QLanguage.GetLangCustom("Rank_Guild_Battle"),
                    QLanguage.GetLangCustom("GuildFight")
                },
                new List<string>
                {
                    QLanguage.GetLangCustom("Glamour_Rank_Man"),
                    QLanguage.GetLangCustom("Glamour_Rank_Woman")
                }
            };
            this.LEVEL_3_MENU = new List<List<string>>
            {
                new List<string>
                {
                    QLanguage.GetLangCustom("Rank"),
                    QLanguage.GetLangCustom("Rank_Person_Name"),
                    QLanguage.GetLangCustom("Rank_Person_Profess"),
                    QLanguage.GetLangCustom("Common_Level")
                },
                new List<string>
                {
                    QLanguage.GetLangCustom("Rank"),
                    QLanguage.GetLangCustom("Rank_Person_Name"),
                    QLanguage.GetLangCustom("Rank_Person_Profess"),
                    QLanguage.GetLangCustom("Rank_Person_ChapterStar")
                },
                new List<string>
                {
                    QLanguage.GetLangCustom("Rank"),
                    QLanguage.GetLangCustom("Rank_Person_Name"),
                    QLanguage.GetLangCustom("Rank_Person_Profess"),
                    QLanguage.GetLangCustom("Rank_Battle_Score")
                },
                new List<string>
                {
                    QLanguage.GetLangCustom("Rank"),
                    QLanguage.GetLangCustom("Rank_Guild_Name"),
                    QLanguage.GetLangCustom("Common_Level"),
                    QLanguage.GetLangCustom("Rank_Tab_Guild_Level")
                },
                new List<string>
                {
                    QLanguage.GetLangCustom("Rank"),
                    QLanguage.GetLangCustom("Rank_Guild_Name"),
                    QLanguage.GetLangCustom("Common_Level"),
                    QLanguage.GetLangCustom("Rank_Guild_BattleRank")
                },
                new List<string>
                {
                    QLanguage.GetLangCustom("Rank"),
                    QLanguage.GetLangCustom("Rank_Person_Name"),
                    QLanguage.GetLangCustom("Rank_Guild_Name"),
                    QLanguage.GetLangCustom("Glamour_Score")
                },
                new List<string>
                {
                    QLanguage.GetLangCustom("Rank"),
                    QLanguage.GetLangCustom("Rank_Person_Name"),
                    QLanguage.GetLangCustom("Rank_Guild_Name"),
                    QLanguage.GetLangCustom("Glamour_Score")
                },
                new List<string>
                {
                    QLanguage.GetLangCustom("Rank"),
                    QLanguage.GetLangCustom("Rank_Person_Name"),
                    QLanguage.GetLangCustom("Rank_Personal_Zone_Name"),
                    QLanguage.GetLangCustom("Rank_Personal_Popularity")
                }
            };
        }

        /// <summary>
        /// The index comes from the name "Level1MenuItem_&lt;i&gt;" that InitUI assigned to the
        /// clicked object.
        /// </summary>
        private void OnClick_Level1MenuItem(GameObject obj)
        {
            int menuIndex = QCommon.GetIntFromStringEnding(obj.name);
            // Every other group's tween is played in reverse to collapse it, while the clicked
            // group's tween is not played here. Each tween's direction is set back to Toggle
            // afterwards, including the clicked one.
            for (int i = 0; i < this._Level1MenuPlayTweenList.Count; i++)
            {
                if (i != menuIndex)
                {
                    this._Level1MenuPlayTweenList[i].playDirection = AnimationOrTween.Direction.Reverse;
                    this._Level1MenuPlayTweenList[i].Play(true);
                }
                this._Level1MenuPlayTweenList[i].playDirection = AnimationOrTween.Direction.Toggle;
            }
            // The caller hears of the level-1 click before the automatic level-2 selection. A
            // group with no sub-items would make the [0] lookup throw ArgumentOutOfRangeException.
            this._OnClick_Level1MenuItemCallback(obj);
            this.OnClick_Level2MenuItem(this._Level2MenuItemDic[menuIndex][0].gameObject);
            // After a 0.05 second delay, the clicked item's grid is moved back to x 0, z 0 and the
            // y recorded in _gridPos.
            QEventCenter.Instance.SendTimerActionEvent(QEventType.EVENT_FIGHT_PLAY_SOUND, target =>
            {
                Transform menuItemTrans = (Transform) target;
                // Only the cast result is checked for null before the grid lookup.
                if (menuItemTrans != null)
                {
                    menuItemTrans.Find("Tween/Grid").transform.localPosition = new Vector3(0f, this._gridPos.y, 0f);
                }
            }, obj.transform, 0.05f, false, 1);
        }

        /// <summary>
        /// Moves the single highlight under the clicked item and shows it, then lets the caller
        /// react. This is also reached from OnClick_Level1MenuItem.
        /// </summary>
        private void OnClick_Level2MenuItem(GameObject obj)
        {
            this._Level2MenuItemHighLight.parent = obj.transform;
            this._Level2MenuItemHighLight.gameObject.SetActive(true);
            UnityExtension.LocalNormalize(this._Level2MenuItemHighLight);
            this._OnClick_Level2MenuItemCallback(obj);
        }

        /// <summary>
        /// The order matters: InitUI reads _selecetType and the LEVEL lists, so both are set first.
        /// An unrecognised type leaves the lists as they were; if none were ever built they are
        /// null and InitUI fails on LEVEL_1_MENU.Count.
        /// </summary>
        public void SetParam(int type, UIEventListener.VoidDelegate click1, UIEventListener.VoidDelegate click2)
        {
            this._OnClick_Level1MenuItemCallback = click1;
            this._OnClick_Level2MenuItemCallback = click2;
            this._selecetType = type;
            this.InitItemTag(type);
            this.InitUI();
        }

        /// <summary>
        /// Trade mode adds each group only when GameConfig.TradeCommonList enables it, always in
        /// the order pet, spirit, beast soul, signet. Level-1 indices therefore shift: with spirit
        /// disabled, beast soul becomes index 1.
        /// </summary>
        private void InitItemTag(int type)
        {
            switch (type)
            {
                case 0:
                    this.LEVEL_1_MENU = new List<string>();
                    this.LEVEL_2_MENU = new List<List<string>>();
                    this.LEVEL_3_MENU = new List<List<string>>();
                    if (GameConfig.TradeCommonList.Contains(QTradeCommonType.PET))
                    {
                        this.LEVEL_1_MENU.Add(QLanguage.GetLangCustom("Common_Pet"));
                        this.LEVEL_2_MENU.Add(new List<string>
                        {
                            QLanguage.GetLangCustom("Common_Auction_Rare"),
                            QLanguage.GetLangCustom("Pet_Quality_S"),
                            QLanguage.GetLangCustom("Pet_Quality_A"),
                            QLanguage.GetLangCustom("Pet_Quality_B"),
                            QLanguage.GetLangCustom("Pet_Quality_C"),
                            QLanguage.GetLangCustom("Pet_Quality_D")
                        });
                        this.LEVEL_3_MENU.Add(new List<string>
                        {
                            QLanguage.GetLangCustom("Common_All"),
                            QLanguage.GetLangCustom("Common_Type_Attack"),
                            QLanguage.GetLangCustom("Common_Type_Defence"),
                            QLanguage.GetLangCustom("Common_Type_Balance")
                        });
                    }
                    if (GameConfig.TradeCommonList.Contains(QTradeCommonType.SPIRIT))
                    {
                        this.LEVEL_1_MENU.Add(QLanguage.GetLangCustom("Common_Pet_Spirit"));
                        this.LEVEL_2_MENU.Add(new List<string>
                        {
                            QLanguage.GetLangCustom("Common_Auction_Rare"),
                            QLanguage.GetLangCustom("Common_Spirit_Attack"),
                            QLanguage.GetLangCustom("Common_Spirit_Defence"),
                            QLanguage.GetLangCustom("Common_Spirit_Hp")
                        });
                        // One empty label per non-pet trade group keeps LEVEL_3_MENU at one entry
                        // per added group.
                        this.LEVEL_3_MENU.Add(new List<string> { string.Empty });
                    }
                    if (GameConfig.TradeCommonList.Contains(QTradeCommonType.BEAST_SOUL))
                    {
                        this.LEVEL_1_MENU.Add(QLanguage.GetLangCustom("Common_BeastSoul"));
                        this.LEVEL_2_MENU.Add(new List<string>());
                        // Eight material names with ids 204001 to 204008.
                        for (int i = 0; i < 8; i++)
                        {
                            this.LEVEL_2_MENU[this.LEVEL_2_MENU.Count - 1].Add(QLanguage.GetLang(LangConfig.MATERIAL_NAME, 204001 + i));
                        }
                        this.LEVEL_3_MENU.Add(new List<string> { string.Empty });
                    }
                    if (GameConfig.TradeCommonList.Contains(QTradeCommonType.SIGNET))
                    {
                        this.LEVEL_1_MENU.Add(QLanguage.GetLangCustom("Common_Signet"));
                        this.LEVEL_2_MENU.Add(new List<string>
                        {
                            QLanguage.GetLangCustom("Common_Auction_Rare"),
                            QLanguage.GetLangCustom("Common_Signet_Fire"),
                            QLanguage.GetLangCustom("Common_Signet_Soil"),
                            QLanguage.GetLangCustom("Common_Signet_Water")
                        });
                        this.LEVEL_3_MENU.Add(new List<string> { string.Empty });
                    }
                    break;

                case 1:
                    this.InitMarketMenu();
                    break;

                case 2:
                    this.InitRankMenu();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Clears the index-keyed collections and builds the menu from the current LEVEL lists.
        /// Items cloned by an earlier call are neither found nor destroyed here.
        /// </summary>
        private void InitUI()
        {
            UITable menuTable = base.transform.Find("List/Table").GetComponent<UITable>();
            Transform template = menuTable.transform.Find("Template_Level1MenuItem");
            // The template stays in the table but hidden, and each clone is switched on
            // explicitly.
            template.gameObject.SetActive(false);
            this._gridPos = template.Find("Tween/Grid").transform.localPosition;
            this._Level1MenuPlayTweenList.Clear();
            this._Level2MenuItemDic.Clear();
            for (int i = 0; i < this.LEVEL_1_MENU.Count; i++)
            {
                Transform level1Trans = ((GameObject) UnityEngine.Object.Instantiate(template.gameObject)).transform;
                level1Trans.gameObject.SetActive(true);
                // The suffix is the level-1 index that OnClick_Level1MenuItem reads back.
                level1Trans.name = "Level1MenuItem_" + i;
                level1Trans.parent = menuTable.transform;
                UnityExtension.LocalNormalize(level1Trans);
                // The first item is remembered so that ShowInitMenu can open it.
                if (i == 0)
                {
                    this._NowSelect1MenuItemObj = level1Trans.gameObject;
                }
                UIEventListener.Get(level1Trans.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_Level1MenuItem);
                UIPlayTween item = level1Trans.GetComponent<UIPlayTween>();
                this._Level1MenuPlayTweenList.Add(item);
                UILabel label = level1Trans.Find("Label").GetComponent<UILabel>();
                label.text = this.LEVEL_1_MENU[i];
                UIGrid grid = level1Trans.Find("Tween/Grid").GetComponent<UIGrid>();
                // Each group's highlight is assigned in turn, so only the last group's highlight
                // object is kept.
                this._Level2MenuItemHighLight = grid.transform.Find("Level2MenuItemHighLight");
                Transform level2Template = grid.transform.Find("Template_Level2MenuItem");
                level2Template.gameObject.SetActive(false);
                this._Level2MenuItemDic.Add(i, new List<Transform>());
                for (int j = 0; j < this.LEVEL_2_MENU[i].Count; j++)
                {
                    Transform level2Trans = ((GameObject) UnityEngine.Object.Instantiate(level2Template.gameObject)).transform;
                    level2Trans.gameObject.SetActive(true);
                    // Encodes group and position, e.g. group 2, item 3 gives "Level2MenuItem_203".
                    level2Trans.name = "Level2MenuItem_" + ((i * 100) + j);
                    level2Trans.parent = grid.transform;
                    UnityExtension.LocalNormalize(level2Trans);
                    // Rows are stacked downward by hand: with cellHeight 40, j = 2 sits at y -80.
                    level2Trans.localPosition = new Vector3(0f, -grid.cellHeight * j, 0f);
                    UIEventListener.Get(level2Trans.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_Level2MenuItem);
                    this._Level2MenuItemDic[i].Add(level2Trans);
                    UILabel level2Label = level2Trans.Find("Label").GetComponent<UILabel>();
                    level2Label.text = this.LEVEL_2_MENU[i][j];
                    // Only in trade mode is Bg3 shown, on the first sub-item of each group except
                    // level-1 index 2. That index is whichever group ends up third after
                    // TradeCommonList filtering.
                    if (this._selecetType == 0)
                    {
                        if ((i != 2) && (j == 0))
                        {
                            level2Trans.Find("Bg3").gameObject.SetActive(true);
                        }
                        else
                        {
                            level2Trans.Find("Bg3").gameObject.SetActive(false);
                        }
                    }
                }
            }
            // Asks the NGUI table to re-lay out its children on its next update, after all clones
            // exist.
            menuTable.repositionNow = true;
        }

        /// <summary>
        /// Expands the first group and then runs the level-1 click path for it, which leaves its
        /// tween direction at Toggle. Requires at least one level-1 item, or the [0] lookup throws.
        /// </summary>
        public void ShowInitMenu()
        {
            this._Level1MenuPlayTweenList[0].playDirection = AnimationOrTween.Direction.Forward;
            this._Level1MenuPlayTweenList[0].Play(true);
            this.OnClick_Level1MenuItem(this._NowSelect1MenuItemObj);
        }
    }
}
