/*
 * Drives the world boss HUD on the map. Before the fight it shows only a countdown. During the
 * fight it shows the rank list, boss hp bar, reward estimate, inspire buttons and go button. Each
 * UIEvent_WorldBossMessage refreshes the numbers from the shared QWorldBossData.
 * EVENT_WORLDBOSS_START swaps the panels the same way PostInit does for an active boss. InitUI may
 * also start the path cooldown by writing NextEnterTime, which both the go button here and the map
 * controller's touch handling wait on.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
	public class QWorldBossTipsUIController : QBaseController
	{
		/// <summary>
		/// Six rank rows: the first five take top entries, and the row after the last filled one
		/// takes the player's own rank.
		/// </summary>
		private const int COUNT_ITEM = 6;
		private QWorldBossData worldBossData;
		private UILabel[] lblRank = new UILabel[COUNT_ITEM];
		private UILabel[] lblName = new UILabel[COUNT_ITEM];
		private UILabel[] lblDamage = new UILabel[COUNT_ITEM];
		private UILabel lbGoldCount;
		private UILabel lbExpCount;
		private UILabel lblTitle;
		private UIProgressBar barBoss;
		private UILabel lblBossLevel;
		private Transform inspireTrans;
		private Transform baseInspireTrans;
		private UILabel buffLabel;
		private Transform right;
		private Transform progress;
		private Transform left;
		private Transform bottom;
		private Transform countdownTrans;

		/// <summary>
		/// Panel showing the seconds left before the go button and touch movement work again.
		/// </summary>
		private Transform FindingPathCutDown;
		private UILabel FindingPathCutDownTime;
		public QWorldBossTipsUIController()
		{

		}

		protected override void PreInit()
		{
			worldBossData = QWorldBossData.Instance;
			InitUI();
		}

		protected override void PostInit()
		{
			// An active boss shows the fight panels. Any other state shows only the countdown
			// panel.
			if (worldBossData.worldBossState == QWorldBossData.WorldBossState.OpenWorldActive)
			{
				countdownTrans.gameObject.SetActive(false);
				right.gameObject.SetActive(true);
				progress.gameObject.SetActive(true);
				left.gameObject.SetActive(true);
				bottom.gameObject.SetActive(true);
			}
			else
			{
				countdownTrans.gameObject.SetActive(true);
				right.gameObject.SetActive(false);
				progress.gameObject.SetActive(false);
				left.gameObject.SetActive(false);
				bottom.gameObject.SetActive(false);
			}

			FindingPathCutDown.gameObject.SetActive(false);
			if (worldBossData.worldBossState == QWorldBossData.WorldBossState.OpenWorldActive)
			{
				int currTime = QYGlobalData.Instance.GetCurrTime();
				// The path cooldown panel is shown only if NextEnterTime is still in the future
				// when the HUD opens.
				if (currTime < worldBossData.NextEnterTime)
				{
					FindingPathCutDown.gameObject.SetActive(true);
				}
			}
		}

		protected override void DoDestroy()
		{
		}

		protected override void RegisterEvent()
		{
			QEventCenter.Instance.RegisterEvent(QEventType.UIEvent_WorldBossMessage, OnUpdateUI_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EEvent_WorldBossInspire, OnInspireUpdate_Hanlder);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_WORLDBOSS_START, OnWorldBossStart_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_WORLDBOSS_FINDING_PATH_CUTDOWN, FindingPathCutDown_Hanlder);
		}

		protected override void UnregisterEvent()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.UIEvent_WorldBossMessage, OnUpdateUI_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EEvent_WorldBossInspire, OnInspireUpdate_Hanlder);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_WORLDBOSS_START, OnWorldBossStart_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_WORLDBOSS_FINDING_PATH_CUTDOWN, FindingPathCutDown_Hanlder);
		}

		private void InitUI()
		{
			Transform transRoot = this.transform;
			Transform transTips = transRoot.Find("Right");
			right = transTips;
			progress = transRoot.Find("Progress");
			left = transRoot.Find("Left");
			bottom = transRoot.Find("Bottom");
			countdownTrans = transRoot.Find("CountDown");
			for (int i = 0; i < COUNT_ITEM; i++)
			{
				Transform go = transTips.Find("itemBg" + (i + 1));
				lblRank[i] = go.Find("LabelRank").GetComponent<UILabel>();
				lblName[i] = go.Find("LabelName").GetComponent<UILabel>();
				lblDamage[i] = go.Find("LabelDamage").GetComponent<UILabel>();
			}

			Transform bossHp = transRoot.Find("Progress");
			barBoss = bossHp.GetComponent<UIProgressBar>();
			lblBossLevel = bossHp.Find("LabelLv").GetComponent<UILabel>();
			buffLabel = bossHp.Find("buffLabel").GetComponent<UILabel>();

			Transform rewardTrans = transRoot.Find("Left");
			lbExpCount = rewardTrans.Find("Exp/num").GetComponent<UILabel>();
			lbGoldCount = rewardTrans.Find("Gold/num").GetComponent<UILabel>();
			lblTitle = rewardTrans.Find("Title").GetComponent<UILabel>();
			lblTitle.text = QLanguage.GetLangCustom("TaskTips_WorldBossTitle");
			inspireTrans = rewardTrans.Find("nerve/senior");
			baseInspireTrans = rewardTrans.Find("nerve/basic");

			FindingPathCutDownTime = transRoot.Find("FindingPathCutDown/FindingPathCutDownTime").GetComponent<UILabel>();
			FindingPathCutDownTime.text = string.Empty;
			FindingPathCutDown = transRoot.Find("FindingPathCutDown");

			UIEventListener.Get(inspireTrans.gameObject).onClick = OnClick_OpenInspireUI;
			UIEventListener.Get(baseInspireTrans.gameObject).onClick = OnClick_OpenInspireUI;

			Transform bottomTrans = transRoot.Find("Bottom");
			Transform btnGo = bottomTrans.Find("BtnGo");
			UIEventListener.Get(btnGo.gameObject).onClick = OnClick_Go;
			UIEventListener.Get(rewardTrans.gameObject).onClick = OnClick_Enter;

			// Before the fight starts, shows the boss level and counts down GetLeftSeconds on the
			// countdown label.
			if (worldBossData.worldBossState == QWorldBossData.WorldBossState.StartEnterWorldBoss)
			{
				barBoss.value = 100;
				lblBossLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + worldBossData.bossLevel;
				QCountDownLabelController t = countdownTrans.Find("LabelTime").GetComponent<QCountDownLabelController>();
				t.SetCountDownTimeAux(worldBossData.GetLeftSeconds(), QCountDownLabelController.ShowTimeType.Normal, false);
			}

			// Starts the path cooldown once. NextEnterTime becomes now plus Espace's Para1
			// seconds, or 10 when that config is missing. For example, now 1000 with Para1 "15"
			// gives 1015. A timer event fires one second later, and the flag is cleared so
			// reopening the HUD does not restart it.
			if (worldBossData.IsNeedCutDown)
			{
				MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>((int)WorldBossMiscType.Espace);
				int espace = miscCfg != null ? int.Parse(miscCfg.Para1) : 10;
				int currTime = QYGlobalData.Instance.GetCurrTime();
				worldBossData.NextEnterTime = currTime + espace;
				QEventCenter.Instance.SendTimerEvent(QEventType.EEvent_WorldBossFindingPath, null, 1.0f);
				worldBossData.IsNeedCutDown = false;
			}

			UILabel inspireText = inspireTrans.Find("Label").GetComponent<UILabel>();
			inspireText.text = QLanguage.GetLangCustom("World_SeniorInspire");

			UILabel baseInspireText = baseInspireTrans.Find("Label").GetComponent<UILabel>();
			baseInspireText.text = QLanguage.GetLangCustom("World_BasicInspire");

			UILabel rewardText = rewardTrans.Find("Content").GetComponent<UILabel>();
			// Keeps only the text before the first colon of the localized string.
			rewardText.text = QLanguage.GetLangCustom("TaskTips_WorldBossReward").Split(':')[0];

			UILabel countdownText = countdownTrans.Find("Label").GetComponent<UILabel>();
			countdownText.text = QLanguage.GetLangCustom("Common_LeftTime");

			UILabel rankTitle = transTips.Find("Label").GetComponent<UILabel>();
			rankTitle.text = QLanguage.GetLangCustom("World_DamageRank");
		}

		private void FindingPathCutDown_Hanlder(object param)
		{
			// param must be a boxed int holding the seconds left.
			int NextEnterTime = (int)param;
			// At zero or below the panel is hidden and every '%' in the tip is replaced with an
			// empty string.
			FindingPathCutDown.gameObject.SetActive(NextEnterTime > 0);
			FindingPathCutDownTime.text = QLanguage.GetLangCustom("World_TimeTips").Replace("%", NextEnterTime > 0 ? NextEnterTime.ToString() : string.Empty);
		}

		/// <summary>
		/// 弹出激励界面。
		/// </summary>
		/// <param name="param">传入的参数。</param>
		private void OnClick_OpenInspireUI(GameObject param)
		{
			if (QCommon.CanOpenWorldBossUI())
				QUIManager.Instance.CreateUI("UI_WorldBossInspire");
		}

		/// <summary>
		/// Ignored during the path cooldown. Otherwise it raises EVENT_WORLDBOSS_GoNear, which the
		/// map controller handles by walking the player toward a random point near the boss.
		/// </summary>
		private void OnClick_Go(GameObject param)
		{
			int currTime = QYGlobalData.Instance.GetCurrTime();
			if (currTime < worldBossData.NextEnterTime)
			{
				return;
			}
			QEventCenter.Instance.SendEvent(QEventType.EVENT_WORLDBOSS_GoNear);
		}

		private void OnClick_Enter(GameObject obj)
		{
			QGameModeManager.Instance.OpenUI(FunctionId.WORLD_BOSS, (int)Difficulty.Normal);
		}

		/// <summary>
		/// The active and inactive looks differ only in the two sprite names and the localized
		/// state text.
		/// </summary>
		private void SetBuffActive(bool isActive, Transform trans)
		{
			UISprite uiBg = trans.GetComponent<UISprite>();
			UISprite stateUiSprite = trans.Find("activeNode").GetComponent<UISprite>();
			UILabel stateContent = trans.Find("activeNode/Label").GetComponent<UILabel>();
			if (isActive)
			{
				stateUiSprite.spriteName = "Boss-button02";
				stateContent.text = QLanguage.GetLangCustom("active");
				uiBg.spriteName = "Boss-button001";
			}
			else
			{
				stateUiSprite.spriteName = "Boss-button03";
				stateContent.text = QLanguage.GetLangCustom("inactive");
				uiBg.spriteName = "Boss-button01";
			}
		}

		private void OnInspireUpdate_Hanlder(object param)
		{
			QCommon.CreateAutoTips(QLanguage.GetLangCustom("InspireSuccess"), 3);
		}

		/// <summary>
		/// Reward estimates use the same formula as the reward screen: damage clamped at zero,
		/// times the inspire rate, with world level applied to exp only. The title and reward
		/// labels update even when no combat info has arrived, but everything from the hp bar on
		/// needs bossDto.
		/// </summary>
		private void OnUpdateUI_Handler(object param)
		{
			WorldBossLevelCfg worldBossLevelCfg = CfgManager.GetConfigById<WorldBossLevelCfg>(worldBossData.bossLevel);
			MiscCfg primaryInspireId = CfgManager.GetConfigById<MiscCfg>((int)WorldBossMiscType.PrimaryInspireId);
			MiscCfg advancedInspireId = CfgManager.GetConfigById<MiscCfg>((int)WorldBossMiscType.SuperiorInspireId);
			var totalDamage = Math.Max(0, worldBossData.totalDamage);
			float rate = 1f;
			if (worldBossData.internalData.inspireType == InspireBossType.INSPIRE_BOSS_PRIMARY)
			{
				rate += float.Parse(primaryInspireId.Para2) / 100;
			}
			else if (worldBossData.internalData.inspireType == InspireBossType.INSPIRE_BOSS_SENIOR)
			{
				rate += float.Parse(advancedInspireId.Para2) / 100;
			}
			float worldLevelRatio = 1.0f;
			var worldLevelInfo = QCommonData.Instance.GetWorldLevelInfo();
			if (worldLevelInfo != null) {
				worldLevelRatio = worldLevelInfo.AddRatio; 
			}
			int exp = (int)(totalDamage * rate * worldLevelRatio / worldBossLevelCfg.ExpParam);
			int gold = (int)(totalDamage * rate / worldBossLevelCfg.GoldParam);
			lbExpCount.text = QCommon.IntToShortString(exp);
			lbGoldCount.text = QCommon.IntToShortString(gold);
			lblTitle.text = QLanguage.GetLangCustom("TaskTips_WorldBossTitle").Replace("%1", totalDamage.ToString());
			WorldBossCombatDto bossDto = worldBossData.internalData.bossInfo;
			if (bossDto == null)
			{
				return;
			}
			// Fraction of hp left, from 0 to 1. For example, 2500 of 10000 gives 0.25.
			barBoss.value = (float)bossDto.boss_left_hp / (float)bossDto.boss_max_hp;
			lblBossLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + worldBossData.bossLevel;
			List<WorldBossRankDto> list = bossDto.top_five_rank;
			int i = 0;
			// Fills at most five rows and leaves i at the first unused row.
			for (i = 0; i < list.Count && i < COUNT_ITEM - 1; i++)
			{
				WorldBossRankDto tempDto = list[i];
				lblRank[i].text = (i + 1).ToString();
				lblName[i].text = tempDto.name;
				lblDamage[i].text = QCommon.IntToShortString(tempDto.damage);
			}
			if (bossDto.myself_rank != null)
			{
				WorldBossRankDto tempDto = bossDto.myself_rank;
				// The own rank goes into the row right after the top entries. Three entries put it
				// in the fourth row, and five or more put it in the sixth.
				lblRank[i].text = tempDto.rank.ToString();
				lblName[i].text = tempDto.name;
				lblDamage[i].text = QCommon.IntToShortString(tempDto.damage);
			}

			// Both buttons are reset to inactive first. Then a primary inspire lights the basic
			// button and a senior inspire lights the senior one.
			SetBuffActive(false, inspireTrans);
			SetBuffActive(false, baseInspireTrans);
			if (worldBossData.internalData.inspireType == InspireBossType.INSPIRE_BOSS_PRIMARY)
			{
				SetBuffActive(true, baseInspireTrans);
			}
			else if (worldBossData.internalData.inspireType == InspireBossType.INSPIRE_BOSS_SENIOR)
			{
				SetBuffActive(true, inspireTrans);
			}
			if (worldBossData.internalData.inspireBuffCount > 0)
			{
				MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>((int)WorldBossMiscType.BuffBonusParams);
				// Para1 is a fraction per stack. For example, "0.05" with 3 stacks gives 15, shown
				// as "15%".
				float buffValue = float.Parse(miscCfg.Para1) * 100 * worldBossData.internalData.inspireBuffCount;
				buffLabel.text = QLanguage.GetLangCustom("buffText").Replace("%1", buffValue + "%");
				buffLabel.gameObject.SetActive(true);
			}
			else
			{
				buffLabel.gameObject.SetActive(false);
			}
		}

		private void OnWorldBossStart_Handler(object param)
		{
			// Matches PostInit's active-boss branch, so a start during the countdown switches the
			// HUD to fight mode.
			countdownTrans.gameObject.SetActive(false);
			right.gameObject.SetActive(true);
			progress.gameObject.SetActive(true);
			left.gameObject.SetActive(true);
			bottom.gameObject.SetActive(true);
		}
	}

}
