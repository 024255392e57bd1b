/*
 * Tip window for a guild task combo reward. It shows two reward items read from a chest config and
 * either a Claim button or a close button. PreInit takes the shared guild data, calls
 * CreateInternalData and caches the buttons and icon transforms in InitUI. PostInit then reads
 * comboRewardCfgid and canClaim, so a caller must set both before PostInit runs. Claiming passes
 * the id to the internal data and closes the window, and DoDestroy calls DestroyInternalData to
 * match PreInit.
 */
using System;
using UnityEngine;
namespace MELVERIX
{
    public class QGuildTaskComboTipsUIController : QBaseController
    {
        QGuildData data;

        UnityEngine.Transform btnClose;
        UnityEngine.Transform btnClaim;
        UnityEngine.Transform icon1;
        UnityEngine.Transform icon2;

        public QGuildTaskComboTipsUIController():base()
        {
        }
        /// <summary>
        /// Id of the GuildTaskComboRewardCfg row. PostInit uses it to find the chest, and
        /// OnClickClaimBtn sends it when claiming.
        /// </summary>
        public int comboRewardCfgid
        {
            get;
            set;
        }

        /// <summary>
        /// Decides which of the two buttons PostInit shows.
        /// </summary>
        public bool canClaim
        {
            get;
            set;
        }

        protected override void PreInit()
        {
            data = QGuildData.Instance;
            data.CreateInternalData();

            InitUI();
        }

        protected override void PostInit()
        {
            GuildTaskComboRewardCfg guildTaskComboRewardCfg = CfgManager.GetConfigById<GuildTaskComboRewardCfg>(comboRewardCfgid);
            MaterialCfg chestCfg = CfgManager.GetConfigById<MaterialCfg>(guildTaskComboRewardCfg.Reward);

            // Para3 holds entries split by ';', each one "id,count". For example "1001,5;1002,10"
            // puts item 1001 with 5 on icon1 and item 1002 with 10 on icon2. Only the first two
            // entries are read, and at least two must be present.
            string[] reward = chestCfg.Para3.Split(';');
            string[] reward1 = reward[0].Split(',');
            string[] reward2 = reward[1].Split(',');

            setRewardIcon(int.Parse(reward1[0]), icon1, int.Parse(reward1[1]));
            setRewardIcon(int.Parse(reward2[0]), icon2, int.Parse(reward2[1]));

            // Exactly one button is active: Claim when claiming is allowed, otherwise the OK
            // button that only closes.
            if (canClaim == true)
            {
                btnClose.gameObject.SetActive(false);
                btnClaim.gameObject.SetActive(true);
            }
            else
            {
                btnClose.gameObject.SetActive(true);
                btnClaim.gameObject.SetActive(false);
            }
        }


        protected override void DoDestroy()
        {
            data.DestroyInternalData();

        }

        void InitUI()
        {
            UnityEngine.Transform trans = transform.Find("Root/Panel");

            btnClose = trans.Find("BtnEnter");
            btnClaim = trans.Find("BtnReceive");

            UIEventListener.Get(btnClose.gameObject).onClick = OnClickCloseBtn;
            UIEventListener.Get(btnClaim.gameObject).onClick = OnClickClaimBtn;

            icon1 = trans.Find("icon/icon_1");
            icon2 = trans.Find("icon/icon_2");

            UILabel titleLabel = trans.Find("Title/nameLabel").GetComponent<UILabel>();
            titleLabel.text = QLanguage.GetLangCustom("Share_GetRewards");


            UILabel btnText1 = btnClose.Find("Label").GetComponent<UILabel>();
            UILabel btnText2 = btnClaim.Find("Label").GetComponent<UILabel>();

            btnText1.text = QLanguage.GetLangWithSpace("Common_OK");
            btnText2.text = QLanguage.GetLangWithSpace("Common_Claim");
        }

        void OnClickCloseBtn(UnityEngine.GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_GuildTaskTips");
        }

        void OnClickClaimBtn(UnityEngine.GameObject obj)
        {
            // The window closes right after the claim call and does not wait for its result.
            data.internalData.ClaimGuildTaskCountReward(this.comboRewardCfgid);
            QUIManager.Instance.RemoveUIByName("UI_GuildTaskTips");
        }

        void setRewardIcon(int rewardId, UnityEngine.Transform trans, int itemCount)
        {
            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(rewardId);
            // The icon is renamed to the reward id so that ShowGoodTips can read the id back with
            // int.Parse(obj.name).
            trans.name = rewardId.ToString();
            QCommon.SetCommonItemSprite(trans, param, itemCount);

            UIEventListener.Get(trans.gameObject).onClick = ShowGoodTips;
        }

        void ShowGoodTips(UnityEngine.GameObject obj)
        {
            QUIManager.Instance.CreateCommonGoodsTips(int.Parse(obj.name));
        }
    }
}
