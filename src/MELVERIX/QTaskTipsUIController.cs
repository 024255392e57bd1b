/*
 * Keeps a top-left navigation list in sync with game state, with one row each for the main task,
 * the hunt and the guild task. Each row is a clone of the hidden "item" template placed under the
 * grid and stored in cellTrans at its State index. The hunt and guild rows appear only once the
 * player's level passes their gates. PreInit caches the data singletons and a color string before
 * InitUI builds the rows, and event handlers later rewrite each row's title, content and progress
 * labels from QTaskDataNew, QHuntData and QGuildData. Clicking a row hands navigation to other
 * managers, and the task and guild rows play an effect when their content text changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QTaskTipsUIController : QBaseController
    {
        /// <summary>
        /// Values are indexes into cellTrans, not a sequence: Guild + 1 = 4 sizes the array, and
        /// index 1 has no member here.
        /// </summary>
        enum State
        {
            Task = 0,
            Hunt = 2,
            Guild = 3,
        }

        /// <summary>
        /// Written by UpdateTaskTipsInfo and read by OnClick_NavigateTask to choose between
        /// navigating and the low-level fallback.
        /// </summary>
        enum TaskState
        {
            LevelEnough = 1,
            LevelNotEnough = 2
        }

        Transform m_cacheTransform = null;
        /// <summary>
        /// Row transforms by State index; a null slot means that row has not been created, and the
        /// update methods test for it.
        /// </summary>
        Transform[] cellTrans = null;

        UIGrid m_grid;

        /// <summary>
        /// Template row, kept inactive; every row is an activated clone of it.
        /// </summary>
        Transform itemTrans = null;

        /// <summary>
        /// Starts at the default 0, which matches neither member, and the all-tasks-complete branch
        /// leaves it unchanged, so in both cases a click takes the not-LevelEnough path.
        /// </summary>
        TaskState taskState;

        /// <summary>
        /// Para1 of MiscCfg 220011, passed to QCommon.GetColorString for the hunt and guild titles.
        /// </summary>
        string ColorStringOther;

		/// <summary>
		/// Last content text shown in each row; while empty, the first fill does not trigger the
		/// refresh effect.
		/// </summary>
		string OldTaskContent = string.Empty;
		string OldGuildTaskContent = string.Empty;

        QTaskDataNew taskDataNew;
        QHuntData huntData;

		public QTaskTipsUIController()
		{

		}
		
		/// <summary>
		/// The singletons and the color string must be cached before InitUI, because building the
		/// hunt and guild rows reads huntData and ColorStringOther.
		/// </summary>
		protected override void PreInit()
		{
            taskDataNew = QTaskDataNew.Instance;
            huntData = QHuntData.Instance;

            MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(220011);
            ColorStringOther = miscCfg.Para1;

            InitUI();
		}

        protected override void PostInit()
        {
            // Only a player with a positive GuildId and a status past GUILD_STATUS_CREATED asks
            // for guild task data; RefreshGuildTaskInfo is registered for UI_UPDATE_GUILD_TASK
            // below.
            if (QYPlayerInfoData.Instance.GuildId > 0 && QYPlayerInfoData.Instance.GuildStatus > (int)GuildStatus.GUILD_STATUS_CREATED)
            {
                QGuildData.Instance.RequestGuildTaskInfo();
            }
        }
				
		/// <summary>
		/// UI_EVENT_UPDATE_GUILDINFO has two handlers, so a guild info update both refreshes the
		/// guild row and may request fresh guild task data.
		/// </summary>
		protected override void RegisterEvent()
		{
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_TASK_UPDATE_INFO, new QEventCenter.Event_Handler(UpdateTaskInfo_Handler));
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_TASK_TIPS_UPDATE_INFO, new QEventCenter.Event_Handler(UpdateTaskTipsInfo_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_MAP_UPDATE_HUNT_STATUS, new QEventCenter.Event_Handler(UpdateHuntStatus_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.UI_EVENT_UPDATE_GUILDINFO, new QEventCenter.Event_Handler(InitGuildTaskInfo));
            QEventCenter.Instance.RegisterEvent(QEventType.UI_UPDATE_GUILD_TASK, new QEventCenter.Event_Handler(InitGuildTaskInfo));
            QEventCenter.Instance.RegisterEvent(QEventType.UI_EVENT_UPDATE_GUILDINFO, new QEventCenter.Event_Handler(OnGuildStatusChange_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_LEVEL_UP, new QEventCenter.Event_Handler(UpdateLevelupRefresh_Handler));
        }

        /// <summary>
        /// Each entry mirrors one in RegisterEvent; a new delegate over the same method and target
        /// compares equal to the registered one under C# delegate equality.
        /// </summary>
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_TASK_UPDATE_INFO, new QEventCenter.Event_Handler(UpdateTaskInfo_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_TASK_TIPS_UPDATE_INFO, new QEventCenter.Event_Handler(UpdateTaskTipsInfo_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_MAP_UPDATE_HUNT_STATUS, new QEventCenter.Event_Handler(UpdateHuntStatus_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.UI_EVENT_UPDATE_GUILDINFO, new QEventCenter.Event_Handler(InitGuildTaskInfo));
            QEventCenter.Instance.UnregisterEvent(QEventType.UI_UPDATE_GUILD_TASK, new QEventCenter.Event_Handler(InitGuildTaskInfo));
            QEventCenter.Instance.UnregisterEvent(QEventType.UI_EVENT_UPDATE_GUILDINFO, new QEventCenter.Event_Handler(OnGuildStatusChange_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_LEVEL_UP, new QEventCenter.Event_Handler(UpdateLevelupRefresh_Handler));
        }

		void InitUI()
		{
			// Every later Find in this class resolves relative to this node or its children.
			m_cacheTransform = transform.Find("Root/Panel/M_Anchor_TL/Normal/Dummy_Navigation");
			
			Transform TaskTransform = m_cacheTransform.Find("TaskTips");
			

			// The whole navigation node is hidden on the training map, but the rows are still
			// built below.
			if (QYGlobalData.Instance.CurrentMapId == (int)SPECIAL_MAP.TRANINING)
            {
                m_cacheTransform.gameObject.SetActive(false);
            }
            else
            {
                m_cacheTransform.gameObject.SetActive(true);
            }

			// The array holds four slots so that State.Guild (3) is a valid index.
			cellTrans = new Transform[(int)State.Guild + 1];

            m_grid = TaskTransform.Find("Grid").GetComponent<UIGrid>();
			itemTrans = TaskTransform.Find("item");
			// The template is hidden so that only its clones show in the grid.
			itemTrans.gameObject.SetActive(false);			

			// The task row is always created, with no level check, and goes in slot 0.
			GameObject tmp = GameObject.Instantiate(itemTrans.gameObject) as GameObject;
			tmp.transform.parent = m_grid.transform;
			tmp.transform.LocalNormalize();
			tmp.SetActive(true);

            cellTrans[0] = tmp.transform;
			UIEventListener.Get(tmp).onClick = OnClick_NavigateTask;
			UpdateTaskTipsInfo();

            // AddHuntTrans creates the hunt row only at or above REQUIRED_MIN_LEVEL; InitHuntUI
            // then fills it, or returns early below that level.
            AddHuntTrans();
            InitHuntUI();

            // AddGuildTaskTrans may return null, and RefreshGuildTaskInfo creates the row itself
            // if the slot is still empty and the open level is met.
            AddGuildTaskTrans();
            RefreshGuildTaskInfo();

            // Clones were parented at runtime, so the grid is asked to lay them out again.
            m_grid.repositionNow = true;
		}

        /// <summary>
        /// Re-reads task data each time the panel is enabled, since events may have been missed
        /// while it was inactive.
        /// </summary>
        protected override void DoEnable()
        {
            UpdateTaskTipsInfo();
        }

        protected override void DoAwakeUI()
        {
            UpdateTaskTipsInfo();
        }

        /// <summary>
        /// Fills the task row in one of three ways: all tasks complete, the current task is at an
        /// allowed level, or the player is under its required level. It then colors the title and
        /// compares the new content text with the previous one.
        /// </summary>
        void UpdateTaskTipsInfo()
        {
			Transform tmp = cellTrans[(int)State.Task];

			if(null == tmp)
			{
				return;
			}

            UILabel titleLabel = tmp.Find("title").GetComponent<UILabel>();
            UILabel contentLabel = tmp.Find("content").GetComponent<UILabel>();
            UILabel progressLabel = tmp.Find("Progress").GetComponent<UILabel>();
            // Hidden in every branch; progress for count tasks is written into the content label
            // by UpdateTaskProgress instead.
            progressLabel.gameObject.SetActive(false);

            if(taskDataNew.m_bAllTaskComplete)
            {
                titleLabel.text = QLanguage.GetLangCustom("Task_Complete1");
                contentLabel.text = QLanguage.GetLangCustom("Task_Complete2");
            }
            else if(taskDataNew.IsTaskLevelEnough())
            {
                string title = QLanguage.GetLang(LangConfig.TASK_NAME, taskDataNew.TaskId);
                string content = QLanguage.GetLang(LangConfig.TASK_GOAL, taskDataNew.TaskId);
                titleLabel.text = QLanguage.GetLangCustom("TaskTips_Task") + title;
                contentLabel.text = content;                                
                // Runs after the plain goal text is set and may replace it with goal plus a
                // colored count.
                UpdateTaskProgress();
                taskState = TaskState.LevelEnough;
            }
            else
            {
                string tmpC = QLanguage.GetLangCustom("Task_Not_Enough_Level2");
                // The "%1" placeholder becomes the configured required level, for example 30 when
                // RequiredLvl is 30.
                tmpC = tmpC.Replace("%1", taskDataNew.m_TaskCfg.RequiredLvl.ToString());
                titleLabel.text = QLanguage.GetLangCustom("TaskTips_Task") + tmpC;
                contentLabel.text = QLanguage.GetLangCustom("Task_Not_Enough_Level1");
                progressLabel.gameObject.SetActive(false);
                taskState = TaskState.LevelNotEnough;
            }
            // The title color comes from MiscCfg 220010, which is separate from the color used for
            // the hunt and guild rows.
            MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(220010);
            titleLabel.text = QCommon.GetColorString(titleLabel.text, miscCfg.Para1);

			// The comparison uses the full label text, so a change such as "3/10" to "4/10" in the
			// count plays the effect on both labels.
			if(!string.IsNullOrEmpty(OldTaskContent) && OldTaskContent.CompareTo(contentLabel.text) != 0)
			{
				CreateRefreshEffect(titleLabel.transform);
				CreateRefreshEffect(contentLabel.transform);
			}
			OldTaskContent = contentLabel.text;
        }
		
		void UpdateTaskTipsInfo_Handler(object obj)
		{
			UpdateTaskTipsInfo();
		}

		void UpdateTaskInfo_Handler(object param)
        {
            UpdateTaskTipsInfo();
        }

       
        /// <summary>
        /// Adds a colored Progress/ProgressRequired suffix only for count tasks at an allowed level
        /// whose type is not TASK_PLAYER_LEVEL; it leaves the content untouched in every other
        /// case.
        /// </summary>
        void UpdateTaskProgress()
        {
			Transform tmp = cellTrans[(int)State.Task];
			
			if(null == tmp)
			{
				return;
			}

            UILabel contentLabel = tmp.Find("content").GetComponent<UILabel>();
            if (taskDataNew.IsTaskLevelEnough() && taskDataNew.IsCountTask && taskDataNew.m_TaskType != TaskType.TASK_PLAYER_LEVEL)
            {
                int Progress = taskDataNew.Progress;
                int ProgressRequired = taskDataNew.ProgressRequired;
                string content = Progress + "/" + ProgressRequired;

                string row;
                // Only exact equality selects the 220013 color. For example, 10/10 uses 220013,
                // while 3/10 and 11/10 both use 220014.
                if (Progress == ProgressRequired)
                {
                    MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(220013);
                    row = miscCfg.Para1;
                }
                else
                {
                    MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(220014);
                    row = miscCfg.Para1;
                }

                content = QCommon.GetColorString(content, row);
                string title = QLanguage.GetLang(LangConfig.TASK_GOAL, taskDataNew.TaskId);
                // The goal text is fetched again here, so the result is "goal(3/10)" and does not
                // add to any earlier suffix.
                contentLabel.text = title + "(" + content + ")";
            }
        }

        /// <summary>
        /// The game-mode gate runs first, so a forbidden mode shows its tips whatever the task
        /// state.
        /// </summary>
        void OnClick_NavigateTask(GameObject obj)
        {
            if (!QGameModeManager.Instance.CanDoMainTask)
            {
                QGameModeManager.Instance.ShowForbiddenTips();
                return;
            }
            if (taskState == TaskState.LevelEnough)
            {                
                TaskDoItNow();
            }
            else
            {
                MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(220018);
                // Para1 of MiscCfg 220018 must parse as an integer; int.Parse throws otherwise. At
                // that level the activity summary UI opens, below it function 210045 runs.
                if (QYPlayerInfoData.Instance.IsLevelEnough(int.Parse(miscCfg.Para1)))
                {
                    QUIManager.Instance.CreateUI("UI_ActivitySummary");
                }
                else
                {
                    QTaskFunctionData.Instance.FunctionMethodById(210045);
                }
            }
        }

		/// <summary>
		/// In team mode only the leader gets a response. For hunt and map-guardian tasks the leader
		/// gets nothing here, and for other types a tip that lasts 3 seconds. Outside team mode the
		/// navigate event is sent only when the navigation bar can be touched.
		/// </summary>
		void TaskDoItNow()
		{
			if(QGameModeManager.Instance.IsInTeamMode)
			{
                if (QTeamData.Instance.IsTeamLeader())
                {
                    if (taskDataNew.m_TaskType != ProtoBuf.TaskType.TASK_HUNT && taskDataNew.m_TaskType != ProtoBuf.TaskType.TASK_ATTEND_MAP_GUARDIAN)
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Task_Navigate_In_Team_Mode"), 3, AutoTipsType.ATUOTIPS_COMMON, 0f);
                    }
                }
                else
                {
                    // not team leader
                    QGameModeManager.Instance.ShowForbiddenTips();
                }
			}
			else if(QGameModeManager.Instance.CanTouchNavigationBar)
			{
				// Navigation itself is left to whatever listens for this event; this class only
				// raises it.
				QEventCenter.Instance.SendEvent(QEventType.ClientEvent_InfoUINavigateTask);
			}
		}

        void OnClick_NavigateHunt(GameObject obj)
        {
            QTaskManager.Instance.DoHuntTask();
        }

        /// <summary>
        /// Maps the result of CheckQualification(false) to a huntState on the shared QHuntData and
        /// a content text, then builds the title from m_HuntCount. The early level return means
        /// AddHuntTrans below always gets past its own level check.
        /// </summary>
        void InitHuntUI()
        {
            if(QYPlayerInfoData.Instance.Level < QHuntData.Instance.REQUIRED_MIN_LEVEL)
            {
                return;
            }
            // Creating the row here lets a level-up or hunt-status event add the row after InitUI
            // skipped it.
            Transform childTrans = cellTrans[(int)State.Hunt];
			if(null == childTrans)
			{
				childTrans = AddHuntTrans();
			}
            UILabel titleLabel = childTrans.Find("title").GetComponent<UILabel>();
            UILabel contentLabel = childTrans.Find("content").GetComponent<UILabel>();
            UILabel progressLabel = childTrans.Find("Progress").GetComponent<UILabel>();            
            progressLabel.gameObject.SetActive(false);
            // The huntState written below is shared state on QHuntData, so other readers see what
            // this row decided.
            QHuntData.HuntTeamErrorCode checkResult = QHuntData.Instance.CheckQualification(false);
            if (checkResult == QHuntData.HuntTeamErrorCode.OK)
            {
                if(QHuntData.Instance.HasTask())
                {
                    huntData.huntState = QHuntData.HuntState.PLAY;
                    // m_HuntLibId must name an existing HuntLibCfg, because TargetId is read
                    // without a null check.
                    HuntLibCfg huntDescLibCfg = CfgManager.GetConfigById<HuntLibCfg>(QHuntData.Instance.m_HuntLibId);
                    contentLabel.text = QLanguage.GetLang(LangConfig.HUNTLIBDESC_GOAL, huntDescLibCfg.TargetId);
                }
                else
                {
                    huntData.huntState = QHuntData.HuntState.NOTTASK;
                    if(QHuntData.Instance.IsHuntFinish())
                    {
                        contentLabel.text = QLanguage.GetLangCustom("TaskTips_HuntFinish_Content");
                    }
                    else
                    {
                        contentLabel.text = QLanguage.GetLangCustom("TaskTips_HuntNoTask");
                    }
                }
            }
            else if (checkResult == QHuntData.HuntTeamErrorCode.LvLess)
            {
                huntData.huntState = QHuntData.HuntState.LEVELLESS;
                contentLabel.text = QLanguage.GetLangCustom("Hunt_Error_Not_Enough_Level").Replace("%1", QHuntData.Instance.REQUIRED_MIN_LEVEL.ToString());
            }
            else if (checkResult == QHuntData.HuntTeamErrorCode.MemeberIsOffLine)
            {
                huntData.huntState = QHuntData.HuntState.MEMEBEROFFLINE;
                contentLabel.text = QLanguage.GetLangCustom("Hunt_Error_Member_Offline");
            }

            else
            {
                // Any other error code counts as no valid team; holding a task decides between
                // NOTTEAM and NoTeamTask.
                if (QHuntData.Instance.HasTask())
                {
                    huntData.huntState = QHuntData.HuntState.NOTTEAM;
                }
                else
                {
                    huntData.huntState = QHuntData.HuntState.NoTeamTask;
                }
                if (QHuntData.Instance.IsHuntFinish())
                {
                    contentLabel.text = QLanguage.GetLangCustom("TaskTips_HuntFinish_Content");
                }
                else
                {
                    contentLabel.text = QLanguage.GetLangCustom("TaskTips_HuntNoTeam");
                }
            }
            // The title finish check runs separately from the content branches, so the finished
            // title can appear with any content text.
            if(QHuntData.Instance.IsHuntFinish())
            {
                titleLabel.text = QLanguage.GetLangCustom("TaskTips_Hunt") + QLanguage.GetLangCustom("TaskTips_HuntFinish_Title");
            }
            else
            {
                // m_HuntCount is split into round and index, both counted from 1. For example, a
                // count of 23 gives %1 = 23/10+1 = 3 and %2 = 23%10+1 = 4.
                string tmp = QLanguage.GetLangCustom("TaskTips_HuntTitle").Replace("%1", (QHuntData.Instance.m_HuntCount/10+1).ToString());
                titleLabel.text = QLanguage.GetLangCustom("TaskTips_Hunt") + tmp.Replace("%2", (QHuntData.Instance.m_HuntCount%10+1).ToString());
            }

            titleLabel.text = QCommon.GetColorString(titleLabel.text, ColorStringOther);
            m_grid.repositionNow = true;            
        }

        /// <summary>
        /// The level check here repeats the one inside InitHuntUI.
        /// </summary>
        void UpdateHuntStatus_Handler(object obj)
        {
            if(QYPlayerInfoData.Instance.Level >= QHuntData.Instance.REQUIRED_MIN_LEVEL)
            {
                InitHuntUI();
            }
        }

        void InitGuildTaskInfo(object obj)
        {
            RefreshGuildTaskInfo();
        }
        
        /// <summary>
        /// In a formed guild, fresh task data is requested. Otherwise the row is refreshed at once,
        /// which shows the no-guild text.
        /// </summary>
        void  OnGuildStatusChange_Handler(object obj)
        {
            if (QYPlayerInfoData.Instance.GuildId > 0 && QYPlayerInfoData.Instance.GuildStatus > (int)GuildStatus.GUILD_STATUS_CREATED)
            {
                QGuildData.Instance.RequestGuildTaskInfo();
            }
            else
            {
                RefreshGuildTaskInfo();
            }
            
        }

        /// <summary>
        /// Always instantiates a new row when the level is met and does not check for an existing
        /// one, so callers call it only when the hunt slot is empty.
        /// </summary>
        Transform AddHuntTrans()
        {
            if (QYPlayerInfoData.Instance.Level >= QHuntData.Instance.REQUIRED_MIN_LEVEL)
            {
                Transform huntTrans = (GameObject.Instantiate(itemTrans.gameObject) as GameObject).transform;
                huntTrans.parent = m_grid.transform;
                huntTrans.LocalNormalize();
                huntTrans.gameObject.SetActive(true);
                cellTrans[(int)State.Hunt] = huntTrans.transform;
                UIEventListener.Get(huntTrans.gameObject).onClick = OnClick_NavigateHunt;
                m_grid.repositionNow = true;
                return huntTrans;
            }
            return null;
        }

        /// <summary>
        /// The first branch (no positive GuildId but status past CREATED) creates a bare row with
        /// no level check. The second creates one at the open level and fills it with the no-guild
        /// text. Otherwise it returns null.
        /// </summary>
        Transform AddGuildTaskTrans()
        {
            if (QYPlayerInfoData.Instance.GuildId <= 0 && QYPlayerInfoData.Instance.GuildStatus > (int)GuildStatus.GUILD_STATUS_CREATED)
            {
                Transform guildTaskTrans = (GameObject.Instantiate(itemTrans.gameObject) as GameObject).transform;
                guildTaskTrans.parent = m_grid.transform;
                guildTaskTrans.LocalNormalize();
                guildTaskTrans.gameObject.SetActive(true);
                cellTrans[(int)State.Guild] = guildTaskTrans.transform;
                UIEventListener.Get(guildTaskTrans.gameObject).onClick = OnClick_NaviagetGuild;
                return guildTaskTrans;
            }
            else if (QYPlayerInfoData.Instance.Level >= QGuildData.Instance.GuildTaskOpenLevel)
            {
                // This branch repeats the cloning of the first one and also writes the default
                // title and no-guild content.
                Transform guildTaskTrans = (GameObject.Instantiate(itemTrans.gameObject) as GameObject).transform;
                guildTaskTrans.parent = m_grid.transform;
                guildTaskTrans.LocalNormalize();
                guildTaskTrans.gameObject.SetActive(true);
                cellTrans[(int)State.Guild] = guildTaskTrans.transform;
                UIEventListener.Get(guildTaskTrans.gameObject).onClick = OnClick_NaviagetGuild;

                UILabel guildTaskTitleLabel = cellTrans[(int)State.Guild].Find("title").GetComponent<UILabel>();
                UILabel guildTaskContentLabel = cellTrans[(int)State.Guild].Find("content").GetComponent<UILabel>();
                UILabel guildProgressLabel = cellTrans[(int)State.Guild].Find("Progress").GetComponent<UILabel>();
                guildTaskTitleLabel.text = QCommon.GetColorString(QLanguage.GetLangCustom("TaskTips_GuildInfo"), ColorStringOther);
                guildProgressLabel.gameObject.SetActive(false);
                string tmp = QLanguage.GetLangCustom("TaskTips_GuildInfo_NOGUILD");
                guildTaskContentLabel.text = tmp;
                
                return guildTaskTrans;
            }
            return null;
        }

        /// <summary>
        /// The param is unboxed as an int level, so the event must carry a boxed int or the cast
        /// throws.
        /// </summary>
        void UpdateLevelupRefresh_Handler(object param)
        {
            int level = (int)param;
            if(level >= QHuntData.Instance.REQUIRED_MIN_LEVEL)
            {
                // Only on reaching exactly the hunt level is HuntRewardCount set, to Para2 of
                // MiscCfg 170023 times 10; for example, "3" gives 30.
                if(level == QHuntData.Instance.REQUIRED_MIN_LEVEL)
                {
                    MiscCfg cfg1 = CfgManager.GetConfigById<MiscCfg>(170023);
                    QHuntData.Instance.HuntRewardCount = int.Parse(cfg1.Para2) * 10;
                }
                InitHuntUI();
            }
			// Level-ups below GuildTaskOpenLevel leave the guild row alone.
			if(level >= QGuildData.Instance.GuildTaskOpenLevel)
			{
				RefreshGuildTaskInfo();
			}
        }

        /// <summary>
        /// Goes through a chain of gates (open level, guild minimum level, guild state, weekly cap)
        /// before showing task-specific text. Only the final branch updates OldGuildTaskContent,
        /// plays the effect and repositions the grid.
        /// </summary>
        void RefreshGuildTaskInfo()
        {
			if(QYPlayerInfoData.Instance.Level < QGuildData.Instance.GuildTaskOpenLevel)
			{
				return;
			}

            // After the open-level check, AddGuildTaskTrans reaches one of its creating branches,
            // so childTrans is not null below.
            Transform childTrans = cellTrans[(int)State.Guild];
			if(null == childTrans)
			{
				childTrans = AddGuildTaskTrans();
			}

            UILabel guildTaskTitleLabel = childTrans.Find("title").GetComponent<UILabel>();
            UILabel guildTaskContentLabel = childTrans.Find("content").GetComponent<UILabel>();
            UILabel guildProgressLabel = childTrans.Find("Progress").GetComponent<UILabel>();

            guildTaskTitleLabel.text = QCommon.GetColorString(QLanguage.GetLangCustom("TaskTips_GuildInfo"), ColorStringOther);
            guildProgressLabel.gameObject.SetActive(false);

            // Para1 of MiscCfg 220017 must parse as an integer; below that level only the
            // require-level text is shown.
            int guildminLevel = int.Parse(CfgManager.GetConfigById<MiscCfg>(220017).Para1);
			if(QYPlayerInfoData.Instance.Level < guildminLevel)
			{
				string tmp1 = QLanguage.GetLangCustom("GuildTaskRequireLevel").Replace("%1", guildminLevel.ToString());
				guildTaskContentLabel.text = tmp1;
                return;
			}

            // The no-guild text is used when there is no guild, the guild is not formed yet, or
            // no task id is set. These returns skip the change effect and the grid reposition.
            if (QYPlayerInfoData.Instance.GuildId == 0 || QYPlayerInfoData.Instance.GuildStatus < (int)GuildStatus.GUILD_STATUS_FINISHED || QGuildData.Instance.taskId == 0)
            {
                guildTaskTitleLabel.text = QCommon.GetColorString(guildTaskTitleLabel.text, ColorStringOther);
				guildTaskContentLabel.text = QLanguage.GetLangCustom("TaskTips_GuildInfo_NOGUILD");
				return;
			}

			else if(QGuildData.Instance.weekly_finishedTaskCount >= QGuildData.Instance.comboMax)
			{
				// The weekly cap applies when the weekly finished count is at least comboMax; for
				// example, 5 finished with a max of 5 shows Guild_Task_Max.
				guildTaskTitleLabel.text = QCommon.GetColorString(guildTaskTitleLabel.text, ColorStringOther);
				guildTaskContentLabel.text = QLanguage.GetLangCustom("Guild_Task_Max");
				return;
			}
			else
			{
                // taskId is non-zero here because of the check above, and it must name an existing
                // GuildTaskCfg.
                GuildTaskCfg guildCfg = CfgManager.GetConfigById<GuildTaskCfg>(QGuildData.Instance.taskId);
				// The progress label shows only for type 6 tasks in status 1, as taskProgress over
				// Para2, for example "2/5".
				if(guildCfg.Type == 6 && QGuildData.Instance.guildTaskStatus == 1)
				{
                    guildProgressLabel.gameObject.SetActive(true);
					int goal = guildCfg.Para2;
                    guildProgressLabel.text = QGuildData.Instance.taskProgress + "/" + goal;
				}
                if (QYPlayerInfoData.Instance.GuildId > 0 && QYPlayerInfoData.Instance.GuildStatus > (int)GuildStatus.GUILD_STATUS_CREATED)
                {
                    // guildTaskStatus 0, 1 and 2 each select a title and content; any other value
                    // keeps the title from above and the previous content text.
                    if (QGuildData.Instance.guildTaskStatus == 0)
                    {
                        guildTaskTitleLabel.text = QLanguage.GetLangCustom("TaskTips_GuildInfo") + QLanguage.GetLangCustom("TaskTips_GuildInfo_NO_TASK");
                        string tmp = QLanguage.GetLangCustom("TaskTips_GuildInfo_NOT_TASK_DESC");

                        IList<CfgBase> resetConfig = CfgManager.GetConfig<GuildTaskComboRewardCfg>();
                        // Takes ComboGoal from the last GuildTaskComboRewardCfg entry, so the list
                        // must hold at least one entry or the index of Count - 1 is out of range.
                        int comboGoal = ((GuildTaskComboRewardCfg)resetConfig[resetConfig.Count - 1]).ComboGoal;
                        tmp = tmp.Replace("%1", comboGoal.ToString());
                        
                        guildTaskContentLabel.text = tmp;
                       
                    }
                    else if (QGuildData.Instance.guildTaskStatus == 1)
                    {
                        guildTaskTitleLabel.text = QLanguage.GetLangCustom("TaskTips_GuildInfo") + QLanguage.GetLang(LangConfig.GUILDTASKDESC_TITLE, guildCfg.GulidTaskDesc);
                        guildTaskContentLabel.text = QLanguage.GetLang(LangConfig.GUILDTASKDESC_GOAL, guildCfg.GulidTaskDesc);
                    }
                    else if (QGuildData.Instance.guildTaskStatus == 2)
                    {
                        guildTaskTitleLabel.text = QLanguage.GetLangCustom("TaskTips_GuildInfo") + QLanguage.GetLang(LangConfig.GUILDTASKDESC_TITLE, guildCfg.GulidTaskDesc);
                        guildTaskContentLabel.text = QLanguage.GetLangCustom("TaskTips_GuildInfo_Finish");
                    }
                }
               

                guildTaskTitleLabel.text = QCommon.GetColorString(guildTaskTitleLabel.text, ColorStringOther);

				// Early returns never update OldGuildTaskContent. The comparison is therefore
				// always against the last text shown by this branch, even after a cap or no-guild
				// text was displayed in between.
				if(!string.IsNullOrEmpty(OldGuildTaskContent) && OldGuildTaskContent.CompareTo(guildTaskContentLabel.text) != 0)
				{
					CreateRefreshEffect(guildTaskTitleLabel.transform);
					CreateRefreshEffect(guildTaskContentLabel.transform);
				}
	           
				OldGuildTaskContent = guildTaskContentLabel.text;
               
			}
            // Reached only from the final branch; the early returns above leave the grid layout as
            // it was.
            m_grid.repositionNow = true;
        }

        void OnClick_NaviagetGuild(GameObject go)
        {
            QTaskManager.Instance.DoGuildTask();
        }

		/// <summary>
		/// Plays the "8_UI_PetResult" UI effect on the given label with the arguments true and 2f,
		/// skipping the adjustments if creation gives no effect or object.
		/// </summary>
		void CreateRefreshEffect(Transform parent)
		{
			QFxManager.FxInfo fx = QFxManager.Instance.CreateFx("8_UI_PetResult", QFxType.UI, parent, Vector3.zero, Quaternion.identity, true, 2f);
			if(null != fx && null != fx.fxObject)
			{
				Transform effectTrans = fx.fxObject.transform;
				// The world position is set to the label's own position after creation, and the
				// particle render queue is changed to 3101.
				effectTrans.position = parent.position;
				QCommon.ChangeParticleRenderQueue(effectTrans, 3101);
			}
		}
    }
}
