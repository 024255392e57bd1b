/*
 * Runs a quantity purchase dialog for one item. SetParam sets the cost type, limit, unit price and
 * callbacks, and SetCountAndPrice shows the count and the total. The count moves with the arrow
 * buttons or by typing, is capped at the limit, and is held in buyCount. Buying re-reads the typed
 * count, checks its range and the player's funds, and passes through a cost reminder; only after
 * that are the C# and Lua callbacks called and the dialog closed.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QCommonBuyGoodsUIController : QBaseController
    {
        private Transform BtnClose;
        private Transform Icon;
        private UILabel LimitCountLabel;
        private UIInput CountInput;
        private UILabel CountInputLabel;
        private Transform BtnLeft;
        private Transform BtnRight;
        private UISprite CostSprite;
        private UILabel CostLabel;
        private Transform BtnRecharge;
        private Transform BtnBuy;

        public delegate void BuyCallback(int count);

        private BuyCallback DoBuy;
        
        /// <summary>
        /// Optional Lua callback and its table, stored as object and cast to
        /// LuaInterface.LuaFunction only when called.
        /// </summary>
        private object luaFunc;
        private object luaTable;

        private CostType costType;
        private int maxCount;
        private int unitPrice;
        /// <summary>
        /// Current quantity. The buttons keep it between 1 and maxCount, while typing can leave it
        /// at 0.
        /// </summary>
        private int buyCount;

        //---------------------------------------------------------------------------------------------

        protected override void PreInit()
        {
            InitUI();
        }

        private void InitUI()
        {
            Transform BG = this.transform.Find("Root/Panel");
            BtnClose = BG.Find("BtnClose");
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;
            this.Icon = BG.Find("Icon");

            LimitCountLabel = Icon.Find("LimitCount").GetComponent<UILabel>();

            Transform CountBG = BG.Find("Count");
            this.CountInput = CountBG.Find("Input").GetComponent<UIInput>();
            this.CountInput.keyboardType = UIInput.KeyboardType.NumberPad;

            CountInputLabel = CountInput.transform.Find("Label").GetComponent<UILabel>();

            BtnLeft = CountBG.Find("BtnLeft");
            BtnRight = CountBG.Find("BtnRight");

            CostSprite = BG.Find("Cost").GetComponent<UISprite>();
            CostLabel = BG.Find("Cost/Label").GetComponent<UILabel>();

            BtnRecharge = BG.Find("BtnRecharge");
            BtnBuy = BG.Find("BtnBuy");

            UIEventListener.Get(BtnLeft.gameObject).onClick = OnClick_BtnLeft;
            UIEventListener.Get(BtnRight.gameObject).onClick = OnClick_BtnRight;
            UIEventListener.Get(BtnRecharge.gameObject).onClick = OnClick_BtnRecharge;
            UIEventListener.Get(BtnBuy.gameObject).onClick = OnClick_BtnBuy;

            // Every edit of the input runs OnChange_Count.
            EventDelegate.Add(CountInput.onChange, OnChange_Count);

            #region SetTranslate

            UILabel CountDesc = CountBG.Find("Name").GetComponent<UILabel>();
            CountDesc.text = QLanguage.GetLangCustom("Shop_BuyNum");
            
            UILabel RechargeDesc = BtnRecharge.Find("Label").GetComponent<UILabel>();
            RechargeDesc.text = QLanguage.GetLangCustom("Quick_Buy_Btn_Recharge");
            UILabel BuyDesc = BtnBuy.Find("Label").GetComponent<UILabel>();
            BuyDesc.text = QLanguage.GetLangWithSpace("Common_Buy");

            #endregion
        }

        public void SetParam(int cfg_id, CostType cost_type, int limit_count, int unit_price, BuyCallback callback, object luaCallback = null, object table = null, int specialIcon = -1)
        {
            this.costType = cost_type;
            this.maxCount = limit_count;
            // The count starts at 1 when the limit allows any purchase; a limit of 0 or less
            // starts the count at that limit.
            this.buyCount = (maxCount > 0) ? 1 : maxCount;
            this.unitPrice = unit_price;
            this.DoBuy = callback;
            this.luaFunc = luaCallback;
            this.luaTable = table;

            var param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfg_id);
            QCommon.SetCommonItemSprite(Icon, param, 1);
            // A specialIcon of -1 keeps the config icon; any other value sets the sprite name to
            // "icon" followed by that number.
            if (specialIcon != -1)
            {
                var icon = Icon.GetComponent<UISprite>();
                icon.spriteName = "icon" + specialIcon;
            }
            // NeedCount
            LimitCountLabel.text = QLanguage.GetLangCustom("Common_LimitCount") + ' ' +
                                   QCommon.GetColorString(maxCount.ToString(), Color.green);

            CostSprite.spriteName = QCommon.GetAttributeIcon((int)costType);

            SetCountAndPrice();
        }

        private void SetCountAndPrice()
        {
            // Both the input value and its label are set, because other handlers parse the label
            // text.
            this.CountInput.value = CountInputLabel.text = buyCount.ToString();
            // An unaffordable total is wrapped in NGUI color tags to show red, e.g. 50 × 3 becomes
            // "[ff0000]150[-]".
            if (QCommon.IsMoneyEnough((int)costType, unitPrice * buyCount))
            {
                this.CostLabel.text = (unitPrice * buyCount).ToString();
            }
            else
            {
                this.CostLabel.text = "[ff0000]" + (unitPrice * buyCount).ToString() + "[-]";
            }
        }

        /* UI Event*/
        private void OnClick_BtnClose(GameObject obj)
        {
            CloseUI();
        }

        private void OnChange_Count()
        {
            // A typed value above maxCount is clamped and written back. The total here is the
            // plain product, without the red marking that SetCountAndPrice applies.
            if (CountInputLabel.text.Length != 0)
            {
                buyCount = int.Parse(CountInputLabel.text);
                if (buyCount > maxCount)
                {
                    buyCount = maxCount;
                    this.CountInput.value = buyCount.ToString();
                    CountInputLabel.text = buyCount.ToString();
                }
            }
            else
            {
                // 防止出现空的字符，输入非法
                buyCount = 0;
            }

            CostLabel.text = (unitPrice * buyCount).ToString();
        }

        private void OnClick_BtnLeft(GameObject obj)
        {
            // The left button never takes the count below 1, and the right button never takes it
            // above maxCount.
            if (buyCount > 1)
            {
                buyCount--;
                SetCountAndPrice();
            }
        }

        private void OnClick_BtnRight(GameObject obj)
        {
            if (buyCount < maxCount)
            {
                buyCount++;
                SetCountAndPrice();
            }
        }

        private void OnClick_BtnRecharge(GameObject obj)
        {
            QCommon.OpenRechargeUi();
        }

        private void OnClick_BtnBuy(GameObject obj)
        {
            // The count is parsed again from the label at purchase time, so a cleared or zero
            // input is caught by the range check.
            buyCount = int.Parse(CountInputLabel.text);
            if (buyCount <= 0 || buyCount > maxCount)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Sell_Count_Error"), QAutoTipsStackCtrl.AUTOTIPS_POSITION.P_CENTER_SCALING, 1);
                return;
            }

            if (QCommon.IsMoneyEnough((int)costType, buyCount * unitPrice))
            {
                // DoBuyAfterRemind is handed to the cost reminder as its continuation, so nothing
                // is bought directly from this click.
                QCommon.ShowCostRemind(buyCount * unitPrice, DoBuyAfterRemind, (int)costType);
            }
            else
            {
                QCommon.CreateQuickRechargeUI();
            }
        }

        private void DoBuyAfterRemind()
        {
            // When both the C# callback and the Lua function are set, both are called. With a
            // table, the table is passed before the count.
            if (DoBuy != null)
            {
                DoBuy(buyCount);
            }

            if (luaFunc != null)
            {
                if (luaTable != null)
                {
                    ((LuaInterface.LuaFunction) luaFunc).Call(luaTable, buyCount);
                }
                else
                {
                    ((LuaInterface.LuaFunction) luaFunc).Call(buyCount);
                }
            }

            CloseUI();
        }

        private void CloseUI()
        {
            QUIManager.Instance.RemoveUIByName("UI_CommonBuyGoods");
        }
    }
}
