/*
 * Drives a skill-equip window with two talent tabs, each showing an equipped-skill slot row above
 * an active-skill list and a passive-skill list. InitUI builds the second tab's panel by cloning
 * the first and records each tab's three containers in m_transArray; PostInit fills them from
 * QSkillData and selects the stored talent tab. An edit mode, entered with BtnChange and tracked
 * by isChangeSkill, lets clicks add active skills to preActiveSkillList or remove them from slots
 * until confirm sends both tabs' lists or cancel rebuilds the slots from stored data. Handlers
 * registered with QEventCenter refresh rows, slots and tab red points when skill, node or bag data
 * changes, and rows and slots are found by names equal to skill ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MELVERIX
{
    public class QSkillEquipUIController : QBaseController
    {
        private Transform m_BtnSkillUpgrade;
        private Transform m_listItemPrefab;
        private Transform m_New;
        private Transform m_talentContent1;
        private Transform m_talentContent2;
        private UILabel skillNodeLabel;
        private UILabel skillNodeAttackLabel;

        private QSkillData data;

        /// <summary>
        /// One toggle per talent tab; a tab's index is also the talent index used for data lookups.
        /// </summary>
        private UIToggle[] m_TabToggles = new UIToggle[2];

        /// <summary>
        /// Toggle group id of the tab toggles, passed to UIToggle.GetActiveToggle to find the
        /// selected tab.
        /// </summary>
        private const int TAB_GROUP = 5;
        private const int TAB_NUM = 2;
        /// <summary>
        /// Three containers per tab times two tabs.
        /// </summary>
        private const int TRANSCOUNT = 6;

        private const int TALENT_INDEX_1 = 0;
        private const int TALENT_INDEX_2 = 1;

        private const int MAX_EQUIPPED_ACTIVE_SKILL_NUM = 5;

        /// <summary>
        /// Containers indexed as slot + 3 * tab, where slot 0 is the equipped icon group, 1 the
        /// active-skill grid and 2 the passive-skill grid; for example the passive grid of tab 1
        /// sits at 2 + 3 = 5. Expressions like 1 + tab * TRANSCOUNT / 2 multiply first and then
        /// divide, which gives the same 3 * tab.
        /// </summary>
        private Transform[] m_transArray = new Transform[TRANSCOUNT];
        /// <summary>
        /// Index of the selected tab, parsed from the toggle name; stays 0 until OnChange_Tab sets
        /// it.
        /// </summary>
        private int ActiveTabId;
        /// <summary>
        /// Pending equipped active skills for ActiveTabId while editing; cancel empties it.
        /// </summary>
        private List<int> preActiveSkillList;

        /// <summary>
        /// True while equipping is being edited; the upgrade and level-up buttons refuse to open
        /// while it is set, and row and slot clicks change the pending list instead of showing
        /// tips.
        /// </summary>
        private bool isChangeSkill = false;

        /// <summary>
        /// Red-point markers on the two tab headers, switched by OnSkillRemind_Handler.
        /// </summary>
        private Transform redRemind1;
        private Transform redRemind2;

        public QSkillEquipUIController()
        {
        }
        
        /// <summary>
        /// The shared skill data is fetched before InitUI, which reads m_CanOpenNextNode from it.
        /// </summary>
        protected override void PreInit()
        {
            data = QSkillData.Instance;
            preActiveSkillList = new List<int>();
            InitUI();
        }

        /// <summary>
        /// Finds the fixed widgets, localizes labels, then clones the first talent panel to make
        /// the second. The clone is made after the labels are set so both panels carry the same
        /// texts, and before any list rows are added so its grids start empty.
        /// </summary>
        private void InitUI()
        {
            Transform panel = transform.Find("Root/Panel");
            Transform btnClose = panel.Find("BtnClose");
            UIEventListener.Get(btnClose.gameObject).onClick = OnClick_BtnClose;

            m_BtnSkillUpgrade = panel.Find("BtnSkillUpgrade");
            UIEventListener.Get(m_BtnSkillUpgrade.gameObject).onClick = OnClick_BtnUpgrade;
            m_New = m_BtnSkillUpgrade.Find("New");
            // The "New" marker on the upgrade button reflects whether the next skill node can be
            // opened; DoAwakeUI refreshes it.
            m_New.gameObject.SetActive(data.m_CanOpenNextNode);

			m_listItemPrefab = panel.Find("itemTemplate");
            // The row template stays hidden; InitList clones and activates it once per skill.
            m_listItemPrefab.gameObject.SetActive(false);

            // Tab captions depend on the player's profession, so each talent name is looked up
            // with it.
            string[] labelName = new string[TAB_NUM];
			labelName [0] = QLanguage.GetLang(LangConfig.PROFESSION_PROTALENTNAME1,
				QYPlayerInfoData.Instance.PlayerInfo.public_info.profession);

			labelName [1] = QLanguage.GetLang(LangConfig.PROFESSION_PROTALENTNAME2, 
				QYPlayerInfoData.Instance.PlayerInfo.public_info.profession);

            for (int i = 0; i < TAB_NUM; i++)
            {
                Transform tabTrans = panel.Find("Tab_"+i);
                m_TabToggles[i] = tabTrans.GetComponent<UIToggle>();

                UILabel label = tabTrans.Find("Animation/Label").GetComponent<UILabel>();
                label.text = labelName[i];

                // Both toggles report to OnChange_Tab, which acts only for the toggle turning on.
                EventDelegate.Add(m_TabToggles[i].onChange, OnChange_Tab);
            }
            redRemind1 = panel.Find("Tab_0/Animation/RedPoint");
            redRemind2 = panel.Find("Tab_1/Animation/RedPoint");

            m_talentContent1 = panel.Find("talentContent1");
            Transform information = panel.Find("Information");
            skillNodeLabel = information.Find("StateNum").GetComponent<UILabel>();
            skillNodeAttackLabel = information.Find("AttackNum").GetComponent<UILabel>();

            UILabel titleName = panel.Find("Title").GetComponent<UILabel>();
            titleName.text = QLanguage.GetLangWithSpace("Formation_SelectSkill", 2);
            Transform up1 = m_talentContent1.Find("Up/Rbg");
            var LabelConfirm = up1.Find("Btn1/BtnConfirm/Label").GetComponent<UILabel>();
            LabelConfirm.text = QLanguage.GetLangCustom("SKILL_Confirm");
            var LabelCancel = up1.Find("Btn1/BtnCancel/Label").GetComponent<UILabel>();
            LabelCancel.text = QLanguage.GetLangCustom("Common_Cancel");
            var BtnLabel = m_BtnSkillUpgrade.Find("Label").GetComponent<UILabel>();
            BtnLabel.text = QLanguage.GetLangWithSpace("SKILL_Understand", 1);
            var CurrentStateLabel = information.Find("State").GetComponent<UILabel>();
            CurrentStateLabel.text = QLanguage.GetLangCustom("SKILL_CurrentState");
            var PromotionTipsLabel = information.Find("Attack").GetComponent<UILabel>();
            PromotionTipsLabel.text = QLanguage.GetLangCustom("SKILL_PromotionTips");
            var levelLabel = information.Find("title/jingjie").GetComponent<UILabel>();
            levelLabel.text = QLanguage.GetLangCustom("SKILL_Level");
            var battleLabel1 = m_talentContent1.Find("Up/Lbg/Label").GetComponent<UILabel>();
            battleLabel1.text = QLanguage.GetLangCustom("SKILL_Battle");
            var learnedLabel = m_talentContent1.Find("Down/Content0/Label").GetComponent<UILabel>();
            learnedLabel.text = QLanguage.GetLangCustom("Skill_Equip_ActiveSkill");
            var studiedLabel = m_talentContent1.Find("Down/Content1/Label").GetComponent<UILabel>();
            studiedLabel.text = QLanguage.GetLangCustom("Skill_Equip_PassiveSkill");
            var btnChangeLabel = up1.Find("BtnChange/Label").GetComponent<UILabel>();
            btnChangeLabel.text = QLanguage.GetLangCustom("SKILL_Battle");
            var btnChangeTalentLabel = up1.Find("BtnChangeTalent/Label").GetComponent<UILabel>();
            btnChangeTalentLabel.text = QLanguage.GetLangCustom("SKILL_ChangeTalent");

            // The clone is reparented beside the original with the same local position and scale
            // so it overlays it; only one of the two is visible at a time.
            m_talentContent2 = (Instantiate(m_talentContent1.gameObject) as GameObject).transform;
            m_talentContent2.parent = m_talentContent1.parent;
            m_talentContent2.localPosition = m_talentContent1.localPosition;
            m_talentContent2.localScale = m_talentContent1.localScale;

            // Each tab toggle hides the other tab's panel when it turns on, so tab 0 hides the
            // clone and tab 1 hides the original.
            m_TabToggles[(int)TALENT_INDEX_1].GetComponent<UIToggledObjects>().deactivate[0] = m_talentContent2.gameObject;
            m_TabToggles[(int)TALENT_INDEX_2].GetComponent<UIToggledObjects>().deactivate[0] = m_talentContent1.gameObject;

            // Records each panel's three containers in slot + 3 * tab order; the clone's paths
            // match because it copies the whole hierarchy.
            m_transArray[0 + (int)TALENT_INDEX_1 * 3] = m_talentContent1.Find("Up/IconGroup");
            m_transArray[1 + (int)TALENT_INDEX_1 * 3] = m_talentContent1.Find("Down/Content0/List/Grid");
            m_transArray[2 + (int)TALENT_INDEX_1 * 3] = m_talentContent1.Find("Down/Content1/List/Grid");

            m_transArray[0 + (int)TALENT_INDEX_2 * 3] = m_talentContent2.Find("Up/IconGroup");
            m_transArray[1 + (int)TALENT_INDEX_2 * 3] = m_talentContent2.Find("Down/Content0/List/Grid");
            m_transArray[2 + (int)TALENT_INDEX_2 * 3] = m_talentContent2.Find("Down/Content1/List/Grid");
        }

       

        /// <summary>
        /// InitSkillInfo runs first so both panels have rows and slots before the toggle below is
        /// set; setting its value fires onChange and so OnChange_Tab.
        /// </summary>
        protected override void PostInit()
        {
            InitSkillInfo();

            m_TabToggles[data.m_CurrentTalentIndex].value = true;
            data.CheckHasNewSkillRemind();
        }

        protected override void DoDestroy()
        {
            
        }

        /// <summary>
        /// Each registration here is undone in UnregisterEvent with the same handler, so the two
        /// lists must be kept in step.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_CHANGE, ChangeTalentType_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_LEVELUP, UpdataSkillInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_ACTIVE, ActiveSkillInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_UPGRADE_COUNT, UpdataSkillNodeInfo_Handeler);
            QEventCenter.Instance.RegisterEvent(QEventType.SKILL_BAG_DATA_UPDATE, OnBagDataChangeHandler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_SKILL_REMIND, OnSkillRemind_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_CHANGE, ChangeTalentType_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_LEVELUP, UpdataSkillInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_ACTIVE, ActiveSkillInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_UPGRADE_COUNT, UpdataSkillNodeInfo_Handeler);
            QEventCenter.Instance.UnregisterEvent(QEventType.SKILL_BAG_DATA_UPDATE, OnBagDataChangeHandler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_SKILL_REMIND, OnSkillRemind_Handler);
        }

        /// <summary>
        /// Each time the window is woken it rechecks whether the next skill node can open and shows
        /// the "New" marker to match.
        /// </summary>
        protected override void DoAwakeUI()
        {
            data.CheckCanOpenNextNode();
            m_New.gameObject.SetActive(data.m_CanOpenNextNode);
        }
			
        /// <summary>
        /// Fills both tabs, shows the change buttons for whichever talent is active, and writes the
        /// skill node level and its HP rate as a percentage, e.g. an HpRate of 0.15 shows as "15%".
        /// </summary>
        private void InitSkillInfo()
        {
            InitTalentSkillList((int)TALENT_INDEX_1);
            InitTalentSkillList((int)TALENT_INDEX_2);

            UpdataTalentInfo(m_talentContent1, data.SkillInfo.talent_type==ProtoBuf.TalentType.TALENT1);
            UpdataTalentInfo(m_talentContent2, data.SkillInfo.talent_type == ProtoBuf.TalentType.TALENT2);
            
            skillNodeLabel.text = QLanguage.GetLangCustom("Common_Level_Backup") + data.SkillInfo.learned_skill_node_id;
            SkillNodeCfg cfg = CfgManager.GetConfigById<SkillNodeCfg>(data.SkillInfo.learned_skill_node_id);
			skillNodeAttackLabel.text = cfg.HpRate * 100 + "%";

            // At the final node the upgrade button is disabled; nothing in this class enables it
            // again.
            if (data.IsFinalNode())
            {
                QCommon.SetBtnEnabled(m_BtnSkillUpgrade, false);
            }
        }

        //初始化技能面板
        private void InitTalentSkillList(int index)
        {
            // For tab index the active grid is at 1 + 3 * index and the passive grid at 2 + 3 *
            // index; skillListInfo[index][1] and [2] hold the matching skill sets, so list key and
            // container slot agree.
            UIGrid gridBuffed = m_transArray[1 + TRANSCOUNT / 2 * index].GetComponent<UIGrid>();
            UIGrid gridUnBuffed = m_transArray[2 + TRANSCOUNT / 2 * index].GetComponent<UIGrid>();

            InitList(gridBuffed, data.skillListInfo[index][1], index);
            InitList(gridUnBuffed, data.skillListInfo[index][2], index);

            Transform up = m_transArray[0 + TRANSCOUNT / 2 * index];
            // The slot row is filled after the grids, from this tab's stored front skill list.
            var equippedSkillList = data.GetFrontSkillList(index);
			InitActiveSkillList (up, equippedSkillList);
        }

        /// <summary>
        /// Asks for confirmation before switching talents; the first button has no callback and the
        /// second calls OnClick_ConfirmChangeTalent.
        /// </summary>
        void OnClick_ChangeTalent(GameObject obj)
        {
			string tips = QLanguage.GetLangCustom ("PASSSKILLUNEQUIP");
			List<string> buttonNames=new List<string>(){ QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK")};
            List<QCommonPopupUIController.Callback> callbackList = new List<QCommonPopupUIController.Callback>() { null, new QCommonPopupUIController.Callback(OnClick_ConfirmChangeTalent) };
            QCommon.CreateCommonPopup(tips, buttonNames, callbackList);
        }

        private void OnClick_ConfirmChangeTalent()
        {
            // Requests the other talent: 2 when TALENT1 is active, otherwise 1.
            int talentType = 0;
            if (data.SkillInfo.talent_type == ProtoBuf.TalentType.TALENT1)
            {
                talentType = 2;
            }
            else
            {
                talentType = 1;
            }
            data.RequestChangeTalentType(talentType);
        }


        /// <summary>
        /// After a talent switch, swaps which panel shows BtnChange and which shows
        /// BtnChangeTalent, and hides the confirm and cancel buttons of both panels.
        /// </summary>
        private void ChangeTalentType_Handler(object obj)
        {
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("SKILLCHANGETALENTSUCCESS"), 3, 1);
            UpdataTalentInfo(m_talentContent1, data.SkillInfo.talent_type == ProtoBuf.TalentType.TALENT1);
            UpdataTalentInfo(m_talentContent2, data.SkillInfo.talent_type == ProtoBuf.TalentType.TALENT2);
        }

        private void OnClick_BtnUpgrade(GameObject obj)
        {
	   
			// The upgrade window will not open while an equip edit is pending, so the edit has to
			// be confirmed or cancelled first.
			if( isChangeSkill )
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("CommitSkillEquip"), 3, 1);
				return;
			}
            QUIManager.Instance.CreateUI("UI_SkillUpgrade");
            QNewbieGuideData.Instance.InformEvent("ET_UI_SkillEquip_UE_002");

        }

        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_SkillEquip");
        }




        /// <summary>
        /// Called with the tab being left, before ActiveTabId changes, so OnClick_BtnSkillCancel
        /// still sees the old tab and discards its pending edit; the panel's buttons are then set
        /// by whether this tab is the active talent.
        /// </summary>
        void UpdateTalent(int talentType)
        {
            OnClick_BtnSkillCancel(null);

            Transform talentContent = m_talentContent1;

            if (talentType == (int)TALENT_INDEX_2)
            {
                talentContent = m_talentContent2;
            }

            Transform rbg = talentContent.Find("Up/Rbg");
            Transform btnChangeTalent = rbg.Find("BtnChangeTalent");
            Transform btnChange = rbg.Find("BtnChange");
            Transform transBtn = rbg.Find("Btn1");
            // The tab index is compared with the talent enum value minus one, so a talent whose
            // enum value is 1 matches tab 0.
            bool isActiveTalent = talentType == (int)data.SkillInfo.talent_type - 1;
            transBtn.gameObject.SetActive(false);
            btnChangeTalent.gameObject.SetActive(!isActiveTalent);
			btnChange.gameObject.SetActive (isActiveTalent);
        }

        /// <summary>
        /// Sets one panel's buttons by whether its talent is active and wires their clicks.
        /// Assigning onClick replaces any earlier handler, so repeated calls from
        /// ChangeTalentType_Handler do not stack handlers.
        /// </summary>
        void UpdataTalentInfo(Transform talentTrans, bool isActiveTalent)
        {
            Transform rbg = talentTrans.Find("Up/Rbg");
            Transform btnChangeTalent = rbg.Find("BtnChangeTalent");
            Transform btnChange = rbg.Find("BtnChange");
            Transform transBtn = rbg.Find("Btn1");
            Transform btnConfirm = transBtn.Find("BtnConfirm");
            Transform btnCancel = transBtn.Find("BtnCancel");
            transBtn.gameObject.SetActive(false);
            btnChangeTalent.gameObject.SetActive(!isActiveTalent);
            btnChange.gameObject.SetActive(isActiveTalent);

            UIEventListener.Get(btnChangeTalent.gameObject).onClick = OnClick_ChangeTalent;
            UIEventListener.Get(btnChange.gameObject).onClick = OnStartChangeSkill;
            UIEventListener.Get(btnConfirm.gameObject).onClick = OnClick_BtnConfirmChange;
            UIEventListener.Get(btnCancel.gameObject).onClick = OnClick_BtnSkillCancel;
        }

        /// <summary>
        /// onChange fires for the toggle turning off as well as the one turning on; only the latter
        /// does work. The leaving tab is reset first, then ActiveTabId is taken from the trailing
        /// digits of the selected toggle's name, for example "Tab_1" gives 1.
        /// </summary>
        void OnChange_Tab()
        {
            if (UIToggle.current.value)
            {
                UpdateTalent(ActiveTabId);
				ActiveTabId =QCommon.GetIntFromStringEnding(UIToggle.GetActiveToggle(TAB_GROUP).gameObject.name);
            }
        }

        /// <summary>
        /// Leaves edit mode for ActiveTabId: stops the shaking, drops the pending list, restores
        /// the change button, rebuilds the slot row from stored data and re-renders each visible
        /// active row so Eq marks match what is stored. UpdateTalent also calls it with a null
        /// object.
        /// </summary>
        private void OnClick_BtnSkillCancel(GameObject obj)
        {
			isChangeSkill = false;
			// Shaking is stopped before the slot row is rebuilt, so it acts on the icons that were
			// being edited.
			OnStartShake (isChangeSkill);
			preActiveSkillList.Clear ();

            Transform talentContent = m_talentContent1;
            if (ActiveTabId == (int)TALENT_INDEX_2)
            {
                talentContent = m_talentContent2;
            }
			Transform btnChangeTalent = talentContent.Find("Up/Rbg/BtnChangeTalent");
			Transform btnChange = talentContent.Find("Up/Rbg/BtnChange");
            Transform transBtn = talentContent.Find("Up/Rbg/Btn1");
            transBtn.gameObject.SetActive(false);
            btnChangeTalent.gameObject.SetActive(false);
            btnChange.gameObject.SetActive(true);

            var skillList = data.GetFrontSkillList(ActiveTabId);
            InitActiveSkillList(m_transArray[0 + ActiveTabId * TRANSCOUNT / 2], skillList);

            var transBuff = m_transArray[1 + ActiveTabId * TRANSCOUNT / 2];
            for(int i=0;i< transBuff.childCount; i++ )
            {
                var trans = transBuff.GetChild(i);
                if(trans.gameObject.activeSelf)
                {
                    int skillId = QCommon.GetIntFromStringEnding(trans.name);
                    QSkillData.QSkillInfoStruct structInfo = data.GetSkillInfoStruct(skillId);
                    SetSkillInfoData(trans, structInfo, ActiveTabId);
                }
            }
        }

		void OnClick_BtnConfirmChange(GameObject obj)
		{
			ConfirmChange ();
		}

        /// <summary>
        /// Sends the pending list for the edited tab and the stored list for the other tab, so one
        /// request carries both tabs. The slots are not rebuilt here; they already show the pending
        /// state.
        /// </summary>
        void ConfirmChange()
        {
            if (ActiveTabId == TALENT_INDEX_1)
            {
                data.RequestChangeActiveSkill(preActiveSkillList, data.GetFrontSkillList(TALENT_INDEX_2));
            }
            else
            {
                data.RequestChangeActiveSkill(data.GetFrontSkillList(TALENT_INDEX_1), preActiveSkillList);
            }
            isChangeSkill = false;
            OnStartShake(isChangeSkill);
            Transform talentContent = m_talentContent1;
            if (ActiveTabId == 1)
            {
                talentContent = m_talentContent2;
            }
            Transform btnChangeTalent = talentContent.Find("Up/Rbg/BtnChangeTalent");
            Transform btnChange = talentContent.Find("Up/Rbg/BtnChange");
            Transform transBtn = talentContent.Find("Up/Rbg/Btn1");
            transBtn.gameObject.SetActive(false);
            btnChangeTalent.gameObject.SetActive(false);
            btnChange.gameObject.SetActive(true);
        }

		/// <summary>
		/// Enters edit mode on the current tab: shows confirm and cancel, hides the other two
		/// buttons, seeds the pending list from the stored equipped skills and starts the icon
		/// shake.
		/// </summary>
		void OnStartChangeSkill(GameObject obj)
		{
			isChangeSkill = true;
			Transform talentContent = m_talentContent1;
			if (ActiveTabId == 1) {
				talentContent = m_talentContent2;
			}
			Transform btnChangeTalent = talentContent.Find ("Up/Rbg/BtnChangeTalent");
			Transform btnChange = talentContent.Find ("Up/Rbg/BtnChange");
			Transform transBtn = talentContent.Find ("Up/Rbg/Btn1");
			transBtn.gameObject.SetActive (true);
			btnChangeTalent.gameObject.SetActive (false);
			btnChange.gameObject.SetActive (false);
			preActiveSkillList = data.GetFrontSkillList(ActiveTabId);
			OnStartShake (isChangeSkill);
		}

        /// <summary>
        /// The level-up button sits inside a row, so the skill id comes from the parent's name.
        /// Active skills open the level-up window and others the unlock window, each given the id.
        /// </summary>
        void OnClick_BtnLevelUp(GameObject obj)
        {
			if(isChangeSkill)
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("CommitSkillEquip"), 3, 1);
				return;
			}
            int skillId = QCommon.GetIntFromStringEnding(obj.transform.parent.name);
            QSkillData.QSkillStruct structInfo = data.GetSkillStruct(skillId);
            if (structInfo.isActive)
            {
                QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_SkillLevelUp") as QUIManager.UI_Instance;
                QSkillLevelUpUIController skillLevelUpController = ui.objRoot.GetComponent<QSkillLevelUpUIController>();
                skillLevelUpController.skillId = skillId;
            }
            else
            {
                QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_SkillUnLock") as QUIManager.UI_Instance;
                QSkillUnLockUIController skillUnLockController = ui.objRoot.GetComponent<QSkillUnLockUIController>();
                skillUnLockController.skillId = skillId;
            }
            QNewbieGuideData.Instance.InformEvent("ET_UI_SkillEquip_UE_001");

        }


        /// <summary>
        /// Shakes or stops the current tab's filled slots, judged by an enabled sprite, and every
        /// active-grid row whose skill is active. Row names go through int.Parse here, so they must
        /// be plain skill ids.
        /// </summary>
        void OnStartShake(bool isShake)
        {
            Transform up = m_transArray[0 + ActiveTabId * TRANSCOUNT / 2];
            for (int i = 0; i < up.childCount; i++)
            {
                Transform upTrans = up.GetChild(i);
                if (upTrans.GetComponent<UISprite>().enabled)
                {
                    ShakeSkillIcon(upTrans, isShake);

                }
            }

            Transform buff = m_transArray[1 + TRANSCOUNT / 2 * ActiveTabId];
            for (int i = 0; i < buff.childCount; i++)
            {
                Transform buffTrans = buff.GetChild(i);
                if(data.GetSkillStruct(int.Parse(buffTrans.name)).isActive)
                {
                    ShakeSkillIcon(buffTrans.Find("icon"), isShake);

                }
            }
        }

        /// <summary>
        /// Starting resets the rotation tween and plays it from the beginning; stopping disables it
        /// and resets the rotation so the icon does not stay tilted.
        /// </summary>
        void ShakeSkillIcon(Transform icon, bool isShake)
        {
            if (isShake)
            {
                TweenRotation tween = icon.GetComponent<TweenRotation>();
                tween.ResetToBeginning();
                tween.enabled = true;
                tween.PlayForward();
            }
            else
            {
                var tween = icon.GetComponent<TweenRotation>();
                tween.enabled = false;
	
                icon.localRotation = Quaternion.identity;
            }
        }

        /// <summary>
        /// In edit mode a slot click empties that slot: sprite and collider are disabled so
        /// GetSkillEquipPos can reuse it, it is renamed "-1", the skill leaves the pending list and
        /// the Eq mark on its active-grid row is hidden. Outside edit mode it opens skill tips for
        /// that id.
        /// </summary>
        void OnClick_BtnDownEquip(GameObject obj)
        {
            int skillId = QCommon.GetIntFromStringEnding(obj.transform.name);
            if (isChangeSkill)
            {
                UISprite sprite = obj.transform.GetComponent<UISprite>();
                sprite.enabled = false;
                BoxCollider boxCollider = obj.transform.GetComponent<BoxCollider>();
                boxCollider.enabled = false;
                obj.transform.name = "-1";
                preActiveSkillList.Remove(skillId);
                ShakeSkillIcon(obj.transform, false);
                var transBuff = m_transArray[1 + ActiveTabId * TRANSCOUNT / 2];
                Transform trans = transBuff.Find(skillId.ToString());
                Transform eq = trans.Find("icon/Eq");
                eq.gameObject.SetActive(false);
            }
            else
            {
                QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_SkillTips") as QUIManager.UI_Instance;
                QSkillTipsUIController controller = ui.objRoot.GetComponent<QSkillTipsUIController>();
                controller.SetParam(skillId);
            }

        }


        /// <summary>
        /// Outside edit mode a row click opens skill tips. In edit mode passive-type skills (Type
        /// 2) are refused, then an active skill that is not already pending is added if fewer than
        /// five are pending and a free slot exists.
        /// </summary>
        void OnClick_BtnSkill(GameObject obj)
        {
			int skillId = QCommon.GetIntFromStringEnding (obj.transform.name);
			if (isChangeSkill) {
				SkillLvUpCfg levelCfg = CfgManager.GetConfigById<SkillLvUpCfg> (skillId);
				if (levelCfg.Type == 2) {
					QCommon.CreateAutoTips (QLanguage.GetLangCustom ("PASSSKILLUNEQUIP"), 3, 1);
					return;
				}

				var skillListInfo = data.skillListInfo [ActiveTabId] [1];
				// The active list is keyed by the skill id without its last digit, which
				// SetSkillInfoData reads as the level; e.g. id 2013 is looked up under 201.
				QSkillData.QSkillStruct structInfo = skillListInfo [skillId / 10];

				if (structInfo.isActive) {
					if (preActiveSkillList.Contains (skillId)) {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom ("SKILL_HAS_EQUIP"), 3, 1);
					} else {
						if (preActiveSkillList.Count >= MAX_EQUIPPED_ACTIVE_SKILL_NUM) {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom ("SKILL_EQUIP_MAX"), 3, 1);
						} else {
							preActiveSkillList.Add (skillId);

							// Takes the first slot with a disabled sprite; the new pick starts
							// shaking at once to match the other edited icons.
							Transform childTrans = GetSkillEquipPos (-1);
							if (childTrans != null) {
								ShakeSkillIcon (childTrans, true);
								SkillGoFront (skillId, childTrans, -1);
							} else {
                                QCommon.CreateAutoTips(QLanguage.GetLangCustom ("SKILL_EQUIP_MAX"), 3, 1);
							}
						}
					}
				} else {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom ("SKILL_EQUIP_ACTIVE"), 3, 1);
				}
			} else {
				QUIManager.Instance.CreateSkillTipsUI (skillId);
			}
        }

        /// <summary>
        /// Equips a newly activated skill into the first free slot of each tab its config allows,
        /// skipping passive-type skills (Type 2). A Talent of 0 allows both tabs, otherwise only
        /// tab Talent - 1, e.g. Talent 2 means tab 1 only. A tab with no free slot is left as it
        /// is.
        /// </summary>
        void OnSkillGoFront_Handler(int skillId)
        {
            SkillLvUpCfg levelCfg = CfgManager.GetConfigById<SkillLvUpCfg>(skillId);
            if (levelCfg.Type == 2)
            {
                return;
            }

            for (int i = 0; i < TAB_NUM; i++)
            {
				if (levelCfg.Talent == 0 || 						//天赋槽为0代表两个天赋槽都能学
					((levelCfg.Talent != 0) && (i == levelCfg.Talent - 1)) )
				{
					Transform childTrans = GetSkillEquipPos(i);
					if (childTrans != null)
					{
						SkillGoFront(skillId, childTrans, i);
					}
				}
            }
        }

        /// <summary>
        /// Shows the skill in the given slot and marks its row in that tab's active grid as
        /// equipped; a negative tabIndex means the current tab. The row must exist under the skill
        /// id name.
        /// </summary>
        void SkillGoFront(int skillId, Transform childTrans, int tabIndex = -1) // tabIndex 指定技能槽
        {
            if (tabIndex < 0)
                tabIndex = ActiveTabId;

            SetEquipSkillInfo(childTrans, data.GetSkillInfoStruct(skillId));
            var transBuff = m_transArray[1 + tabIndex * TRANSCOUNT / 2];
            Transform trans = transBuff.Find(skillId.ToString());
            Transform eq = trans.Find("icon/Eq");
            eq.gameObject.SetActive(true);
        }

        /// <summary>
        /// After the skill node changes, re-renders every visible row in both grids of both tabs,
        /// refreshes the icons of the first n slots from each tab's stored list, and rewrites the
        /// node level and HP rate labels as InitSkillInfo does.
        /// </summary>
        void UpdataSkillNodeInfo_Handeler(object obj)
        {
            for (int i = 0; i < TAB_NUM; i++)
            {
                Transform buff = m_transArray[1 + TRANSCOUNT / 2 * i];
                for (int j = 0; j < buff.childCount; j++)
                {
                    Transform childTrans = buff.GetChild(j);
                    if (childTrans.gameObject.activeSelf)
                    {
                        int skillId = QCommon.GetIntFromStringEnding(childTrans.name);
                        QSkillData.QSkillInfoStruct structInfo = data.GetSkillInfoStruct(skillId);
                        SetSkillInfoData(childTrans, structInfo, i);
                    }
                }
                Transform unBuff = m_transArray[2 + TRANSCOUNT / 2 * i];
                for (int j = 0; j < unBuff.childCount; j++)
                {
                    Transform childTrans = unBuff.GetChild(j);
                    if (childTrans.gameObject.activeSelf)
                    {
                        int skillId = QCommon.GetIntFromStringEnding(childTrans.name);
                        QSkillData.QSkillInfoStruct structInfo = data.GetSkillInfoStruct(skillId);
                        SetSkillInfoData(childTrans, structInfo, i);
                    }
                }

                var up = m_transArray[TRANSCOUNT / 2 * i];
                var equipList = data.GetFrontSkillList(i);
                // Slot j shows equipList[j], so the stored list order is the slot order.
                for (int j = 0; j < equipList.Count; j++)
                {
                    Transform childTrans = up.GetChild(j);
                    if (childTrans.gameObject.activeSelf)
                    {
                        int skillId = equipList[j];
                        QSkillData.QSkillInfoStruct structInfo = data.GetSkillInfoStruct(skillId);
                        SetEquipSkillInfo(childTrans, structInfo);
                    }
                }
            }
            skillNodeLabel.text = QLanguage.GetLangCustom("Common_Level_Backup") + data.SkillInfo.learned_skill_node_id;
            SkillNodeCfg cfg = CfgManager.GetConfigById<SkillNodeCfg>(data.SkillInfo.learned_skill_node_id);
			skillNodeAttackLabel.text = cfg.HpRate * 100 + "%";

            if (data.IsFinalNode())
            {
                QCommon.SetBtnEnabled(m_BtnSkillUpgrade, false);
            }
        }

        //展示战斗技能 index=【0，1，2，3，4】
        void InitActiveSkillList(Transform trans, List<int> skillList)
        {
            // Every slot is first cleared, with sprite hidden and collider off so it takes no
            // clicks, and given the unequip handler; slots are then filled in list order. Each
            // list entry needs a slot child at the same index.
            for (int i = 0; i < trans.childCount; i++)
            {
				UISprite sprite = trans.GetChild(i).GetComponent<UISprite>();
                sprite.enabled = false;
                BoxCollider boxCollider = trans.GetChild(i).GetComponent<BoxCollider>();
                boxCollider.enabled = false;
                UIEventListener.Get(sprite.gameObject).onClick = OnClick_BtnDownEquip;
            }

            for (int i=0; i<skillList.Count; i++)
            {
                int skillId = skillList[i];
                QSkillData.QSkillInfoStruct structInfo = data.GetSkillInfoStruct(skillId);
                SetEquipSkillInfo(trans.GetChild(i), structInfo);
            }
           
        }

        //初始化技能面板内的技能列表到面板
        void InitList(UIGrid grid, SortedList<int, QSkillData.QSkillStruct> _dict, int talentType)
        {
            // One row per skill in the order GetSortList returns; SetSkillInfoData sets each row's
            // name and look. A click on the row opens tips or equips, and its Btn child levels up.
            List<QSkillData.QSkillStruct> sortedList = data.GetSortList(_dict);
            for (int i=0; i<sortedList.Count; i++)
            {
				QSkillData.QSkillStruct skillStruct = sortedList [i]; 

                Transform childTrans = (Instantiate(m_listItemPrefab.gameObject) as GameObject).transform;
                childTrans.parent = grid.transform;
                childTrans.localPosition = Vector3.zero;
                childTrans.localScale = Vector3.one;
                childTrans.localRotation = Quaternion.identity;
                childTrans.gameObject.SetActive(true);

                QSkillData.QSkillInfoStruct structInfo = data.GetSkillInfoStruct(skillStruct.cfgId);

                SetSkillInfoData(childTrans, structInfo, talentType);
                Transform btn = childTrans.Find("Btn");
                UIEventListener.Get(btn.gameObject).onClick = OnClick_BtnLevelUp;
                UIEventListener.Get(childTrans.gameObject).onClick = OnClick_BtnSkill;
                UIDragScrollView scrollView = childTrans.GetComponent<UIDragScrollView>();
                // Rows pass drags to the scroll view on the grid's parent, so the list scrolls
                // when dragged on a row.
                scrollView.scrollView = grid.transform.parent.GetComponent<UIScrollView>();
            }
            // repositionNow asks the grid to lay out the new rows.
            grid.repositionNow = true;
        }

        /// <summary>
        /// obj carries the activated skill id. Its Type picks the container slot in m_transArray (1
        /// active grid, 2 passive grid); each tab's row with that name is re-rendered, then the
        /// skill is auto-equipped.
        /// </summary>
        private void ActiveSkillInfo_Handler(object obj)
        {
            //Toast
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("SKILLACTIVESUCCESS"), 3, 1);

            int skillId = (int)obj;
            SkillLvUpCfg levelCfg = CfgManager.GetConfigById<SkillLvUpCfg>(skillId);
            QSkillData.QSkillInfoStruct structInfo = data.GetSkillInfoStruct(skillId);

            for (int i = 0; i < TAB_NUM; i++)
            {
                Transform trans = m_transArray[levelCfg.Type + TRANSCOUNT / 2 * i];
                Transform childTrans = trans.Find(skillId.ToString());
                if (childTrans != null)
                {
                    SetSkillInfoData(childTrans, structInfo, i);
                }
            }

            OnSkillGoFront_Handler(skillId);
        }

        /// <summary>
        /// obj is the id before the level-up. Rows and slots are still named by it, so they are
        /// found by it and re-rendered with NextSkillId's data, which renames them; if NextSkillId
        /// is 2014, the row named 2013 becomes 2014.
        /// </summary>
        private void UpdataSkillInfo_Handler(object obj)
        {
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("SKILLLEVELUPSUCCESS"), 3, 1);
            int lastSkillId = (int)obj;
            SkillLvUpCfg levelCfg = CfgManager.GetConfigById<SkillLvUpCfg>(lastSkillId);
            QSkillData.QSkillInfoStruct structInfo = data.GetSkillInfoStruct(levelCfg.NextSkillId);

            for (int i=0; i<TAB_NUM; i++)
            {
                Transform trans = m_transArray[levelCfg.Type + TRANSCOUNT / 2 * i];
                Transform childTrans = trans.Find(lastSkillId.ToString());
                if (childTrans != null)
                {
                    SetSkillInfoData(childTrans, structInfo,i);
                }
                Transform equipTrans = m_transArray[0 + TRANSCOUNT / 2 * i];
                Transform equipChildTrans = equipTrans.Find(lastSkillId.ToString());
                if (equipChildTrans != null)
                {
                    SetEquipSkillInfo(equipChildTrans, structInfo);
                }
            }
        }
			
		/// <summary>
		/// Returns the tab's first slot whose sprite is disabled, meaning empty, or null when every
		/// slot is filled. A negative index means the current tab.
		/// </summary>
		Transform GetSkillEquipPos(int tabIndex = -1)
		{
			if(tabIndex < 0)//指定技能装备界面
				tabIndex = ActiveTabId;

			Transform up = m_transArray[0 + tabIndex * TRANSCOUNT / 2];
			for (int i = 0; i < up.childCount; i++) 
			{
				Transform trans = up.GetChild (i);
				UISprite spr  = trans.GetComponent<UISprite> ();
				if (spr.enabled == false) {
					return   trans;
				}
			}
			return null;
		}

        //主动技能装备面板内的技能信息
        void SetEquipSkillInfo(Transform skillInfoTrans, QSkillData.QSkillInfoStruct structInfo)
        {

            // Turns the slot on, with the collider enabled so clicks reach OnClick_BtnDownEquip,
            // sets its icon and names it by the skill id, which later lookups by Find and by name
            // parsing depend on.
            UISprite sprite = skillInfoTrans.GetComponent<UISprite>();
			sprite.enabled = true;
			BoxCollider boxCollider = skillInfoTrans.GetComponent<BoxCollider>();
			boxCollider.enabled = true;
          
            QSkillData.QSkillInfoStruct info = data.GetSkillInfoStruct(structInfo.id);
            sprite.spriteName = info.icon_sprite_name;
            skillInfoTrans.name = structInfo.id.ToString();
        }

        //刷新技能面板内的技能信息
        void SetSkillInfoData(Transform skillInfoTrans, QSkillData.QSkillInfoStruct structInfo, int talentType)
        {
            // The row is renamed to the skill id first, since every later lookup finds rows by
            // this name.
            skillInfoTrans.name = structInfo.id.ToString();
            UISprite sprite = skillInfoTrans.Find("icon").GetComponent<UISprite>();
            sprite.spriteName = structInfo.icon_sprite_name;
            UILabel nameLabel = sprite.transform.Find("Level").GetComponent<UILabel>();
            //截取技能等级  技能等级（1-5）
            string strSkillId = structInfo.id.ToString();
            // The level is the id's last decimal digit, e.g. id 2013 gives level 3.
            int skillLevel = int.Parse(strSkillId.Substring(strSkillId.Length - 1));
            nameLabel.text = QLanguage.GetLangCustom("Common_Level_Backup") + skillLevel;

            QSkillData.QSkillStruct skillStruct = data.GetSkillStruct(structInfo.id);
            // Eq shows whether this tab's stored equipment holds the skill, ignoring any pending
            // edit; LevelUp starts hidden and only CanUpgrade shows it.
            Transform eq = sprite.transform.Find("Eq");
            Transform levelUp = sprite.transform.Find("LevelUp");
            Transform btn = skillInfoTrans.Find("Btn");
            UILabel statusLabel = skillInfoTrans.Find("Info").GetComponent<UILabel>();
            //根据技能栏位置判断技能是否装备
			if (data.IsSkillEquipment(structInfo.id, talentType))
            {
                eq.gameObject.SetActive(true);
            }
            else
            {
                eq.gameObject.SetActive(false);
            }
            levelUp.gameObject.SetActive(false);
            
            // Max hides the button and shows the max text; Locked hides it and shows the required
            // node number in place of "%1"; CanNotUpgrade and CanUpgrade show the button, and
            // CanUpgrade also shows the LevelUp marker. Any other status leaves button and label
            // as they were.
            QSkillData.StatusType type = data.GetSkillStatus(skillStruct);
            switch (type)
            {
                case QSkillData.StatusType.Max:
                    btn.gameObject.SetActive(false);
                    statusLabel.transform.gameObject.SetActive(true);
                    statusLabel.text = QLanguage.GetLangCustom("SKILL_INFO_MAX");
                    break;
                case QSkillData.StatusType.CanNotUpgrade:
                    btn.gameObject.SetActive(true);
                    statusLabel.transform.gameObject.SetActive(false);
                    break;
                case QSkillData.StatusType.Locked:
                    btn.gameObject.SetActive(false);
                    statusLabel.transform.gameObject.SetActive(true);
                    statusLabel.text = QLanguage.GetLangCustom("SKILL_INFO_SKILLNODE").Replace("%1",structInfo.needSkillNode.ToString());
                    break;
                case QSkillData.StatusType.CanUpgrade:
                    btn.gameObject.SetActive(true);
                    levelUp.gameObject.SetActive(true);
                    statusLabel.transform.gameObject.SetActive(false);
                    break;
            }
            
            UILabel label = btn.Find("Label").GetComponent<UILabel>();


            // Inactive skills get the study caption and a black icon tint, active ones the
            // level-up caption and white.
            if (skillStruct.isActive)
            {
                label.text = QLanguage.GetLangCustom("SKILLLEVELUP");
                sprite.color = Color.white;

            }
            else
            {
                label.text = QLanguage.GetLangCustom("Skill_Study");
                sprite.color = Color.black;
            }
        }

        /// <summary>
        /// Re-renders every visible row of both grids in both tabs; slot icons are left as they
        /// are.
        /// </summary>
        void OnBagDataChangeHandler(object param)
        {
            for (int i = 0; i < TAB_NUM; i++)
            {
                Transform buff = m_transArray[1 + TRANSCOUNT / 2 * i];

                for (int j = 0; j < buff.childCount; j++)
                {
                    Transform childTrans = buff.GetChild(j);
                    if (childTrans.gameObject.activeSelf)
                    {
                        int skillId = QCommon.GetIntFromStringEnding(childTrans.name);
                        QSkillData.QSkillInfoStruct structInfo = data.GetSkillInfoStruct(skillId);
                        SetSkillInfoData(childTrans, structInfo,i);
                    }
                }

                Transform unBuff = m_transArray[2 + TRANSCOUNT / 2 * i];

                for (int j = 0; j < unBuff.childCount; j++)
                {
                    Transform childTrans = unBuff.GetChild(j);
                    if (childTrans.gameObject.activeSelf)
                    {
                        int skillId = QCommon.GetIntFromStringEnding(childTrans.name);
                        QSkillData.QSkillInfoStruct structInfo = data.GetSkillInfoStruct(skillId);
                        SetSkillInfoData(childTrans, structInfo,i);
                    }
                }
            }
        }

        /// <summary>
        /// Hides both tab red points, then shows one or both by the remind index; any other value
        /// leaves both hidden.
        /// </summary>
        void OnSkillRemind_Handler(object param)
        {
            int talentIndex = (int)param;

            redRemind1.gameObject.SetActive(false);
            redRemind2.gameObject.SetActive(false);

            switch ((QSkillData.SkillRemindIndex)talentIndex)
            {
                case QSkillData.SkillRemindIndex.RemindIndex_1:
                    redRemind1.gameObject.SetActive(true);
                    break;
                case QSkillData.SkillRemindIndex.RemindIndex_2:
                    redRemind2.gameObject.SetActive(true);
                    break;
                case QSkillData.SkillRemindIndex.RemindIndex_Both:
                    redRemind1.gameObject.SetActive(true);
                    redRemind2.gameObject.SetActive(true);
                    break;
            }
        }
    }
}
