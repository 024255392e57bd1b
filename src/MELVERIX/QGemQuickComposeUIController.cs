/*
 * Drives the gem quick-compose window. It picks a target gem config, either QYGemData's default or
 * one chosen through the select window, and asks the server for that gem's market offers. When the
 * reply arrives it fills two scrolling lists, gems already in the bag and gems to buy, with
 * suggested counts that cover the target's compose experience: bag gems first, then the market
 * part at the lowest diamond cost. Plus and minus buttons on each gem cell change the counts, and
 * every change recomputes the carve material split, the experience bar and the diamond total.
 * Compose checks experience and blue diamonds, asks for confirmation, sends the chosen bag and
 * market items, then closes the window shortly after the reply.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// Both lists depend on the cached GemCfg target and on additionalExp, so the build steps in
    /// the market response handler must run in their fixed order.
    /// </summary>
    class QGemQuickComposeUIController : QBaseController
    {
        /// <summary>
        /// False until EVENT_UI_UPDATE_GEM_QUICKCOMPOSE arrives. After that, the target is looked
        /// up from the three Manual fields instead of QYGemData's default.
        /// </summary>
        bool UseManual = false;
        GemCfg GemCfg;
        /// <summary>
        /// Experience still missing after bag gems are assigned. UpdateGemListData sets it and
        /// lowers it, and CalculateLowestQuickCompose reads what is left, so the bag list must be
        /// built before the market list.
        /// </summary>
        int additionalExp = 0;
        /// <summary>
        /// These stay -1 until Update_Handler copies values in. They are read only while UseManual
        /// is true.
        /// </summary>
        int ManualMainProperty = -1;
        int ManualLvl = -1;
        int ManualType = -1;


        UILabel lbl_CostDiamond;


        UISprite Gem_Icon;
        UISprite Gem_Border;
        UILabel lbl_GemName;
        UILabel lbl_GemPropMain;
        UILabel lbl_GemPropAdditional;
        UIProgressBar Gem_Exp;
        UILabel lbl_GemExpValue;

        /// <summary>
        /// The grid is initialised once with the cell callback and template. Later rebuilds only
        /// pass it a new data count.
        /// </summary>
        bool IsTopInit = false;
        QGridLoop m_TopGridLoop;
        Transform m_TopTemplateItem;

        bool IsBottomInit = false;
        QGridLoop m_BottomGridLoop;
        Transform m_BottomTemplateItem;

        /// <summary>
        /// The one gem cell currently showing its plus/minus buttons instead of its cost label, or
        /// null when none is expanded. Both lists share this field.
        /// </summary>
        Transform transOpt;
        Transform btnMask;

        Transform fx;

        Transform blueDiamondSprTrans;
        UILabel blueDiamondLabel;
        Transform TipsPoint;


        protected override void PreInit()
        {
            // The widget references must exist before PostInit's UpdateUI writes into them.
            InitUI();
        }

        protected override void PostInit()
        {
            UpdateUI();
        }

        void InitUI()
        {
            // Every lookup below uses a fixed child path. If a node is renamed, Find returns null
            // and the following GetComponent or gameObject access throws.
            Transform transRoot = transform.Find("Root/Panel");

            Transform trans_BtnClose = transRoot.Find("BtnClose");
            UIEventListener.Get(trans_BtnClose.gameObject).onClick = OnClick_BtnClose;

            Transform tran_Dimaond = transRoot.Find("Diamond");
            UILabel lbl_BlueDiamond = tran_Dimaond.Find("BlueDiamond/Label").GetComponent<UILabel>();
            // Both diamond labels are written once here as QCommon.IntToShortString(value, 10). No
            // other method in this class rewrites their text.
            lbl_BlueDiamond.text = QCommon.IntToShortString(QYPlayerInfoData.Instance.RedDiamond, 10);

            blueDiamondSprTrans = tran_Dimaond.Find("RedDiamond/Sprite");
            UIEventListener.Get(blueDiamondSprTrans.gameObject).onClick = OnClick_BlueDiamond;

            TipsPoint = blueDiamondSprTrans.Find("TipsPoint");

            blueDiamondLabel = tran_Dimaond.Find("RedDiamond/Label").GetComponent<UILabel>();
            blueDiamondLabel.text = QCommon.IntToShortString(QYPlayerInfoData.Instance.BlueDiamond, 10);

            lbl_CostDiamond = tran_Dimaond.Find("CostDiamond/Label").GetComponent<UILabel>();

            Transform tran_Gem = transRoot.Find("Gem");
            Gem_Icon = tran_Gem.Find("Icon").GetComponent<UISprite>();
            Gem_Border = tran_Gem.Find("Icon/Border").GetComponent<UISprite>();
            lbl_GemName = tran_Gem.Find("Name").GetComponent<UILabel>();
            lbl_GemPropMain = tran_Gem.Find("PropMain").GetComponent<UILabel>();
            lbl_GemPropAdditional = tran_Gem.Find("PropAdditional").GetComponent<UILabel>();
            Gem_Exp = tran_Gem.Find("Exp/Value").GetComponent<UIProgressBar>();
            lbl_GemExpValue = tran_Gem.Find("Exp/ExpValue/Label").GetComponent<UILabel>();

            Transform tran_BtnSelect = tran_Gem.Find("BtnSelect");
            UIEventListener.Get(tran_BtnSelect.gameObject).onClick = OnClick_BtnSelect;

            Transform transGemList = transRoot.Find("GemList");
            m_TopGridLoop = transGemList.Find("List/Grid").GetComponent<QGridLoop>();
            m_TopTemplateItem = transGemList.Find("List/Grid/TemplateItem");
            // The template cell is hidden here and handed to the grid as its cell template in
            // UpdateGemList.
            m_TopTemplateItem.gameObject.SetActive(false);

            Transform transGemList2 = transRoot.Find("GemList2");
            m_BottomGridLoop = transGemList2.Find("List/Grid").GetComponent<QGridLoop>();
            m_BottomTemplateItem = transGemList2.Find("List/Grid/TemplateItem");
            m_BottomTemplateItem.gameObject.SetActive(false);

            btnMask = transRoot.Find("BtnMask");
            UIEventListener.Get(btnMask.gameObject).onClick = OnClick_BtnMask;

            Transform tran_BtnCompose = transRoot.Find("BtnCompose");
            UIEventListener.Get(tran_BtnCompose.gameObject).onClick = OnClick_BtnQuickCompose;

            fx = transRoot.Find("Fx");


            UILabel lbl_BtnSelect = tran_BtnSelect.Find("Label").GetComponent<UILabel>();
            // Button and title captions come from localisation keys and are set only once, at
            // init.
            lbl_BtnSelect.text = QLanguage.GetLangCustom("GemQuickCompose_Select");
            UILabel lbl_BtnCompose = tran_BtnCompose.Find("Label").GetComponent<UILabel>();
            lbl_BtnCompose.text = QLanguage.GetLangCustom("Common_Compose");

            UILabel lbl_Title1 = transRoot.Find("Diamond/CostDiamond/Label2").GetComponent<UILabel>();
            lbl_Title1.text = QLanguage.GetLangCustom("GemQuickCompose_Cost");

            UILabel lbl_Title2 = transRoot.Find("Sprite1/Label2").GetComponent<UILabel>();
            lbl_Title2.text = QLanguage.GetLangCustom("GemQuickComposeTitle1");


            UILabel lbl_Title3 = transRoot.Find("Sprite2/Label3").GetComponent<UILabel>();
            lbl_Title3.text = QLanguage.GetLangCustom("Common_Buy");

        }

        protected override void RegisterEvent()
        {
            // Each registration here is removed in UnregisterEvent with the same id and handler,
            // so the two methods must stay in pairs.
            QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_GET_MARKET_GEM_INFO, GetMarketGemInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_QUICK_COMPOSE_GEM, QuickComposeGemResponse_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_GEM_QUICKCOMPOSE, Update_Handler);


            QEventCenter.Instance.RegisterEvent(QEventType.QCommon__RefreshDiamondData, RefreshDiamondShow_Handler);
        }

        protected override void UnregisterEvent()
        {

            QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_GET_MARKET_GEM_INFO, GetMarketGemInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_QUICK_COMPOSE_GEM, QuickComposeGemResponse_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_GEM_QUICKCOMPOSE, Update_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.QCommon__RefreshDiamondData, RefreshDiamondShow_Handler);
        }

        void Update_Handler(object param)
        {
            // Expects a Dictionary<string,int> with ManualMainProperty, ManualType and ManualLvl.
            // A different param type fails this cast before any state changes. A missing key
            // throws only after UseManual has already been set.
            Dictionary<string,int> infoDic = (Dictionary<string,int>)param;

            UseManual = true;
            ManualMainProperty = infoDic["ManualMainProperty"];
            ManualType = infoDic["ManualType"];
            ManualLvl = infoDic["ManualLvl"];

            // Asks the server again for the new target. Both lists are rebuilt when the response arrives.
            UpdateGemInfoData();
            UpdateGemInfo();
            GetMarketGemInfoRequest();
        }

        void UpdateUI()
        {
            // Resolves the target, shows it, then requests market data. The lists stay unbuilt
            // until GetMarketGemInfoResponse_Handler runs.
            UpdateGemInfoData();
            UpdateGemInfo();
            GetMarketGemInfoRequest();
        }


        void GetMarketGemInfoRequest()
        {
            // Offers are requested by the target's config id, so GemCfg must already be resolved
            // when this is called.
            GetMarketGemInfoRequest msg = new GetMarketGemInfoRequest();
            msg.gem_type = GemCfg.Id;
            QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_GET_MARKET_GEM_INFO, msg);
        }


        /// <summary>
        /// Market entries from the latest response. UpdateGemListData2 and
        /// CalculateLowestQuickCompose read its first four items.
        /// </summary>
        List<ProtoBuf.MarketItemDto> svr_GemList2;
        void GetMarketGemInfoResponse_Handler(QProtoMessage msg)
        {
            GetMarketGemInfoResponse response = (GetMarketGemInfoResponse)msg.Msg;
            svr_GemList2 = response.gem;

            // The bag list lowers additionalExp before the market split reads it. The carve and
            // totals steps then index into both finished lists, so this order must hold.
            UpdateGemListData();
            UpdateGemList();
            UpdateGemListData2();
            UpdateGemList2();

            UpdateCarveMaterialInfo();
            UpdateGemInfo2();
        }


        void UpdateGemInfoData()
        {
            if (UseManual)
            {
                int ManualMainProperty_TMP = this.ManualMainProperty;
                int ManualType_TMP = this.ManualType;
                int ManualLvl_TMP = this.ManualLvl;

                // Scans every GemCfg for one matching main property, type and level. If several
                // match, the last one wins. If none match, GemCfg keeps its previous value.
                List<CfgBase> cfglist = new List<CfgBase>(CfgManager.GetConfig<GemCfg>());
                for (int i = 0; i < cfglist.Count; i++)
                {
                    GemCfg gemcfg = (GemCfg)cfglist[i];
                    if (ManualMainProperty_TMP == gemcfg.MainProperty
                        && ManualType_TMP == gemcfg.Type
                        && ManualLvl_TMP == gemcfg.GemLv)
                    {
                        this.GemCfg = gemcfg;
                    }
                }
            }
            else
            {
                this.GemCfg = QYGemData.Instance.GetQuickComposeGemCfg();
            }
        }


        void UpdateGemInfo()
        {
            QCommon.SetIconSprite(Gem_Icon, (int)this.GemCfg.Icon, "atlas_gem_icon");
            QCommon.SetBorderSprite(Gem_Border, this.GemCfg.Quality);
            QCommon.SetGoodsName(lbl_GemName, QLanguage.GetLang(LangConfig.GEM_NAME, this.GemCfg.Id), this.GemCfg.Quality);
            // The value is wrapped in NGUI colour markup ([00ff00] ... [-]). Only carve gems get
            // the penetration line; other gems get an empty one.
            lbl_GemPropMain.text = QLanguage.GetPropertyType(this.GemCfg.MainProperty) + "[00ff00]+" + this.GemCfg.MainPropertyValue.ToString() + "[-]";
            if (QYGemData.Instance.CheckIsCarveGem(this.GemCfg))
            {
                lbl_GemPropAdditional.text = QLanguage.GetPropertyType((int)CommonTypeDef.Penetration_Property_ID) + "[00ff00]+" + this.GemCfg.Penetration.ToString() + "[-]";
            }
            else
            {
                lbl_GemPropAdditional.text = string.Empty;
            }
        }


        List<QuickComposeMaterial> GemList;
        /// <summary>
        /// Greedily assigns bag gems to the target's ComposeExp in the order GetQuickComposeGemList
        /// returns them. It leaves the uncovered rest in additionalExp.
        /// </summary>
        void UpdateGemListData()
        {
            GemList = new List<QuickComposeMaterial>();

            int mainlvl = GemCfg.GemLv;
            int mainpro = GemCfg.MainProperty;
            int ctype = GemCfg.Type;

            additionalExp = this.GemCfg.ComposeExp;
            List<ProtoBuf.GemDto> gemlist = QYGemData.Instance.GetQuickComposeGemList();
            for (int i = 0; i < gemlist.Count; i++)
            {
                ProtoBuf.GemDto gemDto = gemlist[i];
                // A bag gem is accepted only if it has the target's main property and ranks lower:
                // either a lower Type with a level no higher than the target's, or the same Type
                // with a strictly lower level. For a type 2 level 5 target, a type 1 level 5 gem
                // passes but a type 2 level 5 gem does not.
                GemCfg cfg = CfgManager.GetConfigById<GemCfg>(gemDto.config_id);

                //判断主属性
                if (cfg.MainProperty == mainpro)
                {
                    //判断等级类型
                    if ((cfg.Type < ctype && cfg.GemLv <= mainlvl)
                        || (cfg.Type == ctype && cfg.GemLv < mainlvl))
                    {
                        int item_type = (int)MaterialType.MAT_GEM;
                        int cfg_id = cfg.Id;
                        int num = gemDto.count;

                        // Takes just enough of this gem to cover the missing experience, capped by
                        // how many are owned. Example: with 100 missing, a gem worth 30 and 2
                        // owned gives ceil(100/30)=4, min(2,4)=2, leaving 100-60=40. A next gem
                        // worth 50 with 5 owned gets ceil(40/50)=1 and leaves max(0,40-50)=0.
                        // After that, later gems still enter the list with a count of 0.
                        int composed_num = Mathf.CeilToInt(additionalExp * 1.0f / cfg.ComposeExp);
                        composed_num = Mathf.Min(num, composed_num);
                        // Marks gems that are currently equipped. RequestQuickComposeGem later
                        // reports whether any of them was used.
                        bool is_Equip = QYGemData.Instance.CheckIsEquip(cfg);
                        GemList.Add(new QuickComposeMaterial
                        {
                            cfg_id = cfg_id,
                            type = item_type,
                            compose_num = composed_num,
                            num = num,
                            is_equip = is_Equip,
                        });

                        additionalExp = Mathf.Max(0, additionalExp - composed_num * cfg.ComposeExp);
                    }
                }
            }

            if (QYGemData.Instance.CheckIsCarveGem(this.GemCfg))
            {
                // For carve targets, a general material entry is put at index 0.
                // UpdateCarveMaterialInfo fills its counts, and the experience and request loops
                // start at 1 to skip it.
                GemList.Insert(0, new QuickComposeMaterial { type = (int)MaterialType.MAT_GENERAL, cfg_id = 209401 });
            }
        }
        void UpdateGemList()
        {
            // Any expanded cell is collapsed before the list is rebuilt, so transOpt never points
            // at a stale row.
            HideTransOpt();

            List<QuickComposeMaterial> gemMaterialList = GemList;

            if (gemMaterialList != null)
            {
                if (!IsTopInit)
                {
                    IsTopInit = true;
                    m_TopGridLoop.SetDelegate(OnTopItemChange, null);
                    int maxCount = gemMaterialList.Count;
                    m_TopGridLoop.Init(maxCount, 10, m_TopTemplateItem);
                }
                else
                {
                    int maxCount = gemMaterialList.Count;
                    m_TopGridLoop.UpdateDataSource(maxCount);
                }
            }
        }


        void OnTopItemChange(QGridLoop.CellInfo cellInfo)
        {
            // The grid calls this for each cell it shows; indexes past the end of the list are
            // hidden. Gem cells get a click that toggles their buttons plus the plus/minus
            // handlers. The general material cell only opens an item tip.
            Transform t_Item = cellInfo.transCell;
            int index = cellInfo.index;

            int MaxCount = GemList.Count;
            if (index >= MaxCount)
            {
                t_Item.gameObject.SetActive(false);
            }
            else
            {
                List<QuickComposeMaterial> gemMaterialList = GemList;
                QuickComposeMaterial tempInfo = gemMaterialList[index];

                SetItemState(cellInfo, tempInfo, index, 1);

                if (tempInfo.type == (int)MaterialType.MAT_GENERAL)
                {
                    UIEventListener.Get(t_Item.gameObject).onClick = OnClickTopItem_1;
                }
                else if(tempInfo.type == (int)MaterialType.MAT_GEM)
                {
                    UIEventListener.Get(t_Item.gameObject).onClick = OnClickTopItem_2;
                }

                if (tempInfo.type == (int)MaterialType.MAT_GEM)
                {
                    //按钮部分
                    Transform t_Btn = t_Item.Find("btns");

                    Transform t_BtnPlus = t_Btn.Find("btnPlus");
                    UIEventListener.Get(t_BtnPlus.gameObject).onClick = OnClickTopItem_BtnPlus;
                    updateBtnPlus(t_BtnPlus, tempInfo);

                    Transform t_BtnMinus = t_Btn.Find("btnMinus");
                    UIEventListener.Get(t_BtnMinus.gameObject).onClick = OnClickTopItem_BtnMinus;
                    udpateBtnMinus(t_BtnMinus, tempInfo);


                    Transform t_BtnMask = t_Btn.Find("btnMask");
                    UIEventListener.Get(t_BtnMask.gameObject).onClick = OnClickTopItem_BtnMask;
                }
            }

        }


        void OnClickTopItem_BtnPlus(GameObject obj)
        {
            // The index is parsed from the name of the cell two levels up (cell/btns/btnPlus), so
            // cell names must end with their index into GemList.
            int index = QCommon.GetIntFromStringEnding(obj.transform.parent.parent.name);
            QuickComposeMaterial tempInfo = GemList[index];

            // The count stays within 0..num only because updateBtnPlus and udpateBtnMinus reset
            // the two buttons' enabled state after every change.
            ++tempInfo.compose_num;
            UILabel lbl_count = obj.transform.parent.parent.Find("count").GetComponent<UILabel>();
            lbl_count.text = tempInfo.compose_num.ToString() + "/" + tempInfo.num.ToString();

            Transform t_Symbol = obj.transform.parent.parent.Find("symbol");
            if (tempInfo.compose_num >= 1)
            {
                t_Symbol.gameObject.SetActive(true);
            }
            else
            {
                t_Symbol.gameObject.SetActive(false);
            }

            updateBtnPlus(obj.transform, tempInfo);
            Transform t_BtnMinus = obj.transform.parent.Find("btnMinus");
            udpateBtnMinus(t_BtnMinus, tempInfo);

            // A changed bag count alters the carve split and the experience total, so both are
            // recomputed right away.
            UpdateCarveMaterialInfo();
            UpdateGemInfo2();
        }


        void OnClickTopItem_BtnMinus(GameObject obj)
        {
            // This mirrors the plus handler and lowers the count by one. At zero, the selected
            // symbol is hidden and minus is disabled.
            int index = QCommon.GetIntFromStringEnding(obj.transform.parent.parent.name);
            QuickComposeMaterial tempInfo = GemList[index];

            --tempInfo.compose_num;

            UILabel lbl_count = obj.transform.parent.parent.Find("count").GetComponent<UILabel>();
            lbl_count.text = tempInfo.compose_num.ToString() + "/" + tempInfo.num.ToString();

            Transform t_Symbol = obj.transform.parent.parent.Find("symbol");
            if (tempInfo.compose_num >= 1)
            {
                t_Symbol.gameObject.SetActive(true);
            }
            else
            {
                t_Symbol.gameObject.SetActive(false);
            }

            udpateBtnMinus(obj.transform, tempInfo);
            Transform t_BtnPlus = obj.transform.parent.Find("btnPlus");
            updateBtnPlus(t_BtnPlus, tempInfo);

            UpdateCarveMaterialInfo();
            UpdateGemInfo2();
        }


        void OnClickTopItem_BtnMask(GameObject go)
        {
            // Clicking the mask inside an expanded cell collapses it.
            HideTransOpt();
        }

        void OnClickTopItem_1(GameObject go)
        {
            // General material cell: collapses any expanded cell, then opens the item tip for its
            // config id.
            HideTransOpt();
            int index = QCommon.GetIntFromStringEnding(go.name);
            QuickComposeMaterial tempInfo = GemList[index];
            QUIManager.Instance.CreateCommonGoodsTips(tempInfo.cfg_id, false);
        }


        void OnClickTopItem_2(GameObject go)
        {
            // Any expanded cell goes back to showing its cost first. The clicked cell is then
            // expanded, unless it was the cell just collapsed; in that case transOpt becomes null
            // and nothing stays expanded.
            if (transOpt != null)
            {
                Transform t_Btns = transOpt.Find("btns");
                t_Btns.gameObject.SetActive(false);
                Transform t_Cost = transOpt.Find("cost");
                t_Cost.gameObject.SetActive(true);
            }
            if (transOpt != go.transform)
            {
                transOpt = go.transform;

                {
                    Transform t_Btns = transOpt.transform.Find("btns");
                    t_Btns.gameObject.SetActive(true);
                    Transform t_Cost = transOpt.transform.Find("cost");
                    t_Cost.gameObject.SetActive(false);
                }
            }
            else
            {
                transOpt = null;
            }
        }


        void UpdateGemListData2()
        {
            // Builds the purchase list. num is what can still be bought today, max(0, DailyLimit -
            // bought today), so a limit of 5 with 3 bought gives 2. The suggested counts come from
            // CalculateLowestQuickCompose.
            GemList2 = new List<QuickComposeMaterial>();

            int[] composeNumFinal = CalculateLowestQuickCompose(svr_GemList2);
            // Reads exactly four market entries, in the same order as the result of
            // CalculateLowestQuickCompose. The response must hold at least four, otherwise the
            // index throws.
            for (int i = 0; i < 4; i++)
            {
                ProtoBuf.MarketItemDto dto = svr_GemList2[i];

                int type = (int)MaterialType.MAT_GEM;
                int cfg_id = dto.cfg_id;

                MarketItemCfg marketCfg = CfgManager.GetConfigById<MarketItemCfg>(dto.cfg_id);
                int num = Mathf.Max(0, marketCfg.DailyLimit - dto.has_buy_count_today);

                int composed_num = composeNumFinal[i];
                int cost = dto.price;

                GemList2.Add(new QuickComposeMaterial()
                {
                    cfg_id = cfg_id,
                    type = type,
                    compose_num = composed_num,
                    num = num,
                    cost = cost
                });
            }

            if (QYGemData.Instance.CheckIsCarveGem(this.GemCfg))
            {
                // For carve targets, a general material purchase row goes to index 0. Its price is
                // parsed with int.Parse from Para1 of a MiscCfg entry, and its count is set later
                // by UpdateCarveMaterialInfo.
                MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(930101);
                int ReplaceCost = int.Parse(miscCfg.Para1);
                GemList2.Insert(0, new QuickComposeMaterial { type = (int)MaterialType.MAT_GENERAL, cfg_id = 209401, cost = ReplaceCost });
            }
        }

        int[] CalculateLowestQuickCompose(List<ProtoBuf.MarketItemDto> dtos)
        {
            // Brute-force search over every count combination of the four offers. The result is
            // the cheapest combination whose total experience reaches additionalExp. The loops run
            // (cap0+1)*(cap1+1)*(cap2+1)*(cap3+1) times.
            int[] buyNumMax = new int[4];
            int[] expPerBuy = new int[4];
            int[] costPerBuy = new int[4];
            for (int i = 0; i < 4; ++i)
            {
                // The market cfg_id is looked up both as a MarketItemCfg and as a GemCfg, so each
                // offered id must exist in both tables.
                int cfg_id = dtos[i].cfg_id;

                MarketItemCfg marketCfg = CfgManager.GetConfigById<MarketItemCfg>(cfg_id);
                buyNumMax[i] = Mathf.Max(0, marketCfg.DailyLimit - dtos[i].has_buy_count_today);

                GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(cfg_id);

                expPerBuy[i] = gemCfg.ComposeExp;
                // Each offer is capped by the smaller of its remaining daily stock and
                // ceil(additionalExp / its exp). Buying more than that of one offer alone could
                // never be needed.
                buyNumMax[i] = Mathf.Min(Mathf.CeilToInt(additionalExp * 1.0f / gemCfg.ComposeExp), buyNumMax[i]);

                costPerBuy[i] = dtos[i].price;
            }

            // If no combination reaches additionalExp, the result stays all zeros. If
            // additionalExp is 0, every cap is 0 and (0,0,0,0) wins at cost 0.
            int totalCostMin = int.MaxValue;
            int x1 = 0;
            int x2 = 0;
            int x3 = 0;
            int x4 = 0;
            for (int i = 0; i <= buyNumMax[0]; ++i)
            {
                for (int j = 0; j <= buyNumMax[1]; ++j)
                {
                    for (int k = 0; k <= buyNumMax[2]; ++k)
                    {
                        for (int L = 0; L <= buyNumMax[3]; ++L)
                        {
                            // On equal cost, the later combination in loop order replaces the
                            // earlier one because of <=. Example: 40 missing, offers worth 10, 20,
                            // 50 and 100 exp at 5, 8, 30 and 60 diamonds, with ample stock. The
                            // caps are 4, 2, 1, 1. (4,0,0,0) costs 20, (2,1,0,0) costs 18, and
                            // (0,2,0,0) costs 16 with nothing cheaper, so the result is {0,2,0,0}.
                            if (i * expPerBuy[0] + j * expPerBuy[1] + k * expPerBuy[2] + L * expPerBuy[3] >= additionalExp
                                && i * costPerBuy[0] + j * costPerBuy[1] + k * costPerBuy[2] + L * costPerBuy[3] <= totalCostMin)
                            {
                                totalCostMin = i * costPerBuy[0] + j * costPerBuy[1] + k * costPerBuy[2] + L * costPerBuy[3];

                                x1 = i;
                                x2 = j;
                                x3 = k;
                                x4 = L;
                            }
                        }
                    }
                }
            }

            return new int[4] { x1, x2, x3, x4 };
        }
            

        List<QuickComposeMaterial> GemList2;
        void UpdateGemList2()
        {
            // This is the same once-only grid set-up as UpdateGemList, applied to the purchase
            // list.
            List<QuickComposeMaterial> gemMaterialList = GemList2;

            if (gemMaterialList != null)
            {
                if (!IsBottomInit)
                {
                    IsBottomInit = true;
                    m_BottomGridLoop.SetDelegate(OnBottomItemChange, null);
                    int maxCount = gemMaterialList.Count;
                    m_BottomGridLoop.Init(maxCount, 10, m_BottomTemplateItem);
                }
                else
                {
                    int maxCount = gemMaterialList.Count;
                    m_BottomGridLoop.UpdateDataSource(maxCount);
                }
            }
        }


        void OnBottomItemChange(QGridLoop.CellInfo cellInfo)
        {
            // This binds cells the same way as OnTopItemChange, but against GemList2 and the
            // bottom handlers. Each cost label shows the offer's unit price.
            Transform t_Item = cellInfo.transCell;
            int index = cellInfo.index;

            int MaxCount = GemList2.Count;
            if (index >= MaxCount)
            {
                t_Item.gameObject.SetActive(false);
            }
            else
            {
                List<QuickComposeMaterial> gemMaterialList = GemList2;
                QuickComposeMaterial tempInfo = gemMaterialList[index];

                SetItemState(cellInfo, tempInfo, index, 2);

                if (tempInfo.type == (int)MaterialType.MAT_GENERAL)
                {
                    UIEventListener.Get(t_Item.gameObject).onClick = OnClickBottomItem_1;
                }
                else if (tempInfo.type == (int)MaterialType.MAT_GEM)
                {
                    UIEventListener.Get(t_Item.gameObject).onClick = OnClickBottomItem_2;
                }

                if (tempInfo.type == (int)MaterialType.MAT_GEM)
                {
                    //按钮部分
                    Transform t_Btn = t_Item.Find("btns");

                    Transform t_BtnPlus = t_Btn.Find("btnPlus");
                    UIEventListener.Get(t_BtnPlus.gameObject).onClick = OnClickBottomItem_BtnPlus;
                    updateBtnPlus(t_BtnPlus, tempInfo);

                    Transform t_BtnMinus = t_Btn.Find("btnMinus");
                    UIEventListener.Get(t_BtnMinus.gameObject).onClick = OnClickBottomItem_BtnMinus;
                    udpateBtnMinus(t_BtnMinus, tempInfo);


                    Transform t_BtnMask = t_Btn.Find("btnMask");
                    UIEventListener.Get(t_BtnMask.gameObject).onClick = OnClickBottomItem_BtnMask;
                }
            }

        }


        void OnClickBottomItem_BtnPlus(GameObject obj)
        {
            // Raises a planned purchase. UpdateGemInfo2 adds compose_num times cost of each row to
            // the diamond total.
            int index = QCommon.GetIntFromStringEnding(obj.transform.parent.parent.name);
            QuickComposeMaterial tempInfo = GemList2[index];

            ++tempInfo.compose_num;
            UILabel lbl_count = obj.transform.parent.parent.Find("count").GetComponent<UILabel>();
            lbl_count.text = tempInfo.compose_num.ToString() + "/" + tempInfo.num.ToString();

            Transform t_Symbol = obj.transform.parent.parent.Find("symbol");
            if (tempInfo.compose_num >= 1)
            {
                t_Symbol.gameObject.SetActive(true);
            }
            else
            {
                t_Symbol.gameObject.SetActive(false);
            }

            updateBtnPlus(obj.transform, tempInfo);
            Transform t_BtnMinus = obj.transform.parent.Find("btnMinus");
            udpateBtnMinus(t_BtnMinus, tempInfo);

            UpdateCarveMaterialInfo();
            UpdateGemInfo2();
        }

        void OnClickBottomItem_BtnMinus(GameObject obj)
        {
            // Lowers a planned purchase. The enabled state of both buttons is refreshed
            // afterwards, as in the top list.
            int index = QCommon.GetIntFromStringEnding(obj.transform.parent.parent.name);
            QuickComposeMaterial tempInfo = GemList2[index];

            --tempInfo.compose_num;
            UILabel lbl_count = obj.transform.parent.parent.Find("count").GetComponent<UILabel>();
            lbl_count.text = tempInfo.compose_num.ToString() + "/" + tempInfo.num.ToString();

            Transform t_Symbol = obj.transform.parent.parent.Find("symbol");
            if (tempInfo.compose_num >= 1)
            {
                t_Symbol.gameObject.SetActive(true);
            }
            else
            {
                t_Symbol.gameObject.SetActive(false);
            }

            udpateBtnMinus(obj.transform, tempInfo);
            Transform t_BtnPlus = obj.transform.parent.Find("btnPlus");
            updateBtnPlus(t_BtnPlus, tempInfo);

            UpdateCarveMaterialInfo();
            UpdateGemInfo2();
        }


        void OnClickBottomItem_BtnMask(GameObject go)
        {
            HideTransOpt();
        }


        void OnClickBottomItem_1(GameObject go)
        {
            // General material purchase cell: collapses any expanded cell, then opens the item
            // tip.
            HideTransOpt();
            int index = QCommon.GetIntFromStringEnding(go.name);
            QuickComposeMaterial tempInfo = GemList2[index];
            QUIManager.Instance.CreateCommonGoodsTips(tempInfo.cfg_id, false);
        }


        void OnClickBottomItem_2(GameObject go)
        {
            // Same toggle as OnClickTopItem_2. transOpt is shared, so expanding a bottom cell
            // collapses any top cell.
            if (transOpt != null)
            {
                Transform t_Btns = transOpt.Find("btns");
                t_Btns.gameObject.SetActive(false);
                Transform t_Cost = transOpt.Find("cost");
                t_Cost.gameObject.SetActive(true);
            }

            if (transOpt != go.transform)
            {
                transOpt = go.transform;

                {
                    Transform t_Btns = transOpt.transform.Find("btns");
                    t_Btns.gameObject.SetActive(true);
                    Transform t_Cost = transOpt.transform.Find("cost");
                    t_Cost.gameObject.SetActive(false);
                }
            }
            else
            {
                transOpt = null;
            }
        }



        void SetItemState(QGridLoop.CellInfo cellInfo, QuickComposeMaterial material, int index, int type)
        {
            // Fills one cell from an entry. Icon and border come from MaterialCfg for the general
            // material and from GemCfg for gems. The selected mark shows only for gems with a
            // count of at least 1. It also sets the equipped note, the count as compose_num/num
            // (for example 2/5) and the cost label.
            Transform t_Item = cellInfo.transCell;

            UISprite spr_Icon = t_Item.Find("icon").GetComponent<UISprite>();
            UISprite spr_Border = t_Item.Find("border").GetComponent<UISprite>();
            if (material.type == (int)MaterialType.MAT_GENERAL)
            {
                var tempCfg = CfgManager.GetConfigById<MaterialCfg>(material.cfg_id);
                QCommon.SetIconSprite(spr_Icon, (int)tempCfg.Icon, QCommon.GetMaterialIconAtlasName(tempCfg.Icon));
                QCommon.SetBorderSprite(spr_Border, tempCfg.Quality);
            }
            else
            {
                var tempCfg = CfgManager.GetConfigById<GemCfg>(material.cfg_id);
                QCommon.SetIconSprite(spr_Icon, (int)tempCfg.Icon, "atlas_gem_icon");
                QCommon.SetBorderSprite(spr_Border, tempCfg.Quality);
            }


            Transform t_Symbol = t_Item.Find("symbol");

            if (material.type == (int)MaterialType.MAT_GENERAL)
            {
                t_Symbol.gameObject.SetActive(false);
            }
            else if (material.compose_num >= 1)
            {
                t_Symbol.gameObject.SetActive(true);
            }
            else
            {
                t_Symbol.gameObject.SetActive(false);
            }
            UILabel lbl_GemEquipTips = t_Item.Find("equiptips").GetComponent<UILabel>();

            lbl_GemEquipTips.text = material.is_equip ? QLanguage.GetLangCustom("Common_Equipped") : string.Empty;

            UILabel lbl_Count = t_Item.Find("count").GetComponent<UILabel>();
            lbl_Count.text = material.compose_num.ToString() + "/" + material.num.ToString();

            UILabel lbl_Cost = t_Item.Find("cost").GetComponent<UILabel>();
            lbl_Cost.text = material.cost.ToString();
        }


        void updateBtnPlus(Transform trans, QuickComposeMaterial material)
        {
            // Plus stays enabled while compose_num is below num: at 2/5 it is enabled, at 5/5 it
            // is disabled.
            if (material.compose_num < material.num)
            {
                QCommon.SetBtnEnabled(trans, true);
            }
            else
            {
                QCommon.SetBtnEnabled(trans, false);
            }
        }


        void udpateBtnMinus(Transform trans, QuickComposeMaterial material)
        {
            // Minus is enabled only while the count is above 0.
            if (material.compose_num > 0)
            {
                QCommon.SetBtnEnabled(trans, true);
            }
            else
            {
                QCommon.SetBtnEnabled(trans, false);
            }
        }

        void UpdateCarveMaterialInfo()
        {
            // Splits the target's ComposeCarveCount. Chosen bag gems cover it first, then the
            // general material in the bag, and the market row covers whatever is left.
            if (QYGemData.Instance.CheckIsCarveGem(this.GemCfg))//如果是刻印宝石
            {
                int ComposeCarveCount = this.GemCfg.ComposeCarveCount;

                for (int i = 1; i < GemList.Count; i++)
                {
                    var quickComposeMaterial = GemList[i];
                    GemCfg composeGemCfg = CfgManager.GetConfigById<GemCfg>(quickComposeMaterial.cfg_id);
                    // Each chosen bag gem covers its own ComposeCarveCount per unit. The remainder
                    // is clamped at 0 so extra gems cannot turn it negative.
                    ComposeCarveCount = Mathf.Max(0, ComposeCarveCount - quickComposeMaterial.compose_num * composeGemCfg.ComposeCarveCount);
                }
                QuickComposeMaterial quickComposeMaterial_Goods = GemList[0];
                // The bag amount is re-read on every call, and only what is still missing is
                // taken.
                quickComposeMaterial_Goods.num = QYBagData.Instance.GetGoodsCountInBag(209401);
                quickComposeMaterial_Goods.compose_num = Mathf.Min(quickComposeMaterial_Goods.num, ComposeCarveCount);

                // A label is rewritten only if cell 0 is currently in use. The entry values are
                // updated either way.
                QGridLoop.CellInfo tmpCellInfo = m_TopGridLoop.GetUsedCell(0);
                if (tmpCellInfo != null)
                {
                    UILabel lbl_count = tmpCellInfo.transCell.Find("count").GetComponent<UILabel>();
                    lbl_count.text = quickComposeMaterial_Goods.compose_num + "/" + quickComposeMaterial_Goods.num;
                }

                // Example: the target needs 10, chosen bag gems cover 2*3=6, leaving 4. With 1 in
                // the bag, the top row shows 1/1 and the bottom row buys 3. Subtracting num rather
                // than compose_num gives the same rest, because compose_num is min(num, rest) and
                // the result is clamped at 0.
                ComposeCarveCount = Mathf.Max(0, ComposeCarveCount - quickComposeMaterial_Goods.num);
                quickComposeMaterial_Goods = GemList2[0];
                quickComposeMaterial_Goods.compose_num = ComposeCarveCount;
                tmpCellInfo = m_BottomGridLoop.GetUsedCell(0);
                if (tmpCellInfo != null)
                {
                    UILabel lbl_count = tmpCellInfo.transCell.Find("count").GetComponent<UILabel>();
                    lbl_count.text = quickComposeMaterial_Goods.compose_num.ToString();
                }
            }
        }

        void UpdateGemInfo2()
        {
            int composeGoalExp = this.GemCfg.ComposeExp;
            int composedExp = 0;
            // For carve targets, index 0 of both lists is the general material, so experience is
            // summed from index 1 on.
            int i = !QYGemData.Instance.CheckIsCarveGem(this.GemCfg) ? 0 : 1;
            for (; i < GemList.Count; i++)
            {
                GemCfg cfgTmp = CfgManager.GetConfigById<GemCfg>(GemList[i].cfg_id);

                composedExp += cfgTmp.ComposeExp * GemList[i].compose_num;
            }

            for (i = !QYGemData.Instance.CheckIsCarveGem(this.GemCfg) ? 0 : 1; i < GemList2.Count; i++)
            {
                GemCfg cfgTmp = CfgManager.GetConfigById<GemCfg>(GemList2[i].cfg_id);

                composedExp += cfgTmp.ComposeExp * GemList2[i].compose_num;
            }

            int cost = 0;
            // This loop starts at 0, so a carve target's general material purchase is charged too.
            for (i = 0; i < GemList2.Count; i++)
            {
                cost += GemList2[i].cost * GemList2[i].compose_num;
            }

            // Example: a goal of 100, with 2*30=60 from the bag and 2*20=40 bought at 8 each,
            // gives a full bar, the label 100/100 and a cost of 16.
            Gem_Exp.value = (float)composedExp / composeGoalExp;
            lbl_GemExpValue.text = composedExp + "/" + composeGoalExp;
            lbl_CostDiamond.text = cost.ToString();

            // Cached for OnClick_BtnQuickCompose, so its checks use the figures last shown.
            compose_exp = composedExp;
            compose_total_exp = composeGoalExp;
            compose_cost = cost;
        }


        int compose_exp = 0;
        int compose_total_exp = 0;
        int compose_cost = 0;
        void OnClick_BtnQuickCompose(GameObject go)
        {
            // Refuses while experience falls short of the goal. If blue diamonds do not cover
            // compose_cost, the recharge window opens instead of the popup.
            if (compose_exp < compose_total_exp)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("QuickComposeGemError"), 3);
                return;
            }

            if (!QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_BLUE_DIAMOND, compose_cost))
            {
                QCommon.CreateQuickRechargeUI();
                return;
            }

            List<string> btnList = new List<string>();
            List<QCommonPopupUIController.Callback> btnDelegate = null;
            string Content;

            // Callbacks pair with btnList by position: Cancel has no callback, and OK goes through
            // ShowCostRemind to RequestQuickComposeGem.
            btnDelegate = new List<QCommonPopupUIController.Callback>
            {
                null,
                ShowCostRemind
            };
            // %1 is replaced with the target gem's name and %2 with the diamond cost.
            Content = QLanguage.GetLangCustom("Carve_Gem_GemQuickCompose_Tips");
            Content = Content.Replace("%1", QLanguage.GetLang(LangConfig.GEM_NAME, this.GemCfg.Id));
            Content = Content.Replace("%2", compose_cost.ToString());

            btnList.Add(QLanguage.GetLangCustom("Common_Cancel"));
            btnList.Add(QLanguage.GetLangCustom("Common_OK"));

            QCommon.CreateCommonPopup(Content, btnList, btnDelegate);
        }


        void ShowCostRemind()
        {
            QCommon.ShowCostRemind(compose_cost, RequestQuickComposeGem);
        }


        void RequestQuickComposeGem()
        {
            QuickComposeGemRequest msg = new QuickComposeGemRequest();
            msg.gem_cfg_id = GemCfg.Id;

            // Only entries with a count above 0 are sent. The general material rows are never sent
            // because carve targets start at index 1.
            int i = !QYGemData.Instance.CheckIsCarveGem(this.GemCfg) ? 0 : 1;
            for (; i < GemList.Count; i++)
            {
                var quickComposeMaterial = GemList[i];
                if (quickComposeMaterial.compose_num > 0)
                {
                    msg.gem_in_bag.Add(new ProtoBuf.ItemDto { cfg_id = quickComposeMaterial.cfg_id, count = quickComposeMaterial.compose_num });
                }
            }
            for (i = !QYGemData.Instance.CheckIsCarveGem(this.GemCfg) ? 0 : 1; i < GemList2.Count; i++)
            {
                var quickComposeMaterial = GemList2[i];
                if (quickComposeMaterial.compose_num > 0)
                {
                    msg.item_in_market.Add(new ProtoBuf.ItemDto { cfg_id = quickComposeMaterial.cfg_id, count = quickComposeMaterial.compose_num });
                }
            }

            // When composing from equipment, the request also carries the selected equipped item's
            // id and the config id of the gem on it.
            if (QYGemData.Instance.compose_gem_type == (int)GemCompose_Type.From_Equipment)
            {
                QEquipmentData equipData = QEquipmentData.Instance;
                msg.equipment_id = equipData.EquippedEquipments[equipData.SelectedEquipmentIndex].id;
                msg.gem_on_equipment = QYGemData.Instance.composed_gem_cfg.Id;
                bool costGemOnEquip = false;
                // This loop starts at 0. The flag becomes true if any bag entry with a count above
                // 0 has is_equip set.
                for (int i2 = 0; i2 < GemList.Count; i2++)
                {
                    QuickComposeMaterial quickComposeMaterial = GemList[i2];
                    if (quickComposeMaterial.compose_num > 0 && quickComposeMaterial.is_equip)
                    {
                        costGemOnEquip = true;
                    }
                }
                msg.cost_gem_on_equipment = costGemOnEquip;
            }
            QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_QUICK_COMPOSE_GEM, msg);
        }


        void QuickComposeGemResponse_Handler(QProtoMessage msg)
        {
            QuickComposeGemResponse response = (QuickComposeGemResponse)msg.Msg;
            // A result of 0 means success. Any other value shows the failure tip.
            if (response.result == 0)
            {
                if (response.restoreGem > 0)
                {
                    string mainLvlOneGemName = string.Empty;
                    // Names the restored gems after the first level-1 GemCfg that shares the
                    // target's main property. If none exists, the name stays empty.
                    List<CfgBase> cfglist = new List<CfgBase>(CfgManager.GetConfig<GemCfg>());
                    for (int i = 0; i < cfglist.Count; i++)
                    {
                        GemCfg gemcfg = (GemCfg)cfglist[i];
                        if (this.GemCfg.MainProperty == gemcfg.MainProperty && gemcfg.GemLv == 1)
                        {
                            mainLvlOneGemName = QLanguage.GetLang(LangConfig.GEM_NAME, gemcfg.Id);
                            break;
                        }
                    }

                    string showMsg = QLanguage.GetLangCustom("RestoreGemTip");
                    showMsg = showMsg.Replace("%1", response.restoreGem.ToString());
                    showMsg = showMsg.Replace("%2", mainLvlOneGemName);
                    QCommon.CreateAutoTips(showMsg, 3);
                    QCommon.SendSelfMessage((byte)GemMessage.GetInfo, showMsg);
                }
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("QuickComposeGemFail"), 3);
            }

            // The effect, the sound and the delayed close run whether the result was success or
            // failure.
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_UI_GemQuickCompose_01", (int)QFxType.UI, fx, Vector3.zero, Quaternion.identity, true, 1);
            Transform t_fx = fxInfo.fxObject.transform;
            t_fx.LocalNormalize();
            QCommon.ChangeParticleRenderQueue(t_fx, 3100);

            QSoundManager.Instance.PlaySfx(13014);

            // closeUI runs about 1.2 seconds later through the event centre's timer.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.Gem_QUpdateGemQuickCompose_Timer, closeUI, null, 1.2f);
        }


        void closeUI(object param)
        {
            QUIManager.Instance.RemoveUIByName("UI_GemQuickCompose");
        }




        void OnClick_BtnSelect(GameObject go)
        {
            // Opens the select window with the current target. A choice reported through
            // EVENT_UI_UPDATE_GEM_QUICKCOMPOSE reaches Update_Handler.
            var ui = QUIManager.Instance.CreateUI("UI_GemSelect");
            var controller = ui.objRoot.GetComponent<QGemSelectUIController>();
            controller.SetParam(GemCfg);
        }


        void OnClick_BtnMask(GameObject go)
        {
            HideTransOpt();
        }


        void HideTransOpt()
        {
            // Does nothing when no cell is expanded. Otherwise it restores the cost label and
            // clears transOpt.
            if (transOpt != null)
            {
                Transform t_Btns = transOpt.Find("btns");
                t_Btns.gameObject.SetActive(false);
                Transform t_Cost = transOpt.Find("cost");
                t_Cost.gameObject.SetActive(true);

                transOpt = null;
            }
        }


        void OnClick_BtnClose(GameObject go)
        {
            QUIManager.Instance.RemoveUIByName("UI_GemQuickCompose");
        }


        void RefreshDiamondShow_Handler(object param)
        {
            // Refreshes the limited-time diamond display for the sprite and label found in InitUI.
            QCommon.SetLimitTimeDiamond(blueDiamondSprTrans, blueDiamondLabel.transform);
        }


        void OnClick_BlueDiamond(GameObject go)
        {
            // The tips anchor is activated before the diamond tip is created on it.
            TipsPoint.gameObject.SetActive(true);
            QCommon.CreateDiamondTips(TipsPoint);
        }

    }
}
