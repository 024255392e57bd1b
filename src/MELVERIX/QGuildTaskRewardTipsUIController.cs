/*
 * Star-reward tips for the current guild task. One row shows the stars and rewards at the current
 * star level, and a second row shows the next level's, unless the task already has 5 stars. In
 * that case a full-stars label replaces the second row. PreInit only takes QGuildData.Instance;
 * PostInit finds every node, paints the star sprites and fills the reward slots through
 * InitRewardValue. It reads guildTaskStar, guildTaskDifficult and taskId from the shared data. The
 * mask and the OK button both close the window.
 */
using System;
using UnityEngine;

namespace MELVERIX
{
    public class QGuildTaskRewardTipsUIController : QBaseController
    {
        QGuildData data;

        UnityEngine.Transform cacheTrans;

        UISprite[] reward1StarTrans;
        UISprite[] reward2StarTrans;

        UnityEngine.Transform reward1_1;
        UnityEngine.Transform reward1_2;
        UnityEngine.Transform reward1_3;
        UnityEngine.Transform reward1_4;

        UnityEngine.Transform reward2_1;
        UnityEngine.Transform reward2_2;
        UnityEngine.Transform reward2_3;
        UnityEngine.Transform reward2_4;

        UnityEngine.Transform[] reward1Trans;
        UnityEngine.Transform[] reward2Trans;

        UnityEngine.Transform starMax;

        UnityEngine.Transform maskBg;

        public QGuildTaskRewardTipsUIController() : base()
        {
        }

        protected override void PreInit()
        {
            data = QGuildData.Instance;
        }

        protected override void PostInit()
        {
            cacheTrans = base.transform;

            UnityEngine.Transform trans = cacheTrans.Find("Root/Panel");

            // Each row has five star sprites and four reward slots, and the indexes below follow
            // that layout.
            reward1StarTrans = new UISprite[5];
            reward2StarTrans = new UISprite[5];

            reward1Trans = new UnityEngine.Transform[4];
            reward2Trans = new UnityEngine.Transform[4];


            UnityEngine.Transform state1 = trans.Find("State1");
            UnityEngine.Transform state1Star = state1.Find("StarBg");

            UISprite star1_0 = state1Star.Find("star1").GetComponent<UISprite>(); ;
            UISprite star1_1 = state1Star.Find("star2").GetComponent<UISprite>(); ;
            UISprite star1_2 = state1Star.Find("star3").GetComponent<UISprite>(); ;
            UISprite star1_3 = state1Star.Find("star4").GetComponent<UISprite>(); ;
            UISprite star1_4 = state1Star.Find("star5").GetComponent<UISprite>(); ;

            reward1StarTrans[0] = star1_0;
            reward1StarTrans[1] = star1_1;
            reward1StarTrans[2] = star1_2;
            reward1StarTrans[3] = star1_3;
            reward1StarTrans[4] = star1_4;

            // All five stars get the first sprite, then the loop below gives the second sprite to
            // every index from guildTaskStar up. With guildTaskStar 3, stars 0 to 2 keep the first
            // sprite and stars 3 and 4 get the second. At 5 or more the second loop does not run.
            for (int i = 0; i < 5; i++)
            {
                reward1StarTrans[i].spriteName = "ele_icon011";
            }

            for (int i = data.guildTaskStar; i < 5; i++)
            {
                reward1StarTrans[i].spriteName = "ele_icon012";
            }

            UnityEngine.Transform state2 = trans.Find("State2");
            UnityEngine.Transform state2Star = state2.Find("StarBg");

            UISprite star2_0 = state2Star.Find("star1").GetComponent<UISprite>(); ;
            UISprite star2_1 = state2Star.Find("star2").GetComponent<UISprite>(); ;
            UISprite star2_2 = state2Star.Find("star3").GetComponent<UISprite>(); ;
            UISprite star2_3 = state2Star.Find("star4").GetComponent<UISprite>(); ;
            UISprite star2_4 = state2Star.Find("star5").GetComponent<UISprite>(); ;

            reward2StarTrans[0] = star2_0;
            reward2StarTrans[1] = star2_1;
            reward2StarTrans[2] = star2_2;
            reward2StarTrans[3] = star2_3;
            reward2StarTrans[4] = star2_4;

            // These reward slots are found from the root with full paths. They are the same nodes
            // that sit under the Panel transform held in trans.
            reward1_1 = cacheTrans.Find("Root/Panel/icon1/icon_1");
            reward1_2 = cacheTrans.Find("Root/Panel/icon1/icon_2");
            reward1_3 = cacheTrans.Find("Root/Panel/icon1/icon_3");
            reward1_4 = cacheTrans.Find("Root/Panel/icon1/icon_4");

            reward1Trans[0] = reward1_1;
            reward1Trans[1] = reward1_2;
            reward1Trans[2] = reward1_3;
            reward1Trans[3] = reward1_4;

            UnityEngine.Transform reward2 = cacheTrans.Find("Root/Panel/icon2");

            reward2_1 = cacheTrans.Find("Root/Panel/icon2/icon_1");
            reward2_2 = cacheTrans.Find("Root/Panel/icon2/icon_2");
            reward2_3 = cacheTrans.Find("Root/Panel/icon2/icon_3");
            reward2_4 = cacheTrans.Find("Root/Panel/icon2/icon_4");

            reward2Trans[0] = reward2_1;
            reward2Trans[1] = reward2_2;
            reward2Trans[2] = reward2_3;
            reward2Trans[3] = reward2_4;

            starMax = trans.Find("FullStars");

            maskBg = cacheTrans.Find("Root/MaskBg");

            // At 5 or more stars the next-star row is hidden and never filled, and the FullStars
            // label is shown in its place.
            if (data.guildTaskStar >= 5)
            {
                starMax.gameObject.SetActive(true);
                state2.gameObject.SetActive(false);
                reward2.gameObject.SetActive(false);
            }
            else
            {
                state2.gameObject.SetActive(true);
                reward2.gameObject.SetActive(true);
                starMax.gameObject.SetActive(false);

                for (int i = 0; i < 5; i++)
                {
                    reward2StarTrans[i].spriteName = "ele_icon011";
                }

                // The next-star row paints one more star than the current row. With guildTaskStar
                // 3, stars 0 to 3 keep the first sprite and only star 4 gets the second.
                for (int i = data.guildTaskStar + 1; i < 5; i++)
                {
                    reward2StarTrans[i].spriteName = "ele_icon012";
                }

                InitRewardValue(data.guildTaskStar + 1, reward2Trans);
            }

            // The current-star row is filled in both branches, so it is set whether or not a next
            // row exists.
            InitRewardValue(data.guildTaskStar, reward1Trans);

            UnityEngine.Transform btnClose = cacheTrans.Find("Root/Panel/BtnEnter");

            UIEventListener.Get(maskBg.gameObject).onClick = OnClickCloseBtn;
            UIEventListener.Get(btnClose.gameObject).onClick = OnClickCloseBtn;

            // The FullStars node carries its own UILabel, so the max-star text is set on it
            // directly.
            UILabel labelMaxStar = starMax.GetComponent<UILabel>();
            labelMaxStar.text = QLanguage.GetLangCustom("Guild_Highest_Star");

            UILabel labelStarRewardTitle = trans.Find("Title1/TitleLabel").GetComponent<UILabel>();
            labelStarRewardTitle.text = QLanguage.GetLangCustom("Guild_TaskStar");

            UILabel labelCurStar = state1.Find("title/Label").GetComponent<UILabel>();
            labelCurStar.text = QLanguage.GetLangCustom("Guild_Current_Star");

            UILabel labelNextStar = state2.Find("title/Label").GetComponent<UILabel>();
            labelNextStar.text = QLanguage.GetLangCustom("Guild_Next_Star");

            UILabel labelBtnClose = btnClose.Find("Label").GetComponent<UILabel>();
            labelBtnClose.text = QLanguage.GetLangWithSpace("Common_OK");
        }

