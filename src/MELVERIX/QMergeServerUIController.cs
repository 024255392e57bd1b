/*
 * Fills a merge-server notice from QYGlobalData.Instance.MergeServerInfo when PreInit runs. It
 * sets the server and time labels and builds two reward grids, one from the basic item list and
 * one from the extra list. If the info is null, those labels stay empty and no rewards are shown.
 * The titles and rules always come from language keys. Clicking a reward opens goods tips for the
 * config id stored in its name; the close button removes "UI_NoticeHe".
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
	public class QMergeServerUIController : QBaseController
	{
		
		UILabel serverDescLabel;
		UILabel timeDescLabel;
		UILabel ruleDescLabel;

		protected override void PreInit()
		{
			InitUI();
		}

		private void InitUI()
		{
            Transform tempPanel = transform.Find("Root/Panel");
            Transform BtnClose = tempPanel.Find("BtnClose");
			UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;


			Transform Content = tempPanel.Find("Content");
			UILabel Server = Content.Find("Server").GetComponent<UILabel>();
			serverDescLabel = Server.transform.Find("Desc").GetComponent<UILabel>();
			// Emptied first so nothing shows when no merge info exists.
			serverDescLabel.text = "";

			UILabel time = Content.Find("Time").GetComponent<UILabel>();
			timeDescLabel = time.transform.Find("Desc").GetComponent<UILabel>();
			timeDescLabel.text = "";

			UILabel rule = Content.Find("Rule").GetComponent<UILabel>();
			ruleDescLabel = rule.transform.Find("ScrollView/Desc").GetComponent<UILabel>();

            Transform iconTemplate = tempPanel.Find("IconTemplate");
			// The template stays inactive; only activated clones appear in the grids.
			iconTemplate.gameObject.SetActive(false);

			UILabel rewardLeft = tempPanel.Find("RewardLeft/Desc").GetComponent<UILabel>();
			UIGrid rewardLeftGrid = tempPanel.Find("RewardLeft/Grid").GetComponent<UIGrid>();
			UILabel rewardRight = tempPanel.Find("RewardRight/Desc").GetComponent<UILabel>();
			UIGrid rewardRightGrid = tempPanel.Find("RewardRight/Grid").GetComponent<UIGrid>();

			ProtoBuf.MergeGiftInfoDto MergeServerInfo = QYGlobalData.Instance.MergeServerInfo;
			if (MergeServerInfo != null)
			{
				serverDescLabel.text = MergeServerInfo.merge_server;
				timeDescLabel.text = MergeServerInfo.merge_time;
				SetReward(iconTemplate, MergeServerInfo.item_info, rewardLeftGrid);
				SetReward(iconTemplate, MergeServerInfo.extra_item_info, rewardRightGrid);
			}

			Server.text = QLanguage.GetLangCustom("MergeServer");
			time.text = QLanguage.GetLangCustom("MergeServer_Time");
			rule.text = QLanguage.GetLangCustom("MergeServer_Rule");
			ruleDescLabel.text = QLanguage.GetLangCustom("MergeServer_RuleDesc");
			rewardLeft.text = QLanguage.GetLangCustom("MergeServer_BasicReward");
			rewardRight.text = QLanguage.GetLangCustom("MergeServer_ExtraReward");
		}

		/// <summary>
		/// Adds one icon per ItemDto and never clears the grid, so each call adds more items;
		/// InitUI calls it once per list.
		/// </summary>
		void SetReward(Transform template, List<ItemDto> rewards, UIGrid grid)
		{
			for (int i = 0; i < rewards.Count; i++)
			{
				Transform goods = ((GameObject)Instantiate(template.gameObject)).transform;
				goods.gameObject.SetActive(true);
				// The config id is stored as the name so OnClick_RewardItem can parse it back.
				goods.name = rewards[i].cfg_id.ToString();
				goods.parent = grid.transform;
				goods.LocalNormalize();

				QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(rewards[i].cfg_id);
				QCommon.SetCommonItemSprite(goods, param, rewards[i].count);

				UIEventListener.Get(goods.gameObject).onClick = OnClick_RewardItem;
			}

			grid.repositionNow = true;
		}

	
		private void OnClick_BtnClose(GameObject obj)
		{
            QUIManager.Instance.RemoveUIByName("UI_NoticeHe");
		}

		private void OnClick_RewardItem(GameObject obj)
		{
			// Parses the cfg_id written into the name by SetReward.
			QUIManager.Instance.CreateCommonGoodsTips(int.Parse(obj.name));
		}
	}
}
