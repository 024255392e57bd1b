/*
 * Builds the main HUD's shortcut-button data and runs the action behind each button.
 * GetUnlockFunctionInfo rebuilds m_UnlockFunctionGroupData from three sources: task rows before
 * the current task, map-scheme config rows, and native config rows marked open. Each entry is made
 * by GetFunctionDataById, which reads the function's MiscCfg row and also records its position
 * type in m_FunctionPositionType. A button press, a FunctionMethodById call or a Lua event reaches
 * callback_FunctionMethod. That method checks the unlock state and then opens a UI, a game mode or
 * a path-find. The class also sends and receives the messages that open or close the virtual
 * battle UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// Singleton reached through Instance. DoInit must have run before GetUnlockFunctionInfo,
    /// because step 3 there uses taskData and GUILD_FIRE uses campFirePath.
    /// </summary>
    public class QTaskFunctionData : QBaseData
    {
        /// <summary>
        /// Prefix for a button's icon sprite; GetFunctionDataById appends the MiscCfg row's Para1
        /// to it.
        /// </summary>
        public const string FUNCTION_BTN_ICON_NAME = "main_hud_tab_";
        /// <summary>
        /// Prefix for a button's background sprite; GetFunctionDataById appends "2" for Other
        /// positions and "1" for all others.
        /// </summary>
        public const string FUNCTION_BTN_BG_NAME = "main_hud_bg";

        /// <summary>
        /// Parsed from MiscCfg Para2 as an integer. A value that doesn't parse becomes NULL (0),
        /// and only Other makes GetFunctionDataById read group and index.
        /// </summary>
        public enum FunctionPositionType : int
        {
            NULL = 0,
            PlayerInfo = 1,
            Pet = 2,
            Horizontal = 3,
            Vertical = 4,
            More = 5,
            Other = 6,
            Activity = 7,
        }

        /// <summary>
        /// Each value equals the first group number of its range in GetFunctionDataById: groups 1
        /// to 10 give TopRight and 11 to 20 give TopLeft. GetOtherTypeIndexByGroup relies on this
        /// to turn a group into an offset.
        /// </summary>
        public enum OtherType : int
        {
            NULL = 0,
            TopRight = 1,
            TopLeft = 11,
        }

        /// <summary>
        /// Receives the function id of the pressed button; GetFunctionDataById sets every
        /// FunctionData's callback to callback_FunctionMethod.
        /// </summary>
        public delegate void FunctionMethod(int functionId);

        /// <summary>
        /// GetFunctionDataById creates a new instance on every call, so entries in
        /// m_UnlockFunctionGroupData are not shared with the instances built inside
        /// callback_FunctionMethod.
        /// </summary>
        public class FunctionData   
        {
            public string Name;
            public string IconSpriteName;
            public string BgSpriteName;

            public FunctionPositionType PositionType;
            public FunctionMethod callback;
            public int Id;
            /// <summary>
            /// True only when MiscCfg Para3 parses to exactly 1.
            /// </summary>
            public bool NeedUnlock;

            //扩展下位置信息
            public int group;
            /// <summary>
            /// Stays NULL unless PositionType is Other and ClientPara1 holds a group from 1 to 20.
            /// </summary>
            public OtherType otherType;
            /// <summary>
            /// Second comma field of ClientPara1, read only for Other positions; 0 when missing or
            /// not numeric.
            /// </summary>
            public int index;
        }

        /// <summary>
        /// Keyed by function id. When two sources give the same id, the entry built last replaces
        /// the earlier one, and the PET entry is added at most once.
        /// </summary>
        public Dictionary<int, FunctionData> m_UnlockFunctionGroupData = new Dictionary<int, FunctionData>();
        /// <summary>
        /// Written by every GetFunctionDataById call, including the lookup that
        /// callback_FunctionMethod makes for a locked function. GetUnlockFunctionInfo does not
        /// clear it, so ids from earlier rebuilds stay in it.
        /// </summary>
        public Dictionary<int, FunctionPositionType> m_FunctionPositionType = new Dictionary<int, FunctionPositionType>();
        public FunctionData m_NewUnlockFunctionData;
        public bool m_StartForEffect = true; //主界面是否出现特效了
        /// <summary>
        /// Set when an open/close push arrives while the game state isn't IN_GAME; the push's open
        /// value itself is not kept.
        /// </summary>
        public bool IsNeedOpenVirtualBattleUI;
        /// <summary>
        /// Created lazily by Instance and set back to null by Destroy.
        /// </summary>
        private static QTaskFunctionData instance;
        public FunctionId[] m_EffectBtnFunctionId =new FunctionId[] { FunctionId.FIRST_PURCHASE, FunctionId.SHARE }; //限时出特效特殊处理的功能
        public static QTaskFunctionData Instance
        {
            // Creates the object on first access. After Destroy, the next access builds a fresh
            // one with empty dictionaries.
            get { return instance ?? (instance = new QTaskFunctionData()); }
        }
       
        /// <summary>
        /// Path id read from config in DoInit and passed to the path finder by the GUILD_FIRE case.
        /// </summary>
        private int campFirePath;//篝火点
        private QTaskDataNew taskData;

        protected override void DoInit()
        {
            // Must be cached here before GetUnlockFunctionInfo runs, because step 3 there calls
            // taskData.IsPetFunctionId.
            taskData = QTaskDataNew.Instance;
            MiscCfg campFireCfg = CfgManager.GetConfigById<MiscCfg>((int)GlobalConfigEnum.CAMPFIRE_PATH_MAP);
            // int.Parse throws a FormatException if Para1 isn't an integer, and a missing config
            // row fails on the property access, so either case stops init here.
            campFirePath = int.Parse(campFireCfg.Para1);

        }

        /// <summary>
        /// Nothing is released here; the dictionaries are dropped only when Destroy clears the
        /// instance.
        /// </summary>
        public override void Cleanup() { }

        /// <summary>
        /// Hooks the request reply and the server push for the virtual battle UI, plus the Lua
        /// event that runs a function by id.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_OPEN_VIRTUAL_BATTLE_UI, OpenVirtualBattleUiResponse_handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_OPEN_VIRTUAL_BATTLE_UI, OpenVirtualBattleUiPush_handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_RUN_FUNCTION_METHOD_FROM_LUA, OnRunFunctionMethodFromLua_handler);
        }

        /// <summary>
        /// Removes the same three handlers that RegisterMsgHandler added, using the same ids and
        /// delegates.
        /// </summary>
        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_OPEN_VIRTUAL_BATTLE_UI, OpenVirtualBattleUiResponse_handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_OPEN_VIRTUAL_BATTLE_UI, OpenVirtualBattleUiPush_handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_RUN_FUNCTION_METHOD_FROM_LUA, OnRunFunctionMethodFromLua_handler);
        }

        /// <summary>
        /// Unregisters before nulling the instance so the message service and event center stop
        /// calling handlers on the discarded object.
        /// </summary>
        public static void Destroy()
        {
            if (instance != null)
            {
                // Cleanup runs only after the handlers are removed, so no message can reach the
                // instance while it is being torn down.
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        /// <summary>
        /// 获取已经解锁的功能快捷按钮
        /// </summary>
        public void GetUnlockFunctionInfo(int current_task_id)
        {
            // Starts from an empty map so functions from a previous call don't carry over; the
            // three steps below then fill it in order.
            m_UnlockFunctionGroupData.Clear();
            //1.通过任务解锁
            List<int> buttonIdList = GetUnlockFunctionIdList(current_task_id);
            // Step 1: one entry per function id unlocked by tasks before current_task_id, already
            // de-duplicated by GetUnlockFunctionIdList.
            for (int i = 0; i < buttonIdList.Count; i++)
            {
                int functionId = buttonIdList[i];
                FunctionData data = GetFunctionDataById(functionId);
                m_UnlockFunctionGroupData[functionId] = data;
            }
            //2.地图需要解锁的功能按钮
            List<MiscCfg> schemeCfgList = CfgManager.GetCfgItemListByStartIndex<MiscCfg>((int)GlobalConfigEnum.FunctionMapScheme_Start);
            // Step 2: every map-scheme row is added with no open check; its config Id is the
            // function id.
            for (int i = 0; i < schemeCfgList.Count; i++)
            {
                MiscCfg cfg = schemeCfgList[i];
                int functionId = cfg.Id;
                m_UnlockFunctionGroupData[functionId] = GetFunctionDataById(functionId);
            }

            //3.配置表MiscCfg 需要解锁的功能接口表
            List<MiscCfg> funcCfgList = CfgManager.GetCfgItemListByStartIndex<MiscCfg>((int)GlobalConfigEnum.FunctionNative_Start);
            for (int i = 0; i < funcCfgList.Count; i++)
            {
                MiscCfg cfg = funcCfgList[i];
                int functionId = cfg.Id;
                int m_IsOpen = 0;
                // TryParse leaves m_IsOpen at 0 when Para3 is empty or not numeric, so such rows
                // count as open.
                int.TryParse(cfg.Para3, out m_IsOpen);
                // Only rows whose Para3 is 0 (or unparsable) are added here; any other value
                // leaves the function out of this step.
                if (m_IsOpen == 0)
                {
                    // This one id is skipped while no merge-server info is present, which matches
                    // the MERGE_PLAYER check in callback_FunctionMethod.
                    if(functionId == 210068 && QYGlobalData.Instance.MergeServerInfo == null)
                    {
                        continue;
                    }
                    m_UnlockFunctionGroupData[functionId] = GetFunctionDataById(functionId);
                    //检测普通战斗宠物功能开启添加宠物按钮
                    if (taskData.IsPetFunctionId(functionId))
                    {
                        // The PET button is added once when the first pet function qualifies; the
                        // ContainsKey check keeps later pet functions from rebuilding it.
                        if (!m_UnlockFunctionGroupData.ContainsKey((int)FunctionId.PET))
                        {
                            m_UnlockFunctionGroupData[(int)FunctionId.PET] = GetFunctionDataById((int)FunctionId.PET);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 获取已经解锁的功能id列表
        /// </summary>
        /// <returns></returns>
        private List<int> GetUnlockFunctionIdList(int current_task_id)
        {
            // Function ids in task order, with no duplicates.
            List<int> result = new List<int>();
            IList<CfgBase> taskList = CfgManager.GetConfig<TaskCfg>();
            // The loop stops at the first row whose Id is not below current_task_id, so the task
            // config list must be sorted by ascending Id. For example, with current_task_id 1005
            // and rows 1001 to 1006, rows 1001 to 1004 are read and the loop breaks at 1005.
            for (int i = 0; i < taskList.Count; i++)
            {
                TaskCfg row = (TaskCfg)taskList[i];
                if (row.Id < current_task_id)
                {

                    // FunctionId 0 or less means the task unlocks no button. Contains keeps an id
                    // that several tasks share to a single entry.
                    if (row.FunctionId > 0 && !result.Contains(row.FunctionId))
                    {
                        result.Add(row.FunctionId);
                    }

                    // Side effect: each passed task with an UnlockId in the range [0,
                    // UNLOCK_MAX_COUNT) is also registered with the global unlock map.
                    if (row.UnlockId >= 0 && row.UnlockId < QUNLOCK.UNLOCK_MAX_COUNT)
                    {
                        QYGlobalData.Instance.AddUnlockMap(row.UnlockId);
                    }

                }
                else
                {
                    // Rows after the break are never read, even if a later row has a lower Id.
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 填充功能快捷面板元素具体数据
        /// </summary>
        public FunctionData GetFunctionDataById(int functionId)
        {
            // Builds a new FunctionData from the MiscCfg row whose Id equals functionId.
            FunctionData data = new FunctionData();
            // The row is used without a null check; a missing row throws at the Para2 access.
            MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(functionId);
            int positionType = 0;
            // A Para2 that doesn't parse leaves positionType at 0, so the button gets
            // FunctionPositionType.NULL.
            int.TryParse(miscCfg.Para2, out positionType);
            data.PositionType = (FunctionPositionType)positionType;
            data.Id = functionId;

            // Side effect: records the position type for every id looked up, whether or not it
            // ends up in m_UnlockFunctionGroupData.
            m_FunctionPositionType[data.Id] = data.PositionType;
            string langDesc = QLanguage.GetLang(LangConfig.MISC_DESC, functionId);
            // The language text may hold several comma-separated parts; only the first is used as
            // the name, and text without commas is used whole.
            string[] funLang = langDesc.Split(',');
            data.Name = funLang[0];
            // For example, a Para1 of "mail" gives the sprite name "main_hud_tab_mail".
            data.IconSpriteName = FUNCTION_BTN_ICON_NAME + miscCfg.Para1;

            //#4.初始化otherType
            data.otherType = OtherType.NULL;
            // Only Other positions get the alternate background and a parsed group and index.
            if (data.PositionType == FunctionPositionType.Other)
            {
                data.BgSpriteName = FUNCTION_BTN_BG_NAME + "2";

                //序号初始化
                string[] idAndKind = miscCfg.ClientPara1.Split(',');
                // ClientPara1 needs at least two comma fields, such as "13,2". Otherwise group and
                // index stay 0 and otherType stays NULL.
                if (idAndKind.Length > 1)
                {
                    // A field that isn't numeric parses to 0; a group of 0 matches neither range
                    // below.
                    int.TryParse(idAndKind[0], out data.group);
                    int.TryParse(idAndKind[1], out data.index);
                    const int TYPE_RIGHT_START = 11;
                    const int TYPE_LEFT_START = 1;
                    // KL_LEN is 10, so each side covers ten group numbers.
                    const int KL_LEN = TYPE_RIGHT_START - TYPE_LEFT_START;

                    // Groups 1 to 10 give TopRight and 11 to 20 give TopLeft; anything else stays
                    // NULL. For example, "13,2" gives group 13, index 2 and TopLeft.
                    if (data.group >= TYPE_LEFT_START && data.group < (TYPE_LEFT_START + KL_LEN))
                    {
                        data.otherType = OtherType.TopRight;
                    }
                    else if (data.group >= TYPE_RIGHT_START && data.group < (TYPE_RIGHT_START + KL_LEN))
                    {
                        data.otherType = OtherType.TopLeft;
                    }
                }
            }
            else
            {
                // All positions other than Other get the sprite "main_hud_bg1".
                data.BgSpriteName = FUNCTION_BTN_BG_NAME + "1";
            }

            // Unlike the TryParse in GetUnlockFunctionInfo, int.Parse throws a FormatException
            // when Para3 is empty or not numeric.
            int isNeedOpenInit = int.Parse(miscCfg.Para3);
            data.NeedUnlock = 1 == isNeedOpenInit;
            // All buttons share one dispatcher, which branches on the id it is given.
            data.callback = callback_FunctionMethod;
            return data;
        }


        /// <summary>
        /// Returns the largest group % 10 among unlocked Other buttons of the given side, or 0 when
        /// there are none. For example, TopLeft groups 11 and 13 give 3.
        /// </summary>
        public int GetOtherTypeGroupLineCount(OtherType type)
        {
            int info = 0;
            // Reads only the current contents of m_UnlockFunctionGroupData, so
            // GetUnlockFunctionInfo must run first for the count to reflect unlocks.
            foreach (int id in m_UnlockFunctionGroupData.Keys)
            {
                FunctionData data = m_UnlockFunctionGroupData[id];
                if (data.PositionType == FunctionPositionType.Other)
                {
                    if (data.otherType == OtherType.TopLeft && type == OtherType.TopLeft)
                    {
                        info = Mathf.Max(info, data.group % 10);
                    }
                    else if (data.otherType == OtherType.TopRight && type == OtherType.TopRight)
                    {

                        info = Mathf.Max(info, data.group % 10);
                    }
                }
            }
            return info;
        }
        public int GetOtherTypeIndexByGroup(OtherType type, int group)
        {

            // Subtracts the side's starting group, the enum value. For example, TopLeft (11) with
            // group 13 gives 2, and TopRight (1) with group 3 gives 2.
            int index = group - (int)type;

            return index;
        }
        /// <summary>
        /// Public entry that runs the same dispatcher as a button press, including the unlock
        /// check.
        /// </summary>
        public void FunctionMethodById(int functionId)
        {
            callback_FunctionMethod(functionId);
        }

        private void callback_FunctionMethod(int functionId)
        {
            // A locked function shows a tip instead of running. The FunctionData is built only to
            // get its display name, and building it also writes m_FunctionPositionType.
            if(!QTaskDataNew.IsFunctionUnlock(functionId)) {
                FunctionData config = GetFunctionDataById(functionId);
                string tip = QLanguage.GetLangCustom("NO_Open");
                // Replaces the "%1" placeholder in the localized text with the function's name.
                tip = tip.Replace("%1", config.Name);
                QCommon.CreateAutoTips(tip, AutoTipsType.ERROR_FLOAT);

                return;
            }
            // Ids without a case fall through the switch and do nothing.
            switch (functionId)
            {
                //装备
                case (int)FunctionId.EQUIP_STRENGTHEN:
                    {
                        // The five equipment ids open one equipment UI, each with its own
                        // operation tab.
                        QEquipmentData.Instance.OpenEquipmentOperationUI(QEquipmentOperationType.STRENGTH);
                    }
                    break;
                case (int)FunctionId.EQUIP_HAMMER:
                    {
                        QEquipmentData.Instance.OpenEquipmentOperationUI(QEquipmentOperationType.CUILIAN);
                    }
                    break;
                case (int)FunctionId.EQUIP_GEM:
                    {
                        QEquipmentData.Instance.OpenEquipmentOperationUI(QEquipmentOperationType.EQUIP_GEM);
                    }
                    break;
                case (int)FunctionId.EQUIP_REFINE:
                    {
                        QEquipmentData.Instance.OpenEquipmentOperationUI(QEquipmentOperationType.REFINE);
                    }
                    break;
                case (int)FunctionId.EQUIP_STAR:
                    {
                        QEquipmentData.Instance.OpenEquipmentOperationUI(QEquipmentOperationType.RISING_STAR);
                        break;
                    }
                // RECHARGE goes through QCommon rather than the "UI_Recharge" name that
                // GetUINameByFunctionId lists for it.
                case (int)FunctionId.RECHARGE:
                    {
                        QCommon.OpenRechargeUi();
                        break;
                    }
                // Every id in this group is opened by the UI name from GetUINameByFunctionId. An
                // id added here needs a matching case there, or CreateUI receives an empty string.
                case (int)FunctionId.FORMATION:
                case (int)FunctionId.SKILL:
                case (int)FunctionId.PRIVATE_CHAT:
                case (int)FunctionId.TRADE:
                case (int)FunctionId.GUILD:
                case (int)FunctionId.BEAST_TON_LING:
                case (int)FunctionId.BEAST:
                case (int)FunctionId.DAILY_TO_DO:
                case (int)FunctionId.MAIL:
                case (int)FunctionId.SHOP:
                case (int)FunctionId.SERCET_SHOP:
                case (int)FunctionId.EVENTITEM:
                case (int)FunctionId.VIP:
                case (int)FunctionId.SETTING:
                case (int)FunctionId.ACHIEVEMENT:
                case (int)FunctionId.FUNDS:
                case (int)FunctionId.SEVEN_DAY:
                case (int)FunctionId.SHOP_MAIN:
                // Raw id that GetUINameByFunctionId maps to "UI_GOLD".
                case 210042:
                case (int)FunctionId.DIRECT_PURCHASE:
                case (int)FunctionId.LEVEL_GIFT:
                case (int)FunctionId.FIRST_PURCHASE:
                case (int)FunctionId.RANK:
                case (int)FunctionId.ACTIVITY_INTRODUCE:
                case (int)FunctionId.SHARE:
                case (int)FunctionId.SIGNIN:
                case (int)FunctionId.ANSWQRQUESTION_ACTIVITY:
                case (int)FunctionId.ENCRYPT_GIFT:
                case (int)FunctionId.ENCOUNTERED_BATTLE:
                case (int)FunctionId.MERGE_HANDBOOK:
                case (int)FunctionId.NIAN_WAR:
                case (int)FunctionId.FV_SPORTS:
                case (int)FunctionId.ROUROLETTE:
                case (int)FunctionId.FV_REEL:
                case (int)FunctionId.ADVANCED_PVP_SHOP:
                case (int)FunctionId.EVENTITEM2:
                case (int)FunctionId.FROM_MIDAS:
                case (int)FunctionId.GIFT_BAG_URGENT:
                case (int)FunctionId.COMPENSATION:
                case (int)FunctionId.PURCHASE_RECOMMEND:
                case (int)FunctionId.MORE:
                    {
                        QUIManager.Instance.CreateUI(GetUINameByFunctionId(functionId));
                        break;
                    }
                case (int)FunctionId.MERGE_PLAYER:
                    {
                        // Without merge-server info the press does nothing and shows no tip.
                        if (QYGlobalData.Instance.MergeServerInfo != null)
                        {
                            QUIManager.Instance.CreateUI(GetUINameByFunctionId(functionId));
                        }
                        break;
                    }
                case (int)FunctionId.RECHARGE_BONUS:
                    {
                        // The required level comes from Para1 of a config row; int.Parse throws if
                        // it isn't an integer.
                        MiscCfg misc = CfgManager.GetConfigById<MiscCfg>((int)GlobalConfigEnum.ID_ID_LEVEL_FUNCTION);
                        int level = int.Parse(misc.Para1);
                        // For example, with Para1 "30" a level-29 player gets the
                        // "Please_Up_Level" tip with "%1" replaced by 30, and a level-30 player
                        // gets the UI.
                        if (QYPlayerInfoData.Instance.Level >= level)
                        {
                            QUIManager.Instance.CreateUI(GetUINameByFunctionId(functionId));
                        }
                        else
                        {
                            string tip = QLanguage.GetLangCustom("Please_Up_Level");
                            tip = tip.Replace("%1", level.ToString());
                            QCommon.CreateAutoTips(tip, AutoTipsType.ERROR_FLOAT);
                        }

                        break;
                    }
                case (int)FunctionId.PLAYER_INFO:
                    {
                        // Opens through QCommon rather than the "UI_PlayerInfo" name mapping.
                        QCommon.OpenUiPlayerInfo();
                        break;
                    }
                case (int)FunctionId.PET_BOOK:
                case (int)FunctionId.PET_COMOSE:
                case (int)FunctionId.PET_EVOLVED:
                case (int)FunctionId.PET_SPIRIT:
                case (int)FunctionId.PET_INFO:
                    {
                        // All five pet ids open the same pet info UI. GetUINameByFunctionId gives
                        // them separate names, but those names are not used on this path.
                        QCommon.OpenUiPetInfo();
                        break;
                    }
                case (int)FunctionId.PET_SOUL:
                    {
                        // The UI name is written here directly and is not taken from
                        // GetUINameByFunctionId.
                        QUIManager.Instance.CreateUI("UI_PetSoul");
                        break;
                    }
                case (int)FunctionId.PET_RECALL:
                    {
                        QUIManager.Instance.CreateUI("UI_PetDeposit");
                        break;
                    }
                case (int)FunctionId.SCENE_FIND:
                    {
                        // SCENE_FIND has no entry in GetUINameByFunctionId and is handled entirely
                        // by QCommon.
                        QCommon.OpenSceneTotem();
                        break;
                    }
                case (int)FunctionId.SCENE_JUMP:
                    {
                        // SCENE_JUMP calls QuickJump here instead of opening the "UI_Trade" name
                        // that GetUINameByFunctionId lists for it.
                        QCommon.QuickJump(296, true);
                        break;
                    }
                case (int)FunctionId.HELP:
                    {
                        // Opens help with a config id rather than the "UI_Help" name mapping.
                        QUIManager.Instance.CreateHelpUi((int)GlobalConfigEnum.HELPID_TYPE_ADVANCE);
                        break;
                    }
                case (int)FunctionId.WORLD_BOSS:
                    {
                        // WORLD_BOSS is the only game mode here opened with the argument 1; the
                        // others pass null.
                        QGameModeManager.Instance.OpenUI(FunctionId.WORLD_BOSS, 1);
                        break;
                    }
                case (int)FunctionId.REAL_PVP:
                    {
                        // Opened through its own data class, not through the "UI_AdvancedPVP" name
                        // mapping.
                        QAdvancedPVPData.Instance.OpenUI();

                        break;
                    }
                case (int)FunctionId.SLIME:
                    {
                        // Opened as a game mode; the "UI_Activity" name that GetUINameByFunctionId
                        // lists for SLIME is not used here.
                        QGameModeManager.Instance.OpenUI(FunctionId.SLIME, null);
                        break;
                    }
                case (int)FunctionId.TREASURE_CAT:
                    {
                        QGameModeManager.Instance.OpenUI(FunctionId.TREASURE_CAT, null);
                        break;
                    }
                case (int)FunctionId.RAISE_GUARDIAN:
                    {
                        // Starts the hunt task instead of opening a UI.
                        QTaskManager.Instance.DoHuntTask();
                        break;
                    }
                //以下 统一用游戏玩法界面
                case 210012:
                case 210014:
                case 210021:
                case 210022:
                case 210034:
                case 210041:
                case 210047:
                case 210054:
                case 210059:
                case 210062:
                case (int)FunctionId.RELIC_ROAD:
                    {
                        // The raw ids and RELIC_ROAD are cast back to FunctionId and opened as
                        // game modes with no argument.
                        QGameModeManager.Instance.OpenUI((FunctionId)functionId, null);
                        break;
                    }
                case (int)FunctionId.GUARDIAN_MODE:
                    {
                        // The difficulty is stored before OpenUI; this case and DAEMON_MODE differ
                        // only in the value set here.
                        QGuardianData.Instance.difficultyMode = GuardianDifficulty.NORMAL_MODE;
                        QGameModeManager.Instance.OpenUI((FunctionId)functionId, null);
                        break;
                    }
                case (int)FunctionId.DAEMON_MODE:
                    {
                        // Same path as GUARDIAN_MODE, but stores the daemon difficulty before
                        // opening.
                        QGuardianData.Instance.difficultyMode = GuardianDifficulty.DAEMON_MODE;
                        QGameModeManager.Instance.OpenUI((FunctionId)functionId, null);
                        break;
                    }
                case (int)FunctionId.ETERNAL_BATTLE:
                    {
                        //队伍中就只能队长打开界面
                        if (QTeamData.Instance.IsInTeam() && !QTeamData.Instance.IsTeamLeader())
                        {
                            // A team member who isn't the leader gets a tip, and the method
                            // returns before any further check.
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_is_not_open_panel"), AutoTipsType.ERROR_FLOAT);
                            return;
                        }

                        // IsCanEnter shows its own tip or UI when it returns false, so nothing
                        // more is shown here.
                        if (IsCanEnter(functionId))
                        {
                            bool isConditionsOk = false;
                            int unlockId = 0;
                            if (functionId == (int)FunctionId.ETERNAL_BATTLE)
                            {
                                // Only ETERNAL_BATTLE sets a config id here; with unlockId left at
                                // 0, the block below would be skipped.
                                unlockId = (int)GlobalConfigEnum.FID_CID_VIRTUAL_BATTLE;
                            }

                            if (unlockId > 0)
                            {
                                // If the config row is missing, isConditionsOk stays false and the
                                // "Conditions_Are_Not_Natisfied" tip is shown.
                                MiscCfg unLockCfg = CfgManager.GetConfigById<MiscCfg>(unlockId);
                                if (unLockCfg != null)
                                {
                                    // Checks the unlock again with the thresholds in Para1 and
                                    // Para2 of the config row and UnlockType.All; int.Parse throws
                                    // if either field isn't numeric.
                                    isConditionsOk = QTaskDataNew.IsFunctionUnlock(functionId, int.Parse(unLockCfg.Para1), int.Parse(unLockCfg.Para2), QTaskDataNew.UnlockType.All);
                                }

                                if (isConditionsOk)
                                {
                                    if (functionId == (int)FunctionId.ETERNAL_BATTLE)
                                    {
                                        // Only sends the open request; the UI itself is created
                                        // later by OpenVirtualBattleUiPush_handler when the server
                                        // pushes.
                                        RequestOpenVirtualBattleUi(true);
                                    }
                                    else if (functionId == (int)FunctionId.RELIC_ROAD)
                                    {
                                        QUIManager.Instance.CreateUI(GetUINameByFunctionId(functionId));
                                    }

                                }
                                else
                                {
                                    // Shown when the stricter config-based check fails, even
                                    // though the basic unlock check at the top passed.
                                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Conditions_Are_Not_Natisfied"), AutoTipsType.ERROR_FLOAT);
                                }
                            }
                        }
                        break;
                    }
                case (int)FunctionId.GUILD_FIRE:
                    {
                        //队伍中就只能队长打开界面
                        if (QTeamData.Instance.IsTeamLeaderOrNoTeam())
                        {
                            // Runs only for a team leader or a player with no team; anyone else
                            // gets no tip. The target is the campFirePath read in DoInit.
                            QCommonFindPathController.Instance.StartMove(400, campFirePath, QCommonFindPathController.AutoFindPathType.GuildCampFire);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Maps a function id to a UI prefab name. Unlisted ids return string.Empty, which callers
        /// pass to CreateUI unchanged.
        /// </summary>
        private string GetUINameByFunctionId(int functionId)
        {
            string uiName = string.Empty;
            switch (functionId)
            {
                case (int)FunctionId.PLAYER_INFO:
                    {
                        uiName = "UI_PlayerInfo";
                        break;
                    }
                case (int)FunctionId.FORMATION:
                    {
                        uiName = "UI_Formation";
                        break;
                    }
                case (int)FunctionId.SKILL:
                    {
                        uiName = "UI_SkillEquip";
                        break;
                    }
                case (int)FunctionId.PET_COMOSE:
                    {
                        uiName = "UI_PetCompose";
                        break;
                    }
                case (int)FunctionId.PET_EVOLVED:
                    {
                        uiName = "UI_PetEvolution";
                        break;
                    }
                
                case (int)FunctionId.PET_BOOK:
                    {
                        uiName = "UI_PetSkillBookManager";
                        break;
                    }
                case (int)FunctionId.PET_SPIRIT:
                    {
                        uiName = "UI_PetSpirit";
                        break;
                    }
                case (int)FunctionId.PET_INFO:
                    {
                        uiName = "UI_PetInfo";
                        break;
                    }
                case (int)FunctionId.BEAST:
                    {
                        uiName = "UI_Beast";
                        break;
                    }
                case (int)FunctionId.BEAST_TON_LING:
                    {
                        uiName = "UI_BeastTongling";
                        break;
                    }
                case (int)FunctionId.DAILY_TO_DO:
                    {
                        uiName = "UI_DailyTask";
                        break;
                    }
                case (int)FunctionId.PRIVATE_CHAT:
                    {
                        uiName = "UI_PrivateChat";
                        break;
                    }
                case (int)FunctionId.TRADE:
                    {
                        uiName = "UI_Trade";
                        break;
                    }
                case (int)FunctionId.GUILD:
                    {
                        uiName = "UI_GuildMainNew";
                        break;
                    }
                case (int)FunctionId.MAIL:
                    {
                        uiName = "UI_Mail";
                        break;
                    }
                case (int)FunctionId.SHOP:
                    {
                        uiName = "UI_Shop";
                        break;
                    }
                case (int)FunctionId.SHOP_MAIN:
                    {
                        uiName = "UI_ShopMain";
                        break;
                    }
                case (int)FunctionId.SERCET_SHOP:
                    {
                        uiName = "UI_SecretShop";
                        break;
                    }
                case (int)FunctionId.EVENTITEM:
                    {
                        uiName = "UI_ShopOpenEgg";
                        break;
                    }
                case (int)FunctionId.SCENE_JUMP:
                    {
                        uiName = "UI_Trade";
                        break;
                    }
                case (int)FunctionId.RECHARGE:
                    {
                        uiName = "UI_Recharge";
                        break;
                    }
                case (int)FunctionId.VIP:
                    {
                        uiName = "UI_Vip";
                        break;
                    }
                case (int)FunctionId.SETTING:
                    {
                        uiName = "UI_Setting";
                        break;
                    }
                case (int)FunctionId.HELP:
                    {
                        uiName = "UI_Help";
                        break;
                    }
                case (int)FunctionId.WORLD_BOSS:
                    {
                        uiName = "UI_WorldBossEnter";
                        break;
                    }
                case (int)FunctionId.ACHIEVEMENT:
                    {
                        uiName = "UI_Achievement";
                        break;
                    }
                case (int)FunctionId.ACTIVITY_INTRODUCE:
                    {
                        uiName = "UI_ActivitySummary";
                        break;
                    }
                case (int)FunctionId.FUNDS:
                    {
                        uiName = "UI_LevelUpActivity";
                        break;
                    }
                case (int)FunctionId.SEVEN_DAY:
                    {
                        uiName = "UI_SevenDay";
                        break;
                    }
                case 210042:
                    {
                        uiName = "UI_GOLD";
                        break;
                    }
                case (int)FunctionId.MORE:
                    {
                        uiName = "UI_More";
                        break;
                    }
                case (int)FunctionId.DIRECT_PURCHASE:
                    {
                        uiName = "UI_EveryDay";
                        break;
                    }
                case (int)FunctionId.REAL_PVP:
                    {
                        uiName = "UI_AdvancedPVP";
                        break;
                    }
                case (int)FunctionId.LEVEL_GIFT:
                    {
                        uiName = "UI_Stronger";
                        break;
                    }
                case (int)FunctionId.FIRST_PURCHASE:
                    {
                        uiName = "UI_FirstPurchase";
                        break;
                    }
                case (int)FunctionId.ROUROLETTE:
                    {
                        uiName = "UI_Roulette";
                        break;
                    }
                case (int)FunctionId.PURCHASE_RECOMMEND:
                    {
                        uiName = "UI_GroupPurchase";
                        break;
                    }
                case (int)FunctionId.RANK:
                    {
                        uiName = "UI_Rank";
                        break;
                    }
                // Both ids share one activity UI.
                case (int)FunctionId.SLIME:
                case (int)FunctionId.TREASURE_CAT:
                    {
                        uiName = "UI_Activity";
                        break;
                    }
                case (int)FunctionId.SHARE:
                    {
                        uiName = "UI_Share";
                        break;
                    }
                case (int)FunctionId.RECHARGE_BONUS:
                    {
                        uiName = "UI_RechargeBonus";
                        break;
                    }
                case (int)FunctionId.ETERNAL_BATTLE:
                    {
                        uiName = "UI_VirtualBattle";
                        break;
                    }
                case (int)FunctionId.SIGNIN:
                    {
                        uiName = "UI_Signet";
                        break;
                    }
                case (int)FunctionId.ANSWQRQUESTION_ACTIVITY:
                    {
                        uiName = "UI_AnswerQuestion";
                        break;
                    }
                case (int)FunctionId.ENCOUNTERED_BATTLE:
                    {
                        uiName = "UI_ActivitySummary2";
                        break;
                    }
                case (int)FunctionId.ENCRYPT_GIFT:
                    {
                        uiName = "UI_Christmas";
                        break;
                    }
                case (int)FunctionId.NIAN_WAR:
                    {
                        uiName = "UI_MonsterNian";
                        break;
                    }
                case (int)FunctionId.MERGE_PLAYER:
                    {
                        uiName = "UI_NoticeHe";
                        break;
                    }
                case (int)FunctionId.MERGE_HANDBOOK:
                    {
                        uiName = "UI_Pokedex";
                        break;
                    }
                case (int)FunctionId.FV_SPORTS:
                    {
                        uiName = "UI_BuyGifts";
                        break;
                    }
                case (int)FunctionId.RELIC_ROAD:
                    {
                        uiName = "UI_EternalTower";
                        break;
                    }
                case (int)FunctionId.FV_REEL:
                    {
                        uiName = "UI_PetImprove";
                        break;
                    }
                case (int)FunctionId.ADVANCED_PVP_SHOP:
                    {
                        uiName = "UI_AdvancedPVPShop";
                        break;
                    }
                case (int)FunctionId.EVENTITEM2:
                    {
                        uiName = "UI_ExchangeActivity";
                        break;
                    }
                case (int)FunctionId.FROM_MIDAS:
                    {
                        uiName = "UI_Blessing";
                        break;
                    }
                case (int)FunctionId.GIFT_BAG_URGENT:
                    {
                        uiName = "UI_PurchaseGiftBag";
                        break;
                    }
                case (int)FunctionId.COMPENSATION:
                    {
                        uiName = "UI_BackUser";
                        break;
                    }
            }
            return uiName;
        }

        /// <summary>
        /// Returns false for every id other than ETERNAL_BATTLE and RELIC_ROAD. When it refuses
        /// ETERNAL_BATTLE, it first shows a UI or tip to explain why.
        /// </summary>
        private bool IsCanEnter(int functionId)
        {
            bool isCanEnter = false;
            switch (functionId)
            {
                case (int)FunctionId.ETERNAL_BATTLE:
                    {
                        // In quick-match team mode, the team UI is opened and entry is refused.
                        // The checks run in order, so the first matching state decides.
                        if (QGameModeManager.Instance.gameMode == QGameMode.QUICK_MATCH_TEAM_MODE)
                        {
                            QUIManager.Instance.CreateUI("UI_QuickMatchTeam");
                        }
                        else if (QGameModeManager.Instance.gameMode == QGameMode.REAL_PVP_MATCH_MODE)
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Please_Cancel_realPVP"), AutoTipsType.ERROR_FLOAT);

                        }
                        else if (QAdvancedPVPData.Instance.IsInMatch)
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Please_Cancel_AdvancePVP"), AutoTipsType.ERROR_FLOAT);
                        }
                        else
                        {
                            isCanEnter = true;
                        }
                        break;
                    }
                case (int)FunctionId.RELIC_ROAD:
                    {
                        // RELIC_ROAD is always allowed here.
                        isCanEnter = true;
                        break;
                    }
                default: break;
            }
            return isCanEnter;
        }

        #region Message
        /// <summary>
        /// 请求打开或者关闭主界面永恒挑战按钮
        /// </summary>
        /// <param name="IsOpen"></param>
        public void RequestOpenVirtualBattleUi(bool IsOpen)
        {
            // Sends the open flag as a logic message. The reply handler does nothing; the result
            // arrives as a PUSH_OPEN_VIRTUAL_BATTLE_UI push.
            OpenVirtualBattleUiRequest data = new OpenVirtualBattleUiRequest();
            data.open = IsOpen;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_OPEN_VIRTUAL_BATTLE_UI, data);
        }

        //(C->S)
        private void OpenVirtualBattleUiResponse_handler(QProtoMessage msg)
        {

        }

        //(S->C)
        /// <summary>
        /// 收到消息打开或者关闭主界面永恒挑战按钮
        /// </summary>
        /// <param name="msg"></param>
        private void OpenVirtualBattleUiPush_handler(QProtoMessage msg)
        {
            // The cast assumes the push carries an OpenVirtualBattleUiPush; any other type throws
            // an InvalidCastException.
            OpenVirtualBattleUiPush data = (OpenVirtualBattleUiPush)msg.Msg;
            // Outside IN_GAME, only the IsNeedOpenVirtualBattleUI flag is set and the UI is left
            // alone.
            if (QGameManager.Instance.GameState != QGameState.IN_GAME)
            {
                IsNeedOpenVirtualBattleUI = true;
                return ;
            }
            if (data.open)
            {
                // While an encountered battle is active, an open push is ignored.
                if (QYGlobalData.Instance.encounteredBattle)
                {
                    return ;
                }
                QUIManager.UI_Instance ui = QUIManager.Instance.GetUIByName("UI_VirtualBattle");
                // An existing instance is kept, so repeated open pushes don't create duplicate
                // UIs.
                if (ui != null)
                {
                    return ;
                }
                    
                QUIManager.Instance.CreateUI("UI_VirtualBattle");
                
            }
            else
            {
                // On close, the battle state is reset before the UI is removed, and this runs even
                // if the UI isn't open.
                QVirtualBattleData.Instance.ResetState(true);
                QUIManager.Instance.RemoveUIByName("UI_VirtualBattle");
            }
        }
        #endregion

        #region  事件 

        /// <summary>
        /// Receives a function id from Lua and runs it through the same dispatcher as a button
        /// press, including the unlock check.
        /// </summary>
        private void OnRunFunctionMethodFromLua_handler(System.Object param)
        {
            // Lua numbers arrive boxed as double. Unboxing any other type throws an
            // InvalidCastException, and the int cast drops any fraction (5.0 becomes 5).
            double id = (double) param;
            callback_FunctionMethod((int)id);
        }
       #endregion

    }

}
