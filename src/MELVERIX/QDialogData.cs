/*
 * Holds the NPC the player is talking to and routes each talk interaction to the matching system.
 * TalkToNpc runs on a manual click, or from PlayerMoveEnd_Handler when the player arrives with the
 * global IsTalkingToNpc flag set. It resolves the target either from the clicked actor (patrol
 * NPC, rare monster, ignored type, or ordinary NPC) or from the stored TargetNpcInfo. It then
 * tries, in order: task dialog, hunt, auto hunting, task collect, guild collect, guild dialog, and
 * finally a UI chosen by NpcCfg type. TargetNpcInfo, isTaskDialog and m_GuildDialog are public
 * state that other classes read or write. DoInit must run before TalkToNpc, because TalkToNpc uses
 * the cached taskDataNew.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    [ExportToLuaAttribute]
    public class QDialogData : QBaseData
    {
        public const int NPC_ID_FOR_PLAYER = 0; //这个NPCID是虚拟的NPCID，用于不走NPC过场的情况
        public const int NO_NPC_ID = 99999; //界面拿不到NPCid作为条件时用于取代的id
        private static QDialogData instance;

        /// <summary>
        /// Written by CreateNormalDialog immediately before UI_Dialog is created.
        /// </summary>
        public bool isTaskDialog = false;
        /// <summary>
        /// A struct field, so SetTargetNpcInfo and TalkToNpc change it in place, while code reading
        /// Instance.TargetNpcInfo gets a copy. Its default of all zeros counts as no target in
        /// TalkToNpc.
        /// </summary>
        public NpcInfo TargetNpcInfo;
        public bool m_FunctionDialog = false;
        public int m_NpcFunctionType = 0;
        public bool m_GuildDialog = false;
        public int m_OutputDlgContentId;

        /// <summary>
        /// Replaced, not appended to, on each rare monster click.
        /// </summary>
        public List<int> RareMonsterDialogIdList = new List<int>();
        public List<int> m_DialogIdList = new List<int>();

        /// <summary>
        /// Last clicked patrol NPC that had prologue text.
        /// </summary>
        public QActorController m_PatrolNpcCtrler = null;

        /// <summary>
        /// Stays null until DoInit runs.
        /// </summary>
        private QTaskDataNew taskDataNew;

        public QDialogData()
        {
        }

        [ExportToLua]
        public static QDialogData Instance
        {
            // Created lazily and reused until Destroy clears it.
            get { return instance ?? (instance = new QDialogData()); }
        }
        #region 方法接口
        protected override void DoInit()
        {
            // Cached here and used by TalkToNpc for the task checks.
            taskDataNew = QTaskDataNew.Instance;
        }
        
        public override void Cleanup()
        {
        }

        /// <summary>
        /// Unregisters events before dropping the instance, so no handlers point to a discarded
        /// object.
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

        protected override void RegisterMsgHandler()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_MOVE_END, PlayerMoveEnd_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_TASK_CONTINUE_AFTER_ACTIVE_UIMAP, TaskContinueAfterActiveUimap_Handler);      // 当任务条件达成后之后，开始与NPC的会话
        }

        protected override void UnregisterMsgHandler()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_MOVE_END, PlayerMoveEnd_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_TASK_CONTINUE_AFTER_ACTIVE_UIMAP, TaskContinueAfterActiveUimap_Handler);
        }
        #endregion

        #region 会话注册相关

        //得到片段数目0即表示只有一段
        public int GetIndexFromPosition(int position)
        {
            // Converts a one-based position to a zero-based index: 1 gives 0, and 0 gives -1.
            int index = position - 1;
            return index;
        }

        //玩家移动到一个停止点
        private void PlayerMoveEnd_Handler(object obj)
        {
            // During loading or auto path-finding the method returns before IsTalkingToNpc is
            // cleared, so the flag stays set for a later move end.
            if (QYGlobalData.Instance.IsInLoading || QTaskManager.Instance.m_IsAutoPathFinding)
            {
                return;
            }

            // The event argument is unboxed as an int actor id.
            int actorId = (int)obj;
            if (!QYPlayerInfoData.Instance.IsSelf(actorId))  //如果不是玩家不走会话流程
            {
                return;
            }

            if (QYGlobalData.Instance.IsTalkingToNpc)
            {
                // The flag is cleared before dispatch, so one arrival opens the dialog once.
                QYGlobalData.Instance.IsTalkingToNpc = false;
                TalkToNpc();
            }
        }

        //玩家手动点击会话
        public void TalkToNpc()
        {
            QMapController map = QYGlobalData.Instance.CurrentMap;
            // No current map, talking blocked by the game mode, or being in either of these two
            // scenes ends the interaction without changes.
            if (null == map || !QGameModeManager.Instance.CanTalkToNpc || QYGlobalData.Instance.IsInCityRuinsScene ||  QYGlobalData.Instance.IsInGuildFightScene)
            {
                return;
            }

            // true means a target is resolved and the dispatch chain below should run.
            bool flag = true;
            // When nothing was clicked, the stored TargetNpcInfo is used, which may have been set
            // earlier by SetTargetNpcInfo, for example from CollectionNpc or Lua.
            QActorController actor = map._actorClicked;
            if (null != actor)
            {
                if (actor.IsPatrolNpc)   //点击巡逻NPC
                {
                    // The patrol config is looked up by actor.ID and its prologue by Npcid; empty
                    // text stops dispatch. This branch leaves TargetNpcInfo unchanged.
                    PatrolNpcCfg patrolNpcInfo = CfgManager.GetConfigById<PatrolNpcCfg>(actor.ID);
                    string sDialog = QLanguage.GetLang(LangConfig.NPC_PROLOGUE, patrolNpcInfo.Npcid);
                    if (!string.IsNullOrEmpty(sDialog))
                    {
                        // The clicked actor is used as the controller. flag
                        // stays true, so dispatch on the target continues afterwards.
                        m_PatrolNpcCtrler = actor;
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_MAP_PATROLNPC_STOP_TALK, m_PatrolNpcCtrler.ID);
                    }
                    else
                    {
                        flag = false;
                    }
                }
                else if (actor.IsRareMonster) //点击稀有怪
                {
                    // UI_Dialog is created and the event is sent before the config lookup, so a
                    // missing RareMonsterCfg leaves the dialog open and the old id list in place.
                    QUIManager.Instance.CreateUI("UI_Dialog");
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_RARE_MONSTER_DIALOG, actor.ID);
                    RareMonsterCfg rareMonsterCfg = CfgManager.GetConfigById<RareMonsterCfg>(actor.ID);
                    if (rareMonsterCfg == null)
                    {
                        return;
                    }

                    RareMonsterDialogIdList = CfgManager.GetDialogIdList(rareMonsterCfg.Dialogue, true);
                    flag = false;
                }
                else if (IgnoreTalkToNpcType(actor.ActorType))
                {
                    flag = false;
                }
                else
                {
                    // Every other clicked actor becomes the target, with the current map id and
                    // its actor type.
                    SetTargetNpcInfo(QYGlobalData.Instance.CurrentMapId, actor.ID, actor.ConfigId, actor.ActorType);
                }
            }
            else
            {
                // A negative RespawnId or a NpcId of 0 or less means no usable target, so the zero
                // default does nothing.
                if (TargetNpcInfo.RespawnId < 0 || TargetNpcInfo.NpcId <= 0)
                {
                    flag = false;
                }
            }

            if (flag)
            {
                // A positive NPC id currently at the respawn point replaces the stored NpcId, so
                // dispatch uses whatever NPC stands there now.
                int curNpcId = map.GetNpcIdByRespawn(TargetNpcInfo.RespawnId);
                if ( curNpcId > 0)
                {
                    TargetNpcInfo.NpcId = curNpcId;
                }

                // 玩家点击头顶的任务状态标记
                if (taskDataNew.IsTaskDialog(TargetNpcInfo.RespawnId, TargetNpcInfo.NpcId))
                {
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_TASK_CONTINUE_NEXT_STEP, null);
                }
                else if (TargetNpcInfo.NpcId == QHuntData.Instance.m_stHuntVar.NpcId && QHuntData.Instance.HasTask())
                {
                    if (QHuntData.Instance.IsAutoHunting())
                    {
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_HUNT_SELECT_RESULT, 0);
                    }
                    else
                    {
                        QUIManager.Instance.CreateUI("UI_DialogSelection");
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_HUNT_DIALOG_SELECTION, 1004);
                    }
                }
                else if (QHuntData.Instance.IsAutoHunting())
                {
                    // Auto hunting on any other NPC only queries hunt qualification.
                    QHuntData.Instance.GetHuntQualification();
                }
                else if (taskDataNew.IsTaskCollectNpc(TargetNpcInfo.RespawnId, TargetNpcInfo.NpcId))
                {
                    // Called without an id, so CollectionNpc resolves the entry through this
                    // TargetNpcInfo.
                    QCollectionNpcData.Instance.CollectionNpc();
                }
                else if (QGuildData.Instance.IsGuildTaskCollectNpc(TargetNpcInfo.MapId, TargetNpcInfo.NpcId))
                {
                    // Para1 of the current guild task is parsed as the collect config id and
                    // passed as a positive id; a non-numeric Para1 throws FormatException.
                    GuildTaskCfg guildTaskConfig = CfgManager.GetConfigById<GuildTaskCfg>(QGuildData.Instance.taskId);
                    int configId = int.Parse(guildTaskConfig.Para1);
                    QCollectionNpcData.Instance.CollectionNpc(configId);
                }
                else if (QGuildData.Instance.IsGuildTaskDialogNpc(TargetNpcInfo.MapId, TargetNpcInfo.NpcId))
                {
                    // Marked as a guild dialog, then opened as a non-task dialog.
                    m_GuildDialog = true;
                    CreateNormalDialog(false);
                }
                else     // 接普通NPC的会话界面流程，这时还会开启可能的主线事件
                {
                    // An unknown NpcId returns before any UI opens or any sound plays.
                    NpcCfg config = CfgManager.GetConfigById<NpcCfg>(TargetNpcInfo.NpcId);
                    if (config == null)
                    {
                        return;
                    }
                    // When the matching function is locked, the chain falls through to the normal
                    // dialog; a pet-deposit NPC with PET locked, for example, opens UI_Dialog.
                    if (config.Type == (int)QNpcType.PET_DEPOSIT && QTaskDataNew.IsFunctionUnlock((int)FunctionId.PET))      //点击为宠物NPC
                    {
                        QGuardianData.Instance.CreateGuardianInfoUI();
                    }
                    else if (config.Type == (int)QNpcType.GUILD && QTaskDataNew.IsFunctionUnlock((int)FunctionId.GUILD))
                    {
                        QUIManager.Instance.CreateUI("UI_GuildMainNew");
                    }
                    else if(config.Type == (int)QNpcType.GUILDTASK && QTaskDataNew.IsFunctionUnlock((int)FunctionId.GUILD))       // 检测是否点击了公会交易员
                    {
                        if (QGameModeManager.Instance.CanDoGuildTask)
                        {
                            // Para1 of this misc config is parsed as the minimum level; with
                            // reqLevel 30 and player level 25, the tip shows with %1 replaced by
                            // 30.
                            int reqLevel = int.Parse(CfgManager.GetConfigById<MiscCfg>(220017).Para1);  //公会任务最低参与等级
                            if (QYPlayerInfoData.Instance.Level >= reqLevel)
                            {
                                QCommon.CanOpenGuildTaskUI();
                            }
                            else
                            {
                                string sTips = QLanguage.GetLangCustom("GuildTaskRequireLevel").Replace("%1", reqLevel.ToString());
                                QCommon.CreateAutoTips(sTips, (int)AutoTipPosition.GWE_TOP);
                            }
                        }
                        else
                        {
                            QGameModeManager.Instance.ShowForbiddenTips();
                        }
                    }
                    else
                    {
                        CreateNormalDialog(false);
                    }

                    // Runs after every type branch, including the guild and pet UIs.
                    playNpcSound(config);
                }
            }
        }


        /// <summary>
        /// 播放NPC的声音
        /// </summary>
        /// <param name="npcCfg"></param>
        private void playNpcSound(NpcCfg npcCfg)
        {
            // Plays only when SpeechDialogue is numeric. Range(0, 100) yields 0 to 99, and the
            // clip plays when that value is at most TriggerProbability*100: 0.3 gives 31 of 100
            // values, 0 gives 1, and 0.99 or more always plays.
            if (npcCfg == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(npcCfg.SpeechDialogue) && QCommon.IsNumber(npcCfg.SpeechDialogue))
            {
                int rand = UnityEngine.Random.Range(0, 100);
                float randF = float.Parse(rand.ToString());
                float triggerP = npcCfg.TriggerProbability;
                if (randF <= triggerP * 100)
                {
                    //停止声音
                    int soundId = int.Parse(npcCfg.SpeechDialogue);
                    // Stopping the same sound id first restarts the clip instead of layering a
                    // second copy.
                    QSoundManager.Instance.StopSfx(soundId);
                    QSoundManager.Instance.PlaySfx(soundId, 1, false, true);
                }
            }
        }


        /// <summary>
        /// 忽略可会话类型
        /// </summary>
        private bool IgnoreTalkToNpcType(QActorType type)
        {
            // Only FALLEN_WALFARE_BOX is ignored; every other type returns false.
            bool flag = false;
            switch (type)
            {
                case QActorType.FALLEN_WALFARE_BOX:
                    {
                        flag = true;
                    }
                    break;
            }

            return flag;
        }

        /// <summary>
        ///当任务条件达成后之后，开始与NPC的会话
        /// </summary>
        private void TaskContinueAfterActiveUimap_Handler(object obj)
        {
            // Always requests a task dialog; CreateNormalDialog may still downgrade it.
            CreateNormalDialog(true);
        }

        /// <summary>
        /// 创建会话界面
        /// </summary>
        public void CreateNormalDialog(bool task)
        {
            // A task request turns into a normal dialog when the task level is not enough.
            if (task && !QTaskDataNew.Instance.IsTaskLevelEnough())
            {
                task = false;
            }
            isTaskDialog = task;
            QUIManager.Instance.CreateUI("UI_Dialog");
        }
        #endregion

        #region 工具
        // 这里的npcId为表里
        [ExportToLua]
        public void SetTargetNpcInfo(int mapId, int pointId, int npcId, QActorType type = QActorType.NPC)
        {
            // Fields are written in place on the stored struct; type defaults to NPC when omitted.
            TargetNpcInfo.MapId = mapId;
            TargetNpcInfo.RespawnId = pointId;
            TargetNpcInfo.NpcId = npcId;
            TargetNpcInfo.type = type;
        }

        /// <summary>
        /// 是否 显示交互按钮
        /// </summary>
        public bool IsShowNpcFunctionBtn(int npcType)
        {
            // The listed type values return true, and every other value returns false.
            bool ret = false;
            switch (npcType)
            {
                case 1:
                case 2:
                case 6:
                case 7:
                case 8:
                case 9:
                case 11:
                case 12:
                    ret = true;
                    break;
            }

            return ret;
        }
        #endregion//工具

        /// <summary>
        /// A value type, so assigning or returning it copies all four fields.
        /// </summary>
        public struct NpcInfo
        {
            public int MapId;     // 会话NPC地图ID
            public int NpcId;     // 会话NPC(配置表内)模板ID
            public int RespawnId; // 会话NPC(地图刷新点)模板ID
            public QActorType type;
        }
    }
}
