/*
 * Holds the client-side state of one combat as a lazily created singleton and connects server
 * combat messages to the game's event center. Most server pushes are not handled when they arrive.
 * Their handlers append them to a locked queue, and Update, which is called from outside this
 * class, takes one message per call and dispatches it by id to the matching Do...Push method.
 * Scripted dialog parsed from the combat config can interrupt the start, round, wave and end
 * steps: InsertCombatDialog returns whether it took over, and CombatDialogFinish_Handler later
 * resumes the paused step. Time.timeScale is shared state here: a backlog of queued round pushes
 * doubles it, dialogs force it to 1 and cache the old value, and ResetCombatTimeScale restores the
 * configured speed.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
	/// <summary>
	/// Destroy unregisters every handler and clears the singleton, so the next Instance access
	/// builds a fresh object with default field values.
	/// </summary>
	public class QFightData : QBaseData
	{
		public const float COUNT_DOWN_TIME = 30f;

		private const float COMBAT_QUEUE_SPEED_UP = 2f;

		private const float OFF_TIME = 0.1f;

		/// <summary>
		/// Time scale that was in effect when InsertCombatDialog took over;
		/// CombatDialogFinish_Handler writes it back to Time.timeScale.
		/// </summary>
		private float cachedTimeScale;

		public QFightController fightController;

		/// <summary>
		/// Set only by SetEndCombat; once true, the skill, item, end-round and surrender requests
		/// and ForbidSendCombatMsg stop sending messages.
		/// </summary>
		public bool IsCombatOver = false;

		public bool IsUpdateProgressBar = false;

		/// <summary>
		/// Swaps which half of the position range IsInHostTeam treats as the host team.
		/// </summary>
		public bool NeedSwitchView;

		/// <summary>
		/// Incremented in DoInit once per combater of type 1; many checks treat exactly 1 as solo
		/// play and more than 1 as a shared combat.
		/// </summary>
		public int RealPlayerCount;

		/// <summary>
		/// One-based wave number; always written through WaveIndex so the change event fires.
		/// </summary>
		private int waveIndex;

		private bool isClientTimeover;

		public CombatItemDto SelectedCombatItem;

		/// <summary>
		/// Time.realtimeSinceStartup when the first-wave start-run push arrived; the result request
		/// sends the seconds elapsed since then.
		/// </summary>
		private float totalCombatTime;

		public bool hasFinalRage;

		public float finalRageStartTime;

		/// <summary>
		/// Makes the start-time, skill-select and target steps run once per start-run sequence; it
		/// is cleared again when a push with ready_state false is handled.
		/// </summary>
		private bool hasDoStartRun;

		/// <summary>
		/// Taken from the latest start-round push and echoed back in EndRoundRequest.
		/// </summary>
		public int RoundId;

		/// <summary>
		/// While true, Update leaves a start-round message at the head of the queue, so one round's
		/// pushes finish before the next round begins.
		/// </summary>
		private bool roundStarted;

		/// <summary>
		/// Together with roundStarted being false, tells ResumeCombat_Handler that an end-round
		/// request was already made and may be re-sent.
		/// </summary>
		private bool roundEnd;

		/// <summary>
		/// Number of start-round pushes queued but not yet dispatched; a value above 1 marks a
		/// backlog and turns on the double time scale and the dispatch throttle.
		/// </summary>
		private int startRoundPushRef;

		/// <summary>
		/// Time.time of the last dispatch made while the queue was throttled.
		/// </summary>
		private float queueTime;

		private QCombatState combatState;

		/// <summary>
		/// When true, the next end-combat push is handled one second late; SetNeedWaitWhenCombatEnd
		/// sets it, and a timer clears it.
		/// </summary>
		private bool NeedWaitWhenCombatEnd;

		/// <summary>
		/// Seconds left in the combat; the 300 default is replaced by the server countdown from
		/// start-run and resume responses.
		/// </summary>
		public float LeftCombatTime = 300f;

		/// <summary>
		/// -1 means not running; IsCombatStarted checks for a positive value, and the value is
		/// Time.unscaledTime when the run began.
		/// </summary>
		public float StartTime = -1f;

		/// <summary>
		/// -1 means no main target chosen; the MainTargetId setter sends no request in that case.
		/// </summary>
		private int mainTargetId = -1;

		/// <summary>
		/// Passive buffs grouped by combater position, rebuilt from each start-run push that has
		/// ready_state false.
		/// </summary>
		public Dictionary<int, List<PassiveSkillBuffDto>> PassiveSkillBuffDic = new Dictionary<int, List<PassiveSkillBuffDto>>();

		public List<BarrageDto> BarrageList = new List<BarrageDto>();

		public List<SyncRemoveBuffPush> RemovedBuffPushList = new List<SyncRemoveBuffPush>();

		/// <summary>
		/// FIFO of pending pushes; access only inside combatQueueLock.
		/// </summary>
		private List<QProtoMessage> combatMsgQueue = new List<QProtoMessage>();

		/// <summary>
		/// Guards combatMsgQueue and startRoundPushRef between AddMsg2CombatQueue and Update.
		/// </summary>
		private readonly object combatQueueLock = new object();

		/// <summary>
		/// Dialog entries keyed by dialog type; callers insert type 1 at combat start, 2 at combat
		/// end, 3 with a skill id at round start, and 4 with the wave index at wave changes.
		/// </summary>
		private Dictionary<int, List<DialogStruct>> combatDialogDic = new Dictionary<int, List<DialogStruct>>();

		private static QFightData instance = null;

		public static QFightData Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new QFightData();
				}
				return instance;
			}
		}
		
		public QFightData() : base()
		{
		}
		
		/// <summary>
		/// Resets the per-combat flags before each combat. The WaveIndex assignment goes through
		/// the setter, so it also broadcasts the wave event.
		/// </summary>
		protected override void DoInit()
		{
			StartTime = -1f;
			IsCombatOver = false;
			IsUpdateProgressBar = false;
			WaveIndex = 1;
			SetCombatState(QCombatState.COMBAT_INIT);
			ResetCombatTimeScale();
			IsClientTimeover = false;
			// Clearing this lets ReEnterGameSuccess_Handler ask to resume this combat after a
			// reconnect.
			QResultData.Instance.HasReceivedCombatResult = false;
			if (QYGlobalData.Instance.CombatInfo.combatDto != null)
			{
				List<CombaterDto> list = new List<CombaterDto>();
				list.AddRange(QYGlobalData.Instance.CombatInfo.combatDto.host_team.combater);
				list.AddRange(QYGlobalData.Instance.CombatInfo.combatDto.guest_team.combater);
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].type == 1)
					{
						RealPlayerCount++;
					}
				}
			}
			// Runs after the player count, although it only reads the combat config.
			InitCombatDialog();
		}

		public override void Cleanup()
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
			// Each message id is bound to one handler here, and UnregisterMsgHandler must mirror
			// this list exactly so that Destroy leaves no stale delegates.
			QMessageService instance = QMessageService.Instance;
			instance.RegisterMsg(5913, EndRoundResponse_Handler);
			instance.RegisterMsg(5928, EscapeResponse_Handler);
			instance.RegisterMsg(5932, ResumeCombat_Handler);
			instance.RegisterMsg(5936, PushSendBarrage_Handler);
			instance.RegisterMsg(5918, PushStartRun_Handler);
			instance.RegisterMsg(5914, UseSkillResponse_Handler);
			instance.RegisterMsg(5915, PushUseSkill_Handler);
			instance.RegisterMsg(5940, UseCombatItemResponse_Handler);
			instance.RegisterMsg(5942, PushUseCombatItem_Handler);
			instance.RegisterMsg(5943, PushSyncEventAttackState_Handler);
			instance.RegisterMsg(5911, PushStartRound_Handler);
			instance.RegisterMsg(5916, PushEndCombat_Handler);
			instance.RegisterMsg(5917, PushSyncCombat_Handler);
			instance.RegisterMsg(5924, PushSyncBuffEffect_Handler);
			instance.RegisterMsg(5925, PushSyncRemoveBuff_Handler);
			instance.RegisterMsg(5926, PushSyncFakeDeathBuff_Handler);
			instance.RegisterMsg(5927, PushSyncCombatRun_Handler);
			instance.RegisterMsg(5937, PushWatcherEnterIn_Handler);
			instance.RegisterMsg(5939, PushNotifyWatcherEndCombat_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_REENTER_GAME_SUCCESS, ReEnterGameSuccess_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FIRST_COMBAT_CHANGE_WAVE, FirstCombatChangeWave_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_COMBAT_DIALOG_FINISH, CombatDialogFinish_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EventID_Player_ExitCutscene, ExitCutscene_Handler);
		}

		protected override void UnregisterMsgHandler()
		{
			QMessageService instance = QMessageService.Instance;
			instance.UnregisterMsg(5913, EndRoundResponse_Handler);
			instance.UnregisterMsg(5928, EscapeResponse_Handler);
			instance.UnregisterMsg(5932, ResumeCombat_Handler);
			instance.UnregisterMsg(5936, PushSendBarrage_Handler);
			instance.UnregisterMsg(5918, PushStartRun_Handler);
			instance.UnregisterMsg(5914, UseSkillResponse_Handler);
			instance.UnregisterMsg(5915, PushUseSkill_Handler);
			instance.UnregisterMsg(5940, UseCombatItemResponse_Handler);
			instance.UnregisterMsg(5942, PushUseCombatItem_Handler);
			instance.UnregisterMsg(5943, PushSyncEventAttackState_Handler);
			instance.UnregisterMsg(5911, PushStartRound_Handler);
			instance.UnregisterMsg(5916, PushEndCombat_Handler);
			instance.UnregisterMsg(5917, PushSyncCombat_Handler);
			instance.UnregisterMsg(5924, PushSyncBuffEffect_Handler);
			instance.UnregisterMsg(5925, PushSyncRemoveBuff_Handler);
			instance.UnregisterMsg(5926, PushSyncFakeDeathBuff_Handler);
			instance.UnregisterMsg(5927, PushSyncCombatRun_Handler);
			instance.UnregisterMsg(5937, PushWatcherEnterIn_Handler);
			instance.UnregisterMsg(5939, PushNotifyWatcherEndCombat_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_REENTER_GAME_SUCCESS, ReEnterGameSuccess_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FIRST_COMBAT_CHANGE_WAVE, FirstCombatChangeWave_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_COMBAT_DIALOG_FINISH, CombatDialogFinish_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EventID_Player_ExitCutscene, ExitCutscene_Handler);
		}

		/// <summary>
		/// Parses combatCfg.Dialog. Entries are separated by ';', and each entry reads
		/// "type,param,content". Content is everything after the second comma, so it may contain
		/// commas: "3,1001,Hi, you" gives type 3, param 1001, content "Hi, you". For type 4, the
		/// content is split on '#' into pieces, and each piece becomes its own entry.
		/// </summary>
		private void InitCombatDialog()
		{
			QCombatInfo combatInfo = QYGlobalData.Instance.CombatInfo;
			if (combatInfo.combatCfg == null || string.IsNullOrEmpty(combatInfo.combatCfg.Dialog))
			{
				return;
			}

			string[] entries = combatInfo.combatCfg.Dialog.Split(';');
			if (entries.Length <= 0)
			{
				return;
			}

			for (int i = 0; i < entries.Length; i++)
			{
				string[] fields = entries[i].Split(',');
				if (fields.Length <= 0)
				{
					continue;
				}

				// int.Parse throws FormatException on a non-numeric type or param, which stops the
				// parse of the rest of the config.
				int dialogType = int.Parse(fields[0]);
				int dialogParam = int.Parse(fields[1]);
				string fieldsPrefix = fields[0] + "," + fields[1] + ",";
				string content = entries[i].Substring(fieldsPrefix.Length, entries[i].Length - fieldsPrefix.Length);
				QDebug.Log(dialogType + ", " + dialogParam + ", " + content);
				// Entries of types other than 4 are stored with WaveType 0.
				if (dialogType != 4)
				{
					if (combatDialogDic.ContainsKey(dialogType))
					{
						combatDialogDic[dialogType].Add(new DialogStruct(dialogParam, content));
					}
					else
					{
						combatDialogDic[dialogType] = new List<DialogStruct>
						{
							new DialogStruct(dialogParam, content)
						};
					}
					continue;
				}

				string[] pieces = content.Split('#');
				if (pieces.Length <= 0)
				{
					continue;
				}

				for (int j = 0; j < pieces.Length; j++)
				{
					// Only the first character is the wave type, and Substring(2) skips it plus
					// one separator character. For example, "1:20,atk,0.5,2" gives wave type 1 and
					// param "20,atk,0.5,2".
					int waveType = int.Parse(pieces[j].Substring(0, 1));
					string param = pieces[j].Substring(2, pieces[j].Length - 2);
					if (combatDialogDic.ContainsKey(dialogType))
					{
						combatDialogDic[dialogType].Add(new DialogStruct(dialogParam, param, waveType));
					}
					else
					{
						combatDialogDic[dialogType] = new List<DialogStruct>
						{
							new DialogStruct(dialogParam, param, waveType)
						};
					}
				}
			}
		}

		/// <summary>
		/// Returns true when a dialog or monster action took over, and then the caller must not
		/// continue its own step. Dialogs only play outside watch mode and only when one real
		/// player is present or the first-combat tutorial is running.
		/// </summary>
		public bool InsertCombatDialog(int insertType, int insertParam = 0, object callbackParam = null)
		{
			bool result = false;
			if (!IsWatchingMode() && combatDialogDic.ContainsKey(insertType) && (RealPlayerCount == 1 || (QFirstCombat.CombatInstance != null)))
			{
				int entryIndex = -1;
				switch (insertType)
				{
				case 1:
					// A start dialog is chosen only when insertParam is 1, which means only on the
					// first wave.
					if (insertParam == 1)
					{
						entryIndex = 0;
					}
					break;
				case 2:
					entryIndex = 0;
					break;
				case 3:
				case 4:
					// Types 3 and 4 take the first entry whose Param matches and that has not been
					// marked yet, so every matching entry plays once and in config order.
					for (int i = 0; i < combatDialogDic[insertType].Count; i++)
					{
						if (insertParam == combatDialogDic[insertType][i].Param && !combatDialogDic[insertType][i].IsMarked)
						{
							entryIndex = i;
							break;
						}
					}
					break;
				}

				if (entryIndex >= 0 && entryIndex < combatDialogDic[insertType].Count)
				{
					// Marking the entry keeps it from being chosen again, which lets the type-4
					// chain in DoMonsterOperation move through the entries for a wave one at a
					// time.
					combatDialogDic[insertType][entryIndex].IsMarked = true;
					result = true;
					int waveType = combatDialogDic[insertType][entryIndex].WaveType;
					// Wave-type 2 entries show the dialog UI; the other wave types run a monster
					// action. These values match the WAVE_TYPE enum.
					if (insertType == 4 && waveType != 2)
					{
						DoMonsterOperation(waveType, combatDialogDic[insertType][entryIndex].Content, callbackParam);
					}
					else
					{
						QUIManager.UI_Instance uI_Instance = QUIManager.Instance.CreateUI("UI_CombatDialog");
						QCombatDialogUIController component = uI_Instance.objRoot.GetComponent<QCombatDialogUIController>();
						component.SetType(insertType, combatDialogDic[insertType][entryIndex].Content, callbackParam);
					}
				}
			}

			if (result)
			{
				// Dialogs run at normal speed; the cached scale is restored in
				// CombatDialogFinish_Handler.
				cachedTimeScale = Time.timeScale;
				Time.timeScale = 1f;
			}
			return result;
		}

		/// <summary>
		/// Parses "monsterId,anim,delay,duration" and, after delay seconds, acts on that monster
		/// from fightController.DialogMonsterDic. Wave type 1 plays the animation, 3 shows the
		/// monster and its head info and then plays the animation, and 4 hides both. After duration
		/// more seconds it tries the next type-4 entry for the current wave, and it starts the next
		/// wave once none is left.
		/// </summary>
		private void DoMonsterOperation(int waveType, string param, object callbackParam)
		{
			if (string.IsNullOrEmpty(param))
			{
				return;
			}

			string[] fields = param.Split(',');
			if (fields.Length <= 0)
			{
				return;
			}

			// With "20,atk,0.5,2", monster 20 plays "atk" after 0.5 s and the chain continues 2 s
			// later.
			int monsterId = int.Parse(fields[0]);
			string animName = fields[1];
			float actionDelayTime = float.Parse(fields[2]);
			float duration = float.Parse(fields[3]);
			// The values travel through the timer's parameter dictionary, and the callback reads
			// them back by the same keys.
			Dictionary<string, object> actParams = new Dictionary<string, object>
			{
				{
					"monsterId",
					monsterId
				},
				{
					"animName",
					animName
				},
				{
					"duration",
					duration
				},
				{
					"param",
					callbackParam
				},
				{
					"waveType",
					waveType
				}
			};
			QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, delegate(object o)
			{
				Dictionary<string, object> dictionary = (Dictionary<string, object>) o;
				int actMonsterId = (int)dictionary["monsterId"];
				string actAnimName = (string)dictionary["animName"];
				float actDuration = (float)dictionary["duration"];
				object actCallbackParam = dictionary["param"];
				int actWaveType = (int)dictionary["waveType"];
				// When the monster id is not in DialogMonsterDic, this callback schedules nothing
				// further.
				if (fightController.DialogMonsterDic.ContainsKey(actMonsterId))
				{
					QCombatMonsterNpcParam qCombatMonsterNpcParam = fightController.DialogMonsterDic[actMonsterId];
					switch (actWaveType)
					{
					case 1:
						QCommon.PlayFadeAnimation(qCombatMonsterNpcParam.actorBase, actAnimName, qCombatMonsterNpcParam.idle);
						break;
					case 3:
						qCombatMonsterNpcParam.actorBase.Instance.SetActive(true);
						qCombatMonsterNpcParam.headInfo.gameObject.SetActive(true);
						QCommon.PlayFadeAnimation(qCombatMonsterNpcParam.actorBase, actAnimName, qCombatMonsterNpcParam.idle);
						break;
					case 4:
						qCombatMonsterNpcParam.actorBase.Instance.SetActive(false);
						qCombatMonsterNpcParam.headInfo.gameObject.SetActive(false);
						break;
					}
					QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, delegate(object o1)
					{
						if (!InsertCombatDialog(4, WaveIndex, o1))
						{
							QEventCenter.Instance.SendEvent(QEventType.START_NEXT_WAVE_COMBAT, o1);
						}
					}, actCallbackParam, actDuration);
				}
			}, actParams, actionDelayTime);
		}

		/// <summary>
		/// Restores the time scale, then after one second resumes the paused step, using the
		/// "insert_type" and "param" entries of the dictionary passed in. Type 1 starts the combat,
		/// 2 ends it or asks for the result, 3 starts the round's skills, and 4 tries the next wave
		/// entry or starts the next wave. In the first-combat tutorial, the tutorial object handles
		/// start, end and round instead.
		/// </summary>
		private void CombatDialogFinish_Handler(object param)
		{
			Time.timeScale = cachedTimeScale;
			QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, delegate(object o)
			{
				Dictionary<string, object> dictionary = (Dictionary<string, object>)o;
				switch ((int)dictionary["insert_type"])
				{
				case 1:
					if (QFirstCombat.CombatInstance != null)
					{
						QEventCenter.Instance.SendEvent(QEventType.EVENT_FIRST_COMBAT_START, null);
					}
					else
					{
						DoStartCombat();
					}
					break;
				case 2:
					if (QFirstCombat.CombatInstance != null)
					{
						QFirstCombat.CombatInstance.EndCombat();
					}
					else
					{
						DoRequestCombatResult();
					}
					break;
				case 4:
					if (!InsertCombatDialog(4, WaveIndex, dictionary["param"]))
					{
						QEventCenter.Instance.SendEvent(QEventType.START_NEXT_WAVE_COMBAT, dictionary["param"]);
					}
					break;
				case 3:
					if (QFirstCombat.CombatInstance != null)
					{
						fightController.skillManager.StartRound((QStartRoundData)dictionary["param"]);
					}
					else
					{
						QEventCenter.Instance.SendEvent(QEventType.START_SKILL, dictionary["param"]);
					}
					break;
				}
			}, param, 1f);
		}

		private void ExitCutscene_Handler(object param)
		{
			// Only the cutscene that plays at combat end leads on to the result.
			if (fightController.fightSceneController != null && fightController.fightSceneController.IsCombatEndCutscene())
			{
				if (QFirstCombat.CombatInstance != null)
				{
					QFirstCombat.CombatInstance.EndCombat();
				}
				else
				{
					DoRequestCombatResult();
				}
			}
		}

		public bool IsCombatStarted
		{
			get
			{
				return StartTime > 0f;
			}
		}

		public int MainTargetId
		{
			get
			{
				return mainTargetId;
			}
			set
			{
				mainTargetId = value;
				// Outside the tutorial, a new target is sent to the server only while the combat
				// runs and the value is not -1.
				if (QFirstCombat.CombatInstance == null && IsCombatStarted && mainTargetId != -1)
				{
					RequestChangeMainTarget();
				}
			}
		}

		public int WaveIndex
		{
			get
			{
				return waveIndex;
			}
			private set
			{
				waveIndex = value;
				// Every wave change is broadcast with the wave number as a string.
				QEventCenter.Instance.SendEvent(QEventType.EventID_Text_Color, waveIndex.ToString());
			}
		}

		public bool IsClientTimeover
		{
			get
			{
				return isClientTimeover;
			}
			set
			{
				isClientTimeover = value;
				// A client timeout surrenders only in solo play that is not watch mode.
				if (isClientTimeover && RealPlayerCount == 1 && !IsWatchingMode())
				{
					RequestEscape();
				}
			}
		}

		public void RequestStartCombat()
		{
			if (ForbidSendCombatMsg())
			{
				return;
			}

			// A start dialog, when one plays, delays the real start until
			// CombatDialogFinish_Handler calls DoStartCombat.
			if (!InsertCombatDialog(1, WaveIndex))
			{
				DoStartCombat();
			}
		}

		private void DoStartCombat()
		{
			StartCombatRequest cs_Msg = new StartCombatRequest();
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_START_COMBAT, cs_Msg);
		}

		private void PushStartRun_Handler(QProtoMessage msg)
		{
			// The timer starts when the push arrives, not when the queue dispatches it.
			if (WaveIndex == 1)
			{
				totalCombatTime = Time.realtimeSinceStartup;
			}
			AddMsg2CombatQueue(msg);
		}

		/// <summary>
		/// A push with ready_state true only marks the final-rage phase. A push with ready_state
		/// false takes the countdown, rebuilds the passive buffs and starts the run. On the first
		/// start-run of a sequence, it also records StartTime, triggers skill selection and resends
		/// the main target.
		/// </summary>
		private void DoStartRunPush(QProtoMessage msg)
		{
			SetCombatState(QCombatState.IN_COMBATING);
			StartRunPush startRunPush = (StartRunPush)msg.Msg;
			if (WaveIndex == 1)
			{
				QEventCenter.Instance.SendEvent(QEventType.FIGHT_EVENT_READY_TO_FIGHT, startRunPush.ready_state);
			}
			if (!hasDoStartRun)
			{
				StartTime = Time.unscaledTime;
				hasDoStartRun = true;
				DoStartSelectSkill();
				RequestChangeMainTarget();
			}
			if (!startRunPush.ready_state)
			{
				hasDoStartRun = false;
				// && binds before ||, so this reads as (solo on wave 1) or any shared combat. Solo
				// waves after the first keep the time they had left.
				if (RealPlayerCount == 1 && WaveIndex == 1 || RealPlayerCount > 1)
				{
					LeftCombatTime = startRunPush.countdown_time;
				}
				// Positions named in the push lose their old lists before the rebuild, so a
				// position listed twice in one push ends with both of its new entries. Positions
				// not in the push keep their buffs.
				if (PassiveSkillBuffDic.Count > 0)
				{
					for (int i = 0; i < startRunPush.passive_skill_buff.Count; i++)
					{
						int position = startRunPush.passive_skill_buff[i].position;
						if (PassiveSkillBuffDic.ContainsKey(position))
						{
							PassiveSkillBuffDic.Remove(position);
						}
					}
				}
				for (int i = 0; i < startRunPush.passive_skill_buff.Count; i++)
				{
					int position = startRunPush.passive_skill_buff[i].position;
					if (PassiveSkillBuffDic.ContainsKey(position))
					{
						PassiveSkillBuffDic[position].Add(startRunPush.passive_skill_buff[i]);
					}
					else
					{
						PassiveSkillBuffDic[position] = new List<PassiveSkillBuffDto>
						{
							startRunPush.passive_skill_buff[i]
						};
					}
				}
				QEventCenter.Instance.SendEvent(QEventType.EventID_Fight_PassiveSkillBuff, startRunPush.passive_skill_buff);
				DoStartRun();
			}
			else
			{
				hasFinalRage = true;
				finalRageStartTime = Time.realtimeSinceStartup;
			}
		}

		public void DoStartRun()
		{
			StartTime = Time.unscaledTime;
			IsUpdateProgressBar = true;
		}

		public void DoStartSelectSkill()
		{
			if (WaveIndex == 1 && QYGlobalData.Instance.CombatInfo.joinCombatType != JoinCombatType.INSERT)
			{
				QEventCenter.Instance.SendEvent(QEventType.EventID_FightRoundScript_StartSelectSkill, null);
			}
		}

		private void PushStartRound_Handler(QProtoMessage msg)
		{
			AddMsg2CombatQueue(msg);
		}

		/// <summary>
		/// Confirms receipt first and then blocks further start-round dispatch until
		/// DoEndRoundRequest clears roundStarted.
		/// </summary>
		private void DoStartRoundPush(QProtoMessage msg)
		{
			RequestConfirmReceivedStartRound();
			roundStarted = true;
			roundEnd = false;
			if (msg.Msg.GetType() == typeof(StartRoundPush))
			{
				StartRoundPush startRoundPush = (StartRoundPush)msg.Msg;
				RoundId = startRoundPush.round_id;
				QStartRoundData param = new QStartRoundData
				{
					skillEmitter = startRoundPush.skill_emitter,
					skillTargets = startRoundPush.skill_target,
					buffTargets = startRoundPush.buff_target,
					deathSummonCombaters = startRoundPush.death_summon_combater,
					combaterInfoList = startRoundPush.sync_combater
				};
				// A round dialog keyed by the emitter's skill id can delay START_SKILL until the
				// dialog finishes.
				if (!InsertCombatDialog(3, startRoundPush.skill_emitter.skill_id, param))
				{
					QEventCenter.Instance.SendEvent(QEventType.START_SKILL, param);
				}
			}
			else
			{
				QDebug.Log("cast error!!!!" + FastJson.Serialize(msg.Msg));
				// When the push has an unexpected type, the round is closed at once using the next
				// id, so the queue does not stay blocked.
				RoundId++;
				RequestEndRound(false);
			}
		}

		private void RequestConfirmReceivedStartRound()
		{
			if (ForbidSendCombatMsg())
			{
				return;
			}
			ConfirmReceivedStartRoundRequest cs_Msg = new ConfirmReceivedStartRoundRequest();
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CONFIRM_RECEIVED_START_ROUND, cs_Msg);
		}

		/// <summary>
		/// Does nothing once the combat is over. The tutorial gets a timer event after 0.5 s,
		/// b_delay waits 2 s before DoEndRoundRequest, and otherwise the request is sent
		/// immediately.
		/// </summary>
		public void RequestEndRound(bool b_delay)
		{
			if (IsCombatOver)
			{
				return;
			}
			if (QFirstCombat.CombatInstance != null)
			{
				QEventCenter.Instance.SendTimerEvent(QEventType.EventID_Fight_RequestEndRound, null, 0.5f);
			}
			else if (b_delay)
			{
				QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EventID_Fight_RequestEndRoundWithDelay, DoEndRoundRequest, null, 2f);
			}
			else
			{
				DoEndRoundRequest(null);
			}
		}

		private void DoEndRoundRequest(object param)
		{
			// The flags change even when sending is forbidden, so in watch mode and in the
			// tutorial the next start-round push can still be dispatched.
			roundEnd = true;
			roundStarted = false;
			if (ForbidSendCombatMsg())
			{
				return;
			}
			EndRoundRequest cs_Msg = new EndRoundRequest
			{
				round_id = RoundId
			};
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_END_ROUND, cs_Msg);
		}

		private void EndRoundResponse_Handler(QProtoMessage msg)
		{
			EndRoundResponse endRoundResponse = (EndRoundResponse)msg.Msg;
			// The server's running flag decides whether the progress bar keeps moving.
			IsUpdateProgressBar = endRoundResponse.running;
			QEventCenter.Instance.SendEvent(QEventType.EventID_Fight_EndRoundResponse, null);
		}

		public void RequestUseSkill(int position_id, int skill_id)
		{
			if (!IsCombatOver)
			{
				UseSkillRequest cs_Msg = new UseSkillRequest
				{
					position_id = position_id,
					skill_id = skill_id,
					main_target_position = MainTargetId
				};
				QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_USE_SKILL, cs_Msg);
			}
		}

		private void UseSkillResponse_Handler(QProtoMessage msg)
		{
			UseSkillResponse useSkillResponse = (UseSkillResponse)msg.Msg;
			// A zero result means success and raises no event.
			if (useSkillResponse.result != 0)
			{
				QEventCenter.Instance.SendEvent(QEventType.EVENT_FIGHT_USE_SKILL_FAILED, useSkillResponse);
			}
		}

		private void PushUseSkill_Handler(QProtoMessage msg)
		{
			AddMsg2CombatQueue(msg);
		}

		private void DoUseSkillPush(QProtoMessage msg)
		{
			UseSkillPush useSkillPush = (UseSkillPush)msg.Msg;
			QEventCenter.Instance.SendEvent(QEventType.EVENT_FIGHT_RECEIVE_SKILL, useSkillPush);
		}

		public void RequestUseCombatItem(int positionId, int combatItemCfgId, int targetPosId)
		{
			if (!IsCombatOver)
			{
				UseCombatItemRequest cs_Msg = new UseCombatItemRequest
				{
					position_id = positionId,
					item_cfg_id = combatItemCfgId,
					main_target_position = targetPosId
				};
				QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_USE_COMBAT_ITEM, cs_Msg);
			}
		}

		private void UseCombatItemResponse_Handler(QProtoMessage msg)
		{
			UseCombatItemResponse useCombatItemResponse = (UseCombatItemResponse)msg.Msg;
			if (useCombatItemResponse.result != 0)
			{
				QEventCenter.Instance.SendEvent(QEventType.EVENT_FIGHT_USE_COMBAT_ITEM_FAILED, useCombatItemResponse);
			}
		}

		private void PushUseCombatItem_Handler(QProtoMessage msg)
		{
			AddMsg2CombatQueue(msg);
		}

		private void DoUseCombatItemPush(QProtoMessage msg)
		{
			UseCombatItemPush useCombatItemPush = (UseCombatItemPush)msg.Msg;
			QEventCenter.Instance.SendEvent(QEventType.EVENT_FIGHT_PUSH_USE_COMBAT_ITEM, useCombatItemPush);
		}

		private void PushSyncEventAttackState_Handler(QProtoMessage msg)
		{
			AddMsg2CombatQueue(msg);
		}

		private void DoSyncEventAttackState(QProtoMessage msg)
		{
			SyncEventAttackStatePush syncEventAttackStatePush = (SyncEventAttackStatePush)msg.Msg;
			QEventCenter.Instance.SendEvent(QEventType.EVENT_FIGHT_SYNC_EVENT_ATTACK_STATE, syncEventAttackStatePush);
		}
		
		public void RequestChangeMainTarget()
		{
			if (!ForbidSendCombatMsg() && !IsWatchingMode())
			{
				ChangeMainTargetRequest cs_Msg = new ChangeMainTargetRequest
				{
					position = MainTargetId
				};
				QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CHANGE_MAIN_TARGET, cs_Msg);
			}
		}
		
		public void RequestEnableAI(bool isHosting)
		{
			EnableAiRequest cs_Msg = new EnableAiRequest
			{
				enabled = isHosting
			};
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_ENABLE_AI, cs_Msg);
		}

		public void RequestSendBarrage(string _text, int _color_id)
		{
			SendBarrageRequest sendBarrageRequest = new SendBarrageRequest();
			BarrageDto barrageDto = new BarrageDto();
			barrageDto.text = _text;
			barrageDto.color_id = _color_id;
			sendBarrageRequest.barrage = barrageDto;
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_SEND_BARRAGE, sendBarrageRequest);
		}

		private void PushSendBarrage_Handler(QProtoMessage msg)
		{
			// Barrages that arrive while barrages are off are dropped before they reach the queue.
			if (QYGlobalData.Instance.IsBarrageOn)
			{
				AddMsg2CombatQueue(msg);
			}
		}

		private void DoSendBarragePush(QProtoMessage msg)
		{
			SendBarragePush sendBarragePush = (SendBarragePush)msg.Msg;
			BarrageList.Add(sendBarragePush.barrage);
		}

		public void RequestEscape()
		{
			if (!IsCombatOver)
			{
				SurrenderRequest cs_Msg = new SurrenderRequest();
				QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_SURRENDER, cs_Msg);
			}
		}

		private void EscapeResponse_Handler(QProtoMessage msg)
		{
			if (IsWatchingMode())
			{
				ExitCombat();
			}
		}

		private void PushEndCombat_Handler(QProtoMessage msg)
		{
			AddMsg2CombatQueue(msg);
		}

		/// <summary>
		/// Clears buff timers and stops the clock before deciding. When NeedWaitWhenCombatEnd is
		/// set, the overload below runs one second later, and only once, because the flag is
		/// cleared first.
		/// </summary>
		private void DoEndCombatPush(QProtoMessage msg)
		{
			QEventCenter.Instance.ClearBuffTimer();
			IsUpdateProgressBar = false;
			StartTime = -1f;
			EndCombatPush endCombatPush = (EndCombatPush)msg.Msg;
			if (NeedWaitWhenCombatEnd)
			{
				NeedWaitWhenCombatEnd = false;
				QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_FIGHT_END_COMBAT_PUSH, DoEndCombatPush, endCombatPush, 1f);
			}
			else
			{
				DoEndCombatPush(endCombatPush);
			}
		}

		/// <summary>
		/// On a final push the combat ends: watchers leave, and players get the end dialog, then
		/// the end cutscene, then the result request, whichever comes first. Otherwise the next
		/// wave begins. next_stage is zero-based, so next_stage 1 gives WaveIndex 2, and the wave's
		/// config is cached before the wave dialog or START_NEXT_WAVE_COMBAT.
		/// </summary>
		private void DoEndCombatPush(object param)
		{
			EndCombatPush endCombatPush = (EndCombatPush)param;
			if (endCombatPush.is_over)
			{
				SetEndCombat();
				SetCombatState(QCombatState.COMBAT_END);
				if (IsWatchingMode())
				{
					ExitCombat();
				}
				else if (!InsertCombatDialog(2) && (fightController.fightSceneController == null || !fightController.fightSceneController.InsertCutSceneWhenCombatEnd()))
				{
					DoRequestCombatResult();
				}
			}
			else
			{
				SetCombatState(QCombatState.COMBAT_INIT);
				WaveIndex = endCombatPush.next_stage + 1;
				CacheCombatInfo(endCombatPush.combat_cfg_id);
				if (!InsertCombatDialog(4, WaveIndex, endCombatPush.guest_team))
				{
					QEventCenter.Instance.SendEvent(QEventType.START_NEXT_WAVE_COMBAT, endCombatPush.guest_team);
				}
			}
		}

		private void DoRequestCombatResult()
		{
			// The elapsed real time is truncated to whole seconds; for example, 95.8 s is sent as
			// 95.
			QResultData.Instance.RequestGetCombatResult(QYGlobalData.Instance.CombatInfo.combatType, (int)(Time.realtimeSinceStartup - totalCombatTime));
		}

		/// <summary>
		/// Keeps the stored combat type, dto, wave count and join type, and replaces only the
		/// config with the one for combat_cfg_id.
		/// </summary>
		private void CacheCombatInfo(int combat_cfg_id)
		{
			QCombatInfo combatInfo = QYGlobalData.Instance.CombatInfo;
			CombatDescCfg configById = CfgManager.GetConfigById<CombatDescCfg>(combat_cfg_id);
			QYGlobalData.Instance.SaveCombatInfo(combatInfo.combatType, combatInfo.combatDto, combatInfo.waveCount, configById, (int)combatInfo.joinCombatType);
		}

		/// <summary>
		/// The tutorial advances the wave locally by one instead of taking it from a server push.
		/// </summary>
		private void FirstCombatChangeWave_Handler(object param)
		{
			if (param != null)
			{
				CombatTeamDto combatTeamDto = (CombatTeamDto)param;
				SetCombatState(QCombatState.COMBAT_INIT);
				WaveIndex++;
				if (!InsertCombatDialog(4, WaveIndex, combatTeamDto))
				{
					QEventCenter.Instance.SendEvent(QEventType.START_NEXT_WAVE_COMBAT, combatTeamDto);
				}
			}
		}

		private void PushSyncCombatRun_Handler(QProtoMessage msg)
		{
			// Handled at once, not queued, so the progress bar can start or stop without waiting
			// behind queued pushes.
			DoSyncCombatRunPush(msg);
		}

		private void DoSyncCombatRunPush(QProtoMessage msg)
		{
			SyncCombatRunPush syncCombatRunPush = (SyncCombatRunPush)msg.Msg;
			IsUpdateProgressBar = syncCombatRunPush.start;
		}

		private void PushSyncCombat_Handler(QProtoMessage msg)
		{
			AddMsg2CombatQueue(msg);
		}

		private void PushSyncFakeDeathBuff_Handler(QProtoMessage msg)
		{
			AddMsg2CombatQueue(msg);
		}

		private void DoSyncFakeDeathBuffPush(QProtoMessage msg)
		{
			SyncFakeDeathBuffPush syncFakeDeathBuffPush = (SyncFakeDeathBuffPush)msg.Msg;
			Dictionary<string, object> infoDic = new Dictionary<string, object>
			{
				{
					"actor_id",
					syncFakeDeathBuffPush.position
				},
				{
					"hp",
					syncFakeDeathBuffPush.new_hp
				},
				{
					"buff_id",
					syncFakeDeathBuffPush.buff_id
				}
			};
			QEventCenter.Instance.SendEvent(QEventType.EventID_ASRustyCastle_InitHPUIData, infoDic);
		}

		private void PushSyncBuffEffect_Handler(QProtoMessage msg)
		{
			AddMsg2CombatQueue(msg);
		}

		private void DoSyncBuffEffectPush(QProtoMessage msg)
		{
			SyncBuffEffectPush param = (SyncBuffEffectPush)msg.Msg;
			QEventCenter.Instance.SendEvent(QEventType.EVENT_FIGHT_SYNC_BUFF_EFFECT, param);
		}

		private void PushSyncRemoveBuff_Handler(QProtoMessage msg)
		{
			AddMsg2CombatQueue(msg);
		}

		private void DoSyncRemoveBuffPush(QProtoMessage msg)
		{
			SyncRemoveBuffPush item = (SyncRemoveBuffPush)msg.Msg;
			RemovedBuffPushList.Add(item);
		}

		private void PushWatcherEnterIn_Handler(QProtoMessage msg)
		{
			AddMsg2CombatQueue(msg);
		}

		private void DoWatcherEnterInPush(QProtoMessage msg)
		{
			WatcherEnterInPush watcherEnterInPush = (WatcherEnterInPush)msg.Msg;
			QEventCenter.Instance.SendEvent(QEventType.EventID_ObserverBattle_UpdateLoadingView, watcherEnterInPush);
		}

		private void PushNotifyWatcherEndCombat_Handler(QProtoMessage msg)
		{
			AddMsg2CombatQueue(msg);
		}

		private void DoNotifyWatcherEndCombatPush()
		{
			List<string> btnLabels = new List<string>
			{
				QLanguage.GetLangCustom("Common_OK")
			};
			List<QCommonPopupUIController.Callback> btnCallbacks = new List<QCommonPopupUIController.Callback>
			{
				ExitCombat
			};
			QCommon.CreateCommonPopup(QLanguage.GetLangCustom("Fight_WatcherOffLine"), btnLabels, btnCallbacks);
		}

		/// <summary>
		/// The server counts stages from zero, so wave 3 is sent as stage 2.
		/// </summary>
		public void RequestResumeCombat()
		{
			ResumeCombatRequest cs_Msg = new ResumeCombatRequest
			{
				stage = WaveIndex - 1,
				join_combat_type = (int)QYGlobalData.Instance.CombatInfo.joinCombatType
			};
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_RESUME_COMBAT, cs_Msg);
		}

		private void ResumeCombat_Handler(QProtoMessage msg)
		{
			ResumeCombatResponse resumeCombatResponse = (ResumeCombatResponse)msg.Msg;
			// Any resume response clears the timeout flag first; because the flag is false, the
			// setter sends no surrender.
			IsClientTimeover = false;
			switch (resumeCombatResponse.result)
			{
			case ResumeCombatResultType.RESUME_COBMAT_SEND_START:
				// The start is re-sent only when no start-run push has yet moved the state past
				// COMBAT_INIT.
				if (combatState == QCombatState.COMBAT_INIT)
				{
					RequestStartCombat();
				}
				break;
			case ResumeCombatResultType.RESUME_COMBAT_SEND_END_ROUND:
				if (!roundStarted && roundEnd)
				{
					RequestEndRound(false);
				}
				break;
			case ResumeCombatResultType.RESUME_COMBAT_SEND_GET_RESULT:
				SetEndCombat();
				QResultData.Instance.RequestGetCombatResult(QYGlobalData.Instance.CombatInfo.combatType, (int)(Time.realtimeSinceStartup - totalCombatTime));
				break;
			case ResumeCombatResultType.RESUME_COMBAT_SYNC_STATE:
				// A full state sync drops the pushes still queued and the backlog count, then
				// takes wave, countdown and start time from the response. Outside watch mode it
				// turns on hosting.
				combatMsgQueue.Clear();
				startRoundPushRef = 0;
				WaveIndex = resumeCombatResponse.current_stage + 1;
				LeftCombatTime = resumeCombatResponse.countdown_time;
				StartTime = Time.unscaledTime;
				if (!IsWatchingMode())
				{
					QYGlobalData.Instance.IsHosting = true;
				}
				if (resumeCombatResponse.guest_team != null)
				{
					CacheCombatInfo(resumeCombatResponse.combat_cfg_id);
				}
				QEventCenter.Instance.SendEvent(QEventType.EVENT_FIGHT_SYNC_COMBAT_STATE, resumeCombatResponse);
				QEventCenter.Instance.SendEvent(QEventType.EventID_FightRoundScript_StartSelectSkill, null);
				break;
			case ResumeCombatResultType.RESUME_COMBAT_TIME_OUT:
				SetEndCombat();
				{
					List<string> btnLabels = new List<string>
					{
						QLanguage.GetLangCustom("Common_OK")
					};
					List<QCommonPopupUIController.Callback> btnCallbacks = new List<QCommonPopupUIController.Callback>
					{
						ExitCombat
					};
					QCommon.CreateCommonPopup(QLanguage.GetLangCustom("Fight_WatcherOffLine"), btnLabels, btnCallbacks);
				}
				break;
			}
		}

		/// <summary>
		/// Marks the combat over and restores the game's normal time scale. The head-state call is
		/// skipped for city-ruins and guild-battle combats unless the player is only watching.
		/// </summary>
		private void SetEndCombat()
		{
			IsCombatOver = true;
			StartTime = -1f;
			QGameManager.Instance.ResetGameTimeScale();
			if ((QYGlobalData.Instance.CombatInfo.combatType != CombatType.COMBAT_CITY_RUINS && QYGlobalData.Instance.CombatInfo.combatType != CombatType.COMBAT_GUILD_BATTLE) || IsWatchingMode())
			{
				QYGlobalData.Instance.ChangePlayerHeadState(0);
			}
		}

		public void ExitCombat()
		{
			SetEndCombat();
			// The scene changes 1.2 seconds later, in ExitCombat_Handler.
			QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_FIGHT_EXIT_COMBAT, ExitCombat_Handler, null, 1.2f);
		}

		private void ExitCombat_Handler(object param)
		{
			switch (QYGlobalData.Instance.CombatInfo.combatType)
			{
			case CombatType.COMBAT_ADVANCED_PVP:
				if (QAdvancedPVPData.Instance.mIsAdvancedPVPEnterWatch)
				{
					QSceneManager.Instance.ChangeScene(16);
				}
				else
				{
					QSceneManager.Instance.ChangeScene(2048);
				}
				// The watch flag is cleared after each exit from an advanced PVP combat, whichever
				// scene was chosen.
				QAdvancedPVPData.Instance.mIsAdvancedPVPEnterWatch = false;
				break;
			default:
				QSceneManager.Instance.ChangeScene(2048);
				break;
			}
		}

		private void ReEnterGameSuccess_Handler(object param)
		{
			// A resume is only requested outside the tutorial and before a result has arrived, and
			// the player rejoins with join type INSERT.
			if (QFirstCombat.CombatInstance == null && !QResultData.Instance.HasReceivedCombatResult)
			{
				QYGlobalData.Instance.CombatInfo.joinCombatType = JoinCombatType.INSERT;
				RequestResumeCombat();
			}
		}

		private void AddMsg2CombatQueue(QProtoMessage msg)
		{
			lock (combatQueueLock)
			{
				// The second and later queued start-round pushes double the time scale so the
				// client catches up. With three queued, the count is 3 and the scale is 2 until
				// Update has dispatched all three.
				if (msg.Id == 5911 && ++startRoundPushRef > 1)
				{
					Time.timeScale = 2f;
				}
				combatMsgQueue.Add(msg);
			}
		}

		/// <summary>
		/// Dispatches at most one queued push per call and disposes it after handling. During a
		/// backlog, dispatches are at least 0.1 of Time.time apart; Time.time is scaled, so at
		/// scale 2 that is 0.05 real seconds.
		/// </summary>
		public void Update()
		{
			lock (combatQueueLock)
			{
				if (combatMsgQueue.Count <= 0)
				{
					return;
				}

				if (startRoundPushRef > 1)
				{
					if (Time.time - queueTime < 0.1f)
					{
						return;
					}

					queueTime = Time.time;
				}
				QProtoMessage qProtoMessage = combatMsgQueue[0];
				// A start-round message at the head waits while a round runs, and everything
				// queued behind it waits too.
				if (qProtoMessage.Id == 5911 && roundStarted)
				{
					return;
				}

				combatMsgQueue.Remove(qProtoMessage);
				switch (qProtoMessage.Id)
				{
				case 5918:
					DoStartRunPush(qProtoMessage);
					break;
				case 5915:
					DoUseSkillPush(qProtoMessage);
					break;
				case 5942:
					DoUseCombatItemPush(qProtoMessage);
					break;
				case 5943:
					DoSyncEventAttackState(qProtoMessage);
					break;
				case 5911:
					// The normal combat speed returns when the last queued start-round push is
					// taken.
					if (--startRoundPushRef < 1)
					{
						ResetCombatTimeScale();
					}
					DoStartRoundPush(qProtoMessage);
					break;
				case 5916:
					DoEndCombatPush(qProtoMessage);
					break;
				case 5924:
					DoSyncBuffEffectPush(qProtoMessage);
					break;
				case 5925:
					DoSyncRemoveBuffPush(qProtoMessage);
					break;
				case 5926:
					DoSyncFakeDeathBuffPush(qProtoMessage);
					break;
				case 5927:
					DoSyncCombatRunPush(qProtoMessage);
					break;
				case 5936:
					DoSendBarragePush(qProtoMessage);
					break;
				case 5937:
					DoWatcherEnterInPush(qProtoMessage);
					break;
				case 5939:
					DoNotifyWatcherEndCombatPush();
					break;
				}
				qProtoMessage.Dispose();
			}
		}

		private void SetCombatState(QCombatState state)
		{
			combatState = state;
		}

		/// <summary>
		/// Positions 0 to 5 are the host team unless NeedSwitchView is set. For example, position 7
		/// is a guest normally and a host when the view is switched.
		/// </summary>
		public bool IsInHostTeam(int position_id)
		{
			bool isHost = false;
			if (NeedSwitchView)
			{
				isHost = position_id >= 6;
			}
			else
			{
				isHost = position_id < 6;
			}
			return isHost;
		}

		public bool HasGuide(QFightGuideType type)
		{
			QCombatInfo combatInfo = QYGlobalData.Instance.CombatInfo;
			// Guide types are bit flags; the result is true when the combat's guide mask has any
			// bit of type set.
			return (CfgManager.GetCombatGuideType((combatInfo != null) ? combatInfo.combatCfg : null) & (int)type) != 0;
		}

		public void AddSpeed()
		{
			// Cycles the speed index and wraps to 0: with three scales, index 2 becomes 0. The
			// index is then applied and stored under "BattleSpeedUp".
			QYGlobalData.Instance.CombatSpeedUpIndex = (QYGlobalData.Instance.CombatSpeedUpIndex + 1) % QFightConfig.CombatTimeScale.Length;
			ResetCombatTimeScale();
			QYSerializeData.SetInt("BattleSpeedUp", QYGlobalData.Instance.CombatSpeedUpIndex);
		}

		public float GetCombatTimeScale()
		{
			if (QFightConfig.IsInSkillEditor)
			{
				return QFightConfig.CombatTimeScale[0];
			}
			// In shared combats other than ladder and daily challenge, the speed is fixed at 1.5
			// regardless of the player's choice.
			if (RealPlayerCount > 1 && QYGlobalData.Instance.CombatInfo.combatType != CombatType.COMBAT_LADDER && QYGlobalData.Instance.CombatInfo.combatType != CombatType.COMBAT_DAILY_CHALLENGE)
			{
				return 1.5f;
			}
			// Clamps a stored index that is out of range. Below the unlock level, element 0 is
			// used.
			if (QYGlobalData.Instance.CombatSpeedUpIndex >= QFightConfig.CombatTimeScale.Length)
			{
				QYGlobalData.Instance.CombatSpeedUpIndex = QFightConfig.CombatTimeScale.Length - 1;
			}
			return QFightConfig.CombatTimeScale[IsSpeedUpUnlock() ? QYGlobalData.Instance.CombatSpeedUpIndex : 0];
		}

		public static void ShowWarning(bool is_show, string desc = "")
		{
			Dictionary<string, object> param = new Dictionary<string, object>
			{
				{
					"is_show",
					is_show
				},
				{
					"desc",
					desc
				}
			};
			QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_SHOW_WARNING, param);
		}

		private void ResetFlag(object param)
		{
			NeedWaitWhenCombatEnd = false;
		}

		/// <summary>
		/// Restarts the wait window: the earlier timer is removed, so only the latest call decides
		/// when the flag clears, time seconds from now.
		/// </summary>
		public void SetNeedWaitWhenCombatEnd(float time)
		{
			QEventCenter.Instance.RemoveTimerEvent(QEventType.EventID_BUFF_WaitClean);
			NeedWaitWhenCombatEnd = true;
			QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EventID_BUFF_WaitClean, ResetFlag, null, time);
		}

		private bool ForbidSendCombatMsg()
		{
			// No combat messages are sent once the combat is over, while watching, or during the
			// first-combat tutorial.
			return IsCombatOver || QYGlobalData.Instance.CombatInfo.joinCombatType == JoinCombatType.WATCH || QFirstCombat.CombatInstance != null;
		}

		public bool IsWatchingMode()
		{
			return QYGlobalData.Instance.CombatInfo.joinCombatType == JoinCombatType.WATCH;
		}

		public bool CanSpeedUp()
		{
			CombatType combatType = QYGlobalData.Instance.CombatInfo.combatType;
			// Speed-up is allowed in solo play, in ladder and daily challenge, and in treasure-map
			// combat with several players when the player is not in a team. It is never allowed in
			// the tutorial or while watching.
			return QFirstCombat.CombatInstance == null && !IsWatchingMode() && (RealPlayerCount == 1 || combatType == CombatType.COMBAT_LADDER || combatType == CombatType.COMBAT_DAILY_CHALLENGE || (combatType == CombatType.COMBAT_TREASURE_MAP && RealPlayerCount > 1 && !QTeamData.Instance.IsInTeam()));
		}

		public bool NeedWaitOthers()
		{
			CombatType combatType = QYGlobalData.Instance.CombatInfo.combatType;
			// Shared combats wait for the other players, except in ladder.
			return RealPlayerCount > 1 && combatType != CombatType.COMBAT_LADDER;
		}

		public bool IsSpeedUpUnlock()
		{
			return QYPlayerInfoData.Instance.Level >= 15;
		}

		public bool CanEscape()
		{
			QCombatInfo combatInfo = QYGlobalData.Instance.CombatInfo;
			// The config must allow escape first. Even then, the tutorial, real PVP, treasure map
			// and hunt combats forbid it, and so does being a team member who is not the leader.
			bool canEscape = CfgManager.CanEscapeInCombat(combatInfo.combatCfg);
			if (canEscape)
			{
				if (QFirstCombat.CombatInstance == null && combatInfo.combatType != CombatType.COMBAT_REAL_PVP && combatInfo.combatType != CombatType.COMBAT_TREASURE_MAP && combatInfo.combatType != CombatType.COMBAT_HUNT && QTeamData.Instance.IsTeamLeaderOrNoTeam())
				{
					canEscape = true;
				}
				else
				{
					canEscape = false;
				}
			}
			return canEscape;
		}

		public void ResetCombatTimeScale()
		{
			Time.timeScale = GetCombatTimeScale();
		}
		
		/// <summary>
		/// Param is matched against InsertCombatDialog's insertParam, IsMarked is set once the
		/// entry has played, and WaveType stays 0 for entries that are not type 4.
		/// </summary>
		private class DialogStruct
		{
			public int Param;

			public string Content;

			public bool IsMarked;

			public int WaveType;

			public DialogStruct(int param, string str, int waveType = 0)
			{
				Param = param;
				Content = str;
				WaveType = waveType;
			}
		}

		private enum WAVE_TYPE
		{
			MONSTER_ACT = 1,
			DIALOG,
			SHOW_MONSTER,
			HIDE_MONSTER
		}
	}
}
