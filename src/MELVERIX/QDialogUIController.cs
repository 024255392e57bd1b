/*
 * Drives a dialog panel that shows one line at a time, with a speaker name, the text and a 3D
 * model in a left or right slot. PreInit caches the UI nodes and wires the buttons. PostInit
 * orders the two 3D cameras under the UI camera and shows the first line, taking the rare-monster
 * path or the general path by the target's actor type. m_DialogSerial indexes the current id list,
 * and m_DialogIsEnd marks the last line so that the next Continue press calls DialogFinish
 * instead. DialogFinish releases both models, closes the panel and hands off to the task, guild or
 * function system, while Update limits Continue to one accepted press per 0.2 s.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QDialogUIController : QBaseController
    {
        /// <summary>
        /// Number of model slots: index 0 is the bottom-left slot and 1 the bottom-right. The loops
        /// over m_actorInstance and _dialogModel use it as their bound.
        /// </summary>
        private const int MAX_USING_NUM = 2;

        private Transform m_Panel;
        private Transform m_BtnFunction;
        private Transform m_BtnSkip;
        private Transform m_BtnContinue;
        private Transform m_BtnChallengeRareMonster;

        private UILabel m_FunctionLabel;

        /// <summary>
        /// Anchor per slot; SetActorTransform parents a new model under the anchor of m_UsingIndex
        /// and positions it from there.
        /// </summary>
        private Transform[] m_SR_PositionTrans = new Transform[2];
        private UILabel m_SR_Name;

        /// <summary>
        /// Slot that ShowDlgActor and SetActorTransform work on, so it must be set before either
        /// runs. Task, guild and list lines set it from the config's Pos, and ShowRareMonsterDialog
        /// toggles it between 0 and 1.
        /// </summary>
        private int m_UsingIndex;
        private UILabel m_DialogContent;

        /// <summary>
        /// Index into whichever dialog id list is active. ShowDialog advances it after each line
        /// and resets it to 0 when a dialog ends.
        /// </summary>
        private int m_DialogSerial;
        /// <summary>
        /// Set when the line just shown is the last one, or when the list is already used up. The
        /// next ShowDialog then resets the serial and finishes rather than showing text.
        /// </summary>
        private bool m_DialogIsEnd;

        private NpcCfg m_NpcCfg;
        private QDialogData data;

        /// <summary>
        /// Model shown in each slot, or null. _dialogModel keeps the animation config id of that
        /// model, or -1 when the slot is empty, and ShowDlgActor compares it with the next view id
        /// so it can reuse the model.
        /// </summary>
        private readonly ActorBase[] m_actorInstance = new ActorBase[2];
        /// <summary>
        /// Gate for the Continue button: each accepted click clears it and Update sets it again
        /// after 0.2 s.
        /// </summary>
        private bool EnableClickToUpdate = true;
        private readonly int[] _dialogModel = new int[2];
        /// <summary>
        /// Stays 0 until EVENT_RARE_MONSTER_DIALOG supplies an id; the challenge button looks up
        /// this id.
        /// </summary>
        int RareMonsterCfgId = 0;
        float duration = 0;
        /// <summary>
        /// data must be assigned before InitUI, because InitUI reads data.TargetNpcInfo.type.
        /// </summary>
        protected override void PreInit()
        {
            data = QDialogData.Instance;
            InitUI();

        }

        protected override void PostInit()
        {
            Camera cameraUI = transform.Find("Root/Camera").GetComponent<Camera>();
            Camera camera3DFront = transform.Find("Root/Camera_UI_3D_F").GetComponent<Camera>();
            // Cameras with lower depth render first, so the back 3D camera draws first, then the
            // front one, and the UI camera draws last, over both.
            camera3DFront.depth = cameraUI.depth - 0.01f;
            // 未初始化的NPC特殊处理
            QMapData mapData = QMapData.Instance;
            if (mapData.checkIsUnInitNpc(data.TargetNpcInfo.NpcId))
            {
                camera3DFront.transform.localPosition = new Vector3(0.0f, 100.0f, 0.0f);
                camera3DFront.orthographicSize = 1.5f;
            }

            Camera camera3DBack = transform.Find("Root/Camera_UI_3D_B").GetComponent<Camera>();
            camera3DBack.depth = cameraUI.depth - 0.02f;


            // Rare monsters walk data.RareMonsterDialogIdList on their own path. Every other type
            // goes through SetBtnStatus and then ShowDialog.
            if (data.TargetNpcInfo.type == QActorType.RAREMONSTER)
            {
                setRareMonsterDialog();
            }
            else
            {
                UpdateDialogInfo();
            }

        }
        /// <summary>
        /// Shows the first rare-monster line under the monster's name and model. An empty list or a
        /// missing config leaves the panel unchanged. The serial moves to 1, so the first Continue
        /// press (ShowRareMonsterDialog) shows the second line under the player's name and model.
        /// </summary>
        private void setRareMonsterDialog()
        {
            if (data.RareMonsterDialogIdList.Count <= 0)
            {
                return;
            }
            RareMonsterCfg rareCfg = CfgManager.GetConfigById<RareMonsterCfg>(data.TargetNpcInfo.NpcId);
            if (rareCfg == null)
            {
                return;
            }
            MonsterDescCfg monsterDescCfg = CfgManager.GetConfigById<MonsterDescCfg>(rareCfg.MonsterDescId);
            if (monsterDescCfg == null)
            {
                return;
            }
            m_SR_Name.text = QLanguage.GetLang(LangConfig.MONSTERDESC_NAME, monsterDescCfg.Id);
            m_DialogContent.text = QLanguage.GetLang(LangConfig.NPCDIALOGUE_TEXT, data.RareMonsterDialogIdList[m_DialogSerial]);
            // m_UsingIndex has not been set yet at this point, so it is still 0 and the monster
            // goes into the left slot.
            ShowDlgActor(QActorType.RAREMONSTER, monsterDescCfg, "idle");
            m_DialogSerial += 1;
        }
        protected override void DoEnable()
        {

        }

        protected override void DoDisable()
        {

        }

        protected override void DoDestroy()
        {
            // Returns both slot models to QActorManager so they don't outlive the panel.
            DestroyRoleModel();
        }

        protected override void RegisterEvent()
        {
            // A task dialog update event redraws the next line; the rare-monster event reveals the
            // challenge button.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_TASK_DIALOG_UPDATE, UpdateDialogInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_RARE_MONSTER_DIALOG, RareMonsterDialog_handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_TASK_DIALOG_UPDATE, UpdateDialogInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_RARE_MONSTER_DIALOG, RareMonsterDialog_handler);
        }
        /// <summary>
        /// Rare monsters get a challenge request only when the player's level reaches
        /// cfg.LevelLimit; otherwise a tip is shown. MONSTER_NIAN defers to QGameModeManager. In
        /// every case, including a missing config, the panel closes afterward.
        /// </summary>
        private void OnClick_ChallengeRareMonster(GameObject obj)
        {
            switch (data.TargetNpcInfo.type)
            {
                case QActorType.RAREMONSTER:
                    {
                        RareMonsterCfg cfg = CfgManager.GetConfigById<RareMonsterCfg>(RareMonsterCfgId);
                        if (cfg != null)
                        {
                            if (QYPlayerInfoData.Instance.Level >= cfg.LevelLimit)
                            {
                                QRefreshMonsterData.Instance.RequestChallengeRareMonster(RareMonsterCfgId);
                            }
                            else
                            {
                                // For example, a LevelLimit of 30 replaces "%1" in the text with
                                // "30".
                                string tipsStr = QLanguage.GetLangCustom("ExchangeActivity").Replace("%1", cfg.LevelLimit.ToString());
                                QCommon.CreateAutoTips(tipsStr, 3, 1, 0.0f);
                            }
                        }
                        break;
                    }
                case QActorType.MONSTER_NIAN:
                    {
                        if (QGameModeManager.Instance.CanChallengeMonsterNian)
                        {
                            QMapData.Instance.RequestChallengeMonsterNian(data.TargetNpcInfo.NpcId);
                        }
                        else
                        {
                            QGameModeManager.Instance.ShowForbiddenTips();
                        }
                        break;
                    }
            }
            QUIManager.Instance.RemoveUIByName("UI_Dialog");

        }
        void RareMonsterDialog_handler(object param)
        {
            // The payload must be a boxed int, or the unboxing cast throws.
            int configId = (int)param;
            RareMonsterCfgId = configId;
            m_BtnChallengeRareMonster.gameObject.SetActive(true);
            // Hides the function button so the two buttons are never shown together.
            m_BtnFunction.gameObject.SetActive(false);
        }
        /// <summary>
        /// Finds every node by path under Root/Panel. If a node is renamed, Find returns null and
        /// the GetComponent call that follows throws.
        /// </summary>
        private void InitUI()
        {
            // Focus State
            for (int i = 0; i < (int)MAX_USING_NUM; i++)
            {
                // -1 marks the slot as holding no model.
                _dialogModel[i] = -1;
            }

            // 对话框背景
            m_Panel = transform.Find("Root/Panel");

            // Left Button
            m_BtnFunction = m_Panel.Find("M_Anchor_BL/BtnChallengeGuardian");
            m_FunctionLabel = m_BtnFunction.Find("Label").GetComponent<UILabel>();

            // Right Button
            m_BtnSkip = m_Panel.Find("M_Anchor_BR/BtnSkip");
            m_BtnContinue = m_Panel.Find("M_Anchor_BR/BtnContinue");

            // Left ROLE
            m_SR_PositionTrans[0] = m_Panel.Find("M_Anchor_BL/Position");
            m_SR_Name = m_Panel.Find("M_Anchor_BL/Name").GetComponent<UILabel>();

            // Right ROLE
            m_SR_PositionTrans[1] = m_Panel.Find("M_Anchor_BR/Position");

            // 对话内容
            m_DialogContent = m_Panel.Find("M_Anchor_BL/Content").GetComponent<UILabel>();

            m_BtnChallengeRareMonster = m_Panel.Find("M_Anchor_BR/BtnChallengeRareMonster");
            // Hidden by default; the rare-monster event shows it later, and MONSTER_NIAN targets
            // show it at once below.
            m_BtnChallengeRareMonster.gameObject.SetActive(false);
            UIEventListener.Get(m_BtnFunction.gameObject).onClick = OnClick_BtnFunction;
            UIEventListener.Get(m_BtnSkip.gameObject).onClick = OnClick_BtnSkip;
            UIEventListener.Get(m_BtnContinue.gameObject).onClick = OnClick_BtnContinue;
            UIEventListener.Get(m_BtnChallengeRareMonster.gameObject).onClick = OnClick_ChallengeRareMonster;
            UILabel rareMonsterContentLabel = m_BtnChallengeRareMonster.Find("LabelFont").GetComponent<UILabel>();
            rareMonsterContentLabel.text = QLanguage.GetLangCustom("Dialog_Text");
            UILabel rareMonsterLabel = m_BtnChallengeRareMonster.Find("Label").GetComponent<UILabel>();
            // 挑战
            rareMonsterLabel.text = QLanguage.GetLangWithSpace("PVP_UI_Ladder_Rival_Item_Button", 1);
            UILabel continueLabel = m_BtnContinue.Find("Label").GetComponent<UILabel>();
            continueLabel.text = QLanguage.GetLangCustom("Tap_Continue");

            // Nian targets don't wait for an event: the challenge button is shown as soon as the
            // panel is built.
            if (data.TargetNpcInfo.type == QActorType.MONSTER_NIAN)
            {
                m_BtnChallengeRareMonster.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// The event payload is ignored; the handler only draws the next line.
        /// </summary>
        private void UpdateDialogInfo_Handler(object obj)
        {
            UpdateDialogInfo();

        }
        /// <summary>
        /// Buttons come first because SetBtnStatus loads m_NpcCfg and may set
        /// data.m_FunctionDialog. ShowDialog and UpdateNontaskDialogInfo read both of them.
        /// </summary>
        private void UpdateDialogInfo()
        {
            // 设置进程按钮状态
            SetBtnStatus();
            // 显示对话框内容
            ShowDialog();
        }

        /// <summary>
        /// Rare monsters return early and keep the button state InitUI set. For other dialogs that
        /// are not task dialogs, the NPC's config is loaded, and the function button shows when
        /// IsShowNpcFunctionBtn accepts the NPC type. The skip button shows only outside task
        /// dialogs.
        /// </summary>
        private void SetBtnStatus()
        {
            if (data.TargetNpcInfo.type == QActorType.RAREMONSTER)
            {
                return;
            }
            bool btnFunctionIsActive = false;
            if (!data.isTaskDialog)
            {
                m_NpcCfg = CfgManager.GetConfigById<NpcCfg>(data.TargetNpcInfo.NpcId);
                if (m_NpcCfg != null)
                {
                    if (data.IsShowNpcFunctionBtn(m_NpcCfg.Type))
                    {
                        btnFunctionIsActive = true;
                        // The flag stays true until DialogFinish clears it, so ShowDialog keeps
                        // taking the function branch.
                        data.m_FunctionDialog = true;
                    }
                }
            }
            m_BtnSkip.gameObject.SetActive(!data.isTaskDialog);
            m_BtnFunction.gameObject.SetActive(btnFunctionIsActive);
        }
        /// <summary>
        /// Each Continue press shows the player's name and model in the other slot. Once the serial
        /// reaches the list count, removal of the panel is requested. For example, with three ids,
        /// setRareMonsterDialog shows id 0, two presses show ids 1 and 2, and the third press
        /// requests removal.
        /// </summary>
        private void ShowRareMonsterDialog()
        {
            if (m_DialogSerial >= data.RareMonsterDialogIdList.Count)
            {
                QUIManager.Instance.RemoveUIByName("UI_Dialog");
            }
            int cfg_id = QYPlayerInfoData.Instance.ConfigId;

            ProfessionCfg proCfg = CfgManager.GetConfigById<ProfessionCfg>(cfg_id);

            m_SR_Name.text = QYPlayerInfoData.Instance.Name;
            if (m_DialogSerial < data.RareMonsterDialogIdList.Count)
            {
                // Reads the line at the current serial, then advances to the next one.
                m_DialogContent.text = QLanguage.GetLang(LangConfig.NPCDIALOGUE_TEXT, data.RareMonsterDialogIdList[m_DialogSerial]);
                m_DialogSerial += 1;
            }
            m_UsingIndex += 1;
            // Alternates the slot: 0 becomes 1 and 1 becomes 0.
            m_UsingIndex %= MAX_USING_NUM;
            ShowDlgActor(QActorType.PLAYER, proCfg, "idle");
        }

        private void ShowDialog()
        {
            // Dims both slots first, so only the speaker that ShowDlgActor lights again stays
            // bright.
            DimAllCharaters();

            if (m_DialogIsEnd)
            {
                m_DialogIsEnd = false;
                m_DialogSerial = 0;
                DialogFinish();
            }
            else
            {
                // Branches are checked in priority order: task, then function, then guild, then
                // normal.
                if (data.isTaskDialog)
                {
                    UpdateTaskDialogInfo();
                }
                else if (data.m_FunctionDialog)
                {
                    UpdateFunctionDialogInfo();
                }
                else if (data.m_GuildDialog)
                {
                    UpdateGuildDialogInfo();
                }
                else
                {
                    UpdateNormalDialogInfo();
                }

                // The serial advances even when the update returned early on a missing config, so
                // that id is skipped. Example with three task ids: calls show serials 0, 1 and 2,
                // the third sets the end flag and leaves the serial at 3, and the next call resets
                // it to 0 and finishes.
                m_DialogSerial += 1;
            }
        }

        /// <summary>
        /// Shows the task line at the current serial. cfg.Pos picks the slot and cfg.Npc picks the
        /// speaker: 99999 clears the name without touching any model, 0 shows the player, and any
        /// other value shows that NPC as "name-title".
        /// </summary>
        private void UpdateTaskDialogInfo()
        {
            List<int> _DialogIdList = QTaskDataNew.Instance.DialogIdList;
            // An empty or used-up list marks the end without showing anything, so the next
            // ShowDialog finishes.
            if (m_DialogSerial >= _DialogIdList.Count)
            {
                m_DialogSerial = 0;
                m_DialogIsEnd = true;
                return;
            }

            int dialog_id = _DialogIdList[m_DialogSerial];
            DialogueCfg cfg = CfgManager.GetConfigById<DialogueCfg>(dialog_id);
            if (cfg == null)
            {
                return;
            }

            // The last index marks the end while this line is still shown.
            if (m_DialogSerial == _DialogIdList.Count - 1)
            {
                m_DialogIsEnd = true;
            }

            m_UsingIndex = data.GetIndexFromPosition(cfg.Pos);

            if (cfg.Npc == 99999)
            {
                m_SR_Name.text = string.Empty;
            }
            else if (cfg.Npc == 0)
            {
                int cfgId = QYPlayerInfoData.Instance.ConfigId;
                ProfessionCfg proCfg = CfgManager.GetConfigById<ProfessionCfg>(cfgId);
                m_SR_Name.text = QYPlayerInfoData.Instance.Name;
                ShowDlgActor(QActorType.PLAYER, proCfg, "idle");
            }
            else
            {
                m_NpcCfg = CfgManager.GetConfigById<NpcCfg>(cfg.Npc);
                string title = QLanguage.GetLang(LangConfig.NPC_TITLE, m_NpcCfg.Id);
                if (!string.IsNullOrEmpty(title))
                {
                    m_SR_Name.text = QLanguage.GetLang(LangConfig.NPC_NAME, m_NpcCfg.Id) + "-" + title;
                }
                else
                {
                    m_SR_Name.text = QLanguage.GetLang(LangConfig.NPC_NAME, m_NpcCfg.Id);
                }
                ShowDlgActor(QActorType.NPC, m_NpcCfg, "idle");
            }

            m_DialogContent.text = QLanguage.GetLang(LangConfig.DIALOGUE_TEXT, cfg.Id);
        }

        /// <summary>
        /// Shows the NPC line, then copies the NPC type into data.m_NpcFunctionType. That value
        /// picks the button label here and the action in OpenRelativeFunctionUi, using the same
        /// type numbers. A type not listed keeps the label's previous text.
        /// </summary>
        private void UpdateFunctionDialogInfo()
        {
            UpdateNontaskDialogInfo();

            data.m_NpcFunctionType = m_NpcCfg.Type;
            switch (data.m_NpcFunctionType)
            {
                case 1:
                    m_FunctionLabel.text = QLanguage.GetLangCustom("Dialog_Npc_Function_Type_Guardian");
                    break;
                case 2:
                    m_FunctionLabel.text = QLanguage.GetLangCustom("QuickMatch_HuntMsgParam");
                    break;
                case 6:
                    m_FunctionLabel.text = QLanguage.GetLangCustom("BeateTest_Charge");
                    break;
                case 7:
                    m_FunctionLabel.text = QLanguage.GetLangCustom("Pet_Soul_Exchange");
                    break;
                case 8:
                    m_FunctionLabel.text = QLanguage.GetLangCustom("Pet_Deposit");
                    break;
                case 9:
                    m_FunctionLabel.text = QLanguage.GetLangCustom("Christmas");
                    break;
                case 11:
                    m_FunctionLabel.text = QLanguage.GetLangCustom("Marry");
                    break;
                case 12:
                    m_FunctionLabel.text = QLanguage.GetLangCustom("Gift_Marry");
                    break;
            }
        }

        /// <summary>
        /// Works like the task path but uses NpcDialogueCfg, the line's own Anim, and for NPC lines
        /// always the guild dialog NPC rather than cfg.Npc. A used-up list also clears both labels.
        /// </summary>
        private void UpdateGuildDialogInfo()
        {
            List<int> _DialogIdList = QGuildData.Instance.GetGuildDialogIdList();
            if (m_DialogSerial >= _DialogIdList.Count)
            {
                m_SR_Name.text = string.Empty;
                m_DialogContent.text = string.Empty;
                m_DialogSerial = 0;
                m_DialogIsEnd = true;
                return;
            }

            int dialog_id = _DialogIdList[m_DialogSerial];
            NpcDialogueCfg cfg = CfgManager.GetConfigById<NpcDialogueCfg>(dialog_id);
            if (cfg == null)
            {
                return;
            }

            if (m_DialogSerial == _DialogIdList.Count - 1)
            {
                m_DialogIsEnd = true;
            }

            m_UsingIndex = data.GetIndexFromPosition(cfg.Pos);

            if (cfg.Npc == 99999)
            {
                m_SR_Name.text = string.Empty;
            }
            else if (cfg.Npc == 0)
            {
                int cfgId = QYPlayerInfoData.Instance.ConfigId;
                ProfessionCfg proCfg = CfgManager.GetConfigById<ProfessionCfg>(cfgId);
                m_SR_Name.text = QYPlayerInfoData.Instance.Name;
                ShowDlgActor(QActorType.PLAYER, proCfg, cfg.Anim);
            }
            else
            {
                m_NpcCfg = CfgManager.GetConfigById<NpcCfg>(QGuildData.Instance.GetGuildDialogNpcId());
                string title = QLanguage.GetLang(LangConfig.NPC_TITLE, m_NpcCfg.Id);
                if (!string.IsNullOrEmpty(title))
                {
                    m_SR_Name.text = QLanguage.GetLang(LangConfig.NPC_NAME, m_NpcCfg.Id) + "-" + title;
                }
                else
                {
                    m_SR_Name.text = QLanguage.GetLang(LangConfig.NPC_NAME, m_NpcCfg.Id);
                }
                ShowDlgActor(QActorType.NPC, m_NpcCfg, cfg.Anim);
            }
            m_DialogContent.text = QLanguage.GetLang(LangConfig.NPCDIALOGUE_TEXT, cfg.Id);
        }

        private void UpdateNormalDialogInfo()
        {
            UpdateNontaskDialogInfo();
        }

        /// <summary>
        /// Has two modes. When m_OutputDlgContentId is 0, the NPC's prologue is shown as a one-line
        /// dialog and the end is set at once. Otherwise it walks data.m_DialogIdList by serial. It
        /// needs the m_NpcCfg loaded by SetBtnStatus; if that is null, the labels are left
        /// unchanged.
        /// </summary>
        private void UpdateNontaskDialogInfo()
        {
            string name = string.Empty;
            string content = string.Empty;
            if (data.TargetNpcInfo.type == QActorType.RAREMONSTER)
            {
                return;
            }
            if (m_NpcCfg == null)
            {
                return;
            }
            if (data.m_OutputDlgContentId == 0)
            {
                name = QLanguage.GetLang(LangConfig.NPC_NAME, m_NpcCfg.Id);
                string title = QLanguage.GetLang(LangConfig.NPC_TITLE, m_NpcCfg.Id);
                if (!string.IsNullOrEmpty(title))
                {
                    name = name + "-" + title;
                }
                content = QLanguage.GetLang(LangConfig.NPC_PROLOGUE, m_NpcCfg.Id);
                m_DialogIsEnd = true;
                ShowDlgActor(QActorType.NPC, m_NpcCfg, "idle");
            }
            else
            {
                int dialog_id = data.m_DialogIdList[m_DialogSerial];
                NpcDialogueCfg cfg = CfgManager.GetConfigById<NpcDialogueCfg>(dialog_id);
                if (m_DialogSerial == data.m_DialogIdList.Count - 1)
                {
                    m_DialogIsEnd = true;
                }

                m_UsingIndex = data.GetIndexFromPosition(cfg.Pos);
                if (cfg.Npc == 99999)
                {
                    name = string.Empty;
                }
                else if (cfg.Npc == 0)
                {
                    name = QYPlayerInfoData.Instance.Name;
                    ProfessionCfg proCfg = CfgManager.GetConfigById<ProfessionCfg>(QYPlayerInfoData.Instance.ConfigId);
                    ShowDlgActor(QActorType.PLAYER, proCfg, cfg.Anim);
                }
                else
                {
                    name = QLanguage.GetLang(LangConfig.NPC_NAME, m_NpcCfg.Id);
                    string title = QLanguage.GetLang(LangConfig.NPC_TITLE, m_NpcCfg.Id);
                    if (!string.IsNullOrEmpty(title))
                    {
                        // In this mode the title sits on its own line above the name, unlike the
                        // "name-title" form used elsewhere.
                        name = title + "\n" + name;
                    }
                    ShowDlgActor(QActorType.NPC, m_NpcCfg, cfg.Anim);
                }

                content = QLanguage.GetLang(LangConfig.NPCDIALOGUE_TEXT, cfg.Id);
            }

            m_SR_Name.text = name;
            // Null content is turned into an empty string before it reaches the label.
            if (string.IsNullOrEmpty(content))
            {
                content = string.Empty;
            }
            m_DialogContent.text = content;
        }

        /// <summary>
        /// The cast of config must match actorType: ProfessionCfg for PLAYER, MonsterDescCfg for
        /// RAREMONSTER, and NpcCfg otherwise. If the slot already holds a model with this view id,
        /// it is only un-dimmed. Otherwise the old model is released and a new one is created,
        /// placed and recorded. Either way, anim is played on the slot's model.
        /// </summary>
        private void ShowDlgActor(QActorType actorType, CfgBase config, string anim)
        {
            float scale;
            int viewId;

            switch (actorType)
            {
                case QActorType.PLAYER:
                    // The player always uses scale 1; monsters and NPCs use the scale from their
                    // config.
                    scale = 1.0f;
                    viewId = ((ProfessionCfg)config).Model;
                    break;
                case QActorType.RAREMONSTER:
                    scale = ((MonsterDescCfg)config).Scale;
                    viewId = ((MonsterDescCfg)config).Model;
                    break;
                default:
                    scale = ((NpcCfg)config).Scale;
                    viewId = ((NpcCfg)config).Model;
                    break;
            }

            // The model is reused because ShowDialog just dimmed it and it only needs lighting
            // again.
            if (viewId == _dialogModel[m_UsingIndex])
            {
                DimCharacter(m_actorInstance[m_UsingIndex], false);
            }
            else
            {
                // 对象池
                DestroyRoleModelAt(m_UsingIndex);
                ActorBase actorTemp = null;
                AnimationCfg animCfg = null;
                switch (actorType)
                {
                    case QActorType.PLAYER:
                        animCfg = QYPlayerInfoData.Instance.AnimCfg;
                        actorTemp = QActorManager.Instance.CreateOwnHero(1, true);
                        break;
                    case QActorType.RAREMONSTER:
                        animCfg = CfgManager.GetConfigById<AnimationCfg>(viewId);
                        actorTemp = (ActorBase)QActorManager.Instance.CreateMonster((MonsterDescCfg)config, animCfg);
                        break;
                    default:
                        animCfg = CfgManager.GetConfigById<AnimationCfg>(viewId);
                        actorTemp = (ActorBase)QActorManager.Instance.CreateNpc((NpcCfg)config, animCfg, false);
                        break;
                }
                SetActorTransform(actorTemp, scale);

                m_actorInstance[m_UsingIndex] = actorTemp;
                // Stores the id that later calls compare against their viewId.
                _dialogModel[m_UsingIndex] = actorTemp.AnimConfig.Id;
            }
            QCommon.PlayAnimation(m_actorInstance[m_UsingIndex], anim);
        }

        /// <summary>
        /// Dimming moves the model and all its children to LAYER_UI_3D_BELOW, and un-dimming moves
        /// them back to LAYER_UI_3D. A null actor or instance is ignored.
        /// </summary>
        private void DimCharacter(ActorBase actorBase, bool dim)
        {
            if (actorBase != null && actorBase.Instance != null)
            {
                actorBase.Instance.transform.ChangeLayerRecursively(dim ? GameConfig.LAYER_UI_3D_BELOW : GameConfig.LAYER_UI_3D);
            }
        }
        private void DimAllCharaters()
        {
            for (int i = 0; i < (int)MAX_USING_NUM; ++i)
            {
                DimCharacter(m_actorInstance[i], true);
            }
        }

        /// <summary>
        /// The left slot turns the model to 155° about Y and adds height/width to x; the right slot
        /// turns it to 205° and subtracts the same. At 1920×1080 the offset is 0.5625. The final
        /// scale is 200 × scale, so a config scale of 1.5 gives 300.
        /// </summary>
        private void SetActorTransform(ActorBase actorBase, float scale)
        {
            float screenWidth = Screen.width;
            float screenHeight = Screen.height;
            float modelScaleUI = screenHeight / screenWidth;

            // setting
            float heroScale = 200 * scale;
            Transform heroTransform = actorBase.Instance.transform;
            heroTransform.parent = m_SR_PositionTrans[m_UsingIndex];
            Vector3 currPos = m_SR_PositionTrans[m_UsingIndex].position;

            if (m_UsingIndex == 0)
            {
                heroTransform.rotation = Quaternion.Euler(new Vector3(0, 155f, 0));
                currPos.x += modelScaleUI;
            }
            else
            {

                heroTransform.rotation = Quaternion.Euler(new Vector3(0, 205f, 0));
                currPos.x -= modelScaleUI;
            }
            heroTransform.position = currPos;
            QActorManager.Instance.ScaleActorWithFx(actorBase, heroScale);
            // set layer
            heroTransform.ChangeLayerRecursively(GameConfig.LAYER_UI_3D);

        }

        /// <summary>
        /// An empty slot is a no-op. Otherwise the model is released and the slot is reset to null
        /// and -1.
        /// </summary>
        private void DestroyRoleModelAt(int index)
        {
            if (m_actorInstance[index] != null)
            {
                QActorManager.Instance.ReleaseActor(m_actorInstance[index], false);
                m_actorInstance[index] = null;
                _dialogModel[index] = -1;
            }
        }

        private void DestroyRoleModel()
        {
            for (int i = 0; i < MAX_USING_NUM; ++i)
            {
                DestroyRoleModelAt(i);
            }
        }

        private void OnClick_BtnContinue(GameObject obj)
        {
            if (EnableClickToUpdate)
            {
                // Rare monsters advance through their own list; every other type goes through
                // ShowDialog.
                switch (data.TargetNpcInfo.type)
                {
                    case QActorType.RAREMONSTER:
                        ShowRareMonsterDialog();
                        break;
                    default:
                        ShowDialog();
                        break;
                }
                EnableClickToUpdate = false;
            }
        }

        /// <summary>
        /// Releases the models and closes the panel before opening the function UI chosen by
        /// data.m_NpcFunctionType.
        /// </summary>
        private void OnClick_BtnFunction(GameObject obj)
        {
            DestroyRoleModel();
            QUIManager.Instance.RemoveUIByName("UI_Dialog");
            OpenRelativeFunctionUi();
        }

        /// <summary>
        /// Maps the function type to its action; a type not listed does nothing.
        /// </summary>
        private void OpenRelativeFunctionUi()
        {
            if (data.m_NpcFunctionType == 2)
            {
                QHuntData.Instance.GetHuntQualification();
            }
            else if (data.m_NpcFunctionType == 1)
            {
                QGuardianData.Instance.CreateGuardianInfoUI();
            }
            else if (data.m_NpcFunctionType == 6)
            {
                QReChargeRebateData.Instance.ClaimRechargeRebateRequest();
            }
            else if (data.m_NpcFunctionType == 7)
            {
                QTaskFunctionData.Instance.FunctionMethodById(210056);
            }
            else if (data.m_NpcFunctionType == 8)
            {
                QTaskFunctionData.Instance.FunctionMethodById(210058);
            }
            else if (data.m_NpcFunctionType == 9)
            {
                QTaskFunctionData.Instance.FunctionMethodById(210064);
            }
            else if (data.m_NpcFunctionType == 11)
            {
                QUIManager.Instance.CreateUI("UI_MarryMain");
            }
            else if (data.m_NpcFunctionType == 12)
            {
                QUIManager.Instance.CreateUI("UI_WeddingSendGift");
            }
        }

        /// <summary>
        /// Finishes at once at the current serial, without resetting it.
        /// </summary>
        private void OnClick_BtnSkip(GameObject obj)
        {
            DialogFinish();
        }

        /// <summary>
        /// The order is: release the models, resume a patrolling NPC and drop the reference to it,
        /// close the panel, then hand off. Task dialogs send the finish event and guild dialogs
        /// notify guild data. Function dialogs open their UI except for type 6 and then clear the
        /// flag. Normal dialogs just end.
        /// </summary>
        private void DialogFinish()
        {
            DestroyRoleModel();

            if (null != data.m_PatrolNpcCtrler && data.m_PatrolNpcCtrler.IsPatrolNpc)
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_MAP_PATROLNPC_CONTINUE_RUN, 
                    data.m_PatrolNpcCtrler.ID);
                data.m_PatrolNpcCtrler = null;
            }
            QUIManager.Instance.RemoveUIByName("UI_Dialog");

            if (data.isTaskDialog)
            {
                // The serial (reset to 0 before a finish) goes to the task system; an option
                // dialog's selection reads its two answers from that line and the next.
                QEventCenter.Instance.SendEvent(QEventType.EVENT_TASK_DIALOG_FINISH, m_DialogSerial);
                return;
            }
            if (data.m_GuildDialog)
            {
                QGuildData.Instance.OnGuildTaskDialogEnd();
                return;
            }
            if (data.m_FunctionDialog)
            {
                if (data.m_NpcFunctionType != 6)
                {
                    OpenRelativeFunctionUi();
                }
                data.m_FunctionDialog = false;
            }
        }
        /// <summary>
        /// Adds up frame time only while Continue is blocked, and lets clicks through again once
        /// 0.2 s have passed.
        /// </summary>
        private void Update()
        {
            if (!EnableClickToUpdate)
            {
                duration += Time.deltaTime;
                if (duration >= 0.2f)
                {
                    duration = 0;
                    EnableClickToUpdate = true;
                }
            }
        }
    }
}