        void InitRewardValue(int star, UnityEngine.Transform[] rewardTrans)
        {
            // Each difficulty owns five consecutive star rows: id = (difficulty − 1) × 5 + star.
            // For difficulty 2 and star 3, that is 5 + 3 = 8.
            GuildTaskStarCfg starCfg = CfgManager.GetConfigById<GuildTaskStarCfg>((data.guildTaskDifficult - 1) * 5 + star);
            GuildTaskCfg cfg = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);

            // Reward1 is "id;count;id;count". Both counts are multiplied by Multiple1:
            // "10;100;20;5" with Multiple1 2 puts item 10 ×200 in slot 0 and item 20 ×10 in slot
            // 1.
            string[] reward1 = cfg.Reward1.Split(';');
            int count01 = int.Parse(reward1[1]) * starCfg.Multiple1;
            int count02 = int.Parse(reward1[3]) * starCfg.Multiple1;
            setRewardIcon(int.Parse(reward1[0]), rewardTrans[0], count01);
            setRewardIcon(int.Parse(reward1[2]), rewardTrans[1], count02);

            // Reward2 is read as "id;count" and scaled by Multiple2 into slot 2 only when the
            // string has at least two characters. Otherwise slot 2 is hidden.
            if (cfg.Reward2.Length >= 2)
            {
                string[] reward2 = cfg.Reward2.Split(';');
                int count03 = int.Parse(reward2[1]) * starCfg.Multiple2;
                setRewardIcon(int.Parse(reward2[0]), rewardTrans[2], count03);
            }
            else
            {
                rewardTrans[2].gameObject.SetActive(false);
            }

            // StarReward is "id,count" and goes into slot 3, which is switched on again here in
            // case an earlier call hid it. A string with a comma but not exactly two parts leaves
            // slot 3 as it was, and a string with no comma hides it.
            if (starCfg.StarReward.Contains(","))
            {
                string[] reward3 = starCfg.StarReward.Split(',');

                if (reward3 != null && reward3.Length == 2)
                {
                    int rewardId = int.Parse(reward3[0]);
                    int count = int.Parse(reward3[1]);
                    rewardTrans[3].gameObject.SetActive(true);
                    setRewardIcon(rewardId, rewardTrans[3],count);
                }
            }
            else
            {
                rewardTrans[3].gameObject.SetActive(false);
                return;
            }
        }

        void OnClickCloseBtn(UnityEngine.GameObject obj)
        {
            // Both the mask and the OK button close the window through this handler.
            QUIManager.Instance.RemoveUIByName("UI_GuildTaskStarUp");
        }

        void setRewardIcon(int rewardId, UnityEngine.Transform trans, int itemCount)
        {
            // The slot is renamed to the reward id so that ShowGoodTips can read the id back from
            // obj.name.
            trans.gameObject.name = rewardId.ToString();

            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(rewardId);
            QCommon.SetCommonItemSprite(trans, param, itemCount);

            UIEventListener.Get(trans.gameObject).onClick = ShowGoodTips;
        }

        void ShowGoodTips(UnityEngine.GameObject obj)
        {
            QUIManager.Instance.CreateCommonGoodsTips(int.Parse(obj.name));
        }
    }
}
