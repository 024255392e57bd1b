/*
 * Keeps the client's daily task list. mTaskEvent holds progress records from the server, and
 * mTaskItem pairs each DailyTaskCfg row with its progress, completion and claimed flags. A full
 * info reply replaces the records and a push merges them by id; both rebuild mTaskItem through
 * SetTaskState, then refresh the red-dot remind and the mIsShowBtn flag. Prize claims go through
 * the nested InternalData, whose claim-reply handler stays registered while the object exists.
 * Callers pair CreateInternalData with DestroyInternalData, and the last release schedules
 * teardown on a timer that a new Create cancels.
 */
using System.Collections.Generic;
using ProtoBuf;
using System;
namespace MELVERIX
{
    public class QDailyTaskData : QBaseData
    {
        private static QDailyTaskData instance;

        /// <summary>
        /// Until this is set to true, NeedRemind reports a reminder regardless of task state.
        /// </summary>
        public bool IsAlreadyShowEffect = false;
        /// <summary>
        /// CreateInternalData and DestroyInternalData count its users, and Cleanup destroys it
        /// outright.
        /// </summary>
        public InternalData internalData;
        public bool mIsShowBtn = false;
        private List<DailyTaskEvent> mTaskEvent = new List<DailyTaskEvent>();
        public List<TaskItem> mTaskItem = new List<TaskItem>();

        public QDailyTaskData()
        {
        }

        public static QDailyTaskData Instance
        {
            get
            {
                return instance ?? (instance = new QDailyTaskData());
            }
        }

        public override void Cleanup()
        {
            if (internalData != null)
            {
                internalData.Destroy();
                internalData = null;
            }
        }

        public static void Destroy()
        {
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int) MsgIdEnum.MSG_GET_DAILY_TASK_INFO,
                GetDailyTaskInfoInfoResponse_Handler);

