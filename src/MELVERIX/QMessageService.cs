/*
 * Keeps up to three TCP connections (login, game and chat), each with its own send thread, receive
 * thread, outgoing queue and incoming queue, all indexed by the LOGIN, GAME and CHAT constants.
 * Callers queue outgoing messages, and the send thread encodes and flushes them; the receive
 * thread decodes incoming bytes into a synchronized incoming queue. Update drains those queues on
 * the caller's thread and routes each message to registered C# delegates and Lua callbacks. A
 * failing worker thread posts a message with Id 0, which Update turns into DisconnectServer plus a
 * status event. Update also drives a heartbeat on the game connection, and a per-id timestamp
 * table drops repeats of a request sent within five seconds until its reply arrives.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.IO;

namespace MELVERIX
{
	/// <summary>
	/// Lazily created singleton. Its arrays hold per-server state indexed 0 to 2, so any other
	/// server type index throws IndexOutOfRangeException.
	/// </summary>
	[ExportToLua]
	public class QMessageService
	{
		#region constants
       
		/// <summary>
		/// Length of every per-server array; LOGIN, GAME and CHAT below are the only valid indexes.
		/// </summary>
		private const int SERVER_NUM = 3;
		public const int LOGIN = 0;
		public const int GAME = 1;
		public const int CHAT = 2;
		/// <summary>
		/// Seconds within which a second send of the same message id is dropped by
		/// CheckHasSameMsgInSendQueue, unless a message with that id was received in between.
		/// </summary>
		private const float MSG_TIMEOUT = 5f;

		/// <summary>
		/// Stop flags polled by each send and receive loop. DisconnectServer sets them to true; the
		/// thread's finally block and ConnectServer_Handler set them back to false.
		/// </summary>
		private volatile bool[] _sendClosing = new bool[SERVER_NUM];
		private volatile bool[] _receiveClosing = new bool[SERVER_NUM];
        
		/// <summary>
		/// Worker threads per server, created and started in ConnectServer_Handler after a
		/// successful connect.
		/// </summary>
		private readonly Thread[] _threadSend = new Thread[SERVER_NUM];
		private readonly Thread[] _threadReceive = new Thread[SERVER_NUM];
		
		// 服务器基本信息
		private readonly string[] _cachedIp = new string[SERVER_NUM];
		/// <summary>
		/// Host and port from the last ConnectServer call per server, reused by ReconnectServer; a
		/// null or empty cached host means no reconnect is tried.
		/// </summary>
		private readonly int[] _cachedPort = new int[SERVER_NUM];
		private readonly int[] _reconnectCount = new int[SERVER_NUM];
		/// <summary>
		/// Each encoder is used by its server's send thread and each decoder by its receive thread;
		/// each thread's finally block sets its own one back to null.
		/// </summary>
		private readonly QMessageEncoder[] _encoder = new QMessageEncoder[SERVER_NUM];
		private readonly QMessageDecoder[] _decoder = new QMessageDecoder[SERVER_NUM];
		
		/// <summary>
		/// Current client per server; ReleaseTcpClient nulls the slot and ConnectServer replaces
		/// it.
		/// </summary>
		private volatile TcpClient[] _tcpClient = new TcpClient[SERVER_NUM];
		private readonly BinaryWriter[] _tcpWriter = new BinaryWriter[SERVER_NUM];
		private readonly BinaryReader[] _tcpReader = new BinaryReader[SERVER_NUM];
	    /// <summary>
	    /// Outgoing messages per server, filled by the Send*Msg methods and drained by that
	    /// server's send thread.
	    /// </summary>
	    private readonly BlockingQueue<QProtoMessage>[] _listSending = new BlockingQueue<QProtoMessage>[SERVER_NUM];
	    /// <summary>
	    /// Incoming messages per server, wrapped with Queue.Synchronized because the receive thread
	    /// enqueues while Update dequeues; the worker threads also enqueue the Id 0 disconnect
	    /// marker here.
	    /// </summary>
	    private readonly Queue[] _listReceiving = new Queue[SERVER_NUM];

        /// <summary>
        /// Message id to response type, filled by RegisterMsgParser and emptied in Destroy.
        /// </summary>
        private readonly Dictionary<int, Type> _msgTypeDict = new Dictionary<int, Type>(256);

		/// <summary>
		/// Uses the Dictionary indexer, so an id never passed to RegisterMsgParser throws
		/// KeyNotFoundException.
		/// </summary>
		public Type GetMsgTypeById(int msgId) { return _msgTypeDict[msgId]; }
        /// <summary>
        /// Ids held back by BeginBlockMsg, each mapped to the messages that arrived for it in
        /// arrival order until EndBlockMsg replays them.
        /// </summary>
        private readonly SortedDictionary<int, List<QProtoMessage>> _listBlockedMsg = new SortedDictionary<int, List<QProtoMessage>>();

	    /// <summary>
	    /// Message id to the Time.unscaledTime of its last recorded send. An entry stays until a
	    /// message with that id is received, RemoveMsgFromCachedSendMsgDic removes it, or Cleanup
	    /// clears the table.
	    /// </summary>
	    private readonly Dictionary<int, float> CachedSendMsgDic = new Dictionary<int, float>();

		public delegate void Message_Handler(QProtoMessage msg);
		/// <summary>
		/// Per message id there is one multicast C# delegate and a list of Lua function and
		/// instance pairs; RegisterMsg and RegisterLuaMsg keep both free of duplicates.
		/// </summary>
		private readonly Dictionary<ushort, Message_Handler> m_msgHandlerList;
		private readonly Dictionary<ushort, List<LuaCallback>> m_msgLuaHandlerList;

        /// <summary>
        /// debug
        /// </summary>
		private readonly Dictionary<int, int> debugMsgTime;
		/// <summary>
		/// debugMsgTime and debugMsgFlow are created only when the COMMON debug category is on at
		/// construction; otherwise they stay null.
		/// </summary>
		public readonly Dictionary<int, int> debugMsgFlow;
		public int debugTotleFlow;

		/// <summary>
		/// Returns false when no client exists for that server.
		/// </summary>
		public bool IsConnected(int server_type)
		{
            return IsConnected(_tcpClient[server_type]);
		}

	    private bool IsConnected(TcpClient tcpClient)
	    {
			// The send thread and DisconnectServer may close the same client at once: read its socket once.
			Socket client = tcpClient != null ? tcpClient.Client : null;
			return client != null && client.Connected;
	    }

		#endregion

		#region public

        #region service
	    private static QMessageService _instance = null;
	    /// <summary>
	    /// Private, so instances come only from Instance. It also caches QGameManager.Instance,
	    /// which the heartbeat check in Update reads.
	    /// </summary>
	    private QMessageService()
        {
            gameMgr = QGameManager.Instance;
            m_msgHandlerList = new Dictionary<ushort, Message_Handler>();
            m_msgLuaHandlerList = new Dictionary<ushort, List<LuaCallback>>();
            if(QDebug.IsOutputCategory(DEBUG_CATEGORY.COMMON))
            {
                debugMsgTime = new Dictionary<int, int>();
                debugMsgFlow = new Dictionary<int, int>();
            }
        }
	    [ExportToLua]
		public static QMessageService Instance
		{
			get
			{
			    // Created on the first read of Instance and kept afterwards; Destroy does not
			    // clear it.
			    return _instance ?? (_instance = new QMessageService());
			}
		}

	    /// <summary>
	    /// These test only whether any handler is registered for the id, checking the C# table and
	    /// the Lua table separately.
	    /// </summary>
	    public bool IsMsgRegisteredCs(UInt16 msgId)
	    {
            return m_msgHandlerList.ContainsKey(msgId);
	    }
	    public bool IsMsgRegisteredLua(UInt16 msgId)
        {
            return m_msgLuaHandlerList.ContainsKey(msgId);
        }
		/// <summary>
		/// Registers all message parsers first, then subscribes the built-in handlers for
		/// forced-offline pushes and heartbeat replies. A second call adds no duplicate handlers
		/// because RegisterMsg skips a delegate that is already present.
		/// </summary>
		public void Init()
		{
			QMessageRegister.RegisterAllMessage();
			
			// 基本功能协议
            RegisterMsg((UInt16)ProtoBuf.MsgIdEnum.PUSH_FORCE_OFFLINE_WHEN_OTHERS_LOGIN, ForceOfflinePush_Handler);
		    RegisterMsg((UInt16) ProtoBuf.MsgIdEnum.MSG_HEART_BEAT, HeartBeatResponse_Handler);
		}
		
		/// <summary>
		/// Undoes Init: it unsubscribes the built-in handlers, closes all three connections, then
		/// empties both handler tables and the parser map.
		/// </summary>
		public void Destroy()
		{
            UnregisterMsg((UInt16)ProtoBuf.MsgIdEnum.PUSH_FORCE_OFFLINE_WHEN_OTHERS_LOGIN, ForceOfflinePush_Handler);
            UnregisterMsg((UInt16)ProtoBuf.MsgIdEnum.MSG_HEART_BEAT, HeartBeatResponse_Handler);
	        DisconnectServer(CHAT);
            DisconnectServer(GAME);
            DisconnectServer(LOGIN);
            m_msgHandlerList.Clear();

            m_msgLuaHandlerList.Clear();
            UnRegisterAllMsgParser();
        }

		/// <summary>
		/// Each call either routes every queued incoming message or, while needBlockMessages is
		/// set, leaves them queued and calls Cleanup. Then, in game and not reconnecting, it sends
		/// a heartbeat every 10 seconds and, once a reply time is set, drops the game connection
		/// after 15 seconds with no newer reply.
		/// </summary>
		public void Update()
		{
			if (!QYGlobalData.Instance.needBlockMessages)
			{
				MessageRouting();
			}
			else
			{
				// While messages are blocked, Cleanup keeps resetting the heartbeat receive time
				// to now, so the 15 second check cannot fire until 15 seconds after routing
				// resumes.
				Cleanup();
			}

			// 心跳
			if (gameMgr != null && gameMgr.GameState == QGameState.IN_GAME)
			{
				float nowTime = Time.unscaledTime;
				if (!IsInReconnecting)
				{
					// Example: last send at 100.0 and now 110.5 gives 10.5 > 10, so a heartbeat is
					// queued and the send time becomes 110.5. The heartbeat goes through
					// SendLogicMsg, so ForbidSendMsg and the repeat check apply to it.
					if (nowTime - lastSendHeartBeatTime > 10f)
					{
						lastSendHeartBeatTime = nowTime;
						ProtoBuf.HeartBeatRequest heartBeat = new ProtoBuf.HeartBeatRequest();
						SendLogicMsg((UInt16)ProtoBuf.MsgIdEnum.MSG_HEART_BEAT, heartBeat);
					}
					// A receive time of 0 or -1 disables this check. Example: last reply at 200.0
					// and now 215.2 exceeds 15, so the game connection is closed.
					if (lastRevHeartBeatTime > 0f && nowTime - lastRevHeartBeatTime > 15f)
					{
						// Set to -1 first so the timeout fires only once until the next reply or
						// Cleanup.
						lastRevHeartBeatTime = -1f;
						DisconnectServer(GAME);
						QEventCenter.Instance.SendEvent(QEventType.CORE_CONNECTION_STATUS, QNetworkConnectState.GAME_SERVER_DISCONNECTED);
					}
				}
			}
		}
        #endregion
        
        #region base function
	    private QGameManager gameMgr;
        /// <summary>
        /// 断线重连
        /// </summary>
	    private bool isInReconnecting;
	    /// <summary>
	    /// While true, Update sends no heartbeat, SendLogicMsg and SendMsgLua pass only
	    /// MSG_LOGIN_GS and MSG_ENTER_GAME, and SendChatMsg passes nothing.
	    /// </summary>
	    public bool IsInReconnecting
	    {
	        get { return this.isInReconnecting; }
	        // Every assignment also resets lastRevHeartBeatTime to -1, turning off the heartbeat
	        // timeout until the next reply.
	        set
	        {
	            isInReconnecting = value;
	            lastRevHeartBeatTime = -1;
	        }
	    }

		/// <summary>
		/// Starts an asynchronous connect for one server type and records its host and port for
		/// ReconnectServer. Completion runs ConnectServer_Handler with the type as async state.
		/// LOGIN and GAME also get a 3 second timeout event. Exceptions, such as an out-of-range
		/// type, are only logged.
		/// </summary>
		public void ConnectServer(int type, string host, int port)
		{
		    var typeName = type == LOGIN ? "LOGIN" : (type == GAME ? "GAME" : "CHAT");
		    QDebug.Log(DEBUG_LEVEL.DEBUG, "Connecting Server: " + typeName + ", host: " + host + ", port: " + port, DEBUG_CATEGORY.COMMON);
			try
			{
				// Counts attempts; ConnectServer_Handler resets it to 0 on success.
				_reconnectCount[type]++;
				_cachedIp[type] = host;
				_cachedPort[type] = port;

				// Disconnecting first sets the stop flags and releases the old client, so the old
				// threads leave their loops.
				if (_tcpClient[type] != null)
					DisconnectServer(type);
                
                string newServerIp;
                AddressFamily mIPType;
                // GetIPType may replace the host and chooses the address family for the new
                // client; an empty result keeps the given host.
                GetIPType(host, port.ToString(), out newServerIp,out mIPType);
		        if (!string.IsNullOrEmpty(newServerIp))
                {
                    host = newServerIp;
                }

                _tcpClient[type] = new TcpClient(mIPType);
                IAsyncResult result = _tcpClient[type].BeginConnect(host, port, ConnectServer_Handler, type);

                // 连接超时处理
                QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_TCP_CLIENT_CONNECT_TIMEOUT);
                // All server types share one timeout event, so it is removed before a new one is
                // armed; otherwise a pending timeout from an earlier connect could fire for this
                // one. CHAT gets no timeout.
                if (type == LOGIN)
                {
                    // On a LOGIN timeout the connect's wait handle is closed and a
                    // SERVER_MAINTENANCE status is raised.
                    QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_TCP_CLIENT_CONNECT_TIMEOUT, (state) =>
                    {
                        IAsyncResult rs = state as IAsyncResult;
                        rs.AsyncWaitHandle.Close();
                        QEventCenter.Instance.SendEvent(QEventType.CORE_CONNECTION_STATUS, QNetworkConnectState.SERVER_MAINTENANCE);
                    }, result, 3f);
                }
                else if (type == GAME)
                {
                    // On a GAME timeout the wait handle is closed and ReconnectServer is scheduled
                    // for this type after 1 second.
                    QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_TCP_CLIENT_CONNECT_TIMEOUT, (state) =>
                    {
                        IAsyncResult rs = state as IAsyncResult;
                        rs.AsyncWaitHandle.Close();
                        QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_CONNECTION_RETRY, new QEventCenter.Event_Handler(ReconnectServer), type, 1f);
                    }, result, 3f);
                }
                // A connect that has already finished may have run its handler before the timeout
                // above was armed; it needs no timeout.
                if (result.IsCompleted)
                {
                    QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_TCP_CLIENT_CONNECT_TIMEOUT);
                }
			}
			catch(Exception e)
			{
                Debug.Log("ConnectServer Exception: type=" + type + ", " + e.ToString());
			}
		}
		
		
		/// <summary>
		/// Completion callback of BeginConnect. It cancels the shared timeout. On success it builds
		/// a writer and a reader over the same NetworkStream, fresh queues, an encoder and a
		/// decoder, clears the stop flags, starts the receive and send threads for the type, and
		/// raises the connected status through a 0.01 second timer.
		/// </summary>
		void ConnectServer_Handler(IAsyncResult asyncresult)
		{
		    try
		    {
		        QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_TCP_CLIENT_CONNECT_TIMEOUT);
                int type = (int)asyncresult.AsyncState;
                // Connected is false here when the connect failed. Then no threads start: LOGIN
                // reports maintenance, while GAME and CHAT retry only in game.
                if (_tcpClient[type].Client != null && _tcpClient[type].Connected)
                {
                    // 连接成功
                    NetworkStream netStream = _tcpClient[type].GetStream();
                    _reconnectCount[type] = 0;
                    //置NoDelay为true.发送数据不等到有足够的 buffer 才发送。 
                    _tcpClient[type].NoDelay = true;
                    _tcpWriter[type] = new BinaryWriter(netStream);
                    _tcpReader[type] = new BinaryReader(netStream);
                    // The queues are replaced on every successful connect, so anything still
                    // queued for the previous connection is dropped.
                    _listSending[type] = new BlockingQueue<QProtoMessage>();
                    _listReceiving[type] = Queue.Synchronized(new Queue());
                    _encoder[type] = new QMessageEncoder();
                    _decoder[type] = new QMessageDecoder();
                    // Both flags must be false before the threads start, or their loops would exit
                    // on the first check.
                    _sendClosing[type] = false;
                    _receiveClosing[type] = false;
                    QNetworkConnectState connectState = QNetworkConnectState.LOGIN_SERVER_CONNECTED;
                    if (type == LOGIN)
                    {
                        _threadReceive[type] = new Thread(ReceiveLoginMessage) {Name = "LORVALIX-ReceiveLogin"};
                        _threadReceive[type].Start();
                        _threadSend[type] = new Thread(SendLoginMessage) {Name = "LORVALIX-SendLogin"};
                        _threadSend[type].Start();
                        connectState = QNetworkConnectState.LOGIN_SERVER_CONNECTED;
                    }
                    else if (type == GAME)
                    {
                        _threadReceive[type] = new Thread(ReceiveLogicMessage) {Name = "LORVALIX-ReceiveGame"};
                        _threadReceive[type].Start();
                        _threadSend[type] = new Thread(SendLogicMessage) {Name = "LORVALIX-SendGame"};
                        _threadSend[type].Start();
                        connectState = QNetworkConnectState.GAME_SERVER_CONNECTED;
                    }
                    else if (type == CHAT)
                    {
                        _threadReceive[type] = new Thread(ReceiveChatMessage) {Name = "LORVALIX-ReceiveChat"};
                        _threadReceive[type].Start();
                        _threadSend[type] = new Thread(SendChatMessage) {Name = "LORVALIX-SendChat"};
                        _threadSend[type].Start();
                        connectState = QNetworkConnectState.CHAT_SERVER_CONNECTED;
                    }
                    QEventCenter.Instance.SendTimerEvent(QEventType.CORE_CONNECTION_STATUS, connectState, 0.01f);
                }
                else
                {
                    if (type == LOGIN)
                    {
                        QEventCenter.Instance.SendTimerEvent(QEventType.CORE_CONNECTION_STATUS, QNetworkConnectState.SERVER_MAINTENANCE, 0.01f, false);
                    }
                    else if (type == GAME || type == CHAT)
                    {
                        // Outside the IN_GAME state, a failed GAME or CHAT connect is not retried.
                        if (QGameManager.Instance.GameState == QGameState.IN_GAME)
                        {
                            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_CONNECTION_RETRY, new QEventCenter.Event_Handler(ReconnectServer), type, 1f);
                        }
                    }
                }
            }
            catch (Exception)
		    {
		        // 执行到此处，说明CONNECT_SERVER_TIME_OUT已经到期，并一定会执行相应的连接超时程序
		    }
		}

		/// <summary>
		/// Timer target for retries; it does nothing when no host was cached for the type. For GAME
		/// it counts attempts. Example: counts 0 through 9 each connect and increment, so the
		/// eleventh call sees 10 and shows the disconnect popup instead of connecting.
		/// </summary>
		public void ReconnectServer(object param)
		{
		    int type = (int) param;
		    if (!string.IsNullOrEmpty(_cachedIp[type]))
		    {
                if (type == GAME && ReconnectGSCount >= 10)
		        {
                    // 重连游戏服务器10次后自动显示断线提示框
                    DoReconnectGameServer();
		        }
		        else
		        {
                    ConnectServer(type, _cachedIp[type], _cachedPort[type]);
                    if (type == GAME)
		            {
                        ReconnectGSCount++;
		            }
		        }
		    }
		}
        
        /// <summary>
        /// 继续尝试重连游戏服务器，由弹出的提示框触发
        /// </summary>
        void ContinueReconnectGameServer()
        {
            // The reset lets the next ten GAME attempts run, then one is tried at once.
            this.ReconnectGSCount = 0;
            QUIManager.Instance.CreateWaitingUI(true);

            this.ReconnectServer(GAME);
        }

	    /// <summary>
	    /// Number of GAME reconnect attempts since the last reset; ReconnectServer increments it
	    /// and ContinueReconnectGameServer sets it back to 0.
	    /// </summary>
	    public int ReconnectGSCount = 0;
        /// <summary>
        /// 重连次数用完后，断开连接并显示断线提示框
        /// </summary>
        public void DoReconnectGameServer()
        {
            // Marks reconnecting before the connections close, which also disables the heartbeat
            // timeout and makes the send methods drop ordinary messages.
            this.IsInReconnecting = true;

            // 网络断线，<任何功能服务器>断线触发这个通知事件
            this.DisconnectServer(CHAT);
            this.DisconnectServer(GAME);

            QUIManager.Instance.RemoveUIByName("UI_Connecting");
            // Labels and callbacks match by index: the first button returns to the login scene,
            // the second retries the game server.
            var btnNames = new List<string>() { QLanguage.GetLangCustom("Common_Return"), QLanguage.GetLangCustom("Common_Reconnect")};
            var callbacks = new List<QCommonPopupUIController.Callback>()
            {
                new QCommonPopupUIController.Callback(QGameManager.Instance.ForceToLoginSceneDirectly),
                new QCommonPopupUIController.Callback(this.ContinueReconnectGameServer)
            };

            QCommon.CreateCommonPopup(QLanguage.GetLangCustom("NetWork_Disconnect"), btnNames, callbacks, 0, null, null, false);
        }

        /// <summary>
        /// Sets both stop flags, empties and closes the outgoing queue, empties the incoming queue
        /// and releases the client. Messages still queued in either direction are lost, including
        /// an Id 0 marker already posted. Exceptions are only logged.
        /// </summary>
        public void DisconnectServer(int type)
        {
            try
            {
                _sendClosing[type] = true;
                _receiveClosing[type] = true;

                if (_listSending[type] != null)
                {
                    _listSending[type].Clear();
                    _listSending[type].Close();
                }
                if (_listReceiving[type] != null)
                {
                    _listReceiving[type].Clear();
                }
                ReleaseTcpClient(type);
            }
            catch (Exception ex)
            {
                Debug.Log("DisconnectServer Exception: type=" + type + ", " + ex.ToString());
            }
        }

		// 消息放入发送队列，由发送线程编码后发送
		public void SendLoginMsg(UInt16 msgId, ProtoBuf.IExtensible msg)
		{
            // Wraps the message as PROTO and queues it without the reconnect, forbid or repeat
            // checks used on the game path. Before a successful login connect the queue is null,
            // and the resulting exception is only logged.
            try
            {
                QProtoMessage proto = QProtoMessage.Create();
                proto.Id = msgId;
                proto.Usedfor = (int)QProtoMessageUsedfor.PROTO;
                proto.Msg = msg;
                _listSending[LOGIN].Submit(proto);
            }
            catch (Exception ex)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, ex.ToString(), DEBUG_CATEGORY.COMMON);
            }
        }

        /// <summary>
        /// Game messages pass three filters in order. While reconnecting, only MSG_LOGIN_GS and
        /// MSG_ENTER_GAME get through. ForbidSendMsg drops everything. The repeat check then drops
        /// an id sent less than five seconds ago with no reply since. Short-circuit evaluation
        /// means a message dropped by ForbidSendMsg records no timestamp.
        /// </summary>
        public void SendLogicMsg(UInt16 msgId, ProtoBuf.IExtensible msg)
        {
            try
            {
                // 断线重连时，放弃消息的发送
                if (IsInReconnecting && (msgId != (UInt16)ProtoBuf.MsgIdEnum.MSG_LOGIN_GS && msgId != (UInt16)ProtoBuf.MsgIdEnum.MSG_ENTER_GAME))
                    return;

                // 放弃消息发送
                if (ForbidSendMsg || CheckHasSameMsgInSendQueue(msgId, true))
                {
                    return;
                }

                // Marked PROTO, so the send thread prints it when the COMMON category is on.
                QProtoMessage proto = QProtoMessage.Create();
                proto.Id = msgId;
                proto.Usedfor = (int)QProtoMessageUsedfor.PROTO;
                proto.Msg = msg;
                _listSending[GAME].Submit(proto);
            }
            catch (Exception ex)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, ex.ToString(), DEBUG_CATEGORY.COMMON);
            }
        }

	    public void SendChatMsg(UInt16 msgId, ProtoBuf.IExtensible msg)
	    {
	        try
	        {
                // Chat messages are dropped when the chat connection never came up, while
                // reconnecting, or when ForbidSendMsg is set; no repeat check applies.
                if (_listSending == null || _listSending[CHAT] == null)
                    return;
	        
                // 放弃消息发送
	            if (IsInReconnecting || this.ForbidSendMsg)
                    return;

                QProtoMessage proto = QProtoMessage.Create();
                proto.Id = msgId;
                proto.Usedfor = (int)QProtoMessageUsedfor.PROTO;
                proto.Msg = msg;
	            _listSending[CHAT].Submit(proto);
	        }
	        catch (Exception ex)
	        {
	            QDebug.Log(DEBUG_LEVEL.ERROR, ex.ToString(), DEBUG_CATEGORY.COMMON);
	        }
	    }

        /// <summary>
        /// Lua-side send for the game server, with the same filters as SendLogicMsg. The payload is
        /// not an object; instead ProtoBufferPointer and the given length are handed to
        /// WriteLuaBuffer, and the message is marked LUA.
        /// </summary>
        [ExportToLua]
		public void SendMsgLua(int msgId, int length)
		{
			try
			{
                // 断线重连时，放弃消息的发送
                if (IsInReconnecting && (msgId != (UInt16)ProtoBuf.MsgIdEnum.MSG_LOGIN_GS && msgId != (UInt16)ProtoBuf.MsgIdEnum.MSG_ENTER_GAME))
                    return;

			    // 放弃的消息
				if (ForbidSendMsg || this.CheckHasSameMsgInSendQueue(msgId, true))
				{
					return;
				}

				QProtoMessage proto = QProtoMessage.Create();
				proto.Id = (UInt16)msgId;
				proto.Usedfor = (int)QProtoMessageUsedfor.LUA;
				proto.WriteLuaBuffer(ProtoBufferPointer, length);
				_listSending[GAME].Submit(proto);
                QDebug.Log("SendMsgLua: " + msgId + ", len: " + length);
            }
			catch (Exception ex)
			{
				QDebug.Log(DEBUG_LEVEL.ERROR, ex.ToString(), DEBUG_CATEGORY.COMMON);
			}
		}

	    /// <summary>
	    /// Shared by SendMsgLua for outgoing Lua payloads and by MessageRouting, which passes it to
	    /// ReadLuaBuffer before calling the Lua handlers with the returned length.
	    /// </summary>
	    public static IntPtr ProtoBufferPointer;

		/// <summary>
		/// Routes one received message. A blocked id is stored in its hold list and returns before
		/// any handler runs or Dispose is called. Otherwise the PROTO flag selects the C# delegate
		/// and the LUA flag selects the Lua callbacks; one message may carry both. At the end the
		/// message is disposed unless its id is listed below.
		/// </summary>
		void MessageRouting(QProtoMessage proto)
		{
			if (proto != null && proto.Usedfor != (int)QProtoMessageUsedfor.NONE && proto.Id > 0)
		    {
                // 如果是写在队列消息，则缓存
				if (_listBlockedMsg.Count > 0)
				{
                    // The Count test skips the lookup when nothing is blocked; a null hold list
                    // still swallows the message.
                    List<QProtoMessage> subQueue;
					if (_listBlockedMsg.TryGetValue(proto.Id, out subQueue))
					{
						if (subQueue != null)
							subQueue.Add(proto);
						return;
					}
				}

                // 处理消息
                Message_Handler handler;
				if ((proto.Usedfor & (int)QProtoMessageUsedfor.PROTO) != 0 
					&& m_msgHandlerList.TryGetValue(proto.Id, out handler)
					&& handler != null)
					handler(proto);
			    
                if ((proto.Usedfor & (int)QProtoMessageUsedfor.LUA) != 0)
				{
					// Read once before the loop, so every Lua callback for this id receives the
					// same length.
					int len = proto.ReadLuaBuffer(ProtoBufferPointer);

					List<LuaCallback> subHandlerList;
					if (m_msgLuaHandlerList.TryGetValue(proto.Id, out subHandlerList))
					{
                        for (int i = 0; i < subHandlerList.Count; ++i)
						{
							var subHandler = subHandlerList[i];
							// A callback without an instance gets only the length; otherwise the
							// instance is passed first.
							if (subHandler != null && subHandler.luaFunction != null)
							{ 
								if (subHandler.luaInstance == null)
									(subHandler.luaFunction as LuaInterface.LuaFunction).Call(len);
								else
									(subHandler.luaFunction as LuaInterface.LuaFunction).Call(subHandler.luaInstance, len);	
							}
						}
					}
				}

                // 这些协议的消息不在此处释放
                switch (proto.Id)
                {
                    // Messages with these ids are left undisposed after routing.
                    case 5911:
                    case 5915:
                    case 5916:
                    case 5917:
                    case 5918:
                    case 5924:
                    case 5925:
                    case 5926:
                    case 5927:
                    case 5936:
                    case 5937:
                    case 5939:
                    case 5942:
                    case 5943:
                        break;
                    default:
                        proto.Dispose();
                        break;
                }
		    }
		}

        /// <summary>
        /// Clears the repeat-send table so every id can be sent again at once, and restarts the
        /// heartbeat timeout from now.
        /// </summary>
        public void Cleanup()
        {
            this.CachedSendMsgDic.Clear();
            this.lastRevHeartBeatTime = Time.unscaledTime;
        }

		/// <summary>
		/// Drains the game, chat and login incoming queues in that order, each until empty. Every
		/// dequeued message first clears its id from the repeat-send table. Routable messages go to
		/// MessageRouting, and the Id 0 marker closes that server and raises its DISCONNECTED
		/// status. A NONE message with a positive id is neither routed nor disposed.
		/// </summary>
		void MessageRouting()
		{
		    // 游戏服消息处理        
		    var proto = _listReceiving[GAME];
		    // The queue is null until this server's first successful connect.
		    while (proto != null && proto.Count > 0)
		    {
		        var QProtoMessage = (QProtoMessage)proto.Dequeue();
		        if (QProtoMessage != null)
		        {
                    CheckHasSameMsgInSendQueue(QProtoMessage.Id, false);
		            if (QProtoMessage.Usedfor != (int)QProtoMessageUsedfor.NONE && QProtoMessage.Id > 0)
		            {
		                MessageRouting(QProtoMessage);
		            }
                    else if(QProtoMessage.Id == 0)//断线触发
                    {
                        // DisconnectServer clears this same queue, so messages behind the marker
                        // are dropped and the loop ends.
                        DisconnectServer(GAME);
                        QEventCenter.Instance.SendEvent(QEventType.CORE_CONNECTION_STATUS, QNetworkConnectState.GAME_SERVER_DISCONNECTED);
                    }
		        }
		    }
            
		    // 聊天服消息处理        
		    proto = _listReceiving[CHAT];
		    while (proto != null && proto.Count > 0)
		    {
		        var QProtoMessage = (QProtoMessage)proto.Dequeue();
		        if (QProtoMessage != null)
		        {
		            CheckHasSameMsgInSendQueue(QProtoMessage.Id, false);
		            if (QProtoMessage.Usedfor != (int)QProtoMessageUsedfor.NONE && QProtoMessage.Id > 0)
		            {
		                MessageRouting(QProtoMessage);
		            }
                    else if(QProtoMessage.Id == 0)//断线触发
                    {
                        DisconnectServer(CHAT);
                        QEventCenter.Instance.SendEvent(QEventType.CORE_CONNECTION_STATUS, QNetworkConnectState.CHAT_SERVER_DISCONNECTED);
                    }
		        }
		    }

		    // 登录服消息
		    proto = _listReceiving[LOGIN];
			while (proto != null && proto.Count > 0)
			{
			    var QProtoMessage = (QProtoMessage)proto.Dequeue();
			    if (QProtoMessage != null)
			    {
                    CheckHasSameMsgInSendQueue(QProtoMessage.Id, false);
			        if (QProtoMessage.Usedfor != (int)QProtoMessageUsedfor.NONE && QProtoMessage.Id > 0)
			        {
			            MessageRouting(QProtoMessage);
			        }
                    else if(QProtoMessage.Id == 0)//断线触发
                    {
                        DisconnectServer(LOGIN);
                        QEventCenter.Instance.SendEvent(QEventType.CORE_CONNECTION_STATUS, QNetworkConnectState.LOGIN_SERVER_DISCONNECTED);
                    }
			    }
			}
		}

		/// <summary>
		/// Adds the handler to the id's multicast delegate unless its invocation list already
		/// contains it.
		/// </summary>
		public void RegisterMsg(UInt16 msgType, Message_Handler handler)
		{
			Message_Handler subscription;
			if (this.m_msgHandlerList.TryGetValue(msgType, out subscription))
			{
				Delegate[] cbs = subscription.GetInvocationList();
				if (Array.IndexOf(cbs, handler) == -1)
					m_msgHandlerList[msgType] = (Message_Handler)Delegate.Combine(m_msgHandlerList[msgType], handler);
			}
			else
			{
				m_msgHandlerList[msgType] = handler;
			}
		}
		
		public void UnregisterMsg(UInt16 msgType, Message_Handler handler, object luaInstance = null)
		{
			if (this.m_msgHandlerList.ContainsKey(msgType))
			{
				// Delegate.Remove takes out the last occurrence. When none remain the result is
				// null and the id is removed, so IsMsgRegisteredCs then returns false.
				this.m_msgHandlerList[msgType] = (Message_Handler)Delegate.Remove(this.m_msgHandlerList[msgType], handler);
				if (this.m_msgHandlerList[msgType] == null)
				{
					this.m_msgHandlerList.Remove(msgType);
				}
			}
		}

        /// <summary>
        /// Adds a Lua function and instance pair for the id unless an equal pair is already listed;
        /// the same function with a different instance, or with none, is a separate pair.
        /// </summary>
        [ExportToLua]
		public void RegisterLuaMsg(UInt16 msgType, object luaFunction, object luaInstance = null)
		{
			List<LuaCallback> subList;
			if (!m_msgLuaHandlerList.TryGetValue(msgType, out subList))
			{
				subList = new List<LuaCallback>();
				m_msgLuaHandlerList[msgType] = subList;
			}

            int i = 0;
			for (; i < subList.Count; ++i)
			{
				if (Equals(subList[i].luaFunction, luaFunction) && Equals(subList[i].luaInstance, luaInstance))
					break;
			}

			// i reaches Count only when the scan found no equal pair.
			if (i >= subList.Count)
			{
				m_msgLuaHandlerList[msgType].Add(new LuaCallback(luaFunction, luaInstance));
			}
		}

        /// <summary>
        /// Removes the first equal pair, and drops the id's list once it is empty, even when no
        /// pair matched.
        /// </summary>
        [ExportToLua]
		public void UnregisterLuaMsg(UInt16 msgType, object luaFunction, object luaInstance = null)
		{
			List<LuaCallback> subList;
			if (m_msgLuaHandlerList.TryGetValue(msgType, out subList))
			{
				for (int i = 0; i < subList.Count; ++i)
				{
					if (Equals(subList[i].luaFunction, luaFunction) && Equals(subList[i].luaInstance, luaInstance))
					{
						subList.RemoveAt(i);
						break;
					}
				}

				if (subList.Count == 0)
					m_msgLuaHandlerList.Remove(msgType);
			}
		}

		#endregion

		#endregion

		#region internal

		#region debug
		/// <summary>
		/// Logs an outgoing message with its time and records that time for the latency in
		/// PrintReceivingMsg; heartbeats are skipped. Send threads call it only when the COMMON
		/// category is on.
		/// </summary>
		void PrintSendMsg(QProtoMessage proto)
		{
			try
			{
				if (proto.Id == (UInt16) ProtoBuf.MsgIdEnum.MSG_HEART_BEAT)
					return;

                DateTime dt = DateTime.UtcNow;
                var m = dt.Minute;
                var s = dt.Second;
                var ms = dt.Millisecond;
                // Milliseconds within the current hour. Example: minute 12, second 34, millisecond
                // 567 gives (12*60+34)*1000+567 = 754567.
                int mst = (m * 60 + s) * 1000 + ms;
				if (debugMsgTime.ContainsKey(proto.Id))
					debugMsgTime[proto.Id] = mst;
				else
					debugMsgTime.Add(proto.Id, mst);
				QDebug.Log(DEBUG_LEVEL.INFO, "SendMsg[" + m + ":" + s + ":" + ms + "] #" + ((ProtoBuf.MsgIdEnum)proto.Id) + "  " + FastJson.Serialize(proto.Msg), DEBUG_CATEGORY.COMMON, true);
			}
			catch (Exception e)
			{
                QDebug.Log("Print Send Msg Exception: " + e);
			}
		}

		/// <summary>
		/// Logs an incoming message with the time since the last send of the same id and its flow
		/// counters; heartbeats are skipped and exceptions are logged instead.
		/// </summary>
		void PrintReceivingMsg(QProtoMessage proto)
		{
			try
			{
				// heart beat
				if (proto.Id == (UInt16) ProtoBuf.MsgIdEnum.MSG_HEART_BEAT)
					return;

				DateTime dt = DateTime.UtcNow;
				var m = dt.Minute;
				var s = dt.Second;
				var ms = dt.Millisecond;

				int smt = (dt.Minute * 60 + dt.Second) * 1000 + dt.Millisecond;
				int bmt = smt;
				// For a missing id, TryGetValue sets bmt to 0, so the printed delay is the whole
				// millisecond-in-hour value.
				debugMsgTime.TryGetValue(proto.Id, out bmt);
				// The indexer throws for an id with no flow entry, so the print ends in the catch
				// block.
				int flow = debugMsgFlow[proto.Id];
				var flowTime = "[" + m + ":" + s + ":" + ms + "]";
				QDebug.Log(DEBUG_LEVEL.INFO, "RevMsg" + flowTime + "[" + (smt - bmt) + "ms][" + flow + "/" + debugTotleFlow + "] #" + ((ProtoBuf.MsgIdEnum)proto.Id) + "  " + FastJson.Serialize(proto.Msg), DEBUG_CATEGORY.COMMON, true);
			}
			catch (Exception e)
			{
                QDebug.Log("Print Rev Msg Exception: " + e);
			}
		}
		#endregion
        
        #region thread socket
        #region send thread
        /// <summary>
        /// Send loop of the login connection. It takes each queued message, encodes and flushes it,
        /// prints it when enabled and disposes it, until the stop flag is set or the client no
        /// longer reports connected.
        /// </summary>
        void SendLoginMessage()
        {
            try
            {
                while (!_sendClosing[LOGIN] && IsConnected(_tcpClient[LOGIN]))
                {

                    // A null item is skipped and the loop conditions are checked again.
                    QProtoMessage proto = _listSending[LOGIN].GetItem();
                    if (proto != null)
                    {
                        _encoder[LOGIN].Encode(_tcpWriter[LOGIN], proto);
                        _tcpWriter[LOGIN].Flush();
                        if((proto.Usedfor & (int) QProtoMessageUsedfor.PROTO) != 0)
                            if(QDebug.IsOutputCategory(DEBUG_CATEGORY.COMMON))
                                PrintSendMsg(proto);
                        proto.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                QDebug.Log(ex.ToString());
                
                // Any failure posts the Id 0 marker, so Update disconnects this server on its own
                // thread and raises the status event.
                QProtoMessage proto = QProtoMessage.Create();
                proto.Id = 0;
                proto.Usedfor = (int)QProtoMessageUsedfor.NONE;
                _listReceiving[LOGIN].Enqueue(proto);
            }
            finally
            {
                // Runs on every exit: it resets the flag for the next connection, drops the writer
                // and encoder, and releases the client.
                _sendClosing[LOGIN] = false;
                _tcpWriter[LOGIN] = null;
                _encoder[LOGIN] = null;
                ReleaseTcpClient(LOGIN);
                QDebug.Log("============Thread SendLoginMessage Exit=================");
            }
        }
        
        /// <summary>
        /// Send loop of the game connection, the same as the login one except that Nagle's
        /// algorithm is switched per message.
        /// </summary>
        void SendLogicMessage()
		{
			try
			{
				while (!_sendClosing[GAME] && IsConnected(_tcpClient[GAME]))
				{
					QProtoMessage proto = _listSending[GAME].GetItem();
					if (proto != null)
					{
					    // MSG_CREATE_PLAYER goes out with NoDelay false; every other message goes
					    // out with NoDelay true.
					    int msgId = proto.Id;
						//TCP_NODELAY = true，表示不开启Nagle算法，不管包大小，直接发；
						//TCP_NODELAY = false，开启Nagle算法，避免大量小包truncated包的出现；TCP/IP默认的设置为 false
						if (msgId == (Int32)ProtoBuf.MsgIdEnum.MSG_CREATE_PLAYER)
						    _tcpClient[GAME].NoDelay = false;
						else
						    _tcpClient[GAME].NoDelay = true;

						_encoder[GAME].Encode(_tcpWriter[GAME], proto);
						_tcpWriter[GAME].Flush();

						if((proto.Usedfor & (int) QProtoMessageUsedfor.PROTO) != 0)
							if(QDebug.IsOutputCategory(DEBUG_CATEGORY.COMMON))
								PrintSendMsg(proto);

						proto.Dispose();
					}
				}
			}
		    catch (Exception ex)
		    {
                QDebug.Log(ex.ToString());

                QProtoMessage proto = QProtoMessage.Create();
                proto.Id = 0;
                proto.Usedfor = (int)QProtoMessageUsedfor.NONE;
                _listReceiving[GAME].Enqueue(proto);
		    }
		    finally
		    {
		        _sendClosing[GAME] = false;
		        _tcpWriter[GAME] = null;
		        _encoder[GAME] = null;
		        ReleaseTcpClient(GAME);
		        QDebug.Log("============Thread SendLogicMessage Exit=================");
		    }
		}

        /// <summary>
        /// Send loop of the chat connection, with the same shape as the login one.
        /// </summary>
        void SendChatMessage()
        {
            try
            {
                while (!_sendClosing[CHAT] && IsConnected(_tcpClient[CHAT]))
                {
                    QProtoMessage proto = _listSending[CHAT].GetItem();
                    if (proto != null)
                    {
                        _encoder[CHAT].Encode(_tcpWriter[CHAT], proto);
                        _tcpWriter[CHAT].Flush();
                        if ((proto.Usedfor & (int)QProtoMessageUsedfor.PROTO) != 0)
                        if (QDebug.IsOutputCategory(DEBUG_CATEGORY.COMMON))
                            PrintSendMsg(proto);
                        proto.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                QDebug.Log(ex.ToString());
                
                QProtoMessage proto = QProtoMessage.Create();
                proto.Id = 0;
                proto.Usedfor = (int)QProtoMessageUsedfor.NONE;
                _listReceiving[CHAT].Enqueue(proto);
            }
            finally
            {
                _sendClosing[CHAT] = false;
                _tcpWriter[CHAT] = null;
                _encoder[CHAT] = null;
                ReleaseTcpClient(CHAT);
                QDebug.Log("============Thread SendChatMessage Exit=================");
            }
        }
        #endregion

        #region receive threads
        /// <summary>
        /// Receive loop of the login connection. It decodes only when bytes are available and
        /// otherwise sleeps 10 ms, so while idle it rechecks the stop flag and the connection about
        /// every 10 ms.
        /// </summary>
        void ReceiveLoginMessage()
        {
            try
            {
                while (!_receiveClosing[LOGIN] && IsConnected(_tcpClient[LOGIN]))
                {
                    if (_tcpClient[LOGIN].Available > 0)
                    {
                        // A null result is dropped and the loop reads again.
                        QProtoMessage proto = _decoder[LOGIN].Decode(_tcpReader[LOGIN]);
                        if (proto == null)
                            continue;
                        _listReceiving[LOGIN].Enqueue(proto);
                        if((proto.Usedfor & (int)QProtoMessageUsedfor.PROTO) != 0)
                            if (QDebug.IsOutputCategory(DEBUG_CATEGORY.COMMON))
                                PrintReceivingMsg(proto);
                    }
                    else
                    {
                        Thread.Sleep(10);
                    }
                }
            }
            catch (Exception ex)
            {
                QDebug.Log(ex.ToString());

                QProtoMessage proto = QProtoMessage.Create();
                proto.Id = 0;
                proto.Usedfor = (int)QProtoMessageUsedfor.NONE;
                _listReceiving[LOGIN].Enqueue(proto);
            }
            finally
            {
                // Unlike the send loop, this finally block leaves the client alone: it only resets
                // the flag and drops the reader and decoder.
                _receiveClosing[LOGIN] = false;
                _tcpReader[LOGIN] = null;
                _decoder[LOGIN] = null;
                QDebug.Log("============Thread ReceiveLoginMessage Exit=================");
            }
        }
        
        /// <summary>
        /// Receive loop of the game connection, the same as the login one.
        /// </summary>
        void ReceiveLogicMessage()
		{
			try
			{
				while (!_receiveClosing[GAME] && IsConnected(_tcpClient[GAME]))
				{
					if (_tcpClient[GAME].Available > 0)
					{
						QProtoMessage proto = _decoder[GAME].Decode(_tcpReader[GAME]);
						if (proto == null)
							continue;
						_listReceiving[GAME].Enqueue(proto);
						if((proto.Usedfor & (int) QProtoMessageUsedfor.PROTO) != 0)
							if(QDebug.IsOutputCategory(DEBUG_CATEGORY.COMMON))
								PrintReceivingMsg(proto);
					}
					else
					{
						Thread.Sleep(10);
					}
				}
			}
		    catch (Exception ex)
		    {
                QDebug.Log(ex.ToString());

                QProtoMessage proto = QProtoMessage.Create();
                proto.Id = 0;
                proto.Usedfor = (int)QProtoMessageUsedfor.NONE;
                _listReceiving[GAME].Enqueue(proto);
		    }
		    finally
		    {
		        _receiveClosing[GAME] = false;
		        _tcpReader[GAME] = null;
		        _decoder[GAME] = null;
		        QDebug.Log("============Thread ReceiveLogicMessage Exit=================");
		    }
		}
        
        /// <summary>
        /// Receive loop of the chat connection, the same as the login one.
        /// </summary>
        void ReceiveChatMessage()
		{
			try
			{
				while (!_receiveClosing[CHAT] && IsConnected(_tcpClient[CHAT]))
				{
					if (_tcpClient[CHAT].Available > 0)
					{
						QProtoMessage proto = _decoder[CHAT].Decode(_tcpReader[CHAT]);
						if (proto == null)
							continue;
						_listReceiving[CHAT].Enqueue(proto);
						if((proto.Usedfor & (int)QProtoMessageUsedfor.PROTO) != 0)
							if(QDebug.IsOutputCategory(DEBUG_CATEGORY.COMMON))
								PrintReceivingMsg(proto);
					}
					else
					{
						Thread.Sleep(10);
					}
				}
			}
		    catch (Exception ex)
		    {
                QDebug.Log(ex.ToString());

                QProtoMessage proto = QProtoMessage.Create();
                proto.Id = 0;
                proto.Usedfor = (int)QProtoMessageUsedfor.NONE;
                _listReceiving[CHAT].Enqueue(proto);
		    }
		    finally
		    {
		        _receiveClosing[CHAT] = false;
		        _tcpReader[CHAT] = null;
		        _decoder[CHAT] = null;
		        QDebug.Log("============Thread ReceiveChatMessage Exit=================");
		    }
		}
		#endregion

        /// <summary>
        /// Closes the client only when it still reports connected, then clears the slot either way;
        /// the send threads and DisconnectServer both call it.
        /// </summary>
        void ReleaseTcpClient(int type)
        {
            TcpClient client = _tcpClient[type];
            if (IsConnected(client))
                client.Close();
            _tcpClient[type] = null;
        }
        #endregion

        #region GM
        /// <summary>
        /// Starts holding received messages with this id; another call for the same id keeps the
        /// existing hold list.
        /// </summary>
        public void BeginBlockMsg(int msgId)
        {
            if (!_listBlockedMsg.ContainsKey(msgId))
            {
                _listBlockedMsg.Add(msgId, new List<QProtoMessage>());
            }
        }

        /// <summary>
        /// Replays the held messages into the game incoming queue in arrival order, whichever
        /// server they came from, then stops holding the id. They are routed on the next Update,
        /// after the id is removed, so they are not held again.
        /// </summary>
        public void EndBlockMsg(int msgId)
        {
            List<QProtoMessage> list;
            if (_listBlockedMsg.TryGetValue(msgId, out list))
            {
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; ++i)
                    {
                        _listReceiving[GAME].Enqueue(list[i]);
                    }
                }

                _listBlockedMsg.Remove(msgId);
            }
        }
        #endregion

        #region protocol filter
        /// <summary>
        /// A later call for the same id replaces the earlier type.
        /// </summary>
        public void RegisterMsgParser(int msgId, Type response)
		{
			_msgTypeDict[msgId] = response;
		}

		void UnRegisterAllMsgParser()
		{
			_msgTypeDict.Clear();
		}

		#endregion
        
        #region command process
        /// <summary>
        /// Handles the push for a login from elsewhere by returning to the login scene with a
        /// localized notice.
        /// </summary>
        void ForceOfflinePush_Handler(QProtoMessage msg)
		{
			gameMgr.ForceToLoginScene(QLanguage.GetLangCustom("Connect_ForceOffline"), null);
		}

		// 心跳的返回
		private void HeartBeatResponse_Handler(QProtoMessage msg)
		{
			// Casts to HeartBeatResponse, so a message with another payload type throws here. A
			// positive server time resets the global server clock, and the stored receive time
			// arms the 15 second timeout in Update.
			ProtoBuf.HeartBeatResponse revMsg = (ProtoBuf.HeartBeatResponse)msg.Msg;

			// 更新服务器当前时间
			if (revMsg.now_time > 0)
			{
				QYGlobalData.Instance.ResetServerTime(revMsg.now_time);
			}

			// 更新最近一次心跳响应时间
            lastRevHeartBeatTime = Time.unscaledTime;
			QEventCenter.Instance.SendEvent(QEventType.ECM_HeartBeat);
		}
        #endregion

        #region 变量成员
		public bool ForbidSendMsg = false;//为true时，后续的请求都会被禁止发送

		#region 协议发送计划
	    /// <summary>
	    /// Time.unscaledTime of the last heartbeat queued by Update.
	    /// </summary>
	    private float lastSendHeartBeatTime;
        /// <summary>
        /// Time of the last heartbeat reply. It is 0 before any reply and -1 after a timeout or any
        /// assignment to IsInReconnecting; both values disable the timeout check.
        /// </summary>
        private float lastRevHeartBeatTime;
        #region 模块功能

        #region 协议发送队列


        // 如果同一协议的发送间隔小于5s,那么就不进行发送。
        bool CheckHasSameMsgInSendQueue(int msgId, bool isSend)
        {
            // Returns true when a send should be dropped. On send it records or refreshes the id's
            // timestamp; on receive it removes the id so the next send goes out at once. Example:
            // sent at 100.0, a retry at 103.0 is 3 < 5 and dropped, while one at 106.0 is sent and
            // the stamp becomes 106.0.
            bool skipThead = false;
            bool needCheck = true;
            float nowTime = Time.unscaledTime;
            // Ids listed here skip the timestamp logic in both directions, so the repeat check
            // never drops them.
            switch (msgId)
            {
                // 这几个协议是特意需要进行连续分片请求的，不受拦截
                case 5932:
                case 5934:
                case 5913:
                case 5914:
                case 1719:
                case 1936:
                case 2326:
                case 3073:
                case 4415:
                case 5516:
                case 5616:
                // 这些是开关活动返回协议时刷新界面的协议，如果被拦截了那就出bug了
                case 5940:
                case 6014:

                needCheck = false;
                    break;
            }

            // 虚拟对战模式下，收到这些协议的返回时通知结果
            if (!isSend && QGameModeManager.Instance.gameMode == QGameMode.VIRTUAL_BATTLE_MODE)
            {
                // In virtual battle mode, receiving any of these ids raises ECM_JadeResult,
                // whether or not the id is exempt above.
                switch (msgId)
                {
                    case 3032: //QJADE_BUY_POINT
                    case 3034: //QJADE_BUY_TIMES
                    case 3035: //QJADE_CHANGE_OPPONENT
                    case 3039: //QJADE_CHANGE_FORMATION
                    case 3049: //QJADE_YUN_XUE_CAI_START
                    case 3052: //QJADE_YUN_XUE_CAI_LEAVE
                    case 3025: //QJADE_BUY_COIN
                    case 3044: //QJADE_QIU_SHI_START
                    case 3055: //QJADE_BUY_BUFF
                    case 3059: //QJADE_BUY_RANK
                    case 3063: //QJADE_REFRESH_OPPONENT
                        QEventCenter.Instance.SendEvent(QEventType.ECM_JadeResult, true);
                        break;
                }
            }

            if (needCheck)
            {
                if (isSend)
                {
                    float time;
                    if (CachedSendMsgDic.TryGetValue(msgId, out time))
                    {
                        // A dropped send keeps the old stamp, so the five seconds count from the
                        // last send that went out.
                        if (nowTime - time < MSG_TIMEOUT)
                        {
                            skipThead = true;
                        }
                        else
                        {
                            CachedSendMsgDic[msgId] = Time.unscaledTime;
                        }
                    }
                    else
                    {
                        CachedSendMsgDic.Add(msgId, Time.unscaledTime);
                    }
                }
                else
                {
                    if (CachedSendMsgDic.ContainsKey(msgId))
                    {
                        CachedSendMsgDic.Remove(msgId);
                    }
                }
            }

            return skipThead;
        }

	    /// <summary>
	    /// Clears one id so that its next send is not dropped by the repeat check.
	    /// </summary>
	    public void RemoveMsgFromCachedSendMsgDic(int msgId)
	    {
	        if (CachedSendMsgDic.ContainsKey(msgId))
	        {
                CachedSendMsgDic.Remove(msgId);
	        }
	    }
        #endregion
        #endregion
        #endregion
        #endregion

        #region private function
        /// <summary>
        /// Returns the host with &amp;&amp;ipv4 appended; GetIPType splits on &amp;&amp; and
        /// changes nothing unless the second part equals ipv6.
        /// </summary>
        static string GetIPv6(string mHost, string mPort)
        {
            return mHost + "&&ipv4"; 
        }

	    /// <summary>
	    /// Defaults to IPv4 and the given host. For a host h, GetIPv6 returns h&amp;&amp;ipv4, so
	    /// the second part is ipv4 and the defaults stand. Exceptions are logged and leave the
	    /// defaults.
	    /// </summary>
	    private void GetIPType(String serverIp, String serverPorts,out string newServerIp, out AddressFamily mIPType)
        {
            mIPType = AddressFamily.InterNetwork;
	        newServerIp = serverIp;
            try
            {
                var ipAndType = GetIPv6(serverIp, serverPorts);
                if (!String.IsNullOrEmpty(ipAndType))
                {
                    String[] ss = System.Text.RegularExpressions.Regex.Split(ipAndType, "&&");
                    if (ss.Length >= 2)
                    {
                        String stype = ss[1];
                        if (stype == "ipv6")
                        {
                            newServerIp = ss[0];
                            mIPType = AddressFamily.InterNetworkV6;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                QDebug.Log("GetIPv6 error:" + e);
            }
        }

        #endregion

        #endregion
	}
}
