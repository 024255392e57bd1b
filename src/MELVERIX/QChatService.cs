/*
 * Keeps the game's chat state on the client as one lazily created service. Init loads the channel
 * configs and gives each config Id an empty message queue and an enabled state. It then registers
 * the network and event handlers and posts a welcome line. When the chat-online event fires, a
 * login request is sent and a retry timer is set; each time the timer fires before an OK reply,
 * the request is sent again, up to a fixed number of tries. Chat the player sends goes to the
 * server and is also echoed locally. Chat pushed from other players passes localControl's
 * validation. Both kinds end in JoinQueue, which stamps rising ids, moves voice bytes into a local
 * cache and stores each message newest-first in its channel's capped queue, where GetChatMsg reads
 * them back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
	/// <summary>
	/// Lazily created singleton holding a single long; the Instance getter creates the object on
	/// first access and returns the same one afterwards.
	/// </summary>
	public class QChatPopManagerStaticData
	{
        public long lastShownMsgID;

        public QChatPopManagerStaticData(){}
		private static QChatPopManagerStaticData _instance = null;
		public static QChatPopManagerStaticData Instance
		{
			get
			{
				if (null == _instance)
				{
					_instance = new QChatPopManagerStaticData();
				}				
				return _instance;
			}
		}
	}


    [ExportToLua]
	public class QChatService 
	{
        /// <summary>
        /// Wraps a ChatDto with client-side data: id is stamped by JoinQueue from globalMsgCounter,
        /// and cid is the channel config Id found from the dto's channel tag.
        /// </summary>
        public class ChatMessageData
        {
            public int id;
            public int cid;
            public bool hasLocalVoice;
            public ChatMessageType type;
            public ProtoBuf.ChatDto chat;
            public bool isNotice;
            public List<QChatLinkParam> links;
            /// <summary>
            /// Returns -1 when no ChatDto is attached, so callers get a sentinel instead of a null
            /// dereference.
            /// </summary>
            public int playerID { get { if (chat != null) return chat.player_id; return -1; } }
        }

        /// <summary>
        /// Only Chat entries have their voice bytes moved into the local cache in JoinQueue; both
        /// kinds resolve cid from the channel tag.
        /// </summary>
        public enum ChatMessageType
        {
            Chat,
            TeamLink,
        }


		
        /// <summary>
        /// Per-channel cap: when a queue already holds 50 entries, JoinQueue drops the last
        /// (oldest) one before inserting the new one at the front.
        /// </summary>
        private static int CHAT_MAX_TEMP_CHAT_QUEUE_LENGTH { get { return 50; } }

        /// <summary>
        /// State values kept in channelState; note that 0 means enabled, which is also what
        /// TryGetValue writes on a missing key.
        /// </summary>
        private const int Channel_State_Disabled = 1;
        private const int Channel_State_Enabled = 0;

        /// <summary>
        /// Login attempts allowed per online event; together with the retry logic this gives at
        /// most 1000 login requests before giving up.
        /// </summary>
        private static int CHAT_LOGIN_MAX_RETRY { get { return 1000; } }
        /// <summary>
        /// Passed as the delay when the login retry timer is scheduled.
        /// </summary>
        private static int CHAT_LOGIN_RETRY_INV { get { return 2; } }
        private static QChatService instance = null;
        
        public bool isVoiceRecordAllowed;
        private bool _inited = false;
        private bool _isChatServerLogin = false;
        private Dictionary<int, ChatChannelCfg> channelCfg = new Dictionary<int, ChatChannelCfg>();
        private Dictionary<int, int> channelState = new Dictionary<int, int>();

        private float _lastRQVoiceLength;
        public QChatVoice voiceController = new QChatVoice();

        [ExportToLua]
        public QChatLogic localControl = new QChatLogic();

        /// <summary>
        /// Counts down on each retry that fires without a login; reset to the maximum whenever the
        /// chat-online event fires.
        /// </summary>
        private int _loginRetryCount = CHAT_LOGIN_MAX_RETRY;
        /// <summary>
        /// Keyed by channel config Id; each list is ordered newest first (highest id at index 0),
        /// which GetChatMsg relies on to stop early.
        /// </summary>
        private Dictionary<int, List<ChatMessageData>> m_ChatQueues = new Dictionary<int, List<ChatMessageData>>();
        /// <summary>
        /// Starts at 1 and is post-incremented in JoinQueue, so every queued message gets a
        /// strictly larger id than the one before it.
        /// </summary>
        public int globalMsgCounter = 1;

        /// <summary>
        /// Orders by id descending, e.g. ids 3, 7, 5 sort to 7, 5, 3, matching the newest-first
        /// order of the queues.
        /// </summary>
        private int ChatMessageDataSortFunc(ChatMessageData a, ChatMessageData b)
        {
            if (a.id > b.id)
                return -1;
            if (a.id < b.id)
                return 1;
            return 0;
        }

        #region Channel config data
        /// <summary>
        /// Maps a channel tag to its config Id; an unknown tag yields 0, which callers then use as
        /// a channel id.
        /// </summary>
        private int GetChannelID(int tag)
        {
            ChatChannelCfg cfg = GetChannelCfg(tag);
            return cfg == null ? 0 : cfg.Id;
        }

        /// <summary>
        ///  根据频道编号等到配置信息
        /// </summary>
        /// <param name="tag">编号</param>
        /// <returns>频道配置</returns>
        private ChatChannelCfg GetChannelCfg(int tag)
        {
            // Linear scan over all configs; if two configs share a tag, the first one met in
            // dictionary enumeration wins.
            foreach (var item in channelCfg.Values)
            {
                if (item.ChannelTag == tag)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据频道ID取得频道配置
        /// </summary>
        /// <param name="cid">频道ID</param>
        /// <returns>频道配置</returns>
        public ChatChannelCfg GetChannelCfgByID(int cid)
        {
            ChatChannelCfg cfg = null;
            // Leaves cfg null when the Id is unknown, so the method returns null instead of
            // throwing.
            channelCfg.TryGetValue(cid, out cfg);
            return cfg;
        }

        public int numberOfChannelCfgs { get { return channelCfg.Count; } }

		/// <summary>
		/// Value type, so Clear and both Set overloads change only the copy they are called on.
		/// </summary>
		public struct ChatPlayerInfo
		{
			public int id;
			public string name;
			public int pro;
            public int vip;
            public ChatPlayerInfo(int playerID, string playerName, int playerPro, int playerVip)
            {
                id = playerID;
                name = playerName;
                pro = playerPro;
                vip = playerVip;
            }

			public void Clear()
			{
				id = -1;
				name = "";
				pro = 1;
                vip = 1;
            }

            /// <summary>
            /// vip defaults to 0 here, while Clear resets it to 1.
            /// </summary>
            public void Set(int playerID, string playerName, int playerPro, int playerVip = 0)
            {
                id = playerID;
                name = playerName;
                pro = playerPro;
                vip = playerVip;
            }

			public void Set(ChatPlayerInfo p)
			{
				id = p.id;
				name = p.name;
				pro = p.pro;
                vip = p.vip;
            }
		}

		public struct ChatHyperLinkInfo
		{
			public int opType;
			public object param;
		}

		#endregion

        [ExportToLua]
        public static QChatService Instance
        {
            get
            {
                // Creates the service on first access only; Init must still be called separately
                // before queues and handlers exist.
                return instance ?? (instance = new QChatService());
            }
        }

        public void Init()
        {
            // Guards against running twice: configs, queues and handlers are set up once per
            // instance.
            if (!_inited)
            {
                IList<CfgBase> channels_list = CfgManager.GetConfig<ChatChannelCfg>();

                foreach (CfgBase it in channels_list)
                {
                    ChatChannelCfg cfg = it as ChatChannelCfg;
                    // A config whose Id is already present is skipped, so duplicate Ids keep the
                    // first config and never get a second queue.
                    if (cfg != null && !channelCfg.ContainsKey(cfg.Id))
                    {
                        channelCfg.Add(cfg.Id, cfg);
                        // queue 
                        List<ChatMessageData> queue = new List<ChatMessageData>();
                        m_ChatQueues.Add(cfg.Id, queue);
                        // state 
                        channelState.Add(cfg.Id, Channel_State_Enabled);
                    }

                    // Runs once per config entry inside the loop and gives the same result each
                    // time; voice recording is allowed only when Para1 parses to exactly 1, and a
                    // missing config or a failed parse leaves it off.
                    int allowed_rec = 0;
                    MiscCfg itmp = CfgManager.GetConfigById<MiscCfg>(500004, true);
                    if (itmp != null)
                    {
                        int.TryParse(itmp.Para1, out allowed_rec);
                    }
                    // If the config list is empty this loop body never runs, so
                    // isVoiceRecordAllowed keeps its previous value.
                    isVoiceRecordAllowed = allowed_rec == 1;
                }

                QChatLogic.InitStaticValues();
                voiceController.Init();
                // localControl receives this service before the handlers are registered and before
                // the welcome message is queued.
                localControl.Init(this);

                RegisterMsgHandler();

                // Runs after the queues exist, so JoinQueue can find the system channel's queue;
                // if no config carries the system tag, cid becomes 0 and the message is not stored
                // but localControl is still told about it.
                SendSelfMessage(ChannelType.CHANNEL_SYSTEM, QLanguage.GetLangCustom("Chat_Online_Welcome"), -1, "", -1, null, null, 0);
                _inited = true;
            }
        }

        /// <summary>
        /// Empties every queue but keeps configs, channel states, the message counter and
        /// registered handlers, then posts the welcome line again.
        /// </summary>
        public void Cleanup()
        {
            foreach (List<ChatMessageData> queue in m_ChatQueues.Values)
			{
                queue.Clear();
			}
			
			localControl.ClearTraces();
            voiceController.Clear();

			SendSelfMessage(ChannelType.CHANNEL_SYSTEM, QLanguage.GetLangCustom("Chat_Online_Welcome"), -1, "", -1, null, null, 0);
        }

        /// <summary>
        /// Unregisters handlers first, then clears state and drops the singleton, so the next
        /// Instance access builds a fresh service that needs Init again.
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
        /// Each handler here has a matching unregister call below; the same method groups must be
        /// passed there so the delegates compare equal and are removed.
        /// </summary>
        private void RegisterMsgHandler()
        {
			//global  
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_LOGIN_CHAT_SERVER, Handler_LoginChatServerResponse);
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_RECEIVE_CHAT, Handler_ChatPushResponse);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_CHAT_SOUND, Handler_RequestChatVoice);
        	QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_CHAT_HYPER_LINK_INFO, Handler_GetChatHyperLinkInfo);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_ONLINE_IN_CHAT, Handler_ChatOnLine);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_OFFLINE_IN_CHAT, Handler_ChatOffLine);
        	QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_CHAT_VOICE_OVERTIME, Handler_VoiceOverTime);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_CHAT_VOICE_ONTRANS_RESULT, Handler_VoiceTransResult);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_CHAT_VOICE_ONERROR, Handler_VoiceException);
        }

        private void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_LOGIN_CHAT_SERVER, Handler_LoginChatServerResponse);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_RECEIVE_CHAT, Handler_ChatPushResponse);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_CHAT_SOUND, Handler_RequestChatVoice);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_CHAT_HYPER_LINK_INFO, Handler_GetChatHyperLinkInfo);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_ONLINE_IN_CHAT, Handler_ChatOnLine);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_OFFLINE_IN_CHAT, Handler_ChatOffLine);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_CHAT_VOICE_OVERTIME, Handler_VoiceOverTime);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_CHAT_VOICE_ONTRANS_RESULT, Handler_VoiceTransResult);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_CHAT_VOICE_ONERROR, Handler_VoiceException);
        }

        #region Login
        public bool isChatServerLogin { get { return _isChatServerLogin; } }

        /// <summary>
        /// Each online event starts a fresh login cycle with the full retry budget.
        /// </summary>
        private void Handler_ChatOnLine(object p)
        {
            _isChatServerLogin = false;
            _loginRetryCount = CHAT_LOGIN_MAX_RETRY;
            _LoginChatServer();
        }

        private void Handler_ChatOffLine(object param)
        {
            _isChatServerLogin = false;
        }

        /// <summary>
        /// Sends the login request and schedules a retry check every time, so every attempt has its
        /// own timer until a success reply removes it.
        /// </summary>
        private void _LoginChatServer()
        {
            LoginChatServerRequest req = new LoginChatServerRequest();
            req.player_id = QLoginData.Instance.playerId;
            req.identifying_code = QLoginData.Instance.identifyingCode;
            QMessageService.Instance.SendChatMsg((int)MsgIdEnum.MSG_LOGIN_CHAT_SERVER, req);
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_RETRY_LOGIN_CHAT_SERVER, Handler_ReTryLoginChatServer, null, CHAT_LOGIN_RETRY_INV); 
        }

        /// <summary>
        /// Fires when the timer elapses; with the count starting at 1000, the first send plus 999
        /// retries make 1000 requests, and the 1000th firing only logs.
        /// </summary>
        private void Handler_ReTryLoginChatServer(object param) 
        {
            if (!_isChatServerLogin)
            {
                QDebug.Log(DEBUG_LEVEL.Info, "Login Chat Server failed and Retry." + (_loginRetryCount - 1), DEBUG_CATEGORY.EForNet);
                --_loginRetryCount;
                if (_loginRetryCount > 0)
                    _LoginChatServer();
                else
                    QDebug.Log(DEBUG_LEVEL.Info, "Login Chat Server had failed over 1000 times!!!!!", DEBUG_CATEGORY.EForNet);
            }
        }

        /// <summary>
        /// On OK the pending retry timer is removed and success is broadcast; any other result is
        /// only logged, so retrying is left to the timer.
        /// </summary>
        private void Handler_LoginChatServerResponse(QProtoMessage msg)
        {
            LoginChatServerResponse res = (LoginChatServerResponse)msg.Msg;
            if (res.result == LoginChatServerResponse.Result.OK)
            {
                _isChatServerLogin = true;
                QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_RETRY_LOGIN_CHAT_SERVER);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_CHAT_SERVER_SUCCESS, null);
            }
            else
            {
                QDebug.Log(DEBUG_LEVEL.Info, "Failed to login to chat Server " + res.result.ToString(), DEBUG_CATEGORY.EForNet);
            }
        }
        #endregion

        #region original 
        /// <summary>
        /// Sends the message to the chat server, records it in the send history and echoes it into
        /// the local queue at once with the player's own id, name and config id, without waiting
        /// for a server reply.
        /// </summary>
        public void RequestSendChat(int channel, string msg, List<int> player_id, int mapID, int guildID,
			List<ChatInputLinkInfo> hyperLinks, byte[] sound = null, float recordLength = 0)
        {
            SendChatRequest send_msg = new SendChatRequest();
            send_msg.channel = (ProtoBuf.ChannelType)channel;
            send_msg.player_id.AddRange(player_id);
			send_msg.map_id = mapID;
			send_msg.guild_id = guildID;
			send_msg.sound_time = recordLength;

			send_msg.msg = msg;
			if (hyperLinks != null)
			{
				for (int ii = 0; ii < hyperLinks.Count; ii++)
				{
					ChatInputLinkInfo it = hyperLinks[ii];
					send_msg.hyper_link.Add(QChatLogic.ChatInputLinkInfo2ChatHyperLinkDto(it));
				}
			}

            if (sound != null)
            {
                send_msg.sound = sound; 
            }

            QMessageService.Instance.SendChatMsg((int)MsgIdEnum.MSG_SEND_CHAT, send_msg);

            // 自己也向自己发送聊天记录 当然屏蔽没有发送成功的情况 
            localControl.AddChatSendHistory(send_msg);

            SendSelfMessage(send_msg.channel, send_msg.msg, QYPlayerInfoData.Instance.PlayerId, QYPlayerInfoData.Instance.Name,
                QYPlayerInfoData.Instance.ConfigId, hyperLinks, send_msg.sound, send_msg.sound_time);
        }
		
        /// <summary>
        /// The server's copy of the player's own message is dropped below because RequestSendChat
        /// already queued it locally.
        /// </summary>
        private void Handler_ChatPushResponse(QProtoMessage msg)
        {
            ReceiveChatPush push_msg = (ReceiveChatPush)msg.Msg;
            if (push_msg != null)
            {
                ChatDto chat_msg = push_msg.chat;

                // 屏蔽自己发送的聊天信息
                if (QYPlayerInfoData.Instance.IsSelf(chat_msg.player_id))
                {
                    return;
                }

                // localControl decides whether the message is shown; a null result discards it.
                ChatDto res = localControl.ValidateChatRecv(chat_msg);
                if (res != null)
                {
                    var chat = new ChatMessageData();
                    chat.chat = res;
                    JoinQueue(chat);
                }
            }
        }


        /// <summary>
        /// opType picks which id field the boxed param fills: 0 pet, 1 pet spirit, 2 trade item, 4
        /// signet; any other value sends only player_id. param must box an int or the unboxing cast
        /// throws.
        /// </summary>
        public void RequestGetChatHyperLinkInfo(int playerID, int opType, object param)
        {
            GetChatHyperLinkInfoRequest req = new GetChatHyperLinkInfoRequest();
            req.player_id = playerID;
            switch (opType)
            {
            case 0:
                {
                    req.pet_id = (int)param;
                    break;
                }
            case 1:
                {
                    req.pet_spirit_id = (int)param;
                    break;
                }
            case 4:
                {
                    req.signet_id = (int)param;
                    break;
                }
            case 2:
                {
                    req.trade_item_id = (int)param;
                    break;
                }
            }
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_CHAT_HYPER_LINK_INFO, req);
        }

        /// <summary>
        /// The reply is not handled here; it is rebroadcast as an event for whoever asked.
        /// </summary>
        private void Handler_GetChatHyperLinkInfo(QProtoMessage msg)
        {
            GetChatHyperLinkInfoResponse res = (GetChatHyperLinkInfoResponse)msg.Msg;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_CHAT_GET_HYPER_LINK_INFO, res);
        }

        #endregion

		#region Voice

        /// <summary>
        /// Only one length is kept, so if several voice requests are in flight, each reply plays
        /// with the length of the latest request.
        /// </summary>
        public void RequestChatVoice(ChannelType cht, int soundID, int mapID, int guildID, float soundTimeLength)
        {
            GetChatSoundRequest req = new GetChatSoundRequest();
            req.channel = cht;
            req.map_id =mapID;
            req.sound_id = soundID;
            req.guild_id = guildID;
            QMessageService.Instance.SendChatMsg((int)MsgIdEnum.MSG_GET_CHAT_SOUND, req);
			_lastRQVoiceLength = soundTimeLength;
        }

        private void Handler_RequestChatVoice(QProtoMessage msg)
        {
            GetChatSoundResponse res = (GetChatSoundResponse)msg.Msg;
            // A null sound means the server no longer has the clip; the user gets a tip and
            // nothing is cached or played.
            if (res.sound == null)
            {
                // the voice is out of date 
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Label_Record_OutOfDate_Test"));
            }
            else
            {
                // Caches the clip under its sound id before playing it.
                localControl.CacheOtherVoice(res.sound_id, res.sound);
                localControl.PlayVoice(res.sound, _lastRQVoiceLength);
			}
        }
        
        private void Handler_VoiceOverTime(object param)
        {
            // Substitutes the maximum record time for the %1 placeholder in the tip text.
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Label_Record_TimeOut").Replace("%1", QChatVoice.maxRecTime.ToString()));
        }

        /// <summary>
        /// Maps voice error codes to tips; any code other than 10001 to 10003 falls back to the
        /// same text as 10001.
        /// </summary>
        private void Handler_VoiceException(object param)
        {
            string err_code = (string)param;
            if (err_code == "10001")
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Label_Record_Excep"));
            }
            else if (err_code == "10002")
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Label_RecordFile_Excep"));
            }
            else if (err_code == "10003")
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Label_PlayVoice_Excep"));
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Label_Record_Excep"));
            }
        }

        /// <summary>
        /// param carries the name of the thread whose translation finished; null is rejected with
        /// an error log.
        /// </summary>
        private void Handler_VoiceTransResult(object param)
        {
			if (param == null)
			{
				Debug.LogError("<ChatService> Handler_VoiceTransResult cant get null param!");
				return;
			}

            string threadName = (string)param;
            string resStr = string.Empty;
            byte[] resArr = null;
            if (localControl != null &&
                voiceController != null &&
                voiceController.TranslateResult(out resStr, out resArr, threadName))
            {
                // Submits only when the translation produced both text and audio bytes.
                if (!string.IsNullOrEmpty(resStr) && resArr != null)
                {
                    float len = Time.unscaledTime - voiceController.recordingStartTime;
                    // Recordings of 0.5 seconds or less of unscaled time are dropped, e.g. started
                    // at 10.2 and finished at 10.6 gives 0.4, so nothing is sent.
                    if (len > 0.5f)
                    {
                        // ValidateChatSend takes the text by ref and may change it before it is
                        // submitted.
                        if (localControl.ValidateChatSend(ref resStr, voiceController.sendChannel))
                        {
                            localControl.SubmitVoiceChat(voiceController.sendChannel, ref resStr, resArr, len);
                        }
                    }
                }
            }
        }
		#endregion

        #region local chat message queue
        /// <summary>
        /// 是否禁用 
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public bool IsChannelDisabled(int ch)
        {
            // Converts the tag to a config Id first; an unknown tag gives 0.
            int cid = GetChannelID(ch); 
            int state = Channel_State_Disabled;
            // On a missing key TryGetValue writes 0 (enabled) into state, so the Disabled default
            // above does not survive and unknown channels read as enabled.
            channelState.TryGetValue(cid, out state);
            return state == Channel_State_Disabled;
        }

        /// <summary>
        /// Builds the ChatDto and wrapper only; id and cid stay unset until JoinQueue assigns them.
        /// </summary>
        private ChatMessageData CreateChatMessageData(ChatMessageType type, ChannelType ch, string msg, List<QChatLinkParam> links,
            int sender_id, string sender_name, int pro_id, List<ChatInputLinkInfo> hyperLinks, byte[] myVoice = null, float sound_time = 0, bool isNotice = false)
        {
            var chatRecord = new ProtoBuf.ChatDto();
            chatRecord.channel = ch;
            chatRecord.player_id = sender_id;
            chatRecord.player_name = sender_name;
            chatRecord.pro_id = pro_id;
            chatRecord.msg = msg;
            if (hyperLinks != null)
            {
                for (int ii = 0; ii < hyperLinks.Count; ii++)
                {
                    chatRecord.hyper_link.Add(QChatLogic.ChatInputLinkInfo2ChatHyperLinkDto(hyperLinks[ii]));
                }
            }
            chatRecord.sound = myVoice;
            chatRecord.sound_time = sound_time;
            var cd = new ChatMessageData();
            cd.type = type;
            cd.chat = chatRecord;
            cd.isNotice = isNotice;
            cd.links = links;
            return cd;
        }

        /// <summary>
        /// 自己想自己发送消息 
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="msg"></param>
        public void SendSelfMessage(ChannelType ch, string msg, int sender_id = 0, string sender_name = "", int pro_id = 0,
			List<ChatInputLinkInfo> hyperLinks = null, byte[] myVoice = null, float sound_time = 0)
        {
            // Init and Cleanup pass -1 as sender id for the welcome line, while the default here
            // is 0.
            ChatMessageData cd = CreateChatMessageData(ChatMessageType.Chat, ch, msg, null, sender_id, sender_name,
               pro_id, hyperLinks, myVoice, sound_time);
            JoinQueue(cd);
        }

        /// <summary>
        /// 自己发送带有Link的消息, team
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="msg"></param>
        public void SendSelfTeamLink(ChannelType ch, string msg, List<QChatLinkParam> links,
			int sender_id = 0, string sender_name = "", int pro_id = 0, byte[] myVoice = null, float sound_time = 0)
        {
            ChatMessageData cd = CreateChatMessageData(ChatMessageType.TeamLink, ch, msg, links, sender_id, sender_name,
               pro_id, null, myVoice, sound_time);
            JoinQueue(cd);
        }

        /// <summary>
        /// 纯粹公告类型
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="msg"></param>
        public void SendSelfNotice(ChannelType ch, string msg)
        {
            // A notice is a TeamLink entry with no links, no sender, pro_id -1 and isNotice set.
            ChatMessageData cd = CreateChatMessageData(ChatMessageType.TeamLink, ch, msg, null, 0, "", -1, null, null, 0, true);
            JoinQueue(cd);
        }

        /// <summary>
        /// 拍卖行竞拍失败发送消息
        /// </summary>
        /// <param name="itemDto"></param>
        public void SendAuditionTradeFail(ProtoBuf.TradeItemDto itemDto)
        {
            QGoodsIconParamStruct itemData = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(itemDto.cfg_id);
            // The link span runs from the start tag up to the start of the end tag, e.g. start tag
            // at 4 and end tag at 12 gives length 8; if either tag is absent, IndexOf returns -1
            // and goes into the span as is.
            string msg = QLanguage.GetLangCustom("AutionTradeItemFail").Replace("%1", itemData.Name);

            string startTag = QLanguage.GetLangCustom("AutionTradeItemFail_Start");
            string endTag = QLanguage.GetLangCustom("AutionTradeItemFail_End");
            int startIndex = msg.IndexOf(startTag);
            int endIndex = msg.IndexOf(endTag);

            var record = new ProtoBuf.ChatDto();
            record.channel = ProtoBuf.ChannelType.CHANNEL_SYSTEM;
            record.msg = msg;

            var linkDto = new ProtoBuf.ChatHyperlinkDto();
            linkDto.hyperlink_type = ProtoBuf.ChatHyperlinkType.CHAT_HYPERLINK_TRADE;
            linkDto.start_index = startIndex;
            linkDto.length = endIndex - startIndex;
            linkDto.trade_item_id = itemDto.id;
            record.hyper_link.Add(linkDto);

            // A null validation result drops the message; otherwise the record built here is
            // queued.
            ChatDto res = localControl.ValidateChatRecv(record);
            if (res != null)
            {
                var chat = new ChatMessageData();
                chat.chat = record;
                JoinQueue(chat);
            }
        }

        /// <summary>
        /// Takes the next id before anything else so voice caching and queue order both use it.
        /// </summary>
        private void JoinQueue(ChatMessageData chat)
        {
            chat.id = globalMsgCounter++;
            if (chat.type == ChatMessageType.Chat)
            {
                // Voice bytes are moved out of the dto into the local cache keyed by the message
                // id, which also becomes sound_id; the dto then holds no audio.
                if (chat.chat.sound != null)
                {
                    // cache it on local 
                    chat.hasLocalVoice = true;
                    chat.chat.sound_id = chat.id;
                    localControl.CacheVoice(chat.id, chat.chat.sound);
                    chat.chat.sound = null;
                }
                chat.cid = GetChannelID((int)chat.chat.channel);
            }
            else if (chat.type == ChatMessageType.TeamLink)
            {
                chat.cid = GetChannelID((int)chat.chat.channel);
            }

            // Same lookup rule as IsChannelDisabled: an id missing from channelState reads as
            // enabled.
            int state = Channel_State_Disabled;
            channelState.TryGetValue(chat.cid, out state);
            if (state != Channel_State_Disabled)
            {
                var queue = GetChatStockMsgByID(chat.cid);
                if (queue != null)
                {
                    // When full, the oldest entry at the end is removed before inserting, e.g. 50
                    // entries stay 50 after a new message.
                    if (queue.Count == CHAT_MAX_TEMP_CHAT_QUEUE_LENGTH)
                        queue.RemoveAt(queue.Count - 1);
                    // 按照id插入 
                    queue.Insert(0, chat);
                }
            }
            // Runs even when the channel is disabled or has no queue, so localControl hears about
            // every message.
            localControl.OnRecvNewMsg(chat);
        }

        /// <summary>
        /// Returns, newest first, every stored message with id above last_id from the channels fl
        /// accepts; fl must not be null.
        /// </summary>
        public List<ChatMessageData> GetChatMsg(long last_id, QChatFilter fl) 
        {
            List<ChatMessageData> allmsg = new List<ChatMessageData>();
            foreach (var chatCfg in channelCfg.Values)
            {
                int cid = chatCfg.Id;
                if (fl.IsChannelAccepted(cid))
                {
                    List<ChatMessageData> queue = GetChatStockMsgByID(cid) ;
                    if (queue != null)
                    {
                        for (int ii = 0; ii < queue.Count; ii++)
                        {
                            // Queues are newest-first, so the first id not above last_id ends the
                            // scan, e.g. ids 9, 7, 4 with last_id 5 yield 9 and 7.
                            if (queue[ii].id > last_id)
                            {
                                allmsg.Add(queue[ii]);
                            }
                            else 
                            {
                                // 比较小的就不用了！ 不应该阿  
                                // 前提排序是正确的 
                                break;
                            }
                        }
                    }
                }
            }
            // Merges the per-channel results into one list ordered by id descending.
            allmsg.Sort(ChatMessageDataSortFunc);
            return allmsg;
        }

        private List<ChatMessageData> GetChatStockMsgByID(int cid)
        {
            List<ChatMessageData> ls = null;
            // An unknown channel id logs an error and returns null; callers check for null before
            // using the list.
            if (!m_ChatQueues.TryGetValue(cid, out ls))
            {
                Debug.LogError("GetChatStockMsgByID " + cid);
            }
            return ls;
        }

        #endregion
    }
}
