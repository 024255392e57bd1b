/*
 * Runs the client side of account login, server selection, role management and entry into the
 * game, and exposes it to Lua through one lazily created singleton. Requests go out through
 * QMessageService, and registered handlers take the server's pushes and responses. A successful
 * account-server push stores the account id and identifying code, which RequestLoginGs then sends.
 * A successful enter-game response asks for player data, and the finish-load push ends in
 * EnterGame, which sets the IN_GAME state. The LoginGs and EnterGame handlers branch on
 * QGameManager's game state, so the same responses drive both first login and reconnects.
 * Credentials, the selected server and the server tab persist through QYSerializeData, and server
 * entries come from a cached serverList JSON file.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LuaInterface;

namespace MELVERIX
{
	[ExportToLua]
	public class QLoginData : QBaseData
	{
		/// <summary>
		/// Created on first call to GetProfileLogicInstance; Cleanup cleans it up and clears it, so
		/// the next call builds a new one.
		/// </summary>
		private QChangeProfileLogic _profileInstance;

		public bool HasOpenedGame;
		/// <summary>
		/// Set by the first ReadLocalData call, so later calls on the same instance return without
		/// rereading saved values.
		/// </summary>
		public bool HasReadLocalData;

		private string cachedUserName;
		private string cachedPwd;
		private string cachedUserId;
		private string cachedUserSign;

		/// <summary>
		/// 平台账户
		/// </summary>
		[ExportToLua]
		public int accountId;

		/// <summary>
		/// 游戏角色
		/// </summary>
		[ExportToLua]
		public int playerId;
	
		/// <summary>
		/// 验证码
		/// </summary>
		[ExportToLua]
		public string identifyingCode;

		/// <summary>
		/// 平台帐号登录后返回的用户标识
		/// </summary>
		[ExportToLua]
		public string Token;

        /// <summary>
        /// 用于限定用户切换账号后，仍然使用旧账号登录
        /// </summary>
        private string currentCachedUserId;

		/// <summary>
		/// Filled with the new player id when a create-role response succeeds.
		/// </summary>
		public int SelectedRoleId;

		[ExportToLua]
		public int GameId = 9;

		/// <summary>
		/// 是否是游客 0:非游客 1:游客 
		/// </summary>
		[ExportToLua]
		public string IsTourist = "0"; 

        /// <summary>
        /// -1 or 0 means no tab was picked this session. A value above 0 overrides the saved
        /// "server_tab_id" in GetServerListItem, and WriteLocalData persists it and then resets it
        /// to -1.
        /// </summary>
        [ExportToLua]
        public int mGroup = -1;

		/// <summary>
		/// Lazily created on first access to Instance. Destroy sets it back to null, so a later
		/// access builds a fresh object.
		/// </summary>
		private static QLoginData instance = null;
		[ExportToLua]
		public static QLoginData Instance
		{
			get
			{
				return instance ?? (instance = new QLoginData());
			}
		}

		public QChangeProfileLogic GetProfileLogicInstance()
		{
			return _profileInstance ?? (_profileInstance = new QChangeProfileLogic());
		}
		
		[ExportToLua]
		public ServerListItem SelectedServer { get; set; }

		/// <summary>
		/// The shape FastJson reads the cached serverList file into: one area with its group number
		/// and that group's server entries.
		/// </summary>
		private class ServerInfo
		{
			public string areaname;
            public int group;
			public ServerListItem[] serverinfo;
		}

		/// <summary>
		/// One server entry. The Connect* methods take the login, game and chat addresses and ports
		/// from the entry held in SelectedServer.
		/// </summary>
		public class ServerListItem
		{
			public int id;
			public string name;
			public string name1;
			public int state;
			public string openTime;
			public string loginServerIp;					
			public int loginServerPort;					
			public string gameServerIp;					
			public int gameServerPort;					
			public string chatServerIp;					
			public int chatServerPort;					
			public int rechargePort;
			public int imagePort;
			public string areaName;
            public int group;
		};

		public enum ServerState
		{
			WillOpen = 0,
			New = 1,
			Hot = 2,
			Recommend = 3,
			Maintenance = 4,
			Fluency = 5,
		}

		protected override void DoInit()
		{
		}

		/// <summary>
		/// Releases only the profile logic. Login fields, cached credentials and the server
		/// selection are left as they are.
		/// </summary>
		public override void Cleanup()
		{
			if (_profileInstance != null)
			{
				_profileInstance.Cleanup();
			}

			_profileInstance = null;
		}

		/// <summary>
		/// Handlers are unregistered before the reference is dropped. UnregisterMsgHandler builds
		/// new delegates from the same methods on the same instance, and C# delegate equality
		/// compares target and method, so those delegates match the registered ones.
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
        /// Each registration here has a matching call in UnregisterMsgHandler. A message added here
        /// must be added there too, or Destroy leaves the old instance subscribed.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_LOGIN_UPDATE_QUEUE_WAIT_NUM, new QMessageService.Message_Handler(PushLoginUpdateQueueWaitNum_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_LOGIN_LS_RESULT, new QMessageService.Message_Handler(PushLoginLsResult_Handler));

            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_LOGIN_GS, new QMessageService.Message_Handler(LoginGsResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_RANDOM_NAME, new QMessageService.Message_Handler(GetRandomNameResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CREATE_PLAYER, new QMessageService.Message_Handler(CreateRoleResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_PLAYER_LIST, new QMessageService.Message_Handler(GetRoleListResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_ENTER_GAME, new QMessageService.Message_Handler(EnterGameResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_DELETE_PLAYER, new QMessageService.Message_Handler(DeleteRoleResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CANCEL_DELETE_PLAYER, new QMessageService.Message_Handler(CancelDeleteRoleResponse_Handler));

            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_FINISH_LOAD_PLAYER, new QMessageService.Message_Handler(GetPlayerDataFinished_Handler));

            // This event arrives as the delayed timer event that EnterGame sends when the virtual
            // battle UI still has to be opened.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_VIRTUAL_BATTLE_OPEN_UI, new QEventCenter.Event_Handler(VirtualBattleOpenUI_Handler));
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_LOGIN_UPDATE_QUEUE_WAIT_NUM, new QMessageService.Message_Handler(PushLoginUpdateQueueWaitNum_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_LOGIN_LS_RESULT, new QMessageService.Message_Handler(PushLoginLsResult_Handler));

            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_LOGIN_GS, new QMessageService.Message_Handler(LoginGsResponse_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_RANDOM_NAME, new QMessageService.Message_Handler(GetRandomNameResponse_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CREATE_PLAYER, new QMessageService.Message_Handler(CreateRoleResponse_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_PLAYER_LIST, new QMessageService.Message_Handler(GetRoleListResponse_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_ENTER_GAME, new QMessageService.Message_Handler(EnterGameResponse_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_DELETE_PLAYER, new QMessageService.Message_Handler(DeleteRoleResponse_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CANCEL_DELETE_PLAYER, new QMessageService.Message_Handler(CancelDeleteRoleResponse_Handler));

            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_FINISH_LOAD_PLAYER, new QMessageService.Message_Handler(GetPlayerDataFinished_Handler));

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_VIRTUAL_BATTLE_OPEN_UI, new QEventCenter.Event_Handler(VirtualBattleOpenUI_Handler));
        }

		/// <summary>
		/// The setter raises an event so listeners can refresh. ReadLocalData therefore fires it
		/// while loading saved values.
		/// </summary>
		public string CachedUserName
		{
			get { return cachedUserName; }
			set
			{
				cachedUserName = value;
				QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_UPDATE_USER_NAME);
			}
		}

		public string CachedPwd
		{
			get { return cachedPwd; }
			set
			{
				cachedPwd = value;
				QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_UPDATE_PWD);
			}
		}

		public string CacheUserId
		{
			get { return cachedUserId; }
			set
			{
				cachedUserId = value;
				QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_UPDATE_USERID);
			}
		}

		/// <summary>
		/// Unlike the other cached values, setting the sign raises no event.
		/// </summary>
		public string CacheUserSign
		{
			get { return cachedUserSign; }
			set
			{
				cachedUserSign = value;
			}
		}

		/// <summary>
		/// 请求验证账户
		/// </summary>
		[ExportToLua]
		public void RequestLoginLs()
		{
			// The login block depends on the platform type. Windows sends the cached user name
			// with a fixed password string. The SDK platform sends the token, user id, sign and
			// user name. Any other platform value sends a request with neither block and no
			// platform type set.
			LoginLsRequest req = new LoginLsRequest();
			switch (GameConfig.platformType)
			{
				case LoginPlatformType.LOGIN_WINDOWS:
					req.win_login_info = new WinLoginDto()
					{
						account_name = CachedUserName,
						password = "1"
					};
					req.login_platform_type = LoginPlatformType.LOGIN_WINDOWS;
					break;
				case LoginPlatformType.LOGIN_SDK_LANMETIA:
					req.third_platform_login_info = new ThirdPlatformLoginDto()
					{
						token = Token,
						usedId = CacheUserId,
						sign = CacheUserSign,
                        account_name = cachedUserName
					};
					req.login_platform_type = LoginPlatformType.LOGIN_SDK_LANMETIA;
					break;
			}

			// Device info is filled from Unity's SystemInfo, and the device type is ANDROID
			// whatever the platform.
			req.device_info = new DeviceInfoDto()
			{
				operating_system = SystemInfo.operatingSystem,
				device_unique_identifier = SystemInfo.deviceUniqueIdentifier,
				device_name = SystemInfo.deviceName,
				device_type = DeviceInfoDto.DeviceType.ANDROID
			};

			// Unlike the later requests, which use SendLogicMsg, this one goes out through
			// SendLoginMsg.
			QMessageService.Instance.SendLoginMsg((int)MsgIdEnum.MSG_LOGIN_LS, req);

		}

		/// <summary>
		/// The account server pushes this result, which may come straight away or after a wait in
		/// the login queue.
		/// </summary>
		private void PushLoginLsResult_Handler(QProtoMessage msg)
		{
			LoginLsResultPush res = (LoginLsResultPush)msg.Msg;
			switch (res.result)
			{
				// The user id is snapshotted for IsValidUserId. The stored account id and
				// identifying code feed RequestLoginGs. ConnectGameServer reads SelectedServer, so
				// a server must already be selected. The queue UI is removed in case a WAIT_QUEUE
				// result opened it earlier.
				case LoginLsResultPush.Result.OK:
                    // 确认帐户服登录验证可能异步通知的情况
					currentCachedUserId = cachedUserId;
					accountId = res.account_id;
					identifyingCode = res.identifying_code;

					ConnectGameServer();
                    QUIManager.Instance.RemoveUIByName("UI_LoginLineup");

					break;
				case LoginLsResultPush.Result.ERROR_ACCOUNT_OR_PWD:
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Login_Failed_UserOrPwdError"),3,1);
					break;
				case LoginLsResultPush.Result.LOCKED:
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Login_Failed_UserIsFreeze"),3,1);
					break;
				// Opens the queue UI and sends the first position. Later
				// PUSH_LOGIN_UPDATE_QUEUE_WAIT_NUM pushes update it until an OK result removes it.
				case LoginLsResultPush.Result.WAIT_QUEUE:
                    QUIManager.Instance.CreateUI("UI_LoginLineup");
                    UpdateQueueWaitNum(res.total_num_in_queue, res.my_pos_in_queue);
					
					break;                
			}
		}

        private void PushLoginUpdateQueueWaitNum_Handler(QProtoMessage msg)
		{
			LoginUpdateQueueWaitNumPush res = (LoginUpdateQueueWaitNumPush)msg.Msg;
            UpdateQueueWaitNum(res.total_num_in_queue, res.my_pos_in_queue);
		}

        /// <summary>
        /// Packs the two numbers under the keys listeners read. For example, total 120 and position
        /// 37 become {"total_num":120, "my_pos":37}.
        /// </summary>
        void UpdateQueueWaitNum(int total_num, int my_pos)
        {
            Dictionary<string, int> dic = new Dictionary<string, int> { { "total_num", total_num }, { "my_pos", my_pos } };
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_UPDATE_LINEUP, dic);
        }

        /// <summary>
        /// True only when a cached id exists and equals the id snapshotted at the last OK account
        /// push. It is false before any OK push, because the snapshot is still null, and false
        /// after CacheUserId is set to a different account.
        /// </summary>
        public bool IsValidUserId()
        {
            return this.cachedUserId != null && this.cachedUserId.Equals(currentCachedUserId);
        }

		/// <summary>
		/// 请求验证游戏服
		/// </summary>
		[ExportToLua]
		public void RequestLoginGs()
		{
			// Uses the account id and identifying code stored by the OK account push. Called
			// before that push, it sends 0 and null.
			LoginGsRequest req = new LoginGsRequest()
			{
			    account_id = accountId,
                identifying_code = identifyingCode
            };

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_LOGIN_GS, req);
		}

		private void LoginGsResponse_Handler(QProtoMessage msg)
		{
			LoginGsResponse res = (LoginGsResponse)msg.Msg;
			
			// States other than IN_LOGIN and IN_GAME ignore the response. While logging in,
			// success requests the role list and failures do nothing. In game, success re-sends
			// enter-game for the current player, and any failure or a reconnect timeout forces a
			// return to the login scene.
			switch (QGameManager.Instance.GameState)
			{
				//在登录界面时，重连游戏服验证结果返回
				case QGameState.IN_LOGIN:
					switch (res.result)
					{
						case LoginGsResponse.Result.OK:
							RequestGetRoleList();
							break;
						case LoginGsResponse.Result.NOT_LOGIN:
						case LoginGsResponse.Result.ERROR_CODE:
							break;
					}
					break;

				//在战斗界面时，重连游戏服验证结果返回
				case QGameState.IN_GAME:
					switch (res.result)
					{
						case LoginGsResponse.Result.OK:
							//重发enterGame协议
							RequestEnterGame(QYPlayerInfoData.Instance.PlayerId);
							break;
						case LoginGsResponse.Result.NOT_LOGIN:
						case LoginGsResponse.Result.ERROR_CODE:
						case LoginGsResponse.Result.RECONNECT_TIME_OUT:
							QGameManager.Instance.ForceToLoginScene(null, null);
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Finds a server in three steps. It picks the first area whose group equals mGroup, or the
		/// saved tab (default 0) when mGroup is not above 0. It then looks in that area for
		/// serverId. If that fails, it returns the first server, in file order across all areas,
		/// whose open time has passed. For example, with mGroup -1, saved tab 2 and serverId 15
		/// missing from group 2, the result can come from another group. It returns null when the
		/// file is absent, fails to parse into an array, or nothing matches.
		/// </summary>
		public ServerListItem GetServerListItem(int serverId)
		{
		    var saveGroup = mGroup > 0 ? mGroup : QYSerializeData.GetInt("server_tab_id", 0);

			ServerListItem[] subList = null;
		    ServerInfo[] serverlists = null;
		    if (File.Exists(QResourceManager.PersistentPath + "serverList"))
		    {
		        // The whole file is read into one string and closed before deserializing.
		        StreamReader sr = File.OpenText(QResourceManager.PersistentPath + "serverList");
		        var jsonStr = sr.ReadToEnd();
		        sr.Close();
		        serverlists = FastJson.Deserialize<ServerInfo[]>(jsonStr);
		    }
		    if (serverlists != null)
		    {
		        for (int i = 0; i < serverlists.Length; ++i)
		        {
		            if (saveGroup == serverlists[i].group)
		            {
		                subList = serverlists[i].serverinfo; 
		                break;
		            }
		        }

		        if (subList != null)
		        {
		            for (int i = 0; i < subList.Length; ++i)
		            {
		                if (subList[i].id == serverId)
		                {
		                    return subList[i];
		                }
		            }
		        }
                
		        for (var index = 0; index < serverlists.Length; index++)
		        {
		            ServerListItem[] serverRoundList = serverlists[index].serverinfo;
		            for (int j = 0; j < serverRoundList.Length; ++j)
		            {
		                if (IsInOpenTime(serverRoundList[j].openTime))
		                {
		                    return serverRoundList[j];
		                }
		            }
		        }
		    }
			return null;
		}

		/// <summary>
		/// Parses with Convert.ToDateTime under the current culture. A null string gives
		/// DateTime.MinValue and so counts as open, and text that cannot be parsed throws
		/// FormatException. The comparison is strict, so a server whose open time equals the
		/// current time is not yet open.
		/// </summary>
		private bool IsInOpenTime(string openTimeStr)
		{
			DateTime openTime = System.Convert.ToDateTime(openTimeStr);
			return DateTime.Compare(QResourceManager.Instance.currentTime, openTime) > 0;
		}

		/// <summary>
		/// Runs once per instance. It restores credentials through the property setters, which
		/// raise their events, and resolves the saved server id (default 0) through
		/// GetServerListItem, which may fall back to another server or return null.
		/// </summary>
		public void ReadLocalData()
		{
			if (HasReadLocalData)
				return;
			HasReadLocalData = true;
			CachedUserName = QYSerializeData.GetString("user_name", null);
			CachedPwd = QYSerializeData.GetString("pwd", null);
			CacheUserId = QYSerializeData.GetString("userid", null);
			int serLastId = QYSerializeData.GetInt ("server_name", 0);
			SelectedServer = GetServerListItem (serLastId);
		}

		/// <summary>
		/// The server id is written only when a server is selected. The tab is written only when
		/// one was picked this session, and mGroup is then reset so later lookups use the saved
		/// tab. SaveData commits all values in one step.
		/// </summary>
		public void WriteLocalData()
		{
			QYSerializeData.SetString("user_name", CachedUserName);
			QYSerializeData.SetString("pwd", CachedPwd);
			QYSerializeData.SetString("userid", CacheUserId);

			if (SelectedServer != null)
			{
				QYSerializeData.SetInt("server_name", SelectedServer.id);
			}

            if (mGroup > 0)
            {
                QYSerializeData.SetInt("server_tab_id", mGroup);
                mGroup = -1;
            }

			QYSerializeData.SaveData();
		}

		/// <summary>
		/// Does nothing when no server is selected.
		/// </summary>
		[ExportToLua]
		public void ConnectLoginServer()
		{
			if (SelectedServer != null)
			{
				QMessageService.Instance.ConnectServer(0, SelectedServer.loginServerIp, SelectedServer.loginServerPort);
			}
		}

		/// <summary>
		/// Called from the OK account push, and it needs SelectedServer to be set.
		/// </summary>
		private void ConnectGameServer()
		{
			QMessageService.Instance.ConnectServer(1, SelectedServer.gameServerIp, SelectedServer.gameServerPort);
		}

		/// <summary>
		/// Called after every successful enter-game response, whether on first entry or a
		/// reconnect.
		/// </summary>
		private void ConnectChatServer()
		{
			QMessageService.Instance.ConnectServer(2, SelectedServer.chatServerIp, SelectedServer.chatServerPort);
		}

		private string _randName = null;

		/// <summary>
		/// Set only by the random-name response. The setter broadcasts the name to listeners.
		/// </summary>
		public string RandName
		{
			get { return _randName; }

			private set
			{
				_randName = value;
				QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_GET_RAND_NAME, _randName);
			}
		}

		private List<PlayerInfo> _roleList;

		/// <summary>
		/// Set only by the role-list response. The setter broadcasts the list to listeners.
		/// </summary>
		public List<PlayerInfo> RoleList
		{
			get { return _roleList; }   
			private set
			{
				_roleList = value;
				QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_GET_ROLE_LIST, _roleList);
			}
		}

		public void RequestGetRandomName(bool male)
		{
			GetRandomNameRequest req = new GetRandomNameRequest()
			{
				male = male,
			};

			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_RANDOM_NAME, req);
		}

		private void GetRandomNameResponse_Handler(QProtoMessage msg)
		{
			GetRandomNameResponse res = (GetRandomNameResponse)msg.Msg;
			RandName = res.name;
		}

		/// <summary>
		/// The name and profession are kept from the create request because the response handler
		/// needs them. A second request sent before the first response overwrites them.
		/// </summary>
		private string mRole_Name;
		private int newRoleProfessionId;

		public void RequestCreateRole(string role_name, int profession_id)
		{
			newRoleProfessionId = profession_id;
			mRole_Name = role_name;
			CreatePlayerRequest req = new CreatePlayerRequest()
			{
				player_name = role_name,
				profession_id = profession_id
			};

			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CREATE_PLAYER, req);
		}

		public void RequestDeleteRole(int playerID)
		{
			DeletePlayerRequest req = new DeletePlayerRequest()
			{
				player_id = playerID
			};

			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_DELETE_PLAYER, req);
		}

		public void RequestCancelDeleteRole(int playerID)
		{
			CancelDeletePlayerRequest req = new CancelDeletePlayerRequest()
			{
				player_id = playerID
			};

			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CANCEL_DELETE_PLAYER, req);
		}

		/// <summary>
		/// On success, the new id is stored and the SDK is told about the role. If misc config
		/// 980001 exists and its Para1 parses to 0, the first combat starts with the remembered
		/// profession and name; otherwise the success event is sent. Para1 that is not numeric
		/// makes int.Parse throw. On failure, the result code is sent to listeners.
		/// </summary>
		private void CreateRoleResponse_Handler(QProtoMessage msg)
		{
			CreatePlayerResponse res = (CreatePlayerResponse)msg.Msg;
			if (res.result == CreatePlayerResponse.Result.OK)
			{
				SelectedRoleId = res.player_id;
				SDKManager.Instance.DoCreateRole(mRole_Name);
				MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(980001);
				if (cfg != null && int.Parse(cfg.Para1) == 0)
				{
					QFirstCombat.StartCombat("FirstCombatNewRole", newRoleProfessionId, false, mRole_Name);
				}
				else
				{
					QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_CREATE_ROLE_SUCCESS);
				}

			}
			else
			{
				QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_CREATE_ROLE_FAILED, res.result);
			}

		}

		private void DeleteRoleResponse_Handler(QProtoMessage msg)
		{
			DeletePlayerResponse res = (DeletePlayerResponse)msg.Msg;
			QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_DELETE_ROLE, res);
		}

		private void CancelDeleteRoleResponse_Handler(QProtoMessage msg)
		{
			CancelDeletePlayerResponse res = (CancelDeletePlayerResponse)msg.Msg;
			QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_CANCEL_DELETE_ROLE, res);
		}

		/// <summary>
		/// 获取玩家角色信息
		/// </summary>
		public void RequestGetRoleList()
		{
			GetPlayerListRequest req = new GetPlayerListRequest();
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_PLAYER_LIST, req);
		}

		/// <summary>
		/// Stored in unscaled time, so Time.timeScale changes do not affect it.
		/// </summary>
		public float lastGetRoleListTime = 0.0f;

		private void GetRoleListResponse_Handler(QProtoMessage msg)
		{
			GetPlayerListResponse res = (GetPlayerListResponse)msg.Msg;
			// Records the version number from the response before the role list is broadcast.
			QResourceManager.Instance.svnVersion = res.version_num;
            lastGetRoleListTime = Time.unscaledTime;
			RoleList = res.player;
		}

		/// <summary>
		/// Returns -1 when RequestEnterGame has never saved a role.
		/// </summary>
		public int GetLastUsedRoleID()
		{
			return QYSerializeData.GetInt ("last_used_role_id", -1);
		}

		/// <summary>
		/// 进入游戏
		/// </summary>
		[ExportToLua]
		public void RequestEnterGame(int role_id)
		{
			// Records the role as the current player and last used role right after sending,
			// before the server has answered.
			EnterGameRequest req = new EnterGameRequest()
			{
				player_id = role_id
			};

			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_ENTER_GAME, req);

            //默认逻辑是正确的账号角色
			playerId = role_id;

			QYSerializeData.SetInt ("last_used_role_id", role_id);
			QYSerializeData.SaveData ();
		}

		/// <summary>
		/// Refreshes data after an in-game reconnect. Bag and pet lists are fetched only when
		/// player info exists and its level is 25 or lower. Tasks are fetched only while no
		/// first-combat instance is running.
		/// </summary>
		private void ReconnectGetInfo()
		{
			QGMSupportData.Instance.ClearData();
            if (QYPlayerInfoData.Instance.PlayerInfo != null && QYPlayerInfoData.Instance.PlayerInfo.public_info.level <= 25)
			{
				QYBagData.Instance.RequestGetBag();
				QYPetData.Instance.RequestGetPetList();
			}
			QTeamData.Instance.RequestGetMyTeam();
			QRealPVPData.Instance.RequestGetRealPvpState();
			QFallenWelfareData.Instance.RequestGetFallenWelfareState();
			QVipData.Instance.RequestGetVipInfo();
            QMapExploringData.Instance.RequestMapExplorationOfflineReward();
			if (QFirstCombat.CombatInstance == null)
			{
				QTaskDataNew.Instance.RequestGetTaskInfo();
			}
		}

		/// <summary>
		/// The reconnecting flag is cleared before the result is checked, so it is cleared on every
		/// response.
		/// </summary>
		private void EnterGameResponse_Handler(QProtoMessage msg)
		{
			QMessageService.Instance.IsInReconnecting = false;
			EnterGameResponse res = (EnterGameResponse)msg.Msg;

			if (res.result == EnterGameResponse.Result.OK)
			{
				// From the login or role-select state, the full player data is requested. In game,
				// which is the reconnect case, data is refreshed in place and the waiting UI is
				// removed. The chat server is connected after any OK result.
				switch (QGameManager.Instance.GameState)
				{
					//进入游戏界面：先请求加载玩家信息
					case QGameState.IN_LOGIN:
					case QGameState.IN_SELECT_ROLE:
                        QYGameDataManager.Instance.RequestPlayerData();
						break;

					//战斗界面：请求进入游戏成功，开始主动获取玩家数据，界面直接刷新
					case QGameState.IN_GAME:
						ReconnectGetInfo();
						QUIManager.Instance.RemoveWaitingUI();
                        QEventCenter.Instance.SendEvent(QEventType.HideUIForReconn);
						break;
				}

				ConnectChatServer();
			}
			else if (res.result == EnterGameResponse.Result.SERVER_NOT_OPEN)
		    {
		        string str = QLanguage.GetLang(LangConfig.MISC_DESC1, 530001);
		        DateTime openTime = QCommon.GetDateTimeByTimeStamp(res.open_time);
		        // Gives month-day hour:minute with each part zero-padded to two digits, and no
		        // year or seconds, which then replaces %1 in the language text.
		        string openTimeStr = string.Format("{0:D2}-{1:D2} {2:D2}:{3:D2}", openTime.Month, openTime.Day, openTime.Hour, openTime.Minute);
                str = str.Replace("%1", openTimeStr);

                var buttonTextList = new List<string>
                {
                    QLanguage.GetLangCustom("Common_OK")
                };
                // The popup's only button sends DisconnectForFatal. Result codes other than OK and
                // SERVER_NOT_OPEN get no handling here.
                var callbackList = new List<QCommonPopupUIController.Callback> { delegate() { QEventCenter.Instance.SendEvent(QEventType.DisconnectForFatal); } };
                QCommon.CreateCommonPopup(str, buttonTextList, callbackList);
			}
		}

		/// <summary>
		/// 响应协议的请求加载玩家数据
		/// </summary>
		public void RequestFinishLoadPlayer()
		{
			FinishLoadPlayerRequest req = new FinishLoadPlayerRequest();
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_FINISH_LOAD_PLAYER, req);
		}

		/// <summary>
		/// Sends requests only for features that the task system reports as unlocked, then daily
		/// tasks, reminders and title info. EnterGame runs after these requests and before the
		/// three countdown and count updates.
		/// </summary>
		private void GetPlayerDataFinished_Handler(QProtoMessage msg)
		{
			if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.SEVEN_DAYS))
			{
				QSevenGoalData.Instance.RequestSevenInfo();
			}
			
			if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.DAY_SIGN))
			{
		        QEveryDayData.Instance.RequestGetSignInInfo();
			}
			
			if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.ADVANCED_PVP))
			{
				QAdvancedPVPData.Instance.RequestGetAdvancedPvpInfo();
				QAdvancedPVPData.Instance.RequestGetAdvancedPvpWinners();
			}

			if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.RECHARGEBONUS))
			{
				QRechargeBonusData.Instance.RequestGetRechargeActivityInfo();
			}
			
			QDailyTaskData.Instance.RequestDailyTaskInfo();

            CheckAllRemind();
			
			QYPlayerInfoData.Instance.RequestGetSelfTitleInfo();

			EnterGame();

		    QYGlobalData.Instance.SetRefreshShowDiamondCutDown();
            QMapData.Instance.SetEndTransformationCountDown();
            QYPetData.Instance.UpdateProtectOpenedCount();
		}

        /// <summary>
        /// Recomputes reminder state across the feature data classes once the player's data is
        /// loaded.
        /// </summary>
        void CheckAllRemind()
        {
            QYEquipmentData.Instance.UpdateEquipmentRemind();
            QVipData.Instance.CheckFirstPurchaseRemind();
            QVipData.Instance.NewRemindState();
            QSkillData.Instance.CheckHasNewSkillRemind();
            QAchievementData.Instance.CheckHaveUnclaimReward();
            QActivityData.Instance.QueryAnyOpenedAlive();
		    QTotemData.Instance.CheckNewRemind();
		    QDailyTaskData.Instance.NewRemindState();
		    QShopData.Instance.NewRemindState();
		    QYPlayerInfoData.Instance.CheckRemindShare();
            QEveryDayData.Instance.NewRemind();
            QMailData.Instance.CheckHaveUnreadMails();
		    QBeastData.Instance.CheckNewBeastCanBeUnlocked();
            QTotemData.Instance.CheckNewRemind();
            QGuardianData.Instance.CheckRemind();
			QSignetData.instance.CheckReminderWhenEnterGame();
		}
		
		/// <summary>
		/// 返回角色列表
		/// </summary>
		public void RequestChangePlayerRole()
		{
			ChangePlayerRoleRequest req = new ChangePlayerRoleRequest();
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CHANGE_PLAYER_ROLE, req);
		}

		/// <summary>
		/// 正式进入游戏界面
		/// </summary>
		[ExportToLua]
		public void EnterGame()
		{
            // In team mode, the leader's location is requested instead of changing scene here.
            // Otherwise the target region is worked out in order. A player whose task id is at or
            // below the Lua constant TASK_BEGINNER (default 10) goes to the beginner map. Negative
            // ids and the boss map become 0, and city-ruins and guild-fight scenes become 0. Any
            // id from 400000 to 400999 collapses to 400; for example, 400123 / 1000 is 400.
            if (QGameModeManager.Instance.IsInTeamMode)
            {
                QTeamData.Instance.RequestGetTeamLeaderLocation();
            }
            else
            {
                int neededTaskId = LuaInterface.LuaScriptMgr.Instance.GetConst<int>("TASK_BEGINNER", 10);
                int regionId = QYPlayerInfoData.Instance.PlayerInfo.scene_id;
                if (QTaskDataNew.Instance.TaskId <= neededTaskId)
                    regionId = GameConfig.BeginnerMapId;

                regionId = regionId < 0 ? 0 : (regionId == GameConfig.BossMapId ? 0 : regionId);
                if (QYGlobalData.Instance.IsCityRuinsScene(regionId) || QYGlobalData.Instance.IsGuildFightScene(regionId))
                {
                    regionId = 0;
                }
                if (regionId / 1000 == 400)
                {
                    regionId = 400;
                }
                QSceneManager.Instance.ChangeScene(2048, -1, regionId);
            }
			// Set in both branches. The LoginGs and EnterGame handlers read this state to choose
			// their reconnect branch.
			QGameManager.Instance.SetGameState(QGameState.IN_GAME);

		    // When the UI is needed and not yet open, the opening is deferred through a timer
		    // event with a 1.0 delay instead of creating it here.
		    if (QTaskFunctionData.Instance.IsNeedOpenVirtualBattleUI)
		    {
                QUIManager.UI_Instance uiInstance = QUIManager.Instance.GetUIByName("UI_VirtualBattle");
                if (uiInstance == null)
                {
                    QEventCenter.Instance.SendTimerEvent(QEventType.EVENT_VIRTUAL_BATTLE_OPEN_UI, null, 1.0f);
                }
		    }

			SDKManager.Instance.DoSubmitExtendData();

		    SDKManager.Instance.doReortOptData("1", QYPlayerInfoData.Instance.Level.ToString());
		}

        /// <summary>
        /// Acts only once UI_Map exists. It then clears the match state, removes the timer event,
        /// opens the UI and clears the flag, so it does nothing while the map UI is absent.
        /// </summary>
        private void VirtualBattleOpenUI_Handler(object param)
        {
            QUIManager.UI_Instance uiInstance = QUIManager.Instance.GetUIByName("UI_Map");
            if (uiInstance != null)
            {
                QVirtualBattleData.Instance.SetVirtualBattleMatchState(false);
                QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_VIRTUAL_BATTLE_OPEN_UI);
                QUIManager.Instance.CreateUI("UI_VirtualBattle");
                QTaskFunctionData.Instance.IsNeedOpenVirtualBattleUI = false;
            }
        }

		/// <summary>
		/// EnterGameResponse treats IN_SELECT_ROLE the same as IN_LOGIN, so entering from this
		/// scene goes through the full player-data load.
		/// </summary>
		public void EnterSelectRoleScene()
		{
			QSceneManager.Instance.ChangeScene((int)EScene.ChangeProfile);
			QGameManager.Instance.SetGameState(QGameState.IN_SELECT_ROLE);
		}

		/// <summary>
		/// Removes all UI before switching to the login scene. The game state is not changed here.
		/// </summary>
		public void EnterLoginScene()
		{
			QUIManager.Instance.RemoveAllUI();
			QSceneManager.Instance.ChangeScene((int)EScene.Login, -1);
		}
	}
}
