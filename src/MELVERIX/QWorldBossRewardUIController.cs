/*
 * Builds the reward screen shown after a world boss fight from QWorldBossData. It shows the boss
 * model, the damage-based exp and gold, an optional kill bonus line and three rank reward icons.
 * Everything is filled once during PreInit. Clicking an icon opens item tips using the config id
 * stored in that icon's name. The exit button clears the boss data and returns to the map scene.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
	public class QWorldBossRewardUIController : QBaseController
	{
		private QWorldBossData worldBossData;
		private Transform closButton;
		private Transform bossTransform;
		private UILabel commonReward;
		private UILabel rankReward;
		private Transform[] reward;
		/// <summary>
		/// The loaded boss model's local scale is set to ten times one.
		/// </summary>
		private int initScale = 10;

		public QWorldBossRewardUIController()
		{

		}

		protected override void PreInit()
		{
			worldBossData = QWorldBossData.Instance;
			InitUI();
		}

		private void InitUI()
		{
			Transform transPanel = transform.Find("Root/Panel");

			closButton = transPanel.Find("infoBg/exitButton");
			UIEventListener.Get(closButton.gameObject).onClick = OnClick_BtnExit;
			bossTransform = transPanel.Find("bossPos");
			commonReward = transPanel.Find("infoBg/LabelcommonReward").GetComponent<UILabel>();
			rankReward = transPanel.Find("infoBg/LabelrankReward").GetComponent<UILabel>();

			// Three slots, reward_0 to reward_2, which UpdateUI fills from ItemId1 to ItemId3 of
			// the rank's reward config.
			reward = new Transform[3];
			for (int i = 0; i < reward.Length; i++)
			{
				reward[i] = transPanel.Find("infoBg/reward_" + i);
				UIEventListener.Get(reward[i].gameObject).onClick = OnClick_Reward;
			}

			LoadPet();
			UpdateUI();

			UILabel title = transPanel.Find("Sprite_Bg/Sprite_Title_BG_L/Label_Title").GetComponent<UILabel>();
			title.text = QLanguage.GetLangCustom("World_RepelMonster");

			UILabel closeBtn = closButton.Find("Label").GetComponent<UILabel>();
			closeBtn.text = QLanguage.GetLangWithSpace("Common_OK", 1);
		}

		private void LoadPet()
		{
			WorldBossLevelCfg worldBossLevelCfg = CfgManager.GetConfigById<WorldBossLevelCfg>(worldBossData.bossLevel);
			MonsterDescCfg monsterDescCfg = CfgManager.GetConfigById<MonsterDescCfg>(worldBossLevelCfg.MonsterDescId);
			AnimationCfg animationCfg = (AnimationCfg)CfgManager.GetConfigById<AnimationCfg>((int)monsterDescCfg.Model);
			GameObject Pet = QResourceManager.Instance.LoadMainAssetBundle(animationCfg.Model, QAssetBundleType.Character);
			Pet.transform.ChangeLayer(GameConfig.LAYER_Actor);
			Pet.transform.parent = bossTransform;
			Pet.transform.localPosition = Vector3.zero;
			Vector3 pos = Pet.transform.position;
			// After the model is zeroed under bossPos, it is lowered in world space by the
			// config's HeightOffset.
			Pet.transform.position = new Vector3(pos.x, pos.y - animationCfg.HeightOffset, pos.z);
			// Turns the model 180 degrees plus the config's InitDegree around the vertical axis.
			Pet.transform.Rotate(Vector3.up * (180 + animationCfg.InitDegree));
			Pet.transform.localScale = Vector3.one * initScale;
			QCommon.PlayAnimation(Pet.GetComponent<Animation>(), "idle", animationCfg.Id);
		}

		private void UpdateUI()
		{
			WorldBossLevelCfg worldBossLevelCfg = CfgManager.GetConfigById<WorldBossLevelCfg>(worldBossData.bossLevel);
			MiscCfg rankGoldRate = CfgManager.GetConfigById<MiscCfg>((int)WorldBossMiscType.RankGoldTempRate);
			MiscCfg primaryInspireId = CfgManager.GetConfigById<MiscCfg>((int)WorldBossMiscType.PrimaryInspireId);
			MiscCfg advancedInspireId = CfgManager.GetConfigById<MiscCfg>((int)WorldBossMiscType.SuperiorInspireId);
			// Inspire bonuses add Para2 as a percentage. For example, Para2 "20" gives a rate of
			// 1.2. With totalDamage 10000, worldLevelRatio 1.5 and ExpParam 100, exp is
			// (int)(10000*1.2*1.5/100) = 180.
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
			// Negative damage, which the map controller treats as the boss closing, counts as zero
			// here.
			int totalDamage = Mathf.Max(0, worldBossData.totalDamage);
			int exp = (int)(totalDamage * rate * worldLevelRatio / worldBossLevelCfg.ExpParam);
			// Gold applies the inspire rate but not worldLevelRatio. With GoldParam 50 in the
			// example above, gold is 10000*1.2/50 = 240.
			int gold = (int)(totalDamage * rate / worldBossLevelCfg.GoldParam);

			string commonTips = QLanguage.GetLangCustom("COMMONREWARD").Replace("%1", totalDamage.ToString());
			commonTips = commonTips.Replace("%2", exp.ToString());
			commonTips = commonTips.Replace("%3", gold.ToString());

			// The kill bonus line is added only when the boss was beaten and the recorded killer
			// is the local player.
			if (worldBossData.bossResult && QYPlayerInfoData.Instance.IsSelf(worldBossData.bossKiller))
			{
				commonTips = commonTips + "\n" + QLanguage.GetLangCustom("KILLREWARDMYSELF").Replace("%1", string.Empty + rankGoldRate.Para1);
			}
			commonReward.text = commonTips;

			rankReward.text = QLanguage.GetLangCustom("RANDREWARD").Replace("%1", worldBossData.myRank.ToString());
			WorldBossRewardCfg worldBossRewardCfg = worldBossData.GetRewardCfgByRank(worldBossData.myRank);

			SetRewardIcon((int)worldBossRewardCfg.ItemId1, reward[0], worldBossRewardCfg.ItemNum1);
			SetRewardIcon((int)worldBossRewardCfg.ItemId2, reward[1], worldBossRewardCfg.ItemNum2);
			SetRewardIcon((int)worldBossRewardCfg.ItemId3, reward[2], worldBossRewardCfg.ItemNum3);
		}

		private void OnClick_Reward(GameObject obj)
		{
			// Reads back the config id that SetRewardIcon wrote into the slot's name, so clicks
			// work only after UpdateUI has run.
			int id = QCommon.GetIntFromStringEnding(obj.name);
			QUIManager.Instance.CreateCommonGoodsTips(id, false);
		}

		private void SetRewardIcon(int rewardId, Transform transForm, int itemCount)
		{
			QGoodsIconParamStruct iconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(rewardId);
			QCommon.SetCommonItemSprite(transForm, iconParam, itemCount, false);
			// The slot is renamed to the item config id so OnClick_Reward can recover it from the
			// clicked object.
			transForm.name = iconParam.ConfigId.ToString();
		}

		/// <summary>
		/// Clears the shared boss data before changing scene, which is the same exit path the map
		/// controller's closed notice uses.
		/// </summary>
		private void OnClick_BtnExit(GameObject obj)
		{
			QUIManager.Instance.RemoveUIByName("UI_WorldBossReward");
			worldBossData.DestroyInternalData();
			QSceneManager.Instance.ChangeScene((int)EScene.Map, -1, 0);
		}
	}

}
