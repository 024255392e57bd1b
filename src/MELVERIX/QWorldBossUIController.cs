/*
 * Fills a world boss panel from the latest combat message. On each UIEvent_WorldBossMessage it
 * sets the hp bar and countdown, writes ranking rows from itemBg1 onward, and shows or hides the
 * player's own row in itemBg6. The row widgets are looked up again for every message rather than
 * cached.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
	public class QWorldBossUIController : QBaseController
	{
		/// <summary>
		/// How the screen is opened: the mode QGameModeManager.OpenUI passes on for the world boss.
		/// </summary>
		public enum Exit
		{
			Auto = 1,
		}

		private QWorldBossData _data;
		private Transform transPanel;
		private UIProgressBar bossHp;
		private QCountDownLabelController countDownTimeController;

		public QWorldBossUIController()
		{

		}

		protected override void PreInit()
		{
			_data = QWorldBossData.Instance;
			InitUI();
		}

		protected override void PostInit()
		{
		}

		protected override void DoDestroy()
		{

		}

		protected override void RegisterEvent()
		{
			QEventCenter.Instance.RegisterEvent(QEventType.UIEvent_WorldBossMessage, OnWorldBossInit_Handler);
		}

		protected override void UnregisterEvent()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.UIEvent_WorldBossMessage, OnWorldBossInit_Handler);
		}

		private void InitUI()
		{
			transPanel = this.transform.Find("Root/Panel");
			Transform transHp = transPanel.Find("Progress");
			bossHp = transHp.GetComponent<UIProgressBar>();
			countDownTimeController = transPanel.Find("BottomRight/Labeltime").GetComponent<QCountDownLabelController>();
		}

		private void OnWorldBossInit_Handler(object param)
		{
			WorldBossCombatDto bossInfo = _data.internalData.bossInfo;
			// The remaining hp is divided by boss_max_hp before it is assigned to the bar.
			bossHp.value = (float)bossInfo.boss_left_hp / bossInfo.boss_max_hp;
			// Restarts the countdown label from the boss_left_time carried in each message.
			countDownTimeController.SetCountDownTimeAux(bossInfo.boss_left_time);
			List<WorldBossRankDto> list = bossInfo.top_five_rank;
			// Rows are matched by position as itemBg1, itemBg2 and so on. Entries with no matching
			// row in the hierarchy are skipped.
			for (int i = 0; i < list.Count; i++)
			{
				Transform go = transPanel.Find("BottomRight/itemBg" + (i + 1));
				if (go != null)
				{
					UILabel lblRank = go.Find("LabelRank").GetComponent<UILabel>();
					UILabel lblName = go.Find("LabelName").GetComponent<UILabel>();
					UILabel lblDamage = go.Find("LabelDamage").GetComponent<UILabel>();
					lblRank.text = (i + 1).ToString();
					lblName.text = list[i].name;
					// Damage is shown as the full number, not the shortened form the HUD uses.
					lblDamage.text = list[i].damage.ToString();
				}
			}
			// itemBg6 is reserved for the player's own entry.
			Transform myselfTrans = transPanel.Find("BottomRight/itemBg6");
			if (bossInfo.myself_rank == null)
			{
				// The player's row is hidden when the message has no self entry and shown again
				// when a later message has one.
				myselfTrans.gameObject.SetActive(false);
				return;
			}
			myselfTrans.gameObject.SetActive(true);
			WorldBossRankDto self = bossInfo.myself_rank;
			UILabel lblMyRank = myselfTrans.Find("LabelRank").GetComponent<UILabel>();
			UILabel lblMyName = myselfTrans.Find("LabelName").GetComponent<UILabel>();
			UILabel lblMyDamage = myselfTrans.Find("LabelDamage").GetComponent<UILabel>();
			// The own row shows the rank sent by the server, not a position in the list.
			lblMyRank.text = self.rank.ToString();
			lblMyName.text = self.name;
			lblMyDamage.text = self.damage.ToString();
		}
	}

}