            //推送每日的事件
            QMessageService.Instance.RegisterMsg((int) MsgIdEnum.PUSH_DAILY_TASK_INFO,
                PushDailyInfoResponse_handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int) MsgIdEnum.MSG_GET_DAILY_TASK_INFO,
                GetDailyTaskInfoInfoResponse_Handler);

            //推送每日的事件
            QMessageService.Instance.UnregisterMsg((int) MsgIdEnum.PUSH_DAILY_TASK_INFO,
                PushDailyInfoResponse_handler);
        }

        public void CreateInternalData()
        {
            if (internalData == null)
            {
                internalData = new InternalData();
            }
            else
            {
                // Reusing an existing object cancels any pending teardown timer, so the object is
                // not destroyed while in use. Example: two Creates give a count of 2; one Destroy
                // leaves 1; a second reaches 0 and schedules teardown; a Create before the timer
                // fires cancels it and sets the count back to 1.
                QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_DAILY_TASK_INTERNAL);
            }
            internalData.ReferenceCount++;
        }

        public void DestroyInternalData()
        {
            if (internalData != null)
            {
                internalData.ReferenceCount--;
                // At zero, teardown is scheduled with a delay of 8f, and the callback reads the
                // field when the timer fires, not when it is scheduled.
                if (internalData.ReferenceCount <= 0)
                {
                    // 启动定时器
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DAILY_TASK_INTERNAL,
                        (o) =>
                        {
                            internalData.Destroy();
                            internalData = null;
                        }, null, 8f);
                }
            }
        }

        private DailyTaskEvent getTaskEventByCfgId(int cfgid)
        {
            // A linear scan that returns the first record with that id, or null.
            for (var i = 0; i < mTaskEvent.Count; i++)
            {
                if (mTaskEvent[i].id == cfgid)
                {
                    return mTaskEvent[i];
                }
            }
            return null;
        }

        private void SetTaskState()
        {
            // The first call builds one item per config row, in config order; later calls update
            // those items in place, so the config is not read again once items exist. A task with
            // no record keeps defaults when built and its previous values when updated. Example:
            // RequireProgress 5 with progress 5 marks the task complete.
            if (mTaskItem.Count == 0)
            {
                var list = CfgManager.GetConfig<DailyTaskCfg>();
                for (var i = 0; i < list.Count; i++)
                {
                    var temp = list[i] as DailyTaskCfg;
                    var tempTask = new TaskItem
                    {
                        mDailyTaskTasks = temp
                    };
                    var ev = getTaskEventByCfgId(temp.Id);
                    var needProgress = temp.RequireProgress;
                    if (ev != null)
                    {
                        tempTask.mIsComplete = ev.progress >= needProgress;
                        tempTask.mCurrenProcess = ev.progress;
                        tempTask.mIsClaimed = ev.is_claimed;
                    }
                    mTaskItem.Add(tempTask);
                }
            }
            else
            {
                for (var i = 0; i < mTaskItem.Count; i++)
                {
                    var temp = mTaskItem[i];
                    var ev = getTaskEventByCfgId(temp.mDailyTaskTasks.Id);
                    var needProgress = temp.mDailyTaskTasks.RequireProgress;
                    if (ev != null)
                    {
                        temp.mIsComplete = ev.progress >= needProgress;
                        temp.mCurrenProcess = ev.progress;
                        temp.mIsClaimed = ev.is_claimed;
                    }
                }
            }
        }

        public void RequestDailyTaskInfo()
        {
            var req = new GetDailyTaskInfoRequest();
            QMessageService.Instance.SendLogicMsg((int) MsgIdEnum.MSG_GET_DAILY_TASK_INFO, req);
        }

        /// <summary>
        ///     处理每日任务的回复
        /// </summary>
        /// <param name="msg">消息体</param>
        private void GetDailyTaskInfoInfoResponse_Handler(QProtoMessage msg)
        {
            var rsp = (GetDailyTaskInfoResponse) msg.Msg;
            // The reply's list becomes the record store, replacing earlier records. SetTaskState
            // must run before the remind and icon checks, which read mTaskItem.
            mTaskEvent = rsp.Task_info;
            SetTaskState();
            NewRemindState();
            IsNeedShowTaskIcon();
        }

        /// <summary>
        ///     处理推送过来的数据
        /// </summary>
        /// <param name="msg">消息体</param>
        private void PushDailyInfoResponse_handler(QProtoMessage msg)
        {
            var rsp = (DailyTaskInfoPush) msg.Msg;
            // An unknown id is appended with its progress, leaving is_claimed at its default; a
            // known id gets its progress overwritten and keeps its claimed flag.
            for (var i = 0; i < rsp.Task_info.Count; i++)
            {
                var id = rsp.Task_info[i].id;
                if (CompareResult(id) == -1)
                {
                    var de = new DailyTaskEvent
                    {
                        id = rsp.Task_info[i].id,
                        progress = rsp.Task_info[i].progress
                    };
                    mTaskEvent.Add(de);
                }
                else if (CompareResult(id) < mTaskEvent.Count)
                {
                    var temp = CompareResult(id);
                    mTaskEvent[temp].id = rsp.Task_info[i].id;
                    mTaskEvent[temp].progress = rsp.Task_info[i].progress;
                }
            }
            SetTaskState();
            IsNeedShowTaskIcon();
            NewRemindState();

            // Sent last so listeners see the updated items and flags.
            QEventCenter.Instance.SendEvent(QEventType.RefreshDailyTask);
        }

        /// <summary>
        ///     比较结果
        /// </summary>
        /// <param name="Id">目标Id</param>
        /// <returns>需要插入的位置</returns>
        private int CompareResult(int Id)
        {
            // Returns the index of the first record with Id, or -1 when none matches.
            int result = -1;
            for (var i = 0; i < mTaskEvent.Count; i++)
            {
                if (mTaskEvent[i].id == Id)
                {
                    return i;
                }
            }
            return result;
        }

        /// <summary>
        ///     这里是领取之后，策划需求不用重新发协议拉取所有的数据
        /// </summary>
        private void setCompleteTaskEvent(int cfg_id)
        {
            // A missing record is ignored, but the items and the icon are still recomputed.
            var dailyEvent = getTaskEventByCfgId(cfg_id);
            if (dailyEvent != null)
            {
                dailyEvent.is_claimed = true;
            }
            SetTaskState();
            IsNeedShowTaskIcon();
        }

        /// <summary>
        ///     设置界面小红点
        /// </summary>
        public void NewRemindState()
        {
            bool show = NeedRemind();
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam
            {
                type = QRemindType.DAILY_TASK,
                hasNew = show
            });
        }

        private bool NeedRemind()
        {
            // A task counts only once it is unlocked: DecideType 1 gates on a function unlock of
            // DecidePara, and any other type on a player level of at least DecidePara. An unlocked
            // task that is complete but unclaimed raises the reminder. Example: DecideType 2 with
            // DecidePara 30 at level 25 skips the task.
            if (!IsAlreadyShowEffect)
                return true;
            for (var i = 0; i < mTaskItem.Count; i++)
            {
                var task = mTaskItem[i];
                if (task.mDailyTaskTasks.DecideType == 1)
                {
                    if (!QTaskDataNew.IsFunctionUnlock(task.mDailyTaskTasks.DecidePara))
                    {
                        continue;
                    }
                }
                else
                {
                    var playerLevel = QYPlayerInfoData.Instance.Level;
                    if (playerLevel < task.mDailyTaskTasks.DecidePara)
                    {
                        continue;
                    }
                }
                if (task.mIsComplete && !task.mIsClaimed)
                {
                    return true;
                }
            }
            return false;
        }

        public void IsNeedShowTaskIcon()
        {
            // Unlike NeedRemind, this uses type 2 for the level gate and ignores completion, so
            // any unlocked, unclaimed task shows the button. Null tasks and tasks without config
            // are skipped.
            bool show = false;
            for (var i = 0; i < mTaskItem.Count; i++)
            {
                var task = mTaskItem[i];
                if ((task == null) || (task.mDailyTaskTasks == null))
                    continue;
                if (task.mDailyTaskTasks.DecideType == 2)
                {
                    var playerLevel = QYPlayerInfoData.Instance.Level;
                    if (playerLevel >= task.mDailyTaskTasks.DecidePara)
                    {
                        if (!task.mIsClaimed)
                        {
                            show = true;
                            break;
                        }
                    }
                }
                else
                {
                    var openFuncIsSuccesful = QTaskDataNew.IsFunctionUnlock(task.mDailyTaskTasks.DecidePara);
                    if (openFuncIsSuccesful)
                    {
                        if (!task.mIsClaimed)
                        {
                            show = true;
                            break;
                        }
                    }
                }
            }
            mIsShowBtn = show;

            // Fired on every call, whether or not mIsShowBtn changed.
            QEventCenter.Instance.SendEvent(QEventType.eEvent_CheckChristActivityIconActive);
        }

        public class InternalData
        {
            /// <summary>
            /// The outer CreateInternalData and DestroyInternalData change this count; this class
            /// never touches it.
            /// </summary>
            public int ReferenceCount;

            public InternalData()
            {
                // The claim-reply handler stays registered for the object's whole life, until
                // Destroy unregisters it.
                RegisterMsgHandler();
            }

            private void RegisterMsgHandler()
            {
                QMessageService.Instance.RegisterMsg((int) MsgIdEnum.MSG_CLAIM_DAILY_TASK_PRIZE,
                    GetDrawDailyPrizeResponse_handler);
            }

            private void UnregisterMsgHandler()
            {
                QMessageService.Instance.UnregisterMsg((int) MsgIdEnum.MSG_CLAIM_DAILY_TASK_PRIZE,
                    GetDrawDailyPrizeResponse_handler);
            }

            public void Destroy()
            {
                UnregisterMsgHandler();
            }

            /// <summary>
            ///     请求领取奖品
            /// </summary>
            public void RequestGetDailyTaskPrizeInfo(int cfg_id)
            {
                var req = new ClaimDailyTaskPrizeRequest {cfg_id = cfg_id};
                // The reply arrives in GetDrawDailyPrizeResponse_handler, which is registered
                // while this object exists.
                QMessageService.Instance.SendLogicMsg((int) MsgIdEnum.MSG_CLAIM_DAILY_TASK_PRIZE, req);
            }

            /// <summary>
            ///     领取奖品的回调
            /// </summary>
            /// <param name="msg"></param>
            private void GetDrawDailyPrizeResponse_handler(QProtoMessage msg)
            {
                var rsp = (ClaimDailyTaskPrizeResponse) msg.Msg;
                // Goes through Instance, which rebuilds the outer singleton if it was destroyed.
                // It marks the task claimed locally, refreshes the remind, and updates the back
                // score only while back_info's end time has not passed.
                Instance.setCompleteTaskEvent(rsp.cfg_id);
                Instance.NewRemindState();

                if (QYPlayerInfoData.Instance.PlayerInfo.back_info.end_time >= QYGlobalData.Instance.GetCurrTime())
                {
                    QYPlayerInfoData.Instance.PlayerInfo.back_info.score = rsp.back_score;
                    QYGlobalData.Instance.SetBackUserRemindEffectState();
                }

                // Raised after the local state is updated, carrying the claimed cfg_id.
                QEventCenter.Instance.SendEvent(QEventType.GetDailyTaskPrize, rsp.cfg_id);
            }
        }
    }
}
