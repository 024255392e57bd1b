/*
 * Drives the screen for strengthening the currently selected equipped item. InitUI caches child
 * widgets, and UpdateStrengthInfo fills in the icon, the name, the current and next property
 * values, the cost and the progress circle, and sets _canUpgrade, which ShowButtons uses to decide
 * which buttons appear. A click, a long press or auto mode calls DoStrength, which checks gold and
 * essence, sets isLockStrength and sends one enhance request. The success, level-up and finish
 * events then animate the circle and refresh the view; the finish event also releases the lock
 * and, in auto mode, sends the next request. PreInit must run before PostInit, because the refresh
 * needs the cached widgets.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QEquipmentStrengthUIController : QBaseController
    {
        /// <summary>
        /// Hold time in seconds, compared against longPressTime in Update.
        /// </summary>
        private const float LONG_PRESS_TIME = 0.5f;

        private Transform BtnStrength;
        private Transform BtnStop;
        private Transform BtnAutoStrength;
        private Transform BtnAutoStrengthTip;

        private Transform Equipment;

        private QEquipmentData data;
        public QEquipmentPlayerUIController equipmentPlayerUIController { get; set; }

        private UISprite Icon;
        private UISprite IconBorder;

        private Transform LightCircle;

        private QUICircle CircleFg;

        private Transform Crit;
        private Transform LevelUp;

        private UILabel Name;

        private Transform Prop;
        private UILabel LabelLevel;
        private UILabel LabelMaxLevel;
        private Transform Prop1;
        private UILabel Prop1_Name;
        private UILabel Prop1_Old;
        private UILabel Prop1_New;
        private Transform Prop2;
        private UILabel Prop2_Name;
        private UILabel Prop2_Old;
        private UILabel Prop2_New;

        private UIGrid costGrid;
        private UILabel moneyLabel;
        private UILabel essenceLabel;
        /// <summary>
        /// Gold cost of the next level, copied from config by UpdateStrengthInfo and added to
        /// _costGoldSum for each request DoStrength sends.
        /// </summary>
        private int _cost;

        private Transform NoStrengthDesc;

        private Transform NoEquipment;
        private UILabel MaxStrengthDesc;

        //runtime data
        private bool needUpdateInvenss = false;
        private float longPressTime = 0;
        /// <summary>
        /// Written only by UpdateStrengthInfo; true when the item has enhance levels and is below
        /// its max. ShowButtons reads it to show or hide the strengthen buttons.
        /// </summary>
        private bool _canUpgrade = false;
        /// <summary>
        /// True from the moment a request is sent until the finish event arrives, so that no second
        /// request goes out while one is pending.
        /// </summary>
        private bool isLockStrength = false;
        private bool isLongPress = false;

        private bool _useAutoUpgrade = false;
        /// <summary>
        /// Gold spent in the current auto run; reset by StartAutoUpgrade and reported in
        /// StopAutoUpgrade's tip.
        /// </summary>
        private int _costGoldSum = 0;

        private bool _useAutoBuy = false;

        #region 系统函数

        /// <summary>
        /// Marks the shared equipment data as being in strengthen mode and builds the widget
        /// references before anything tries to display.
        /// </summary>
        protected override void PreInit()
        {
            data = QEquipmentData.Instance;

            data.EquipmentOperation = (int)QEquipmentOperationType.STRENGTH;

            InitUI();
        }

        /// <summary>
        /// Picks the default equipment slot first, because UpdateStrengthInfo indexes
        /// EquippedEquipments with SelectedEquipmentIndex.
        /// </summary>
        protected override void PostInit()
        {
            data.SelectedEquipmentIndex = data.GetDefaultDisplayEquipmentIndex();

            UpdateBagData();
        }

        protected override void DoDestroy()
        {

        }

        /// <summary>
        /// Each awakening checks whether a pending auto-buy should resume the auto run.
        /// </summary>
        protected override void DoAwakeUI()
        {
            AutoBuy_Handler(null);
        }

        void Update()
        {
            // Spins the decorative ring at 10 degrees per second around the screen axis.
            LightCircle.Rotate(new Vector3(0, 0, 10 * Time.deltaTime));
            if (isLongPress)
            {
                //长按时间累积
                longPressTime += Time.deltaTime;
                // longPressTime is not reset here, so once past the threshold DoStrength is called
                // every frame. Its isLockStrength check lets through only one request at a time.
                if (longPressTime >= LONG_PRESS_TIME)
                {
                    DoStrength();
                }
            }
        }

        #endregion

        #region 事件

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_EQUIPMENT_ENHANCE_SUCCESS, EnhanceSuccess_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_EQUIPMENT_ENHANCE_LEVEL_UP, EnhanceLevelUp_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_EQUIPMENT_ENHANCE_FINISH, EnhanceFinish_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_EQUIPMENT_STOP_AUTOENHANCE, StopAutoEnhance_Handler);
        }

        protected override void UnregisterEvent()
        {
            // Also drops any pending crit-display timer so that it cannot fire after the
            // controller has stopped listening.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.ON_WAIT_CRIT_DISPLAY_FINISH);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_EQUIPMENT_ENHANCE_SUCCESS, EnhanceSuccess_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_EQUIPMENT_ENHANCE_LEVEL_UP, EnhanceLevelUp_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_EQUIPMENT_ENHANCE_FINISH, EnhanceFinish_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_EQUIPMENT_STOP_AUTOENHANCE, StopAutoEnhance_Handler);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Resolves widgets by fixed child paths and sets their localized texts. Widgets that
        /// appear only in some states start hidden: the stop button, the auto tip, the crit and
        /// level-up effects, both descriptions and the no-equipment panel.
        /// </summary>
        private void InitUI()
        {
            Transform t = transform;

            NoEquipment = t.Find("Right_NoEquipment");

            Transform right = t.Find("Right");
            Equipment = right;

            BtnStrength = right.Find("BtnStrength");
            UIEventListener.Get(BtnStrength.gameObject).onClick = OnClick_BtnStrength;
            BtnStrength.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("Common_Strength");

            BtnStop = right.Find("BtnStop");
            UIEventListener.Get(BtnStop.gameObject).onClick = OnClick_Stop;
            BtnStop.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("UI_EquipmentStrength_Btn_Stop");
            BtnStop.gameObject.SetActive(false);

            BtnAutoStrength = right.Find("BtnAutoStrength");
            UIEventListener.Get(BtnAutoStrength.gameObject).onClick = OnClick_AutoStrength;
            BtnAutoStrength.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("UI_EquipmentStrength_Btn_AutoStrength");

            BtnAutoStrengthTip = right.Find("Strength_ing");
            BtnAutoStrengthTip.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("UI_EquipmentStrength_Tip_AutoStrength");
            BtnAutoStrengthTip.gameObject.SetActive(false);

            Transform Display = right.Find("Display");
            Icon = Display.Find("Icon").GetComponent<UISprite>();
            IconBorder = Icon.transform.Find("Border").GetComponent<UISprite>();

            LightCircle = Display.Find("LightCircle").transform;

            Crit = Display.Find("Crit");
            Crit.gameObject.SetActive(false);

            LevelUp = Display.Find("LevelUp");
            LevelUp.gameObject.SetActive(false);

            // The progress ring component is added at runtime rather than found, so this method
            // must run only once per object.
            CircleFg = Display.Find("CircleFg").gameObject.AddComponent<QUICircle>();

            Name = right.Find("Name").GetComponent<UILabel>();

            Prop = right.Find("Prop");
            LabelLevel = Prop.Find("Level").GetComponent<UILabel>();
            LabelMaxLevel = Prop.Find("MaxLevel").GetComponent<UILabel>();
            Prop1 = Prop.Find("Prop1");
            Prop1_Name = Prop1.GetComponent<UILabel>();
            Prop1_Old = Prop1.Find("Old").GetComponent<UILabel>();
            Prop1_New = Prop1.Find("New").GetComponent<UILabel>();
            Prop2 = Prop.Find("Prop2");
            Prop2_Name = Prop2.GetComponent<UILabel>();
            Prop2_Old = Prop2.Find("Old").GetComponent<UILabel>();
            Prop2_New = Prop2.Find("New").GetComponent<UILabel>();

            costGrid = right.Find("Cost").GetComponent<UIGrid>();
            moneyLabel = costGrid.transform.Find("Money/Value").GetComponent<UILabel>();
            essenceLabel = costGrid.transform.Find("Essence/Value").GetComponent<UILabel>();
            essenceLabel.text = "0";
            // The essence cost stays hidden, with value "0", until UpdateStrengthInfo finds a
            // level that costs essence.
            essenceLabel.transform.parent.gameObject.SetActive(false);

            // Asks the grid to lay out its children again after one was hidden.
            costGrid.repositionNow = true;


            NoStrengthDesc = right.Find("NoStrengthDesc");
            NoStrengthDesc.Find("Desc1").GetComponent<UILabel>().text = QLanguage.GetLangCustom("UI_EquipmentStrength_Lb_CantDo");
            NoStrengthDesc.Find("Desc2").GetComponent<UILabel>().text = QLanguage.GetLangCustom("UI_EquipmentStrength_Lb_Hint");

            MaxStrengthDesc = right.Find("MaxStrengthDesc").GetComponent<UILabel>();
            MaxStrengthDesc.text = QLanguage.GetLangCustom("UI_EquipmentStrength_Lb_MaxLimit");

            NoStrengthDesc.gameObject.SetActive(false);
            MaxStrengthDesc.gameObject.SetActive(false);

            NoEquipment.gameObject.SetActive(false);

            var MoneyCost = costGrid.transform.Find("Money").GetComponent<UILabel>();
            MoneyCost.text = QLanguage.GetLangCustom("Common_Cost") + QLanguage.GetLangCustom("Common_Symbol");

            var NoEquipText = NoEquipment.Find("Label").GetComponent<UILabel>();
            NoEquipText.text = QLanguage.GetLangCustom("Equip_NoequpMentStrength");
        }


        /// <summary>
        /// With param null, the level and progress come from the player's slot info. When param is
        /// given, as by the level-up event, its enhancedLevel is used, and the progress ring is
        /// left to the running enhance effect.
        /// </summary>
        private void UpdateStrengthInfo(QEnhanceParam param)
        {
            List<EquipmentDto> list = data.EquippedEquipments;

            _canUpgrade = false;

            if (list != null && list.Count > 0)
            {
                NoEquipment.gameObject.SetActive(false);
                Equipment.gameObject.SetActive(true);
                // Assumes SelectedEquipmentIndex is within the equipped list.
                EquipmentDto dto = list[data.SelectedEquipmentIndex];
                EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(dto.config_id);
                QCommon.SetIconSprite(Icon, (int)cfg.Icon, "atlas_equipment_icon");
                QCommon.SetBorderSprite(IconBorder, cfg.QualityIcon);

                Name.text = QLanguage.GetLang(LangConfig.EQUIPMENT_NAME, cfg.Id);
                // Only the last digit of QualityIcon picks the colour, e.g. 23 gives quality 3.
                Name.color = QCommon.GetQualityColor(cfg.QualityIcon % 10);

                essenceLabel.transform.parent.gameObject.SetActive(false);
                costGrid.repositionNow = true;

                // Items with no enhance levels go to the else branch and show the "cannot
                // strengthen" description instead of properties and cost.
                if (cfg.MaxEnhanceLevel > 0)
                {
                    CircleFg.gameObject.SetActive(true);

                    _canUpgrade = true;
                    Prop.gameObject.SetActive(true);
                    costGrid.gameObject.SetActive(true);
                    NoStrengthDesc.gameObject.SetActive(false);
                    MaxStrengthDesc.gameObject.SetActive(false);

                    ProtoBuf.EquipmentSlotInfoDto slots 
                        = QYPlayerInfoData.Instance.EquipmentSlotInfoList[dto.type - 1];
                    int lvl = param == null ? slots.enhance_level : param.enhancedLevel;

                    // Each equipment type owns two adjacent property columns, e.g. EquipType 3
                    // gives columns 5 and 6.
                    int propType1 = cfg.EquipType * 2 - 1;
                    // Property names come from the config row with id -1, while the values come
                    // from the rows for each level.
                    EquipmentEnhancePropertyCfg enhanceCfg = CfgManager.GetConfigById<EquipmentEnhancePropertyCfg>(-1);
                    Prop1_Name.text = QLanguage.GetPropertyType(CfgManager.GetEquipmentEnhancePropertyValue(enhanceCfg, propType1));
                    Prop2_Name.text = QLanguage.GetPropertyType(CfgManager.GetEquipmentEnhancePropertyValue(enhanceCfg, propType1 + 1));

                    // Level 0 has no config row to read, so the current values are shown as "0".
                    if (lvl == 0)
                    {
                        Prop1_Old.text = "0";
                        Prop2_Old.text = "0";
                    }
                    else
                    {
                        EquipmentEnhancePropertyCfg enhanceCfg1 = CfgManager.GetConfigById<EquipmentEnhancePropertyCfg>(lvl);
                        Prop1_Old.text = CfgManager.GetEquipmentEnhancePropertyValue(enhanceCfg1, propType1).ToString();
                        Prop2_Old.text = CfgManager.GetEquipmentEnhancePropertyValue(enhanceCfg1, propType1 + 1).ToString();
                    }

                    // A property row is shown only if a name was found for its column.
                    Prop1.gameObject.SetActive(!Prop1_Name.text.Equals(string.Empty));
                    Prop2.gameObject.SetActive(!Prop2_Name.text.Equals(string.Empty));

                    LabelLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + lvl;
                    LabelMaxLevel.text = QLanguage.GetLangCustom("Common_Max_Backup") + " " + QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + cfg.MaxEnhanceLevel;

                    // At max level there is no next row, so the new values show "?", the cost is
                    // hidden and the ring's max and fill both use this level's Progress, which
                    // draws it full.
                    if (lvl >= cfg.MaxEnhanceLevel)
                    {
                        Prop1_New.text = "?";
                        Prop2_New.text = "?";

                        MaxStrengthDesc.gameObject.SetActive(true);
                        costGrid.gameObject.SetActive(false);
                        _canUpgrade = false;

                        EquipmentEnhanceLevelCfg lvlCfg = CfgManager.GetConfigById<EquipmentEnhanceLevelCfg>(lvl);
                        CircleFg.Init(lvlCfg.Progress);
                        CircleFg.SetPercent(lvlCfg.Progress);
                    }
                    else
                    {
                        // The ring's capacity and the cost come from the next level's row, e.g. at
                        // level 4 from row 5.
                        EquipmentEnhanceLevelCfg lvlCfg = CfgManager.GetConfigById<EquipmentEnhanceLevelCfg>(lvl + 1);

                        CircleFg.Init(lvlCfg.Progress);

                        // During an enhance, param is set and the ring keeps the value its effect
                        // animates, instead of jumping to stored progress.
                        if (param == null)
                        {
                            CircleFg.SetPercent(slots.enhance_progress);
                        }
                        

                        EquipmentEnhancePropertyCfg enhanceCfg2 = CfgManager.GetConfigById<EquipmentEnhancePropertyCfg>(lvl + 1);
                        Prop1_New.text = CfgManager.GetEquipmentEnhancePropertyValue(enhanceCfg2, propType1).ToString();
                        Prop2_New.text = CfgManager.GetEquipmentEnhancePropertyValue(enhanceCfg2, propType1 + 1).ToString();

                        moneyLabel.text = lvlCfg.CostGold.ToString();
                        _cost = lvlCfg.CostGold;

                        // When CostEssence is 0 the label still holds "0", so DoStrength's essence
                        // check compares against zero.
                        if (lvlCfg.CostEssence > 0)
                        {
                            essenceLabel.transform.parent.gameObject.SetActive(true);
                            essenceLabel.text = lvlCfg.CostEssence.ToString();
                            costGrid.repositionNow = true;
                        }
                        else
                        {
                            essenceLabel.text = "0";
                        }
                    }
                }
                else
                {
                    CircleFg.gameObject.SetActive(false);

                    _canUpgrade = false;
                    Prop.gameObject.SetActive(false);
                    costGrid.gameObject.SetActive(false);
                    NoStrengthDesc.gameObject.SetActive(true);
                    MaxStrengthDesc.gameObject.SetActive(false);
                }

                ShowButtons();
            }
            else
            {
                NoEquipment.gameObject.SetActive(true);
                Equipment.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Sends one enhance request for the selected item if it is below max and both currencies
        /// suffice; at max it ends the long press and auto mode.
        /// </summary>
        private void DoStrength()        
        {
            if (isLockStrength)
            {
                return;
            }

            EquipmentDto dto = data.EquippedEquipments[data.SelectedEquipmentIndex];
            EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(dto.config_id);

            isLockStrength = false;

            ProtoBuf.EquipmentSlotInfoDto slots 
                = QYPlayerInfoData.Instance.EquipmentSlotInfoList[dto.type - 1];
            // Uses the level stored in the player's slot info, not the level shown on screen.
            if (slots.enhance_level < cfg.MaxEnhanceLevel)
            {
                // Costs are parsed back from the labels that UpdateStrengthInfo filled. Currency 3
                // is checked against the gold label and currency 2 against the essence label.
                if (!QCommon.IsMoneyEnough(3, int.Parse(moneyLabel.text)))
                {
                    DoCostNotEnough(
                        QLanguage.GetLangCustom("Golden_Not_Enough"),
                        OnClick_GoToAutoBuyGold
                    );
                    return;
                }

                if (!QCommon.IsMoneyEnough(2, int.Parse(essenceLabel.text)))
                {
                    DoCostNotEnough(
                        QLanguage.GetLangCustom("QUICK_BUY_Essence"),
                        OnClick_GoToAutoBuyEssence
                    );
                    return;
                }

                _costGoldSum += _cost;

                // The lock is set before the request so that Update and the auto chain cannot send
                // a duplicate; EnhanceFinish_Handler clears it.
                isLockStrength = true;
                data.RequestEnhanceEquipment(data.EquippedEquipments[data.SelectedEquipmentIndex].id);
                // Keeps the player UI from changing the selection while the request is pending.
                equipmentPlayerUIController.LockSelectedItem(true);
            }
            else
            {
                isLongPress = false;

                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Equipment_Strength_Reach_Limit"), 3, 1, 0f);

                if (_useAutoUpgrade)
                {
                    StopAutoUpgrade(true);
                    equipmentPlayerUIController.LockSelectedItem(false);
                }
            }
        }

        /// <summary>
        /// Public close hook: ends any auto run with its summary tip and, if a level-up happened,
        /// asks for combat properties to be recomputed.
        /// </summary>
        public void DoCloseUI()
        {
            if (_useAutoUpgrade)
            {
                StopAutoUpgrade(true);
            }

            if (needUpdateInvenss)
            {
                QYPlayerInfoData.Instance.RequestGetCombatProperties();
            }
        }

        private void OnClick_BtnStrength(GameObject obj)
        {
            DoStrength();
            // The guide event is sent whether or not the strengthen attempt went through.
            QNewbieGuideData.Instance.InformEvent("ET_UI_EquipmentStrength_001");
        }

        #endregion

        #region 接口

        /// <summary>
        /// Public refresh that reads the stored slot state.
        /// </summary>
        public void UpdateBagData()
        {
            UpdateStrengthInfo(null);
        }

        #endregion

        #region 事件响应函数

        /// <summary>
        /// The info dictionary carries the new level and progress. These are compared with the slot
        /// info, which must still hold the values from before this enhance.
        /// </summary>
        private void EnhanceSuccess_Handler(object param)
        {
            Dictionary<string, int> info = (Dictionary<string, int>)param;

            int enhancedLevel = info["enhanced_level"];
            int enhancedProgress = info["enhanced_progress"];

            EquipmentDto dto = data.EquippedEquipments[data.SelectedEquipmentIndex];
            ProtoBuf.EquipmentSlotInfoDto oldEquipmentInfo 
                = QYPlayerInfoData.Instance.EquipmentSlotInfoList[dto.type - 1];
            bool isLevelUp = enhancedLevel > oldEquipmentInfo.enhance_level;

            EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(dto.config_id);
            // Ring capacity after the enhance: the next level's Progress, or the current level's
            // once at max.
            EquipmentEnhanceLevelCfg lvlCfg = CfgManager.GetConfigById<EquipmentEnhanceLevelCfg>(
                enhancedLevel >= cfg.MaxEnhanceLevel ? enhancedLevel : enhancedLevel + 1
            );

            //显示暴击
            bool flag = false;
            // The gain across a level-up is the rest of the old level plus the new progress. E.g.
            // old progress 8 of 10, new progress 4 gives 10 - 8 + 4 = 6. Without a level-up, 8 to
            // 9 gives 1.
            int crit = isLevelUp ? (
                CfgManager.GetConfigById<EquipmentEnhanceLevelCfg>(oldEquipmentInfo.enhance_level + 1).Progress
                - oldEquipmentInfo.enhance_progress + enhancedProgress
            ) : enhancedProgress - oldEquipmentInfo.enhance_progress;
            // A gain of 1 counts as a normal hit; only larger gains show the crit multiplier.
            flag = (crit > 1);
            if (flag)
            {
                DisplayCrit(crit);
            }

            QEnhanceParam para = new QEnhanceParam();
            para.isLevelUp = isLevelUp;
            para.enhancedLevel = enhancedLevel;
            para.oldProgress = oldEquipmentInfo.enhance_progress;
            para.enhancedProgress = enhancedProgress;
            para.NewMaxNum = lvlCfg.Progress;

            CircleFg.PlayEnhanceEffect(para);
        }

        /// <summary>
        /// The param is cast to QEnhanceParam and used as the level source for the refresh.
        /// </summary>
        private void EnhanceLevelUp_Handler(object param)
        {
            needUpdateInvenss = true;

            DisplayLevelUp();

            QEnhanceParam para = (QEnhanceParam)param;
            UpdateStrengthInfo(para);
        }

        /// <summary>
        /// Clears the request lock. In auto mode it chains straight into the next DoStrength;
        /// otherwise it frees the item selection.
        /// </summary>
        private void EnhanceFinish_Handler(object param)
        {
            isLockStrength = false;

            if (_useAutoUpgrade)
            {
                DoStrength();
            }
            else
            {
                equipmentPlayerUIController.LockSelectedItem(false);
            }
        }

        /// <summary>
        /// An external stop request ends auto mode with the summary tip.
        /// </summary>
        private void StopAutoEnhance_Handler(object param)
        {
            StopAutoUpgrade(true);
        }

        #endregion

        #region 特效

        /// <summary>
        /// Reuses the item's tween or adds one. It resets the tween so that repeated triggers play
        /// from the start, and moves the item up 100 units to x = 0 over one second after a
        /// half-second delay, alongside an alpha effect.
        /// </summary>
        private void PlayFlyAnimation(Transform item, Vector3 from)
        {
            item.gameObject.SetActive(true);

            TweenPosition tween = item.GetComponent<TweenPosition>();
            if (null == tween)
            {
                tween = item.gameObject.AddComponent<TweenPosition>();
            }
            tween.from = from;
            tween.to = new Vector3(0, from.y + 100, 0);
            tween.delay = 0.5f;
            tween.duration = 1f;
            tween.ResetToBeginning();
            tween.PlayForward();

            QUIManager.Instance.PlayUIAlphaEffect(item, false, 1, 0.5f);
        }

        private void DisplayCrit(int crit)
        {
            // Position and alpha are reset because the last fly and fade animation left the label
            // moved and faded out.
            Crit.localPosition = Vector3.zero;
            UILabel label = Crit.Find("Label").GetComponent<UILabel>();
            UIWidget widget = Crit.GetComponent<UIWidget>();
            widget.alpha = 1;
            // E.g. a crit of 6 shows the localized crit word followed by "X6".
            label.text = QLanguage.GetLangCustom("Common_BJ") + "X" + crit;

            PlayFlyAnimation(Crit, Vector3.zero);
        }

        private void DisplayLevelUp()
        {
            QSoundManager.Instance.PlaySfx((int)QSound.UI_zb_qh_03);

            LevelUp.gameObject.SetActive(true);
            LevelUp.localPosition = Vector3.zero;
            QUIManager.Instance.PlayUIScaleEffect(LevelUp, true, 0.2f, null);

            PlayFlyAnimation(LevelUp, Vector3.zero);
        }
        #endregion
        #region 自动强化
        /// <summary>
        /// Turns on auto mode only once, resets the gold tally, swaps in the stop button and sends
        /// the first request. Later requests are chained by EnhanceFinish_Handler.
        /// </summary>
        private void StartAutoUpgrade()
        {
            if (!_useAutoUpgrade)
            {
                _useAutoUpgrade = true;
                BtnAutoStrengthTip.gameObject.SetActive(true);
                _costGoldSum = 0;
                ShowButtons();
                DoStrength();
            }
        }

        /// <summary>
        /// Does nothing unless auto mode is on. showTip is false when a cost popup is shown
        /// instead.
        /// </summary>
        private void StopAutoUpgrade(bool showTip)
        {
            if (_useAutoUpgrade)
            {
                EquipmentDto dto = data.EquippedEquipments[data.SelectedEquipmentIndex];
                ProtoBuf.EquipmentSlotInfoDto info 
                    = QYPlayerInfoData.Instance.EquipmentSlotInfoList[dto.type - 1];

                if (showTip)
                {
                    string str = QLanguage.GetLangCustom("UI_EquipmentStrength_Result");
                    // %1 is replaced by the slot's current enhance level and %2 by the gold spent
                    // in this run.
                    str = str.Replace("%1", info.enhance_level.ToString());
                    str = str.Replace("%2", _costGoldSum.ToString());

                    QCommon.CreateAutoTips(str, 3, 1, 0f);
                }

                _useAutoUpgrade = false;
                BtnAutoStrengthTip.gameObject.SetActive(false);
                ShowButtons();
            }
        }


        /// <summary>
        /// In auto mode only the stop button is visible. Otherwise both strengthen buttons follow
        /// _canUpgrade.
        /// </summary>
        private void ShowButtons()
        {
            if (_useAutoUpgrade)
            {
                BtnAutoStrength.gameObject.SetActive(false);
                BtnStrength.gameObject.SetActive(false);
                BtnStop.gameObject.SetActive(true);
            }
            else
            {
                BtnAutoStrength.gameObject.SetActive(_canUpgrade);
                BtnStrength.gameObject.SetActive(_canUpgrade);
                BtnStop.gameObject.SetActive(false);
            }
        }

        void OnClick_AutoStrength(GameObject g)
        {
            // Ignored while a request is pending, so auto mode never starts on top of an
            // outstanding one.
            if (!isLockStrength)
            {
                StartAutoUpgrade();
                QNewbieGuideData.Instance.InformEvent("ET_UI_EquipmentStrength_002");
            }
        }
        void OnClick_Stop(GameObject g)
        {
            StopAutoUpgrade(true);
        }
        #endregion
        #region 自动购买

        /// <summary>
        /// Shown when a currency check fails. It ends the long press and the auto run (no summary
        /// tip) and frees the selection. Cancel does nothing, and OK runs the given callback, which
        /// opens a shop.
        /// </summary>
        private void DoCostNotEnough(string desc, QCommonPopupUIController.Callback callback)
        {
            isLongPress = false;

            List<string> btns = new List<string> { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK") };
            List<QCommonPopupUIController.Callback> callbacks = new List<QCommonPopupUIController.Callback> { OnClick_GotoAutoBuyCancel, callback };

            QCommon.CreateCommonPopup(desc, btns, callbacks, (int)ECommonPopupType.eCloseButton);

            StopAutoUpgrade(false);
            equipmentPlayerUIController.LockSelectedItem(false);
        }

        private void OnClick_GoToAutoBuyGold()
        {
            QUIManager.Instance.CreateUI("UI_GOLD");
        }

        private void OnClick_GoToAutoBuyEssence()
        {
            QUIManager.Instance.CreateUI("UI_SecretShop");
        }


        private void OnClick_GotoAutoBuyCancel()
        {
        }

        /// <summary>
        /// Resumes the auto run only if both auto-buy and auto-upgrade are set. It clears
        /// _useAutoBuy first, so the resume happens once per flag.
        /// </summary>
        private void AutoBuy_Handler(object g)
        {
            if (_useAutoBuy && _useAutoUpgrade)
            {
                _useAutoBuy = false;
                DoStrength();
            }
        }
        #endregion
    }
}
