/*
 * Builds and drives the world boss entry panel. InitUI finds the widgets, fills the fixed texts
 * and the reward list from config, and places the boss model. The event handlers then set the
 * enter button, tips and countdown for the pre-start, countdown, running and ended phases. PreInit
 * creates QWorldBossData's internal data before InitUI reads it, PostInit asks for the previous
 * rank list that SetRankInfo later draws, and DoDestroy releases that data. InitUIInfo picks the
 * starting phase from the stored boss state, or in scene mode hides the entry widgets and shows
 * the leave button.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using ProtoBuf;

namespace MELVERIX
{
    public class QWorldBossEnterUIController : QBaseController
    {
        private QWorldBossData worldBossData;
        private Transform enterSceneButton;
        private UIGrid grid;
        /// <summary>
        /// Hidden template row under the reward grid. Each reward row is a clone of it, and the
        /// template stays a child of the grid, so InitUI treats a child count of one as an empty
        /// grid.
        /// </summary>
        private Transform cellTransForm;
        private Transform countDown;
        private UILabel countDownLabel;
        private QCountDownLabelController countDownController;
        private UILabel tipsLable;
        private UILabel countDownNameLabel;
        private Transform bossTransform;
        private UILabel bossLv;
        private Transform exitButton;
        private Transform noRankLabel;
        private UIGrid rankGrid;
        /// <summary>
        /// Template for rank rows, found under Rank rather than inside the rank grid, so clearing
        /// the grid in SetRankInfo never removes it.
        /// </summary>
        private Transform itemTrans;
        private Transform rankGridTrans;
        private Transform tipsPanelTrans;
        /// <summary>
        /// Uniform scale applied to the boss model in LoadPetFinished; 23 gives a localScale of
        /// (23, 23, 23).
        /// </summary>
        private int initScale = 23;
        public QWorldBossEnterUIController()
        {
        }

        /// <summary>
        /// CreateInternalData must run before InitUI, because PostInit and the rank and inspire
        /// handlers all read worldBossData.internalData.
        /// </summary>
        protected override void PreInit()
        {
            worldBossData = QWorldBossData.Instance;
            worldBossData.CreateInternalData();
            InitUI();
        }

        protected override void PostInit()
        {
            // Asks for the previous rank list; SetRankInfo, registered for WORLDBOSS_GETRANKINFO,
            // reads internalData.rankList to draw it.
            worldBossData.internalData.RequestGetPrevRankInfo();
        }

        protected override void DoDestroy()
        {
            // Releases the internal data created in PreInit, so no other code may use internalData
            // after this panel is destroyed.
            worldBossData.DestroyInternalData();
        }

        protected override void RegisterEvent()
        {
            // Each of these handlers is removed again in UnregisterEvent; the two lists must stay
            // in step, or a handler would outlive the panel.
            QEventCenter.Instance.RegisterEvent(QEventType.WORLDBOSS_PRESTART, OnWorldBossPreStart);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_WORLDBOSS_START, OnWorldBossStart);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_WORLDBOSS_TICK_COUNTDOWN, OnWorldBossCountDownStart);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_WORLDBOSS_END, OnBossEnd_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_WORLDBOSS_OPENINFO_GET, OnWorldBossOpenInfoGet_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.WORLDBOSS_GETRANKINFO, SetRankInfo);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.WORLDBOSS_PRESTART, OnWorldBossPreStart);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_WORLDBOSS_START, OnWorldBossStart);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_WORLDBOSS_TICK_COUNTDOWN, OnWorldBossCountDownStart);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_WORLDBOSS_END, OnBossEnd_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_WORLDBOSS_OPENINFO_GET, OnWorldBossOpenInfoGet_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.WORLDBOSS_GETRANKINFO, SetRankInfo);
        }

        private void InitUI()
        {
            Transform mainTrans = transform.Find("Root/Panel");
            Transform closeTrans = mainTrans.Find("Button_Close");
            // The close button only removes this panel and does not change scenes, unlike the
            // leave button wired below.
            UIEventListener.Get(closeTrans.gameObject).onClick = OnClick_BtnExit;
            Transform upTrans = transform.Find("Root/Panel_Top");
            enterSceneButton = upTrans.Find("Button_Enter");
            Transform scrollViewTrans = mainTrans.Find("scrollBg/ScrollView");
            Transform gridTrans = scrollViewTrans.Find("Grid");
            grid = gridTrans.GetComponent<UIGrid>();
            cellTransForm = gridTrans.Find("reward_Item");
            cellTransForm.gameObject.SetActive(false);
            tipsPanelTrans = upTrans.Find("TipsPanel");
            countDown = tipsPanelTrans.Find("countDownLable");
            countDownController = countDown.GetComponent<QCountDownLabelController>();
            countDownLabel = countDown.GetComponent<UILabel>();
            tipsLable = tipsPanelTrans.Find("tipsLabel").GetComponent<UILabel>();
            countDownNameLabel = tipsPanelTrans.Find("countDownLabelName").GetComponent<UILabel>();
            // Level config keyed by the current boss level; its ExpParam and GoldParam fill the
            // common reward lines through the %1 placeholder.
            WorldBossLevelCfg levelCfg = CfgManager.GetConfigById<WorldBossLevelCfg>((int)worldBossData.bossLevel);
            Transform commonRwardTrans = scrollViewTrans.Find("CommonReward");
            UILabel rewardExpLabel = commonRwardTrans.Find("reward1").GetComponent<UILabel>();
            UILabel rewardGoldLabel = commonRwardTrans.Find("reward2").GetComponent<UILabel>();
            rewardExpLabel.text = QLanguage.GetLangCustom("NORMALREWARD1").Replace("%1", "" + levelCfg.ExpParam);
            rewardGoldLabel.text = QLanguage.GetLangCustom("NORMALREWARD2").Replace("%1", "" + levelCfg.GoldParam);
            Transform killRewardTrans = scrollViewTrans.Find("KillReward");
            Transform icon1Trans = killRewardTrans.Find("Icon1");
            // The kill reward icon shows the item with config id 4. The id is written into its ID
            // label because ShowGoodTips reads that label before it falls back to the object name.
            // The shown count is MiscCfg 160003 Para1, parsed with int.Parse, which throws if
            // Para1 is not a whole number.
            icon1Trans.Find("ID").GetComponent<UILabel>().text = 4.ToString();
            QGoodsIconParamStruct goodsParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(4);
            MiscCfg constCFG = CfgManager.GetConfigById<MiscCfg>(160003);
            QCommon.SetCommonItemSprite(icon1Trans, goodsParam, int.Parse(constCFG.Para1));
            UIEventListener.Get(icon1Trans.gameObject).onClick = ShowGoodTips;
            bossTransform = mainTrans.Find("infoBg/bossPos");
            bossLv = upTrans.Find("bossLv").GetComponent<UILabel>();
            bossLv.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + worldBossData.bossLevel;
            exitButton = upTrans.Find("Button_Exit");
            // The leave button stays hidden until InitUIInfo(2) shows it. The enter handlers use
            // its visibility to decide whether entering is allowed.
            exitButton.gameObject.SetActive(false);
            List<WorldBossRewardCfg> rewardList = worldBossData.GetRewardCfgsByGroup();
            // OnWorldBossOpenInfoGet_Handler runs InitUI again. This guard builds the reward rows
            // only when the grid holds nothing but the hidden template, so the rows are not
            // duplicated.
            if (grid.transform.childCount <= 1)
            {
                for (int i = 0; i < rewardList.Count; i++)
                {
                    WorldBossRewardCfg rewardCfg = rewardList[i];
                    if (rewardCfg != null)
                    {
                        GameObject itemTemp = (GameObject)GameObject.Instantiate(cellTransForm.gameObject);
                        itemTemp.transform.parent = grid.transform;
                        itemTemp.transform.LocalNormalize();
                        SetRewardItem(itemTemp, rewardCfg);
                        itemTemp.SetActive(true);
                    }
                }
                // Tells the NGUI grid to lay out the new children on its next update.
                grid.repositionNow = true;
            }
            noRankLabel = upTrans.Find("Rank/NoRank");
            rankGridTrans = upTrans.Find("Rank");
            rankGrid = upTrans.Find("Rank/RankList/ScrollView/Grid").GetComponent<UIGrid>();
            Transform btnRank = upTrans.Find("Button_Ranking");
            // The rank list starts hidden; OnClick_BtnRank swaps it with the tips panel.
            rankGridTrans.gameObject.SetActive(false);
            UIEventListener.Get(enterSceneButton.gameObject).onClick = OnClick_BtnEnterScene;
            UIEventListener.Get(exitButton.gameObject).onClick = OnClick_BtnExitScene;
            UIEventListener.Get(btnRank.gameObject).onClick = OnClick_BtnRank;
            WorldBossLevelCfg bossLevelCfg = CfgManager.GetConfigById<WorldBossLevelCfg>((int)worldBossData.bossLevel);
            // Builds the boss model from the level config's MonsterDescId; see LoadPetFinished for
            // the lookup chain.
            LoadPetFinished(bossLevelCfg.MonsterDescId);
            UILabel titleLabel = upTrans.Find("Label_Title").GetComponent<UILabel>();
            titleLabel.text = QLanguage.GetLangCustom("World_Titile");
            UILabel titleReardLabel = commonRwardTrans.Find("Title/Label").GetComponent<UILabel>();
            titleReardLabel.text = QLanguage.GetLangCustom("World_RewardTitle");
            UILabel rewardDiamonLabel = commonRwardTrans.Find("reward3").GetComponent<UILabel>();
            rewardDiamonLabel.text = QLanguage.GetLangCustom("World_DiamondReward");
            UILabel titleKillReardLabel = killRewardTrans.Find("Title/Label").GetComponent<UILabel>();
            titleKillReardLabel.text = QLanguage.GetLangCustom("World_DamageRankReward");
            UILabel killDescLabel = killRewardTrans.Find("Desc").GetComponent<UILabel>();
            killDescLabel.text = QLanguage.GetLangCustom("World_KillReward");
            UILabel btnRankLabel = btnRank.Find("Label").GetComponent<UILabel>();
            btnRankLabel.text = QLanguage.GetLangCustom("World_UpperWheelRanking");
            UILabel enterLabel = enterSceneButton.Find("Label").GetComponent<UILabel>();
            enterLabel.text = QLanguage.GetLangCustom("World_Challenge");
            UILabel exitLabel = exitButton.Find("Label").GetComponent<UILabel>();
            exitLabel.text = QLanguage.GetLangWithSpace("Btn_Leave", 1);
            noRankLabel.GetComponent<UILabel>().text = QLanguage.GetLangCustom("World_NoRank");
        }

        /// <summary>
        /// 设置排名列表
        /// </summary>
        /// <param name="param"></param>
        private void SetRankInfo(object param)
        {
            Transform upTransform = transform.Find("Root/Panel_Top");
            List<WorldBossRankDto> resultInfo = worldBossData.internalData.rankList;
            // A null or empty list hides the grid and shows the no-rank label. Any rows left from
            // an earlier reply stay in the hidden grid.
            if (resultInfo == null || resultInfo.Count <= 0)
            {
                //没有排名  显示未找到排名
                rankGrid.gameObject.SetActive(false);
                noRankLabel.gameObject.SetActive(true);
            }
            else
            {
                itemTrans = upTransform.Find("Rank/RankItem");
                Transform gridTransform = rankGrid.transform;
                // Unity's Destroy takes effect at the end of the frame, so childCount and GetChild
                // stay stable while this loop walks the old rows.
                for (int i = 0; i < gridTransform.childCount; i++)
                {
                    GameObject.Destroy(gridTransform.GetChild(i).gameObject);
                }
                for (int j = 0; j < resultInfo.Count; j++)
                {
                    GameObject temp = (GameObject)GameObject.Instantiate(itemTrans.gameObject);
                    temp.transform.parent = rankGrid.transform;
                    temp.transform.LocalNormalize();
                    temp.SetActive(true);
                    UILabel rankLabel = temp.transform.Find("rank").GetComponent<UILabel>();
                    UILabel nameLabel = temp.transform.Find("name").GetComponent<UILabel>();
                    UILabel damageLabel = temp.transform.Find("diamage").GetComponent<UILabel>();
                    // Rank numbers follow list order: the first entry shows 1, the second 2, and
                    // so on. No rank field from the reply is used.
                    rankLabel.text = QLanguage.GetLangCustom("WorldBoss_RankNum").Replace("%1", (j + 1).ToString());
                    nameLabel.text = resultInfo[j].name;
                    damageLabel.text = QLanguage.GetLangCustom("WorldBoss_Diamage").Replace("%1", resultInfo[j].damage.ToString());
                }
                rankGrid.repositionNow = true;
                rankGrid.gameObject.SetActive(true);
                noRankLabel.gameObject.SetActive(false);
            }

        }

        private void LoadPetFinished(int monsterId)
        {
            MonsterDescCfg monsterCfg = CfgManager.GetConfigById<MonsterDescCfg>(monsterId);
            // Resolves the model in two steps: MonsterDescCfg gives a Model id, and that id
            // selects the AnimationCfg whose Model names the asset bundle to load.
            AnimationCfg animationCfg = CfgManager.GetConfigById<AnimationCfg>((int)monsterCfg.Model);
            GameObject target = QResourceManager.Instance.LoadMainAssetBundle(animationCfg.Model, QAssetBundleType.Character);
            target.transform.ChangeLayer(GameConfig.LAYER_Actor);
            target.transform.parent = bossTransform;
            target.transform.localPosition = Vector3.zero;
            Vector3 pos = target.transform.position;
            // The model first snaps to the bossPos anchor, then drops by HeightOffset in world
            // space. An offset of 0.5 at anchor y = 2 puts it at y = 1.5.
            target.transform.position = new Vector3(pos.x, pos.y - animationCfg.HeightOffset, pos.z);
            // Turns the model 180 degrees plus the configured InitDegree about the up axis;
            // InitDegree 30 gives a 210-degree turn.
            target.transform.Rotate(Vector3.up * (180 + animationCfg.InitDegree));
            target.transform.localScale = Vector3.one * (initScale);
            // Starts the idle clip; the final false argument is passed through to
            // QCommon.PlayAnimation.
            QCommon.PlayAnimation(target.GetComponent<Animation>(), "idle", animationCfg.Id, false);
        }
        /// <summary>
        /// type 1 为主界面    2为场景界面
        /// </summary>
        /// <param name="type"></param>
        public void InitUIInfo(int type)
        {
            // Type 1 restores the countdown and tips widgets and hides the leave button, then
            // calls the handler that matches the stored state, as if that event had just fired.
            if (type == 1)
            {
                countDownLabel.gameObject.SetActive(true);
                countDownNameLabel.gameObject.SetActive(true);
                tipsLable.gameObject.SetActive(true);
                exitButton.gameObject.SetActive(false);
                switch (worldBossData.worldBossState)
                {
                    case QWorldBossData.WorldBossState.NotOpenWorldActive:
                        OnBossEnd_Handler(null);        //(未开启)全部降级为活动结束的情况
                        break;
                    case QWorldBossData.WorldBossState.OpenWorldActive:
                        // An open state with no active time left is rewritten to
                        // NotOpenWorldActive and shown as ended, so a stale open state cannot show
                        // the running view.
                        if (worldBossData.GetActiveSeconds() > 0)
                        {
                            OnWorldBossStart(null);              //首次进入游戏在活动开启的情况下 默认为活动开启的状态
                        }
                        else
                        {
                            worldBossData.worldBossState = QWorldBossData.WorldBossState.NotOpenWorldActive;
                            OnBossEnd_Handler(null);//      （已开启） (避免全部降级活动结束后的  活动未开启  出现  活动开始的情况 ) 活动开启但是结束时间小于0   则执行活动未开始
                        }
                        break;
                    case QWorldBossData.WorldBossState.WorldBossActiveEnd:
                        OnBossEnd_Handler(null);   //     (已结束)  活动开启状态 正常找  若打开界面仍为结束的状态  重新请求全局数据  显示下次活动开启时间
                        // Ended state: the end tips are shown now, and new open info is requested.
                        // Its arrival event runs InitUI again.
                        worldBossData.RequestBossOpenInfo();

                        break;
                    case QWorldBossData.WorldBossState.StartCountDown:
                        OnWorldBossCountDownStart(null);
                        break;
                    case QWorldBossData.WorldBossState.StartEnterWorldBoss:
                        OnWorldBossPreStart(null);
                        break;
                }
            }
            else if (type == 2)
            {
                // Scene mode hides and disables the enter button and the countdown widgets, and
                // shows only the leave button.
                enterSceneButton.gameObject.SetActive(false);
                QCommon.SetBtnEnabled(enterSceneButton, false);
                countDownLabel.gameObject.SetActive(false);
                countDownNameLabel.gameObject.SetActive(false);
                tipsLable.gameObject.SetActive(false);
                exitButton.gameObject.SetActive(true);
            }
        }

        private void SetRewardIcon(int rewardId, Transform trans, int itemCount)
        {
            // The icon is renamed to its item id so that ShowGoodTips can parse obj.name when the
            // icon has no ID child.
            trans.name = rewardId.ToString();
            QGoodsIconParamStruct goodsParam =
                QGoodsIconParamStruct.GetGoodsIconParamByCfgId(rewardId);
            QCommon.SetCommonItemSprite(trans, goodsParam, itemCount);
            UIEventListener.Get(trans.gameObject).onClick = ShowGoodTips;
        }
        /// <summary>
        /// obj  有可能点击到图标外  需要判断
        /// </summary>
        /// <param name="obj"></param>
        private void ShowGoodTips(GameObject obj)
        {
            // An icon with an ID label, such as the kill reward icon, gives its id from that
            // label; any other icon gives it through its object name. int.Parse throws if either
            // is not numeric.
            Transform id = obj.transform.Find("ID");
            int cfgId = 0;
            if (null != id)
            {
                cfgId = int.Parse(id.GetComponent<UILabel>().text);
            }
            else
            {
                cfgId = int.Parse(obj.name);
            }

            QUIManager.Instance.CreateCommonGoodsTips(cfgId);
        }

        private void SetRewardItem(GameObject item, WorldBossRewardCfg rewardCfg)
        {
            UILabel rankLabel = item.transform.Find("Desc").GetComponent<UILabel>();
            String rankLevel;
            int rankStart = rewardCfg.PlayerRankStart;
            int rankEnd = rewardCfg.PlayerRankEnd;
            // Builds the rank text. Start 3 and end 3 gives "3"; start 4 and end 10 gives "4-10".
            // An end above 999 keeps only the start, so start 51 and end 9999 gives "51" followed
            // by the AFTERLEVEL suffix.
            if (rankStart == rankEnd)
            {
                rankLevel = rankStart.ToString();
            }
            else
            {
                rankLevel = rankStart + "-" + rankEnd;
                if (rankEnd > 999)
                {
                    rankLevel = rankStart.ToString();
                }
            }
            Transform icon1 = item.transform.Find("Icon1");
            Transform icon2 = item.transform.Find("Icon2");
            Transform icon3 = item.transform.Find("Icon3");
            // Every row fills all three icons. An Icon child missing from the row template would
            // make SetRewardIcon fail on a null transform.
            SetRewardIcon((int)rewardCfg.ItemId1, icon1, rewardCfg.ItemNum1);
            SetRewardIcon((int)rewardCfg.ItemId2, icon2, rewardCfg.ItemNum2);
            SetRewardIcon((int)rewardCfg.ItemId3, icon3, rewardCfg.ItemNum3);
            if (rankEnd > 999)
            {
                rankLabel.text = rankLevel + QLanguage.GetLangCustom("AFTERLEVEL");
            }
            else
            {
                rankLabel.text = QLanguage.GetLangCustom("RANKNUM").Replace("%1", rankLevel);
            }
        }

        private void OnClick_BtnRank(GameObject obj)
        {
            // The tips panel takes the rank list's old visibility before the list flips, so
            // exactly one of them is shown. A hidden list means: tips off, list on.
            tipsPanelTrans.gameObject.SetActive(rankGridTrans.gameObject.activeSelf);
            rankGridTrans.gameObject.SetActive(!rankGridTrans.gameObject.activeSelf);
        }

        private void OnClick_BtnExit(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_WorldBossEnter");
        }

        private void OnClick_BtnExitScene(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_WorldBossEnter");
            // Leaving closes the panel and changes to scene 2048 with the -1 argument.
            QSceneManager.Instance.ChangeScene(2048, -1);
        }

        private void OnClick_BtnEnterScene(GameObject obj)
        {
            // Creates the internal data again before the scene change; the scene change passes the
            // extra argument 200 that the leave path does not.
            worldBossData.CreateInternalData();
            QSceneManager.Instance.ChangeScene(2048, -1, 200);
        }

        private void OnWorldBossCountDownStart(System.Object param)
        {
            //进入倒计时  按钮不可用
            QCommon.SetBtnEnabled(enterSceneButton, false);
            // In the countdown phase the enter button is disabled and the timer counts down
            // GetLeftSeconds.
            tipsLable.gameObject.SetActive(false);
            countDownNameLabel.text = QLanguage.GetLangCustom("WORLDBOSSSPRETARTNAME");
            countDownController.SetCountDownTimeAux(worldBossData.GetLeftSeconds());
        }
        private void OnWorldBossPreStart(System.Object param)
        {
            enterSceneButton.gameObject.SetActive(true);
            // Entering is allowed only when the leave button is hidden, that is, outside the scene
            // mode set by InitUIInfo(2).
            QCommon.SetBtnEnabled(enterSceneButton, !exitButton.gameObject.activeSelf);
            tipsLable.gameObject.SetActive(false);
            countDownNameLabel.text = QLanguage.GetLangCustom("WORLDBOSSSPRETARTNAME");
            countDownController.SetCountDownTimeAux(worldBossData.GetLeftSeconds());
        }

        private void OnWorldBossStart(System.Object param)
        {
            enterSceneButton.gameObject.SetActive(true);
            QCommon.SetBtnEnabled(enterSceneButton, !exitButton.gameObject.activeSelf);
            tipsLable.text = QLanguage.GetLangCustom("WORLDBOSSSTART");
            countDownNameLabel.text = QLanguage.GetLangCustom("Real_CloseCountDowm") + QLanguage.GetLangCustom("Common_Symbol");
            // While the boss is running, the timer counts down GetActiveSeconds instead of
            // GetLeftSeconds as in the earlier phases.
            countDownController.SetCountDownTimeAux(worldBossData.GetActiveSeconds());

        }
        private void OnBossEnd_Handler(System.Object param)
        {
            MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(160001);
            // MiscCfg 160001 Para1 gets a colon after its second character, so "1230" becomes
            // "12:30". Insert throws if Para1 is shorter than two characters.
            String str = miscCfg.Para1.Insert(2, ":");
            tipsLable.text = QLanguage.GetLangCustom("WORLDBOSSSEND").Replace("%1", str);
            QCommon.SetBtnEnabled(enterSceneButton, false);
            countDownNameLabel.gameObject.SetActive(false);
            countDownLabel.gameObject.SetActive(false);
        }

        /// <summary>
        /// 请求到全局数据之后重新加载UI
        /// </summary>
        /// <param name="param"></param>
        private void OnWorldBossOpenInfoGet_Handler(System.Object param)
        {
            // Rebuilds the panel from the newly received data. The reward grid guard in InitUI
            // stops the rows from being added twice.
            InitUI();
        }

    }
}
