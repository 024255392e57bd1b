/*
 * Runs the world boss map scene. On init it either goes straight to the end flow or, when the
 * event is active, spawns the boss model at respawn point 1, requests combat info and polls for it
 * every 10 seconds. Event center messages for start, end and go-near run the same steps later.
 * Each fixed step it handles touch input only once worldBossData.NextEnterTime has passed, and it
 * checks whether the player is close enough to the boss to send one challenge request. The end
 * flow cancels polling and shows either a closed notice that returns to the map or the reward
 * screen.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
	public class QWorldBossMapController : QMapController
	{
		/// <summary>
		/// Compared in squared form against DistanceSq, so entry triggers when the player is within
		/// 8.5 units of the boss point (squared distance below 72.25).
		/// </summary>
		private const float DISTANCE_FROM_BOSS = 8.5f;
		/// <summary>
		/// Set once the challenge request goes out, so later fixed steps do not send it again.
		/// ReEnterGameSuccess_Handler clears it so the request can be sent again.
		/// </summary>
		private bool hasSendEnterWorldBoss = false;
		private bool hasShownTeamModeTip = false;

		private const int WorldBossRespawn_Point = 1;

		/// <summary>
		/// Exclusive upper bound for Random.Range over ints, so the picked respawn id runs from 2
		/// to 11.
		/// </summary>
		private int RunToBossBornMaxRandomPoint = 12;

		private AnimationCfg animationCfg;
		private ActorBase worldBossBase;

		private QWorldBossData worldBossData;

		public QWorldBossMapController()
		{

		}

		protected override void PostInit()
		{
			worldBossData = QWorldBossData.Instance;
			base.PostInit();
			if (worldBossData.worldBossState == QWorldBossData.WorldBossState.WorldBossActiveEnd)
			{
				// If the boss has already ended when the scene loads, the end flow runs
				// immediately.
				OnBossEnd_Handler(null);
			}
			GameObject tipsUI = QUIManager.Instance.LoadUI("UI_WorldBossTips");
			tipsUI.SetActive(true);
			tipsUI.transform.parent = uiController.worldBossTrans;
			tipsUI.transform.LocalNormalize();

			if (worldBossData.worldBossState == QWorldBossData.WorldBossState.OpenWorldActive)
			{
				LoadWorldBoss();
				RequestBossInitMessage();
			}
		}

		protected override void DoDestroy()
		{
			base.DoDestroy();

			if (worldBossBase != null)
			{
				QActorManager.Instance.ReleaseActor(worldBossBase);
			}

			if (animationCfg != null)
			{
				QResourceManager.Instance.UnloadWithDeps(animationCfg.Model, QAssetBundleType.Character);
			}

			// Stops the repeating RequestBossRankMessage call that RequestBossInitMessage started.
			CancelInvoke();
		}

		protected override void RegisterEvent()
		{
			base.RegisterEvent();
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_WORLDBOSS_START, OnWorldBossStart_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_WORLDBOSS_END, OnBossEnd_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_WORLDBOSS_GoNear, OnGoNear_Handler);
		}

		protected override void UnregisterEvent()
		{
			base.UnregisterEvent();
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_WORLDBOSS_START, OnWorldBossStart_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_WORLDBOSS_END, OnBossEnd_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_WORLDBOSS_GoNear, OnGoNear_Handler);
		}

		private void OnBossEnd_Handler(object param)
		{
			CancelInvoke();
			// A negative totalDamage shows a notice whose only button clears the boss data and
			// changes to the map scene. Zero or more opens the reward screen instead.
			if (worldBossData.totalDamage < 0)
			{
				string message = QLanguage.GetLangCustom("WORLDBOSSHASCLOSE");
				List<string> strButtons = new List<string>()
			{
				QLanguage.GetLangCustom("Common_OK")
			};
				List<QCommonPopupUIController.Callback> callbacks = new List<QCommonPopupUIController.Callback>()
			{
				callBack_ExitScene
			};
				QCommon.CreateCommonPopup(message, strButtons, callbacks, 0);
			}
			else
			{
				QUIManager.Instance.CreateUI("UI_WorldBossReward");
			}
		}

		private void callBack_ExitScene()
		{
			worldBossData.DestroyInternalData();
			QSceneManager.Instance.ChangeScene((int)EScene.Map, -1, 0);
		}

		private void RequestBossInitMessage()
		{
			worldBossData.internalData.RequestBossCombatInfo();
			// Invoked by method name, so the string must match RequestBossRankMessage. It fires at
			// once and then every 10 seconds until CancelInvoke runs.
			InvokeRepeating("RequestBossRankMessage", 0, 10);
		}

		private void RequestBossRankMessage()
		{
			worldBossData.internalData.RequestBossCombatInfo();
		}

		private void OnWorldBossStart_Handler(object param)
		{
			RequestBossInitMessage();
			LoadWorldBoss();
		}

		private void OnGoNear_Handler(object param)
		{
			if (player != null && !player.IsMoving)
			{
				// 这写死了最大随机值
				int borm = UnityEngine.Random.Range(2, RunToBossBornMaxRandomPoint);
				// Point 1 is the boss spot, so the player is sent to one of the points from 2 up.
				// If the drawn id has no respawn point, point 2 is used.
				Transform bornPos = GetRespawnById(borm);
				if (bornPos == null)
				{
					bornPos = GetRespawnById(2);
				}

				Vector3 target = bornPos.position;
				// The target is snapped to the nearest navigation point before the move starts.
				player.MoveTo(QCommon.GetNavNearest(target), false, null);
			}
		}

		/// <summary>
		/// Follows the config chain from bossLevel through WorldBossLevelCfg and MonsterDescCfg to
		/// AnimationCfg. It parents the actor to respawn point 1 with a normalized local transform.
		/// The stored actor and animationCfg are what DoDestroy releases and unloads.
		/// </summary>
		private void LoadWorldBoss()
		{
			WorldBossLevelCfg worldBossLevelCfg = CfgManager.GetConfigById<WorldBossLevelCfg>(worldBossData.bossLevel);
			MonsterDescCfg monsterDescCfg = CfgManager.GetConfigById<MonsterDescCfg>(worldBossLevelCfg.MonsterDescId);
			animationCfg = (AnimationCfg)CfgManager.GetConfigById<AnimationCfg>((int)monsterDescCfg.Model);
			worldBossBase = QActorManager.Instance.CreateActor((int)QActorType.MONSTER, null, animationCfg);
			QCommon.PlayAnimation(worldBossBase, "idle");
			Transform transform = worldBossBase.Instance.transform;
			transform.parent = GetRespawnById(WorldBossRespawn_Point);
			transform.LocalNormalize();
		}

		protected override void ReEnterGameSuccess_Handler(object param)
		{
			base.ReEnterGameSuccess_Handler(param);
			hasSendEnterWorldBoss = false;
		}

		private void IsTriggerBoss()
		{
			if (!QCommon.CanOpenWorldBossUI())
			{
				return;
			}
			if (worldBossData.worldBossState == QWorldBossData.WorldBossState.OpenWorldActive && !hasSendEnterWorldBoss
				&& player.transform.position.DistanceSq(GetRespawnById(WorldBossRespawn_Point).position) < DISTANCE_FROM_BOSS * DISTANCE_FROM_BOSS)
			{
				// Team mode blocks entry with a tip and leaves the flag unset, so the check runs
				// again each fixed step while the player stays in range; the tip shows once until
				// the player leaves the range.
				if (QGameModeManager.Instance.IsInTeamMode)
				{
					if (!hasShownTeamModeTip)
					{
						QCommon.CreateAutoTips(QLanguage.GetLangCustom("WORLDBOSSTEAMMODNOTENTER"), 3);
						hasShownTeamModeTip = true;
					}
					return;
				}
				hasSendEnterWorldBoss = true;
				worldBossData.internalData.RequestChallengeMapWorldBoss();
			}
			else
			{
				// Reached when the player is out of range, the boss is not active or the request
				// was already sent. Clearing the flag lets the team mode tip show again on the
				// next approach.
				hasShownTeamModeTip = false;
			}
		}

		protected override void FixedUpdate()
		{
			// Touch handling is held back while the path cooldown (NextEnterTime) has not yet
			// elapsed.
			if (QYGlobalData.Instance.GetCurrTime() >= worldBossData.NextEnterTime)
			{
				if (QCommon.IsTouching())
				{
					OnTouching();
				}
			}

			if (!isHiddenAllActor)
			{
				UpdateAllActorActive(false);
			}
			IsTriggerBoss();
		}
	}
}
