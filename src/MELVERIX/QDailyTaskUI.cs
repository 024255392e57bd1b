/*
 * Builds the daily task list panel from QDailyTaskData's task items and handles going to a task,
 * claiming a reward and refreshing rows afterwards. PreInit creates the data's internal data and
 * finds the template and grid, then PostInit calls setInfo, which clones one row per visible task.
 * A claim sends a request and blocks further claims through bFlag. The data side then raises
 * EVENT_UI_UPDATE_DAILY_TASK_ITEM, which plays an effect on that row and starts a 1.5 second
 * timer. DestroyEffect then removes the row, clears the flag and rebuilds the whole list. Closing
 * or destroying the panel cancels that timer.
 */
using System.Collections.Generic;
using MELVERIX;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// One daily task as the panel sees it: its config, whether it is complete or claimed, and its
    /// current progress.
    /// </summary>
    public class TaskItem
    {
        public DailyTaskCfg mDailyTaskTasks;
        public bool mIsComplete;
        public int mCurrenProcess;
        public bool mIsClaimed;
    }


    public class QDailyTaskUIController : QBaseController
    {
        /// <summary>
        /// Hidden prototype row that setInfo clones for each shown task.
        /// </summary>
        private Transform mTemplate;
        private UIGrid mUIGrid;
        private QDailyTaskData mData;
        /// <summary>
        /// Rows created by setInfo; they are destroyed and the list is cleared before each rebuild.
        /// </summary>
        private List<Transform> mTaskTransform = new List<Transform>();
        /// <summary>
        /// True while a claim request is pending; DestroyEffect sets it back to false.
        /// </summary>
        private bool bFlag = false;

        protected override void PreInit()
        {
            mData = QDailyTaskData.Instance;
            // Paired with DestroyInternalData in DoDestroy.
            mData.CreateInternalData();
            InitUI();
        }

        void InitUI()
        {
            Transform tfRoot = transform.Find("Root/Panel");
            //退出按钮
            Transform tran = tfRoot.Find("BtnExit");
            UIEventListener.Get(tran.gameObject).onClick = OnClcickClose;
            Transform tran1 = tfRoot.Find("Task");
            mTemplate = tran1.Find("Template");
            mTemplate.gameObject.SetActive(false);
            mUIGrid = tran1.Find("List/ScrollView/UIGrid").GetComponent<UIGrid>();

            // Button captions are set once on the template, so every cloned row inherits them.
            UILabel go = mTemplate.FindChild("buttonGo/Label").GetComponent<UILabel>();
            go.text = QLanguage.GetLangWithSpace("Quick_Buy_Btn_Goto");
            UILabel getran = mTemplate.FindChild("buttonGet/Label").GetComponent<UILabel>();
            getran.text = QLanguage.GetLangWithSpace("Common_Claim");
        }

        protected override void PostInit()
        {
            mData.IsAlreadyShowEffect = true;
            mData.NewRemindState();
            setInfo();
        }

        /// <summary>
        /// Moves complete items to the front in place, on the data's shared list. A complete item
        /// at index i is moved to index 0, which shifts the items before it right by one, so index
        /// i+1 is still the next item to check. For example, [A, B done, C done] becomes [B, A, C]
        /// and then [C, B, A]. Complete items end up reversed; incomplete ones keep their order.
        /// </summary>
        void SortData(List<TaskItem> TaskItemManger)
        {
            for (int i = 0; i < TaskItemManger.Count; i++)
            {
                if (TaskItemManger[i].mIsComplete)
                {
                    TaskItem temp = TaskItemManger[i];
                    TaskItemManger.Remove(temp);
                    TaskItemManger.Insert(0,temp);
                }
            }
        }
        /// <summary>
        /// Adds rows to the grid without removing existing ones, so callers must clear
        /// mTaskTransform first, as UpdateDailyTaskProcess_Handler does.
        /// </summary>
        void setInfo()
        {
            List<TaskItem> TaskItemManger = mData.mTaskItem;
            SortData(TaskItemManger);
            bool isBackUser = QYPlayerInfoData.Instance.IsBackUser();

            for (int i = 0; i < TaskItemManger.Count; i++)
            {
                int id = TaskItemManger[i].mDailyTaskTasks.Id;
                bool flag = false;

                //decidetype 1老系统  2级别
                int decidetype = TaskItemManger[i].mDailyTaskTasks.DecideType;
                // Type 1 asks QTaskDataNew whether the function with id DecidePara is unlocked.
                // Any other type compares the player level with DecidePara, so DecidePara 20 at
                // level 19 hides the task.
                if (decidetype == 1)
                {
                    flag = QTaskDataNew.IsFunctionUnlock(TaskItemManger[i].mDailyTaskTasks.DecidePara, 0, 0, QTaskDataNew.UnlockType.OnlyId);
                }
                else
                {
                    int level = QYPlayerInfoData.Instance.Level;
                    flag = level >= TaskItemManger[i].mDailyTaskTasks.DecidePara ? true : false;
                }
                if (!flag)
                {

                    continue;
                }

                // Tasks that are both complete and claimed get no row.
                if (TaskItemManger[i].mIsComplete && TaskItemManger[i].mIsClaimed)
                {
                    continue;
                }
                Transform tmpTran = ((GameObject)Instantiate(mTemplate.gameObject)).transform;
                tmpTran.parent = mUIGrid.transform;
                tmpTran.gameObject.SetActive(true);
                tmpTran.localPosition = Vector3.zero;
                tmpTran.localScale = Vector3.one;
                // The row name is the task id; UpdateDailyTaskItem_Handler finds the row by
                // comparing with this name.
                tmpTran.name = id.ToString();

                Transform buttonGo = tmpTran.Find("buttonGo");
                // The id suffix is how the click handlers recover which task was clicked.
                buttonGo.name = "buttonGo_" + id.ToString();
                Transform label_Integral = tmpTran.Find("Integral");
                // The Integral marker shows only for players who count as back users when the task
                // gives BackCredits.
                if (label_Integral != null && TaskItemManger[i].mDailyTaskTasks.BackCredits > 0 && isBackUser)
                {
                    label_Integral.gameObject.SetActive(true);
                }
                else if (label_Integral != null)
                {
                    label_Integral.gameObject.SetActive(false);
                }
                UIEventListener.Get(buttonGo.gameObject).onClick = OnClickGoButtonGo;
                Transform buttonGet = tmpTran.Find("buttonGet");
                UIEventListener.Get(buttonGet.gameObject).onClick = OnClickGoButtonGet;
                buttonGet.name = "buttonGet_" + id.ToString();
                // A complete task shows the claim button and the highlight; otherwise the go
                // button and the normal background are shown.
                if (TaskItemManger[i].mIsComplete)
                {
                    buttonGet.gameObject.SetActive(true);
                    tmpTran.Find("bg01").gameObject.SetActive(false);
                    tmpTran.Find("light").gameObject.SetActive(true);
                    buttonGo.gameObject.SetActive(false);
                }
                else
                {
                    tmpTran.Find("bg01").gameObject.SetActive(true);
                    tmpTran.Find("light").gameObject.SetActive(false);

                    buttonGet.gameObject.SetActive(false);
                    buttonGo.gameObject.SetActive(true);
                }

                //Icon
                UISprite icon = tmpTran.Find("TaskBg/Task_icon").GetComponent<UISprite>();
                icon.spriteName = TaskItemManger[i].mDailyTaskTasks.IconName;
                //名字
                UILabel name = tmpTran.Find("TaskName").GetComponent<UILabel>();
                name.text = QLanguage.GetLang(LangConfig.DAILYTASK_NAME, id);
                //描述
                UILabel desc = tmpTran.Find("desc").GetComponent<UILabel>();
                desc.text = QLanguage.GetLang(LangConfig.DAILYTASK_DESC, id);
                //奖励1
                Transform reward1 = tmpTran.Find("Reward1");
                // The reward's config id is stored as the object name so OnClickItem can parse it
                // back with int.Parse.
                reward1.name = TaskItemManger[i].mDailyTaskTasks.Reward1.ToString();
                UIEventListener.Get(reward1.gameObject).onClick = OnClickItem;
                QGoodsIconParamStruct goodParam1 = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(TaskItemManger[i].mDailyTaskTasks.Reward1);
                if (goodParam1.ConfigType != QConfigType.ILLEGAL)
                {
                    reward1.gameObject.SetActive(true);
                    QCommon.SetCommonItemSprite(reward1, goodParam1, 1, false);
                    UILabel label = reward1.Find("LabelCount").GetComponent<UILabel>();
                    label.text = "x" + TaskItemManger[i].mDailyTaskTasks.Reward1Num.ToString();
                }
                else
                {
                    reward1.gameObject.SetActive(false);
                }

                //奖励2
                Transform reward2 = tmpTran.Find("Reward2");
                reward2.name = TaskItemManger[i].mDailyTaskTasks.Reward2.ToString();
                UIEventListener.Get(reward2.gameObject).onClick = OnClickItem;
                QGoodsIconParamStruct goodParam2 = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(TaskItemManger[i].mDailyTaskTasks.Reward2);
                // Unlike Reward1, the icon and border are set directly on the sprite and its
                // Border child.
                if (goodParam2.ConfigType != QConfigType.ILLEGAL)
                {
                    reward2.gameObject.SetActive(true);
                    UISprite item = reward2.GetComponent<UISprite>();
                    UISprite Border = reward2.Find("Border").GetComponent<UISprite>();
                    QCommon.SetIconSprite(item, goodParam2.Icon, goodParam2.AtlasName);
                    QCommon.SetBorderSprite(Border, goodParam2.QualityIcon);

                    UILabel label = reward2.Find("LabelCount").GetComponent<UILabel>();
                    label.text = "x" + TaskItemManger[i].mDailyTaskTasks.Reward2Num.ToString();
                }
                else
                {
                    reward2.gameObject.SetActive(false);
                }

                UILabel taskNum = tmpTran.Find("taskNum").GetComponent<UILabel>();
                // For example, progress 3 of 5 shows "3/5".
                taskNum.text = TaskItemManger[i].mCurrenProcess + "/" + TaskItemManger[i].mDailyTaskTasks.RequireProgress;

                mTaskTransform.Add(tmpTran);
            }

            // The grid lays out the new rows on its next update.
            mUIGrid.repositionNow = true;
        }

        void OnClickItem(GameObject obj)
        {
            QUIManager.Instance.CreateCommonGoodsTips(int.Parse(obj.name));
        }

        /// <summary>
        /// Cancels any pending effect timer so DestroyEffect won't run after the panel is gone.
        /// </summary>
        protected override void DoDestroy()
        {
            QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_DAILY_TASK_EFFECT_CUT_DOWN);
            mData.DestroyInternalData();
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_DAILY_TASK_ITEM, UpdateDailyTaskItem_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_DAILY_TASK_ITEM, UpdateDailyTaskItem_Handler);
        }

        // 任务进度更新
        void UpdateDailyTaskProcess_Handler(object param)
        {
            for (int i = 0; i < mTaskTransform.Count; i++)
            {
                mTaskTransform[i].parent = this.transform;
                GameObject.Destroy(mTaskTransform[i].gameObject);
            }
            mTaskTransform.Clear();
            setInfo();
        }

        void OnClickGoButtonGo(GameObject obj)
        {
            int id = QCommon.GetIntFromStringEnding(obj.name);
            DailyTaskCfg daily = CfgManager.GetConfigById<DailyTaskCfg>(id, false);
            if (daily != null)
            {
                // A nonzero Shortcut jumps to that place and closes this panel. Zero shows a popup
                // with Cancel, which has no callback, and OK, which calls OnClick_Confirm.
                if (daily.Shortcut != 0)
                {
                    QCommon.QuickJump(daily.Shortcut);
                    QUIManager.Instance.RemoveUIByName("UI_DailyTask");
                }
                else
                {
                    List<string> mButtonsArr = new List<string>() { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK") };
                    List<QCommonPopupUIController.Callback> callbackHandle = new List<QCommonPopupUIController.Callback>() { null, OnClick_Confirm };
                    string dscribe = QLanguage.GetLang(LangConfig.DAILYTASK_SHRTCURDESC, daily.Id);
                    QCommon.CreateCommonPopup(dscribe, mButtonsArr, callbackHandle);
                }
            }
        }

        void OnClick_Confirm()
        {

        }

        // 领取任务奖励
        void OnClickGoButtonGet(GameObject obj)
        {
            // Full bags are checked before the pending flag, so the tip shows even while a claim
            // is in flight.
            if (QYBagData.Instance.IsAnyBagFull())
            {
                QCommon.CreateBagFullTipsUI();
                return;
            }

            // Blocks repeated claims until DestroyEffect clears the flag after the server-driven
            // update.
            if (bFlag)
                return;

            int id = QCommon.GetIntFromStringEnding(obj.name);
            mData.internalData.RequestGetDailyTaskPrizeInfo(id);
            bFlag = true;
        }

        void UpdateDailyTaskItem_Handler(object param)
        {
            // The event parameter must be the boxed int task id, matching the row name set in
            // setInfo.
            int id = (int)param;
            for (int i = 0; i < mTaskTransform.Count; i++)
            {
                if (mTaskTransform[i].name.Equals(id.ToString()))
                {
                    //Sorry to do this  for effect
                    Transform parTem = mTaskTransform[i];
                    // The row is moved out of the grid so the effect plays on it in place while it
                    // waits to be removed.
                    parTem.parent = this.transform;
                    if (parTem != null)
                    {
                        QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool("8_renwushuaxin", 3, parTem);
                        if (fxInfo != null)
                        {
                            Transform tran = fxInfo.fxObject.transform;
                            tran.localScale = new Vector3(180.0f, 150.0f, 180.0f);
                            tran.localPosition = new Vector3(-270.0f, 25.0f, 0.0f);
                            QCommon.ChangeParticleRenderQueue(fxInfo.fxObject.transform, 3045);
                            // After 1.5 seconds DestroyEffect receives this row's GameObject; the
                            // timer is keyed by CORE_DAILY_TASK_EFFECT_CUT_DOWN so closing can
                            // cancel it.
                            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DAILY_TASK_EFFECT_CUT_DOWN, DestroyEffect, parTem.gameObject, 1.5f);
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Destroys the row that played the effect and clears the claim flag. It then rebuilds all
        /// rows, so the claimed task disappears and the order is refreshed.
        /// </summary>
        void DestroyEffect(object param)
        {
            GameObject temparTransfrom = (GameObject)param;
            if (temparTransfrom != null)
            {
                GameObject.Destroy(temparTransfrom);
                mTaskTransform.Remove(temparTransfrom.transform);
            }
            mUIGrid.repositionNow = true;
            bFlag = false;
            UpdateDailyTaskProcess_Handler(null);
        }

        void OnClcickClose(GameObject obj)
        {
            // Cancels the pending effect timer first so DestroyEffect can't touch the removed
            // panel, then refreshes the reminder state and closes.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_DAILY_TASK_EFFECT_CUT_DOWN);
            QDailyTaskData.Instance.NewRemindState();
            QUIManager.Instance.RemoveUIByName("UI_DailyTask");
        }
    }
}
