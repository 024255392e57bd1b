/*
 * Tracks a seasonal snowman NPC: whether activity type 9 is open (isOpen), whether the player has
 * unlocked it (isUnlock), and the NPC, map and point ids of the snowman in place. Event handlers
 * update the two flags. When both hold, a MSG_GET_SNOW request goes out, and its reply picks a
 * SnowManCfg by snow level, finds that NPC's location and spawns it if the player is on that map.
 * A timed notice swaps in the NPC of a new level, a close push removes it, and the stored ids
 * drive the Lua pathfinding call.
 */
using UnityEngine;
using System;
using ProtoBuf;

namespace MELVERIX
{
	[ExportToLua]
	public class QChristmasData : QBaseData
	{
		/// <summary>
		/// These stay 0 until a snow reply or a level notice fills them from the NPC location
		/// config, and DestroyChristNpc resets them.
		/// </summary>
		private int npcId;
		private int mapId;
		private int pointId;

		public bool isOpen;
		public bool isUnlock;

		public QChristmasData ()
		{

		}

		private static QChristmasData instance = null;
		[ExportToLua]
		public static QChristmasData Instance
		{
			get
			{
				// After Destroy nulls the field, the next access builds a fresh object with both
				// flags false.
				return instance == null ? instance = new QChristmasData() : instance;
			}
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
			QEventCenter.Instance.RegisterEvent(QEventType.eEvent_OnGetServerOpenActivity,new QEventCenter.Event_Handler(GetTimeOpenActivityState_Handler));
			QEventCenter.Instance.RegisterEvent(QEventType.eEvent_OnPushServerOpenActivityOpen,new QEventCenter.Event_Handler(PushTimeOpenActivityState_Handler));
			QEventCenter.Instance.RegisterEvent(QEventType.eEvent_OnTimeChaneNpc,new QEventCenter.Event_Handler(UpgradeChristNpc_Handler));
			QEventCenter.Instance.RegisterEvent(QEventType.eEvent_LoginLevelUp,new QEventCenter.Event_Handler(LoginPlayerLevelUp_Handler));
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_SNOW,GetSnowResponse_Handler);
		}

