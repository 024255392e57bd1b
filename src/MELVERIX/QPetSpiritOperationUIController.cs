/*
 * Detail panel for one pet spirit. It shows the icon, quality border, binding mark, name,
 * preferred pet description, required quality level and potential, plus up to three property rows
 * and up to three activated skill icons. CreatePetSpiritOperationUi is the entry point: it creates
 * the UI, sets OperateEnable on its controller, then sends EVENT_PET_UPDATE_SPIRIT_INFO with the
 * spirit. The handler registered here receives that event, sets which buttons are visible and
 * fills the widgets. With OperateEnable false only a mask close button appears, making the panel
 * view-only. The action button unequips an equipped spirit or else opens the decompose panel, and
 * the upgrade button opens an upgrade UI.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    public class QPetSpiritOperationUIController : QBaseController
    {
        private Transform BtnClose;
        private Transform BtnUnequipOrDecompose;
        private UIImageButton BtnUpgrade;
        /// <summary>
        /// Rows Prop0 to Prop2; the row's own UILabel holds the property name and its Value child
        /// holds the amount.
        /// </summary>
        private Transform[] PropTrans = new Transform[3];
        private UILabel[] propLab = new UILabel[3];

        private Transform BtnMaskClose;

        private UISprite imgIcon;
        private UISprite imgBorder;
        private UILabel lblName;
        private UILabel lblDesc;
        private UILabel lblPotential;
        private UILabel lblRequiredLevel;

        /// <summary>
        /// Slots Skill_0 to Skill_2, filled in order up to the spirit's activate_index.
        /// </summary>
        private UISprite[] skills = new UISprite[3];

        private Transform bind;

        private PetSpiritDto m_PetSpiritDto;
        private PetSpiritCfg m_PetSpiritCfg;

        private QPetData data;

        /// <summary>
        /// Set by CreatePetSpiritOperationUi before the info event is sent; false hides the
        /// upgrade, unequip/decompose and close buttons and shows the mask close button instead.
        /// </summary>
        private bool OperateEnable = false;

        public QPetSpiritOperationUIController() { }

        protected override void PreInit()
        {
            data = QPetData.Instance;
            InitUI();
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_UPDATE_SPIRIT_INFO, UpdatePetSpiritInfo_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_UPDATE_SPIRIT_INFO, UpdatePetSpiritInfo_Handler);
        }

        private void InitUI()
        {
            Transform panel = this.transform.Find("Root/Panel");
            // BtnClose
            BtnClose = panel.Find("BtnClose");
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;
            // BtnMaskClose
            BtnMaskClose = panel.Find("BtnMaskClose");
            // The mask button shares the close handler and starts hidden; the info handler shows
            // it only when OperateEnable is false.
            UIEventListener.Get(BtnMaskClose.gameObject).onClick = OnClick_BtnClose;
            BtnMaskClose.gameObject.SetActive(false);
            // BtnUnequipOrDecompose
            BtnUnequipOrDecompose = panel.Find("BtnUnequip");
            UIEventListener.Get(BtnUnequipOrDecompose.gameObject).onClick = OnClick_BtnUnequipOrDecompose;
            // BtnUpgrade
            BtnUpgrade = panel.Find("BtnUpgrade").GetComponent<UIImageButton>();
            UIEventListener.Get(BtnUpgrade.gameObject).onClick = OnClick_BtnUpgrade;
            Transform info = panel.Find("Info");
            // Icon
            imgIcon = info.Find("Icon").GetComponent<UISprite>();
            imgBorder = imgIcon.transform.Find("Border").GetComponent<UISprite>();
            bind = imgIcon.transform.Find("Binding");
            // Name
            lblName = info.Find("Name").GetComponent<UILabel>();
            // Desc
            lblDesc = info.Find("Desc").GetComponent<UILabel>();
            // RequiredLevel
            lblRequiredLevel = info.Find("RequiredLevel/Count").GetComponent<UILabel>();
            Transform properties = panel.Find("Properties");
            // Potential
            lblPotential = properties.Find("Potential/Value").GetComponent<UILabel>();
            // Props
            for (int i = 0; i < PropTrans.Length; i++)
            {
                PropTrans[i] = properties.Find("Prop" + i);
                propLab[i] = PropTrans[i].GetComponent<UILabel>();
            }
            Transform skillInfo = panel.Find("Skill");
            // Skill
            for (int i = 0; i < skills.Length; i++)
            {
                skills[i] = skillInfo.Find("Skill_" + i).GetComponent<UISprite>();
            }

            UILabel lblPotentialName = properties.Find("Potential").GetComponent<UILabel>();
            lblPotentialName.text = QLanguage.GetLangCustom("Common_Potencial");
            // Default row labels; SetPropertyValue overwrites each shown row's text with that
            // property's own name.
            propLab[0].text = QLanguage.GetLangCustom("Common_Attack");
            propLab[1].text = QLanguage.GetLangCustom("Common_Defence");
            propLab[2].text = QLanguage.GetLangCustom("Common_Hp");
            UILabel lblPetSpiritName = info.Find("Label").GetComponent<UILabel>();
            lblPetSpiritName.text = QLanguage.GetLangCustom("Pet_Spirit");
            UILabel lblUpgrade = BtnUpgrade.transform.Find("Label").GetComponent<UILabel>();
            lblUpgrade.text = QLanguage.GetLangCustom("Common_PetSpiritUpgrade");
            UILabel lblUnequipOrDecompose = BtnUnequipOrDecompose.Find("Label").GetComponent<UILabel>();
            // Default text only; UpdatePetSpiritInfo switches it between Unequip and Decompose
            // following is_equipped.
            lblUnequipOrDecompose.text = QLanguage.GetLangCustom("Common_Unequip");
            UILabel lblNeedLv = info.Find("RequiredLevel").GetComponent<UILabel>();
            lblNeedLv.text = QLanguage.GetLangCustom("Pet_Spirit_NeedLv");
        }

        void UpdatePetSpiritInfo_Handler(object param)
        {
            m_PetSpiritDto = (PetSpiritDto)param;
            // Reads OperateEnable, which is why the creator must set the flag before sending the
            // event that reaches this handler.
            BtnUpgrade.gameObject.SetActive(OperateEnable);
            BtnUnequipOrDecompose.gameObject.SetActive(OperateEnable);
            BtnClose.gameObject.SetActive(OperateEnable);
            BtnMaskClose.gameObject.SetActive(!OperateEnable);
            UpdatePetSpiritInfo();
        }

        void UpdatePetSpiritInfo()
        {
            m_PetSpiritCfg = CfgManager.GetConfigById<PetSpiritCfg>(m_PetSpiritDto.cfg_id);
            QCommon.SetIconSprite(imgIcon, (int)m_PetSpiritCfg.Icon, "atlas_guardian_spirit_icon");
            QCommon.SetBorderSprite(imgBorder, m_PetSpiritCfg.Quality);

            bind.gameObject.SetActive(m_PetSpiritDto.bound);
            UILabel lblUnequipOrDecompose = BtnUnequipOrDecompose.Find("Label").GetComponent<UILabel>();
            // Same is_equipped test as OnClick_BtnUnequipOrDecompose, so the label always matches
            // what a click will do.
            if (m_PetSpiritDto.is_equipped)
            {
                lblUnequipOrDecompose.text = QLanguage.GetLangCustom("Common_Unequip");
            }
            else
            {
                lblUnequipOrDecompose.text = QLanguage.GetLangCustom("Common_Decompose");
            }

            lblName.text = QLanguage.GetLang(LangConfig.PETSPIRITDESC_NAME, m_PetSpiritCfg.PetSpiritDesc);
            lblName.color = QCommon.GetQualityColor(m_PetSpiritCfg.Quality);
            lblDesc.text = data.GetPetHobbyDesc(m_PetSpiritCfg.PreferPetType);
            lblRequiredLevel.text = m_PetSpiritCfg.RequireQualityLvl.ToString();
            lblPotential.text = m_PetSpiritDto.potential + "/" + m_PetSpiritCfg.MaxPotential;

            // All rows are hidden first so rows from a previous spirit vanish; properties then map
            // to rows by index, so GetPetSpiritProperties must return at most three entries.
            for (int i = 0; i < PropTrans.Length; i++)
            {
                PropTrans[i].gameObject.SetActive(false);
            }

            List<QPetData.PropertyInfoStruct> properties = data.GetPetSpiritProperties(m_PetSpiritDto);
            for (int i = 0; i < properties.Count; i++)
            {
                SetPropertyValue(properties[i], PropTrans[i]);
            }

            // Every slot is reset to an empty sprite in the skill atlas, so slots past
            // activate_index show nothing.
            for (int i = 0; i < skills.Length; i++)
            {
                skills[i].atlas = QUIManager.Instance.GetUIAtlas("atlas_skill_icon");
                skills[i].spriteName = string.Empty;
            }

            // activate_index is zero-based: a value of 1 fills slots 0 and 1. A skill id of 0 is
            // skipped and leaves its slot empty.
            for (int i = 0; i < (m_PetSpiritDto.activate_index + 1); i++)
            {
                int skill_id = m_PetSpiritDto.can_activate_skill_id[i];
                if (skill_id == 0)
                {
                    continue;
                }
                QSkillData.QSkillInfoStruct skill = QSkillData.Instance.GetSkillInfoStruct(skill_id);
                skills[i].atlas = QUIManager.Instance.GetUIAtlas(skill.atlas_name);
                skills[i].spriteName = skill.icon_sprite_name;
                // The click handler parses the trailing number of this name, e.g. Icon_1203 gives
                // skill id 1203.
                skills[i].transform.name = "Icon_" + skill_id;
                UIEventListener.Get(skills[i].gameObject).onClick = OnClickTips_BtnSkillTips;
            }

            // Upgrade is disabled once potential reaches or passes MaxPotential, e.g. 10/10.
            if (m_PetSpiritDto.potential >= m_PetSpiritCfg.MaxPotential)
            {
                BtnUpgrade.isEnabled = false;
            }
        }

        private void SetPropertyValue(QPetData.PropertyInfoStruct propertiesStruct, Transform trans)
        {
            trans.gameObject.SetActive(true);

            UILabel lblName = trans.GetComponent<UILabel>();
            lblName.text = QCommon.GetPropName(propertiesStruct.type);

            UILabel lblValue = trans.Find("Value").GetComponent<UILabel>();
            // Values get a leading plus sign, e.g. 25 shows as +25.
            lblValue.text = "+" + propertiesStruct.value;
        }

        void OnClick_BtnUnequipOrDecompose(GameObject obj)
        {
            // Closes this panel first. For an unequipped spirit, the decompose UI is created
            // before the event is sent, so its EVENT_PET_SPIRIT_DECOMPOSE handler can receive this
            // spirit.
            CloseCurrentUi();
            if (m_PetSpiritDto.is_equipped)
            {
                data.RequestUnequipSpirit(m_PetSpiritDto);
            }
            else
            {
                QUIManager.Instance.CreateUI("UI_PetSpiritDecompose");
                QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_SPIRIT_DECOMPOSE, m_PetSpiritDto);
            }
        }

        void OnClick_BtnUpgrade(GameObject obj)
        {
            QUIManager.Instance.CreateUI("UI_PetSpiritUpgrade");
        }

        void OnClickTips_BtnSkillTips(GameObject obj)
        {
            // Reads the skill id from the end of the icon name set in UpdatePetSpiritInfo.
            int skillID = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateSkillTipsUI(skillID);
        }

        void OnClick_BtnClose(GameObject obj)
        {
            CloseCurrentUi();
        }

        /// <summary>
        /// operate_enable defaults to true; pass false for a view-only panel.
        /// </summary>
        public static void CreatePetSpiritOperationUi(PetSpiritDto dto, bool operate_enable = true)
        {
            QUIManager.UI_Instance operationUi = QUIManager.Instance.CreateUI("UI_PetSpiritOperation");
            QPetSpiritOperationUIController controller = operationUi.objRoot.transform.GetComponent<QPetSpiritOperationUIController>();
            // The flag must be set before the event is sent, because the handler reads it when it
            // shows or hides the buttons.
            controller.OperateEnable = operate_enable;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_UPDATE_SPIRIT_INFO, dto);
        }

		private void CloseCurrentUi()
        {
            QUIManager.Instance.RemoveUIByName("UI_PetSpiritOperation");
        }
    }
}
