/*
 * Builds the recharge panel and keeps it in step with the player's VIP data. InitUI keeps only the
 * recharge configs whose ChargeType equals the logged-in GameId and whose LastType is 1, and
 * caches the labels. SetData, run from PostInit, clones a hidden template row for each kept config
 * into a grid and then fills the VIP header. Enabling the panel requests VIP info, and the
 * UPDATE_VIP_LEVEL event later refreshes the header and each row in place, finding each row's
 * config by the id stored as the row's GameObject name. Clicking a row hands its config to
 * SDKManager.Recharge, and the close and VIP buttons remove this UI by name.
 */
using System.Collections.Generic;
using UnityEngine;
namespace MELVERIX
{
    public class QRechargeUIController : QBaseController
    {
        /// <summary>
        /// Inactive prototype row; only its clones are shown, so it must stay hidden.
        /// </summary>
        private Transform mTemplate;
        /// <summary>
        /// Filled once in InitUI; SetData and GetRechargeCfgById read only this filtered list, so
        /// its count sets the number of rows.
        /// </summary>
        private IList<CfgBase> mRechargeCfg = new List<CfgBase>();
        private UIGrid mUIGrid;
        /// <summary>
        /// Rows created by SetData, in config order; UpdateItemInfo walks this list rather than the
        /// grid's children.
        /// </summary>
        private List<Transform> mItem = new List<Transform>();
        private UILabel mCurrentVipLevel;
        private UILabel mNextVipLevel;
        private UIProgressBar mExpProgress;
        private UILabel mRechargeDescribe;


        /// <summary>
        /// Localized bonus-note template whose "%1" is replaced with the extra diamond count.
        /// </summary>
        private string Content;


        /// <summary>
        /// Localized template whose "%1" becomes the amount still needed for the next VIP level.
        /// </summary>
        private string next_level_need;

        protected override void PreInit()
        {
            InitUI();
        }

        private void InitUI()
        {
            // A depth of 10 draws this camera after any camera with a lower depth.
            Camera cam = transform.Find("Root/Camera").GetComponent<Camera>();
            cam.depth = 10f;
            Transform panel = transform.Find("Root/Panel");
            Transform btn = panel.Find("BtnClose");
            UIEventListener.Get(btn.gameObject).onClick = OnClickBtn;

            mTemplate = panel.Find("Template");
            mTemplate.gameObject.SetActive(false);

            mUIGrid = panel.Find("ScrollView/UIGrid").GetComponent<UIGrid>();

            Transform top = panel.Find("BackGround/Top");
            Transform vipRebate = top.Find("BtnVIP");
            vipRebate.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Vip_Backup");
            mCurrentVipLevel = top.Find("vip1num").GetComponent<UILabel>();
            mNextVipLevel = top.Find("vip2num").GetComponent<UILabel>();
            mExpProgress = top.Find("ExpProgress").GetComponent<UIProgressBar>();
            mRechargeDescribe = top.Find("RechargeDescribe").GetComponent<UILabel>();

            // Entries that are not RechargeCfg fail the as-cast and are dropped, along with those
            // for another game id or a LastType other than 1.
            IList<CfgBase> list = CfgManager.GetConfig<RechargeCfg>();
            int gameId = QLoginData.Instance.GameId;
            for (int i = 0; i < list.Count; ++i)
            {
                RechargeCfg cfg = list[i] as RechargeCfg;
                if (cfg != null && cfg.ChargeType == gameId && cfg.LastType == 1)
                {
                    mRechargeCfg.Add(cfg);
                }
            }
            UIEventListener.Get(vipRebate.gameObject).onClick = onVipBtn;

            // This is the default text for the top VIP level; UpdateVipInfo replaces it whenever a
            // next level exists.
            mRechargeDescribe.text = QLanguage.GetLangCustom("AlreadyTopLevel");
            Content = QLanguage.GetLangCustom("extra_giving");

            next_level_need = QLanguage.GetLangCustom("Require_Rmb_To_NextLevel");
            panel.Find("Title/name").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("Quick_Buy_Btn_Recharge", 1);
        }

        protected override void DoEnable()
        {
            QVipData.Instance.RequestGetVipInfo();
        }
        protected override void PostInit()
        {
            SetData();
        }

