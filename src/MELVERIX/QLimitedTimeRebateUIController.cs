/*
 * Shows a cumulative-recharge reward list for one activity, with each tier's rewards, the player's
 * progress and a claim button. PreInit takes the shared recharge bonus data and caches the UI
 * nodes. SetInfo then loads the activity by config ID, builds a sorted tier list and hands it to
 * QGridLoop, which draws each visible cell through SetCellItem. _activityDto and _rewardInfoList
 * are the shared state: every event handler and click does nothing until SetInfo has found an
 * activity. Claim clicks and the recharge button send requests through the data object, and the
 * registered events later refresh the cells or open the recharge screen.
 */
using System;
using ProtoBuf;
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    public class QLimitedTimeRebateUIController : QBaseController
    {
        /// <summary>
        /// Shared data singleton; its internal data is created in PreInit and destroyed in
        /// DoDestroy, so the two calls stay paired over the controller's life.
        /// </summary>
        private QRechargeBonusData mdata;
        private Transform mTemplate;
        private UILabel mTotalLable;
        private QGridLoop mQGridLoop;
        private UILabel mEndTime;
 
        /// <summary>
        /// Tiers in display order; a QGridLoop cell index is an index into this list, not into the
        /// activity's accumulative list.
        /// </summary>
        private List<RewardItemInfo> _rewardInfoList = new List<RewardItemInfo>();

        /// <summary>
        /// Null until SetInfo finds the activity, and it stays null if the lookup fails.
        /// </summary>
        private RechargeActivityDto _activityDto;

        /// <summary>
        /// Pairs a tier with the sort key that decides its row position.
        /// </summary>
        private class RewardItemInfo
        {
            public RechargeActivityAccumulativeDto dto;
            /// <summary>
            /// The tier's index in the activity's accumulative list, plus 1000 once the tier is
            /// reached and claimed, so finished tiers sort after all open ones.
            /// </summary>
            public int weight;
        }

        protected override void DoDestroy()
        {
            mdata.DestroyInternalData();
        }

        /// <summary>
        /// Creates the internal data before any click can reach OnClickRechargeBtn, which calls
        /// into mdata.internalData.
        /// </summary>
        protected override void PreInit()
        {
            mdata = QRechargeBonusData.Instance;
            mdata.CreateInternalData();
            InitUI();
        }

        /// <summary>
        /// Caches nodes by hierarchy path; a renamed child makes Find return null and the chained
        /// GetComponent calls fail.
        /// </summary>
        private void InitUI() {
            Transform transform = this.transform.Find("Botton");
            mTotalLable = transform.Find("Label2").GetComponent<UILabel>();
            // Left blank until SetInfo or the activity-info event fills it.
            mTotalLable.text = string.Empty;
            Transform claimAllBt = transform.Find("BtnRecharge");
            Transform transformTimeTitle = this.transform.Find("Top");
            mEndTime = transformTimeTitle.Find("Label2").GetComponent<UILabel>();
            mEndTime.text = string.Empty;
            mTemplate = this.transform.Find("Template");
            // Hidden because it only serves as the cell template passed to QGridLoop.Init.
            mTemplate.gameObject.SetActive(false);
            mQGridLoop = this.transform.Find("ScrollView/UIGrid").GetComponent<QGridLoop>();

            // Recharging first asks for the activity to be verified; the answer arrives through
            // Handler_ActivityVerified.
            UIEventListener.Get(claimAllBt.gameObject).onClick = OnClickRechargeBtn;

            UILabel label = claimAllBt.Find("Label").GetComponent<UILabel>();
            label.text = QLanguage.GetLangCustom("Quick_Buy_Btn_Recharge");

            UILabel tips = transformTimeTitle.Find("Label1").GetComponent<UILabel>();
            tips.text = QLanguage.GetLangCustom("RechargeBonus_Tips");
        }

        /// <summary>
        /// Drops the grid cells and their cached ListCell objects; the next SetInfo or
        /// activity-info event rebuilds them.
        /// </summary>
        protected override void DoDisable()
        {
            if (mQGridLoop != null)
            {
                mQGridLoop.OnAllDestroy();
            }
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.RechargeActivityClaimReward, new QEventCenter.Event_Handler(RechargeClaimReward_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_GET_RECHARGE_ACTIVITY_INFO, new QEventCenter.Event_Handler(GetRechargeActivity_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.ActivityVerified, this.Handler_ActivityVerified);
        }

        /// <summary>
        /// New delegate instances still match the registered ones, because C# delegates compare by
        /// target and method.
        /// </summary>
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.RechargeActivityClaimReward, new QEventCenter.Event_Handler(RechargeClaimReward_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_GET_RECHARGE_ACTIVITY_INFO, new QEventCenter.Event_Handler(GetRechargeActivity_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.ActivityVerified, this.Handler_ActivityVerified);
        }

        /// <summary>
        /// Refreshes the total label and reinitialises the grid from the current list; the list is
        /// not rebuilt, so row order stays as SetInfo sorted it.
        /// </summary>
        private void GetRechargeActivity_Handler(object param)
        {
            if (_activityDto != null)
            {
                String tips = QLanguage.GetLangCustom("Recharge_CumulativeRecharge");
                mTotalLable.text = tips.Replace("%1", "[FF6347]" + mdata.getRechargeAmountByActivityId(_activityDto.activity_id).ToString() + "[-]");
                mQGridLoop.Init(_rewardInfoList.Count, 3, mTemplate);
                mQGridLoop.SetDelegate(SetCellItem);
                mQGridLoop.UpdateDataSource(_rewardInfoList.Count);
            }
        }

        /// <summary>
        /// Only redraws the cells, so a tier that was just claimed keeps its row until SetInfo
        /// sorts again.
        /// </summary>
        private void RechargeClaimReward_Handler(object param)
        {
            if (_activityDto != null)
            {
                mQGridLoop.UpdateDataSource(_rewardInfoList.Count);
            }
        }

        public void SetInfo(int RechargeActivityCfgID)
        {
            // A missing activity leaves the labels and grid as they were.
            _activityDto = mdata.GetExtraRechargeActivityDtoByID(RechargeActivityCfgID);
            if (_activityDto != null)
            {
                mEndTime.text = QCommon.ActivityTimeStamp2DateString(_activityDto.end_time);
                int amount = mdata.getRechargeAmountByActivityId(_activityDto.activity_id);
                // Cleared so a repeated SetInfo call doesn't append the tiers twice.
                _rewardInfoList.Clear();

                if (_activityDto.accumulative != null)
                {
                    for (int i = 0; i < _activityDto.accumulative.Count; i++)
                    {
                        // Null tiers are skipped, so list positions can differ from accumulative
                        // positions; weight still keeps the original index.
                        if (_activityDto.accumulative[i] != null)
                        {
                            RewardItemInfo info = new RewardItemInfo();
                            info.dto = _activityDto.accumulative[i];
                            info.weight = i;
                            // Example: for three tiers where tier 0 is reached and claimed, the
                            // weights are 1000, 1 and 2, so the rows show tier 1, tier 2, then
                            // tier 0.
                            if (amount >= info.dto.recharge_amount && mdata.RewardIsClaim(_activityDto.activity_id, info.dto.id))
                            {
                                info.weight += 1000;
                            }
                            _rewardInfoList.Add(info);
                        }
                    }
                    // Weights are distinct and small, so the subtraction cannot overflow and an
                    // unstable sort still gives one fixed order.
                    _rewardInfoList.Sort((a, b) =>
                    {
                        return a.weight - b.weight;
                    });
                }
                // Destroying first clears cells whose cached slots were built for an earlier
                // activity's tiers.
                mQGridLoop.OnAllDestroy();
                mQGridLoop.Init(_rewardInfoList.Count, 3, mTemplate);
                mQGridLoop.SetDelegate(SetCellItem);
                mQGridLoop.UpdateDataSource(_rewardInfoList.Count);
                string tips = QLanguage.GetLangCustom("Recharge_CumulativeRecharge");
                mTotalLable.text = tips.Replace("%1", "[FF6347]" + mdata.getRechargeAmountByActivityId(_activityDto.activity_id).ToString() + "[-]");
            }
        }

        /// <summary>
        /// Per-cell cache of looked-up children and reward icon slots, kept in CellInfo.param
        /// across recycling.
        /// </summary>
        private class ListCell
        {
            public UISprite mName;
            public List<Transform> mRewardItems = new List<Transform>();
            public UILabel totalName;
            public UILabel TotalNum;
            public UILabel lblRechageCount;
            public Transform Claim;
            public Transform New;
            public UISprite Complete;
        }

        /// <summary>
        /// Builds the cache for a new cell, sizing its slots from the tier at cellInfo.index.
        /// </summary>
        private void SetCellParam(QGridLoop.CellInfo cellInfo)
        {
            Transform transform = cellInfo.transCell;
            ListCell cell = new ListCell();
            cell.totalName = transform.Find("Label_leiji").GetComponent<UILabel>();
            cell.TotalNum = transform.Find("Label_Num").GetComponent<UILabel>();
            cell.mName = transform.Find("ItemName").GetComponent<UISprite>();
            cell.lblRechageCount = transform.Find("RechageCount").GetComponent<UILabel>();
            Transform itemIcon = transform.Find("ItemIcon");
            RewardItemInfo itemInfo = _rewardInfoList[cellInfo.index];
            RechargeActivityAccumulativeDto dto = itemInfo.dto;
            for (int i = 0; i < dto.reward.Count; i++)
            {
                Transform item;
                if (i == 0)
                {
                    item = itemIcon;
                }
                else
                {
                    // Slot 0 reuses the template icon and every further reward gets a clone under
                    // the same parent. The number of slots starts from the tier shown when the
                    // cell is first built; SetCellItem adds more clones when a tier reached later
                    // has more rewards.
                    item = (GameObject.Instantiate(itemIcon.gameObject) as GameObject).transform;
                    item.parent = itemIcon.parent;
                    item.LocalNormalize();
                    item.gameObject.SetActive(false);
                }
                cell.mRewardItems.Add(item);
            }
            // Paths must match the prefab's child names exactly as written.
            cell.Claim = transform.Find("CliamBtn");
            cell.New = transform.Find("CliamBtn/New");
            cell.Complete = transform.Find("Complete").GetComponent<UISprite>();
            cellInfo.param = cell;
        }

        /// <summary>
        /// Called by QGridLoop for each cell it shows, including recycled cells that now stand for
        /// another index.
        /// </summary>
        private void SetCellItem(QGridLoop.CellInfo cellInfo)
        {
            // Skips cells whose index is past the current list, which can happen after the list
            // shrinks.
            if (_activityDto == null || cellInfo.index >= _rewardInfoList.Count)
                return;
            // Cells are recycled by QGridLoop, so the child lookups and clones are done once per
            // cell and cached in param; extra clones are added only when a tier needs more slots.
            if (cellInfo.param == null)
            {
                SetCellParam(cellInfo);
            }
            if (cellInfo.param != null)
            {
                RewardItemInfo itemInfo = _rewardInfoList[cellInfo.index];
                ListCell cell = (ListCell)cellInfo.param;
                cell.totalName.text = QLanguage.GetLangCustom("The_Accumulated_Top_Up");
                cell.TotalNum.text = itemInfo.dto.recharge_amount.ToString();
                RechargeActivityAccumulativeDto dto = itemInfo.dto;
                List<ItemDto> itemDtoList = dto.reward;
                // Slot 0's position anchors the row: slot i sits 65 units to the right per step,
                // so three rewards land at x, x+65 and x+130.
                Vector3 vec = cell.mRewardItems[0].localPosition;
                while (cell.mRewardItems.Count < itemDtoList.Count)
                {
                    Transform extra = (GameObject.Instantiate(cell.mRewardItems[0].gameObject) as GameObject).transform;
                    extra.parent = cell.mRewardItems[0].parent;
                    extra.LocalNormalize();
                    extra.gameObject.SetActive(false);
                    cell.mRewardItems.Add(extra);
                }
                // Slots beyond this tier's reward count are hidden instead of destroyed, so a
                // later tier with more rewards can reuse them.
                for (int i = 0; i < cell.mRewardItems.Count; i++)
                {
                    Transform item = cell.mRewardItems[i];
                    if (i < itemDtoList.Count)
                    {
                        setIcon(item, itemDtoList[i].cfg_id, itemDtoList[i].count);
                        item.gameObject.SetActive(true);
                        item.localPosition = new Vector3(vec.x + i * 65, vec.y, vec.z);
                    }
                    else
                    {
                        item.gameObject.SetActive(false);
                    }
                }
                int amount = mdata.getRechargeAmountByActivityId(_activityDto.activity_id);
                // Progress text, for example 150/300 when 150 has been recharged toward a 300
                // tier.
                cell.lblRechageCount.text = amount.ToString() + "/" + dto.recharge_amount;
                cell.TotalNum.text = dto.recharge_amount.ToString() + QLanguage.GetLangCustom("RMB_Unit");
                cell.mName.spriteName = dto.title_icon;
                UIEventListener.Get(cell.Claim.gameObject).onClick = OnClcikClaim;
                // The button's name carries the tier ID, which OnClcikClaim parses back when the
                // button is clicked.
                cell.Claim.name = dto.id.ToString();
                // Three states: reached and claimed shows a disabled Claimed button; reached and
                // unclaimed enables Claim; not reached disables Claim and hides Complete.
                if (amount >= dto.recharge_amount)
                {
                    cell.Complete.gameObject.SetActive(true);
                    if (mdata.RewardIsClaim(_activityDto.activity_id, dto.id))
                    {
                        cell.Claim.Find("Desc").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Claimed");
                        QCommon.SetBtnEnabled(cell.Claim, false);
                        cell.New.gameObject.SetActive(false);
                    }
                    else
                    {
                        cell.Claim.Find("Desc").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Claim");
                        QCommon.SetBtnEnabled(cell.Claim, true);
                        cell.New.gameObject.SetActive(true);
                    }
                }
                else
                {
                    cell.Claim.Find("Desc").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Claim");
                    QCommon.SetBtnEnabled(cell.Claim, false);
                    cell.Complete.gameObject.SetActive(false);
                    cell.New.gameObject.SetActive(false);
                }
                cell.New.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Checks for a full bag before sending the request, so a full bag only shows the tips UI;
        /// RechargeClaimReward_Handler redraws the cells when that event arrives.
        /// </summary>
        private void OnClcikClaim(GameObject obj)
        {
            if (QYBagData.Instance.IsAnyBagFull())
            {
                QCommon.CreateBagFullTipsUI();
                return;
            }
            if (_activityDto != null)
            {
                mdata.RequestClaimRechargeActivityReward(_activityDto.activity_id, int.Parse(obj.name));
            }
        }

        /// <summary>
        /// Stores the config ID in the object name so onClickItem can read it back without a
        /// separate lookup.
        /// </summary>
        private void setIcon(Transform item, int cfgID, int count)
        {
            item.name = cfgID.ToString();
            setIconInfo(item, cfgID, count);
            UIEventListener.Get(item.gameObject).onClick = onClickItem;
        }

        private void onClickItem(GameObject obj)
        {
            // The name was set by setIcon, so it parses as the item's config ID.
            int cfgID = int.Parse(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(cfgID);
        }

        /// <summary>
        /// Builds the icon parameters from the config ID, then draws the sprite and count onto the
        /// slot.
        /// </summary>
        private void setIconInfo(Transform item, int cfgid, int Count)
        {
            if (item == null)
                return;

            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfgid);
            QCommon.SetCommonItemSprite(item, param, Count, false);
        }

        /// <summary>
        /// Sends the verify request only; this method does not open any UI itself.
        /// </summary>
        private void OnClickRechargeBtn(GameObject obj)
        {
            if (_activityDto != null)
            {
                mdata.internalData.RequestVerifyActivity(_activityDto.activity_id);
            }
        }


        /// <summary>
        /// The event payload must be a bool, otherwise the cast throws; true opens recharging, and
        /// false reports that the activity is closed.
        /// </summary>
        private void Handler_ActivityVerified(object p) {
            bool verified = (bool)p;
            if (verified) {
                QCommon.OpenRechargeUi();
            } else {
                QCommon.CreateQuickRechargeUI(QLanguage.GetLangCustom("RechargeActivity_ActivityClosed"));
            }
        }
    }
}
