/*
 * Lets the player pick how many of one bag item to open, use or combine, then hands the count to a
 * caller-supplied callback and closes itself. PreInit finds the widgets and hides both action
 * buttons. The caller then calls either setInfo, which shows the open button and uses
 * OpenCallBack, or SetGemInfo, which shows the gem button and uses ComposeCallback. Both setters
 * store the id, config id and stock count that the minus, plus and max buttons read, and set the
 * upper bound: maxNum in Normal mode, CanOperateGemCount in the gem and egg modes. showNum holds
 * the chosen count shown in the center label.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QOpenBagSelectNumController : QBaseController
    {
        public enum OperateType
        {
            Normal,
            GemCompose,
            GemDecompose,
            PetEggCompose,
        }
        #region 私有变量
        /// <summary>
        /// Cap on how many items one request may select in Normal mode; setInfo starts maxNum from
        /// it.
        /// </summary>
        private int CHAT_ALLOW_OPEN_MAX_NUM { get { return 10; } }
        private OperateType mOperateType;
        private Transform mOpenBtn;
        private Transform mGemBtn;

        private UILabel mCurrentNum;

        private Transform mItemIcon;

        private UILabel mMaxNum;

        private UILabel mMaxOpenTips;

        private UILabel mMax_OpenNum;

        /// <summary>
        /// Set by setInfo and SetGemInfo respectively; each action button invokes only its own
        /// callback and skips it when null.
        /// </summary>
        private OpenCallBack mOpenCallBack;
        private ComposeCallback composeCallback;
        private int mId;
        private int mCfgID;
        /// <summary>
        /// Set by setInfo; passed back through OpenCallBack and read by the max handler to choose
        /// the GIFT, PET_EGG and PET_FRAGMENT rules.
        /// </summary>
        private QMaterialType mType;

        //当前背包数量
        private int mInventoryNum;

        #region 可合成数量
        //最大值
        private int maxNum;
        /// <summary>
        /// Compared with the stock in setInfo to choose between the two tip texts; holds the same
        /// 10 as the cap above.
        /// </summary>
        private int mMax_Open_Num = 10;
        //宝石可操作的个数
        private int CanOperateGemCount;
        #endregion

        //显示值
        private int showNum = 1;

        //可操作所需个数
        private int RequiredCountForCompose;

        #endregion

        #region 接口

        public delegate void OpenCallBack(int num, int id, int CfgID, QMaterialType Type);
        public delegate void ComposeCallback(int id, int cfgId, int num);


        /// <summary>
        /// Sets up Normal mode. For pet fragments and flowers the cap shrinks to how many results
        /// the stock can produce: 35 fragments with Para4 of 10 give Min(10, 35 / 10) = 3.
        /// </summary>
        public void setInfo(QMaterialType materialType, int Id, int InventoryNum, MaterialCfg materialCfg, int CfgID ,OpenCallBack callback)
        {
            mOperateType = OperateType.Normal;
            mOpenBtn.gameObject.SetActive(true);
            maxNum = CHAT_ALLOW_OPEN_MAX_NUM;
            QGoodsIconParamStruct QGPS = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(CfgID);
            QCommon.SetCommonItemSprite(mItemIcon, QGPS);

            int flowerId = 0;
            //更新开背包或合成按钮文本
            UILabel openLabel = mOpenBtn.Find("Label").GetComponent<UILabel>();
            //碎片合成，实际最大合成数必须小于当前数量
            if (materialType == QMaterialType.PET_FRAGMENT)
            {
                RequiredCountForCompose = materialCfg.Para4;
                openLabel.text = QLanguage.GetLangCustom("Common_Compose");
                maxNum = Mathf.Min(maxNum, InventoryNum / RequiredCountForCompose);
            }
            else if (materialType == QMaterialType.FLOWER)
            {
                // Para3 is read as "count;itemId": the first part is items per result, the second
                // the config id whose name goes into the flower tip.
                string[] needItems = materialCfg.Para3.Split(';');
                RequiredCountForCompose = int.Parse(needItems[0]);
                flowerId = int.Parse(needItems[1]);
                openLabel.text = QLanguage.GetLangCustom("Common_Compose");
                maxNum = Mathf.Min(maxNum, InventoryNum / RequiredCountForCompose);
            }
            else if (materialType == QMaterialType.SPARK)
            {
                openLabel.text = QLanguage.GetLangCustom("Used_Font");
            }
            else
            {
                openLabel.text = QLanguage.GetLangCustom("Common_Open");
            }

            mId = Id;
            mCfgID = CfgID;
            mType = materialType;
            mOpenCallBack = callback;
            mInventoryNum = InventoryNum;
            mMaxNum.text = QLanguage.GetLangCustom("Inventory_Num") + InventoryNum;
            //开宝箱时，初始值如果比显示值大，则显示为允许打开的最大数量
            showNum = InventoryNum >= maxNum ? maxNum : InventoryNum;
            mCurrentNum.text = showNum.ToString();

            //提醒文字
            if (materialType == QMaterialType.FLOWER)
            {
                // %1 is the per-result count, %2 this item's name and %3 the name of the item
                // taken from Para3.
                string tips = QLanguage.GetLangCustom("Max_Compound_Num").Replace("%1", RequiredCountForCompose.ToString());
                tips = tips.Replace("%2", QGPS.Name);
                QGoodsIconParamStruct QGPS2 = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(flowerId);
                tips = tips.Replace("%3", QGPS2.Name);
                mMaxOpenTips.text = tips;
                mMax_OpenNum.text = QLanguage.GetLangCustom("Compound_Num");
            }
            else if (InventoryNum >= mMax_Open_Num)
            {
                // The fixed tip once stock reaches 10; below that, the tip with the actual stock
                // filled in.
                mMaxOpenTips.text = QLanguage.GetLangCustom("Max_Open_Num");
            }
            else
            {
                string mTips = QLanguage.GetLangCustom("Current_Open_Num");
                mMaxOpenTips.text = mTips.Replace("%1", InventoryNum.ToString());
            }
        }

        /// <summary>
        /// 设置宝石信息
        /// </summary>
        /// <param name="operateType">操作类型</param>
        /// <param name="id">物品Id</param>
        /// <param name="cfgId">物品配置Id</param>
        /// <param name="count">物品数量</param>
        /// <param name="composeCallback">合成或分解回调</param>
        public void SetGemInfo(OperateType operateType, int id, int cfgId, int count, ComposeCallback composeCallback)
        {
            // Sets up a gem or egg mode, then calls the max handler so the count starts at the
            // largest allowed value.
            mOperateType = operateType;
            mGemBtn.gameObject.SetActive(true);
            mId = id;
            mCfgID = cfgId;
            mInventoryNum = count;
            this.composeCallback = composeCallback;

            QGoodsIconParamStruct QGPS = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(mCfgID);
            QCommon.SetCommonItemSprite(mItemIcon, QGPS);
            mMaxNum.text = QLanguage.GetLangCustom("Inventory_Num") + mInventoryNum;

            UILabel openLabel = mGemBtn.Find("Label").GetComponent<UILabel>();
            if (operateType == OperateType.GemCompose || operateType == OperateType.GemDecompose)
            {
                GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(mCfgID);
                if (operateType == OperateType.GemCompose)
                {
                    openLabel.text = QLanguage.GetLangCustom("Common_Compose");
                    //计算可合成宝石个数
                    CanOperateGemCount = count / gemCfg.ComposeNum;

                    string tips = QLanguage.GetLangCustom("Gem_Compose_Tips");
                    tips = tips.Replace("%1", gemCfg.ComposeNum.ToString());
                    tips = tips.Replace("%2", gemCfg.GemLv.ToString());
                    tips = tips.Replace("%3", (gemCfg.GemLv + 1).ToString());
                    mMaxOpenTips.text = tips;

                    // The max button divides by the same ComposeNum, so it agrees with the plus
                    // button, which stops at CanOperateGemCount.
                    RequiredCountForCompose = gemCfg.ComposeNum;
                }
                else if (operateType == OperateType.GemDecompose)
                {
                    openLabel.text = QLanguage.GetLangCustom("Common_Decompose");
                    //计算可分解宝石个数
                    CanOperateGemCount = count;

                    string tips = string.Empty;
                    // Level-5 carve gems use the tip that also carries ComposeCarveCount as %4;
                    // both tips take %1 to %3 below.
                    if (QYGemData.Instance.CheckIsCarveGem(gemCfg) && gemCfg.GemLv == 5)
                    {
                        tips = QLanguage.GetLangCustom("CarveGemDecomposeTips1");
                        tips = tips.Replace("%4", gemCfg.ComposeCarveCount.ToString());
                    }
                    else
                    {
                        tips = QLanguage.GetLangCustom("CarveGemDecomposeTips2");
                    }

                    // %1 is the source gem's name colored by its quality, %2 is SplitNum, and %3
                    // is the name of the SplitId gem colored by its quality.
                    tips = tips.Replace("%1", QCommon.GetColorString(QLanguage.GetLang(LangConfig.GEM_NAME, gemCfg.Id), QCommon.GetQualityColor(gemCfg.Quality)));
                    tips = tips.Replace("%2", gemCfg.SplitNum.ToString());
                    GemCfg curGemCfg = CfgManager.GetConfigById<GemCfg>(gemCfg.SplitId);
                    tips = tips.Replace("%3", QCommon.GetColorString(QLanguage.GetLang(LangConfig.GEM_NAME, curGemCfg.Id), QCommon.GetQualityColor(curGemCfg.Quality)));

                    mMaxOpenTips.text = tips;
                }
            }
            else if (operateType == OperateType.PetEggCompose)
            {
                MaterialCfg materialCfg = CfgManager.GetConfigById<MaterialCfg>(mCfgID);
                int petEggCount = materialCfg.Para4;
                int needItemId = materialCfg.Para5;
                openLabel.text = QLanguage.GetLangCustom("Common_Compose");
                //计算可合成宠物蛋个数
                CanOperateGemCount = count / petEggCount;

                string tips = QLanguage.GetLangCustom("ComposePetEgg_Desc");
                tips = tips.Replace("%1", petEggCount.ToString());
                tips = tips.Replace("%2", QLanguage.GetLang("__Material_Name__", mCfgID));
                tips = tips.Replace("%3", QLanguage.GetLang("__Material_Name__", needItemId));
                mMaxOpenTips.text = tips;
                RequiredCountForCompose = petEggCount;
            }
            // The action caption followed by the count suffix, replacing the default caption set
            // in InitUI.
            mMax_OpenNum.text = openLabel.text + QLanguage.GetLangCustom("Common_Num");

            // Passing null works because the handler never reads its argument.
            OnClick_BtnMax(null);
        }

        #endregion
    
        #region 系统函数

        protected override void PreInit()
        {
            InitUI();
        }

        #endregion

        #region 私有函数

        private void InitUI()
        {
            Transform tableRoot = this.transform.Find("Root/Panel/Sprite_Item");

            //关闭按钮
            Transform btnClose = tableRoot.Find("CloseBtn");
            UIEventListener.Get(btnClose.gameObject).onClick = OnClick_CloseBtn;

            //开启按钮
            mOpenBtn = tableRoot.Find("OpenBtn");
            // Both action buttons start hidden; each setter reveals only its own, so only one of
            // the two callbacks can be triggered.
            mOpenBtn.gameObject.SetActive(false);
            //开启宝石按钮
            mGemBtn = tableRoot.Find("GemBtn");
            mGemBtn.gameObject.SetActive(false);

            //当前个数加减按钮
            Transform btnLeft = tableRoot.Find("Sprite_OpenNumBg/BtnLeft");
            Transform btnRight = tableRoot.Find("Sprite_OpenNumBg/BtnRight");

            //当前开启个数
            mCurrentNum = tableRoot.Find("Sprite_OpenNumBg/Current_Num").GetComponent<UILabel>();

            //物品图标
            mItemIcon = tableRoot.Find("ItemIcon");

            //当前背包数量
            mMaxNum = tableRoot.Find("Max_Num").GetComponent<UILabel>();

            //最大个数按钮
            Transform mBtnMax = tableRoot.Find("btnMax");
            mMaxOpenTips = tableRoot.Find("Max_OpenTips").GetComponent<UILabel>();
            mMax_OpenNum = tableRoot.Find("Max_OpenNum").GetComponent<UILabel>();
            //事件处理
            UIEventListener.Get(btnLeft.gameObject).onClick = OnClick_BtnLeft;
            UIEventListener.Get(btnRight.gameObject).onClick = OnClick_BtnRight;
            UIEventListener.Get(mBtnMax.gameObject).onClick = OnClick_BtnMax;
            UIEventListener.Get(mOpenBtn.gameObject).onClick = OnClick_BtnOpen;
            UIEventListener.Get(mGemBtn.gameObject).onClick = OnClick_BtnGem;

            UILabel max = mBtnMax.Find("max").GetComponent<UILabel>();
            max.text = QLanguage.GetLangCustom("Common_Max");
            // Default caption; setInfo replaces it only for flowers, and SetGemInfo always
            // replaces it.
            mMax_OpenNum.text = QLanguage.GetLangCustom("Common_OpenNum");
        }

        /// <summary>
        /// Closes without calling either callback.
        /// </summary>
        private void OnClick_CloseBtn(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_OpenBag_SelectNum");
        }

        private void OnClick_BtnLeft(GameObject obj)
        {
            // The count never drops below 1; at 1 the label is just rewritten.
            if (showNum > 1)
            {
                showNum--;
                mCurrentNum.text = showNum.ToString();
            }
            else
            {
                mCurrentNum.text = "1";
            }
        }

        private void OnClick_BtnRight(GameObject obj)
        {
            //根据最大可操作个数分情况计算maxNum
            int maxOperateNum = (mOperateType == OperateType.Normal) ? maxNum : CanOperateGemCount;

            // A count at or above the bound snaps down to it. Below it the count rises by one but
            // never past the stock: with bound 10 and 4 in stock, presses go 2, 3, 4 and then stay
            // at 4.
            if (showNum >= maxOperateNum)
            {
                showNum = maxOperateNum;
            }
            else
            {
                if (showNum + 1 <= mInventoryNum)
                {
                    showNum += 1;
                }
                else
                {
                    showNum = mInventoryNum;
                }
            }

            mCurrentNum.text = showNum.ToString();
        }

        private void OnClick_BtnOpen(GameObject obj)
        {
            if (mOpenCallBack != null)
            {
                // The callback runs before the window is removed, so it receives the count chosen
                // here.
                mOpenCallBack(showNum, mId, mCfgID, mType);
            }
            QUIManager.Instance.RemoveUIByName("UI_OpenBag_SelectNum");
        }

        private void OnClick_BtnGem(GameObject obj)
        {
            if (composeCallback != null)
            {
                composeCallback(mId, mCfgID, showNum);
            }
            QUIManager.Instance.RemoveUIByName("UI_OpenBag_SelectNum");
        }

        private void OnClick_BtnMax(GameObject obj)
        {
            // GIFT and PET_EGG take the stock up to maxNum. Otherwise, with a positive per-result
            // count, the result is how many can be produced: capped at maxNum for fragments and in
            // Normal mode, uncapped in gem and egg compose. When neither applies, the count is
            // left as it was.
            switch (mOperateType)
            {
                case OperateType.Normal:
                case OperateType.GemCompose:
                case OperateType.PetEggCompose:
                    {
                        //礼包item（不需要消耗，max=背包物品数）
                        if (mType == QMaterialType.GIFT || mType == QMaterialType.PET_EGG)
                        {
                            // Opening uses one item per unit, so the max is the stock capped at
                            // maxNum: 25 gifts give Min(10, 25) = 10.
                            showNum = Mathf.Min(maxNum, mInventoryNum);
                            mCurrentNum.text = showNum.ToString();
                        }
                        else if (RequiredCountForCompose > 0)
                        {
                            //宠物碎片
                            if (mType == QMaterialType.PET_FRAGMENT)
                            {
                                // Fragments and flowers reapply the 10-item cap; gem and egg
                                // results use the uncapped quotient.
                                showNum = Mathf.Min(maxNum, mInventoryNum / RequiredCountForCompose);
                            }
                            else
                            {
                                // In GemCompose, 7 gems with ComposeNum 3 give 7 / 3 = 2; in
                                // Normal mode with 35 flowers needing 10 each, Min(10, 3) = 3.
                                showNum = mOperateType == OperateType.Normal ? Mathf.Min(maxNum, mInventoryNum / RequiredCountForCompose) : mInventoryNum / RequiredCountForCompose;
                            }
                            mCurrentNum.text = showNum.ToString();
                        }
                    }
                    break;
                case OperateType.GemDecompose:
                    {
                        //宝石分解时，可分解背包所有宝石
                        showNum = mInventoryNum;
                        mCurrentNum.text = showNum.ToString();
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
