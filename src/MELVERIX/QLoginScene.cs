/*
 * Sets up the login scene. It re-enables message sending, marks the game as in login, creates the
 * loading and login UIs, removes the initial loading object, and shows the notice UI only on the
 * first open. It listens for World_PlayMovie: true plays the full-screen movie and then proceeds,
 * false proceeds at once. DoPlayOver then chooses between role selection, a scene change, or
 * disconnecting back to scene 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using ProtoBuf;

namespace MELVERIX
{
	public class QLoginScene : QBaseController
	{
		bool isStartPlay = false;

		protected override void PreInit()
		{
			QMessageService.Instance.ForbidSendMsg = false;
			QGameManager.Instance.SetGameState(QGameState.IN_LOGIN);

			QUIManager.Instance.CreateUI("UI_Loading2");

			QUIManager.Instance.CreateUI("UI_Login");

			var obj = GameObject.Find("UI_InitializeLoad");
			if (null != obj)
			{
				GameObject.Destroy(obj);
			}

			if (!QLoginData.Instance.HasOpenedGame)
			{
				QUIManager.Instance.CreateUI("UI_Notice");
				// The flag is set after the notice is created, so later visits to this scene skip
				// it.
				QLoginData.Instance.HasOpenedGame = true;
			}
		}

		protected override void RegisterEvent()
		{
			QEventCenter.Instance.RegisterEvent(QEventType.World_PlayMovie, PlayMovie_Handler);
		}

		protected override void UnregisterEvent()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.World_PlayMovie, PlayMovie_Handler);
		}

		private void PlayMovie_Handler(object param)
		{
			// The parameter must be a boxed bool.
			bool play = (bool)param;
			if (play)
			{
				PlayMovie();
			}
			else
			{
				DoPlayOver();
			}
		}

		private void PlayMovie()
		{
            StartCoroutine(PlayMovieOnMobile());
		}

		IEnumerator PlayMovieOnMobile()
		{
			Handheld.PlayFullScreenMovie("movie.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
			// DoPlayOver runs only after yielding to the end of the frame that started the movie.
			yield return new WaitForEndOfFrame();
			DoPlayOver();
		}

		private void DoPlayOver()
		{
			// Defaults to entering directly. A parsed Para2 of 1 keeps that, any other number
			// sends the player to role selection, and a missing config or unparseable value keeps
			// the default.
			bool enterGameDirectly = true;
			MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(800001);
			if (null != cfg)
			{
				int value = 0;
				if (int.TryParse(cfg.Para2, out value))
				{
					enterGameDirectly = (value == 1);
				}
			}

			// Both an SDK login and a valid user id are required; otherwise the server connection
			// is dropped and scene 1 is loaded.
			if(SDKManager.loginSDKSuccess && QLoginData.Instance.IsValidUserId())
			{
				if (enterGameDirectly)
				{
					// Low graphics quality goes to role selection even when entering directly is
					// configured.
					if (QGfxManager.Instance.QualityLevel == QGfxManager.GfxLevel.Low)
					{
						QLoginData.Instance.EnterSelectRoleScene();
					}
					else
					{
						// The account's first scene change: it has no role and no map yet, so no scene
						// entry is asked of the server.
						QSceneManager.Instance.ChangeScene(2048, "2_PVP_ZhanChang_05", ~2048, true);
					}
				}
				else
				{
					QLoginData.Instance.EnterSelectRoleScene();
				}
			}
			else
			{
                QMessageService.Instance.DisconnectServer(1);
				QSceneManager.Instance.ChangeScene(1);
			}

			// Forces a collection after the next scene has been requested.
			GC.Collect();
		}
	}
}
