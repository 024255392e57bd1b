/*
 * Drives the seven-day goal window: a row of seven day tabs, a list of the chosen day's tasks with
 * go, claim, overdue or done states, and a separate seventh-day page that shows an NPC model and
 * cumulative progress. InitUI finds every widget once and builds a fixed pool of task rows from a
 * hidden template. InitUIValue then reads the shared QSevenGoalData singleton to pick the day to
 * show. It is rerun whenever goal info arrives or a task commit event fires. Tab and row clicks
 * send the user to InitList or InitPage, and both of those go through InitButtonState to redraw
 * the tabs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QSevenGoalUIController : QBaseController
    {
        /// <summary>
        /// Matches the seven tab buttons and the seven day-label keys; day seven also selects the
        /// special cumulative page.
        /// </summary>
        private const int MAX_DAY = 7;

        /// <summary>
        /// Size of the task-row pool; rows are created once in InitUI and reused for every day.
        /// </summary>
        private int GRID_MAX_COUNT = 10;
        private Transform cacheTrans;
        private QSevenGoalData data;

        private Transform[] btnArray;
        private UILabel[] arrayLab = new UILabel[7];

        private Transform tempTrans;
        private UIGrid grid;
        private Transform content1;
        private Transform content2;
        private Transform closeBtn;
        private ActorBase actorModel;
        /// <summary>
        /// One-based day last drawn by InitList or InitPage; OnReward_ClaimSuccess redraws this
        /// day.
        /// </summary>
        private int currentIndex;

        private QCountDownLabelController labelController;

        protected override void PreInit()
        {
            QEventCenter.Instance.SendEvent(QEventType.EGE_TIPS_REMIND, FunctionId.SEVEN_DAYS);
            // Allocated here, before InitUI runs, because InitUI fills it while wiring the tab
            // buttons.
            btnArray = new Transform[MAX_DAY];

            data = QSevenGoalData.Instance;
            InitUI();
        }

        private void InitUI()
        {
            cacheTrans = transform;
            Transform panelTrans = cacheTrans.Find("Root/Panel");
            closeBtn = panelTrans.Find(@"BtnExit");
            UIEventListener.Get(closeBtn.gameObject).onClick = OnClick_BtnClose;
            tempTrans = panelTrans.Find(@"Right/Seven1/Template");
            grid = panelTrans.Find(@"Right/Seven1/List/ScrollView/UIGrid").GetComponent<UIGrid>();
            content1 = panelTrans.Find("Right/Seven1");
            content2 = panelTrans.Find("Right/Seven2");
            UILabel takeLab = tempTrans.Find("buttonGet/Label").GetComponent<UILabel>();
            takeLab.text = QLanguage.GetLangWithSpace("Common_Claim");
            UILabel goLab = tempTrans.Find("buttonGo/Label").GetComponent<UILabel>();
            goLab.text = QLanguage.GetLangWithSpace("Quick_Buy_Btn_Goto");
            // The template only supplies clones; its button labels are set above so every clone
            // inherits the localized text.
            tempTrans.gameObject.SetActive(false);

            for (int i = 0; i < GRID_MAX_COUNT; i++)
            {
                Transform trans = (Instantiate(tempTrans.gameObject) as GameObject).transform;
                trans.parent = grid.transform;
                trans.LocalNormalize();
                trans.gameObject.SetActive(false);
                // Free rows are named "0", "-1", "-2" and so on by pool position; InitList finds
                // rows by these names, and InitItem later renames a used row to its task id.
                trans.name = (i * -1).ToString();
                Transform topPlayerBtn = trans.Find("buttonGo");
                // Handlers are bound once per row; they read the row's current name when clicked,
                // so a renamed row reports the task it now shows.
                UIEventListener.Get(topPlayerBtn.gameObject).onClick = OnClick_BtnGo;
                Transform hirePlayerBtn = trans.Find("buttonGet");
                UIEventListener.Get(hirePlayerBtn.gameObject).onClick = OnClick_BtnReward;
            }
            Transform tabPanel = panelTrans.Find(@"Right");
            for (int i = 0; i < MAX_DAY; i++)
            {
                // Tabs are named Button_1 to Button_7; OnClick_BtnTab turns the trailing number
                // back into the one-based day index.
                Transform btn = tabPanel.Find("Button_" + (i + 1));
                btnArray[i] = btn;
                arrayLab[i] = btn.Find("Label").GetComponent<UILabel>();
                UIEventListener.Get(btn.gameObject).onClick = OnClick_BtnTab;
            }

            Transform timeGet = panelTrans.Find(@"Left/labelNode");
            labelController = timeGet.Find("countDownLabel").GetComponent<QCountDownLabelController>();
            // Keys are matched by position to arrayLab, so index 0 labels the first day tab.
            string[] tableArray = new string[] { "SevenDay_OneDay", "SevenDay_SecondDay", "SevenDay_ThirdDay", "SevenDay_ForthDay", "SevenDay_FifthDay", "SevenDay_SixthDay", "SevenDay_SeventhDay" };
            for (int i = 0; i < arrayLab.Length; i++)
            {
                arrayLab[i].text = QLanguage.GetLangCustom(tableArray[i]);
            }
            UILabel activityEndTimeLabel = timeGet.Find("label").GetComponent<UILabel>();
            activityEndTimeLabel.text = QLanguage.GetLangCustom("SevenDay_ActivityEndTime") + QLanguage.GetLangCustom("Common_Symbol");
            UILabel specGetLabel = content2.Find("ButtonGet/Label").GetComponent<UILabel>();
            specGetLabel.text = QLanguage.GetLangWithSpace("Common_Claim");
        }
        protected override void PostInit()
        {
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { type = QRemindType.SEVENGOAL });
            InitUIValue();
        }
        protected override void DoDestroy()
        {
            if (actorModel != null)
                QActorManager.Instance.ReleaseActor(actorModel);
        }
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EGE_REWARD_CLAIMED, OnReward_ClaimSuccess);
            QEventCenter.Instance.RegisterEvent(QEventType.EGT_SEVENGOALINFOGET, OnSevenGoalInfoGet_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EGT_SEVENGOAL_COMMIT, OnTaskCommit_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EGE_SEVENGOAL_COMMIT, OnTaskCommit_Handler);
        }
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EGE_REWARD_CLAIMED, OnReward_ClaimSuccess);
            QEventCenter.Instance.UnregisterEvent(QEventType.EGT_SEVENGOALINFOGET, OnSevenGoalInfoGet_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EGT_SEVENGOAL_COMMIT, OnTaskCommit_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EGE_SEVENGOAL_COMMIT, OnTaskCommit_Handler);
        }

        private void InitUIValue()
        {
            // A negative day means goal info has not been loaded yet; the info-get event handler
            // calls this method again.
            if (data.currentDay < 0)
            {
                data.RequestSevenInfo();
                return;
            }
            labelController.SetCountDownTimeAux(data.GetleftTime(), QCountDownLabelController.ShowTimeType.WithDay);
            // Past the seventh day the data supplies its own index; for example, with currentDay
            // 9, GetCurrentDayIndex decides, and the list is drawn only if that result is seven or
            // less.
            int startIndex = data.currentDay;
            if (data.currentDay > MAX_DAY)
            {
                startIndex = data.GetCurrentDayIndex();
            }
            if (startIndex <= MAX_DAY)
            {
                InitList(startIndex);
            }

            MiscCfg blackShopNPCCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscCfgDefine.MiscCfg.SevenGoalSpeConfigId);
            // Para1 of the misc config entry is parsed as the id of the animation config used for
            // the NPC.
            AnimationCfg npcAnimationModel = CfgManager.GetConfigById<AnimationCfg>(int.Parse(blackShopNPCCfg.Para1));
            // A new actor is made on every call to this method; the previous one is released first,
            // and the last one is released in DoDestroy.
            if (actorModel != null)
                QActorManager.Instance.ReleaseActor(actorModel);
            actorModel = QActorManager.Instance.CreatePet((PetCfg)null, npcAnimationModel);
            Transform anchor = actorModel.Instance.transform;
            anchor.parent = content2.Find("Pos");
            // The model is lowered by its height offset and turned 180 degrees about the vertical
            // axis under the Pos anchor on the seventh-day page.
            anchor.localPosition = new Vector3(0, -npcAnimationModel.HeightOffset, 0);
            anchor.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            float maxAxis = 160f;
            QActorManager.Instance.ScaleActorWithFx(actorModel, maxAxis);
            QCommon.PlayAnimation(actorModel, "idle", false);
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_SevenDay");
        }
        private void OnClick_BtnGo(GameObject obj)
        {
            // The row's name was set to the task config id in InitItem, so it identifies which
            // task's shortcut to follow; rows with no positive shortcut do nothing.
            int configId = QCommon.GetIntFromStringEnding(obj.transform.parent.name);
            SevenTargetCfg configCache = CfgManager.GetConfigById<SevenTargetCfg>(configId);
            if (configCache.Shortcut > 0)
            {
                QCommon.QuickJump(configCache.Shortcut);
            }
        }

        private void OnClick_BtnReward(GameObject obj)
        {
            // A full bag stops the claim request before it is sent and shows the bag-full tip
            // instead.
            if (QYBagData.Instance.IsAnyBagFull())
            {
                QCommon.CreateBagFullTipsUI();
                return;
            }

            int cfgId = QCommon.GetIntFromStringEnding(obj.transform.parent.name);
            data.RequestClaimSevenTarget(data.GetSevenGoalTaskInfo(cfgId));
        }

        private void OnClick_BtnTab(GameObject obj)
        {
            // The seventh tab opens the cumulative page even before day seven. Other tabs open
            // only if reached. For example, with currentDay 3: tab 7 shows the page, tab 2 shows
            // its list, and tab 5 shows the not-open tip.
            int index = QCommon.GetIntFromStringEnding(obj.name);
            if (data.currentDay < MAX_DAY && index == MAX_DAY)
            {
                InitPage();
            }
            else if (index <= data.currentDay)
            {
                InitList(index);
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("SevenGoalNotOpen"));
                return;
            }
            // Reached only when a page or list was drawn; the rejected branch returns early and
            // keeps the old highlight.
            UpdataBtnChoseState(index);
        }
        private void OnClick_RewardIcon(GameObject obj)
        {
            // The icon's trailing number selects the reward slot; any value other than 1 or 2
            // falls through to the third reward.
            int rewardIndex = QCommon.GetIntFromStringEnding(obj.name);
            int cfgId = QCommon.GetIntFromStringEnding(obj.transform.parent.name);
            SevenTargetCfg configCache = CfgManager.GetConfigById<SevenTargetCfg>(cfgId);
            int itemId;
            if (rewardIndex == 1)
                itemId = configCache.RewardId1;
            else if (rewardIndex == 2)
                itemId = configCache.RewardId2;
            else
                itemId = configCache.RewardId3;

            QUIManager.Instance.CreateCommonGoodsTips(itemId);
        }
        private void OnSevenGoalInfoGet_Handler(object obj)
        {
            InitUIValue();
        }

        private void OnTaskCommit_Handler(object obj)
        {
            InitUIValue();
        }

        private void OnReward_ClaimSuccess(object obj)
        {
            QSoundManager.Instance.PlaySfx((int)QSound.UI_jiangli_01);
            // Redraws the day last shown so the claimed row changes state; a currentIndex of 7 set
            // by InitPage also passes this check.
            if (currentIndex <= MAX_DAY)
            {
                InitList(currentIndex);
            }
        }

        private void InitPage()
        {
            content1.gameObject.SetActive(false);
            content2.gameObject.SetActive(true);
            InitButtonState(MAX_DAY);
            currentIndex = MAX_DAY;
            QCommon.PlayAnimation(actorModel, "idle", false);
            // The first task of the seventh day is used as the cumulative task for this page.
            QSevenGoalData.QSevenGoalTaskInfo taskInfo = data.totalDayGoalList[6].taskInfo[0];
            Transform buttonGo = content2.Find("ButtonGet");
            Transform alreadyGo = content2.Find("Complete");
            // Both markers start hidden; this method never shows the claim button, and it shows
            // Complete only once the reward has been taken.
            buttonGo.gameObject.SetActive(false);
            alreadyGo.gameObject.SetActive(false);
            switch (taskInfo.rewardState)
            {
                case QSevenGoalData.SevenGoalRewardState.HAS_REWARD:
                    alreadyGo.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
            UILabel progressValue = content2.Find("Progress").GetComponent<UILabel>();
            // With three days completed the placeholder %1 becomes "3/7".
            string s = taskInfo.completetCount + "/" + MAX_DAY;
            progressValue.text = QLanguage.GetLangCustom("SevenDay_CumulativeLog").Replace("%1", s);
        }

        private void InitList(int dayIndex)
        {
            content1.gameObject.SetActive(true);
            content2.gameObject.SetActive(false);
            currentIndex = dayIndex;
            InitButtonState(dayIndex);
            // Every reused row is reset to its free name and hidden.
            for (int i = 0; i < grid.transform.childCount; i++)
            {
                Transform child = grid.transform.GetChild(i);
                child.name = (i * -1).ToString();
                child.gameObject.SetActive(false);
            }
            // dayIndex is one-based, so day 1 reads element 0.
            QSevenGoalData.QSevenGoalDayInfo dayInfo = data.totalDayGoalList[dayIndex - 1];
            for (int i = 0; i < dayInfo.taskInfo.Count; i++)
            {
                // Rows are taken by free name in pool order, so task i uses the row named by minus
                // i.
                Transform itemTransform = grid.transform.Find((i * -1).ToString());
                itemTransform.gameObject.SetActive(true);
                InitItem(itemTransform, dayInfo.taskInfo[i]);
            }
            // Asks the grid to lay out the newly shown rows again.
            grid.repositionNow = true;
        }

        private void InitButtonState(int dayIndex)
        {
            for (int i = 0; i < MAX_DAY; i++)
            {
                UISprite sprite = btnArray[i].GetComponent<UISprite>();
                // For example, with currentDay 3: tabs 1 and 2 are white with ui09, tab 3 is white
                // with the ui010 sprite, tabs 4 to 6 are black, and tab 7 keeps whatever sprite
                // and color it already had.
                if (i < data.currentDay)
                {
                    sprite.color = Color.white;
                    sprite.spriteName = i == data.currentDay - 1 ? "atlas_SevenDay_ui010" : "atlas_SevenDay_ui09";
                }
                else if (i < MAX_DAY - 1)
                {
                    sprite.color = Color.black;
                    sprite.spriteName = "atlas_SevenDay_ui09";
                }
                
                Transform dian = btnArray[i].Find("dian");
                // The dot appears for a day with a pending reward only if that day is reached, or
                // if it is the seventh day.
                if (data.totalDayGoalList[i].hasReward)
                {
                    if (i <= data.currentDay - 1 || i == MAX_DAY - 1)
                    {
                        dian.gameObject.SetActive(true);
                        continue;
                    }
                }
                
                dian.gameObject.SetActive(false);
            }
            UpdataBtnChoseState(dayIndex);
        }

        private void UpdataBtnChoseState(int dayIndex)
        {
            for (int i = 0; i < btnArray.Length; i++)
            {
                Transform selected = btnArray[i].Find("Selected");
                // Only the tab for the one-based dayIndex shows its Selected marker.
                selected.gameObject.SetActive(i == (dayIndex - 1));
            }
        }

        private void InitRewardIcon(Transform rewardIcon, int rewardId, int rewardCount)
        {
            QGoodsIconParamStruct paramStruct = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(rewardId);
            QCommon.SetCommonItemSprite(rewardIcon, paramStruct, rewardCount);
            UIEventListener.Get(rewardIcon.gameObject).onClick = OnClick_RewardIcon;
        }

        private void InitItem(Transform itemTransform, QSevenGoalData.QSevenGoalTaskInfo itemData)
        {
            // Renaming the row to the task id lets the click handlers find the task; InitList
            // resets the name before the next redraw.
            itemTransform.name = itemData.id.ToString();

            UILabel taskDesLabel = itemTransform.Find("titleName").GetComponent<UILabel>();
            UILabel taskNumLabel = itemTransform.Find("taskNum").GetComponent<UILabel>();
            Transform timeout = itemTransform.Find("overdue");
            Transform alreadyGo = itemTransform.Find("Complete");
            Transform buttonGo = itemTransform.Find("buttonGo");
            Transform buttonGet = itemTransform.Find("buttonGet");
            buttonGet.gameObject.SetActive(false);
            buttonGo.gameObject.SetActive(false);
            alreadyGo.gameObject.SetActive(false);
            timeout.gameObject.SetActive(false);

            SevenTargetCfg cfg = CfgManager.GetConfigById<SevenTargetCfg>(itemData.id);
            taskDesLabel.text = QLanguage.GetLang(LangConfig.SEVENTARGET_TARGETDESC, itemData.id);

            // A negative count is taken as its absolute value for the completion check below.
            int currentNum = 0;
            if (itemData.completetCount < 0)
            {
                currentNum -= itemData.completetCount;
            }     
            else
            {
                 currentNum = itemData.completetCount;
            }
               

            // The label caps the shown count at the required count, so 12 of 10 displays as
            // "10/10".
            taskNumLabel.text = Mathf.Min(itemData.completetCount, itemData.needCount) + "/" + itemData.needCount;
            switch (itemData.rewardState)
            {
                case QSevenGoalData.SevenGoalRewardState.NOT_REWARD:
                    // Done but unclaimed shows only the claim button.
                    if (currentNum >= itemData.needCount)
                    {
                        buttonGet.gameObject.SetActive(true);
                        buttonGo.gameObject.SetActive(false);
                    }
                    else
                    {
                        buttonGet.gameObject.SetActive(false);
                        // StageType is compared with the current day. For example, an unfinished
                        // task with StageType 2 on day 4 is marked overdue, and on day 2 it shows
                        // the go button if it has a shortcut.
                        if (cfg.StageType < data.currentDay)
                        {
                            timeout.gameObject.SetActive(true);
                        }
                        else
                        {
                            buttonGo.gameObject.SetActive(cfg.Shortcut > 0);
                        }
                    }
                    break;
                case QSevenGoalData.SevenGoalRewardState.HAS_REWARD:
                    alreadyGo.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
            // Each row has three reward slots, icon_1 to icon_3, all hidden first.
            Transform[] icon = new Transform[3];
            for (int i = 0; i < icon.Length; i++)
            {
                icon[i] = itemTransform.Find("icon_" + (i + 1));
                icon[i].gameObject.SetActive(false);
            }

            int[] rewardIdArray = new int[3] { cfg.RewardId1, cfg.RewardId2, cfg.RewardId3 };
            int[] rewardNumArray = new int[3] { cfg.RewardNum1, cfg.RewardNum2, cfg.RewardNum3 };
            for (int i = 0; i < icon.Length; i++)
            {
                // A slot is shown only for a positive reward id, so unused reward columns stay
                // hidden.
                if (rewardIdArray[i] > 0)
                {
                    icon[i].gameObject.SetActive(true);
                    InitRewardIcon(icon[i], rewardIdArray[i], rewardNumArray[i]);
                }
            }
        }
    }
}