        private void SetData()
        {
            for (int i = 0; i < mRechargeCfg.Count; ++i)
            {
                RechargeCfg cfg = mRechargeCfg[i] as RechargeCfg;
                if (cfg == null) continue;
                // The clone's name is set to cfg.Id, and OnClickBuy and UpdateItemInfo int.Parse
                // it back, so the name must stay a plain integer.
                Transform item = GameObject.Instantiate(mTemplate.gameObject).transform;
                item.gameObject.SetActive(true);
                item.parent = mUIGrid.transform;
                item.LocalNormalize();
                item.name = cfg.Id.ToString();
                // ChargeMoney 30 with Symbol "$" displays as "30$".
                item.Find("RMB").GetComponent<UILabel>().text = cfg.ChargeMoney.ToString() + cfg.Symbol;
                UISprite s = item.Find("ItemIcon_01").GetComponent<UISprite>();
                s.spriteName = cfg.Icon;


                Transform first = item.Find("double");
                int basic = 0;
                int extra = 0;
                string strPercent;
                // The "double" badge is hidden when the config has no first-charge diamonds or a
                // matching recharge is already recorded. Both branches set the same basic, extra
                // and percent, so only the badge's visibility differs.
                if (cfg.FirstChargeDiamond == 0 || IsAlreadyCharge(cfg))
                {
                    first.gameObject.SetActive(false);
                    basic = cfg.BasicDiamond;
                    extra = cfg.ExtraDiamond;
                    strPercent = cfg.Percent;
                }
                else
                {
                    basic = cfg.BasicDiamond;
                    extra = cfg.ExtraDiamond;
                    strPercent = cfg.Percent;
                    first.gameObject.SetActive(true);
                }


                item.Find("Img_PriceIcon/Label_ItemPrice").GetComponent<UILabel>().text = basic.ToString();


                UILabel note = item.Find("note").GetComponent<UILabel>();
                UILabel extraText = item.Find("sale/Num").GetComponent<UILabel>();
                UISprite iconBackGround = item.Find("sale").GetComponent<UISprite>();
                // This tests cfg.ExtraDiamond, the same value as extra. At zero, the note and
                // percentage label are hidden, but the sale sprite stays active and still gets a
                // background below.
                if (cfg.ExtraDiamond == 0)
                {
                    note.gameObject.SetActive(false);
                    extraText.gameObject.SetActive(false);
                }
                else
                {
                    note.text = Content.Replace("%1", extra.ToString());
                    note.gameObject.SetActive(true);
                    extraText.text = strPercent;
                    extraText.gameObject.SetActive(true);
                }

                int percent = 0;
                // The percentage is read from the text before the first '%': "15%" splits to "15"
                // and parses to 15. Text that does not parse leaves percent at 0, which picks the
                // lowest band.
                string[] arr = strPercent.Split('%');
                if (arr.Length > 0)
                {
                    int.TryParse(arr[0], out percent);
                }

                // Bands: 10 or below (including 0 and negatives), 11 to 20, and above 20.
                if (percent <= 10)
                {
                    iconBackGround.spriteName = "atlas_Recharge_016";
                }
                else if (percent > 10 && percent <= 20)
                {
                    iconBackGround.spriteName = "atlas_Recharge_014";
                }
                else
                {
                    iconBackGround.spriteName = "atlas_Recharge_017";
                }


                
                UIEventListener.Get(item.gameObject).onClick = OnClickBuy;
                mItem.Add(item);
            }

            // Asks the grid to lay out the new clones.
            mUIGrid.repositionNow = true;
            // The VIP header is filled after the rows are built.
            UpdateVipInfo();
        }
        /// <summary>
        /// Returns true when any recharge record in QVipData matches both the config's ChargeMoney
        /// and its LastType. A null config or a null record list gives false, so the first-charge
        /// badge stays visible until records arrive.
        /// </summary>
        private bool IsAlreadyCharge(RechargeCfg cfg)
        {
            if (cfg == null) return false;
            if (QVipData.Instance.mRecharged_rmbs == null) return false;
            for (int i = 0; i < QVipData.Instance.mRecharged_rmbs.Count; ++i)
            {
                if (QVipData.Instance.mRecharged_rmbs[i].addRMB == cfg.ChargeMoney
                    && cfg.LastType == QVipData.Instance.mRecharged_rmbs[i].type)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Progress is chongzhirmb plus GetRechargeRebate(). Below GameConfig.MaxVipLevel, the
        /// VipCfg with id level + 2 is read (level 3 reads id 5 and shows "4" as the next level),
        /// and the remaining amount is its NeedRmb minus progress. At the max level, id MaxVipLevel
        /// + 1 is read and the next-level label is hidden.
        /// </summary>
        private void UpdateVipInfo()
        {
            int level = QYPlayerInfoData.Instance.VipLevel;
            mCurrentVipLevel.text = level.ToString();
            VipCfg cfg;
            if (level < GameConfig.MaxVipLevel)
            {
                mNextVipLevel.gameObject.SetActive(true);
                cfg = CfgManager.GetConfigById<VipCfg>(level + 2);
                mNextVipLevel.text = (level + 1).ToString();
                string needText = next_level_need.Replace("%1", (cfg.NeedRmb - QYPlayerInfoData.Instance.chongzhirmb - QVipData.Instance.GetRechargeRebate()).ToString());
                mRechargeDescribe.text = needText;
                mNextVipLevel.text = (level + 1).ToString();
            }
            else
            {
                mNextVipLevel.gameObject.SetActive(false);
                cfg = CfgManager.GetConfigById<VipCfg>(GameConfig.MaxVipLevel + 1);
            }
            mExpProgress.transform.Find("Label").GetComponent<UILabel>().text = (QYPlayerInfoData.Instance.chongzhirmb + QVipData.Instance.GetRechargeRebate()).ToString() + "/" + cfg.NeedRmb;

            // The float cast keeps the fraction: progress 150 against NeedRmb 300 gives a bar
            // value of 0.5.
            mExpProgress.value = (QYPlayerInfoData.Instance.chongzhirmb + QVipData.Instance.GetRechargeRebate()) / (float)cfg.NeedRmb;
        }

        /// <summary>
        /// These two registrations are mirrored one for one in UnregisterEvent.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.UPDATE_VIP_LEVEL, UpdateVIPInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_RECHARGE_SUCCESS_TIPS, UpfateRechargeSuccessTip_Handler);
        }
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.UPDATE_VIP_LEVEL, UpdateVIPInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_RECHARGE_SUCCESS_TIPS, UpfateRechargeSuccessTip_Handler);
        }

