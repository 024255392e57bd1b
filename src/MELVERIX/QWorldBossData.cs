/*
 * Tracks the client-side state of a timed world boss event: opening time, remaining active time,
 * boss level, the player's rank and damage, and the current phase. The outer singleton asks the
 * server for open info and turns the relative seconds in the reply into absolute server
 * timestamps. It then drives a one-second timer that moves worldBossState through the countdown,
 * enter and open phases and toggles a reminder flag. The nested InternalData holds per-session
 * combat details and registers its own message handlers. It is shared by reference count, and its
 * destruction is delayed by a timer so a quick release and re-acquire reuses the same instance.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
	public class QWorldBossData : QBaseData
	{
		/// <summary>
		/// Phases of the event, numbered from 1; the tick handler picks one from how far the server
		/// time is from OpenTime.
		/// </summary>
		public enum WorldBossState
		{
			NotOpenWorldActive = 1,
			OpenWorldActive,
			WorldBossActiveEnd,
			StartCountDown,
			StartEnterWorldBoss,
		}

		private const Int32 TIME_START_COUNTDOWN = 1500; //提前25分钟开始倒计时
		private const Int32 TIME_START_ENTERSCENE = 300; //提前5分钟开始进入世界Boss
		/// <summary>
		/// Fallback duration, used only when the event opens and no positive remaining active time
		/// was received from the server.
		/// </summary>
		private const Int32 TIME_ACTIVE = 1500;//活动持续25分钟

		/// <summary>
		/// Per-session combat data; its constructor registers handlers at once, so every instance
		/// must be paired with Destroy to unregister them, which the outer class does through
		/// CreateInternalData and DestroyInternalData.
		/// </summary>
		public class InternalData
		{
			/// <summary>
			/// Count of current holders: raised by CreateInternalData and lowered by
			/// DestroyInternalData.
			/// </summary>
			public Int32 ReferenceCount;
			public WorldBossCombatDto bossInfo;
			public List<WorldBossRankDto> rankList;
			public InspireBossType inspireType;
			public Int32 inspireBuffCount;

            public InternalData()
			{
				RegisterMsgHandler();
			}

			private void RegisterMsgHandler()
			{
				QMessageService.Instance.RegisterMsg((Int32)MsgIdEnum.MSG_GET_BOSS_COMBAT_INFO, GetBossCombatInfo_Handler);
				QMessageService.Instance.RegisterMsg((Int32)MsgIdEnum.MSG_GET_BOSS_PREVIOUS_RANK_INFO, GetPrevRankInfo_Handler);
				QMessageService.Instance.RegisterMsg((Int32)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeMapWorldBossResponse_Handler);
				QMessageService.Instance.RegisterMsg((Int32)MsgIdEnum.MSG_INSPIRE_BOSS, GetWorldBossInspire_Handler);
				QMessageService.Instance.RegisterMsg((Int32)MsgIdEnum.MSG_GET_COMBAT_RESULT, GetCombatResultResponse_Handler);
				QEventCenter.Instance.RegisterEvent(QEventType.EEvent_WorldBossFindingPath, WorldBossFindingPathCutDown_Handler);
			}

			private void UnregisterMsgHandler()
			{
				QMessageService.Instance.UnregisterMsg((Int32)MsgIdEnum.MSG_GET_BOSS_COMBAT_INFO, GetBossCombatInfo_Handler);
				QMessageService.Instance.UnregisterMsg((Int32)MsgIdEnum.MSG_GET_BOSS_PREVIOUS_RANK_INFO, GetPrevRankInfo_Handler);
				QMessageService.Instance.UnregisterMsg((Int32)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeMapWorldBossResponse_Handler);
				QMessageService.Instance.UnregisterMsg((Int32)MsgIdEnum.MSG_INSPIRE_BOSS, GetWorldBossInspire_Handler);
				QMessageService.Instance.UnregisterMsg((Int32)MsgIdEnum.MSG_GET_COMBAT_RESULT, GetCombatResultResponse_Handler);
				QEventCenter.Instance.UnregisterEvent(QEventType.EEvent_WorldBossFindingPath, WorldBossFindingPathCutDown_Handler);
			}

			/// <summary>
			/// Also cancels the pathfinding countdown timer so it cannot fire into handlers that
			/// are being unregistered.
			/// </summary>
			public void Destroy()
			{
				QEventCenter.Instance.RemoveTimerEvent(QEventType.EEvent_WorldBossFindingPath);
				UnregisterMsgHandler();
			}

			//请求世界Boss信息
			public void RequestBossCombatInfo()
			{
				// Once the event has ended no request is sent, and the UI is told to refresh from
				// the bossInfo already held.
				if(QWorldBossData.Instance.worldBossState != WorldBossState.WorldBossActiveEnd)
				{
					GetBossCombatInfoRequest msg = new GetBossCombatInfoRequest();
					QMessageService.Instance.SendLogicMsg((Int32)MsgIdEnum.MSG_GET_BOSS_COMBAT_INFO, msg);
				}
				else
				{
					//直接拿上一轮的数据
					QEventCenter.Instance.SendEvent(QEventType.UIEvent_WorldBossMessage);
				}
			}

			//返回世界BOSS信息
			void GetBossCombatInfo_Handler(QProtoMessage msg)
			{
				GetBossCombatInfoResponse response = (GetBossCombatInfoResponse)msg.Msg;
				bossInfo = response.boss_info;
				// Zero or negative hp marks the event ended locally, so later
				// RequestBossCombatInfo calls stop querying the server.
				if(bossInfo.boss_left_hp <= 0)
				{
					QWorldBossData.Instance.worldBossState = WorldBossState.WorldBossActiveEnd;
				}
				// boss_left_time is relative seconds; adding the current server time gives an
				// absolute timestamp, e.g. now 1000 plus 600 left gives 1600, which
				// GetActiveSeconds turns back into a remaining count.
				QWorldBossData.Instance.activeLeftTime = QYGlobalData.Instance.GetCurrTime() + response.boss_info.boss_left_time;
				if(bossInfo.myself_rank != null)
				{
					QWorldBossData.Instance.myRank = bossInfo.myself_rank.rank;
					QWorldBossData.Instance.totalDamage = bossInfo.myself_rank.damage;
				}
				else
				{
					// Without an own-rank entry, the player is found by name in the top-five list
					// and position i becomes rank i+1; if the player is absent, myRank and
					// totalDamage keep their earlier values.
					for (int i = 0; i < bossInfo.top_five_rank.Count; i++)
					{
						WorldBossRankDto dto = bossInfo.top_five_rank[i];
						if (QYPlayerInfoData.Instance.IsSelf(dto.name))
						{
							QWorldBossData.Instance.myRank = i + 1;
							QWorldBossData.Instance.totalDamage = dto.damage;
							break;
						}
					}
				}
				inspireType = response.inspire_boss_type;
				inspireBuffCount = response.inspire_buff_count;
				QEventCenter.Instance.SendEvent(QEventType.UIEvent_WorldBossMessage);
			}
			
			//请求击杀排名
			public void RequestGetPrevRankInfo()
			{
				GetBossCombatInfoRequest request = new GetBossCombatInfoRequest();
				QMessageService.Instance.SendLogicMsg((Int32)MsgIdEnum.MSG_GET_BOSS_PREVIOUS_RANK_INFO, request);
			}

			void GetPrevRankInfo_Handler(QProtoMessage msg)
			{
				GetBossPreviousRankInfoResponse response = (GetBossPreviousRankInfoResponse) msg.Msg;
				rankList = response.previous_rank;
				QEventCenter.Instance.SendEvent(QEventType.WORLDBOSS_GETRANKINFO);
			}

			//请求挑战世界Boss
			public void RequestChallengeMapWorldBoss()
			{
				ChallengeCombatRequest request = new ChallengeCombatRequest();
				request.combat_type = CombatType.COMBAT_WORLD_BOSS;
				// Fills the request's guard pet list from the pet data before sending.
				QYPetData.Instance.SetProtectPetIdListForCombat(request.pet_guard_list);
				QMessageService.Instance.SendLogicMsg((Int32)MsgIdEnum.MSG_CHALLENGE_COMBAT, request);
			}

			void ChallengeMapWorldBossResponse_Handler(QProtoMessage msg)
			{
				ChallengeCombatResponse response = (ChallengeCombatResponse)msg.Msg;
				// The challenge reply id serves every combat type, so only successful world-boss
				// replies enter combat and add goal progress.
				if(response.combat_type == CombatType.COMBAT_WORLD_BOSS && response.fail_type == CombatChallengeFailType.CHALLENGE_OK)
				{
					QMapData.Instance.EnterCombat(response.combat_type, response.combat, response.combat_stage_count, response.combat_cfg_id, true, 0, Vector3.zero);
					QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.WORLDBOSS, 1);
				}
			}

			//请求鼓舞
			public void RequestWorldBossInspire(InspireBossType type)
			{
				InspireBossRequest msg = new InspireBossRequest();
				msg.inspire_boss_type = type;
				// The reply's contents are not read; its handler applies the type saved here, so a
				// second request before the reply replaces which type gets applied.
				tempType = type;
				QMessageService.Instance.SendLogicMsg((Int32)MsgIdEnum.MSG_INSPIRE_BOSS, msg);
			}
			
			InspireBossType tempType;
			void GetWorldBossInspire_Handler(QProtoMessage msg)
			{
				inspireType = tempType;
				QEventCenter.Instance.SendEvent(QEventType.EEvent_WorldBossInspire);
				QEventCenter.Instance.SendEvent(QEventType.UIEvent_WorldBossMessage);
			}

			//获取战斗结果
			void GetCombatResultResponse_Handler(QProtoMessage msg)
			{
				var response = (GetCombatResultResponse)msg.Msg;
				// The result message covers all combat types, so only world-boss results update
				// the singleton.
				if(response.combat_type == CombatType.COMBAT_WORLD_BOSS)
				{
					QWorldBossData.Instance.IsNeedCutDown = true;
					var worldBossCombatResult = response.world_boss_combat_result;
					bossInfo = worldBossCombatResult.world_boss_combat_result;
					QWorldBossData.Instance.activeLeftTime = QYGlobalData.Instance.GetCurrTime() + bossInfo.boss_left_time;
					// Damage from this fight is kept apart from totalDamage, which comes from the
					// rank entry.
					QWorldBossData.Instance.currentDamage = worldBossCombatResult.combat_total_damage;
					if(bossInfo.myself_rank != null)
					{
						QWorldBossData.Instance.myRank = bossInfo.myself_rank.rank;
						QWorldBossData.Instance.totalDamage = bossInfo.myself_rank.damage;
					}
					else
					{
						for (int i = 0; i < bossInfo.top_five_rank.Count; i++)
						{
							WorldBossRankDto dto = bossInfo.top_five_rank[i];
							if (QYPlayerInfoData.Instance.IsSelf(dto.name))
							{
								QWorldBossData.Instance.myRank = i + 1;
								QWorldBossData.Instance.totalDamage = dto.damage;
								break;
							}
						}
					}
					// The window is created only after rank and damage have been stored.
					QUIManager.Instance.CreateUI(EUIID.UI_WorldBossDead);
				}
			}

			/// <summary>
			/// Called on the pathfinding timer event. Once server time passes NextEnterTime it
			/// raises GoNear and stops the timer, and every call, that last one included, sends the
			/// remaining seconds, which are zero or negative by then.
			/// </summary>
			void WorldBossFindingPathCutDown_Handler(object param)
			{
				Int32 serverTimeStamp = QYGlobalData.Instance.GetCurrTime();
				if (serverTimeStamp > QWorldBossData.Instance.NextEnterTime)
				{
					QEventCenter.Instance.SendEvent(QEventType.EVENT_WORLDBOSS_GoNear);
					QEventCenter.Instance.RemoveTimerEvent(QEventType.EEvent_WorldBossFindingPath);
				}
				QEventCenter.Instance.SendEvent(QEventType.EVENT_WORLDBOSS_FINDING_PATH_CUTDOWN,
					QWorldBossData.Instance.NextEnterTime - serverTimeStamp);
			}
		}

		/// <summary>
		/// Created lazily on first access; the static Destroy clears it, so the next access builds
		/// a fresh instance.
		/// </summary>
		private static QWorldBossData instance;

		public static QWorldBossData Instance
		{
			get { return instance ?? (instance = new QWorldBossData()); }
		}

		/// <summary>
		/// Null until CreateInternalData first runs, and null again after delayed or forced
		/// destruction.
		/// </summary>
		public QWorldBossData.InternalData internalData = null;

		public Int32 OpenTime = 0;
		public Int32 activeLeftTime = 0;
		public Int32 bossLevel = 0;
		public Int32 totalDamage = 0;
		public Int32 currentDamage = 0;
		public Int32 myRank = 1;
		public String bossKiller = String.Empty;
		public Boolean bossResult = true;

		/// <summary>
		/// Absolute server timestamp compared against the current time by the pathfinding
		/// countdown.
		/// </summary>
		public Int32 NextEnterTime;
		public Boolean IsNeedCutDown = false;
		/// <summary>
		/// Last reminder value sent, so UpdateRemind is called only when the value changes.
		/// </summary>
		private Boolean needRemind = false;

		//世界BOSS活动是否开启
		public WorldBossState worldBossState = WorldBossState.NotOpenWorldActive;

		protected override void DoInit()
		{

		}

		/// <summary>
		/// Stops the tick timer and destroys the internal data at once, bypassing both the
		/// reference count and the delay.
		/// </summary>
		public override void Cleanup()
		{
			QEventCenter.Instance.RemoveTimerEvent(QEventType.EEvent_TickWorldBossCountDown);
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
				// Handlers are unregistered before Cleanup runs and the static reference is
				// cleared.
				instance.UnregisterMsgHandler();
				instance.Cleanup();
				instance = null;
			}
		}

		protected override void RegisterMsgHandler()
		{
			QMessageService.Instance.RegisterMsg((Int32)MsgIdEnum.MSG_GET_BOSS_OPEN_INFO, GetBossInfo_Handler);
			QMessageService.Instance.RegisterMsg((Int32)MsgIdEnum.PUSH_END_BOSS_COMBAT, EndBossCombat_Handler);
			QMessageService.Instance.RegisterMsg((Int32)MsgIdEnum.PUSH_INSPIRE_BOSS, PushInspireBoss_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EEvent_TickWorldBossCountDown, TickCountDown_Handler);
		}

		protected override void UnregisterMsgHandler()
		{
			QMessageService.Instance.UnregisterMsg((Int32)MsgIdEnum.MSG_GET_BOSS_OPEN_INFO, GetBossInfo_Handler);
			QMessageService.Instance.UnregisterMsg((Int32)MsgIdEnum.PUSH_END_BOSS_COMBAT, EndBossCombat_Handler);
			QMessageService.Instance.UnregisterMsg((Int32)MsgIdEnum.PUSH_INSPIRE_BOSS, PushInspireBoss_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EEvent_TickWorldBossCountDown, TickCountDown_Handler);
		}

		/// <summary>
		/// Each holder calls this; if a release has already scheduled destruction, that timer is
		/// cancelled and the existing instance is reused.
		/// </summary>
		public void CreateInternalData()
		{
			if (internalData == null)
			{
				internalData = new QWorldBossData.InternalData();
			}
			else
			{
				QEventCenter.Instance.RemoveTimerEvent(QEventType.EEvent_WorldBossDataDestroy);
			}

			internalData.ReferenceCount++;
		}

		/// <summary>
		/// At a count of zero the instance is not dropped at once: a one-shot timer destroys it
		/// after 8 seconds, giving CreateInternalData time to cancel it. Does nothing if
		/// internalData is null.
		/// </summary>
		public void DestroyInternalData()
		{
			if (internalData != null)
			{
				internalData.ReferenceCount--;

				if (internalData.ReferenceCount <= 0)
				{
					QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EEvent_WorldBossDataDestroy, param =>
					{
						internalData.Destroy();
						internalData = null;
                    }, null, 8.0f, 1);
				}
			}
		}

		// 初始化boss数据
		void InitBossData()
		{
			// -1 marks both values as not yet received until the open-info reply sets bossLevel.
			bossLevel = -1;
			totalDamage = -1;
		}

		void EndBossCombat_Handler(QProtoMessage msg)
		{
			// Marks the event ended, stores the outcome and rank, and applies the attached data
			// changes before notifying listeners.
			EndBossCombatPush push = (EndBossCombatPush) msg.Msg;
			worldBossState = WorldBossState.WorldBossActiveEnd;
			bossResult = push.is_win;
			bossKiller = push.terminator_name;
			totalDamage = push.totol_damage;
			myRank = push.rank;
			QYGameDataManager.Instance.UpdateData(push.change);
			QEventCenter.Instance.SendEvent(QEventType.EVENT_WORLDBOSS_END);
		}

		void PushInspireBoss_Handler(QProtoMessage msg)
		{
			var push = (InspireBossPush) msg.Msg;
			string content = QLanguage.GetLangCustom("InspirePushDesc");
			// The "%1" placeholder in the localized text is replaced by the inspiring player's
			// name.
			QEventCenter.Instance.SendEvent(QEventType.EEvent_OpenMessageTips, content.Replace("%1", push.player_name));
		}
		
		//请求开启时间信息
		public void RequestBossOpenInfo()
		{
			InitBossData();
            GetBossOpenInfoRequest msg = new GetBossOpenInfoRequest();
			QMessageService.Instance.SendLogicMsg((Int32) MsgIdEnum.MSG_GET_BOSS_OPEN_INFO, msg);
		}

		//返回剩余时间信息
		void GetBossInfo_Handler(QProtoMessage msg)
		{
			GetBossOpenInfoResponse response = (GetBossOpenInfoResponse) msg.Msg;
			bossLevel = response.boss_level;
			//持续时间为0说明活动没开启
			if(response.combat_time_left <= 0)
			{
				activeLeftTime = 0;
			}
			else
			{
				// Stored as an absolute timestamp; 0 means the event is not running.
				activeLeftTime = QYGlobalData.Instance.GetCurrTime() + response.combat_time_left; //服务器时间+持续时间
			}

			// open_time_left is relative, e.g. server time 10000 plus 2000 gives OpenTime 12000.
			OpenTime = QYGlobalData.Instance.GetCurrTime() + response.open_time_left; //服务器时间+开启时间

			// Evaluates the phase once right away, then removes any running tick timer and starts
			// a new 1-second one only if the event is not yet open, so at most one tick timer
			// runs.
			TickCountDown_Handler(null);
			QEventCenter.Instance.RemoveTimerEvent(QEventType.EEvent_TickWorldBossCountDown);
			if (worldBossState != WorldBossState.OpenWorldActive)
			{
				QEventCenter.Instance.SendTimerEvent(QEventType.EEvent_TickWorldBossCountDown, null, 1.0f, false);
			}

			// 重新显示倒计时窗口
			QEventCenter.Instance.SendEvent(QEventType.EVENT_WORLDBOSS_OPENINFO_GET);
		}

		//每秒更新时间显示
		void TickCountDown_Handler(System.Object param)
		{
			int serverTimeStamp = QYGlobalData.Instance.GetCurrTime();
			// With OpenTime 12000: at 10600, 10600+1500 exceeds 12000, so countdown; at 11800,
			// 11800+300 exceeds it, so enter phase; from 12000 on, open. The 300-second test must
			// come before the 1500 one because any time that passes it also passes the wider test.
			if (serverTimeStamp >= OpenTime)
			{
				QEventCenter.Instance.RemoveTimerEvent(QEventType.EEvent_TickWorldBossCountDown);
				worldBossState = WorldBossState.OpenWorldActive;

				// When the server gave no remaining time, the event is taken to last TIME_ACTIVE
				// seconds from now.
				if (activeLeftTime <= 0)
				{
					activeLeftTime = serverTimeStamp + TIME_ACTIVE;
				}
				QEventCenter.Instance.SendEvent(QEventType.EVENT_WORLDBOSS_START);
			}
			else if ((serverTimeStamp + TIME_START_ENTERSCENE) > OpenTime)
			{
				worldBossState = WorldBossState.StartEnterWorldBoss;
				QEventCenter.Instance.SendEvent(QEventType.WORLDBOSS_PRESTART);
			}
			else if ((serverTimeStamp + TIME_START_COUNTDOWN) > OpenTime)
			{
				// The countdown event fires only on entering this phase, while the enter-phase
				// event is sent on every tick that lands in its branch.
				if (worldBossState != WorldBossState.StartCountDown)
				{
					worldBossState = WorldBossState.StartCountDown;
					QEventCenter.Instance.SendEvent(QEventType.EVENT_WORLDBOSS_TICK_COUNTDOWN);
				}
			}
			else
			{
				// More than 1500 seconds before opening the state resets, which also overwrites an
				// ended state.
				worldBossState = WorldBossState.NotOpenWorldActive;
			}
			var needRemindWorldBossStatus = this.NeedRemindWorldBoss();
			if (this.needRemind != needRemindWorldBossStatus)
			{
				this.needRemind = needRemindWorldBossStatus;
				QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() { type = QRemindType.WORLDBOSS, hasNew = this.needRemind });
			}
		}

		/// <summary>
		/// 判断某几个世界BOSS的状态需要开启红点
		/// </summary>
		/// <returns></returns>
		private Boolean NeedRemindWorldBoss()
		{
			// Reminder is on only in the enter and open phases.
			Boolean result = false;
			switch (worldBossState)
			{
				case WorldBossState.OpenWorldActive:					// 开启世界BOSS所有玩家可见
				case WorldBossState.StartEnterWorldBoss:				// 倒计时时间到5分钟，进入准备阶段所有玩家可见
					result = true;
					break;
			}
			return result;
		}

		/// <summary>
		/// Reward rows whose GroupId equals the current bossLevel, in config order; empty if none
		/// match.
		/// </summary>
		public List<WorldBossRewardCfg> GetRewardCfgsByGroup()
		{
			List<WorldBossRewardCfg> list = new List<WorldBossRewardCfg>();
			IList<CfgBase> rewardList = CfgManager.GetConfig<WorldBossRewardCfg>();
			for (int i = 0; i < rewardList.Count; i++)
			{
				WorldBossRewardCfg cfg = (WorldBossRewardCfg)rewardList[i];
				if (bossLevel == cfg.GroupId)
				{
					list.Add(cfg);
				}
			}
			return list;
		}

		/// <summary>
		/// First row of that group whose inclusive rank range holds rank, e.g. rank 3 matches a 1–5
		/// row; null if no row covers it.
		/// </summary>
		public WorldBossRewardCfg GetRewardCfgByRank(Int32 rank)
		{
			List<WorldBossRewardCfg> list = GetRewardCfgsByGroup();
			for (int i = 0; i < list.Count; i++)
			{
				WorldBossRewardCfg cfg = list[i];
				if (rank >= cfg.PlayerRankStart && rank <= cfg.PlayerRankEnd)
				{
					return cfg;
				}
			}
			return null;
		}

		/// <summary>
		/// Seconds until opening, floored at 0 once OpenTime has passed.
		/// </summary>
		public Int32 GetLeftSeconds()
		{
			Int32 curTime = QYGlobalData.Instance.GetCurrTime();
			if (curTime <= OpenTime)
			{
				return OpenTime - curTime;
			}
			return 0;
		}

		/// <summary>
		/// Seconds left before the absolute activeLeftTime, floored at 0; also 0 when
		/// activeLeftTime was set to 0 because the event was not running.
		/// </summary>
		public Int32 GetActiveSeconds()
		{
			Int32 curTime = QYGlobalData.Instance.GetCurrTime();
			if (curTime <= activeLeftTime)
			{
				return activeLeftTime - curTime;
			}
			return 0;
		}
	}
}
