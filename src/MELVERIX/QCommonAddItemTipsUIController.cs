/*
 * Shows a short-lived toast for the first entry queued in QCommonAddItemData. PostInit takes that
 * entry and builds either an icon with an amount or a text line naming the item in its quality
 * colour. It then removes the entry from the queue and hooks the panel's position tween. The toast
 * is destroyed when that tween finishes or after five seconds counted down in Update. When the
 * queue is empty, nothing is filled and only the timer removes the toast.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QCommonAddItemTipsUIController : QBaseController
    {
        #region UI components

        private UISprite mItemIcon;
        private UILabel mItemNum;
        private UILabel mNoIconNum;

        private TweenPosition mTweenPosition;

        #endregion

        #region data

        /// <summary>
        /// Seconds left before Update destroys the toast; each frame subtracts that frame's
        /// duration.
        /// </summary>
        private float mMaxLiveTime = 5.0f;

        #endregion

        private void Update()
        {
            mMaxLiveTime -= Time.deltaTime;
            if (mMaxLiveTime <= 0)
            {
                GameObject.Destroy(gameObject);
            }
        }

        protected override void PreInit()
        {
            InitUI();
        }

        private void InitUI()
        {
            Transform panel = transform.Find("Root/Panel");
            mTweenPosition = panel.GetComponent<TweenPosition>();
            mItemIcon = panel.Find("Tips/Num/ItemIcon").GetComponent<UISprite>();
            mItemIcon.gameObject.SetActive(false);
            mItemNum = panel.Find("Tips/Num").GetComponent<UILabel>();
            mNoIconNum = panel.Find("Tips/NoIconNum").GetComponent<UILabel>();
        }

        protected override void PostInit()
        {
            // Each toast shows only the head of the queue.
            if(QCommonAddItemData.Instance.mAddItem.Count > 0)
            {
                addItemStruct _struct = QCommonAddItemData.Instance.mAddItem[0];
                QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(_struct.nAddItemCfgId);
                if(_struct.IsShowIcon)
                {
                    mItemIcon.gameObject.SetActive(true);
                    mNoIconNum.gameObject.SetActive(false);
                    QCommon.SetIconSprite(mItemIcon, param.IconName, param.AtlasName);
                    string sNum = QLanguage.GetLangCustom("Add_Item_Tips_One");
                    sNum = sNum.Replace("%1", _struct.nAddItemNum.ToString());
                    mItemNum.text = sNum;
                    // Moves the icon by half the label's width from the label's origin. For
                    // example, a 120-wide label puts the icon at x = 60.
                    mItemIcon.transform.localPosition = new Vector3(mItemNum.width / 2f, 0, 0);
                }
                else
                {
                    string sNum;
                    // Config ids 7, 8, 15 and 16 use the Add_Item_Tips_Three text; every other
                    // item uses Add_Item_Tips_Two.
                    if (_struct.nAddItemCfgId == 7 || _struct.nAddItemCfgId == 8
                        || _struct.nAddItemCfgId == 16 || _struct.nAddItemCfgId == 15)
                    {
                        sNum = QLanguage.GetLangCustom("Add_Item_Tips_Three");
                    }
                    else
                    {
                        sNum = QLanguage.GetLangCustom("Add_Item_Tips_Two");
                    }
                    // %1 becomes the amount, and %2 becomes the item name wrapped in its quality
                    // colour code and the closing [-] tag.
                    sNum = sNum.Replace("%1", _struct.nAddItemNum.ToString());
                    sNum = sNum.Replace("%2", QCommon.GetQualitySixTeenColor( param.Quality)+ param.Name +"[-]");
                
                    mNoIconNum.gameObject.SetActive(true);
                    mItemNum.gameObject.SetActive(false);
                    mNoIconNum.text = sNum;  
                }
                // Removing the shown entry lets the next toast take the following queued item.
                QCommonAddItemData.Instance.mAddItem.Remove(_struct);
                // When the tween finishes, the toast closes before the five-second timer runs out.
                EventDelegate.Add(mTweenPosition.onFinished, TweenPositionFinished);
            }
        }

        private void TweenPositionFinished()
        {
            GameObject.Destroy(gameObject);
        }
    }
}
