/*
 * Runs a secret-shop panel with six goods slots, a refresh button with its cost, currency readouts
 * and a countdown. PreInit reads three misc config entries (refresh limit, refresh ticket item id,
 * diamond cost). InitUI then binds the widgets, and SendMsg either requests shop info through the
 * shared QShopData or draws the cached list at once. Later changes arrive as event-center events:
 * the init event redraws all six slots, the buy event greys one slot, and the money events refresh
 * the labels. A refresh uses a ticket from the bag when one is held; otherwise it spends red
 * diamonds, may first ask for confirmation, and is capped by judgeCanRefresh.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    public class QShopSecretUIController : QBaseController
    {
        /// <summary>
        /// Shared singleton. InitUI calls CreateInternalData and DoDestroy calls
        /// DestroyInternalData, so internalData is only used between those two calls.
        /// </summary>
        private QShopData _data;
        private Transform mBtnHelp_1;
        private Transform BtnClose;
        /// <summary>
        /// Six slot roots. Slot index 0..5 matches ItmeBg01..ItmeBg06, ItemIcon_01..06 and
        /// BtnBuy_1..BtnBuy_6.
        /// </summary>
        private Transform[] GoodsTransform;
        private UILabel Labelgold;
        private Transform BlueDiamondIcon;
        private Transform TipsPoint;
        private UILabel LabelfreeGold;
        private UILabel Labelcoin;
        private UILabel LabelfreeCoin;
        private UILabel LabelPetSoul;
        private UISprite IconRefreshCost;
        private UILabel LabelrefreshCost;
        private Transform BtnRefresh;
        /// <summary>
        /// Same key both when checking whether the confirmation dialog should appear and when
        /// creating it.
        /// </summary>
        private static string ShopSecretKey
        {
            get { return "ShopSecretKey"; }
        }

        /// <summary>
        /// Config 180009 gives the diamond cost (Para2) and 180010 gives the ticket item id
        /// (Para1); both must exist and parse, or int.Parse throws. 180011 is optional, and without
        /// it refreshLimitCount stays 0. These fields must be set before InitUI, because
        /// UpdatePlayerMoneyInfo reads them. SendMsg must come after InitUI, because the draw path
        /// uses GoodsTransform.
        /// </summary>
        protected override void PreInit()
        {
            MiscCfg cfg1 = CfgManager.GetConfigById<MiscCfg>(180009);
            MiscCfg cfg2 = CfgManager.GetConfigById<MiscCfg>(180010);
            MiscCfg cfg3 = CfgManager.GetConfigById<MiscCfg>(180011);
            if (cfg3 != null)
            {
                refreshLimitCount = int.Parse(cfg3.Para1);
            }
            RefreshTicketCfgId = int.Parse(cfg2.Para1);
            RefreshCostDiamondCount = int.Parse(cfg1.Para2);
            InitUI();
            SendMsg();
        }

        protected override void PostInit()
        {
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam(){@type = QRemindType.SECRET_SHOP});
        }


        protected override void DoDestroy()
        {
            _data.DestroyInternalData();
        }

        private void OnClickBtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(60201);
        }

        protected override void RegisterEvent()
        {
			// Each handler registered here has a matching UnregisterEvent call. The new delegates
			// built there compare equal, since they share the same target and method.
			QEventCenter.Instance.RegisterEvent(QEventType.SecretShop_InitSecretShop,new QEventCenter.Event_Handler(InitSecretShop_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_SECRETSHOP_BUY_ITEM,new QEventCenter.Event_Handler(BuySecretShopItem_Hanler));
			QEventCenter.Instance.RegisterEvent(QEventType.UpdatePlayerMoney, new QEventCenter.Event_Handler(UpdatePlayerMoneyInfo_Handler));
        	QEventCenter.Instance.RegisterEvent(QEventType.LimitTimeDiamondFreeStateChanged, new QEventCenter.Event_Handler(RefreshDiamondShow_Handler));
        }


        protected override void UnregisterEvent()
        {
			QEventCenter.Instance.UnregisterEvent(QEventType.SecretShop_InitSecretShop,new QEventCenter.Event_Handler(InitSecretShop_Handler));
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_SECRETSHOP_BUY_ITEM,new QEventCenter.Event_Handler(BuySecretShopItem_Hanler));
			QEventCenter.Instance.UnregisterEvent(QEventType.UpdatePlayerMoney, new QEventCenter.Event_Handler(UpdatePlayerMoneyInfo_Handler));
			QEventCenter.Instance.UnregisterEvent(QEventType.LimitTimeDiamondFreeStateChanged, new QEventCenter.Event_Handler(RefreshDiamondShow_Handler));
        }

        private void RefreshDiamondShow_Handler(object param)
        {
            QCommon.SetLimitTimeDiamond(BlueDiamondIcon,Labelgold.transform);
        }

        private void OnClick_BlueDiamondIcon(GameObject obj)
        {
            QCommon.CreateDiamondTips(TipsPoint);
        }

        
        /// <summary>
        /// Called once from PreInit. It also starts the shared data's internal state that DoDestroy
        /// later tears down.
        /// </summary>
        private void InitUI()
        {
            _data = QShopData.Instance;
            _data.CreateInternalData();
            Transform tfBg = this.transform.Find("Root/Panel");

            BtnClose = tfBg.Find("BtnClose");
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnExit;

            mBtnHelp_1 = tfBg.Find("BtnHelp_1");
            UIEventListener.Get(mBtnHelp_1.gameObject).onClick = OnClickBtnHelp;


            // Slots start hidden. InitSecretShop_Handler reactivates all six once the shop list is
            // available.
            GoodsTransform = new Transform[6];
            Transform goods = tfBg.Find("bg02");
            for (int i = 1; i < 7; i++)
            {
                Transform tf = goods.Find("ItmeBg0" + i);
                GoodsTransform[i - 1] = tf;
                tf.gameObject.SetActive(false);
            }

            Transform tfBgCost = goods.Find("Label_RefreshPrice");
            IconRefreshCost = tfBgCost.Find("icon").GetComponent<UISprite>();
            LabelrefreshCost = tfBgCost.Find("Label").GetComponent<UILabel>();
            MiscCfg refreshCost = CfgManager.GetConfigById<MiscCfg>(180009);
            // Provisional text only. UpdatePlayerMoneyInfo below overwrites this label and picks
            // the icon by ticket and diamond counts.
            LabelrefreshCost.text = refreshCost.Para2;
            BtnRefresh = tfBgCost.Find("BtnRefresh");
            UIEventListener.Get(BtnRefresh.gameObject).onClick = OnClick_BtnRefresh;
            int secretShopTime = _data.internalData.getSecretTime();
            QCountDownLabelController countDownLabelController = tfBgCost.Find("Img_RefreshTime").GetComponent<QCountDownLabelController>();
            // The countdown is seeded from the internal data's secret-shop time when the panel
            // opens.
            countDownLabelController.SetCountDownTimeAux(secretShopTime, QCountDownLabelController.ShowTimeType.Normal, false);


            Transform userMoney = goods.Find("User_Money");
            Labelgold = userMoney.Find("Img_Price01/Label_ItemPrice").GetComponent<UILabel>();
            BlueDiamondIcon = userMoney.Find("Img_Price01/Img_Gem");
            UIEventListener.Get(BlueDiamondIcon.gameObject).onClick = OnClick_BlueDiamondIcon;
            TipsPoint = BlueDiamondIcon.Find("TipsPoint");
            // Img_Price02 shows red diamonds, Img_Price03 the refresh ticket count, Img_Price04
            // gold and Img_Price05 pet soul. Img_Price01 above shows blue diamonds.
            LabelfreeGold = userMoney.Find("Img_Price02/Label_ItemPrice").GetComponent<UILabel>();
            LabelfreeCoin = userMoney.Find("Img_Price03/Label_ItemPrice").GetComponent<UILabel>();
            Labelcoin = userMoney.Find("Img_Price04/Label_ItemPrice").GetComponent<UILabel>();
            LabelPetSoul = userMoney.Find("Img_Price05/Label_ItemPrice").GetComponent<UILabel>();

            UpdatePlayerMoneyInfo();

            UILabel RefreshTitle = tfBgCost.Find("Desc_XiaCiShuaXin").GetComponent<UILabel>();
            RefreshTitle.text = QLanguage.GetLangCustom("OpenEgg_NextRefresh");
        }

        private void UpdatePlayerMoneyInfo_Handler(System.Object param)
        {
            UpdatePlayerMoneyInfo();
        }

        /// <summary>
        /// Fills every currency label and picks the refresh-cost display. With 2 tickets in the
        /// bag, the cost shows the ticket icon and "1". With no tickets, a cost of 50 and 30 red
        /// diamonds, it shows the blue-diamond icon and "50". With 60 red diamonds, it shows the
        /// red-diamond icon and "50".
        /// </summary>
        void UpdatePlayerMoneyInfo()
        {
            Labelgold.text = QYPlayerInfoData.Instance.BlueDiamond.ToString();
            Labelcoin.text = QYPlayerInfoData.Instance.Gold.ToString();
            int freeTicketCount = QYBagData.Instance.GetGoodsCountInBag(RefreshTicketCfgId);
            LabelfreeCoin.text = freeTicketCount.ToString();
            LabelfreeGold.text = QYPlayerInfoData.Instance.RedDiamond.ToString();
            LabelPetSoul.text = QYPlayerInfoData.Instance.PetSoul.ToString();
            int id = 0;
            if (freeTicketCount > 0)
            {
                id = RefreshTicketCfgId;
                LabelrefreshCost.text = 1.ToString();
            }
            else
            {
                id = QYPlayerInfoData.Instance.RedDiamond >= RefreshCostDiamondCount ? (int)QAttributeType.CFG_ID_RED_DIAMOND : (int)QAttributeType.CFG_ID_BLUE_DIAMOND;
                LabelrefreshCost.text = RefreshCostDiamondCount.ToString();
            }
            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(id);
            QCommon.SetIconSprite(IconRefreshCost, param.Icon, param.AtlasName);

        }

        /// <summary>
        /// Requests fresh shop info when no list is cached or the data is dirty, and stamps the
        /// open time. Otherwise it draws the cached list right away, passing null as the event
        /// param.
        /// </summary>
        void SendMsg()
        {
            if (_data.internalData.secretShopList == null || _data.internalData.IsDirty())
            {
                _data.internalData.RequestMysteryShopInfo();
                _data.internalData.lastOpenSecretShopPanelTime = QYGlobalData.Instance.GetCurrSeconds();
            }
            else
            {
                InitSecretShop_Handler(null);
            }
           
        }

        /// <summary>
        /// With a ticket in the bag, judgeCanRefresh(false) always returns true after showing a
        /// generic success tip, and the refresh spends material. Without a ticket, the checkbox
        /// dialog is shown when the helper says so, with %1 replaced by the diamond cost. Its
        /// second callback is null, so declining does nothing. Otherwise the diamond path runs
        /// directly.
        /// </summary>
        void OnClick_BtnRefresh(GameObject obj)
        {
            if (QYBagData.Instance.GetGoodsCountInBag(RefreshTicketCfgId) > 0 && judgeCanRefresh(false))
            {
                _data.internalData.RequestRefreshMysteryShop(SpendType.SPEND_MATERIAL);
            }
            else
            {
                if (QCommon.IsCreateCommonTipsWithCheckBox(ShopSecretKey))
                {
                    string tips = QLanguage.GetLangCustom("Shop_RefreshContrim");
                    tips = tips.Replace("%1", RefreshCostDiamondCount.ToString());
                    List<QCommonTipsCheckBoxUIController.Callback> callbackList = null;
                    callbackList = new List<QCommonTipsCheckBoxUIController.Callback>()
                { 
                    new QCommonTipsCheckBoxUIController.Callback(OnClickRefreshOKButton),
                    null 
                };
                    QCommon.CreateCommonTipsWithCheckBox(tips, callbackList, ShopSecretKey);
                }
                else
                {
                    OnClickRefreshOKButton();
                }
            }
        }

        private int RefreshTicketCfgId;

        private int RefreshCostDiamondCount;
        /// <summary>
        /// Zero or less means no cap: judgeCanRefresh only checks the count when this is above 0.
        /// </summary>
        private int refreshLimitCount = 0;
        /// <summary>
        /// Checks red diamonds only, against RefreshCostDiamondCount. If there are too few, it
        /// opens quick recharge and sends no request. The SDK purchase is reported only after the
        /// refresh request is issued.
        /// </summary>
        private void OnClickRefreshOKButton()
        {
            if (QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_RED_DIAMOND, RefreshCostDiamondCount))
            {
                //刷新神秘商店，消耗的是天神石(钻石)
                if (judgeCanRefresh(true))
                {
                    _data.internalData.RequestRefreshMysteryShop(SpendType.SPEND_RED_DIAMOND);
                    SDKManager.Instance.SDKOnPurchase((int)SDKManager.EShopType.MysteryShop, RefreshCostDiamondCount, 1);
                }
            }
            else
            {
                QCommon.CreateQuickRechargeUI(string.Empty);
            }
        }

        /// <summary>
        /// 刷新神秘商店的次数提醒
        /// </summary>
        private bool judgeCanRefresh(bool useDiamond)
        {
            // Returns false only on the diamond path when a positive limit is already reached.
            // Every other path returns true, and the tip is shown here, before the refresh request
            // is sent.
            bool result = true;
            if (useDiamond && refreshLimitCount > 0)
            {
                PlayerDto playerDto = QYPlayerInfoData.Instance.PlayerInfo;
                if (playerDto.secret_shop_refresh_count >= refreshLimitCount)
                {//超过限制次数
                    result = false;
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("SecretShop_RefreshMax"), (int)AUTOTIPS_TYPE.AUTOTIPS_TOP, (int)AUTOTIPS_STYLE.REWARDTIPS);
                }
                else
                {
                    // The local player copy is incremented before the request. With limit 5 and
                    // count 3, the count becomes 4 and the tip shows 1 remaining; at count 5 the
                    // refresh is refused.
                    playerDto.secret_shop_refresh_count++;
                    string tips = QLanguage.GetLangCustom("SecretShop_RefreshSuccess").Replace("%1", (refreshLimitCount - playerDto.secret_shop_refresh_count).ToString());
                    QCommon.CreateAutoTips(tips, (int)AUTOTIPS_TYPE.AUTOTIPS_TOP, (int)AUTOTIPS_STYLE.REWARDTIPS);
                }
            }else // 消耗次数和钻石都应有刷新成功的提示
            {
                // Ticket refreshes, and diamond refreshes with no limit, both end here with the
                // generic shop success tip.
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Shop_RefreshSuccess"), (int)AUTOTIPS_TYPE.AUTOTIPS_TOP,
                    (int)AUTOTIPS_STYLE.REWARDTIPS);
            }
            return result;
        }

        private void OnClick_BtnExit(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_SecretShop");
        }


        /// <summary>
        /// The param must be a boxed int holding the 0-based slot index. Index 2 finds BtnBuy_3
        /// under ItmeBg03. The button is re-bound, tinted black, disabled and relabelled as bought;
        /// then the currency labels are refreshed to reflect the spend.
        /// </summary>
        private void BuySecretShopItem_Hanler(System.Object param)
        {
            int index = (int)param;
            Transform good = GoodsTransform[index];

            Transform btnBuy = good.Find("Item/BtnBuy_" + (index + 1));
            UIEventListener.Get(btnBuy.gameObject).onClick = OnClick_BuyGood;
            UILabel descBuy = btnBuy.Find("Desc_GouMai").GetComponent<UILabel>();
            UISprite BtnUISprite = btnBuy.GetComponent<UISprite>();
            BtnUISprite.color = new Color(0f, 0f, 0f);
            QCommon.SetBtnEnabled(btnBuy, false);
            descBuy.text = QLanguage.GetLangCustom("Shop_ItemBuyed");

            UpdatePlayerMoneyInfo();
        }

        /// <summary>
        /// Expects at most six list entries, since entry i is drawn into GoodsTransform[i]. Slots
        /// past the list's count show their NoItem placeholder instead.
        /// </summary>
        void InitSecretShop_Handler(System.Object param)
        {
            _data.internalData.lastOpenSecretShopPanelTime = QYGlobalData.Instance.GetCurrTime();
            UpdatePlayerMoneyInfo();
            for (int i = 0; i < GoodsTransform.Length; i++)
            {
                GoodsTransform[i].gameObject.SetActive(true);
            }
            for (int i = 0; i < _data.internalData.secretShopList.Count; i++)
            {
                InitGoodTransform(i, _data.internalData.secretShopList[i]);
            }
            //界面留空
            for (int i = _data.internalData.secretShopList.Count; i < 6; i++)
            {
                InitGoodTransformNoShop(i);
            }
        }

        /// <summary>
        /// Hides the goods content and shows the empty-slot placeholder for a slot with no shop
        /// entry.
        /// </summary>
        private void InitGoodTransformNoShop(int index)
        {
            Transform item = GoodsTransform[index].Find("Item");
            Transform noItem = GoodsTransform[index].Find("NoItem");
            item.gameObject.SetActive(false);
            noItem.gameObject.SetActive(true);
        }
        /// <summary>
        /// Slots are reused across redraws, so the buy button is first reset to white, enabled and
        /// "Common_Buy". A slot whose entry has buy_count above 0 is then switched to the bought
        /// look. Icon, amount, name, price and currency sprite come from the MysteryShopItemCfg
        /// named by the entry's cfg_id.
        /// </summary>
        void InitGoodTransform(int index, ShopItemDto dto)
        {
            int id = dto.cfg_id;
            MysteryShopItemCfg cfg = CfgManager.GetConfigById<MysteryShopItemCfg>(id);
            Transform item = GoodsTransform[index].Find("Item");
            Transform noItem = GoodsTransform[index].Find("NoItem");
            item.gameObject.SetActive(true);
            noItem.gameObject.SetActive(false);
            Transform itemIcon = item.Find("ItemIcon_0" + (index + 1));
            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfg.ItemId);
            QCommon.SetCommonItemSprite(itemIcon, param, cfg.ItemNum, false);
            // The icon's name carries the slot number, which OnClick_Good reads back.
            UIEventListener.Get(itemIcon.gameObject).onClick = OnClick_Good;
            UILabel itemName = item.Find("Label_ItmeName").GetComponent<UILabel>();
            UILabel itemPrice = item.Find("Img_ItemPrice/Label_ItemPrice").GetComponent<UILabel>();
            UISprite itemUISprite = item.Find("Img_ItemPrice/Img_Gem").GetComponent<UISprite>();
            itemName.text = param.Name;
            itemPrice.text = cfg.Price.ToString();
            itemUISprite.spriteName = QCommon.GetAttributeIcon(cfg.CurrencyType);
            Transform btnBuy = item.Find("BtnBuy_" + (index + 1));
            UIEventListener.Get(btnBuy.gameObject).onClick = OnClick_BuyGood;
            UILabel descBuy = btnBuy.Find("Desc_GouMai").GetComponent<UILabel>();
            UISprite BtnUISprite = btnBuy.GetComponent<UISprite>();
            BoxCollider collider = btnBuy.GetComponent<BoxCollider>();
            BtnUISprite.color = new Color(1, 1, 1);
            descBuy.text = QLanguage.GetLangCustom("Common_Buy");
            collider.enabled = true;
            if (_data.internalData.secretShopList[index].buy_count > 0)
            {
                BtnUISprite.color = new Color(0, 0, 0);
                descBuy.text = QLanguage.GetLangCustom("Shop_ItemBuyed");
                collider.enabled = false;
            }
        }

        /// <summary>
        /// The slot comes from the trailing number in the button name: BtnBuy_3 yields 3, which
        /// maps to secretShopList[2]. If the currency is enough, a buy request is sent, and the SDK
        /// purchase is reported only for red or blue diamonds. If the currency falls short,
        /// diamonds open quick recharge, gold opens buy-gold, pet soul shows a tip, and any other
        /// currency does nothing.
        /// </summary>
        void OnClick_BuyGood(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            ShopItemDto dto = _data.internalData.secretShopList[index - 1];
            int id = dto.cfg_id;
            MysteryShopItemCfg cfg = CfgManager.GetConfigById<MysteryShopItemCfg>(id);

            if (QCommon.IsMoneyEnough(cfg.CurrencyType,cfg.Price))
            {
                _data.internalData.RequestBuyMysteryItem(dto.cfg_id);
                switch (cfg.CurrencyType)
                {
                    case (int)QAttributeType.CFG_ID_RED_DIAMOND:
                    case (int)QAttributeType.CFG_ID_BLUE_DIAMOND:
                        SDKManager.Instance.SDKOnPurchase((int)SDKManager.EShopType.MysteryShop, cfg.Price, 1);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (cfg.CurrencyType)
                {
                    case (int)QAttributeType.CFG_ID_RED_DIAMOND:
                    case (int)QAttributeType.CFG_ID_BLUE_DIAMOND:
                        QCommon.CreateQuickRechargeUI(string.Empty);
                        break;
                    case (int) QAttributeType.CFG_ID_GOLD:
                        QCommon.CreateBuyGold();
                        break;
                    case (int)QAttributeType.CFG_PET_SOUL:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("PetSoul_NotEnough"), (int)AUTOTIPS_TYPE.AUTOTIPS_TOP, (int)AUTOTIPS_STYLE.REWARDTIPS);
                        break;
                    default:
                        break;
                }
                
            }
        }

        /// <summary>
        /// Reads the slot from the icon name's trailing number (ItemIcon_03 gives 3, which maps to
        /// list entry 2). It then shows the goods tips for that entry's configured item id.
        /// </summary>
        void OnClick_Good(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            ShopItemDto dto = _data.internalData.secretShopList[index - 1];
            int id = dto.cfg_id;
            MysteryShopItemCfg cfg = CfgManager.GetConfigById<MysteryShopItemCfg>(id);
            QUIManager.Instance.CreateCommonGoodsTips(cfg.ItemId);
        }

    }
}
