/*
 * Shows the rewards of a finished hunt round. InitUI clones a hidden item template once for each
 * entry in QHuntData.roundDrops and lays the clones out centered in a row. It then clears that
 * list, so the same drops are not shown again. Clicking an item opens the goods tips for its
 * config id, and the button closes the panel.
 */
using UnityEngine;

namespace MELVERIX
{
	public class QHuntRoundRewardUIController : QBaseController
	{
        // reward item
        private Transform ItemPrefab;

        private QHuntData data;

        #region for auto CSharpToLua

        public QHuntRoundRewardUIController()
        { }

        #endregion
		
		protected override void PreInit()
		{
			data = QHuntData.Instance;
            InitUI();
		}
		
		private void InitUI()
		{
			Transform root = transform.Find("Root/Panel/bg");
			Transform BtnExit = root.Find("Btn");
			ItemPrefab = root.Find("ItemPrefab");
			// The template stays hidden; only its active clones are shown.
			ItemPrefab.gameObject.SetActive(false);

            int itemSize = ItemPrefab.Find("Bg").GetComponent<UISprite>().width;
            // Positions come from the template's local position, the drop count and the width of
            // its Bg sprite, one slot per drop. With no drops, no items are created.
            Vector3[] posArray = QCommon.GetAlignCenterPos_Horizontal(ItemPrefab.localPosition, data.roundDrops.Count, itemSize);
            for (int i = 0; i < data.roundDrops.Count; i++)
            {
                QDropParam param = data.roundDrops[i];
                
                GameObject obj = (GameObject)Instantiate(ItemPrefab.gameObject);
                Transform trans = obj.transform;
                trans.parent = ItemPrefab.parent;
                trans.LocalNormalize();
                trans.localPosition = posArray[i];
                obj.SetActive(true);
                DisplayGoods(trans, param.ConfigId, param.Count);
            }
            // Clearing only after the loop keeps posArray and the loop in step with the same
            // count.
            data.roundDrops.Clear();

			UIEventListener.Get(BtnExit.gameObject).onClick = OnClick_BtnExit;
			
			UILabel label = root.Find("Label").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("Hunt_Complete");
			
			UILabel label2 = BtnExit.Find("Label").GetComponent<UILabel>();
			label2.text = QLanguage.GetLangWithSpace("Common_OK");
		}

        // 物品显示
        private void DisplayGoods(Transform trans, int rewardId, int _count)
        {
            // The item's name carries its config id, which OnClick_Goods reads back from the end
            // of the name.
            trans.name = rewardId.ToString();
            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(rewardId);
            QCommon.SetCommonItemSprite(trans, param, _count);
			
			UIEventListener.Get(trans.gameObject).onClick = OnClick_Goods;
		}

		private void OnClick_Goods(GameObject obj)
		{
			int goodsId = QCommon.GetIntFromStringEnding(obj.name);
			QUIManager.Instance.CreateCommonGoodsTips(goodsId);
		}
        
        private void OnClick_BtnExit(GameObject obj)
		{
            QUIManager.Instance.RemoveUIByName("UI_HuntRoundReward");
		}
	}
}
