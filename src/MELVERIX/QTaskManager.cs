/*
 * Drives the main story task through a fixed five-step cycle (Trigger, Dialog, Executing,
 * Complete, GetNext) and reacts to game events sent through QEventCenter. CurrentStatusFlag
 * indexes ALL_TASK_STATUS, and m_CurrentTaskStatus mirrors that entry. AutoContinueCurrentTask
 * moves to the next step and calls DoCurrentTask, which runs the handler for the current step. A
 * handler either finishes at once and continues the cycle, or starts a dialog, path move, combat
 * request, cutscene or UI window; the event that reports its end then calls back into the cycle.
 * It also provides entry points for hunt and guild tasks, which check game mode, level and guild
 * state before moving the player or opening UI.
 */
using System;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// Lazy singleton. Destroy unregisters its handlers and drops the instance, so the next
    /// Instance access builds a fresh one, which must be initialised again.
    /// </summary>
    public class QTaskManager : QBaseData
    {
        /// <summary>
        /// Values start at 1 and follow the same order as ALL_TASK_STATUS, so each status equals
        /// its array index plus one. SetTaskStatusExecute relies on this.
        /// </summary>
        public enum TaskStatus
        {
            Trigger = 1,
            Dialog,
            Executing,
            Complete,
            GetNext,
        }

        private static QTaskManager instance;
        public static QTaskManager Instance
        {
            get
            {
                // The ?? operator creates the manager only while instance is null, so every later
                // access returns the same object until Destroy clears it.
                return instance ?? (instance = new QTaskManager());
            }
        }

        QTaskDataNew data;
        QTaskFunctionData taskFuncData;
        QYGlobalData globalData;
        QDialogData dialogData;
        QGameModeManager gameModeMgr;

        /// <summary>
        /// Set to 5 in DoInit. It stays 0 until DoInit runs, and GetNextTaskStatus and
        /// SetTaskStatusExecute take a modulo by it, so both need DoInit to have run first.
        /// </summary>
        int TASK_STATUS_COUNT;
        /// <summary>
        /// Holds the serial that TaskDialogFinish_Handler receives for option-dialog tasks.
        /// DoOptionDialog forwards it with OPTION_DIALOG_SELECT_G.
        /// </summary>
        int m_SelectionDialogSerial = 0;
        /// <summary>
        /// Index from 0 to 4 into ALL_TASK_STATUS. AutoContinueCurrentTask, InitCurrentTaskStatus
        /// and SetTaskStatusExecute each update it together with m_CurrentTaskStatus so the two
        /// stay in step.
        /// </summary>
        int CurrentStatusFlag;

        QTaskManager.TaskStatus m_CurrentTaskStatus = QTaskManager.TaskStatus.Trigger;
        QCommonFindPathController commonFindPathController;

        /// <summary>
        /// Set when UpdateTaskCheck finds the player inside a range task's radius. Later checks are
        /// then skipped, and DoTriggerDirect may advance. TaskNavigate_Handler and
        /// InitCurrentTaskStatus clear it.
        /// </summary>
        bool m_RangeTaskIsExecuting = false;
        /// <summary>
        /// Set on scene entry for cutscene tasks. The next MapSceneEnterFovDone_Handler call
        /// consumes it and returns without its usual work.
        /// </summary>
        bool m_DoTaskBeforeFov = false;
        public bool m_IsAutoPathFinding = false;
        /// <summary>
        /// Set when the player asks to navigate. It lets DoTriggerDirect advance from Trigger. For
        /// an unfinished count task, DoExecuting clears it and opens the shortcut UI once.
        /// </summary>
        bool m_ClickNevagate = false;
        /// <summary>
        /// True from DoCutScenes until OnCutsceneOver. While it is false, cutscene exit events are
        /// ignored, so unrelated cutscenes do not advance the task.
        /// </summary>
        bool _taskTriggerCS = false;

		/// <summary>
		/// True until the first completed field-of-view load, task-battle return or DoGetNext.
		/// While true, MapSceneEnterFovDone_Handler runs its resume logic for the current task.
		/// </summary>
		public bool FirstEnterGame = true;

        /// <summary>
        /// Cycle order used by GetNextTaskStatus. After GetNext the index wraps back to Trigger.
        /// </summary>
        private readonly TaskStatus[] ALL_TASK_STATUS = new[]
        {
            TaskStatus.Trigger,
            TaskStatus.Dialog,
            TaskStatus.Executing,
            TaskStatus.Complete,
            TaskStatus.GetNext,
        };

        /// <summary>
        /// Caches the singletons used by every handler. It also sets TASK_STATUS_COUNT, which the
        /// status arithmetic divides by.
        /// </summary>
        protected override void DoInit()
        {
            data = QTaskDataNew.Instance;
            taskFuncData = QTaskFunctionData.Instance;
            globalData = QYGlobalData.Instance;
            dialogData = QDialogData.Instance;
            gameModeMgr = QGameModeManager.Instance;

            commonFindPathController = QCommonFindPathController.Instance;

            TASK_STATUS_COUNT = ALL_TASK_STATUS.Length;
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Unregisters before dropping the reference, so events stop reaching the old instance's
        /// handlers once a new one can be created.
        /// </summary>
        public static void Destroy()
        {
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        /// <summary>
        /// Each registration is paired with an unregistration of the same delegate in
        /// UnregisterMsgHandler. The two lists must stay matched when handlers are added or
        /// removed.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_TASK_DIALOG_FINISH, TaskDialogFinish_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.OPTION_DIALOG_FINISH_G, OptionDialogFinish_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.TASK_DIRECT_CONTINUE_G, TaskContinue_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_TASK_CONTINUE_NEXT_STEP, TaskContinueNextStep_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.TASK_COUNT_UI_G, UpdateCountTaskProgress_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.TASK_COUNT_PROGRESS_UPDATE_PUSH_DATA_G, UpdateCountTaskProgressItem_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_TASK_NAVIGATE, TaskNavigate_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_AUTO_MOVE_END_DEST, PlayerAutoMoveEnd_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_ENTER_SCENE, EnterScene_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.MAP_SCENE_ENTER_FOVDONE, MapSceneEnterFovDone_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_ENTER_CUTSCENE, OnEnterCutscene);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_EXIT_CUTSCENE, OnExitCutscene);
        }

        protected override void UnregisterMsgHandler()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_TASK_DIALOG_FINISH, TaskDialogFinish_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.OPTION_DIALOG_FINISH_G, OptionDialogFinish_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.TASK_DIRECT_CONTINUE_G, TaskContinue_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_TASK_CONTINUE_NEXT_STEP, TaskContinueNextStep_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.TASK_COUNT_UI_G, UpdateCountTaskProgress_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.TASK_COUNT_PROGRESS_UPDATE_PUSH_DATA_G, UpdateCountTaskProgressItem_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_TASK_NAVIGATE, TaskNavigate_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_AUTO_MOVE_END_DEST, PlayerAutoMoveEnd_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_ENTER_SCENE, EnterScene_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.MAP_SCENE_ENTER_FOVDONE, MapSceneEnterFovDone_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_ENTER_CUTSCENE, OnEnterCutscene);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_EXIT_CUTSCENE, OnExitCutscene);
        }

        public bool DoTaskBeforeFov
        {
            get
            {
                return this.m_DoTaskBeforeFov;
            }
        }

        /// <summary>
        /// The parameter is a boxed int holding an AutoFindPathType, and only moves started as
        /// TaskType are handled here. Collect-NPC and combat tasks always rerun the current step.
        /// For other tasks the action depends on the status, and range tasks are left to
        /// UpdateTaskCheck's distance test. Arrival in the Dialog or Complete status does nothing
        /// apart from the flag resets.
        /// </summary>
        void PlayerAutoMoveEnd_Handler(object param)
        {
            QCommonFindPathController.AutoFindPathType type = (QCommonFindPathController.AutoFindPathType)(int)param;
            if (type == QCommonFindPathController.AutoFindPathType.TaskType)
            {
                globalData.IsTalkingToNpc = false;
                if (data.m_TaskType == TaskType.TASK_COLLECT_NPC || data.m_TaskType == TaskType.TASK_COMBAT)
                {
                    DoCurrentTask();
                }
                else if (GetCurrentTaskStatus() == TaskStatus.Trigger && !data.IsRangeTask)
                {
                    AutoContinueCurrentTask();
                }
                else if (GetCurrentTaskStatus() == TaskStatus.Executing && !data.IsRangeTask)
                {
                    DoCurrentTask();
                }
                else if (GetCurrentTaskStatus() == TaskStatus.GetNext && !data.IsRangeTask)
                {
                    data.RequestGetTaskInfo();
                }
                // Cleared after the dispatch, so anything that reads the flag during the dispatch
                // still sees the move as in progress.
                m_IsAutoPathFinding = false;
            }
        }

        /// <summary>
        /// Opens whatever screen the shortcut id points to. Count tasks use this to send the player
        /// to the UI where progress is made.
        /// </summary>
        public void EnterCountTaskRelativeUi(int shortcutId)
        {
            QCommon.QuickJump(shortcutId);
        }

        /// <summary>
        /// Does nothing once all tasks are complete. For a range task whose target point is on the
        /// map just entered, it recomputes RangeDestPosition from that map's respawn point, which
        /// UpdateTaskCheck then measures against.
        /// </summary>
        void EnterScene_Handler(object param)
        {
            if (data.m_bAllTaskComplete)
            {
                return;
            }
            QCommon.NpcInfoStruct tmpPointInfo = data.GetTargetPointInfo();
            bool sameMap = false;

            if (data.IsRangeTask && globalData.CurrentMapId == tmpPointInfo.MapId)
            {
                sameMap = true;
                data.RangeDestPosition = globalData.CurrentMap.GetRespawnById(tmpPointInfo.PointId).position;
            }
            // A direct cutscene task runs right away. A non-direct one only sets the flag if the
            // player is already within range. In both cases the following field-of-view event is
            // skipped once.
            if (data.m_TaskType == TaskType.TASK_CUT_SCENES)
            {
                if (data.IsDirectTask)
                {
                    m_DoTaskBeforeFov = true;
                    DoCurrentTask();
                }
                else if (sameMap)
                {
                    float pointDistanceSq = UnityExtension.DistanceSq(globalData.CurrentMap.PlayerPosition, data.RangeDestPosition);
                    if (pointDistanceSq <= data.RangeRadius)
                    {
                        m_DoTaskBeforeFov = true;
                    }
                }
            }
            // Runs after returning from a task battle. It clears the battle flag and ends
            // first-entry handling; only a win advances the cycle.
            if (data.m_bTaskBattle)
            {
                data.m_bTaskBattle = false;
                FirstEnterGame = false;
                if (data.TaskCombatWin)
                {
                    AutoContinueCurrentTask();
                }
            }
        }

        /// <summary>
        /// Runs when the map's field-of-view load is done, unless a cutscene task already ran on
        /// scene entry.
        /// </summary>
        void MapSceneEnterFovDone_Handler(object param)
        {
            if (m_DoTaskBeforeFov)
            {
                m_DoTaskBeforeFov = false;
                return;
            }
            ShowTaskNpcState();
            // First entry resumes a saved task. A combat task with Progress above 0 jumps to
            // Executing, then AutoContinueCurrentTask moves it to Complete (index 2 to 3) and runs
            // DoComplete. Other non-count tasks try the Trigger path.
            if (FirstEnterGame)
            {
                FirstEnterGame = false;
                if (!data.IsCountTask)
                {
                    if (data.m_TaskType == TaskType.TASK_COMBAT && data.Progress > 0)
                    {
                        SetTaskStatusExecute();
                        AutoContinueCurrentTask();
                    }
                    else
                    {
                        DoTriggerDirect();
                    }
                }
                data.NeedServerProgress = false;
            }
            // On every load, a finished count task advances. A client-simulated combat task also
            // advances here, which is how the cycle resumes after DoAutoCombat.
            if (data.IsCountTask)
            {
                if (data.CheckCountTaskFinish())
                {
                    AutoContinueCurrentTask();
                }
            }
            else if (data.m_TaskType == TaskType.TASK_CLIENT_SIMULATE_COMBAT)
            {
                AutoContinueCurrentTask();
            }
        }

        /// <summary>
        /// Advances when the count target is met, with an extra sound event for equipment-enhancing
        /// tasks. The progress UI refresh event is sent whether or not the task finished.
        /// </summary>
        void UpdateCountTaskProgress_Handler(object param)
        {
            if (data.CheckCountTaskFinish())
            {
                if (data.m_TaskType == TaskType.TASK_ENHANCE_EQUIPMENT)
                {
                    QEventCenter.Instance.SendEvent(QEventType.QUENCH_SOUND_G, null);
                }
                AutoContinueCurrentTask();
            }
            QEventCenter.Instance.SendEvent(QEventType.UPDATE_PROGRESS_COUNT_TASK_G, null);
        }

        /// <summary>
        /// Recalculates progress for the three item-based count task types. It does not itself
        /// advance the cycle.
        /// </summary>
        void UpdateCountTaskProgressItem_Handler(object obj)
        {
            data.UpdateCountTaskProgress(TaskType.TASK_EQUIP_SKILL_BOOK);
            data.UpdateCountTaskProgress(TaskType.TASK_HAVE_ITEM);
            data.UpdateCountTaskProgress(TaskType.TASK_EMBED_GEM);
        }

        /// <summary>
        /// In Dialog or Trigger the step is treated as done and the cycle advances first. In any
        /// other status the current step is run again.
        /// </summary>
        void TaskContinueNextStep_Handler(System.Object param)
        {
            if (m_CurrentTaskStatus == TaskStatus.Dialog || m_CurrentTaskStatus == TaskStatus.Trigger)
            {
                AutoContinueCurrentTask();
            }
            else
            {
                DoCurrentTask();
            }
        }

        void TaskContinue_Handler(System.Object param)
        {
            DoCurrentTask();
        }

        /// <summary>
        /// Returns without acting only when the player is not exploring, lacks the required level
        /// and is not in a team. If any one of those holds, the current step runs.
        /// </summary>
        void DoCurrentTask()
        {
            if (!gameModeMgr.IsInExploringMode && !data.IsLevelEnough && !QTeamData.Instance.IsInTeam())
            {
                return;
            }
            switch (m_CurrentTaskStatus)
            {
                case QTaskManager.TaskStatus.Trigger:
                    DoTriggerDirect();
                    break;

                case QTaskManager.TaskStatus.Dialog:
                    DoDialog();
                    break;

                case QTaskManager.TaskStatus.Executing:
                    DoExecuting();
                    break;

                case QTaskManager.TaskStatus.Complete:
                    DoComplete();
                    break;

                case QTaskManager.TaskStatus.GetNext:
                    DoGetNext();
                    break;
            }
        }
        /// <summary>
        /// Only direct tasks, collect-NPC tasks, range tasks already reached, or a navigation click
        /// advance out of Trigger. Other tasks wait until navigation or arrival calls back.
        /// </summary>
        void DoTriggerDirect()
        {
            if (data.m_bAllTaskComplete)
            {
                return;
            }

            if (data.IsDirectTask || data.m_TaskType == TaskType.TASK_COLLECT_NPC || m_RangeTaskIsExecuting || m_ClickNevagate)
            {
                AutoContinueCurrentTask();
            }
        }

        /// <summary>
        /// Marks the request as a click and clears the range-arrival flag, so a range task must be
        /// reached again before UpdateTaskCheck fires.
        /// </summary>
        void TaskNavigate_Handler(object param)
        {
            if (data.m_bAllTaskComplete)
            {
                return;
            }
            m_ClickNevagate = true;
            m_RangeTaskIsExecuting = false;
            DoTriggerNavigate();
        }

        /// <summary>
        /// Chooses how to move a task forward when the player asks for navigation, whatever the
        /// current status. Finished count tasks advance, collect tasks go to the collect NPC,
        /// direct count tasks open their shortcut UI, and other count tasks walk to the target
        /// point.
        /// </summary>
        void DoTriggerNavigate()
        {
            if (data.IsCountTask)
            {
                if (data.CheckCountTaskFinish())
                {
                    AutoContinueCurrentTask();
                }
                else if (data.m_TaskType == TaskType.TASK_COLLECT_NPC)
                {
                    DoCollectNpc();
                }
                else if (data.IsDirectTask)
                {
                    EnterCountTaskRelativeUi(data.m_TaskCfg.ShortCut);
                }
                else
                {
                    QCommon.NpcInfoStruct npcInfo = data.GetTargetPointInfo();
                    StartAutoPathFinding(npcInfo.MapId, npcInfo.PointId);
                }
            }
            else if (data.m_TaskCfg.TriggerType == 1 || data.IsRangeTask)
            {
                QCommon.NpcInfoStruct npcInfo = data.GetTargetPointInfo();
                StartAutoPathFinding(npcInfo.MapId, npcInfo.PointId);
            }
            else
            {
                DoCurrentTask();
            }
        }

        /// <summary>
        /// With dialog content it opens the dialog and waits for TaskDialogFinish_Handler to
        /// advance the cycle. Without it, the Dialog step is skipped at once.
        /// </summary>
        void DoDialog()
        {
            if (data.HaveDialog)
            {
                dialogData.CreateNormalDialog(true);
            }
            else {
                AutoContinueCurrentTask();
            }
        }

        /// <summary>
        /// For count tasks it advances once finished, goes to the collect NPC, or opens the
        /// shortcut UI once after a navigation click. Otherwise it dispatches on the task type.
        /// </summary>
        void DoExecuting()
        {
            if (data.IsCountTask)
            {
                if (data.CheckCountTaskFinish())
                {
                    AutoContinueCurrentTask();
                }
                else if (data.m_TaskType == TaskType.TASK_COLLECT_NPC)
                {
                    DoCollectNpc();
                }
                else if (m_ClickNevagate)
                {
                    m_ClickNevagate = false;
                    EnterCountTaskRelativeUi(data.m_TaskCfg.ShortCut);
                }
            }
            else
            {
                switch (data.m_TaskType)
                {
                    case TaskType.TASK_DIALOG:
                        AutoContinueCurrentTask();
                        break;

                    case TaskType.TASK_OPTION_DIALOG:
                        DoOptionDialog();
                        break;

                    case TaskType.TASK_COMBAT:
                        DoCombat();
                        break;

                    case TaskType.TASK_CUT_SCENES:
                        // The cutscene is scheduled through a timer event with a 0.2 second value
                        // instead of being played inside this call.
                        QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, DoCutScenes, null, 0.2f , 1);
                        break;

                    case TaskType.TASK_CLIENT_SIMULATE_COMBAT:
                        DoAutoCombat();
                        break;

                    default:
                        QDebug.Log("Error : TaskId = " + data.TaskId + ", TaskType = " + data.m_TaskType);
                        break;
                }
            }
        }

        /// <summary>
        /// Checked in priority order: seal stone, then reward, then function unlock, then a plain
        /// advance. HaveBeastSealStone values 1 and 6 acquire the stone; any other positive value
        /// shows the reward window. Apart from the last case, the cycle does not advance here.
        /// </summary>
        void DoComplete()
        {
            if (data.HaveBeastSealStone > 0)
            {
                if (data.HaveBeastSealStone == 1 || data.HaveBeastSealStone == 6)
                {
                    data.AquireSealStone();
                }
                else
                {
                    CompleteProcessReward();
                }
            }
            else if (data.HaveReward)
            {
                CompleteProcessReward();
            }
            else if(data.HaveNewFunctionUnlock)
            {
                CompleteProcessUnlockNewFunction();
            }
            else
            {
                AutoContinueCurrentTask();
            }
        }

        /// <summary>
        /// Clears the task markers on NPCs before asking the server to complete the task with
        /// NextTaskId. It also requests map guardian info when the finished task unlocks one.
        /// </summary>
        void DoGetNext()
        {
            RemoveTaskNpcState();
            FirstEnterGame = false;
            data.RequestCompleteTask(data.NextTaskId);
            if (data.m_TaskCfg.UnlockMapguardian > 0)
            {
                QGuardianData.Instance.RequestGetMapGuardianInfo();
            }
        }

        void DoOptionDialog()
        {
            QUIManager.Instance.CreateUI("UI_DialogSelection");
            QEventCenter.Instance.SendEvent((int)(QEventType.OPTION_DIALOG_SELECT_G), m_SelectionDialogSerial);
        }

        /// <summary>
        /// Progress above 0 means the combat was already won, so the step is skipped. Otherwise a
        /// combat start is requested, and EnterScene_Handler advances on return after a win.
        /// </summary>
        void DoCombat()
        {
            if (data.Progress > 0)
            {
                AutoContinueCurrentTask();
            }
            else
            {
                data.RequestStartTaskCombat();
            }
        }

        /// <summary>
        /// If the collect NPC is on the current map and its squared distance is under
        /// GameConfig.DistanceNpcSq, collection starts at once. Otherwise the player walks there,
        /// and arrival reruns this step through PlayerAutoMoveEnd_Handler.
        /// </summary>
        void DoCollectNpc()
        {
            QMapController currentMap = globalData.CurrentMap;
            int mapId = data.CollectNpcInfo.MapId;
            int pointId = data.CollectNpcInfo.PointId;
            int npcId = data.CollectNpcInfo.NpcId;
            if (globalData.CurrentMapId == mapId)
            {
                Vector3 destPosition = currentMap.GetRespawnById(pointId).position;
                float pointDistanceSq = UnityExtension.DistanceSq(currentMap.PlayerPosition, destPosition);
                if (pointDistanceSq < GameConfig.DistanceNpcSq)
                {
                    dialogData.SetTargetNpcInfo(mapId, pointId, npcId, QActorType.NPC);
                    QCollectionNpcData.Instance.CollectionNpc();
                }
                else
                {
                    StartAutoPathFinding(mapId, pointId);
                }
            }
            else
            {
                StartAutoPathFinding(mapId, pointId);
            }
        }

        void TaskDialogFinish_Handler(object param)
        {

            // For option dialogs the parameter must be a boxed int serial, which DoOptionDialog
            // later passes to the selection UI.
            if (data.m_TaskType == TaskType.TASK_OPTION_DIALOG)
            {
                m_SelectionDialogSerial = (int)param;
            }

            AutoContinueCurrentTask();
        }

        /// <summary>
        /// The chosen option's parameter is the next task id. It is stored as both NextTaskId and
        /// PreTaskId before advancing.
        /// </summary>
        void OptionDialogFinish_Handler(System.Object param)
        {
            int nextTaskId = (int)param;
            data.NextTaskId = nextTaskId;
            data.PreTaskId = nextTaskId;
            AutoContinueCurrentTask();
        }

        /// <summary>
        /// Marks the player as auto-moving and talking to an NPC, then starts a TaskType move. The
        /// NPC id always comes from GetTargetPointInfo, whatever map and point are passed.
        /// </summary>
        void StartAutoPathFinding(int mapId, int pointId)
        {
            m_IsAutoPathFinding = true;
            globalData.IsTalkingToNpc = true;
            dialogData.SetTargetNpcInfo(mapId, pointId, data.GetTargetPointInfo().NpcId, QActorType.NPC);
            commonFindPathController.StartMove(mapId, pointId, QCommonFindPathController.AutoFindPathType.TaskType);
        }

        /// <summary>
        /// Fetches the reward and opens the reward window. The cycle waits for a later event to
        /// continue.
        /// </summary>
        void CompleteProcessReward()
        {
            data.GetTaskReward();
            QUIManager.Instance.CreateUI("UI_TaskReward");
            QEventCenter.Instance.SendEvent(QEventType.EVENT_TASK_REWARD, null);
        }

        /// <summary>
        /// Records the unlocked function both as the newest unlock and under its id in the group
        /// table. For ids that skip the popup, it clears HaveNewFunctionUnlock and reruns the
        /// Complete step, so DoComplete moves past this branch.
        /// </summary>
        void CompleteProcessUnlockNewFunction()
        {
            int FunctionId = data.m_TaskCfg.FunctionId;
            taskFuncData.m_NewUnlockFunctionData = taskFuncData.GetFunctionDataById(FunctionId);
            taskFuncData.m_UnlockFunctionGroupData[FunctionId] = taskFuncData.GetFunctionDataById(FunctionId);
            if (NotShowNewFunctionUnlock())
            {
                data.HaveNewFunctionUnlock = false;
                DoCurrentTask();
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_NEW_FUNCTION_UNLOCK_UPDATE, taskFuncData.m_NewUnlockFunctionData);
            }
            else {
                QUIManager.Instance.CreateUI("UI_NewFunctionUnlock");
                QEventCenter.Instance.SendEvent(QEventType.FUNCTION_UNLOCK_G, null);
            }
        }

        /// <summary>
        /// The single place the cycle advances. Every event that finishes a step comes through
        /// here.
        /// </summary>
        void AutoContinueCurrentTask()
        {
            m_CurrentTaskStatus = GetNextTaskStatus();
            DoCurrentTask();
        }

        /// <summary>
        /// Clears all navigation and range flags and resets the index to 0, so the task starts
        /// again at Trigger.
        /// </summary>
        public void InitCurrentTaskStatus()
        {
            m_IsAutoPathFinding = false;
            m_RangeTaskIsExecuting = false;
            m_ClickNevagate = false;
            CurrentStatusFlag = 0;
            m_CurrentTaskStatus = GetCurrentTaskStatus();
        }

        /// <summary>
        /// Returns true only for the listed function ids, which skip the unlock popup. Id 210055
        /// also requests recharge activity info. Any other id returns false.
        /// </summary>
        bool NotShowNewFunctionUnlock()
        {
            bool isNotUnlock = false;
            switch (data.m_TaskCfg.FunctionId)
            {
                case 210056:
                case 210058:
                case 210006:
                case 210044:
                case 210077:
                    isNotUnlock = true;
                    break;
                case 210055:
                    QRechargeBonusData.Instance.RequestGetRechargeActivityInfo();
                    isNotUnlock = true;
                    break;
            }
            return isNotUnlock;
        }

        QTaskManager.TaskStatus GetCurrentTaskStatus()
        {
            return ALL_TASK_STATUS[CurrentStatusFlag];
        }

        /// <summary>
        /// Wraps with modulo. For example, index 4 (GetNext) becomes (4 + 1) % 5 = 0, which is
        /// Trigger.
        /// </summary>
        TaskStatus GetNextTaskStatus()
        {
            CurrentStatusFlag = (CurrentStatusFlag + 1) % TASK_STATUS_COUNT;
            return ALL_TASK_STATUS[CurrentStatusFlag];
        }

        /// <summary>
        /// Turns the enum value into an array index: (3 - 1) % 5 = 2, which is Executing.
        /// </summary>
        void SetTaskStatusExecute()
        {
            CurrentStatusFlag = ((int)TaskStatus.Executing - 1) % TASK_STATUS_COUNT;
            m_CurrentTaskStatus = ALL_TASK_STATUS[CurrentStatusFlag];
        }

        /// <summary>
        /// Each call fires a range task once when the player is on the target map and within
        /// RangeRadius of RangeDestPosition. It skips exploring mode, team mode, a pending
        /// encounter and a range task already firing. Setting m_RangeTaskIsExecuting before
        /// DoCurrentTask stops later calls from firing again.
        /// </summary>
        public void UpdateTaskCheck()
        {
            if (!data.m_bAllTaskComplete && null != globalData.CurrentMap && data.IsRangeTask && !m_RangeTaskIsExecuting &&
                !gameModeMgr.IsInExploringMode && !gameModeMgr.IsInTeamMode && !globalData.encounteredBattle)
            {
                if (globalData.CurrentMapId == data.GetTargetPointInfo().MapId)
                {
                    float pointDistanceSq = UnityExtension.DistanceSq(globalData.CurrentMap.PlayerPosition, data.RangeDestPosition);
                    if (pointDistanceSq <= data.RangeRadius)
                    {
                        m_RangeTaskIsExecuting = true;
                        globalData.CurrentMap.player.StopMove();
                        globalData.IsTalkingToNpc = false;
                        DoCurrentTask();
                    }
                }
            }
        }

        /// <summary>
        /// Only changes NPCs on the map currently loaded. Points on other maps are left unchanged.
        /// </summary>
        void SetNpcState(QCommon.NpcInfoStruct npcInfo, QActorHeadInfo.ActorState state)
        {
            int mapId = npcInfo.MapId;
            int pointId = npcInfo.PointId;
            int npcId = npcInfo.NpcId;
            if (mapId == globalData.CurrentMapId && null != globalData.CurrentMap)
            {
                globalData.CurrentMap.ChangeNpcState(pointId, npcId, state);
            }
        }

        /// <summary>
        /// Marks the target NPC as a task NPC, and the collect NPC as a collection target while a
        /// collect task is active.
        /// </summary>
        public void ShowTaskNpcState()
        {
            SetNpcState(data.GetTargetPointInfo(), QActorHeadInfo.ActorState.TASK);
            if (!data.m_bAllTaskComplete && data.m_TaskType == TaskType.TASK_COLLECT_NPC)
            {
                SetNpcState(data.CollectNpcInfo, QActorHeadInfo.ActorState.COLLECTION);
            }
        }

        /// <summary>
        /// Clears both markers whatever the task type, because the next task may use different
        /// NPCs.
        /// </summary>
        void RemoveTaskNpcState()
        {
            SetNpcState(data.GetTargetPointInfo(), QActorHeadInfo.ActorState.None);
            SetNpcState(data.CollectNpcInfo, QActorHeadInfo.ActorState.None);
        }

        /// <summary>
        /// Plays the script named by Para1 plus ".lua". The timeline is tagged with message type 0
        /// and the task id, so OnExitCutscene can recognise this cutscene. If no timeline is
        /// returned, the task finishes at once.
        /// </summary>
        void DoCutScenes(object param)
        {
            if (data.m_TaskCfg == null)
                return;

            _taskTriggerCS = true;
            int taskId = data.TaskId;
            var timeline = CutsceneManager.Instance.PlayCutscene(taskId, data.m_TaskCfg.Para1 + ".lua", false);
            if (timeline != null)
            {
                timeline.SetTempMessage(0, taskId);
            }
            else
            {
                OnCutsceneOver();
            }
        }

        void OnEnterCutscene(object param)
        {
        }

        /// <summary>
        /// Advances only for the cutscene this task started, matched by tag type 0 and the current
        /// task id. A null parameter is ignored.
        /// </summary>
        void OnExitCutscene(object param)
        {
            if (_taskTriggerCS)
            {
                if (param == null)
                    return;
                var timeline = (CutsceneTimeLine)param;
                if (data.m_TaskCfg!=null && timeline.tempMessage.msgType == 0 && (int)timeline.tempMessage.data == data.TaskId)
                {
                    OnCutsceneOver();
                }
            }
        }

        /// <summary>
        /// Moves the player to respawn point Para3 when a map and player exist, then advances. The
        /// flag is cleared afterwards, so repeated end signals for one cutscene advance only once.
        /// </summary>
        void OnCutsceneOver()
        {
            if (_taskTriggerCS)
            {
                //do teleport
                var mapController = globalData.CurrentMap;
                if (mapController != null && mapController.player != null)
                {
                    var trans = mapController.GetRespawnById(data.m_TaskCfg.Para3);
                    mapController.player.SetPosition(trans);
                }
                AutoContinueCurrentTask();
                _taskTriggerCS = false;
            }
        }

        /// <summary>
        /// Starts a client-side combat from Para1 using the player's profession and name. The cycle
        /// resumes in MapSceneEnterFovDone_Handler when the map loads again.
        /// </summary>
        void DoAutoCombat()
        {
            QFirstCombat.StartCombat(data.m_TaskCfg.Para1, QYPlayerInfoData.Instance.Profession, true, QYPlayerInfoData.Instance.Name);
        }

        /// <summary>
        /// Refused hunts show a team-member message for non-leaders in a team, and the general
        /// forbidden tip otherwise.
        /// </summary>
        public void DoHuntTask()
        {
            if (!gameModeMgr.CanDoHuntTask)
            {
                if (QTeamData.Instance.IsInTeam() && !QTeamData.Instance.IsTeamLeader())
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("TeamMember_HuntFail"), InformationType.T_INFO_TIPS, EUIWndInfoLevel.LEVEL_GENERAL);
                }
                else
                {
                    QGameModeManager.Instance.ShowForbiddenTips();
                }
                return;
            }
            QEventCenter.Instance.SendEvent(QEventType.HUNTING_ASSIST_G, null);
        }

        /// <summary>
        /// Checks run in order: mode allowed, minimum level from misc config 220017, guild
        /// membership and active guild task, then the weekly task cap. Each failure shows a tip or
        /// a guild window and returns. int.Parse throws if the config value is not a number.
        /// </summary>
        public void DoGuildTask()
        {
            if (!gameModeMgr.CanDoGuildTask)
            {
                gameModeMgr.ShowForbiddenTips();
                return;
            }

            int minLevel = int.Parse(CfgManager.GetConfigById<MiscCfg>(220017).Para1);
            if (QYPlayerInfoData.Instance.Level < minLevel)
            {
                string msg = QLanguage.GetLangCustom("GuildTaskRequireLevel").Replace("%1", minLevel.ToString());
                QCommon.CreateAutoTips(msg, InformationType.T_INFO_TIPS, EUIWndInfoLevel.LEVEL_GENERAL);
                return;
            }

            if (QYPlayerInfoData.Instance.GuildId == 0 || QYPlayerInfoData.Instance.GuildStatus < 2 || QGuildData.Instance.taskId == 0)
            {
                QUIManager.Instance.CreateUI("UI_GuildMainNew");
                return;
            }

            if (QGuildData.Instance.weekly_finishedTaskCount >= QGuildData.Instance.comboMax)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guild_Task_Max"), InformationType.T_INFO_TIPS, EUIWndInfoLevel.LEVEL_GENERAL);
                return;
            }

            if (QYPlayerInfoData.Instance.GuildId > 0 && QYPlayerInfoData.Instance.GuildStatus > 1)
            {
                globalData.IsTalkingToNpc = true;
                QCommon.NpcInfoStruct npc = new QCommon.NpcInfoStruct();
                // Guild task status 1 hands movement to the guild data. Any other status walks to
                // the NPC whose map and point come from misc config 230016.
                if (QGuildData.Instance.guildTaskStatus == 1)
                {
                    QGuildData.Instance.GuildTaskMove();
                }
                else
                {
                    MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(230016);
                    npc.MapId = int.Parse(miscCfg.Para1);
                    npc.PointId = int.Parse(miscCfg.Para2);
                    // Replaces the partly filled struct with the NPC info for that map and point,
                    // which supplies the NpcId used for the dialog target.
                    npc = QCommon.GetNpcInfo(npc.MapId, npc.PointId);
                    QCommonFindPathController.AutoFindPathType type = QCommonFindPathController.AutoFindPathType.GuildTaskNPCType;
                    dialogData.SetTargetNpcInfo(npc.MapId, npc.PointId, npc.NpcId, QActorType.NPC);
                    QCommonFindPathController.Instance.StartMove(npc.MapId, npc.PointId, type);
                }
            }
            else if (QYPlayerInfoData.Instance.Level >= minLevel)
            {
                QUIManager.Instance.CreateUI("UI_GuildCreate");
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("TaskTips_GuildInfo_NOGUILD"), InformationType.T_INFO_TIPS, EUIWndInfoLevel.LEVEL_GENERAL);
            }
        }
    }
}
