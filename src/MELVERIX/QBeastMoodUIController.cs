/*
 * Drives a panel where the player feeds soul items from up to eight slots to raise a beast's mood
 * level. PostInit reads each slot's item count and per-soul mood value, and UpdateBeastMoodInfo
 * fills the labels, progress bar and looping slot effects from QBeastData. Pressing the mood
 * button picks the lowest-index opened slot that still has souls. A short press spends one soul,
 * while holding past LONG_PRESS_TIME makes Update spend growing batches. Each spend changes the
 * shared mood value locally through UpdateMoodValue, and one RequestPleaseMood call sends the
 * total. The press state fields are shared by OnPress_BtnMood, Update and UpdateMoodValue, and
 * InitValue resets them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using UnityEngine;
namespace MELVERIX
{
	public class QBeastMoodUIController : QBaseController
	{
		#region 控件声明
		Transform btnMood;
		UILabel Desc;
		UILabel MoodPointValue;
		UILabel MoodPointDesc;
		UIProgressBar MoodBar;
		UIWidget MoodBarWidget;
		Transform PointEffectPos;
		UILabel MoodLevelValue;
		UILabel MoodLevelDes;
		#endregion

		#region 私有成员声明	
		/// <summary>
		/// One cached effect per FxName entry, indexed by the Index_Niudong, Index_LongPress and
		/// Index_Point constants; CreateEffect fills it lazily and reuses each entry.
		/// </summary>
		readonly QFxManager.FxInfo[] FxInfoArray = new QFxManager.FxInfo[FxName.Length];
		readonly QFxManager.FxInfo[] SoulEffects = new QFxManager.FxInfo[SOUL_NUM];
		/// <summary>
		/// Size variant (1, 2 or 3) of the effect currently shown in each slot, so
		/// UpdateBeastMoodInfo rebuilds an effect only when the variant changes.
		/// </summary>
		readonly int[] SoulEffectSize = new int[SOUL_NUM];
		readonly GameObject[] SoulPos = new GameObject[SOUL_NUM];
		readonly UILabel[] SoulCountText = new UILabel[SOUL_NUM];
		readonly int[] BeastSoulCounts = new int[SOUL_NUM]; 	// 魂魄数量
		readonly int[] BeastAddMoodCount = new int[SOUL_NUM];	// 魂魄加心情值数量
		readonly MaterialCfg[] SoulMaterials = new MaterialCfg[SOUL_NUM];
		/// <summary>
		/// Slot chosen when the press began; -1 means none. UpdateMoodValue, Update and
		/// RequestPleaseMood index arrays with it, so they must only run while it is valid.
		/// </summary>
		int minSoulIndex = -1;
		int maxMoodLevel;
		/// <summary>
		/// Set once a request is sent so the same press cannot send it twice; InitValue clears it.
		/// </summary>
		bool hasRequest;
		bool isPressed;
		int absorbedSoulCount;   // 正在吸收的魂魄数量
		/// <summary>
		/// Seconds the button has been held; Update adds Time.deltaTime each frame while isPressed.
		/// </summary>
		float longPressTime;
		/// <summary>
		/// Seconds since the last long-press batch; it only accumulates after longPressTime passes
		/// LONG_PRESS_TIME.
		/// </summary>
		float intervalTime;
		bool isLongPress;
		bool isPlayingNiuDong;
		const int Index_Niudong = 0;
		const int Index_LongPress = 1;
		const int Index_Point = 2;
		const int SOUL_NUM = 8;
		static readonly string[] FxName = { "8_niudong_01", "8_xinqingdian_02", "8_xinqingdian_03" };
		const float LONG_PRESS_TIME = 0.5f;
		#endregion
		
		#region 外部接口
		protected override void PreInit()
		{
			//第一次打开界面时初始化控件
			InitUI();
		}

		// 数据初始化
		protected override void PostInit()
		{
			// When the mood level reaches this limit, the bar is shown full and no more souls can
			// be spent.
			maxMoodLevel = QCommon.GetLimitMaxLevel(QMaxLevelLimitType.BEAST_MOOD);
			var soulCfgList = CfgManager.GetConfig<BeastCfg>();
			// Config entry i maps to slot i, so the list must have no more than SOUL_NUM entries
			// to fit the fixed-size arrays.
			for (int i = 0; i < soulCfgList.Count; i++)
			{
				var cfg = (BeastCfg)soulCfgList[i];
				var materialCfg = CfgManager.GetConfigById<MaterialCfg>(cfg.ItemId, false);
				SoulMaterials[i] = materialCfg;
				BeastSoulCounts[i] = QYBagData.Instance.GetGoodsCountInBag(cfg.ItemId);
				// Para1 of the soul's material config is the mood gained per soul, used as the
				// multiplier when souls are spent.
				BeastAddMoodCount[i] = materialCfg.Para1;
				SoulCountText[i].text = BeastSoulCounts[i].ToString();
			}
			UpdateBeastMoodInfo();
		}

		// 界面销毁时执行
		protected override void DoDestroy()
		{

		}

		// 打开UI时注册事件
		protected override void RegisterEvent()
		{
			// Data updates refresh the whole panel, and a level-up opens the level-up popup.
			QEventCenter.Instance.RegisterEvent(QEventType.BEAST_DATA_UPDATE,UpdateBeastMoodUI_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.BEAST_HARDNESS_LEVELUP, MoodLevelUp_Handler);
		}

		// 界面被关闭时注销事件
		protected override void UnregisterEvent()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.BEAST_DATA_UPDATE, UpdateBeastMoodUI_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.BEAST_HARDNESS_LEVELUP, MoodLevelUp_Handler);
		}

		// 界面被Close时执行
		protected override void DoSleepUI()
		{

		}

		// 出现规则说明帮助界面
		void OnClickBtnHelp(GameObject obj)
		{
			QUIManager.Instance.CreateHelpUi(130301); //130301 心情
		}

		// 控件赋值、动态数据赋值
		private void InitUI()
		{
			/// 静态控件
			Transform root = transform.Find("Root/Panel");
			Transform btnClose = root.Find("BtnClose");
			UIEventListener.Get(btnClose.gameObject).onClick = OnClick_BtnExit;
			Transform helpBtn = root.Find("BtnHelp_1");
			// 标题
			var title = root.Find("Title/Label").GetComponent<UILabel>();

			//-------------左侧区域--------
			Transform leftTab = root.Find("Left");
			btnMood = leftTab.Find("BtnMood");
			// 魂魄图标、数量、点击图标的回调函数传索引Index
			Transform moodObj = leftTab.Find("MoodObj");
			for (int i = 0; i < SoulPos.Length; i++)
			{
				Transform t = moodObj.Find("Pos_" + (i + 1));
				SoulPos[i] = t.gameObject;
				SoulCountText[i] = t.Find("Count").GetComponent<UILabel>();
				Transform imgObj = t.Find("Img");
				// Renaming each image to "Img_" plus its index lets OnClick_SoulImg recover the
				// slot from the name's trailing number.
				imgObj.name = "Img_" + i;
				UIEventListener.Get(imgObj.gameObject).onClick = OnClick_SoulImg;
			}
			//-------------右侧区域--------
			Transform rightTab = root.Find("Right");
			Desc = rightTab.Find("Desc").GetComponent<UILabel>();
			Transform moodPointTran = rightTab.Find("MoodPoint");
			MoodPointValue = moodPointTran.Find("Value").GetComponent<UILabel>();
			MoodPointDesc = moodPointTran.Find("Desc").GetComponent<UILabel>();
			MoodBar = moodPointTran.Find("MoodPercent/MoodBar").GetComponent<UIProgressBar>();
			MoodBarWidget = MoodBar.GetComponent<UIWidget>();
			PointEffectPos = MoodBar.transform.Find("PointEffectPos");
			Transform moodLevelTran = rightTab.Find("MoodLevel");
			MoodLevelValue = moodLevelTran.Find("Value").GetComponent<UILabel>();
			MoodLevelDes =moodLevelTran.Find("Desc").GetComponent<UILabel>();

			// 按下/抬起事件
			UIEventListener.Get(btnMood.gameObject).onPress = OnPress_BtnMood;
			// help
			UIEventListener.Get(helpBtn.gameObject).onClick = OnClickBtnHelp;

			// 赋文本
			title.text = QLanguage.GetLangCustom("Beast_Title_Mood");
			var moodPointText = moodPointTran.Find("Name").GetComponent<UILabel>();
			moodPointText.text = QLanguage.GetLangCustom("Beast_MoodPoint");
			moodPointText = moodLevelTran.Find("Name").GetComponent<UILabel>();
			moodPointText.text = QLanguage.GetLangCustom("BeastMood_MoodLevel");
			var soulBtnText = btnMood.Find("Label").GetComponent<UILabel>();
			soulBtnText.text = QLanguage.GetLangCustom("Beast_SoulFeeder");
		}

		private void UpdateBeastMoodUI_Handler(object param)
		{
			UpdateBeastMoodInfo();
		}

		private void MoodLevelUp_Handler(object param)
		{
			// The popup gets the previous level, the new level and the description label's current
			// text, so it shows whatever UpdateBeastMoodInfo last wrote there.
			QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_BeastLevelUp");
			QBeastLevelUpUIController ctrl = ui.objRoot.GetComponent<QBeastLevelUpUIController>();
			ctrl.SetParam(QBeastData.Instance.BeastInfo.mood_level - 1, QBeastData.Instance.BeastInfo.mood_level, MoodLevelDes.text);
		}
	
		private void UpdateBeastMoodInfo()
		{
			BeastDto info = QBeastData.Instance.BeastInfo;
			// Both the current and the next level's config are required; if either is missing,
			// nothing on the panel is updated.
			if (info == null) return;
			var curBeastMood = CfgManager.GetConfigById<BeastMoodCfg>(info.mood_level, true);
			var nextBeastMood = CfgManager.GetConfigById<BeastMoodCfg>(info.mood_level + 1, true);
			if (curBeastMood == null || nextBeastMood == null) return;
			Desc.text = QLanguage.GetLangCustom("Beast_Mood_Des_1");
			// Progress toward the next level as a fraction, e.g. mood 150 with RequiredMood 600
			// gives 0.25; at maxMoodLevel it is pinned to 1.
			MoodBar.value = info.mood_level < maxMoodLevel ? (info.mood*1.0f) / nextBeastMood.RequiredMood : 1;
			MoodPointValue.text = info.mood_level < maxMoodLevel ? "" + info.mood + "/" + nextBeastMood.RequiredMood : QLanguage.GetLangCustom("Common_Level_Max");
			MoodPointDesc.text = QLanguage.GetLangCustom("Beast_Mood_Info").Replace("%1","" + curBeastMood.LoseMood);
			MoodLevelValue.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + info.mood_level;
			string descStr = QLanguage.GetLangCustom("Beast_Mood_Des_2");
			descStr = descStr.Replace("%1", QLanguage.GetLang(LangConfig.BEASTMOOD_MOODNAME, curBeastMood.Id));
			descStr = descStr.Replace("%2", "" + QCommon.ConvertToPercent(curBeastMood.AttackRate, true));
			MoodLevelDes.text = descStr;
			
			for (int i = 0; i < SoulPos.Length; i++)
			{
				// Effect variant by stock: more than 100 souls gives 1, 1 to 100 gives 2, and 0 or
				// fewer gives 3. With index 2 and variant 2, CreateSoulEffect loads
				// "8_hunpo_3_02".
				int size = BeastSoulCounts[i] > 100 ? 1 : (BeastSoulCounts[i] > 0 ? 2 : 3);
				if (SoulEffectSize[i] != size || SoulEffects[i] == null)
				{
					CreateSoulEffect(i, size);	
				}
			}
		}
	
		/// <summary>
		/// 创建特效
		/// </summary>
		private void CreateEffect(int index, Vector3 pos)
		{
			Transform trans = null;
			//特效没有创建
			if (FxInfoArray[index] == null)
			{
				// Effects are parented under transUiFx and are not recreated later; repeat calls
				// only reactivate, restart and move the cached object.
				QFxManager.FxInfo effectInfo = QFxManager.Instance.CreateFxWithPool(FxName[index], 3, transUiFx, Vector3.zero, Quaternion.identity, false, 0f);
				if (effectInfo != null && effectInfo.fxObject != null)
				{
					if (index == Index_Niudong)
					{
						// 纽动缩放比例
						effectInfo.fxObject.transform.localScale = Vector3.one * 1.5f;
					}
					else
					{
						QFxManager.ScaleParticle(effectInfo, 0.6f);
					}
					FxInfoArray[index] = effectInfo;
					trans = effectInfo.fxObject.transform;
				}
				
			}
			else
			{
				trans = FxInfoArray[index].fxObject.transform;
			}
			if (trans != null)
			{
				trans.gameObject.SetActive(true);
				//播放特效
				QFxManager.Restart(trans);
				//设置位置
				trans.position = pos;
			}
		}

		private void HideEffect()
		{
			for (int i = 0; i < FxInfoArray.Length; i++)
			{
				if (FxInfoArray[i] != null && FxInfoArray[i].fxObject != null)
				{
					FxInfoArray[i].fxObject.SetActive(false);
				}
			}
		}

		private void CreateSoulEffect(int index, int size)
		{
			// The old pooled effect is released only when its variant differs; the new one is
			// created in either case.
			if (SoulEffects[index] != null && SoulEffectSize[index] != size)
			{
				QFxManager.Instance.ReleaseFx(SoulEffects[index]);
			}
			QFxManager.FxInfo effectInfo = QFxManager.Instance.CreateFxWithPool("8_hunpo_" + (index + 1) + "_0" + size, 3, SoulPos[index].transform, Vector3.zero, Quaternion.identity, false, 0f);
			if (effectInfo != null && effectInfo.fxObject != null)
			{
				SoulEffects[index] = effectInfo;
				SoulEffectSize[index] = size;
				// Each new slot effect restarts the slot's floating tween.
				FloatSoul(SoulPos[index], index);
			}
		}
	
		/// <summary>
		/// 更新心情值
		/// </summary>
		/// <param name="value"></param>
		private void UpdateMoodValue(int value)
		{
			BeastDto info = QBeastData.Instance.BeastInfo;
			if (info == null) return;
			
			// Changes the shared BeastInfo.mood before any server reply, so the bar moves at once
			// while souls are spent.
			info.mood += value;
			BeastMoodCfg curBeastMood = CfgManager.GetConfigById<BeastMoodCfg>(info.mood_level, true);
			var nextBeastMood = CfgManager.GetConfigById<BeastMoodCfg>(info.mood_level + 1, true);
			if (curBeastMood == null || nextBeastMood == null) return;
			MoodBar.value = info.mood_level < maxMoodLevel ? info.mood * 1.0f / nextBeastMood.RequiredMood : 1;
			MoodPointValue.text = info.mood_level < maxMoodLevel ? "" + info.mood + "/" + nextBeastMood.RequiredMood : QLanguage.GetLangCustom("Common_Level_Max");
			// Running out of souls in the chosen slot clamps the count to 0 and ends the press,
			// which stops Update from spending more.
			if (BeastSoulCounts[minSoulIndex] <= 0)
			{
				BeastSoulCounts[minSoulIndex] = 0;
				isPressed = false;
			}
			SoulCountText[minSoulIndex].text = (BeastSoulCounts[minSoulIndex].ToString());
			// A full bar also ends the press, so a long press cannot overshoot the next level
			// locally.
			if (MoodBar.value >= 1f)
			{
				MoodBar.value = 1f;
				isPressed = false;
			}
			var barWidget = MoodBar.value;
			// Maps the bar fraction onto -width/2 to +width/2 around the bar's transform, e.g.
			// width 400 and value 0.25 give x = -100.
			PointEffectPos.transform.localPosition = new Vector3(barWidget * MoodBarWidget.width - MoodBarWidget.width * 0.5f, 0, 0);
			if (isLongPress)
			{
				CreateEffect(Index_LongPress, PointEffectPos.position);
			}
			else
			{
				CreateEffect(Index_Point, PointEffectPos.position);
			}
			// A long press that was stopped here by an empty slot or a full bar sends its request
			// at once; the later release then sees hasRequest and sends nothing more.
			if (!isPressed && isLongPress)
			{
				HideEffect();
				RequestPleaseMood(absorbedSoulCount);
			}
		}

		/// <summary>
		/// 请求交互
		/// </summary>
		/// <param name="count">使用元魂数量</param>
		private void RequestPleaseMood(int count)
		{
			if (count > 0 && !hasRequest)
			{
				var beastInfo = QBeastData.Instance.BeastInfo;
				var CfgList = CfgManager.GetConfig<BeastCfg>();
				// Uses minSoulIndex, which is why OnPress_BtnMood calls this before InitValue
				// resets the index to -1.
				int id = ((BeastCfg)CfgList[minSoulIndex]).ItemId;
				int canDoCount = QYBagData.Instance.GetGoodsCountInBag(id);
				// The count is capped at the real bag count, so the local tally can never ask for
				// more souls than the bag holds.
				if (count > canDoCount)
				{
					count = canDoCount;
				}
				var soul = new BeastSoul { cfg_id = id, count = count };
				var soulList = new List<BeastSoul>();
				soulList.Add(soul);
				QBeastData.Instance.RequestPleaseBeast(beastInfo.front_beast_id, soulList);
				hasRequest = true;
			}
		}
	
		private void OnClick_BtnExit(GameObject obj)
		{
			QUIManager.Instance.RemoveUIByName("UI_BeastMood");
			// Broadcasts a data update after closing so other listeners can refresh from the mood
			// value changed locally here.
			QEventCenter.Instance.SendEvent(QEventType.BEAST_DATA_UPDATE, null);
		}

		private void OnClick_SoulImg(GameObject obj)
		{
			int index = QCommon.GetIntFromStringEnding(obj.name);
			// Rejects trailing numbers at or past the array length.
			if (index < SoulMaterials.Length)
			{
				QUIManager.Instance.CreateCommonGoodsTips(SoulMaterials[index].Id, false, null, 0);
			}
		}

		private void XiHun(int index)
		{
			// Effect name is picked from minSoulIndex, but its start position comes from index; it
			// tweens to the mood button over one second.
			var info = QFxManager.Instance.CreateFxWithPool("8_hunpo_xian_0" + (minSoulIndex + 1), 3, transUiFx, Vector3.zero, Quaternion.identity, true, 1.05f);
			if (info != null && info.fxObject != null)
			{
				Transform trans = info.fxObject.transform;
				trans.position = SoulPos[index].transform.position;
				TweenPosition.Begin(info.fxObject, 1f, btnMood.position);
			}
		}

		private void FloatSoul(GameObject obj, int index)
		{
			Vector3 pos = obj.transform.localPosition;
			// Ping-pongs the slot 15 units up and right; the duration grows with the index (index
			// 5 gives 4 seconds), so the slots drift out of step.
			TweenPosition tp = TweenPosition.Begin(obj, 3 + index * 0.2f, new Vector3(pos.x + 15, pos.y + 15, 0));
			tp.style = UITweener.Style.PingPong;
		}
	
		private void InitValue()
		{
			intervalTime = 0;
			longPressTime = 0;
			absorbedSoulCount = 0;
			minSoulIndex = -1;
			isLongPress = false;
			hasRequest = false;
			isPlayingNiuDong = false;
		}
	
		/// <summary>
		/// 长按按钮处理
		/// </summary>
		private void OnPress_BtnMood(GameObject obj, bool isPress)
		{
			isPressed = isPress;
			if (isPress)
			{
				// Resets all per-press state before choosing a slot, so nothing carries over from
				// an earlier press.
				InitValue();
				minSoulIndex = GetMinSoulIndex();
				QSoundManager.Instance.PlaySfx(12008, 1f, false, true);
				// At max level or with no usable slot, a tip is shown and isPressed is cleared so
				// Update spends nothing; the release then takes the else branch.
				if (QBeastData.Instance.BeastInfo.mood_level >= maxMoodLevel)
				{
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Beast_Mood_Level_Max"), 3, 1, 0f);
					isPressed = false;
				}
				else if (minSoulIndex == -1)
				{
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Beast_Mood_Soul_Not_Enough"), 1, 1, 0f);
					isPressed = false;
				}
			}
			else
			{
				QSoundManager.Instance.StopSfx(12008);
				// A release within LONG_PRESS_TIME counts as a tap and spends exactly one soul;
				// after a long press, the batches are already applied and only the effects are
				// hidden.
				if (longPressTime <= LONG_PRESS_TIME && QBeastData.Instance.BeastInfo.mood_level < maxMoodLevel && minSoulIndex != -1)
				{
					absorbedSoulCount = 1;
					BeastSoulCounts[minSoulIndex] -= absorbedSoulCount;
					int value = BeastAddMoodCount[minSoulIndex] * absorbedSoulCount;
					UpdateMoodValue(value);	
					XiHun(minSoulIndex);
				}
				else
				{
					HideEffect();
				}
				// Sends the total absorbed this press. After a tap this is 1, after a long press
				// it is the batch sum, and it is 0 when nothing was spent, in which case no
				// request is sent.
				RequestPleaseMood(absorbedSoulCount);
				InitValue();
			}
		}

		private void Update()
		{
			if (isPressed)
			{
				if (longPressTime > LONG_PRESS_TIME)
				{
					// 长按时吸收魂魄
					if (intervalTime > 0.2f)
					{
						// Batch size grows with hold time as (seconds × 10)^0.6, truncated: 0.7 s
						// gives 7^0.6 ≈ 3.2, so 3 souls; 2 s gives 20^0.6 ≈ 6.03, so 6 souls.
						int soulCount = (int)Mathf.Pow(longPressTime * 10, 0.6f);
						// The batch is capped by the slot's remaining stock; reaching 0 then makes
						// UpdateMoodValue end the press.
						soulCount = BeastSoulCounts[minSoulIndex] < soulCount ? BeastSoulCounts[minSoulIndex]: soulCount;
						BeastSoulCounts[minSoulIndex] -= soulCount;
						absorbedSoulCount += soulCount;
						int value = BeastAddMoodCount[minSoulIndex] * soulCount;
						UpdateMoodValue(value);
						XiHun(minSoulIndex);
						isLongPress = true;
						intervalTime = 0;

						// 长按时播放纽动特效
						if (!isPlayingNiuDong)
						{
							isPlayingNiuDong = true;
							CreateEffect(Index_Niudong, btnMood.position);
						}
					}
					else
					{
						intervalTime += Time.deltaTime;
					}
				}
				longPressTime += Time.deltaTime;
			}
		}

		/// <summary>
		/// Returns the lowest slot index with souls left whose beast id (index + 1) is in
		/// opened_beast_id. It does not look for the slot with the fewest souls, and it returns -1
		/// when no slot qualifies.
		/// </summary>
		private int GetMinSoulIndex()
		{
			for (int i = 0; i < BeastSoulCounts.Length; i++)
			{
				BeastDto info = QBeastData.Instance.BeastInfo;
				if (BeastSoulCounts[i] > 0 && info.opened_beast_id.Contains(i + 1))
				{
					return i;
				}
			}
			return -1;
		}
		#endregion
	}
}
