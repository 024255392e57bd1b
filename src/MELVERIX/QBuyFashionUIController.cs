/*
 * Shows a purchase dialog for one fashion config, with up to three price tabs backed by the price
 * config ids ItemId1 to ItemId3. The caller sets the config through SetItem. PostInit then fills
 * each tab and the player's charm and diamond balances, and hides tabs whose id is zero or less. A
 * buy click runs the charm, currency and level checks, then a confirm popup, then a cost reminder,
 * and at the end sends the purchase request. _selectedID carries the chosen price id across these
 * callbacks, and the dialog closes itself when the buy event arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

namespace MELVERIX
{
    public class QBuyFashionUIController : QBaseController
    {
        private Transform _cachedTrans;
		private UILabel _lbCharm = null;
        private UILabel _lbDiamond = null;
        private Transform DiamondIcon;
        private Transform TipsPoint;
        private UILabel _lbRedDiamond = null;
		private UILabel _lbDesc = null;
        /// <summary>
        /// Set by SetItem. Its FashionType picks which config table GetCost and GetTimeString read,
        /// so every price and duration lookup depends on it.
        /// </summary>
        private FashionCfg _fashionCfg = null;
        /// <summary>
        /// Price config id of the last clicked tab, kept so that ConfirmBuy and DoBuyAfterRemind
        /// act on the same choice after the popup returns. A value of zero stops ConfirmBuy from
        /// doing anything.
        /// </summary>
        private int _selectedID = 0;

        /// <summary>
        /// One transform per tab, found as Tab_0 to Tab_2. The array length fixes how many price
        /// options the dialog can show.
        /// </summary>
        private Transform[] items = new Transform[3];

        public QBuyFashionUIController()
        { }

        override protected void PreInit()
        {
            base.PreInit();

            _cachedTrans = this.transform;
            Transform panel = _cachedTrans.Find(@"Root/Panel");
            Transform buyInfo = panel.Find(@"BuyInfo");
            Transform title = buyInfo.Find(@"Title");
            _lbCharm = title.Find(@"Charm/Label").GetComponent<UILabel>();
            DiamondIcon = title.Find("BlueDiamond");
            UIEventListener.Get(DiamondIcon.gameObject).onClick = OnClickDiamondIcon;
            TipsPoint = title.Find("BlueDiamond/TipsPoint");
            _lbDiamond = title.Find(@"BlueDiamond/Label").GetComponent<UILabel>();
            _lbRedDiamond = title.Find(@"RedDiamond/Label").GetComponent<UILabel>();
            _lbDesc = title.Find(@"Desc").GetComponent<UILabel>();

            // Every tab gets the shared buy label here, but the buy click handler is only attached
            // in ShowItem, once a config and a valid price id are known.
            for (int i = 0; i < items.Length; ++i)
            {
                items[i] = buyInfo.Find(@"Tab_" + i.ToString());
                UILabel lab = items[i].Find("Button/Label").GetComponent<UILabel>();
                lab.text = QLanguage.GetLangCustom(@"Common_Buy");
            }

            // Clicking the background mask closes the dialog by the same path as a finished
            // purchase.
            Transform btnClose = _cachedTrans.Find(@"Root/MaskBg");
            UIEventListener.Get(btnClose.gameObject).onClick = OnClickBtnClose;

            UILabel titleName = title.Find("Name").GetComponent<UILabel>();
            titleName.text = QLanguage.GetLangCustom(@"Buy_Fashion_Title");
        }

        private void OnClickDiamondIcon(GameObject g)
        {
            QCommon.CreateDiamondTips(TipsPoint);
        }

        override protected void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EEvent_BuyFashion, Handler_BuyFashion);
            // The diamond display is refreshed on each blue diamond balance change while the
            // dialog is registered.
            QEventCenter.Instance.RegisterEvent(QEventType.EEvent_BlueDiamond_Update, RefreshDiamondShow_Handler);
        }

        override protected void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EEvent_BuyFashion, Handler_BuyFashion);
            QEventCenter.Instance.UnregisterEvent(QEventType.EEvent_BlueDiamond_Update, RefreshDiamondShow_Handler);
        }

        private void RefreshDiamondShow_Handler(object param)
        {
            QCommon.SetLimitTimeDiamond(DiamondIcon, _lbDiamond.transform);
        }

		override protected void PostInit()
        {
            base.PostInit();

            // Tabs are only filled if SetItem ran before PostInit. Otherwise they keep their
            // prefab state and no buy handler is attached, so the buy path that reads _fashionCfg
            // can't be reached.
            if (_fashionCfg != null)
            {
                for (int i = 0; i < 3; ++i)
                {
                    ShowItem(items[i], _fashionCfg, i);
                }
            }

            // Balances are read once here and are not refreshed by the events above, apart from
            // the diamond icon handler.
            _lbCharm.text = QYPlayerInfoData.Instance.PlayerInfo.public_info.glamour_info.can_use_glamour.ToString();
            _lbDiamond.text = QYPlayerInfoData.Instance.PlayerInfo.blue_diamond.ToString();
            _lbRedDiamond.text = QYPlayerInfoData.Instance.PlayerInfo.red_diamond.ToString();
			if (_fashionCfg != null)
			{
				_lbDesc.text = QLanguage.GetLang(LangConfig.FASHION_ABSTRACT, _fashionCfg.Id);
			}
        }

        public void SetItem(FashionCfg cfg)
        {
            _fashionCfg = cfg;
        }

        /// <summary>
        /// Goes from tab index to price id, then to costs and duration, and shows the item icon,
        /// quality border and coloured name from the fashion's ItemId. A price id of zero or less
        /// hides the tab and leaves its button without a click handler.
        /// </summary>
        private void ShowItem(Transform t, FashionCfg cfg, int id)
        {
            int fpid = GetPriceCfgID(id);
            if (fpid <= 0)
            {
                t.gameObject.SetActive(false);
                return;
            }

            int charmCost;
            int diamondCost;
            int diamondType;
            GetCost(fpid, out charmCost, out diamondCost, out diamondType);

            Transform icon = t.Find("Icon");
            UISprite iconSp = icon.GetComponent<UISprite>();
            UISprite borderSp = icon.Find(@"Border").GetComponent<UISprite>();
            QGoodsIconParamStruct goodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfg.ItemId, null);
            QCommon.SetIconSprite(iconSp, goodsIconParam.Icon, goodsIconParam.AtlasName);
            QCommon.SetBorderSprite(borderSp, goodsIconParam.Quality);

            string fashionName = QCommon.GetColorString(goodsIconParam.Name, QCommon.GetQualityColor(goodsIconParam.Quality));
            fashionName += GetTimeString(fpid);
            UILabel lab = t.Find(@"Name").GetComponent<UILabel>();
            lab.text = fashionName;

            lab = t.Find(@"Diamond/Label").GetComponent<UILabel>();
            lab.text = diamondCost.ToString();

            lab = t.Find(@"Charm/Label").GetComponent<UILabel>();
            lab.text = charmCost.ToString();

            Transform diamond = t.Find(@"Diamond");
            UISprite diaSp = diamond.GetComponent<UISprite>();
            // The currency sprite comes from the currency type, so each tab shows which currency
            // it charges.
            diaSp.spriteName = QCommon.GetAttributeIcon(diamondType);

            Transform btnBuy = t.Find("Button");
            UIEventListener.Get(btnBuy.gameObject).onClick = OnClickBtnBuy;
        }

        /// <summary>
        /// Builds the duration suffix that is appended to the item name, read from the same table
        /// GetCost uses for this FashionType. This switch mirrors the one in GetCost, so a new
        /// FashionType needs both. A FashionType outside 1 to 5 leaves type at 0 and time empty.
        /// </summary>
        private string GetTimeString(int fpid)
        {
            int type = 0;
            string time = string.Empty;
            switch (_fashionCfg.FashionType)
            {
                case 1:
				case 2:
					{
						FashionPriceCfg fpCfg = CfgManager.GetConfigById<FashionPriceCfg>(fpid);
						type = fpCfg.TimeType;
						time = fpCfg.LastTime;
						break;
					}
                case 4:
					{
						AuxiliaryPetCfg apCfg = CfgManager.GetConfigById<AuxiliaryPetCfg>(fpid);
						type = apCfg.TimeType;
						time = apCfg.LastTime;
						break;
					}
                case 3:
					{
						WingCfg wCfg = CfgManager.GetConfigById<WingCfg>(fpid);
						type = wCfg.TimeType;
						time = wCfg.LastTime;
						break;
					}
                case 5:
                    {
                        MountCfg wCfg = CfgManager.GetConfigById<MountCfg>(fpid);
                        type = wCfg.TimeType;
                        time = wCfg.LastTime;
                        break;
                    }
            }

            string show = string.Empty;
            switch (type)
            {
                case (int)ResTimeTypeDef.eInfinite:
                    show = QLanguage.GetLangCustom(@"Buy_Fashion_Time_Infinite");
                    show = QLanguage.GetLangCustom(@"Buy_Fashion_Item_Time_Patten").Replace(@"%1", show);
                    break;
                case (int)ResTimeTypeDef.eSeconds:
                case (int)ResTimeTypeDef.eTimeStamp:
                    // Seconds and timestamp types both parse LastTime as seconds and cut it down
                    // to whole days. For example, 259200 / 3600 = 72, then 72 / 24 = 3 days;
                    // anything under 86400 shows 0 days. int.Parse throws a FormatException if
                    // LastTime is not an integer.
                    int days = int.Parse(time);
                    days = days / 3600 / 24;
                    show = days.ToString() + QLanguage.GetLangCustom(@"Common_Day");
                    show = QLanguage.GetLangCustom(@"Buy_Fashion_Item_Time_Patten").Replace(@"%1", show);
                    break;
                default:
                    show = string.Empty;
                    break;
            }

            return show;
        }

        /// <summary>
        /// Maps tab index 0, 1 and 2 to ItemId1, ItemId2 and ItemId3. Any other index returns 0,
        /// which callers treat as no price.
        /// </summary>
        private int GetPriceCfgID(int index)
        {
            int id = 0;
            switch (index)
            {
                case 0:
                    id = _fashionCfg.ItemId1;
                    break;
                case 1:
                    id = _fashionCfg.ItemId2;
                    break;
                case 2:
                    id = _fashionCfg.ItemId3;
                    break;
            }

            return id;
        }

        private void OnClickBtnBuy(GameObject g)
        {
            // The tab index is taken from the name of the clicked button's parent, which PreInit
            // looked up as Tab_N. Its price id is stored before any check so that ConfirmBuy uses
            // the same choice.
            Transform t = g.transform.parent;
            int tabId = QCommon.GetIntFromStringEnding(t.name);
            int fpid = GetPriceCfgID(tabId);
            _selectedID = fpid;

            int charmCost;
            int diamondCost;
            int diamondType;
            GetCost(fpid, out charmCost, out diamondCost, out diamondType);
            // The checks run in the order charm, currency, level. Only the first one that fails
            // shows a red tip, and no popup or request follows.
            if (QYPlayerInfoData.Instance.PlayerInfo.public_info.glamour_info.total_glamour < charmCost)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom(@"Buy_Fashion_Glamour_Not_Enough"), (int)TipsDef.eType.eTips_Red);
            }
            else if (!QCommon.IsMoneyEnough(diamondType, diamondCost))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom(@"Diamond_Not_Enough"), (int)TipsDef.eType.eTips_Red);
            }
            else if (QYPlayerInfoData.Instance.Level < _fashionCfg.LevelLimit)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom(@"Buy_Fashion_Level_Too_Low"), (int)TipsDef.eType.eTips_Red);
            }
            else
            {
                QGoodsIconParamStruct icon = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(_fashionCfg.ItemId, null);
				string content = QLanguage.GetLangCustom(@"Buy_Fashion_Confirm");
                // The confirm text fills %1 with the charm cost, %2 with the diamond cost, %3 with
                // the currency text and %4 with the item name.
                content = content.Replace(@"%1", charmCost.ToString());
                content = content.Replace(@"%2", diamondCost.ToString());
                content = content.Replace(@"%3", QCommon.GetCostTextByType(diamondType));
                content = content.Replace(@"%4", icon.Name);
                List<string> btnList = new List<string>() { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK") };
                // Callbacks line up with the button list by position: Cancel has no callback, and
                // OK runs ConfirmBuy.
                List<QCommonPopupUIController.Callback> cbList = new List<QCommonPopupUIController.Callback>() { null, ConfirmBuy };
                QCommon.CreateCommonPopup(content, btnList, cbList);
            }
        }

        /// <summary>
        /// Recomputes the cost from _selectedID and passes the diamond amount to the cost reminder,
        /// which continues to DoBuyAfterRemind.
        /// </summary>
        private void ConfirmBuy()
        {
            if (_selectedID > 0)
            {
                int charmCost;
                int diamondCost;
                int diamondType;
                GetCost(_selectedID, out charmCost, out diamondCost, out diamondType);

                QCommon.ShowCostRemind(diamondCost, DoBuyAfterRemind, 5);
            }
        }

        private void DoBuyAfterRemind()
        {
            // Sends the fashion's own Id together with the chosen price config id. The dialog
            // closes when EEvent_BuyFashion comes back.
            QYPlayerInfoData.Instance.RequestBuyFashion(_fashionCfg.Id, _selectedID);
        }

        /// <summary>
        /// Reads the charm cost, currency amount and currency type from the table that FashionType
        /// picks: 1 and 2 use FashionPriceCfg, 3 uses WingCfg, 4 AuxiliaryPetCfg and 5 MountCfg.
        /// Any other FashionType leaves all three outputs at 0.
        /// </summary>
        private void GetCost(int id, out int charmCost, out int diamondCost, out int diamondType)
        {
            charmCost = 0;
            diamondCost = 0;
            diamondType = 0;
            switch (_fashionCfg.FashionType)
            {
                case 1:
				case 2:
					{
						FashionPriceCfg fpCfg = CfgManager.GetConfigById<FashionPriceCfg>(id);
						charmCost = fpCfg.CharmCost;
						diamondCost = fpCfg.DiamondCost;
						diamondType = fpCfg.DiamondType;
						break;
					}
                case 4:
					{
						AuxiliaryPetCfg apCfg = CfgManager.GetConfigById<AuxiliaryPetCfg>(id);
						charmCost = apCfg.CharmCost;
						diamondCost = apCfg.DiamondCost;
						diamondType = apCfg.DiamondType;
						break;
					}
                case 3:
					{
						WingCfg wCfg = CfgManager.GetConfigById<WingCfg>(id);
						charmCost = wCfg.CharmCost;
						diamondCost = wCfg.DiamondCost;
						diamondType = wCfg.DiamondType;
						break;
					}
                case 5:
                    {
                        MountCfg wCfg = CfgManager.GetConfigById<MountCfg>(id);
                        charmCost = wCfg.CharmCost;
                        diamondCost = wCfg.DiamondCost;
                        diamondType = wCfg.DiamondType;
                        break;
                    }
            }
        }

        private void OnClickBtnClose(GameObject g)
        {
            QUIManager.Instance.RemoveUIByName("UI_BuyFashion");
        }

        private void Handler_BuyFashion(object p)
        {
            // The purchase event closes the dialog through the close button's path. The GameObject
            // argument is not read, so null is passed.
            OnClickBtnClose(null);
        }
    }
}
