/*
 * Runs the fixed-price purchase dialog for a traded lot. SetParam shows the icon, name, amount and
 * total price, and can hide the buy button. Buying checks funds and passes through the cost
 * reminder. Totals above a configured cost also get a confirmation popup before ComfirmBuy calls
 * the caller's callback and closes the dialog. Each step recomputes the total as amount ×
 * unit_price instead of storing it.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// 这个是一口价的UI，类似于支付报价和数量，取消购买的功能
    /// </summary>
    public class QCommonBuyTradeItemUIController : QBaseController
    {
        private Transform _icon;
        private UILabel _nameLabel;
        private UILabel _countLabel;
        private UILabel _costLabel;
        private UISprite _costSprite;

        private Transform _btnRecharge;
        private Transform _btnBuy;
        private Transform _btnClose;

        public delegate void BuyTradeItemCallback(TradeItemDto trade_item_dto, int cost);

        private BuyTradeItemCallback _doBuy;

        private CostType _costType;
        private QGoodsIconParamStruct _iconParam;

        /// <summary>
        /// Totals above this get an extra confirmation. The value is parsed from config in PreInit,
        /// and int.Parse throws on a non-numeric value.
        /// </summary>
        private int _miscAlertCost;
        private TradeItemDto _tradeItem;

        //---------------------------------------------------------------------------------------------

        protected override void PreInit()
        {
            MiscCfg cfgMisc = CfgManager.GetConfigById<MiscCfg>(250005);
            _miscAlertCost = int.Parse(cfgMisc.Para1);

            InitUI();
        }

        private void InitUI()
        {
            Transform BG = this.transform.Find("Root/Panel");
            _btnClose = BG.Find("BtnClose");
            UIEventListener.Get(_btnClose.gameObject).onClick = OnClick_BtnClose;

            _icon = BG.Find("Icon");

            _costSprite = BG.Find("Cost").GetComponent<UISprite>();

            _nameLabel = BG.Find("Name").GetComponent<UILabel>();
            
            Transform CountBG = BG.Find("Count");
            _countLabel = CountBG.Find("Value").GetComponent<UILabel>();

            _costLabel = BG.Find("Cost/Label").GetComponent<UILabel>();

            _btnRecharge = BG.Find("BtnRecharge");
            _btnBuy = BG.Find("BtnBuy");

            UIEventListener.Get(_icon.gameObject).onClick = OnClick_Icon;
            UIEventListener.Get(_btnRecharge.gameObject).onClick = OnClick_BtnRecharge;
            UIEventListener.Get(_btnBuy.gameObject).onClick = OnClick_BtnBuy;

            #region SetTranslate

            UILabel CountDesc = CountBG.Find("Label").GetComponent<UILabel>();
            CountDesc.text = QLanguage.GetLangCustom("Shop_BuyNum");

            UILabel RechargeDesc = _btnRecharge.Find("Label").GetComponent<UILabel>();
            RechargeDesc.text = QLanguage.GetLangCustom("Quick_Buy_Btn_Recharge");
            UILabel BuyDesc = _btnBuy.Find("Label").GetComponent<UILabel>();
            BuyDesc.text = QLanguage.GetLangWithSpace("Common_Buy");

            #endregion
        }

        public void SetParam(TradeItemDto tradeItem, QGoodsIconParamStruct param, CostType costType, BuyTradeItemCallback callback, bool disabled)
        {
            _tradeItem = tradeItem;
            _costType = costType;
            _doBuy = callback;
            _iconParam = param;

            QCommon.SetCommonItemSprite(_icon, param, 1);
            if (_tradeItem.signet != null)
            {
                QCommon.ShowSignetAttribute(_icon.Find("Signet"), _tradeItem.signet);
            }
            
            _nameLabel.text = param.Name;
            _nameLabel.color = QCommon.GetQualityColor(param.Quality);

            _costSprite.spriteName = QCommon.GetAttributeIcon((int)_costType);

            _countLabel.text = _tradeItem.amount.ToString();
            // The total is amount × unit_price, e.g. 5 × 20 = 100.
            _costLabel.text = (_tradeItem.amount * _tradeItem.unit_price).ToString();
            // With disabled set the dialog is view-only, because the buy button is hidden.
            if (disabled)
            {
                _btnBuy.gameObject.SetActive(false);
            }
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            CloseUI();
        }

        private void OnClick_BtnRecharge(GameObject obj)
        {
            QCommon.OpenRechargeUi();
        }

        private void OnClick_BtnBuy(GameObject obj)
        {
            // Insufficient funds open quick recharge instead of the cost reminder.
            int cost = _tradeItem.amount * _tradeItem.unit_price;
            if (QCommon.IsMoneyEnough((int)_costType, cost))
            {
                QCommon.ShowCostRemind(cost, DoBuyAfterRemind, (int)_costType);
            }
            else
            {
                QCommon.CreateQuickRechargeUI();
            }
        }

        private void DoBuyAfterRemind()
        {
            int cost = _tradeItem.amount * _tradeItem.unit_price;

            // Only totals above the configured threshold get the extra confirmation popup; the
            // others buy at once.
            if (cost > _miscAlertCost)
            {
                DoBuyTradeItem(_tradeItem, _iconParam, cost);
            }
            else
            {
                ComfirmBuy();
            }
        }

        private void DoBuyTradeItem(TradeItemDto trade_item_dto, QGoodsIconParamStruct gips, int cost)
        {
            string desc = QLanguage.GetLangCustom("Trade_BuyDesc");
            desc = desc.Replace("%1", cost.ToString());
            desc = desc.Replace("%2", trade_item_dto.amount.ToString());
            desc = desc.Replace("%3", gips.Name);
            List<string> sureCancel = new List<string> {
                QLanguage.GetLangCustom("Common_Cancel"),
                QLanguage.GetLangCustom("Common_OK"),
            };
            // The indexes match the labels: Cancel maps to null and OK to ComfirmBuy.
            List<QCommonPopupUIController.Callback> callbackList = new List<QCommonPopupUIController.Callback> {
                null,
                ComfirmBuy
            };
            QCommon.CreateCommonPopup(desc, sureCancel, callbackList, 0, null, null, false);
        }

        private void ComfirmBuy()
        {
            int cost = _tradeItem.amount * _tradeItem.unit_price;
            // Unlike the bid dialog, this one closes right after the callback and does not wait
            // for a result event.
            _doBuy.Invoke(_tradeItem, cost);
            CloseUI();
        }

        private void OnClick_Icon(GameObject obj)
        {
            if (_tradeItem != null)
            {
                // The details tip uses the first non-null source in this order: pet, then pet
                // spirit, then signet, then the plain config id.
                if (_tradeItem.pet != null)
                {
                    QPetInfoTipsUIController.CreatePetTipsUi(_tradeItem.pet, OwnerType.Else);
                }
                else if (_tradeItem.pet_spirit != null)
                {
                    QUIManager.Instance.CreateCommonGoodsTips(_tradeItem.pet_spirit.cfg_id, false, _tradeItem.pet_spirit);
                }
                else if (_tradeItem.signet != null)
                {
                    QUIManager.Instance.CreateCommonGoodsTips(_tradeItem.signet.cfgId, false, _tradeItem.signet);
                }
                else
                {
                    QUIManager.Instance.CreateCommonGoodsTips(_tradeItem.cfg_id, false, null);
                }
            }
        }

        private void CloseUI()
        {
            QUIManager.Instance.RemoveUIByName("UI_CommonBuyTradeItem");
        }
    }
}
