/*
 * Drives the main login screen: user name, selected server with area and maintenance marks, start
 * button, server-closed notice and an optional change-account button. PreInit caches QLoginData
 * and builds the UI. RegisterEvent hooks the user name, server selection, scene change, login
 * failure, user id, role list and SDK result events, and UnregisterEvent mirrors it. Start game
 * either connects to the login server or goes through the SDK manager. A 3-second flag blocks
 * repeat clicks on start, login and server. When the role list arrives the UI closes, local data
 * is written and role selection or the movie event follows.
 */
using System;
using System.IO;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
	public class QLoginUIController : QBaseController
	{
		UILabel LabelLogin;
		UILabel LabelServerName;
        UILabel LabelServerArea;
		Transform NotLogin;
		Transform NotSelectServer;
		UILabel LabelUserId;
		Transform BtnStartGame;

		QLoginData data;

		Transform ServerClosedTrans;
		UILabel ServerClosedLable;

		Transform BtnChangeAccount;
		QFxManager.FxInfo loginFx;

		protected override void PreInit()
		{
			data = QLoginData.Instance;

			InitUI();
		}

		protected override void PostInit()
		{
			// Only platforms with a change-account button use it, and it is shown only after an
			// SDK login success.
			if (SDKManager.HasChangeAccountBtn &&
				null != BtnChangeAccount)
			{
				BtnChangeAccount.gameObject.SetActive(SDKManager.loginSDKSuccess);
			}
		}

		protected override void DoDestroy()
		{

		}

		Transform BtnLogin;
		Transform BtnServer;
		Transform spMaintenance;
		/// <summary>
		/// While the UI sleeps, the start button and login effect are hidden.
		/// </summary>
		protected override void DoSleepUI()
		{
			BtnStartGame.gameObject.SetActive(false);

			if (loginFx != null)
				loginFx.fxObject.SetActive(false);
		}

		protected override void DoAwakeUI()
		{
			// Waking shows the start button again only when the service is enabled.
			BtnStartGame.gameObject.SetActive(QResourceManager.Instance.ServiceEnabled);

			if (loginFx != null)
				loginFx.fxObject.SetActive(true);
		}

		protected override void RegisterEvent()
		{
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_UPDATE_USER_NAME, UpdateUserName_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_UPDATE_SELECTED, UpdateServer_Handler); 

			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_FAILED, LoginFailed_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_UPDATE_USERID, OnUserIdGet_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_GET_ROLE_LIST, GetRoleList_Handler);
			// The scene-change event also lands in UpdateServer, so its parameter is treated as a
			// server id just like a selection event's.
			QEventCenter.Instance.RegisterEvent(QEventType.SceneChanged_Complete, UpdateServer_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_LOGIN_SDK_RESULT, LoginSdkResult_Handler);
		}

		protected override void UnregisterEvent()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_UPDATE_USER_NAME, UpdateUserName_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_UPDATE_SELECTED, UpdateServer_Handler);

			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_FAILED, LoginFailed_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_UPDATE_USERID, OnUserIdGet_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_GET_ROLE_LIST, GetRoleList_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.SceneChanged_Complete, UpdateServer_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_LOGIN_SDK_RESULT, LoginSdkResult_Handler);
		}

		private void InitUI()
		{
			Transform tf = transform.Find("Root/Panel");

			Transform bottom = tf.Find("Anchor_Bottom");

			BtnLogin = tf.Find("BtnLogin");
			LabelLogin = BtnLogin.Find("Label").GetComponent<UILabel>();
			LabelLogin.text = string.Empty;
			NotLogin = BtnLogin.Find("NotLogin");

			BtnServer = tf.Find("BtnServer");
			LabelServerName = BtnServer.Find("Name").GetComponent<UILabel>();
			LabelServerName.text = string.Empty;
            LabelServerArea = LabelServerName.transform.Find("Area").GetComponent<UILabel>();
            LabelServerArea.text = string.Empty;
			NotSelectServer = BtnServer.Find("NotSelect");

			BtnStartGame = tf.Find("BtnStartGame");

			spMaintenance = BtnServer.Find("Maintenance");
			spMaintenance.gameObject.SetActive(false);

			ServerClosedTrans = tf.Find("ServerClosed");
			ServerClosedLable = ServerClosedTrans.Find("Bg/Label").GetComponent<UILabel>();
			ServerClosedTrans.gameObject.SetActive(false);

			BtnChangeAccount = tf.Find("Anchor_BR/BtnChangeAccount");
			if (null != BtnChangeAccount)
			{
				BtnChangeAccount.gameObject.SetActive(false);

				UIEventListener.Get(BtnChangeAccount.gameObject).onClick = OnClick_BtnChangeAccount;
				BtnChangeAccount.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("ChangeAccount");
			}

			UIEventListener.Get(BtnLogin.gameObject).onClick = OnClick_BtnLogin;
			UIEventListener.Get(BtnServer.gameObject).onClick = OnClick_BtnServer;
			UIEventListener.Get(BtnStartGame.gameObject).onClick = OnClick_BtnStartGame;

			// These updates use nodes found above (maintenance mark, area label, start button,
			// closed panel), so they must stay after those Find calls.
			UpdateUser();
			// A boxed 0 is non-null, so with no selection UpdateServer takes its parameter branch
			// and looks up id 0.
			UpdateServer(data.SelectedServer != null ? data.SelectedServer.id : 0);

			UpdateServerState();

			LabelUserId = tf.Find("UserId").GetComponent<UILabel>();
			LabelUserId.gameObject.SetActive(false);

			Transform center = tf.Find("Anchor_Center");
			loginFx = QFxManager.Instance.CreateFx("8_UI_Login_01", 3, center, Vector3.zero, Quaternion.identity);
			if (loginFx != null && loginFx.fxObject != null)
				loginFx.fxObject.transform.LocalNormalize();

			NotLogin.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Login_NotLogin");
			NotSelectServer.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Login_NotSelect");

			// The notice is hidden, but its text is still set so it is ready if shown.
			Transform noticeTf = tf.Find("Anchor_Top/Notice");
			{
				if(null != noticeTf)
				{
					noticeTf.gameObject.SetActive(false);
					noticeTf.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_HealthNotice");
				}
			}
		}

		private void LoginFailed_Handler(object param)
		{
			// Reads SelectedServer.state directly, so a server must be selected. Fluency or
			// Maintenance shows the maintenance tip; any other state shows the generic failure
			// tip.
			if (data.SelectedServer.state == (int)QLoginData.ServerState.Fluency ||
				data.SelectedServer.state == (int)QLoginData.ServerState.Maintenance)
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("Login_ServerMaintain"), 3, 1);
			}
			else
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("Login_Failed"), 3, 1);
			}
		}

		private void UpdateUserName_Handler(object param)
		{
			UpdateUser();
		}

		private void UpdateServer_Handler(object param)
		{
			UpdateServer(param);
		}

		private void OnClick_BtnChangeAccount(GameObject obj)
		{
			if (SDKManager.HasChangeAccountBtn)
			{
				SDKManager.Instance.GameCallLogOut();
			}
		}

        private void LoginSdkResult_Handler(object param)
        {
            if (SDKManager.HasChangeAccountBtn && null != BtnChangeAccount)
            {
                // The parameter must be a boxed bool.
                bool result = (bool)param;
                BtnChangeAccount.gameObject.SetActive(result);
            }
        }

		void UpdateServerState()
		{
			// When the service is disabled, the login, server and start buttons give way to the
			// closed panel. Its label keeps its existing text if NotifyWhenDisabled is empty.
			bool serverEnabled = QResourceManager.Instance.ServiceEnabled;

			BtnLogin.gameObject.SetActive(serverEnabled);
			BtnServer.gameObject.SetActive(serverEnabled);
			BtnStartGame.gameObject.SetActive(serverEnabled);

			ServerClosedTrans.gameObject.SetActive(!serverEnabled);

			if(!serverEnabled && !string.IsNullOrEmpty(QResourceManager.Instance.NotifyWhenDisabled))
			{
				ServerClosedLable.text = QResourceManager.Instance.NotifyWhenDisabled;
			}
		}

		private void UpdateServer(object param = null)
		{
			// Only LOGIN_SDK_LANMETIA takes the second branch. It shows the current selection without
			// a list lookup and hides the area and maintenance marks.
			bool isWindows = true;
			{
				if (GameConfig.platformType == LoginPlatformType.LOGIN_SDK_LANMETIA)
				{
					isWindows = false;
				}
			}

			if (isWindows)
			{
				if (param != null)
				{
					// Re-looks up the server only when the id differs from the current selection.
					int value = Convert.ToInt32(param);
					if (data.SelectedServer == null || data.SelectedServer.id != value)
					{
						data.SelectedServer = data.GetServerListItem(value);
					}
				}
				else if (data.SelectedServer != null)
				{
					// With no id given, the current selection is re-read from the list so state
					// changes show up.
					data.SelectedServer = data.GetServerListItem(data.SelectedServer.id);
				}
				else
				{
					data.SelectedServer = data.GetServerListItem(0);
				}

				// The lookup may return null, in which case "not selected" is shown.
				if (data.SelectedServer == null)
				{
					NotSelectServer.gameObject.SetActive(true);
					LabelServerName.gameObject.SetActive(false);
				}
				else
				{
					NotSelectServer.gameObject.SetActive(false);
					LabelServerName.gameObject.SetActive(true);
					LabelServerName.text = data.SelectedServer.name;
					LabelServerArea.text = data.SelectedServer.name1;

					if (data.SelectedServer.state == (byte)QLoginData.ServerState.Maintenance)
					{
						spMaintenance.gameObject.SetActive(true);
					}
					else
					{
						spMaintenance.gameObject.SetActive(false);
					}
				}
			}
			else
			{
				if (data.SelectedServer == null)
				{
					NotSelectServer.gameObject.SetActive(true);
					LabelServerName.gameObject.SetActive(false);
				}
				else
				{
					NotSelectServer.gameObject.SetActive(false);
					LabelServerName.gameObject.SetActive(true);
					LabelServerName.text = data.SelectedServer.name;
					LabelServerArea.gameObject.SetActive(false);
					spMaintenance.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Ignores its parameter and shows the cached user name the same way UpdateUser does.
		/// </summary>
		private void OnUserIdGet_Handler(object param)
		{
			if (string.IsNullOrEmpty(data.CachedUserName))
			{
				NotLogin.gameObject.SetActive(true);
				LabelLogin.gameObject.SetActive(false);
			}
			else
			{
				NotLogin.gameObject.SetActive(false);
				LabelLogin.gameObject.SetActive(true);
				LabelLogin.text = data.CachedUserName;
			}
		}

		private void UpdateUser()
		{
			if (string.IsNullOrEmpty(data.CachedUserName))
			{
				NotLogin.gameObject.SetActive(true);
				LabelLogin.gameObject.SetActive(false);
			}
			else
			{
				NotLogin.gameObject.SetActive(false);
				LabelLogin.gameObject.SetActive(true);
				LabelLogin.text = data.CachedUserName;
			}
		}

		private void GetRoleList_Handler(object param)
		{
			// A null role list does nothing and the UI stays open.
			if (null != data.RoleList)
			{
				CloseUI();

				data.WriteLocalData();

				if (data.RoleList.Count > 0)
				{
					data.EnterSelectRoleScene();
				}
				else
				{
					bool flag = false;
					// With no roles, sends World_PlayMovie with false, which QLoginScene's handler
					// turns into DoPlayOver without a movie.
					QEventCenter.Instance.SendEvent(QEventType.World_PlayMovie, flag);
				}
			}
		}

		private void OnClick_BtnLogin(GameObject obj)
		{
			if (waitForStartGame)
			{
				return;
			}

			SDKManager.Instance.CreateLoginUI(data.CachedUserName);
		}

		private void OnClick_BtnServer(GameObject obj)
		{
			if (waitForStartGame)
			{
				return;
			}

			// The server list opens only after an SDK login or when a cached serverList file
			// exists in the persistent path.
			if (!SDKManager.loginSDKSuccess &&
				!File.Exists(QResourceManager.PersistentPath + "serverList"))
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("LoginFirst"), 3, 1);
			}
			else
			{
				SDKManager.Instance.CreateSeverUI();
			}
		}

		/// <summary>
		/// Set for 3 seconds after a start click; ResetFlag clears it and removes the UI_Circle
		/// spinner, even if the start attempt never answers.
		/// </summary>
		bool waitForStartGame = false;
		private void ResetFlag(object param)
		{
			waitForStartGame = false;

			QUIManager.Instance.RemoveUIByName("UI_Circle");
		}

		private void OnClick_BtnStartGame(GameObject obj)
		{
			if (!SDKManager.Instance.LoginValid() || waitForStartGame)
				return;

			// Windows connects to the login server directly. Other platforms ask the SDK, showing
			// the spinner when an SDK login has already succeeded.
			if (GameConfig.platformType == LoginPlatformType.LOGIN_WINDOWS)
			{
				data.ConnectLoginServer();
			}
			else
			{
				if (SDKManager.loginSDKSuccess)
				{
					QUIManager.Instance.CreateUI("UI_Circle");
				}
					
				SDKManager.Instance.EnterGameValid();					
			}

			//timer替代Update
			waitForStartGame = true;
			// Schedules ResetFlag after 3.0 seconds.
			QEventCenter.Instance.SendTimerHandlerEvent(QEventType.Timer_OneTimesOneMs , ResetFlag, null , 3.0f);
		}

		private void CloseUI()
		{
			QUIManager.Instance.RemoveUIByName("UI_Login");
		}
	}
}
