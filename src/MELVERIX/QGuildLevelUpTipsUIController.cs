/*
 * Shows what a guild gains by reaching the next level, by comparing the level config rows for the
 * current level and the next one. PreInit takes the shared guild data, calls CreateInternalData
 * and then builds the panel, and DoDestroy calls DestroyInternalData, so those two calls bracket
 * the panel's life. The close button removes the panel by its UI name.
 */
using System;

namespace MELVERIX
{
    public class QGuildLevelUpTipsUIController : QBaseController
    {
        QGuildData data;

        public QGuildLevelUpTipsUIController():base()
        {
        }

        protected override void PreInit()
        {
            data = QGuildData.Instance;
            data.CreateInternalData();

            InitUI();
        }

        protected override void PostInit()
        {
        }

        protected override void DoDestroy()
        {
            data.DestroyInternalData();
        }

        void InitUI()
        {
            UnityEngine.Transform titleTrans = transform.Find("Root/Panel");
            UnityEngine.Transform botTrans = titleTrans.Find("Sprite_Item/BtnCancle");
            UIEventListener.Get(botTrans.gameObject).onClick = OnClickCloseBtn;

            UILabel memberLabel = titleTrans.Find("Sprite_Item/Img_bg01/LabelMember").GetComponent<UILabel>();
            UILabel scienceLabel = titleTrans.Find("Sprite_Item/Img_bg02/LabelScience").GetComponent<UILabel>();
            UILabel shopLabel = titleTrans.Find("Sprite_Item/Img_bg03/LabelShop").GetComponent<UILabel>();
            UILabel goldLabel = titleTrans.Find("Sprite_Item/Img_bg04/LabelGold").GetComponent<UILabel>();

            // Level config rows are looked up by level number, so a guild at level 3 reads rows 3
            // and 4.
            var thisData = CfgManager.GetConfigById<GuildLevelCfg>(data.guildDto.basic_info.level);
            var nextData = CfgManager.GetConfigById<GuildLevelCfg>(data.guildDto.basic_info.level + 1);

            // The member line shows the increase, not the new cap: a MemberLimit of 30 now and 35
            // next puts 5 in place of %1.
            memberLabel.text = QLanguage.GetLangCustom("GuildMemeberUpDesc").Replace("%1", (nextData.MemberLimit - thisData.MemberLimit).ToString());
            // The science line shows the next level's full ScienceLimit, not a difference.
            scienceLabel.text = QLanguage.GetLangCustom("GuildScienceUpDesc").Replace("%1", nextData.ScienceLimit.ToString());
            shopLabel.text = QLanguage.GetLangCustom("GuildShopUpDesc");
            // The gold line shows the change in ServiceCharge between the two levels, worked out
            // the same way as the member line.
            goldLabel.text = QLanguage.GetLangCustom("GuildGoldUpDesc").Replace("%1", (nextData.ServiceCharge - thisData.ServiceCharge).ToString());
            UILabel contentLabel = titleTrans.Find("Lable_Title").GetComponent<UILabel>();
            contentLabel.text = QLanguage.GetLangCustom("Guild_AboutGet");
        }

        void OnClickCloseBtn(UnityEngine.GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_GuildLevelUpTips");
        }
    }
}
