/*
 * A plain helper class that fills a shared spirit info block under a given Transform, in one of
 * two layouts chosen by QShareUIType. The constructor first finds the common widgets: icon,
 * potential, three property rows, description and three skill slots. It then finds the layout's
 * own widgets: for SPIRIT_EQUIP, a name header, an equipped mark and three buttons cloned from a
 * hidden prefab; for SPIRIT_UPGRADE, a result area that previews the next skill. UpdateSpiritInfo
 * draws either the spirit passed in or data.SelectedPetSpirit. In the equip layout it wires the
 * buttons to handlers on petSpiritUIController. Skill icons carry their skill id in their object
 * names, which the tip click handler reads back.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    public class QPetSpiritShareUI
    {
        private Transform LeftInfo;
        private UILabel LeftInfoTopName;
        private Transform LeftInfoTopEquipped;
        private UISprite LeftInfoIcon;
        private UISprite LeftInfoIconBorder;
        private Transform LeftInfoIconBinding;
        private UILabel LeftInfoPropsPotential;
        /// <summary>
        /// PROPS_NUM, SKILL_NUM and BTN_NUM size the widget arrays, and every loop over those
        /// arrays runs up to these counts.
        /// </summary>
        private const int PROPS_NUM = 3;
        private Transform[] LeftInfoPropArray = new Transform[PROPS_NUM];
        private UILabel[] LeftInfoPropValueArray = new UILabel[PROPS_NUM];
        private UILabel LeftInfoDescTitle;
        private UILabel LeftInfoDescContent;
        private const int SKILL_NUM = 3;
        private Transform[] LeftInfoSkillArray = new Transform[SKILL_NUM];
        private UISprite[] LeftInfoSkillIconArray = new UISprite[SKILL_NUM];
        private UILabel[] LeftInfoSkillDescArray = new UILabel[SKILL_NUM];
        /// <summary>
        /// Mask children are optional; each access checks for null before toggling one.
        /// </summary>
        private Transform[] LeftInfoSkillMaskArray = new Transform[SKILL_NUM];
        private Transform LeftInfoResultMax;
        private Transform LeftInfoResultInfo;
        private UISprite LeftInfoResultInfoIcon;
        private UILabel LeftInfoResultInfoName;
        private UILabel LeftInfoResultInfoValue;
        private const int BTN_NUM = 3;
        /// <summary>
        /// Filled only in the SPIRIT_EQUIP layout; HideAllBtn, SetBtnValue and SetBtnPos index into
        /// it, so they apply to that layout only.
        /// </summary>
        private Transform[] LeftInfoBtnArray = new Transform[BTN_NUM];
        private QPetData data;
        private QShareUIType shareUIType;
        /// <summary>
        /// Owner whose OnClick handlers the equip buttons call; the constructor defaults it to
        /// null, and only the SPIRIT_EQUIP path of UpdateSpiritInfo uses it.
        /// </summary>
        public QPetSpiritUIController petSpiritUIController;
        public QPetSpiritShareUI(Transform share_ui, QShareUIType type,  QPetSpiritUIController _petSpiritUIController = null)
        {
            data = QPetData.Instance;
            LeftInfo = share_ui;
            shareUIType = type;
            petSpiritUIController = _petSpiritUIController;
            InitUI();
        }

        private void InitUI()
        {
            // Icon
            Transform icon = LeftInfo.Find("Icon");
            LeftInfoIcon = icon.GetComponent<UISprite>();
            LeftInfoIconBorder = icon.Find("Border").GetComponent<UISprite>();
            LeftInfoIconBinding = icon.Find("Binding");
            // Props
            Transform props = LeftInfo.Find("Props");
            LeftInfoPropsPotential = props.Find("Potential/Value").GetComponent<UILabel>();
            for (int i = 0; i < PROPS_NUM; i++)
            {
                LeftInfoPropArray[i] = props.Find("Prop" + i);
                LeftInfoPropValueArray[i] = LeftInfoPropArray[i].Find("Value").GetComponent<UILabel>();
            }
            // Desc
            Transform desc = LeftInfo.Find("Desc");
            LeftInfoDescTitle = desc.Find("Title").GetComponent<UILabel>();
            LeftInfoDescContent = desc.Find("Content").GetComponent<UILabel>();
            // Skills
            Transform skills = LeftInfo.Find("Skill");
            for (int i = 0; i < SKILL_NUM; i++)
            {
                LeftInfoSkillArray[i] = skills.Find("Skill_" + i);
                LeftInfoSkillIconArray[i] = LeftInfoSkillArray[i].Find("Icon").GetComponent<UISprite>();
                LeftInfoSkillDescArray[i] = LeftInfoSkillArray[i].Find("Desc").GetComponent<UILabel>();
                LeftInfoSkillMaskArray[i] = LeftInfoSkillArray[i].Find("Mask");
                if (LeftInfoSkillMaskArray[i] != null)
                {
                    LeftInfoSkillMaskArray[i].gameObject.SetActive(false);
                }
                // Named Icon_0 so that a click parses id 0, which OnClickTips_BtnSkillTips ignores
                // until a real skill is set.
                LeftInfoSkillIconArray[i].transform.name = "Icon_" + 0;
                UIEventListener.Get(LeftInfoSkillIconArray[i].gameObject).onClick = OnClickTips_BtnSkillTips;
            }

            switch (shareUIType)
            {
                case QShareUIType.SPIRIT_EQUIP:
                    // Top
                    Transform top = LeftInfo.Find("Top");
                    LeftInfoTopName = top.Find("Name").GetComponent<UILabel>();
                    LeftInfoTopEquipped = top.Find("Equipped");

                    // Btns
                    Transform btns = LeftInfo.Find("Btn");
                    Transform btn_prefab = btns.Find("BtnPrefab");
                    // The prefab itself stays hidden; each of the three clones is parented under
                    // the Btn node, LocalNormalize is called on it, and it is kept in
                    // LeftInfoBtnArray.
                    btn_prefab.gameObject.SetActive(false);
                    for (int i = 0; i < BTN_NUM; i++)
                    {
                        Transform btn = GameObject.Instantiate(btn_prefab.gameObject).transform;
                        btn.parent = btns;
                        btn.LocalNormalize();
                        LeftInfoBtnArray[i] = btn;
                    }
                    break;
                case QShareUIType.SPIRIT_UPGRADE:
                    Transform result = LeftInfo.Find("Result");
                    LeftInfoResultMax = result.Find("Max");
                    LeftInfoResultInfo = result.Find("Info");
                    LeftInfoResultInfoIcon = LeftInfoResultInfo.Find("Icon").GetComponent<UISprite>();
                    LeftInfoResultInfoName = LeftInfoResultInfo.Find("Name").GetComponent<UILabel>();
                    LeftInfoResultInfoValue = LeftInfoResultInfo.Find("Value").GetComponent<UILabel>();
                    break;
                default:
                    break;
            }

            UILabel lblPotentialName = props.Find("Potential/Name").GetComponent<UILabel>();
            lblPotentialName.text = QLanguage.GetLangCustom("Common_Potencial");
        }

        public void UpdateSpiritInfo(bool isSubSpirit = false, PetSpiritDto petSpiritDto = null)
        {
            // A null argument falls back to the spirit selected in QPetData.
            PetSpiritDto targetInfo = petSpiritDto == null ? data.SelectedPetSpirit : petSpiritDto;
            PetSpiritCfg cfg = CfgManager.GetConfigById<PetSpiritCfg>(targetInfo.cfg_id);
            QCommon.SetIconSprite(LeftInfoIcon, (int)cfg.Icon, "atlas_guardian_spirit_icon");
            // The border uses QualityIcon, while name colours further down use Quality.
            QCommon.SetBorderSprite(LeftInfoIconBorder, cfg.QualityIcon);
            LeftInfoIconBinding.gameObject.SetActive(targetInfo.bound);
            LeftInfoPropsPotential.text = targetInfo.potential + "/" + cfg.MaxPotential;

            List<QPetData.PropertyInfoStruct> properties = data.GetPetSpiritProperties(targetInfo);
            for (int i = 0; i < PROPS_NUM; i++)
            {
                // Each row is hidden, then shown again by SetPropertyValue only if the list has an
                // entry at that index; a list of two leaves Prop2 hidden.
                LeftInfoPropArray[i].gameObject.SetActive(false);
                if (i < properties.Count)
                {
                    SetPropertyValue(properties[i], LeftInfoPropArray[i]);
                }
            }

            LeftInfoDescContent.text = QLanguage.GetLang(LangConfig.PETSPIRITDESC_DESC, cfg.PetSpiritDesc);
            for (int i = 0; i < SKILL_NUM; i++)
            {
                // Each slot is reset to icon 0, an empty description and the id-0 name, with its
                // mask shown only for a sub spirit; slots up to the zero-based activate_index are
                // then filled, e.g. 0 fills slot 0 only.
                QCommon.SetIconSprite(LeftInfoSkillIconArray[i], 0, "atlas_skill_icon");
                LeftInfoSkillDescArray[i].text = String.Empty;
                LeftInfoSkillIconArray[i].transform.name = "Icon_" + 0;
                if (LeftInfoSkillMaskArray[i] != null)
                {
                    LeftInfoSkillMaskArray[i].gameObject.SetActive(isSubSpirit);
                }
                if (i <= targetInfo.activate_index)
                {
                    int skill_id = targetInfo.can_activate_skill_id[i];
                    QSkillData.QSkillInfoStruct skillStruct = QSkillData.Instance.GetSkillInfoStruct(skill_id);
                    LeftInfoSkillIconArray[i].atlas = QUIManager.Instance.GetUIAtlas(skillStruct.atlas_name);
                    LeftInfoSkillIconArray[i].spriteName = skillStruct.icon_sprite_name;
                    LeftInfoSkillIconArray[i].transform.name = "Icon_" + skill_id;
                    LeftInfoSkillDescArray[i].text = skillStruct.desc;
                }
            }

            switch (shareUIType)
            {
                case QShareUIType.SPIRIT_EQUIP:
                    LeftInfoTopName.text = QLanguage.GetLang(LangConfig.PETSPIRITDESC_NAME, cfg.PetSpiritDesc);
                    LeftInfoTopName.color = QCommon.GetQualityColor(cfg.Quality);
                    LeftInfoTopEquipped.gameObject.SetActive(targetInfo.is_equipped);

                    string lang_text = QLanguage.GetLangCustom("PetSpirit_RequiredQualityLevel");
                    lang_text = lang_text.Replace("%1", QLanguage.GetLangCustom("Common_Level_Backup") + cfg.RequireQualityLvl);
                    LeftInfoDescTitle.text = lang_text;

                    HideAllBtn();
                    // index counts filled buttons: an equipped spirit gets Unequip and Upgrade
                    // (2), an unequipped one gets Equip, Decompose and Upgrade (3). The final
                    // count sets the layout and how many buttons are shown.
                    int index = 0;
                    if (targetInfo.is_equipped)
                    {
                        SetBtnValue(index, QLanguage.GetLangCustom("Common_Unequip"), petSpiritUIController.OnClick_BtnUnequip);
                        index++;
                    }
                    else
                    {
                        SetBtnValue(index, QLanguage.GetLangCustom("Common_Equip"), petSpiritUIController.OnClick_BtnEquip);
                        index++;
                        SetBtnValue(index, QLanguage.GetLangCustom("Common_Decompose"), petSpiritUIController.OnClick_Decompose);
                        index++;
                    }
                    SetBtnValue(index, QLanguage.GetLangCustom("Common_PetSpiritUpgrade"), petSpiritUIController.OnClick_BtnUpgrade);
                    index++;
                    SetBtnPos(index);
                    break;
                case QShareUIType.SPIRIT_UPGRADE:
                    LeftInfoDescTitle.text = QLanguage.GetLang(LangConfig.PETSPIRITDESC_NAME, cfg.PetSpiritDesc);
                    LeftInfoDescTitle.color = QCommon.GetQualityColor(cfg.Quality);

                    // activate_index + 1 is the next slot to unlock; with SKILL_NUM at 3,
                    // upgrading is possible while activate_index is 0 or 1, and at 2 the Max
                    // marker shows instead.
                    bool upgradeEnable = (targetInfo.activate_index + 1) < SKILL_NUM;
                    LeftInfoResultMax.gameObject.SetActive(!upgradeEnable);
                    LeftInfoResultInfo.gameObject.SetActive(upgradeEnable);
                    if (upgradeEnable)
                    {
                        int skill_id = targetInfo.can_activate_skill_id[targetInfo.activate_index + 1];
                        QSkillData.QSkillInfoStruct skillStruct = QSkillData.Instance.GetSkillInfoStruct(skill_id);
                        LeftInfoResultInfoIcon.atlas = QUIManager.Instance.GetUIAtlas(skillStruct.atlas_name);
                        LeftInfoResultInfoIcon.spriteName = skillStruct.icon_sprite_name;
                        // The prefix differs from the Icon_ names, but the tip handler reads the
                        // id from the end of the name, so both work.
                        LeftInfoResultInfoIcon.name = "Skill_" + skill_id;
                        UIEventListener.Get(LeftInfoResultInfoIcon.gameObject).onClick = OnClickTips_BtnSkillTips;
                        LeftInfoResultInfoName.text = QLanguage.GetLangCustom("Pet_Spirit_Upgrade_Desc_Next");
                        LeftInfoResultInfoValue.text = skillStruct.desc;
                    }
                    break;
                default:
                    break;
            }
        }

        private void SetPropertyValue(QPetData.PropertyInfoStruct propertiesStruct, Transform trans)
        {
            trans.gameObject.SetActive(true);
            // Unlike the operation panel, the property name sits in a Name child rather than on
            // the row's own label.
            UILabel lblName = trans.Find("Name").GetComponent<UILabel>();
            lblName.text = QCommon.GetPropName(propertiesStruct.type);
            UILabel lblValue = trans.Find("Value").GetComponent<UILabel>();
            lblValue.text = "+" + propertiesStruct.value;
        }

        void HideAllBtn()
        {
            for (int i = 0; i < BTN_NUM; i++)
            {
                LeftInfoBtnArray[i].gameObject.SetActive(false);
            }
        }

        void SetBtnValue(int index, string label, UIEventListener.VoidDelegate callback)
        {
            // Renames the clone by slot and replaces its click handler, so a reused slot does not
            // keep the handler from a previous spirit.
            LeftInfoBtnArray[index].name = "Btn_" + index;
            UILabel lbl = LeftInfoBtnArray[index].Find("Label").GetComponent<UILabel>();
            lbl.text = label;
            UIEventListener.Get(LeftInfoBtnArray[index].gameObject).onClick = callback;
        }

        void SetBtnPos(int count)
        {
            // Layout uses the first button's sprite width. For a width of 200, two buttons sit at
            // -130 and 130 (half the width plus 30), and three sit at -215, 0 and 215 (the full
            // width plus 15).
            int wid = LeftInfoBtnArray[0].GetComponent<UISprite>().width;
            int spaceX = 0;
            switch (count)
            {
                case 1:
                    LeftInfoBtnArray[0].localPosition = Vector3.zero;
                    break;
                case 2:
                    spaceX = 30;
                    LeftInfoBtnArray[0].localPosition = new Vector3(-wid / 2 - spaceX, 0);
                    LeftInfoBtnArray[1].localPosition = new Vector3(wid / 2 + spaceX, 0);
                    break;
                case 3:
                    spaceX = 15;
                    LeftInfoBtnArray[0].localPosition = new Vector3(-wid - spaceX, 0);
                    LeftInfoBtnArray[1].localPosition = Vector3.zero;
                    LeftInfoBtnArray[2].localPosition = new Vector3(wid + spaceX, 0);
                    break;
                default:
                    break;
            }

            // Buttons at index count and above are hidden; a count outside 1 to 3 leaves positions
            // unchanged, and 0 hides every button.
            for (int i = 0; i < BTN_NUM; i++)
            {
                LeftInfoBtnArray[i].gameObject.SetActive(i < count);
            }
        }

        void OnClickTips_BtnSkillTips(GameObject obj)
        {
            int skillID = QCommon.GetIntFromStringEnding(obj.name);
            // Id 0 comes from the placeholder Icon_0 name, so clicks on empty slots open nothing.
            if (skillID != 0)
            {
                QUIManager.Instance.CreateSkillTipsUI(skillID);
            }
        }

        /// <summary>
        /// Chooses which widgets the constructor binds and which section UpdateSpiritInfo fills;
        /// the other layout's fields stay unset.
        /// </summary>
        public enum QShareUIType
        {
            SPIRIT_EQUIP,
            SPIRIT_UPGRADE
        }
    }
}
