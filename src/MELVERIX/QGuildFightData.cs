/*
 * Keeps the client-side state of the guild fight activity: whether it is open, whether the
 * player's guild is host and which group it is in, the weekly top guild id, and which phase of a
 * weekly schedule applies now. The single instance is created on first access to Instance, and
 * Destroy tears it down. DoInit reads the schedule and point values from MiscCfg entries. The
 * register and unregister methods hook server replies and open-state events to the handlers. Open
 * state comes from a response listing open activity types or from a push for type 8. Setting
 * IsOpen fires reminder updates, and OutGuildFightScene may send the player back to the map. A
 * closing push outside the warmup end day sets NeedShowNotice and requests top guild info, and
 * that reply's handler shows the end notice.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    [ExportToLua]
    public class QGuildFightData : QBaseData
    {
        /// <summary>
        /// Return codes of GetRivalInfoTypeByPeriod: 1 inside the warmup window, 2 inside the
        /// normal window, 3 at any other time of the week.
        /// </summary>
        private const int WARMUP_RIVAL_INFO = 1;
        private const int NORMAL_RIVAL_INFO = 2;
        private const int RESULT_INFO = 3;
        /// <summary>
        /// Backing field of the singleton; Instance fills it lazily and Destroy sets it back to
        /// null, so the next access builds a fresh object.
        /// </summary>
        private static QGuildFightData instance;
        private bool isOpen;
        [ExportToLua] public int GuildFightState = 1;
        [ExportToLua] public bool IsHost;
        /// <summary>
        /// Stays -1 until a rival info response contains an entry for the player's guild.
        /// </summary>
        [ExportToLua] public int MyGuildGroup = -1;
        [ExportToLua] public int WinGuildId;
        public int ADD_POINT_WIN;
        public int ADD_POINT_LOSE;
        [ExportToLua] public bool ClickExit;
        private int warmupRivalInfoDay;
        /// <summary>
        /// Seconds since midnight, converted from an HHMM config value in DoInit.
        /// </summary>
        private int warmupRivalInfoTime;

        private int warmupRivalEndDay;
        private int normalRivalEndDay;
        private int warmupRivalEndTime;
        private int normalRivalEndTime;
        public int Top1GuildId;
        public bool GameStart = true;
        /// <summary>
        /// Set by a closing push on a day other than the warmup end day.
        /// GuildFightTopGuildInfo_Handler reads it so the end notice is shown once for that
        /// request.
        /// </summary>
        private bool NeedShowNotice = false;

        [ExportToLua]
        public static QGuildFightData Instance
        {
            get { return instance ?? (instance = new QGuildFightData()); }
        }

        [ExportToLua]
        public bool IsOpen
        {
            get { return isOpen; }
            // The side effects run on every assignment, even when the value does not change.
            // UpdateOpenState assigns false and then true, so listeners are notified twice in that
            // case.
            set
            {
                isOpen = value;

                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam()
                {
                    type = QRemindType.GUILD_FIGHT,
                    hasNew = isOpen
                });

                QGuildData.Instance.UpdateGuildRemind();

                // The event payload is a three-element array whose third element carries the new
                // open flag.
                object[] args = new object[3];
                args[0] = null;
                args[1] = 3;
                args[2] = isOpen;
                QEventCenter.Instance.SendEvent(QEventType.GUILD_INNER_ADD_REMIND, args);
            }
        }

        /// <summary>
        /// Times in config are HHMM integers turned into seconds. For example, Para2 "2030" gives
        /// 20*3600 + 30*60 = 73800. A non-numeric value makes Int32.Parse throw.
        /// </summary>
        protected override void DoInit()
        {
            MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(690015);
            ADD_POINT_WIN = Int32.Parse(miscCfg.Para1);
            ADD_POINT_LOSE = Int32.Parse(miscCfg.Para2);

            miscCfg = CfgManager.GetConfigById<MiscCfg>(690014);
            warmupRivalInfoDay = Int32.Parse(miscCfg.Para1);
            warmupRivalInfoTime = (Int32.Parse(miscCfg.Para2)/100)*3600 + (Int32.Parse(miscCfg.Para2)%100)*60;

            miscCfg = CfgManager.GetConfigById<MiscCfg>(690001);
            // Para3 is split on commas: the first field is the warmup end day and the second is
            // the normal end day. A value with fewer than two fields throws.
            warmupRivalEndDay = Int32.Parse(miscCfg.Para3.Split(',')[0]);
            normalRivalEndDay = Int32.Parse(miscCfg.Para3.Split(',')[1]);

            miscCfg = CfgManager.GetConfigById<MiscCfg>(690006);
            // Both windows end at the same time of day and differ only in the day.
            warmupRivalEndTime = normalRivalEndTime = (Int32.Parse(miscCfg.Para2)/100)*3600 + (Int32.Parse(miscCfg.Para2)%100)*60;
        }

        /// <summary>
        /// 当周几的几点的时候，显示黄金争霸赛热身赛的库
        /// 当周几的几点的时候，显示黄金争霸赛正式赛的库
        /// </summary>
        [ExportToLua]
        public int GetRivalInfoTypeByPeriod()
        {
            int day = QCommon.GetDayOfWeek(QYGlobalData.Instance.GetCurrDateTime());
            int curr = QYGlobalData.Instance.GetCurrSeconds();
            // Places "now" on a weekly timeline in seconds. For example, day 3 at 10:00 gives
            // 3*86400 + 36000 = 295200.
            int currDateTime = day * 24 * 60 * 60 + curr;
            int warmupTime = warmupRivalInfoDay * 24 * 60 * 60 + warmupRivalInfoTime;
            int warmupEndTime = warmupRivalEndDay * 24 * 60 * 60 + warmupRivalEndTime;
            int normalEndTime = normalRivalEndDay * 24 * 60 * 60 + normalRivalEndTime;
            // If the configured warmup start is not earlier than the warmup end, this window is
            // empty and the method never returns 1.
            if (currDateTime >= warmupTime && currDateTime < warmupEndTime)
            {
                return WARMUP_RIVAL_INFO;
            }
            // The normal window starts exactly where warmup ends, whatever warmupTime is.
            if (currDateTime >= warmupEndTime && currDateTime < normalEndTime)
            {
                return NORMAL_RIVAL_INFO;
            }
            return RESULT_INFO;
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Does nothing if no instance exists. Handlers are unregistered before Cleanup, and the
        /// field is cleared last. The new keyword hides the base class's static Destroy.
        /// </summary>
        new public static void Destroy()
        {
            if (instance != null)
            {
                instance.GameStart = false;
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        /// <summary>
        /// Each registration here has a matching removal in UnregisterMsgHandler, so a handler
        /// added here must also be added there.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int) MsgIdEnum.MSG_GET_GUILD_FIGHT_TOP_GUILD_INFO,
                GuildFightTopGuildInfo_Handler);

            QMessageService.Instance.RegisterMsg((int) MsgIdEnum.MSG_GET_GUILD_FIGHT_RIVAL_INFO,
                GuildFightRivalInfo_Handler);

            QMessageService.Instance.RegisterMsg((int) MsgIdEnum.MSG_GET_GUILD_FIGHT_FIRST_GUILD_ID,
                GuildFightWeeklyTop1Response_Handler);
            QMessageService.Instance.RegisterMsg((int) MsgIdEnum.PUSH_SEND_GUILD_FIGHT_FIRST_GUILD_ID,
                GuildFightWeeklyTop1Push_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.GAME_FIGHT_OPEN_RESPONSE, GuildFightOpenStateResponse_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.GAME_FIGHT_OPEN_PUSH, GuildFightOpenStatePush_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int) MsgIdEnum.MSG_GET_GUILD_FIGHT_TOP_GUILD_INFO,
                GuildFightTopGuildInfo_Handler);

            QMessageService.Instance.UnregisterMsg((int) MsgIdEnum.MSG_GET_GUILD_FIGHT_RIVAL_INFO,
                GuildFightRivalInfo_Handler);

            QMessageService.Instance.UnregisterMsg((int) MsgIdEnum.MSG_GET_GUILD_FIGHT_FIRST_GUILD_ID,
                GuildFightWeeklyTop1Response_Handler);
            QMessageService.Instance.UnregisterMsg((int) MsgIdEnum.PUSH_SEND_GUILD_FIGHT_FIRST_GUILD_ID,
                GuildFightWeeklyTop1Push_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.GAME_FIGHT_OPEN_RESPONSE,
                GuildFightOpenStateResponse_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.GAME_FIGHT_OPEN_PUSH, GuildFightOpenStatePush_Handler);
        }

        public void RequestGuildFightRivalInfo()
        {
            GetGuildFightRivalInfoRequest msg = new GetGuildFightRivalInfoRequest();
            QMessageService.Instance.SendLogicMsg((int) MsgIdEnum.MSG_GET_GUILD_FIGHT_RIVAL_INFO, msg);
        }

        private void GuildFightRivalInfo_Handler(QProtoMessage msg)
        {
            // Returns early on a null reply. If no entry matches the player's guild, IsHost and
            // MyGuildGroup keep their earlier values.
            GetGuildFightRivalInfoResponse response = (GetGuildFightRivalInfoResponse) msg.Msg;

            if (response == null)
                return;

            int GuildId = QYPlayerInfoData.Instance.GuildId;
            for (int i = 0; i < response.rival.Count; ++i)
            {
                GuildFightRivalDto rivalDto = response.rival[i];
                if (rivalDto != null && rivalDto.guild_id == GuildId)
                {
                    IsHost = rivalDto.is_host;
                    MyGuildGroup = rivalDto.group;
                    break;
                }
            }
        }

        private void GuildFightOpenStateResponse_Handler(object param)
        {
            GetTimeOpenActivityStateResponse response = (GetTimeOpenActivityStateResponse) param;
            UpdateOpenState(response.open_activity_type);
        }

        private void GuildFightOpenStatePush_Handler(object param)
        {
            TimeOpenActivityStatePush push = (TimeOpenActivityStatePush) param;
            // Type 8 is the activity this class treats as the guild fight; UpdateOpenState checks
            // for the same value.
            if (push.activity_type == 8)
            {
                IsOpen = push.is_opened;
                // Runs after IsOpen is updated, so a closing push can move a player out of the
                // fight scene.
                OutGuildFightScene();
                
                if (IsOpen)
                {
                    string notice;
                    // The start notice text depends on whether the current moment falls in the
                    // warmup window.
                    if (GetRivalInfoTypeByPeriod() == WARMUP_RIVAL_INFO)
                        notice = QLanguage.GetLangCustom("GuildFight_Notice_Warmup_Start");
                    else
                        notice = QLanguage.GetLangCustom("GuildFight_Notice_Normal_Start");

                    QEventCenter.Instance.SendEvent(QEventType.ScrollText, notice);
                }
                else
                {
                    int day = QCommon.GetDayOfWeek(QYGlobalData.Instance.GetCurrDateTime());
                    // When the close happens on the warmup end day, the warmup-end notice is shown
                    // at once. Otherwise the normal-end notice needs the top guild's name, so it
                    // waits for the reply to the type 1 request.
                    if (warmupRivalEndDay == day)
                    {
                        string notice = QLanguage.GetLangCustom("GuildFight_Notice_Warmup_End");
                        QEventCenter.Instance.SendEvent(QEventType.ScrollText, notice);
                    }
                    else
                    {
                        NeedShowNotice = true;
                        RequestGuildFightTopGuildInfo(1);
                    }
                }
            }
        }

        private void UpdateOpenState(List<Int32> open_activity_type)
        {
            // Resets to false first, so a list without type 8 leaves the activity closed.
            IsOpen = false;

            for (int i = 0; i < open_activity_type.Count; ++i)
            {
                int type = open_activity_type[i];
                if (type == 8)
                {
                    IsOpen = true;
                    break;
                }
            }
            
            OutGuildFightScene();
        }

        /// <summary>
        /// 玩家在黄金争霸赛界面，退出黄金争霸时，我们的 userdata 有问题
        /// </summary>
        void OutGuildFightScene()
        {
            // Leaves the scene only when the activity is closed, the player is in the guild fight
            // scene, and encounteredBattle is not set.
            if (!IsOpen && QYGlobalData.Instance.IsInGuildFightScene && !QYGlobalData.Instance.encounteredBattle)
            {
                QSceneManager.Instance.ChangeScene((int)EScene.Map, -1, 0); 
            }
        }

        public int TokenCost
        {
            get
            {
                // Looks up the QuickBuyCfg row for the next purchase. With 0 buys today it reads
                // row 1, and with 2 buys it reads row 3.
                int BuyCount = QYPlayerInfoData.Instance.DailyBuyGuildFightToken;
                int cost = CfgManager.GetConfigById<QuickBuyCfg>(BuyCount + 1).TokenPrice;
                return cost;
            }
        }

        public int TokenCount
        {
            get
            {
                // Uses the same row as TokenCost, so the price and the amount describe the same
                // purchase.
                int BuyCount = QYPlayerInfoData.Instance.DailyBuyGuildFightToken;
                var count = CfgManager.GetConfigById<QuickBuyCfg>(BuyCount + 1).TokenNum;
                return count;
            }
        }

        /// <summary>
        /// 争霸赛的排名冲突上一个星期的排行榜，所以需要另外接口请求
        /// </summary>
        public void RequestGuildFightWeeklyTop1()
        {
            GetGuildFightFirstGuildIdRequest msg = new GetGuildFightFirstGuildIdRequest();
            QMessageService.Instance.SendLogicMsg((int) MsgIdEnum.MSG_GET_GUILD_FIGHT_FIRST_GUILD_ID, msg);
        }
        
        /// <summary>
        /// The response and the push both overwrite Top1GuildId, so whichever arrives last wins.
        /// </summary>
        private void GuildFightWeeklyTop1Response_Handler(QProtoMessage msg)
        {
            GetGuildFightFirstGuildIdResponse response = (GetGuildFightFirstGuildIdResponse) msg.Msg;
            Top1GuildId = response.guildId;
        }
        
        private void GuildFightWeeklyTop1Push_Handler(QProtoMessage msg)
        {
            var push = (SendGuildFightFirstGuildIdPush) msg.Msg;
            Top1GuildId = push.guildId;
        }
        
        /// <summary>
        /// The type is passed through unchanged; only a reply with type 1 can trigger the end
        /// notice.
        /// </summary>
        private void RequestGuildFightTopGuildInfo(Int32 type)
        {
            GetGuildFightTopGuildInfoRequest msg = new GetGuildFightTopGuildInfoRequest()
            {
                type = type
            };
            QMessageService.Instance.SendLogicMsg((int) MsgIdEnum.MSG_GET_GUILD_FIGHT_TOP_GUILD_INFO, msg);
        }

        private void GuildFightTopGuildInfo_Handler(QProtoMessage msg)
        {
            GetGuildFightTopGuildInfoResponse response = (GetGuildFightTopGuildInfoResponse) msg.Msg;
            // Needs type 1, at least one guild entry, and a pending flag. The first entry's name
            // replaces "%1". The flag is cleared only when the notice is shown, so a reply with no
            // entries leaves it pending.
            if (response.type == 1 && response.guild_info.Count > 0 && NeedShowNotice)
            {
                string notice = QLanguage.GetLangCustom("GuildFight_Notice_Normal_End");
                notice = notice.Replace("%1", response.guild_info[0].guild_name);
                QEventCenter.Instance.SendEvent(QEventType.ScrollText, notice);
                NeedShowNotice = false;
            }
        }
    }
}
