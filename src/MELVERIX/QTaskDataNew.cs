using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// The main quest line: the current task (its TaskCfg row and its server progress), the
    /// requests that fetch and complete it and start its battle, and the function unlocks that
    /// follow from it. A task's TriggerType says how it starts: 0 at once, 1 at an NPC, 2 on
    /// reaching a place; TriggerPara holds "mapId,pointId" (and ",radius" for a place). Count
    /// tasks keep their progress on the server; every action that may count asks for it again.
    /// QTaskManager walks the task's stages; this class keeps its data.
    /// </summary>
    [ExportToLua]
    public class QTaskDataNew : QBaseData
    {
        /// <summary>
        /// What IsFunctionUnlock checks besides nothing: the task (an id passed or the function's
        /// own unlocking task), the player level and the world level.
        /// </summary>
        public enum UnlockType
        {
            OnlyId,
            OnlyPlayerLv,
            OnlyWorldLv,
            IdAndPlayerLv,
            IdAndWorldLv,
            PlayerLvAndWorldLv,
            All,
        }

        public const int TRIGGER_DIRECT = 0;
        public const int TRIGGER_NPC = 1;
        public const int TRIGGER_RANGE = 2;

        /// <summary>
        /// Misc row of the beast seal: Para1 lists the tasks, ';'-separated, whose completion
        /// gives seal stone 1, 2, ... SEAL_STEP_COUNT.
        /// </summary>
        public const int MISC_BEAST_SEAL = 960002;
        public const int SEAL_STEP_COUNT = 6;

        private static readonly int[] PET_FUNCTION_IDS = new int[]
        {
            (int)FunctionId.PET, (int)FunctionId.PET_EVOLUTION, (int)FunctionId.PET_COMPOSE,
            (int)FunctionId.PET_SKILLBOOK, (int)FunctionId.PET_SPIRIT, (int)FunctionId.FORMATION,
        };

        private static QTaskDataNew instance;
        public static QTaskDataNew Instance
        {
            get { return instance ?? (instance = new QTaskDataNew()); }
        }

        public TaskInfoDto TaskInfo;
        public TaskCfg m_TaskCfg;
        public TaskType m_TaskType;
        public int TaskId;
        public int PreTaskId;
        public int NextTaskId;
        public int Progress;
        public bool m_bAllTaskComplete;
        public bool m_bTaskBattle;
        public bool TaskCombatWin;
        public bool NeedServerProgress = true;

        public bool HaveReward;
        public bool HaveNewFunctionUnlock;
        public List<QDropParam> m_RewardList = new List<QDropParam>();

        public int HaveBeastSealStone;
        public int curSealStep;
        public bool sealStepNew;

        public Vector3 RangeDestPosition;
        /// <summary>
        /// Squared, as it is compared with squared distances.
        /// </summary>
        public float RangeRadius;
        public QCommon.NpcInfoStruct CollectNpcInfo;
        public List<int> DialogIdList = new List<int>();

        public QTaskDataNew()
        {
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
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_TASK_INFO, GetTaskInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_COMPLETE_TASK, CompleteTaskResponse_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_TASK_INFO, GetTaskInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_COMPLETE_TASK, CompleteTaskResponse_Handler);
        }

        #region task type
        public bool IsDirectTask
        {
            get { return m_TaskCfg != null && m_TaskCfg.TriggerType == TRIGGER_DIRECT; }
        }

        public bool IsRangeTask
        {
            get { return m_TaskCfg != null && m_TaskCfg.TriggerType == TRIGGER_RANGE; }
        }

        /// <summary>
        /// Tasks finished by reaching a count (win N levels, have N items, ...), as against the
        /// dialog, battle and cutscene tasks that are done in one step.
        /// </summary>
        public bool IsCountTask
        {
            get
            {
                if (m_TaskCfg == null || m_bAllTaskComplete)
                {
                    return false;
                }
                switch (m_TaskType)
                {
                    case TaskType.TASK_DIALOG:
                    case TaskType.TASK_OPTION_DIALOG:
                    case TaskType.TASK_COMBAT:
                    case TaskType.TASK_CUT_SCENES:
                    case TaskType.TASK_CLIENT_SIMULATE_COMBAT:
                        return false;
                    default:
                        return true;
                }
            }
        }

        public bool HaveDialog
        {
            get { return m_TaskCfg != null && m_TaskCfg.DialogueId > 0 && DialogIdList.Count > 0; }
        }

        /// <summary>
        /// Para1 as a number: the config the task counts (chapter, collected NPC, ...).
        /// </summary>
        public int TaskTypePara1
        {
            get
            {
                int value = 0;
                if (m_TaskCfg != null)
                {
                    int.TryParse(m_TaskCfg.Para1, out value);
                }
                return value;
            }
        }

        public int ProgressRequired
        {
            get
            {
                if (m_TaskCfg == null)
                {
                    return 0;
                }
                return m_TaskCfg.Para2 > 0 ? m_TaskCfg.Para2 : 1;
            }
        }

        public bool IsLevelEnough
        {
            get { return IsTaskLevelEnough(); }
        }

        public bool IsTaskLevelEnough()
        {
            return m_TaskCfg == null || QYPlayerInfoData.Instance.IsLevelEnough(m_TaskCfg.RequiredLvl);
        }

        /// <summary>
        /// The map, point and NPC where the task starts (or is handed in).
        /// </summary>
        public QCommon.NpcInfoStruct GetTargetPointInfo()
        {
            QCommon.NpcInfoStruct info = new QCommon.NpcInfoStruct();
            info.Reset();
            if (m_TaskCfg == null || m_bAllTaskComplete || string.IsNullOrEmpty(m_TaskCfg.TriggerPara))
            {
                return info;
            }
            string[] para = m_TaskCfg.TriggerPara.Split(',');
            int mapId;
            int pointId;
            if (para.Length > 1 && int.TryParse(para[0], out mapId) && int.TryParse(para[1], out pointId))
            {
                info = QCommon.GetNpcInfo(mapId, pointId);
            }
            return info;
        }

        public bool IsTaskDialog(int pointId, int npcId)
        {
            if (m_TaskCfg == null || m_bAllTaskComplete || m_TaskType == TaskType.TASK_COLLECT_NPC)
            {
                return false;
            }
            QCommon.NpcInfoStruct info = GetTargetPointInfo();
            return info.NpcId == npcId && info.PointId == pointId;
        }

        public bool IsTaskCollectNpc(int pointId, int npcId)
        {
            if (m_bAllTaskComplete || m_TaskType != TaskType.TASK_COLLECT_NPC)
            {
                return false;
            }
            return CollectNpcInfo.NpcId == npcId && CollectNpcInfo.PointId == pointId;
        }

        public int GetDialogIdBySerial(int serial)
        {
            if (serial < 0 || serial >= DialogIdList.Count)
            {
                return -1;
            }
            return DialogIdList[serial];
        }
        #endregion

        #region progress
        /// <summary>
        /// An action of that kind happened (a gem embedded, a skill learnt, ...): when the task
        /// counts it, its progress is asked from the server.
        /// </summary>
        public void UpdateCountTaskProgress(TaskType type)
        {
            if (m_bAllTaskComplete || m_TaskCfg == null || type != m_TaskType || CheckCountTaskFinish())
            {
                return;
            }
            RequestGetTaskInfo();
        }

        public bool CheckCountTaskFinish()
        {
            return IsCountTask && Progress >= ProgressRequired;
        }

        public void UpdateTaskProgress_CollectNpc(int collectCfgId)
        {
            if (m_TaskType != TaskType.TASK_COLLECT_NPC || collectCfgId != TaskTypePara1)
            {
                return;
            }
            Progress++;
            QEventCenter.Instance.SendEvent(QEventType.TASK_COUNT_UI_G, null);
        }

        /// <summary>
        /// After a won battle of the kind the task counts, its progress is asked again.
        /// </summary>
        public void UpdateTaskProgress_CombatProgress(bool isWin, CombatType combatType)
        {
            if (!isWin || m_bAllTaskComplete)
            {
                return;
            }
            bool counted = false;
            switch (m_TaskType)
            {
                case TaskType.TASK_WIN_CHAPTER_LEVEL:
                case TaskType.TASK_CHAPTER_STAR:
                    counted = combatType == CombatType.COMBAT_CHAPTER_LEVEL;
                    break;
                case TaskType.TASK_ATTEND_MAP_GUARDIAN:
                case TaskType.TASK_MAP_GUARDIAN_PROGRESS:
                    counted = combatType == CombatType.COMBAT_MAP_GUARDIAN;
                    break;
                case TaskType.TASK_MAP_EXPLORATION:
                    counted = combatType == CombatType.COMBAT_MAP_EXPLORATION;
                    break;
                case TaskType.TASK_HUNT:
                    counted = combatType == CombatType.COMBAT_HUNT;
                    break;
            }
            if (counted)
            {
                RequestGetTaskInfo();
            }
        }

        /// <summary>
        /// Ladder fights count won or lost.
        /// </summary>
        public void UpdateTaskProgress_Ladder(CombatType combatType)
        {
            if (!m_bAllTaskComplete && m_TaskType == TaskType.TASK_LADDER && combatType == CombatType.COMBAT_LADDER)
            {
                RequestGetTaskInfo();
            }
        }

        public void UpdateTaskProgress_EternalTower(bool isWin, CombatType combatType, int stars)
        {
            if (isWin && stars > 0 && !m_bAllTaskComplete && m_TaskType == TaskType.TASK_ETERNAL && combatType == CombatType.COMBAT_AION_BATTLE)
            {
                RequestGetTaskInfo();
            }
        }
        #endregion

        #region requests
        public void RequestGetTaskInfo()
        {
            GetTaskInfoRequest req = new GetTaskInfoRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_TASK_INFO, req);
        }

        /// <summary>
        /// Hands the task in; nextTaskId picks the branch of an option dialog task.
        /// </summary>
        public void RequestCompleteTask(int nextTaskId)
        {
            CompleteTaskRequest req = new CompleteTaskRequest();
            req.next_task_id = nextTaskId;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_COMPLETE_TASK, req);
        }

        public void RequestStartTaskCombat()
        {
            m_bTaskBattle = true;
            TaskCombatWin = false;
            ChallengeCombatRequest req = new ChallengeCombatRequest();
            req.combat_type = CombatType.COMBAT_TASK;
            req.challenge_cfg_id = TaskId;
            QYPetData.Instance.SetProtectPetIdListForCombat(req.pet_guard_list);
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, req);
        }

        private void GetTaskInfoResponse_Handler(QProtoMessage msg)
        {
            GetTaskInfoResponse res = (GetTaskInfoResponse)msg.Msg;
            int oldProgress = Progress;
            bool isNewTask = SetTaskInfo(res.task);
            if (m_bAllTaskComplete)
            {
                return;
            }
            if (isNewTask)
            {
                QTaskManager manager = QTaskManager.Instance;
                manager.InitCurrentTaskStatus();
                // On entering the game the map starts the task once it is shown.
                if (!manager.FirstEnterGame)
                {
                    manager.ShowTaskNpcState();
                    QEventCenter.Instance.SendEvent(QEventType.TASK_DIRECT_CONTINUE_G, null);
                }
            }
            else if (IsCountTask && Progress != oldProgress)
            {
                QEventCenter.Instance.SendEvent(QEventType.TASK_COUNT_UI_G, null);
            }
        }

        /// <summary>
        /// The server's answer is the next task, which starts at once.
        /// </summary>
        private void CompleteTaskResponse_Handler(QProtoMessage msg)
        {
            CompleteTaskResponse res = (CompleteTaskResponse)msg.Msg;
            SetTaskInfo(res.task_info);
            if (m_bAllTaskComplete)
            {
                return;
            }
            QTaskManager.Instance.InitCurrentTaskStatus();
            QTaskManager.Instance.ShowTaskNpcState();
            QEventCenter.Instance.SendEvent(QEventType.TASK_DIRECT_CONTINUE_G, null);
        }

        /// <summary>
        /// Takes the server's task; true when it is another task than before.
        /// </summary>
        private bool SetTaskInfo(TaskInfoDto dto)
        {
            TaskInfo = dto;
            int newTaskId = dto == null ? 0 : dto.cfg_id;
            bool isNewTask = newTaskId != TaskId || m_TaskCfg == null;
            Progress = dto == null ? 0 : dto.progress;

            if (isNewTask)
            {
                PreTaskId = TaskId;
                TaskId = newTaskId;
                m_TaskCfg = newTaskId > 0 ? CfgManager.GetConfigById<TaskCfg>(newTaskId, true) : null;
                m_bAllTaskComplete = m_TaskCfg == null;
                LoadTaskCfg();
                UpdateSealStep();
                // With the quest line done every task counts as passed.
                QTaskFunctionData.Instance.GetUnlockFunctionInfo(m_bAllTaskComplete ? int.MaxValue : TaskId);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_TASK_UNLOCK_FORMATION_POSITION, TaskId);
            }
            QEventCenter.Instance.SendEvent(QEventType.EVENT_TASK_UPDATE_INFO, null);
            return isNewTask;
        }

        private void LoadTaskCfg()
        {
            m_RewardList.Clear();
            DialogIdList.Clear();
            CollectNpcInfo.Reset();
            RangeRadius = 0;
            HaveReward = false;
            HaveNewFunctionUnlock = false;
            NextTaskId = 0;
            if (m_TaskCfg == null)
            {
                return;
            }

            m_TaskType = (TaskType)m_TaskCfg.TaskType;
            NextTaskId = FirstNumber(m_TaskCfg.NextTaskId, ';');
            if (m_TaskCfg.DialogueId > 0)
            {
                DialogIdList = CfgManager.GetDialogIdList(m_TaskCfg.DialogueId);
            }

            // RewardId: "configId,count;configId,count".
            if (!string.IsNullOrEmpty(m_TaskCfg.RewardId))
            {
                string[] rewards = m_TaskCfg.RewardId.Split(';');
                for (int i = 0; i < rewards.Length; i++)
                {
                    string[] pair = rewards[i].Split(',');
                    int cfgId;
                    int count;
                    if (pair.Length > 1 && int.TryParse(pair[0], out cfgId) && int.TryParse(pair[1], out count))
                    {
                        m_RewardList.Add(new QDropParam { ConfigId = cfgId, Count = count });
                    }
                }
            }
            HaveReward = m_RewardList.Count > 0;
            HaveNewFunctionUnlock = m_TaskCfg.FunctionId > 0;

            if (IsRangeTask)
            {
                string[] para = (m_TaskCfg.TriggerPara ?? string.Empty).Split(',');
                float radius;
                if (para.Length > 2 && float.TryParse(para[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out radius))
                {
                    RangeRadius = radius * radius;
                }
            }

            if (m_TaskType == TaskType.TASK_COLLECT_NPC)
            {
                CollectionNpcCfg collectCfg = CfgManager.GetConfigById<CollectionNpcCfg>(TaskTypePara1, true);
                if (collectCfg != null)
                {
                    CollectNpcInfo.MapId = collectCfg.MapId;
                    CollectNpcInfo.NpcId = collectCfg.NpcId;
                    CollectNpcInfo.PointId = FirstNumber(collectCfg.RefreshLocations, ';');
                }
            }
        }

        private static int FirstNumber(string text, char separator)
        {
            int value = 0;
            if (!string.IsNullOrEmpty(text))
            {
                int.TryParse(text.Split(separator)[0], out value);
            }
            return value;
        }
        #endregion

        #region reward and seal
        /// <summary>
        /// The task's reward is claimed with the hand-in, so only the flag is taken here and the
        /// window shows m_RewardList.
        /// </summary>
        public void GetTaskReward()
        {
            HaveReward = false;
        }

        /// <summary>
        /// Counts the seal stones of the tasks already done; the task just done gives its stone
        /// (HaveBeastSealStone) until it is acquired.
        /// </summary>
        private void UpdateSealStep()
        {
            List<int> sealTasks = GetSealTaskIds();
            int passed = 0;
            HaveBeastSealStone = 0;
            for (int i = 0; i < sealTasks.Count; i++)
            {
                if (m_bAllTaskComplete || sealTasks[i] < TaskId)
                {
                    passed = i + 1;
                }
                if (sealTasks[i] == TaskId)
                {
                    HaveBeastSealStone = i + 1;
                }
            }
            curSealStep = passed;
        }

        public void AquireSealStone()
        {
            if (HaveBeastSealStone <= 0)
            {
                return;
            }
            curSealStep = HaveBeastSealStone;
            HaveBeastSealStone = 0;
            sealStepNew = true;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_TASK_UPDATE_INFO, null);
        }

        /// <summary>
        /// The seal bar shows from the first stone until the last.
        /// </summary>
        public bool IsSealOpen()
        {
            return curSealStep > 0 && curSealStep < SEAL_STEP_COUNT;
        }

        private static List<int> GetSealTaskIds()
        {
            List<int> list = new List<int>();
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(MISC_BEAST_SEAL, true);
            if (cfg != null && !string.IsNullOrEmpty(cfg.Para1))
            {
                string[] ids = cfg.Para1.Split(';');
                for (int i = 0; i < ids.Length; i++)
                {
                    int id;
                    if (int.TryParse(ids[i], out id))
                    {
                        list.Add(id);
                    }
                }
            }
            return list;
        }
        #endregion

        #region function unlock
        public bool IsPetFunctionId(int functionId)
        {
            return Array.IndexOf(PET_FUNCTION_IDS, functionId) >= 0;
        }

        public bool IsPetFunctionUnlock()
        {
            for (int i = 0; i < PET_FUNCTION_IDS.Length; i++)
            {
                if (IsFunctionUnlock(PET_FUNCTION_IDS[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether a function (a MiscCfg id) is open. For the checks with an id, param1 is the task
        /// that must be done (0: the task whose FunctionId is this function) and param2 the level;
        /// for the checks by level alone, param1 is the player level and param2 the world level
        /// (OnlyWorldLv takes the world level in param1).
        /// </summary>
        public static bool IsFunctionUnlock(int functionId, int param1 = 0, int param2 = 0, UnlockType type = UnlockType.OnlyId)
        {
            switch (type)
            {
                case UnlockType.OnlyId:
                    return Instance.IsTaskUnlockDone(functionId, param1);
                case UnlockType.OnlyPlayerLv:
                    return QYPlayerInfoData.Instance.IsLevelEnough(param1);
                case UnlockType.OnlyWorldLv:
                    return QCommonData.Instance.WorldLevel >= param1;
                case UnlockType.IdAndPlayerLv:
                    return Instance.IsTaskUnlockDone(functionId, param1) && QYPlayerInfoData.Instance.IsLevelEnough(param2);
                case UnlockType.IdAndWorldLv:
                    return Instance.IsTaskUnlockDone(functionId, param1) && QCommonData.Instance.WorldLevel >= param2;
                case UnlockType.PlayerLvAndWorldLv:
                    return QYPlayerInfoData.Instance.IsLevelEnough(param1) && QCommonData.Instance.WorldLevel >= param2;
                case UnlockType.All:
                    return Instance.IsTaskUnlockDone(functionId, param1) && QYPlayerInfoData.Instance.IsLevelEnough(param2);
            }
            return false;
        }

        /// <summary>
        /// With requireTaskId 0 a function is open when its MiscCfg row needs no unlock (Para3 not
        /// 1) or when a task that unlocks it (TaskCfg.FunctionId) is done.
        /// </summary>
        private bool IsTaskUnlockDone(int functionId, int requireTaskId)
        {
            if (requireTaskId > 0)
            {
                return IsTaskDone(requireTaskId);
            }

            IList<CfgBase> tasks = CfgManager.GetConfig<TaskCfg>();
            bool unlockedByTask = false;
            if (tasks != null)
            {
                for (int i = 0; i < tasks.Count; i++)
                {
                    TaskCfg row = (TaskCfg)tasks[i];
                    if (row.FunctionId == functionId)
                    {
                        unlockedByTask = true;
                        if (IsTaskDone(row.Id))
                        {
                            return true;
                        }
                    }
                }
            }
            if (unlockedByTask)
            {
                return false;
            }

            MiscCfg misc = CfgManager.GetConfigById<MiscCfg>(functionId, true);
            int needUnlock = 0;
            if (misc != null)
            {
                int.TryParse(misc.Para3, out needUnlock);
            }
            return needUnlock != 1;
        }

        /// <summary>
        /// Tasks run in id order, so every task below the current one is done.
        /// </summary>
        private bool IsTaskDone(int taskId)
        {
            return m_bAllTaskComplete || taskId < TaskId;
        }
        #endregion
    }
}
