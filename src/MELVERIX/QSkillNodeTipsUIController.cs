/*
 * Popup listing the skills that a skill node unlocks; the caller sets skillNodeId after creating
 * it. UpdataUI asks QSkillData.GetSkillIdBySkillNode. With fewer than two ids it shows the item3
 * slot alone with the first id, and otherwise it shows item1 and item2 with the first two ids.
 * SetSkillInfo fills a slot with icon, level and name, and makes clicking it open the UI_SkillTips
 * window for that skill.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QSkillNodeTipsUIController : QBaseController
    {
        // UIObjects
        private Transform cacheTrans;
        private Transform maskBg;

        private Transform skillIcon1;
        private Transform skillIcon2;
        private Transform skillIcon3;

        // global data
        private QSkillData data;

        // local data
        public int skillNodeId;

        protected override void PreInit()
        {
            data = QSkillData.Instance;
            InitUI();
        }

        protected override void PostInit()
        {
            UpdataUI();
        }

        private void InitUI()
        {
            cacheTrans = transform;
            maskBg = cacheTrans.Find("Root/MaskBg");
            UIEventListener.Get(maskBg.gameObject).onClick = OnClick_BtnClose;
            Transform panel = cacheTrans.Find("Root/Panel");
            skillIcon1 = panel.Find("item1");
            skillIcon2 = panel.Find("item2");
            skillIcon3 = panel.Find("item3");
            UILabel title_label = panel.Find("title/Label").GetComponent<UILabel>();
            title_label.text = QLanguage.GetLangCustom("Skill_NextUnlockDesc");
        }

        private void UpdataUI()
        {
            List<int> skillIdList = data.GetSkillIdBySkillNode(skillNodeId);
            // Ids beyond the second are not shown.
            if(skillIdList.Count < 2)
            {
                skillIcon1.gameObject.SetActive(false);
                skillIcon2.gameObject.SetActive(false);
                skillIcon3.gameObject.SetActive(true);
                SetSkillInfo(skillIcon3, skillIdList[0]);
            }
            else
            {
                skillIcon1.gameObject.SetActive(true);
                skillIcon2.gameObject.SetActive(true);
                skillIcon3.gameObject.SetActive(false);
                SetSkillInfo(skillIcon1, skillIdList[0]);
                SetSkillInfo(skillIcon2, skillIdList[1]);
            }
        }

        /// <summary>
        /// Fills one slot from the skill's info struct and wires its click handler.
        /// </summary>
        private void SetSkillInfo(Transform trans, int skillId)
        {
            QSkillData.QSkillInfoStruct infoStruct = data.GetSkillInfoStruct(skillId);
            UISprite icon = trans.GetComponent<UISprite>();
            icon.spriteName = infoStruct.icon_sprite_name;
            UILabel level = trans.Find("Level").GetComponent<UILabel>();
            level.text = QLanguage.GetLangCustom("Common_Level_Backup") + infoStruct.level;
            UILabel label = trans.Find("name").GetComponent<UILabel>();
            label.text = infoStruct.name;
            // The slot is renamed to the skill id so OnClick_BtnSkill can parse it back.
            trans.name = skillId.ToString();
            UIEventListener.Get(trans.gameObject).onClick = OnClick_BtnSkill;
        }


        // 关闭
        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_SkillNodeTips");
        }

        // 点击技能
        private void OnClick_BtnSkill(GameObject obj)
        {
            int skillId = int.Parse(obj.transform.name);
            // The new tips window gets the id through SetParam right after CreateUI returns.
            QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI(EUIID.UI_SkillTips.ToString());
            QSkillTipsUIController cs = ui.objRoot.GetComponent<QSkillTipsUIController>();
            cs.SetParam(skillId);
        }
    }
}