		protected override void UnregisterMsgHandler()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.eEvent_OnGetServerOpenActivity,new QEventCenter.Event_Handler(GetTimeOpenActivityState_Handler));
			QEventCenter.Instance.UnregisterEvent(QEventType.eEvent_OnPushServerOpenActivityOpen,new QEventCenter.Event_Handler(PushTimeOpenActivityState_Handler));
			QEventCenter.Instance.UnregisterEvent(QEventType.eEvent_OnTimeChaneNpc,new QEventCenter.Event_Handler(UpgradeChristNpc_Handler));
			QEventCenter.Instance.UnregisterEvent(QEventType.eEvent_LoginLevelUp,new QEventCenter.Event_Handler(LoginPlayerLevelUp_Handler));
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_SNOW,GetSnowResponse_Handler);
		}

		/// <summary>
		/// 运营活动信息
		/// </summary>
		/// <param name="param">GetTimeOpenActivityStateResponse</param>
		private void GetTimeOpenActivityState_Handler(System.Object param)
		{
			isUnlock = QActivitySummaryData.Instance.IsActivity2Unlock (210064);
			GetTimeOpenActivityStateResponse state = (GetTimeOpenActivityStateResponse)param;
			// This handler only ever sets isOpen to true; a list without type 9 leaves the old
			// value, and no NPC is spawned here.
			if(state.open_activity_type.IndexOf(9) != -1)
			{
				isOpen = true;
			}
		}

		/// <summary>
		/// 推送服务器开启的活动(运营活动)
		/// </summary>
		/// <param name="param">TimeOpenActivityStatePush</param>
		private void PushTimeOpenActivityState_Handler(object param) 
		{
			TimeOpenActivityStatePush state = (TimeOpenActivityStatePush)param;
			// isOpen follows the push even while the activity is locked, so a later level-up that
			// unlocks it can still spawn the NPC.
			if(state.activity_type == 9)
			{
				isOpen = state.is_opened;
				if(isUnlock)
				{
					if (isOpen) {
						InitChristNpc();
					}
					else
					{
						DestroyChristNpc();
					}
				}
			}
		}

		public void LoginPlayerLevelUp_Handler(object param)
		{
			// A level-up may cross the unlock threshold, so the check is repeated before the
			// snowman is requested.
			isUnlock = QActivitySummaryData.Instance.IsActivity2Unlock (210064);
			if (isUnlock && isOpen) {
				QEventCenter.Instance.SendEvent(QEventType.eEvent_CheckChristActivityIconActive);
				InitChristNpc();

			}
		}

		public void InitChristNpc()
		{
			RequestGetSnowResponse ();
		}

		/// <summary>
		/// 请求获取雪人信息
		/// </summary>
		public void RequestGetSnowResponse()
		{
			GetSnowRequest data = new GetSnowRequest ();
			// GetSnowResponse_Handler ignores replies whose type is not 1, so this value and that
			// check must agree.
			data.type = 1;
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_SNOW,data);
		}

		private void GetSnowResponse_Handler(QProtoMessage msg)
		{
			GetSnowResponse data = (GetSnowResponse)msg.Msg;
			if (!(data.type == 1 && data.snow_activity_info != null))
				return;
			int snowlv = data.snow_activity_info.snow_lv;
			QMapController map = QYGlobalData.Instance.CurrentMap;
			// Without a loaded map nothing changes. The ids are stored even when the player is on
			// another map, so StartAutoPathfinding can still head there.
			if (map != null) {
				var snowMan = CfgManager.GetConfigById<SnowManCfg> (snowlv);
				npcId = snowMan.SnowmanNpc;
				var  position = CfgManager.GetNpcLocationCfgByNpcId(npcId);
				mapId = position.MapId;
				pointId = position.LocationId;		
				if (QYGlobalData.Instance.CurrentMapId == mapId)
				{
					map.CreateNpc(npcId,pointId,QActorType.NPC);
				}
			}
		}

		private void UpgradeChristNpc_Handler(System.Object param)
		{
			var data = (TimedNoticePush)param;
			// int.Parse throws if the first notice parameter is not a number.
			int level = int.Parse (data.notice.param [0]);
			QMapController map = QYGlobalData.Instance.CurrentMap;
			if (map != null) {
				// The old NPC is removed with the old ids before they are overwritten; the reverse
				// order would leave it standing on the map.
				if (QYGlobalData.Instance.CurrentMapId == mapId)
				{
					map.RemoveNpc (pointId,npcId);
				}

				var snowMan = CfgManager.GetConfigById<SnowManCfg> (level);
				npcId = snowMan.SnowmanNpc;
				var  position = CfgManager.GetNpcLocationCfgByNpcId(npcId);
				mapId = position.MapId;
				pointId = position.LocationId;
				if (QYGlobalData.Instance.CurrentMapId == mapId)
				{
					map.CreateNpc(npcId,pointId,QActorType.NPC);
				}
			}
		}

		private void DestroyChristNpc()
		{
			QMapController map = QYGlobalData.Instance.CurrentMap;
			if (map != null) {
				if (QYGlobalData.Instance.CurrentMapId == mapId) {
					map.RemoveNpc (pointId,npcId);
				}
				npcId = 0;
				mapId = 0;
				pointId = 0;
			}

		}

		[ExportToLua]
		public void StartAutoPathfinding()
		{
			QYGlobalData.Instance.IsTalkingToNpc = true; 
			QDialogData.Instance.SetTargetNpcInfo(mapId,pointId,npcId,QActorType.NPC);
			QCommonFindPathController.Instance.StartMove(mapId,pointId,QCommonFindPathController.AutoFindPathType.CHRISTMAS);
		}

		[ExportToLua]
		public string CountDownStrFromMinute()
		{
			// The two dates are subtracted as tick spans, with the target read from MiscCfg 220021
			// Para2 and parsed with the current culture. Days, Hours and Minutes fill %1, %2 and
			// %3: a target 2 days, 5 hours and 30 minutes ahead gives 2, 5 and 30, and a past date
			// gives negative parts.
			DateTime nowDateTime = QYGlobalData.Instance.GetCurrDateTime();
			System.TimeSpan nowTimeSpan = new System.TimeSpan(nowDateTime.Ticks);
			string christmasDateStr = CfgManager.GetConfigById<MiscCfg>(220021).Para2;
			DateTime christmasDateTime = Convert.ToDateTime(christmasDateStr);
			System.TimeSpan christmasTimeSpan = new System.TimeSpan(christmasDateTime.Ticks);
			System.TimeSpan christmasCount = System.TimeSpan.FromMinutes (christmasTimeSpan.Subtract (nowTimeSpan).TotalMinutes);
			String christmasCountDown = QLanguage.GetLangCustom("Christmas_CountDown");
			christmasCountDown = christmasCountDown.Replace("%1",christmasCount.Days.ToString());
			christmasCountDown = christmasCountDown.Replace("%2",christmasCount.Hours.ToString());
			christmasCountDown = christmasCountDown.Replace("%3",christmasCount.Minutes.ToString());
			return christmasCountDown;
		}
	}
}
