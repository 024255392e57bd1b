/*
 * Shows the gold and material cost of levelling up the skill given by the public skillId, together
 * with a text comparison of stats. skillId must be set before PostInit or DoAwakeUI renders.
 * UpdataUI reads the skill's struct, status and SkillLvUpCfg; for an active skill it shows the
 * requirements of cfg.NextSkillId, otherwise those of skillId itself. The level-up button acts on
 * the status stored at the last render: CanUpgrade sends the request and closes the window, and
 * any other status opens the gold purchase prompt.
 */
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QSkillLevelUpUIController : QBaseController
    {
        // UIObjects
        private Transform cacheTrans;
        private Transform maskBg;

        private UIImageButton btnLevelUp;
        private Transform materialIcon;
        private Transform IconTrans;

        // global data
        private QSkillData data;

        // local data
        public int skillId;
        private QSkillData.QSkillStruct skillStruct;
        private SkillLvUpCfg cfg;
        private QSkillData.StatusType type;

        /// <summary>
        /// Nine labels in three rows of three: note, number and second number for change1, change2
        /// and change3 in turn.
        /// </summary>
        private UILabel[] labelArray;
        private Transform change1Trans;
        private Transform change2Trans;
        private Transform change3Trans;

        protected override void PreInit()
        {
            data = QSkillData.Instance;
            InitUI();
        }

        protected override void PostInit()
        {
            UpdataUI();
        }

        protected override void DoAwakeUI()
        {
            UpdataUI();
        }

        private void InitUI()
        {
            cacheTrans = transform;
            maskBg = cacheTrans.Find("Root/MaskBg");
            UIEventListener.Get(maskBg.gameObject).onClick = OnClick_BtnClose;
            Transform panel = cacheTrans.Find("Root/Panel");
            btnLevelUp = panel.Find("BtnlevelUp").GetComponent<UIImageButton>();
            UIEventListener.Get(btnLevelUp.gameObject).onClick = OnClick_BtnLevelUp;
            materialIcon = panel.Find("Condition/PrefabMaterial");
            labelArray = new UILabel[9];
            Transform current = panel.Find("current");
            change1Trans = current.Find("change1");
            change2Trans = current.Find("change2");
            change3Trans = current.Find("change3");
            // Rows start hidden and are shown by UpdataUI according to how many comparison pieces
            // the text has.
            change1Trans.gameObject.SetActive(false);
            change2Trans.gameObject.SetActive(false);
            change3Trans.gameObject.SetActive(false);
            UILabel note1 = change1Trans.Find("note1").GetComponent<UILabel>();
            UILabel note2 = change2Trans.Find("note2").GetComponent<UILabel>();
            UILabel note3 = change3Trans.Find("note3").GetComponent<UILabel>();
            UILabel note1Num = change1Trans.Find("note1Num").GetComponent<UILabel>();
            UILabel note2Num = change2Trans.Find("note2Num").GetComponent<UILabel>();
            UILabel note3Num = change3Trans.Find("note3Num").GetComponent<UILabel>();
            UILabel note1Num1 = change1Trans.Find("note1Num1").GetComponent<UILabel>();
            UILabel note2Num1 = change2Trans.Find("note2Num1").GetComponent<UILabel>();
            UILabel note3Num1 = change3Trans.Find("note3Num1").GetComponent<UILabel>();
            labelArray[0] = note1;
            labelArray[1] = note1Num;
            labelArray[2] = note1Num1;

            labelArray[3] = note2;
            labelArray[4] = note2Num;
            labelArray[5] = note2Num1;

            labelArray[6] = note3;
            labelArray[7] = note3Num;
            labelArray[8] = note3Num1;

            IconTrans = materialIcon.Find("Icon");
            UIEventListener.Get(IconTrans.gameObject).onClick = OnClick_SkillIcon;

            UILabel title_label = panel.Find("title/skillLevelUp").GetComponent<UILabel>();
            title_label.text = QLanguage.GetLangCustom("Skill_LevelUp");
            UILabel btn_label = btnLevelUp.transform.Find("Label").GetComponent<UILabel>();
            btn_label.text = QLanguage.GetLangCustom("SKILLLEVELUP");
            UILabel mterialIconLabel = materialIcon.Find("need").GetComponent<UILabel>();
            mterialIconLabel.text = QLanguage.GetLangCustom("Skill_NeedGold") + QLanguage.GetLangCustom("Common_Symbol");
        }

        private void UpdataUI()
        {
            skillStruct = data.GetSkillStruct(skillId);
            cfg = CfgManager.GetConfigById<SkillLvUpCfg>(skillId);
            type = data.GetSkillStatus(skillStruct);
            // An active skill shows the cost of its next level config; an inactive one shows the
            // cost of its own config.
            int showSkillId = skillStruct.isActive ? cfg.NextSkillId : skillId;
            SkillLvUpCfg showCfg = CfgManager.GetConfigById<SkillLvUpCfg>(showSkillId);

            Transform trans = cacheTrans.Find("Root/Panel/Condition");

            // The material block is hidden when the shown config needs no item, that is when the
            // id is zero or negative.
            trans.gameObject.SetActive((showCfg.RequireItemId > 0 ? true : false));

            QGoodsIconParamStruct goodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(showCfg.RequireItemId);
            UISprite Icon = IconTrans.GetComponent<UISprite>();
            UISprite border = IconTrans.Find("Border").GetComponent<UISprite>() as UISprite;
            QCommon.SetIconSprite(Icon, goodsIconParam.Icon, goodsIconParam.AtlasName);
            QCommon.SetBorderSprite(border, goodsIconParam.QualityIcon);
            UILabel materialNum = materialIcon.Find("Count").GetComponent<UILabel>();
            // Both names carry the item id so OnClick_SkillIcon can int.Parse it.
            Icon.name = showCfg.RequireItemId.ToString();
            materialIcon.name = showCfg.RequireItemId.ToString();
            int count = QYBagData.Instance.GetGoodsCountInBag(showCfg.RequireItemId);
            // Count clamped for display; owning 9 of 4 shows "4/4".
            materialNum.text = Mathf.Min(count, showCfg.RequireItemNum) + "/" + showCfg.RequireItemNum;
            // Pure red when the bag holds fewer than needed, the other colour when it holds
            // enough.
            materialNum.color = count < showCfg.RequireItemNum ? new Color(1.0f, 0.0f, 0.0f) : new Color(1.0f, 0.627451f, 0.43137255f);

            // The localized comparison text is split on '#'. Piece i goes into labelArray[i], so
            // pieces fill the rows three at a time.
            string[] strContains = QLanguage.GetLang(LangConfig.SKILLLVUP_SKILLCOMPARE, skillId).Split('#');

            for (int i = 0; i < strContains.Length; i++)
            {
                UILabel label = labelArray[i];
                label.text = strContains[i];
            }

            // With 3 to 5 pieces only the first row shows, with 6 to 8 the first two, and with 9
            // all three.
            change1Trans.gameObject.SetActive(strContains.Length >= 3);
            change2Trans.gameObject.SetActive(strContains.Length >= 6);
            change3Trans.gameObject.SetActive(strContains.Length >= 9);
        }

        // 关闭
        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_SkillLevelUp");
        }

        // 升级
        private void OnClick_BtnLevelUp(GameObject obj)
        {
            // Uses the status from the last UpdataUI; it is not checked again here.
            if (type == QSkillData.StatusType.CanUpgrade)
            {
                data.RequestSkillLevelUp(skillStruct);
                QUIManager.Instance.RemoveUIByName("UI_SkillLevelUp");
            }
            else
            {
                QCommon.CreateBuyGold();
            }
        }

        // 点击材料Tips
        private void OnClick_SkillIcon(GameObject obj)
        {
            // The clicked icon's name was set to the required item id in UpdataUI.
            int goodCfgId = int.Parse(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(goodCfgId, true, null, 1);
        }
    }
}
