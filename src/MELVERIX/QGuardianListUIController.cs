/*
 * Shows the guardian challenge list. On setup it caches the QGuardianData singleton, attaches a
 * QNewGuardianShareUIController as the detail pane, builds and skins the static UI with the panel
 * hidden, and then issues the guardian and daily-reward requests. When EVENT_GUARDIAN_UPDATE_LIST
 * fires, it rebuilds one cloned row per GuardianList entry. After two frames it scrolls to and
 * selects either a shortcut target or the last reachable row. Row clicks move the highlight and
 * fill the detail pane, while the battle button stores the selection on the data object and starts
 * pathfinding toward the guardian's NPC.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    public class QGuardianListUIController : QBaseController
    {
        Transform Panel;
        UIGrid Grid = null;
        Transform Prefab_Template_Item = null;

        /// <summary>
        /// Index of the highlighted row, valid for both GuardianList and ItemObjectTransforms.
        /// SetLastOpen can leave it at -1 when the first row is locked, so every reader
        /// bounds-checks it.
        /// </summary>
        int selectedItemIndex;

        QGuardianData data;

        /// <summary>
        /// Detail pane added in PreInit. It also owns the essence and key-count labels that are
        /// refilled after each rebuild.
        /// </summary>
        QNewGuardianShareUIController share;

        /// <summary>
        /// The data singleton must be cached before InitUI, because InitUI reads
        /// data.IsEnterDaemonGuardian to choose the skin.
        /// </summary>
        protected override void PreInit()
        {
            share = gameObject.AddComponent<QNewGuardianShareUIController>();

            data = QGuardianData.Instance;
            
            InitUI();
        }

        protected override void PostInit()
        {
            // Nothing is listed until these replies raise the update event; the panel stays hidden
            // until then.
            data.RequestGetMapGuardianInfo();
            data.RequestGetMapGuardianDailyRewardInfo();
        }

        protected override void DoDestroy()
        {
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_GUARDIAN_UPDATE_LIST, UpdategGuardianList_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_GUARDIAN_UPDATE_LIST, UpdategGuardianList_Handler);
        }

        /// <summary>
        /// Live row clones in GuardianList order, so a row's position matches its data entry. The
        /// list is created on the first update.
        /// </summary>
        List<Transform> ItemObjectTransforms = null;

        void InitUI()
        {
            // These hierarchy paths are fixed. A missing child makes Find return null, and the
            // following access then throws.
            Panel = transform.Find("Root/Panel");

            Transform BtnClose = Panel.Find("BtnClose");
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;

            Transform sLeft = Panel.Find("Left");

            Transform sBottom = Panel.Find("Bottom");
            Transform sBtnStart = sLeft.Find("BtnBattle");
            UIEventListener.Get(sBtnStart.gameObject).onClick = OnClick_BtnBattle;

            Grid = sBottom.Find("List/Grid").GetComponent<UIGrid>();

            Prefab_Template_Item = Grid.transform.Find("Template_Item");
            Prefab_Template_Item.gameObject.SetActive(false);

            // Configured once on the template, so every clone inherits the localized label and
            // starts hidden. Rows reveal it one by one in the update handler.
            Transform sNoDaemonObj = Prefab_Template_Item.Find("NoDaemonMode");
            sNoDaemonObj.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Guardian_No_Daemon_Mode");
            sNoDaemonObj.gameObject.SetActive(false);

            // Hidden until the first list update with a non-null list shows it.
            Panel.gameObject.SetActive(false);

            UILabel LabelTitle = Panel.Find("LabelTitle").GetComponent<UILabel>();
            UILabel LabelCheckAssist = sLeft.Find("BtnCheckAssist/Label").GetComponent<UILabel>();
            LabelCheckAssist.text = QLanguage.GetLangCustom("Guardian_CheckAssist");
            UILabel LabelStart = sBtnStart.transform.Find("Label").GetComponent<UILabel>();
            LabelStart.text = QLanguage.GetLangWithSpace("Quick_Buy_Btn_Goto",1);

            UISprite CloseBg = BtnClose.GetComponent<UISprite>();
            Transform transformBg = Panel.Find("Bg");

            UISprite TilteLRight = LabelTitle.transform.Find("Left").GetComponent<UISprite>();
            UISprite TilteLLeft = LabelTitle.transform.Find("Right").GetComponent<UISprite>();

            Transform DaemonBg = Panel.Find("DeamonBg");

            // Daemon entry hides the plain background in favour of the daemon one and reskins the
            // close button and the title decorations.
            if (data.IsEnterDaemonGuardian)
            {
                transformBg.gameObject.SetActive(false);
                DaemonBg.gameObject.SetActive(true);
                CloseBg.spriteName = "Guardian_guanbi";
                TilteLRight.spriteName = "Guardian_bg01";
                TilteLLeft.spriteName = "Guardian_bg01";

                LabelTitle.text = QLanguage.GetLangCustom("Daemon_Guardian_Name");
            }
            else
            {
                transformBg.gameObject.SetActive(true);
                DaemonBg.gameObject.SetActive(false);
                CloseBg.spriteName = "btn_13";
                TilteLRight.spriteName = "bg_03";
                TilteLLeft.spriteName = "bg_03";

                LabelTitle.text = QLanguage.GetLangCustom("Guardian_Challenge");
            }
        }

        void UpdategGuardianList_Handler(object param)
        {
            // A null list is ignored, and the panel and rows stay as they were.
            if (data.GuardianList != null)
            {
                Panel.gameObject.SetActive(true);                

                if (ItemObjectTransforms == null)
                {
                    ItemObjectTransforms = new List<Transform>();
                }
                // Rows are detached before Destroy because Unity only destroys objects at the end
                // of the frame. Without detaching, the grid reposition below would still lay them
                // out alongside the new rows.
                for (int i = 0; i < ItemObjectTransforms.Count; i++)
                {
                    ItemObjectTransforms[i].parent = null;
                    Destroy(ItemObjectTransforms[i].gameObject);
                }
                ItemObjectTransforms.Clear();

                for (int i = 0; i < data.GuardianList.Count; ++i)
                {
                    QGuardianData.MapGuardianState mgs = data.GuardianList[i];

                    GameObject item_prefab_go = (GameObject)GameObject.Instantiate(Prefab_Template_Item.gameObject);
                    item_prefab_go.SetActive(true);
                    // The trailing number is the list index, and OnClick_Item parses it back. This
                    // name format must stay in step with GuardianList order.
                    item_prefab_go.name = "Item_" + i;
                    item_prefab_go.transform.parent = Grid.transform;
                    item_prefab_go.transform.localPosition = Vector3.zero;
                    item_prefab_go.transform.localScale = Vector3.one;

                    Transform NoDaemonObj = item_prefab_go.transform.Find("NoDaemonMode");
                    // In daemon entry, a guardian whose config has DemonModle 0 or less shows the
                    // no-daemon overlay. Otherwise the overlay stays hidden, as inherited from the
                    // template.
                    if (data.IsEnterDaemonGuardian)
                    {
                        MapGuardianCfg sCfg = CfgManager.GetConfigById<MapGuardianCfg>(mgs.dto.cfg_id, false);
                        if (sCfg.DemonModle <= 0)
                        {
                            NoDaemonObj.gameObject.SetActive(true);
                        }
                    }

                    SetItemState(item_prefab_go.transform, mgs);
                    ItemObjectTransforms.Add(item_prefab_go.transform);
                    UIEventListener.Get(item_prefab_go).onClick = OnClick_Item;
                }

                // Asks UIGrid to lay out the new children. The coroutines below wait two
                // end-of-frames before moving the grid.
                Grid.repositionNow = true;

                UILabel LabelEssenceValue = share.LabelEssenceValue;
                QGuardianData.QDailyRewardParam param2 = data.DailyRewardInfo;
                LabelEssenceValue.text = param2.DailyReward.ToString();
                // Shows how many of bag item 201999 the player holds.
                share.NormalCommonKeyCount.text = "" + QYBagData.Instance.GetGoodsCountInBag(201999);

                // Shortcut type 2 carries a guardian config id to jump to; otherwise the last
                // reachable row is chosen. Both coroutines start only while the object is active
                // in the hierarchy, since Unity refuses StartCoroutine on an inactive object.
                if (QYGlobalData.Instance.ShortcutType == 2 && QYGlobalData.Instance.ShortcutValue > 0)
                {
                    if (gameObject.activeInHierarchy)
                    {
                        StartCoroutine(SetPos(QYGlobalData.Instance.ShortcutValue));
                    }
                }
                else if(gameObject.activeInHierarchy)
                {
                    StartCoroutine(SetLastOpen());
                }
            }
        }

        /// <summary>
        /// Scrolls the grid to the row whose config id matches, then selects it as if it were
        /// clicked.
        /// </summary>
        IEnumerator SetPos(int guardian_cfg_id)
        {
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();

            for (int i = 0; i < data.GuardianList.Count; i++)
            {
                MapGuardianDto dto = data.GuardianList[i].dto;
                if (guardian_cfg_id == dto.cfg_id)
                {
                    // The y value is reset to 155 before the offset is added, so repeated calls do
                    // not accumulate. Example: with cellHeight 100 and a match at index 3,
                    // MoveDistance is 200 and y ends at 155 + 200 - 10 = 345. Indexes 0 and 1 end
                    // at 145.
                    Grid.transform.localPosition = new Vector3(Grid.transform.localPosition.x, 155.0f, Grid.transform.localPosition.z);
                    selectedItemIndex = i;
                    float MoveDistance = 0;
                    if (selectedItemIndex > 1)
                    {
                        MoveDistance = Grid.cellHeight * (selectedItemIndex - 1);
                    }
                    Grid.gameObject.transform.localPosition = new Vector3(Grid.transform.localPosition.x, Grid.transform.localPosition.y + MoveDistance - 10, Grid.transform.localPosition.z);                    
                    break;
                }
            }
            
            // If no entry matches, selectedItemIndex keeps its earlier value and that row is
            // clicked instead. OnClick_Item ignores the click if that row is locked.
            OnClick_Item(ItemObjectTransforms[selectedItemIndex].gameObject);

            QYGlobalData.Instance.ResetShortcut();
        }

        /// <summary>
        /// Picks the item just before the first locked one, or the last item when none is
        /// locked.
        /// </summary>
        IEnumerator SetLastOpen()
        {
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();

            for (int i = 0; i < data.GuardianList.Count; i++)
            {
                QGuardianData.MapGuardianState state = data.GuardianList[i];
                MapGuardianCfg cfg = CfgManager.GetConfigById<MapGuardianCfg>(state.dto.cfg_id, false);
                bool find_last = false;
                selectedItemIndex = 0;
                // A row is locked when it is in daemon mode and the player is below
                // DemonOpenLevel, or in normal mode with isOpen false; SetItemState and
                // OnClick_Item use the same rule. Example: rows 0 to 2 open and row 3 locked gives
                // index 2. A locked row 0 gives -1.
                if ((data.IsDaemonMode(cfg) && (!QYPlayerInfoData.Instance.IsLevelEnough(cfg.DemonOpenLevel))) || 
                    (!data.IsDaemonMode(cfg) && (!state.isOpen)))
                {
                    selectedItemIndex = i - 1;
                    find_last = true;
                }
                else if (i == data.GuardianList.Count - 1)
                {
                    selectedItemIndex = i;
                    find_last = true;
                }

                if (find_last)
                {
                    // This is the same scroll as SetPos, but without the 10-unit offset. With
                    // cellHeight 100 and index 2, y becomes 155 + 100 = 255.
                    Grid.transform.localPosition = new Vector3(Grid.transform.localPosition.x, 155.0f, Grid.transform.localPosition.z);
                    float MoveDistance = 0;
                    if (selectedItemIndex > 1)
                    {
                        MoveDistance = Grid.cellHeight * (selectedItemIndex - 1);
                    }
                    Grid.gameObject.transform.localPosition = new Vector3(Grid.transform.localPosition.x, Grid.transform.localPosition.y + MoveDistance, Grid.transform.localPosition.z);                    
                    break;
                }
            }

            // Skips the click for -1 and for an empty list. With an empty list the loop never runs
            // and the old index is left as it was.
            if (selectedItemIndex >= 0 && selectedItemIndex < ItemObjectTransforms.Count)
            {
                OnClick_Item(ItemObjectTransforms[selectedItemIndex].gameObject);
            }
        }

        /// <summary>
        /// Fills one freshly cloned row from its state and config. Greying is only ever switched on
        /// here, which relies on each row being a new clone of the ungreyed template.
        /// </summary>
        void SetItemState(Transform item, QGuardianData.MapGuardianState mgs)
        {
            MapGuardianDto gdto = mgs.dto;

            UISprite Icon = item.Find("Icon").GetComponent<UISprite>();
            UISprite Map_Icon = item.Find("Map_Icon").GetComponent<UISprite>();            
            GameObject Mask = item.Find("Mask").gameObject;
            GameObject Lock = item.Find("Lock").gameObject;
            UILabel Name = item.Find("Name").GetComponent<UILabel>();
            UILabel Desc = item.Find("Desc").GetComponent<UILabel>();
            UILabel Desc2 = item.Find("Desc2").GetComponent<UILabel>();
            GameObject HighLight = item.Find("HighLight").gameObject;
            Transform Key = item.Find("Key");
            Key.gameObject.SetActive(false);

            MapGuardianCfg gcfg = CfgManager.GetConfigById<MapGuardianCfg>(gdto.cfg_id, false);
            Icon.spriteName = "icon" + gcfg.Icon;
            // Background is zero-padded to two digits, so 7 gives map_07.
            Map_Icon.spriteName = "map_" + gcfg.Background.ToString("D2");

            HighLight.SetActive(false);

            // Strips a bracketed part from the localized name. The match is greedy, so "A (b) c
            // (d)" loses everything from the first ( to the last ), leaving "A ".
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"\((.)+\)");

            int progress;
            // Daemon rows unlock by player level against DemonOpenLevel and show daemon_progress.
            // Normal rows use the state's isOpen flag and show normal_progress.
            if (QGuardianData.Instance.IsDaemonMode(gcfg))
            {
                progress = gdto.daemon_progress;
                Name.text = reg.Replace(QLanguage.GetLang(LangConfig.MAPGUARDIAN_DEMONNAME, gcfg.Id), string.Empty); 

                bool daemon_open = QYPlayerInfoData.Instance.IsLevelEnough(gcfg.DemonOpenLevel);

                Mask.SetActive(!daemon_open);
                Lock.SetActive(!daemon_open);
                if (daemon_open)
                {
                    Desc.text = "" + progress + "%";
                    Desc2.text = "";
                }
                else
                {
                    Desc.text = "";                    
                    // The %1 in the localized text becomes the required level.
                    Desc2.text = QLanguage.GetLangCustom("Guardian_Open").Replace("%1", gcfg.DemonOpenLevel.ToString());

                    QCommon.SetBtnGrey(item, true);
                }
            }
            else
            {                
                Mask.SetActive(!mgs.isOpen);
                Lock.SetActive(!mgs.isOpen);
                progress = gdto.normal_progress;
                Name.text = reg.Replace(QLanguage.GetLang(LangConfig.MAPGUARDIAN_NAME, gcfg.Id), string.Empty);

                if (mgs.isOpen)
                {
                    // A guardian's special key id is the constant base plus its config id. The key
                    // icon shows only when the bag holds at least one of that key.
                    int key_id = QGuardianData.MAP_GUARDIAN_SPECIAL_KEY_START + gdto.cfg_id;
                    int key_count = QYBagData.Instance.GetGoodsCountInBag(key_id);
                    if (key_count > 0)
                    {
                        Key.gameObject.SetActive(true);
                    }
                    Desc.text = "" + progress + "%";
                    Desc2.text = "";
                }
                else
                {
                    Desc.text = "";
                    Desc2.text = QLanguage.GetLangCustom("Guardian_Open").Replace("%1", gcfg.OpenLv.ToString());
                    QCommon.SetBtnGrey(item, true);
                }
            }
        }

        /// <summary>
        /// Selection overload that toggles only the row's highlight.
        /// </summary>
        void SetItemState(Transform item_trasform, bool b_active)
        {
            GameObject highLight = item_trasform.Find("HighLight").gameObject;
            highLight.SetActive(b_active);
        }

        /// <summary>
        /// Recovers the list index from the row name and re-checks the lock with the same rules as
        /// SetItemState. A locked row is ignored, so the current selection stays. Otherwise the
        /// highlight moves, the detail pane shows the guardian with argument 3 for daemon or 2 for
        /// normal, and the index is recorded.
        /// </summary>
        void OnClick_Item(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            MapGuardianCfg gcfg = CfgManager.GetConfigById<MapGuardianCfg>(data.GuardianList[index].dto.cfg_id, false);
            bool daemon_mode = QGuardianData.Instance.IsDaemonMode(gcfg);
            bool open;
            if (daemon_mode)
            {
                open = QYPlayerInfoData.Instance.IsLevelEnough(gcfg.DemonOpenLevel);
            }
            else
            {
                open = data.GuardianList[index].isOpen;
            }
            if (open)
            {
                // The previous index may be -1 or out of range after a rebuild, hence the bounds
                // check.
                if (selectedItemIndex >= 0 && selectedItemIndex < ItemObjectTransforms.Count)
                {
                    SetItemState(ItemObjectTransforms[selectedItemIndex], false);
                }
                SetItemState(ItemObjectTransforms[index], true);
                if (daemon_mode)
                {
                    share.DisplayGuardianInfo(data.GuardianList[index].dto, 3);
                }
                else
                {
                    share.DisplayGuardianInfo(data.GuardianList[index].dto, 2);
                }
                selectedItemIndex = index;
            }
        }

        void OnClick_BtnBattle(GameObject obj)
        {
            // Returns when nothing is selected or the index falls outside the current list.
            if (selectedItemIndex < 0 || selectedItemIndex >= data.GuardianList.Count)
            {
                return;
            }
            MapGuardianDto d = data.GuardianList[selectedItemIndex].dto;

            // Linear scan of all guardian configs for the selected id. If none matches, cur_cfg
            // stays null and no NPC target is set.
            IList<CfgBase> all_cfg = CfgManager.GetConfig<MapGuardianCfg>();
            MapGuardianCfg cur_cfg = null;
            for (int i = 0; i < all_cfg.Count; i++)
            {
                MapGuardianCfg c = (MapGuardianCfg)all_cfg[i];
                if (c.Id == d.cfg_id)
                {
                    cur_cfg = c;
                    break;
                }
            }

            // Stored on the shared data object, which outlives this UI when it is removed just
            // below.
            data.SelectedMapGuardianCfgId = d.cfg_id;
            data.SelectedMapGuardianCfg = cur_cfg;

            // Closes every UI except UI_Map.
            QUIManager.Instance.RemoveAllUIExcept(new List<string>() { "UI_Map" });

            // The flag and the NPC target are set before AutoFindPath is called.
            QYGlobalData.Instance.IsTalkingToNpc = true;
            if (cur_cfg != null)
            {
                QDialogData.Instance.SetTargetNpcInfo(cur_cfg.RequiredMap, cur_cfg.NpcPosition, cur_cfg.NpcId, QActorType.NPC);
            }
            data.AutoFindPath();
        }

        void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_GuardianList");

            // In team mode the close is also sent as a CLOSE team-guardian operation with argument
            // 0.
            if (QGameModeManager.Instance.IsInTeamMode)
            {
                data.RequestOperateTeamGuadian(TeamGuardianOperationType.CLOSE, 0);
            }
        }
    }
}
