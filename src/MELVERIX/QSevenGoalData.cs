/*
 * Holds the client-side state of a seven-day goal event as a singleton that is created on first
 * use. An info response rebuilds the per-day task lists from SevenTargetCfg, overlays the server's
 * progress and claim status, and then raises update events. Between responses, other game code
 * reports player actions through UpdateSevenGoalProgress, which changes only the tasks of the
 * current day and caps their progress at the target. A claim sends the task's config id and keeps
 * the task in a field, so the claim response can mark it claimed and recompute every day's reward
 * flag. The info response must arrive before any lookup by config id, because the day list is
 * indexed by StageType minus one.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QSevenGoalData : QBaseData
    {
        public enum SevenGoalType
        {
            ENCHACE_EQUIP = 1, //装备强化
            SKILL_NODE = 2, //技能加点
            LUCKYEGG = 3, //幸运彩蛋
            PET_MAX_LEVEL = 4, //宠物等级
            GUARDIAN = 5, //守护
            HUNT = 6, //狩猎
            PAY = 7, //充值
            WORLDBOSS = 8, //世界boss
            SHOP = 9, //商铺
            CUILIAN_EQUIP = 10, //装备淬炼
            BEAST = 11, //兽魂
            LUCKYTRIP = 12, //幸运探险
            LOGIN = 13, //登录
            SPEND_DIAMOND = 14,   //钻石消费            
            GUILD_BLESS = 15,    //家族祝福    
            REAL_PVP = 16,    //实时pvp    
            REFINE_EQUIPMENT = 17,   //炼化 
            UP_STAR_EQUIPMENT = 18,    //装备星级总和 
            SPIRIT_UPGRADE = 19,    //精灵养成 
            ETERNAL_TOWER = 20,     //永恒之塔
        }

        public enum SevenGoalRewardState
        {
            /// <summary>
            /// Only HAS_REWARD is compared against the server's status value, so any other status
            /// from the server is treated as NOT_REWARD.
            /// </summary>
            HAS_REWARD = 1, //已经领取奖励
            NOT_REWARD = 2, //未获得
        }

        public class QSevenGoalTaskInfo
        {
            public int id; //配置id
            public SevenGoalType type; //任务类型
            /// <summary>
            /// Taken from the config's TargetPara1; UpdateSevenGoalProgress caps completetCount at
            /// this value.
            /// </summary>
            public int needCount; //完成所需的次数
            /// <summary>
            /// Computed locally when the lists are built, then replaced by the server's progress,
            /// then changed by UpdateSevenGoalProgress.
            /// </summary>
            public int completetCount; //已经完成次数
            public SevenGoalRewardState rewardState; //奖励状态      

        }

        public class QSevenGoalDayInfo
        {
            public List<QSevenGoalTaskInfo> taskInfo; //当天的任务列表   
            /// <summary>
            /// True when at least one task of the day is complete but not yet claimed; it is set by
            /// progress updates and recomputed by UpdateDayInfoReward.
            /// </summary>
            public bool hasReward;
        }

        private const int MAX_DAY = 7;
        private static QSevenGoalData instance;
        /// <summary>
        /// Index i holds the tasks of day i + 1, which is the StageType of their configs.
        /// </summary>
        public List<QSevenGoalDayInfo> totalDayGoalList; //七天目标的任务数据    
        /// <summary>
        /// Stays -1 until the first info response, and progress updates are ignored unless the
        /// value is between 1 and MAX_DAY.
        /// </summary>
        public int currentDay = -1; //当前的天数
        public bool hasClose;//是否关闭  
        /// <summary>
        /// The close time from the server, used only by GetleftTime.
        /// </summary>
        private int closeTime;



        public static QSevenGoalData Instance
        {
            // Destroy sets this back to null, so the next access creates a fresh instance.
            get { return instance ?? (instance = new QSevenGoalData()); }
        }
        protected override void DoInit()
        {
            totalDayGoalList = new List<QSevenGoalDayInfo>();
            hasClose = false;
        }
        //释放资源
        public override void Cleanup()
        {

        }
        //销毁
        public static void Destroy()
        {
            if (null != instance)
            {
                // Handlers are unregistered before the reference is dropped, so the message
                // service no longer calls into the discarded instance.
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }
        //注册网络消息处理
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_SEVEN_TARGET, OnSevenInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CLAIM_SEVEN_TARGET, OnClaimSevenTargetResponse_Handler);

        }
        //注销网络消息处理
        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_SEVEN_TARGET, OnSevenInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CLAIM_SEVEN_TARGET, OnClaimSevenTargetResponse_Handler);
        }


        public int GetCurrentDayIndex()
        {
            // Any value up to MAX_DAY is returned as it is, including -1 or 0 before data arrives.
            // Past MAX_DAY the result is the first day with a claimable reward, else MAX_DAY. For
            // example, currentDay 9 with a claimable reward only on day 3 returns 3.
            if (currentDay <= MAX_DAY)
            {
                return currentDay;
            }
            else
            {
                for (int i = 0; i < totalDayGoalList.Count; i++)
                {
                    QSevenGoalDayInfo dayInfo = totalDayGoalList[i];
                    if (dayInfo.hasReward == true)
                    {
                        return i + 1;
                    }
                }
            }
            return MAX_DAY;
        }

        //更新天数所带的红点信息     
        private void UpdateDayInfoReward()
        {
            for (int i = 0; i < totalDayGoalList.Count; i++)
            {
                QSevenGoalDayInfo dayInfo = totalDayGoalList[i];
                // The flag is cleared first so that days whose rewards were all claimed drop their
                // flag.
                dayInfo.hasReward = false;
                for (int j = 0; j < dayInfo.taskInfo.Count; j++)
                {
                    // A task counts as claimable only when it is unclaimed and its progress has
                    // reached the target; the break stops at the first such task of the day.
                    if (dayInfo.taskInfo[j].rewardState == SevenGoalRewardState.NOT_REWARD && dayInfo.taskInfo[j].completetCount >= dayInfo.taskInfo[j].needCount)
                    {
                        dayInfo.hasReward = true;
                        // This method only raises the remind for a claimable day; it never sends a
                        // remind with hasNew false.
                        QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { type = QRemindType.SEVENGOAL, hasNew = true });//有可领取的奖励，更新提醒     

                        break;
                    }
                }

            }
        }

        public QSevenGoalTaskInfo GetSevenGoalTaskInfo(int cfgId)
        {
            SevenTargetCfg targetcfg = CfgManager.GetConfigById<SevenTargetCfg>(cfgId);
            // The day is found directly from the config's StageType, so the list must already
            // contain that day or the index is out of range.
            QSevenGoalDayInfo dayInfo = totalDayGoalList[targetcfg.StageType - 1];
            for (int j = 0; j < dayInfo.taskInfo.Count; j++)
            {
                QSevenGoalTaskInfo taskInfo = dayInfo.taskInfo[j];
                if (taskInfo.id == cfgId)
                {
                    return taskInfo;
                }
            }

            // Returns null when the config id is not among the tasks built for its day.
            return null;
        }


        /// <summary>
        /// Builds a fresh, unclaimed task from a config. Goals that track a running total, such as
        /// equipment stars, enhance level, skill node, pet count and soul level, start from the
        /// player's current local data. Goals that count events start at 0.
        /// </summary>
        QSevenGoalTaskInfo GetSevenGoalTaskInfo(SevenTargetCfg cfg)
        {
            QSevenGoalTaskInfo taskInfo = new QSevenGoalTaskInfo();
            taskInfo.id = cfg.Id;

            // ETERNAL_TOWER is not listed here, so its count keeps the default of 0.
            switch ((SevenGoalType)cfg.TargetType)
            {
                case SevenGoalType.LUCKYEGG:
                case SevenGoalType.GUARDIAN:
                case SevenGoalType.HUNT:
                case SevenGoalType.PAY:
                case SevenGoalType.WORLDBOSS:
                case SevenGoalType.SHOP:
                case SevenGoalType.CUILIAN_EQUIP:
                case SevenGoalType.LUCKYTRIP:
                case SevenGoalType.LOGIN:
                case SevenGoalType.SPEND_DIAMOND:
                case SevenGoalType.GUILD_BLESS:
                case SevenGoalType.REAL_PVP:
                case SevenGoalType.REFINE_EQUIPMENT:
                case SevenGoalType.SPIRIT_UPGRADE:
                    taskInfo.completetCount = 0;
                    break;
                case SevenGoalType.UP_STAR_EQUIPMENT:
                    taskInfo.completetCount = QYPlayerInfoData.Instance.GetEquipmentTotalStar();
                    break;
                case SevenGoalType.ENCHACE_EQUIP:
                    taskInfo.completetCount = QYPlayerInfoData.Instance.GetEquipmentTotalEnhanceLevel();
                    break;
                case SevenGoalType.SKILL_NODE:
                    if (QSkillData.Instance.SkillInfo != null)
                    {
                        taskInfo.completetCount = QSkillData.Instance.SkillInfo.learned_skill_node_id;
                    }
                    else
                    {
                        taskInfo.completetCount = 0;
                    }
                    break;
                case SevenGoalType.PET_MAX_LEVEL:
                    if (QYPetData.Instance.PetList != null)
                    {
                        taskInfo.completetCount = QPetData.Instance.GetPetCountByLevel(cfg.TargetPara2);
                    }
                    else
                    {
                        taskInfo.completetCount = 0;
                    }
                    break;
                case SevenGoalType.BEAST:
                    if (QBeastData.Instance.BeastInfo != null)
                    {
                        taskInfo.completetCount = QBeastData.Instance.BeastInfo.soul_level;
                    }
                    else
                    {
                        taskInfo.completetCount = 0;
                    }
                    break;
            }

            // Only tasks of the current day keep a precomputed count. With currentDay 2, a
            // StageType 3 star task is reset to 0 whatever the current star total is.
            if (cfg.StageType != currentDay)
            {
                taskInfo.completetCount = 0; //非当前天数，任务计数置0
            }

            taskInfo.needCount = cfg.TargetPara1;
            taskInfo.rewardState = SevenGoalRewardState.NOT_REWARD;
            taskInfo.type = (SevenGoalType)cfg.TargetType;

            return taskInfo;
        }

        //数据变更更新接口
        public void UpdateSevenGoalProgress(SevenGoalType _type, int _count = 1, object param = null)
        {
            // This also covers -1, the value before the first info response, so reports that come
            // before data arrives are dropped.
            if (currentDay <= 0)
            {
                return;
            }

            if (currentDay > MAX_DAY)
            {
                return;
            }
            // Only the current day's tasks are scanned, and the config is looked up for every
            // task, including tasks of other types.
            for (int i = 0; i < totalDayGoalList[currentDay - 1].taskInfo.Count; i++)
            {
                QSevenGoalTaskInfo taskInfo = totalDayGoalList[currentDay - 1].taskInfo[i];
                SevenTargetCfg cfg = CfgManager.GetConfigById<SevenTargetCfg>(taskInfo.id);
                if (taskInfo.type == _type)
                {
                    // A completed task is skipped, so later tasks of the same type on this day
                    // still progress.
                    if (taskInfo.completetCount >= taskInfo.needCount)
                    {
                        continue;
                    }
                    switch (_type)
                    {
                        case SevenGoalType.GUARDIAN:
                            // For GUARDIAN, _count is matched against TargetPara2 and is not
                            // added. Each matching call adds exactly 1, and a mismatch skips
                            // this task.
                            if (cfg.TargetPara2 != _count)
                            {
                                continue;
                            }
                            taskInfo.completetCount = taskInfo.completetCount + 1;
                            break;
                        case SevenGoalType.ENCHACE_EQUIP:
                        case SevenGoalType.SKILL_NODE:
                        case SevenGoalType.PAY:
                        case SevenGoalType.BEAST:
                        case SevenGoalType.LOGIN:
                            // For these types, _count is treated as the new total, not an
                            // increment. A PAY report of 120 sets progress to 120, which the cap
                            // below then lowers to the target.
                            taskInfo.completetCount = _count;
                            break;
                        case SevenGoalType.LUCKYEGG:
                        case SevenGoalType.SHOP:
                        case SevenGoalType.SPEND_DIAMOND:
                        case SevenGoalType.GUILD_BLESS:
                        case SevenGoalType.REAL_PVP:
                        case SevenGoalType.REFINE_EQUIPMENT:
                        case SevenGoalType.UP_STAR_EQUIPMENT:
                        case SevenGoalType.SPIRIT_UPGRADE:
                            // For these types, _count is added. With progress 3 and _count 4, the
                            // result is 7.
                            taskInfo.completetCount = taskInfo.completetCount + _count;
                            break;
                        case SevenGoalType.PET_MAX_LEVEL:
                            // The count is recomputed from pet data each time for the pet level in
                            // TargetPara2, and _count is ignored.
                            taskInfo.completetCount = QPetData.Instance.GetPetCountByLevel(cfg.TargetPara2);
                            break;
                        case SevenGoalType.HUNT:
                        case SevenGoalType.WORLDBOSS:
                        case SevenGoalType.CUILIAN_EQUIP:
                        case SevenGoalType.LUCKYTRIP:
                            // For these types, each call adds 1 whatever _count is.
                            taskInfo.completetCount = taskInfo.completetCount + 1;
                            break;
                        case SevenGoalType.ETERNAL_TOWER:
                            {
                                // param must be null or a Dictionary of string to object whose
                                // "cfgId" and "starNum" values are boxed ints; the unboxing casts
                                // throw on any other value type.
                                Dictionary<string, object> dict = (Dictionary<string, object>)param;
                                if (dict != null && dict.ContainsKey("cfgId") && dict.ContainsKey("starNum"))
                                {
                                    int cfgId = (int)dict["cfgId"];
                                    int starNum = (int)dict["starNum"];

                                    // A tower report counts only when both its star number and its
                                    // tower config id match this task's TargetPara1 and
                                    // TargetPara2.
                                    if (cfg.TargetPara1 == starNum && cfg.TargetPara2 == cfgId)
                                    {
                                        taskInfo.completetCount = taskInfo.completetCount + 1;
                                    }
                                }

                            }
                            break;
                    }

                    // Progress is capped at the target. With a need of 5 and progress of 7, it
                    // stores 5.
                    if (taskInfo.completetCount >= taskInfo.needCount)
                    {
                        taskInfo.completetCount = taskInfo.needCount;
                        // The notification and remind are raised only while the task is unclaimed,
                        // so a report on a task that is complete but already claimed gives no new
                        // prompt.
                        if (taskInfo.rewardState == SevenGoalRewardState.NOT_REWARD)
                        {
                            totalDayGoalList[currentDay - 1].hasReward = true; //活动完成                            

                            QEventCenter.Instance.SendEvent(QEventType.NotifySevenGoal); // 活动完成通知

                            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { type = QRemindType.SEVENGOAL, hasNew = true });//有可领取的奖励，更新提醒     
                        }
                    }

                    // taskInfo is the same object as the list element, because the task type is a
                    // class, so this store leaves the content unchanged.
                    totalDayGoalList[currentDay - 1].taskInfo[i] = taskInfo;
                }
            }

            // This is sent after the day check passes, even when no task matched _type.
            QEventCenter.Instance.SendEvent(QEventType.TaskUpdate);

        }

        void InitSevenInfoData()
        {
            // Everything is rebuilt from config on each info response, so local progress is
            // replaced by fresh values.
            totalDayGoalList.Clear();
            var cfgs = CfgManager.GetConfig<SevenTargetCfg>();
            for (var i = 0; i < cfgs.Count; i++)
            {
                SevenTargetCfg cfg = (SevenTargetCfg)cfgs[i];
                QSevenGoalDayInfo dayInfo;
                // A new day is appended when a config's StageType is larger than the number of
                // days so far. Configs must therefore come grouped by StageType in rising order
                // without gaps; otherwise a day would be stored at the wrong index.
                if (cfg.StageType > totalDayGoalList.Count)
                {
                    dayInfo = new QSevenGoalDayInfo();
                    dayInfo.hasReward = false;
                    dayInfo.taskInfo = new List<QSevenGoalTaskInfo>();
                    totalDayGoalList.Add(dayInfo);
                }
                else
                {
                    dayInfo = totalDayGoalList[cfg.StageType - 1];
                }

                QSevenGoalTaskInfo taskInfo = GetSevenGoalTaskInfo(cfg);

                dayInfo.taskInfo.Add(taskInfo);

            }
        }

        void UpdateSevenGoalDayInfo(OneTargetDto dto)
        {
            int cfgid = dto.seven_cfg_id;
            // The task must already exist in the rebuilt lists; the null from the lookup is not
            // checked.
            QSevenGoalTaskInfo taskInfo = GetSevenGoalTaskInfo(cfgid);

            taskInfo.id = cfgid;
            // The server's progress replaces the locally computed starting count, and it is not
            // capped here.
            taskInfo.completetCount = dto.progress;

            if (dto.status == (int)SevenGoalRewardState.HAS_REWARD)
            {
                taskInfo.rewardState = SevenGoalRewardState.HAS_REWARD;
            }
            else
            {
                taskInfo.rewardState = SevenGoalRewardState.NOT_REWARD;
            }
        }

        //发送请求活动信息
        public void RequestSevenInfo()
        {
            GetSevenTargetRequest req = new GetSevenTargetRequest();

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_SEVEN_TARGET, req);
        }
        void OnSevenInfoResponse_Handler(QProtoMessage msg)
        {
            GetSevenTargetResponse oneTarget = (GetSevenTargetResponse)msg.Msg;

            // open_days becomes currentDay, which UpdateSevenGoalProgress and GetCurrentDayIndex
            // both depend on.
            currentDay = oneTarget.open_days;
            closeTime = oneTarget.close_time;

            InitSevenInfoData();

            //策划要求
            MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(320001);

            hasClose = false;

            // Para1 must parse as an int, or int.Parse throws. When the day is past that limit,
            // the event is marked closed and the server's task progress is not applied, so only
            // the freshly built lists remain.
            if (currentDay > int.Parse(miscCfg.Para1))
            {
                hasClose = true;
                QEventCenter.Instance.SendEvent(QEventType.SevenGoalUpdate);
                return;
            }

            // Each dto overwrites the progress and claim status of the matching task.
            for (int i = 0; i < oneTarget.one_target.Count; i++)
            {
                OneTargetDto dto = oneTarget.one_target[i];
                UpdateSevenGoalDayInfo(dto);
            }
            // The reward flags are recomputed only after all server data has been applied.
            UpdateDayInfoReward();

            QEventCenter.Instance.SendEvent(QEventType.SevenGoalUpdate);
        }

        /// <summary>
        /// The task of the pending claim; it is read by the claim response handler.
        /// </summary>
        QSevenGoalTaskInfo taskInfo;
        public void RequestClaimSevenTarget(QSevenGoalTaskInfo _taskInfo)
        {
            if (_taskInfo == null)
            {
                return;
            }

            // Only one pending claim is remembered, so a second request sent before the first
            // response replaces this task.
            this.taskInfo = _taskInfo;

            ClaimSevenTargetRequest req = new ClaimSevenTargetRequest();
            req.cfg_id = this.taskInfo.id;

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CLAIM_SEVEN_TARGET, req);
        }
        void OnClaimSevenTargetResponse_Handler(QProtoMessage msg)
        {
            // The response message is not read; whatever task was stored last is the one marked
            // claimed.
            taskInfo.rewardState = SevenGoalRewardState.HAS_REWARD;

            // Recomputes every day's flag, so the claimed task no longer counts toward its day's
            // reward flag.
            UpdateDayInfoReward();
            QEventCenter.Instance.SendEvent(QEventType.ClaimSevenTargetReward);

            // The remind is refreshed with hasNew left at its default.
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { type = QRemindType.SEVENGOAL }); //红点更新通知  
        }

        public int GetleftTime()
        {
            int timeNow = QYGlobalData.Instance.GetCurrTime();
            // The result turns negative once the close time has passed; both values must use the
            // same time units.
            int leftTime = closeTime - timeNow;
            return leftTime;
        }
    }

}
