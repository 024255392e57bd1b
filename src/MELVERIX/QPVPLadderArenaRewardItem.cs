/*
 * Displays one reward in the ladder arena credits exchange list and reports clicks back to its
 * owner. PreInit caches the child transforms, shows the empty placeholder group and wires the icon
 * and exchange button to the two callback delegates. ShowItem fills the entry from a
 * LadderCreditsRewardCfg, picks the price for the current purchase count and works out whether the
 * exchange is allowed. It then passes that result to TransState, which is the only place the
 * button's enabled state is set. Each click handler passes this item to its delegate, so the owner
 * can read rewardCfg from it.
 */
using UnityEngine;

namespace MELVERIX
{
	public class QPVPLadderArenaRewardItem : QBaseController
	{
		Transform m_grpNoItem;
		Transform m_grpItem;
		Transform m_icon;
		Transform m_btnGet;
		Transform limitTrans;

		UILabel m_lbButtonBuy;

		[System.NonSerialized]
		public LadderCreditsRewardCfg rewardCfg;
		MaterialCfg matCfg;

		// Callback Def
		public delegate void OnButtonClickedCall(QPVPLadderArenaRewardItem item);
		[System.NonSerialized]
		public OnButtonClickedCall onButtonClicked = null;

		public enum ItemState
		{
			Unavialable,
			Avialable,
		}
		
	    [System.NonSerialized]
		public OnButtonClickedCall onIconClicked = null;

		#region override methods
	    Transform m_transform;
		protected override void PreInit()
		{
			m_transform = transform;
			m_grpNoItem = m_transform.Find("NoItem");
			m_grpItem = m_transform.Find("Item");
			// The icon, Limit marker and ButtonBuy are looked up under the Item group, not the
			// root, so the prefab must nest them there.
			m_icon = m_grpItem.Find("ItemIcon");
            limitTrans = m_grpItem.Find("Limit");
            limitTrans.gameObject.SetActive(false);
			m_btnGet = m_grpItem.Find("ButtonBuy");
			m_lbButtonBuy = m_btnGet.Find("Label").GetComponent<UILabel>();
			
            m_grpNoItem.gameObject.SetActive(true);
            m_grpItem.gameObject.SetActive(false);
			UIEventListener.Get(m_icon.gameObject).onClick = OnIconClicked;
            UIEventListener.Get(m_btnGet.gameObject).onClick = OnButtonClicked;
			UILabel lb = m_btnGet.Find("Label").GetComponent<UILabel>();
			lb.text = QLanguage.GetLangCustom("Setting_Exchange");
		}

		#endregion
		
		public void ShowItem(LadderCreditsRewardCfg dt, ItemState state, int buyCount)
		{
			// ShowItem can run before PreInit has been called. A null m_transform means nothing is
			// cached yet, so PreInit runs here. That also resets the group visibility and rebinds
			// both click handlers before the data is filled in.
			if (m_transform == null)
			{
				PreInit();
			}

			UILabel lb_ItemCount = m_icon.Find("Count").GetComponent<UILabel>();
			UILabel lb_ItemName = m_grpItem.Find("Label_ItemName").GetComponent<UILabel>();
            UILabel lb_Credits = m_grpItem.Find("Img_ItemPrice/Label_ItemPrice").GetComponent<UILabel>();

            //Show / Hide
            m_grpNoItem.gameObject.SetActive(false);
            m_grpItem.gameObject.SetActive(true);

			//Cfg Data
			rewardCfg = dt;

			//ID 小于10000的都是货币
			if (dt.ItemId < 10000)
			{
                lb_ItemName.text = QLanguage.GetLang(LangConfig.MATERIAL_NAME, dt.ItemId);
			}
			else
			{
				matCfg = CfgManager.GetConfigById<MaterialCfg>(dt.ItemId);
				// When the material config is missing, the method returns after the Item group is
				// already visible and rewardCfg is set. The icon, price, count and button state
				// then keep whatever they held before.
				if (matCfg == null)
				{
					Debug.LogError("PVPLadder Reward Item CFG has no item!");
					return;
				}

                lb_ItemName.text = QLanguage.GetLang(LangConfig.MATERIAL_NAME, dt.ItemId);
			}

			QGoodsIconParamStruct qGoodsIconParamStruct = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(dt.ItemId);
			QCommon.SetCommonItemSprite(m_icon, qGoodsIconParamStruct, 1, false);
			lb_ItemName.text = qGoodsIconParamStruct.Name;

            // The price grows with each purchase and stays at the last entry once the list runs
            // out. Example: CreditsList = [10, 20, 30]; buyCount 1 gives index 1 and a price of
            // 20, while buyCount 5 gives Min(2, 5) = 2 and a price of 30.
            int index = Mathf.Min(dt.CreditsList.Count - 1, buyCount);
            lb_Credits.text = dt.CreditsList[index].ToString();
			lb_ItemCount.text = dt.ItemNum.ToString();

            limitTrans.gameObject.SetActive(dt.Limit > 0);

            // The caller's state is only raised to Avialable here, when the player's credits cover
            // the current price. Otherwise it stays as passed in. The purchase limit below can
            // still force it back to Unavialable.
            if (QPVPLadderArenaData.Instance.credits >= dt.CreditsList[index])
            {
                state = ItemState.Avialable;
            }

            if (dt.Limit > 0)
            {
                // Shows the remaining exchanges in brackets. Example: Limit 3 and buyCount 1 shows
                // "(2)". With buyCount 4, Max clamps the value to "(0)" and the state becomes
                // Unavialable.
                m_lbButtonBuy.text = QLanguage.GetLangCustom("Setting_Exchange") + "(" + Mathf.Max(0, dt.Limit - buyCount) + ")";
                if (buyCount >= dt.Limit)
                {
                    state = ItemState.Unavialable;
                }
            }
            else
            {
                m_lbButtonBuy.text = QLanguage.GetLangWithSpace("Setting_Exchange", 1);
            }
            
            TransState(state);
		}

		public void TransState(ItemState state)
        {
            // Only Avialable enables the button; any other state disables it.
            QCommon.SetBtnEnabled(m_btnGet, state == ItemState.Avialable);
		}

		private void OnIconClicked(GameObject item)
		{
			// Clicks are ignored when no handler is assigned.
			if (onIconClicked != null)
			{
				onIconClicked(this);
			}
		}

		private void OnButtonClicked(GameObject item)
		{
			if (onButtonClicked != null)
			{
				onButtonClicked(this);
			}
		}
	}
}
