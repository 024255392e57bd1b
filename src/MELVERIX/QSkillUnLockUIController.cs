/*
 * Window for learning a locked skill: it shows the item and count that the skill's own
 * SkillLvUpCfg requires. UpdateUI stores the skill's struct and status, then fills the material
 * slot. Skill-book fragments get the skill-book atlas and a short name, and other items get their
 * generic icon and border. The learn button acts on the stored status: CanUpgrade sends the
 * request, closes the window and informs the newbie guide, and any other status opens the gold
 * purchase prompt.
 */
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QSkillUnLockUIController : QBaseController
    {
        // UIObjects
        private Transform materialTrans;
        private Transform materialIconTrans;

        // global data
        private QSkillData data;

        // local data
        public int skillId;
        private QSkillData.QSkillStruct skillStruct;
        private SkillLvUpCfg cfg;
        private QSkillData.StatusType type;

        protected override void PreInit()
        {
            data = QSkillData.Instance;
            InitUI();
        }

        protected override void PostInit()
        {
            UpdateUI();
        }

        protected override void DoAwakeUI()
        {
            UpdateUI();
        }

        private void InitUI()
        {
            Transform maskBg = transform.Find("Root/MaskBg");
            Transform panel = transform.Find("Root/Panel");
            Transform btnLevelUp = panel.Find("BtnlevelUp");
            materialTrans = panel.Find("Condition/PrefabMaterial");
            materialIconTrans = materialTrans.Find("Icon");
            UIEventListener.Get(maskBg.gameObject).onClick = OnClick_BtnClose;
            UIEventListener.Get(btnLevelUp.gameObject).onClick = OnClick_BtnLevelUp;

            UILabel title_label = panel.Find("title/skillLevelUp").GetComponent<UILabel>();
            title_label.text = QLanguage.GetLangCustom("Sill_SkillsUnlock");
            UILabel lvUp_label = btnLevelUp.Find("Label").GetComponent<UILabel>();
            lvUp_label.text = QLanguage.GetLangCustom("Skill_Study");
            UILabel gold_label = materialTrans.Find("need").GetComponent<UILabel>();
            gold_label.text = QLanguage.GetLangCustom("Skill_NeedGold") + QLanguage.GetLangCustom("Common_Symbol");
        }

        private void UpdateUI()
        {
            skillStruct = data.GetSkillStruct(skillId);
            type = data.GetSkillStatus(skillStruct);
            cfg = CfgManager.GetConfigById<SkillLvUpCfg>(skillId);
            // With no config the method returns before touching the display, but skillStruct and
            // type have already been updated for the learn button.
            if(cfg == null)
                return;

            SkillLvUpCfg showCfg = cfg;

            Transform trans = transform.Find("Root/Panel/Condition");

            // The material block is hidden when the config needs no item, that is when the id is
            // zero or negative.
            trans.gameObject.SetActive((showCfg.RequireItemId > 0 ? true : false));
            materialTrans.name = cfg.RequireItemId.ToString();

            QGoodsIconParamStruct goodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(showCfg.RequireItemId);
            UISprite Icon = materialIconTrans.GetComponent<UISprite>();
            // The icon is named with the item id so OnClick_SkillIcon can int.Parse it.
            Icon.transform.name = showCfg.RequireItemId.ToString();
            UISprite border = materialIconTrans.Find("Border").GetComponent<UISprite>();
            UILabel itemName = materialIconTrans.Find("Name").GetComponent<UILabel>();
            // Fragment items show the skill-book icon, border and short name; other items show the
            // generic icon and border with an empty name.
            if (goodsIconParam.IsSkillBookFragment)
            {
                MaterialCfg skillBookCfg = CfgManager.GetConfigById<MaterialCfg>((goodsIconParam.ConfigId));
                QCommon.SetIconSprite(Icon, (int)skillBookCfg.Icon, "atlas_skillbook_icon");
                border.atlas = QUIManager.Instance.GetUIAtlas("atlas_skillbook_icon");
                border.spriteName = "border" + skillBookCfg.QualityIcon;
                itemName.text = QCommon.GetSkillBookFragmentShortName(skillBookCfg);
            }
            else
            {
                QCommon.SetIconSprite(Icon, goodsIconParam.Icon, goodsIconParam.AtlasName);
                QCommon.SetBorderSprite(border, goodsIconParam.QualityIcon);
                itemName.text = string.Empty;
            }
            UILabel materialNum = materialTrans.Find("Count").GetComponent<UILabel>();
            int count = QYBagData.Instance.GetGoodsCountInBag(showCfg.RequireItemId);
            materialNum.color = count < cfg.RequireItemNum ? new Color(1.0f, 0.0f, 0.0f) : new Color(1.0f, 0.627451f, 0.43137255f);
            // Count clamped for display; owning 9 of 4 shows "4/4", coloured by whether the full
            // amount is owned.
            materialNum.text = Mathf.Min(count, cfg.RequireItemNum) + "/" + cfg.RequireItemNum;

            // click Callback
            UIEventListener.Get(Icon.gameObject).onClick = OnClick_SkillIcon;
        }

        // 关闭
        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_SkillUnLock");
        }

        // 习得
        private void OnClick_BtnLevelUp(GameObject obj)
        {
            if (type == QSkillData.StatusType.CanUpgrade)
            {
                // The request is sent before the window closes and the guide event fires, using
                // the status from the last UpdateUI.
                data.RequestSkillLevelUp(skillStruct);
                QUIManager.Instance.RemoveUIByName("UI_SkillUnLock");
                QNewbieGuideData.Instance.InformEvent("ET_UI_SkillUnLock_001"); //newbie guide control
            }
            else
            {
                QCommon.CreateBuyGold();
            }
        }

        // 点击物品Tips
        private void OnClick_SkillIcon(GameObject obj)
        {
            int goodCfgId = int.Parse(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(goodCfgId, true, null, 1);
        }
    }
}
