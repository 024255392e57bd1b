/*
 * Runs the advanced PVP credit shop. Its items come from CreditShopCfg and are split into three
 * tabs by Group values 1, 2 and 3; other groups are dropped. PreInit caches widgets, subscribes
 * each tab toggle's onChange and sorts the configs. When a tab turns on, its content root gets a
 * QGridLoop that fills rows through the matching setShopTabNData delegate. Each row writes its
 * list index as text into two labels, and the click handlers parse that text back to find the item
 * to show or buy. Purchases go through the data singleton, and the shown total is re-read from its
 * mTotalscore when the buy event fires.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace MELVERIX
{
    public class QAdvancedPVPShopUIController : QBaseController
    {

       /// <summary>
       /// Cached widget references for one shop row, stored in cellInfo.param.
       /// </summary>
       private class ListCell
       {
           /// <summary>
           /// Parent of the Index label, which the exchange click handlers read through the clicked
           /// object.
           /// </summary>
           public Transform buttonExchange;
           public UILabel Index;

           /// <summary>
           /// Parent of the flag label, which the icon click handlers read through the clicked
           /// object.
           /// </summary>
           public Transform icon;
           public UILabel flag;
           public UILabel Describe;
           public UILabel name;
           public UILabel Score;
       }

        /// <summary>
        /// Number of tabs. The toggle loop looks up Tab_0 to Tab_2 by name and fills mTabUIToggle
        /// in that order.
        /// </summary>
        private int MAX_TAB_NUM = 3;
        private QAdvancedPVPData mdata;

        /// <summary>
        /// Items per tab in config order. Tab index i holds Group i + 1, and the row index into
        /// these lists is the number written on each row.
        /// </summary>
        private List<CreditShopCfg> mTab0Item = new List<CreditShopCfg>();
        private List<CreditShopCfg> mTab1Item = new List<CreditShopCfg>();
        private List<CreditShopCfg> mTab2Item = new List<CreditShopCfg>();


        private Transform mItemTemplate;
        private Transform mContent0;
        private Transform mContent1;
        private Transform mContent2;
        private UILabel mTotalScore;

        private List<UIToggle> mTabUIToggle = new List<UIToggle>();
        protected override void PreInit()
        {
            mdata = QAdvancedPVPData.Instance;
            InitUI();
        }

        private void InitUI()
        {
            Transform trans_Panel = transform.Find("Root/Panel");
            Transform trans_close = trans_Panel.Find("BtnClose");
            UIEventListener.Get(trans_close.gameObject).onClick = OnClickCloseBtn;

            mTotalScore = trans_Panel.Find("TotalScore").GetComponent<UILabel>();

            Transform tmp_Rbg02 = trans_Panel.Find("Rbg02");
            mItemTemplate = tmp_Rbg02.Find("Template");
            mItemTemplate.gameObject.SetActive(false);

            mContent0 = tmp_Rbg02.Find("content0");
            mContent1 = tmp_Rbg02.Find("content1");
            mContent2 = tmp_Rbg02.Find("content2");

            Transform tmp_TongYong = trans_Panel.Find("Lbg01");

            for (int i = 0; i < MAX_TAB_NUM; i++)
            {
                UIToggle ut = tmp_TongYong.Find("Tab_" + i).GetComponent<UIToggle>();
                // onChange fires whenever a toggle changes, so one click can call OnUIToggleChange
                // more than once. Each call rebuilds only the tab that is currently on.
                EventDelegate.Add(ut.onChange, OnUIToggleChange);
                mTabUIToggle.Add(ut);
            }

            var tmp = CfgManager.GetConfig<CreditShopCfg>();
            for (int i = 0; i < tmp.Count;i++)
            {
                // Entries that are not CreditShopCfg, or whose Group is not 1, 2 or 3, are
                // skipped.
                CreditShopCfg cfg = tmp[i] as CreditShopCfg;
                if (cfg != null)
                {
                    int nGroup = cfg.Group;
                    switch (nGroup)
                    {
                        case 1:
                            mTab0Item.Add(cfg);
                            break;
                        case 2:
                            mTab1Item.Add(cfg);
                            break;
                        case 3:
                            mTab2Item.Add(cfg);
                            break;
                    }
                }
            }

            for(int i = 0 ; i < 3 ; i++)
            {
                UILabel lblTitle = tmp_TongYong.Find("Tab_" + i + "/Label").GetComponent<UILabel>();
                switch(i)
                {
                    // 被动技能
                    case 0:
                        {
                            lblTitle.text = QLanguage.GetLangCustom("SkillBook_Passive");
                        }
                        break;

                    // 属性提升
                    case 1:
                        {
                            lblTitle.text = QLanguage.GetLangCustom("SkillBook_Attribute");
                        }
                        break;
                    case 2:
                        {
                            lblTitle.text = QLanguage.GetLangCustom("SkillBook_Special");
                        }
                        break;
                }            
            }

            // The button caption is set on the template before any grid is built from it.
            UILabel lblbtn = mItemTemplate.Find("buttonExchange/Label").GetComponent<UILabel>();
            lblbtn.text = QLanguage.GetLangCustom("Setting_Exchange");

            UILabel lblTotalTitle = trans_Panel.Find("TotalScore/Label").GetComponent<UILabel>();
            lblTotalTitle.text = QLanguage.GetLangCustom("Common_Glory");

        }

        protected override void PostInit()
        {
            // Only the score is shown here. Tab contents are built only when a toggle's onChange
            // fires.
            mTotalScore.text = mdata.mTotalscore.ToString();
        }
        //tab被勾选
        private void OnUIToggleChange()
        {
            // Finds the toggle that is on, shows its content root and hides the other two, then
            // rebuilds that root's grid for the tab's item list. For example, turning on Tab_1
            // shows content1 and binds mTab1Item with setShopTab1Data.
            for (int i = 0; i < MAX_TAB_NUM; i++)
            {
                if (mTabUIToggle[i].value)
                {
                    Transform trans = null;
                    List<CreditShopCfg> cfg = null;
                    switch (i)
                    {
                        case 0: // 被动技能
                            mContent0.gameObject.SetActive(true);
                            mContent1.gameObject.SetActive(false);
                            mContent2.gameObject.SetActive(false);
                            trans = mContent0;
                            cfg = mTab0Item;
                            break;
                        case 1: // 属性提升
                            mContent0.gameObject.SetActive(false);
                            mContent1.gameObject.SetActive(true);
                            mContent2.gameObject.SetActive(false);
                            trans = mContent1;
                            cfg = mTab1Item;
                            break;
                        default:
                            mContent0.gameObject.SetActive(false);
                            mContent1.gameObject.SetActive(false);
                            mContent2.gameObject.SetActive(true);
                            trans = mContent2;
                            cfg = mTab2Item;
                            break;
                    }

                    if (trans != null && cfg != null)
                    {
                        QGridLoop grid = trans.Find("ScrollView/UIGird").GetComponent<QGridLoop>();

                        // The grid is re-initialized with the tab's item count every time the tab
                        // is chosen.
                        grid.Init(cfg.Count, 8, mItemTemplate);
                        if (i == 0)
                        {
                            grid.SetDelegate(setShopTab0Data, null);
                        }
                        else if (i == 1)
                        {
                            grid.SetDelegate(setShopTab1Data, null);
                        }
                        else
                        {
                            grid.SetDelegate(setShopTab2Data, null);
                        }
                        grid.UpdateDataSource(cfg.Count);
                    }   
                }
            }
        }


        protected override void RegisterEvent()
        {
            // A buy reply refreshes only the total label. The rows are left as they are.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_BUY_CREDIT_ITEM, UpDateTotalScore_handler);
        }
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_BUY_CREDIT_ITEM, UpDateTotalScore_handler);
        }
        //积分改变
        private void UpDateTotalScore_handler(System.Object param)
        {
            mTotalScore.text = mdata.mTotalscore.ToString();
        }

        /// <summary>
        /// Finds a row's widgets once. Index sits under buttonExchange and flag sits under icon, so
        /// the click handlers can find them from the clicked object alone.
        /// </summary>
        private void CacheCellParam(QGridLoop.CellInfo cellInfo)
        {
            Transform trans = cellInfo.transCell;

            ListCell cell = new ListCell();
            cell.buttonExchange = trans.Find("buttonExchange");

            cell.Index = cell.buttonExchange.Find("Index").GetComponent<UILabel>();

            cell.icon = trans.Find("icon");

            cell.flag = cell.icon.Find("flag").GetComponent<UILabel>();
            cell.Describe = trans.Find("describe").GetComponent<UILabel>();
            cell.name = trans.Find("name").GetComponent<UILabel>();
            cell.Score = trans.Find("rongyao/num").GetComponent<UILabel>();

            cellInfo.param = cell;
        }

        /// <summary>
        /// Expects the cache to exist and nIndex to be within the tab's list; the tab delegates
        /// check both before calling. The click handlers are assigned, not added, so refilling a
        /// recycled cell replaces them.
        /// </summary>
        private void setCellParam(QGridLoop.CellInfo cellInfo,int tabFlag)
        {
            ListCell cell = (ListCell)cellInfo.param;

            int nIndex = cellInfo.index;

            CreditShopCfg cfg = null;
            switch (tabFlag)
            {
                case 0: // 0 第1个tab  , 1 第2个
                    UIEventListener.Get(cell.buttonExchange.gameObject).onClick = OnClickTab0ExchangeBtn;
                    UIEventListener.Get(cell.icon.gameObject).onClick = OnClickTab0Item;
                    cfg = mTab0Item[nIndex];
                    break;
                case 1: // Tab 2
                    UIEventListener.Get(cell.buttonExchange.gameObject).onClick = OnClickTab1ExchangeBtn;
                    UIEventListener.Get(cell.icon.gameObject).onClick = OnClickTab1Item;
                    cfg = mTab1Item[nIndex];
                    break;
                default: // Tab 3
                    UIEventListener.Get(cell.buttonExchange.gameObject).onClick = OnClickTab2ExchangeBtn;
                    UIEventListener.Get(cell.icon.gameObject).onClick = OnClickTab2Item;
                    cfg = mTab2Item[nIndex];
                    break;
            }

            // The row index is stored as text on both clickable parts. For example, row 4 writes
            // "4", and clicking its exchange button parses 4 and buys from mTabNItem[4].
            cell.Index.text = nIndex.ToString();

            // The icon is built from the item's config id with a count of 1.
            setIconInfo(cell.icon, cfg.Id, 1);
            cell.flag.text = nIndex.ToString();

            // The description and quality color are applied only when a material config exists for
            // the id. The name is always set.
            MaterialCfg materialCfg = CfgManager.GetConfigById<MaterialCfg>(cfg.Id);
            if (materialCfg != null)
            {
                cell.Describe.text = QLanguage.GetLang(LangConfig.MATERIAL_DESC, cfg.Id);
            }

            cell.name.text = QLanguage.GetLang(LangConfig.MATERIAL_NAME, cfg.Id);
            if (materialCfg != null)
            {
                cell.name.color = QCommon.GetQualityColor(materialCfg.Quality);
            }

            // The price shown is the item's CurrencyNum.
            cell.Score.text = cfg.CurrencyNum.ToString();


        }

        /// <summary>
        /// The row is filled only when its index is within this tab's item count. The cell is
        /// hidden if its index is past this tab's item count.
        /// </summary>
        private void setShopTab2Data(QGridLoop.CellInfo cellInfo)
        {
            Transform trans_root = cellInfo.transCell;
            int index = cellInfo.index;
            if (cellInfo.param == null)
            {
                CacheCellParam(cellInfo);
            }

            if (cellInfo.param != null && index < mTab2Item.Count)
            {
                setCellParam(cellInfo, 2);
            }
            trans_root.gameObject.SetActive(index < mTab2Item.Count);
        }

        /// <summary>
        /// Same flow as the tab 2 delegate, over mTab1Item: the cache is built on first use, the
        /// row is filled only when its index is within the list, and the cell's visibility follows
        /// that check.
        /// </summary>
        private void setShopTab1Data(QGridLoop.CellInfo cellInfo)
        {
            Transform trans_root = cellInfo.transCell;
            int index = cellInfo.index;
            if (cellInfo.param == null)
            {
                CacheCellParam(cellInfo);
            }

            if (cellInfo.param != null && index < mTab1Item.Count)
            {
                setCellParam(cellInfo, 1);
            }
            trans_root.gameObject.SetActive(index < mTab1Item.Count);
        }

        /// <summary>
        /// Same flow as the tab 2 delegate, over mTab0Item.
        /// </summary>
        private void setShopTab0Data(QGridLoop.CellInfo cellInfo)
        {
            Transform trans_root = cellInfo.transCell;
            int index = cellInfo.index;
            if (cellInfo.param == null)
            {
                CacheCellParam(cellInfo);
            }

            if (cellInfo.param != null && index < mTab0Item.Count)
            {
                setCellParam(cellInfo, 0);
            }
            trans_root.gameObject.SetActive(index < mTab0Item.Count);
        }

        //查看icon事件
        private void OnClickTab0Item(GameObject obj)
        {
            // obj is the icon. Its flag child holds the row index written by setCellParam.
            string nIndex = obj.transform.Find("flag").GetComponent<UILabel>().text;
            int flag = int.Parse(nIndex);
            // Indexes past the list end are ignored, so no tip opens.
            if(flag >= mTab0Item.Count)
            {
                return;
            }
            CreditShopCfg cfg = mTab0Item[flag];

            QUIManager.Instance.CreateCommonGoodsTips(cfg.Id, false);
        }
        //购买事件
        private void OnClickTab0ExchangeBtn(GameObject obj)
        {
            // obj is the exchange button. Its Index child holds the row index.
            string nIndex = obj.transform.Find("Index").GetComponent<UILabel>().text;
            int flag = int.Parse(nIndex);
            if (flag >= mTab0Item.Count)
            {
                return;
            }
            CreditShopCfg cfg = mTab0Item[flag];
            if (cfg != null)
            {
                // The client compares the price with the cached total before sending anything. For
                // example, a total of 50 against a price of 80 shows the shortage tip and sends no
                // request.
                if (QAdvancedPVPData.Instance.mTotalscore < cfg.CurrencyNum)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Lack_of_integral"), 3, 1, 0);
                    return;
                }

                // Buys one unit. The total label is updated later by
                // EVENT_UI_UPDATE_BUY_CREDIT_ITEM, not here.
                QAdvancedPVPData.Instance.RequestBuyCreditItem(cfg.Id, 1);
            }                  
        }
        //查看icon事件
        private void OnClickTab1Item(GameObject obj)
        {
            // Same lookup as the tab 0 icon handler, over mTab1Item.
            string nIndex = obj.transform.Find("flag").GetComponent<UILabel>().text;
            int flag = int.Parse(nIndex);
            if (flag >= mTab1Item.Count)
            {
                return;
            }
            CreditShopCfg cfg = mTab1Item[flag];

            QUIManager.Instance.CreateCommonGoodsTips(cfg.Id, false);
        }
        //购买事件
        private void OnClickTab1ExchangeBtn(GameObject obj)
        {
            // Same index lookup and score check as the tab 0 exchange handler, over mTab1Item.
            string nIndex = obj.transform.Find("Index").GetComponent<UILabel>().text;
            int flag = int.Parse(nIndex);
            if (flag >= mTab1Item.Count)
            {
                return;
            }
            CreditShopCfg cfg = mTab1Item[flag];
            if (cfg != null)
            {
                if (QAdvancedPVPData.Instance.mTotalscore < cfg.CurrencyNum)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Lack_of_integral"), 3, 1, 0);
                    return;
                }

                QAdvancedPVPData.Instance.RequestBuyCreditItem(cfg.Id, 1);
            }
        }

        //查看icon事件
        private void OnClickTab2Item(GameObject obj)
        {
            // Same lookup as the tab 0 icon handler, over mTab2Item.
            string nIndex = obj.transform.Find("flag").GetComponent<UILabel>().text;
            int flag = int.Parse(nIndex);
            if (flag >= mTab2Item.Count)
            {
                return;
            }
            CreditShopCfg cfg = mTab2Item[flag];

            QUIManager.Instance.CreateCommonGoodsTips(cfg.Id, false);
        }
        //购买事件
        private void OnClickTab2ExchangeBtn(GameObject obj)
        {
            // Same index lookup and score check as the tab 0 exchange handler, over mTab2Item.
            string nIndex = obj.transform.Find("Index").GetComponent<UILabel>().text;
            int flag = int.Parse(nIndex);
            if (flag >= mTab2Item.Count)
            {
                return;
            }
            CreditShopCfg cfg = mTab2Item[flag];
            if (cfg != null)
            {
                if (QAdvancedPVPData.Instance.mTotalscore < cfg.CurrencyNum)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Lack_of_integral"), 3, 1, 0);
                    return;
                }

                QAdvancedPVPData.Instance.RequestBuyCreditItem(cfg.Id, 1);
            }
        }

        private void OnClickCloseBtn(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_AdvancedPVPShop");
        }

        /// <summary>
        /// Turns a config id into icon parameters and hands them, with the given count, to the
        /// shared item-sprite setter for the transform.
        /// </summary>
        public void setIconInfo(Transform item, int cfgid, int Count)
        {
        

           QGoodsIconParamStruct goodsIconStruct = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfgid);

           QCommon.SetCommonItemSprite(item, goodsIconStruct, Count, false);
        }
    }
}