        private void UpfateRechargeSuccessTip_Handler(object param)
        {
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Top_Up_Success"), (int)QCommon.TipsType.COMMON, 1, 0.0f);
        }
        /// <summary>
        /// The header is refreshed first, then the rows, because new recharge records can hide a
        /// row's first-charge badge.
        /// </summary>
        private void UpdateVIPInfo_Handler(object param)
        {
            UpdateVipInfo();
            UpdateItemInfo();
        }
        /// <summary>
        /// Repeats SetData's badge, price and note logic for existing rows, but leaves the
        /// percentage label and sale sprite untouched. Rows whose id no longer resolves to a kept
        /// config are skipped.
        /// </summary>
        private void UpdateItemInfo()
        {
            for (int i = 0; i < mItem.Count; ++i)
            {
                Transform item = mItem[i];
                int id = int.Parse(item.name);
                RechargeCfg cfg = GetRechargeCfgById(id);
                if (cfg != null)
                {
                    Transform first = item.Find("double");
                    int basic = 0;
                    int extra = 0;
                    if (cfg.FirstChargeDiamond == 0 || IsAlreadyCharge(cfg))
                    {
                        first.gameObject.SetActive(false);
                        basic = cfg.BasicDiamond;
                        extra = cfg.ExtraDiamond;
                    }
                    else
                    {
                        basic = cfg.BasicDiamond;
                        extra = cfg.ExtraDiamond;
                        first.gameObject.SetActive(true);
                    }


                    item.Find("Img_PriceIcon/Label_ItemPrice").GetComponent<UILabel>().text = basic.ToString();


                    UILabel note = item.Find("note").GetComponent<UILabel>();
                    if (cfg.ExtraDiamond == 0)
                    {
                        note.gameObject.SetActive(false);
                    }
                    else
                    {
                        note.text = Content.Replace("%1", extra.ToString());
                        note.gameObject.SetActive(true);
                    }
                    // Reassigns the same click handler that SetData already set.
                    UIEventListener.Get(item.gameObject).onClick = OnClickBuy;
                }
            }
        }
        /// <summary>
        /// Linear search over the filtered list; the LastType check repeats InitUI's filter.
        /// Returns null when no id matches.
        /// </summary>
        private RechargeCfg GetRechargeCfgById(int itemId)
        {
            for (int i = 0; i < mRechargeCfg.Count; i++)
            {
                RechargeCfg cfg = mRechargeCfg[i] as RechargeCfg;
                if (cfg != null && cfg.Id == itemId && cfg.LastType == 1) return cfg;
            }
            return null;
        }

        /// <summary>
        /// The clicked object is a row root whose name is its config id. An id with no kept config
        /// does nothing.
        /// </summary>
        void OnClickBuy(GameObject obj)
        {
            int id = int.Parse(obj.name);
            RechargeCfg cfg = GetRechargeCfgById(id);
            if (cfg != null)
            {
                MELVERIX.SDKManager.Instance.Recharge(cfg);
            }
        }

        void OnClickBtn(GameObject obj)
        {
            CloseCurrentUi();
        }
        /// <summary>
        /// Closes this panel before creating the VIP UI.
        /// </summary>
        private void onVipBtn(GameObject obj)
        {
            CloseCurrentUi();
            QUIManager.Instance.CreateUI("UI_Vip");
        }
        private void CloseCurrentUi()
        {
            QUIManager.Instance.RemoveUIByName("UI_Recharge");
        }
    }
}
