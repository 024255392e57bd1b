/*
 * Keeps the client-side state of a scheduled virtual battle activity and exposes it to Lua: the
 * countdown, a minimized flag, the match time, whether a match is in progress, and each player's
 * prepare state. A lazily created singleton handles a server push that reports match results, and
 * a timer event that drives the countdown. The opening window comes from misc config 560002, where
 * Para3 lists week days and Para1 and Para2 are HHMM start and end times, converted to seconds of
 * the day. SetVirtualBattleEvent seeds the countdown and starts the timer event. When the
 * countdown reaches zero, it is recomputed and listeners learn whether the window is still usable.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace MELVERIX
{
    [ExportToLua]
	public class QVirtualBattleData : QBaseData
	{
        /// <summary>
        /// Stays null until Instance is first read, and Destroy sets it back to null, so the next
        /// read builds a fresh object with an empty prepare list.
        /// </summary>
        private static QVirtualBattleData instance = null;
        [ExportToLua]
		public static QVirtualBattleData Instance 
		{
			get
			{
                if (instance == null)
                {
                    instance = new QVirtualBattleData();
                }
                return instance;
			}
		}
        protected override void RegisterMsgHandler()
        {
            // These registrations must mirror UnregisterMsgHandler exactly, so the same delegates
            // are removed later.
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_START_VIRTUAL_BATTLE_MATCH, PushStartVirtualBattleMatch_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_VIRTUAL_BATTLE_CUTDOWN, TickVirtualCountDown_Handler);
        }
        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_START_VIRTUAL_BATTLE_MATCH, PushStartVirtualBattleMatch_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_VIRTUAL_BATTLE_CUTDOWN, TickVirtualCountDown_Handler);
        }
        protected override void DoInit()
        {

        }
		public static void Destroy()
		{
            if (instance != null)
            {
                // Handlers are removed first, then the countdown timer is stopped, before the
                // reference is dropped, so that no callback reaches a discarded instance.
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
		}
        public override void Cleanup()
        {
            // This only stops the countdown timer; flags and the prepare list are left unchanged.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_VIRTUAL_BATTLE_CUTDOWN);
        }
        [ExportToLua]
        public void CloseVirtualBattleUI()
        {
            QTaskFunctionData.Instance.RequestOpenVirtualBattleUi(false);
        }
        public bool GetPrepareByPlayerId(int playerId)
        {
            // Linear search in which the first entry for a player wins if AddPreareDto added
            // duplicates; an unknown player counts as not prepared.
            for (int i = 0; i < PlayerPrepareStateList.Count; i++)
            {
                if (PlayerPrepareStateList[i].player_id == playerId)
                    return PlayerPrepareStateList[i].prepare_state;
            }
            return false;
        }
        public void SetVirtualBattleEvent()
        {
            // The timer handler only decrements this value, so it must be seeded here before the
            // timer event is sent.
            mCutDownTime = GetCutDownTime();
            QEventCenter.Instance.SendTimerEvent(QEventType.CORE_VIRTUAL_BATTLE_CUTDOWN, null, 1f, false, -1);
        }

        [ExportToLua]
        public int GetGloryScore()
        {
            return QAdvancedPVPData.Instance.mTotalscore;
        }

        private void TickVirtualCountDown_Handler(object param)
        {
            // Each timer tick takes one step off the countdown; all the work happens when it runs
            // out.
            mCutDownTime--;
            if (mCutDownTime <= 0)
            {
                MiscCfg Misc= CfgManager.GetConfigById<MiscCfg>(560002, false);
                // Para3 is a comma-separated list of day numbers compared with
                // QCommon.GetDayOfWeek; any entry that is not a number makes int.Parse throw.
                string[] tempArray = Misc.Para3.Split(',');
                List<int> tempList = new List<int>();
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempList.Add(int.Parse(tempArray[i]));
                }
                int weekDay = QCommon.GetDayOfWeek(QYGlobalData.Instance.GetCurrDateTime());
                // The countdown is reseeded on every day, but the refresh event below is sent only
                // on listed days.
                mCutDownTime = GetCutDownTime();
                if (tempList.Contains(weekDay))
                {
                    // Adding 20 seconds treats the window as closed near its end. For example, if
                    // Para2 is 2130 the end is 77400 s, so from 77381 s onward false is sent and
                    // before that true.
                    if (QYGlobalData.Instance.GetCurrSeconds()+20 > GetTimeByString(Misc.Para2))
                    {
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_VIRTUAL_BATTLE_REFRESH_STATE, false);
                    }
                    else
                    {
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_VIRTUAL_BATTLE_REFRESH_STATE, true);
                    }
                }
            }
        }
        [ExportToLua]
        public void VirtualBattleChangeMode(bool IsChangVirtualBattle)
        {
            // Inside a team, the leader flag is passed on. A solo player entering virtual battle
            // passes true, and a solo player leaving falls back to free mode with false.
            if (IsChangVirtualBattle)
            {
                if (QTeamData.Instance.IsInTeam())
                {
                    QGameModeManager.Instance.ChangeGameMode(QGameMode.VIRTUAL_BATTLE_MODE, QTeamData.Instance.IsTeamLeader());
                }
                else
                {
                    QGameModeManager.Instance.ChangeGameMode(QGameMode.VIRTUAL_BATTLE_MODE, true);
                }
            }
            else
            {
                if (QTeamData.Instance.IsInTeam())
                {
                    QGameModeManager.Instance.ChangeGameMode(QGameMode.TEAM_MODE, QTeamData.Instance.IsTeamLeader());
                }
                else
                {
                    QGameModeManager.Instance.ChangeGameMode(QGameMode.FREE_MODE, false);
                }
            }           
        }
        [ExportToLua]
        public void SetVirtualBattleMatchState(bool State)
        {
            mIsVirtualBattleSpaceMatch = State;           
        }
        [ExportToLua]
        public bool GetVirtualBattleMatchState()
        {
            return mIsVirtualBattleSpaceMatch;
        }
        [ExportToLua]
        public void SetMinState(bool State)
        {
            mIsMInState = State;
            // Some scenes require clearing every UI except the map; otherwise only the virtual
            // battle window is closed. In both cases the map is then told to redraw its match
            // state.
            if (QSceneManager.Instance.IsNeedRemoveAllUI())
            {
                QUIManager.Instance.RemoveAllUIExcept(new List<string> { "UI_Map" });
            }
            else
            {
                QUIManager.Instance.RemoveUIByName("UI_VirtualBattle");
            }
            QEventCenter.Instance.SendEvent(QEventType.EVENT_MAP_SHOW_MATCH_STATE, null);
        }

        private int GetTimeByString(string TimeString)
        {
            // A missing time counts as midnight (0 seconds).
            if (string.IsNullOrEmpty(TimeString))
            {
                return 0;
            }
            int Time = int.Parse(TimeString);
            // HHMM is split into hours and minutes. For example, 930 gives 9*3600 + 30*60 = 34200
            // seconds.
            return Time / 100 * 3600 + Time % 100 * 60;
        }
        [ExportToLua]
        public bool IsVirtualBattleOpen()
        {
            MiscCfg Misc = CfgManager.GetConfigById<MiscCfg>(560002, false);
            string[] tempArray = Misc.Para3.Split(',');
            List<int> tempList = new List<int>();
            for (int i = 0; i < tempArray.Length; i++)
            {
                tempList.Add(int.Parse(tempArray[i]));
            }
            int weekDay = QCommon.GetDayOfWeek(QYGlobalData.Instance.GetCurrDateTime());
            // Any day not listed in Para3 is closed for the whole day.
            if (!tempList.Contains(weekDay))
            {
                return false;
            }
            int CurrTime = QYGlobalData.Instance.GetCurrSeconds();
            // The window is half-open: open at exactly the start second, closed at exactly the end
            // second.
            if(CurrTime>=GetTimeByString(Misc.Para1)&& CurrTime < GetTimeByString(Misc.Para2))
            {
                return true;
            }
            return false;
        }
        [ExportToLua]
        public int GetCutDownTime()
        {
            MiscCfg Misc = CfgManager.GetConfigById<MiscCfg>(560002, false);
            int CurrTime = QYGlobalData.Instance.GetCurrSeconds();
            // While open, the countdown runs to the window's end.
            if (IsVirtualBattleOpen())
            {               
                return GetTimeByString(Misc.Para2)- CurrTime;
            }
            string[] tempArray = Misc.Para3.Split(',');
            List<int> tempList = new List<int>();
            for (int i = 0; i < tempArray.Length; i++)
            {
                tempList.Add(int.Parse(tempArray[i]));
            }
            int weekDay = QCommon.GetDayOfWeek(QYGlobalData.Instance.GetCurrDateTime());
            if (tempList.Contains(weekDay))
            {
                // On a listed day before the start, the countdown runs to today's start. For
                // example, start 1900 is 68400 s, so at 18:00 (64800 s) it returns 3600.
                if (CurrTime <= GetTimeByString(Misc.Para1))
                {
                    return GetTimeByString(Misc.Para1) - CurrTime;
                }
                else
                {
                    // After today's start has passed, or on an unlisted day, the countdown targets
                    // the same start time tomorrow without checking whether tomorrow is listed.
                    // For example, at 22:00 (79200 s) with start 68400 it returns 86400 - 79200 +
                    // 68400 = 75600.
                    return 86400 - CurrTime + GetTimeByString(Misc.Para1);
                }
            }  
            else
            {
                return 86400 - CurrTime + GetTimeByString(Misc.Para1);
            }          
        }
        [ExportToLua]
        public void ResetState(bool IsChangMode=true)
        {
            // Pass IsChangMode false to clear state while keeping the current game mode.
            mIsMInState = false;
            mMatchTime = 0;
            if (IsChangMode)
            {
                VirtualBattleChangeMode(false);
            }
            SetVirtualBattleMatchState(false);
            // Entries are kept and only their flags are cleared; ClearPrepareStateList removes
            // them.
            for (int i = 0; i < PlayerPrepareStateList.Count; i++)
            {
                PlayerPrepareStateList[i].prepare_state = false;
            }
            QEventCenter.Instance.SendEvent(QEventType.EVENT_VIRTUAL_BATTLE_RESET_STATE, null);
        }
        [ExportToLua]
        public void AddPreareDto(int left_time, bool open_function, int player_id, bool prepare_state)
        {
            VirtualBattlePlayerPrepareStateDto dto = new VirtualBattlePlayerPrepareStateDto()
            {
                left_time= left_time,
                open_function= open_function,
                player_id= player_id,
                prepare_state= prepare_state
            };
            // Appends without checking for an existing entry for the same player.
            PlayerPrepareStateList.Add(dto);
        }
        [ExportToLua]
        public void ClearPrepareStateList()
        {
            PlayerPrepareStateList.Clear();
        }
        #region PRO
        private void PushStartVirtualBattleMatch_Handler(QProtoMessage msg)
        {
            // The cast assumes the registered message id always carries this payload type.
            StartVirtualBattleMatchPush Push = (StartVirtualBattleMatchPush)msg.Msg;
            SetMatchResult(Push);
        }
        private void SetMatchResult(StartVirtualBattleMatchPush Push)
        {
            // The match flag is stored before the error code is looked at, so it is updated even
            // when the push reports an error.
            SetVirtualBattleMatchState(Push.match);
            List<string> tempPlayerNameList = Push.names;
            string tempNames = string.Empty;
            string tempString = string.Empty;
            // Names are joined as "a,b,c"; a null or empty list leaves an empty string, which then
            // replaces %1.
            if (tempPlayerNameList!=null)
            {
                for (int i = 0; i < tempPlayerNameList.Count; i++)
                {
                    if (string.IsNullOrEmpty(tempNames))
                    {
                        tempNames = tempPlayerNameList[i];
                    }
                    else
                    {
                        tempNames += "," + tempPlayerNameList[i];
                    }
                }
            }
            // Only error 0 updates the map's match display; codes 1 to 4 insert the player names
            // into their message, and the other codes show a fixed message.
            switch (Push.error)
            {
                case 0:
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_MAP_SHOW_MATCH_STATE, Push.match);
                    break;
                case 1:
                    tempString = QLanguage.GetLangCustom("Team_have_no_prepare");
                    tempString = tempString.Replace("%1", tempNames);
                    break;
                case 2:
                    tempString = QLanguage.GetLangCustom("Player_Not_Open_Function");
                    tempString = tempString.Replace("%1", tempNames);
                    break;
                case 3:
                    tempString = QLanguage.GetLangCustom("Team_Times_Not_Enough");
                    tempString = tempString.Replace("%1", tempNames);
                    break;
                case 4:
                    tempString = QLanguage.GetLangCustom("Player_Not_Open_Function");
                    tempString = tempString.Replace("%1", tempNames);
                    break;
                case 5:
                    tempString= QLanguage.GetLangCustom("Last_Time_Not_Enough");
                    break;
                case 6:
                    tempString = QLanguage.GetLangCustom("Activity_Not_Open");
                    break;
                case 7:
                    tempString = QLanguage.GetLangCustom("TEAM_MEMBER_OFFLINE");
                    break;
                default:
                    tempString = "111111111";
                    break;
            }
            // A tip appears only for non-zero errors.
            if (Push.error != 0)
            {
                QCommon.CreateAutoTips(tempString, 3, 1, 0f);
            }
        }
        #endregion


        /// <summary>
        /// Seconds left until the next window boundary, as computed by GetCutDownTime.
        /// </summary>
        [ExportToLua]
        public int mCutDownTime;
        [ExportToLua]
        public bool mIsMInState = false;
        [ExportToLua]
        public float mMatchTime = 0;
		[ExportToLua]
        private bool mIsVirtualBattleSpaceMatch = false;
        [ExportToLua]
        public List<VirtualBattlePlayerPrepareStateDto> PlayerPrepareStateList = new List<VirtualBattlePlayerPrepareStateDto>();
    }
}
