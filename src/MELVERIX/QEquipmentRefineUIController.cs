/*
 * Drives the equipment refine panel: it reads the selected equipped item from the shared
 * QEquipmentData singleton and shows its icon, saved and pending refine attributes, attribute
 * locks, unlockable high properties and refine costs. PreInit caches every widget and wires click
 * handlers, then PostInit picks the default equipment and runs UpdateBagData, which refreshes the
 * whole panel in a fixed order because later steps override button and description visibility set
 * by earlier ones. Button clicks send refine, save, give-up and achievement requests through
 * QEquipmentData. Lock toggles change the lock list for the selected slot, which both the diamond
 * cost and the refine request read.
 */
using System;
using System.Linq;
using UnityEngine;

namespace MELVERIX
{
    public class QEquipmentRefineUIController : QBaseController
    {
        /// <summary>
        /// Count of high-property rows; the refine result arrays and the attribute-name table in
        /// PreInit use the same size of 7.
        /// </summary>
        private const int HIGH_PROP_NUM = 7;
        /// <summary>
        /// Count of attribute rows, each showing a saved (old) and a pending (new) value.
        /// </summary>
        private const int ATTR_NUM = 4;
        /// <summary>
        /// Only the first three attribute rows can be locked; InitUI hides the fourth row's lock.
        /// </summary>
        private const int LOCK_NUM = 3;

        private Transform BtnRefine;
        private Transform BtnExRefine;

        private Transform BtnGiveUp;
        private Transform BtnSave;

        private UISprite Top_Icon;
        private UILabel Top_Name;
        private UISprite Top_Icon_Border;

        private Transform RefineInfo;
        private UILabel AttrSaveDesc;

        private Transform Cost;

        private UILabel AttrCommonDesc;
        private UILabel Money;
        private UILabel ZuanShi;

        private Transform NoEquipment;

        /// <summary>
        /// Each high property has a lit label, a clickable background on the lit label and a dark
        /// label; the index is the property id minus Property.ExRefine1.
        /// </summary>
        private GameObject[] HighPropLight = new GameObject[HIGH_PROP_NUM];
        private GameObject[] HighPropLightBg = new GameObject[HIGH_PROP_NUM];
        private GameObject[] HighPropDark = new GameObject[HIGH_PROP_NUM];

        private UILabel[] AttrOldName = new UILabel[ATTR_NUM];
        private UILabel[] AttrNewName = new UILabel[ATTR_NUM];

        private Transform[] AttrLock = new Transform[ATTR_NUM];
        private Transform[] AttrOldUnknown = new Transform[ATTR_NUM];
        private Transform[] AttrNewUnknown = new Transform[ATTR_NUM];

        /// <summary>
        /// Shared equipment state, also read by the requests this panel sends.
        /// </summary>
        private QEquipmentData data;

        /// <summary>
        /// Backing fields for the cost properties below, whose setters also push the value into the
        /// cost labels.
        /// </summary>
        private int refineCostMoney;
        private int refineCostDiamond;
        private int RefineCostMoney
        {
            get { return refineCostMoney; }
            set
            {
                refineCostMoney = value;
                // The null check lets the cost be set before InitUI has found the label.
                if (Money != null)
                {
                    Money.text = value.ToString();
                }
            }
        }

        private int RefineCostDiamond
        {
            get { return refineCostDiamond; }
            set
            {
                refineCostDiamond = value;
                if (ZuanShi != null)
                {
                    ZuanShi.text = value.ToString();
                }
            }
        }

        #region

        /// <summary>
        /// Per-slot attribute change built by CalAttChange and read by ShowResult; slot i holds
        /// property id i + 5.
        /// </summary>
        float[] _attArry;
        /// <summary>
        /// Localised names for the same slots as _attArry.
        /// </summary>
        string[] _attNames;
        #endregion

        #region Initialization

        protected override void PreInit()
        {
            data = QEquipmentData.Instance;
            // Marks the shared data as being in refine mode before any refresh reads it.
            data.EquipmentOperation = (int)QEquipmentOperationType.REFINE;

            _attArry = new float[7];
            _attNames = new string[7];
            InitAttNames();

            InitUI();
        }

        protected override void PostInit()
        {
            data.SelectedEquipmentIndex = data.GetDefaultDisplayEquipmentIndex();

            // The gold cost comes from the Para1 of misc config 70002 and is set once here; the
            // diamond cost is recomputed on every refresh and lock toggle.
            RefineCostMoney = GetRefineCost(70002);

            // 数据
            UpdateBagData();
        }

        protected override void DoDestroy()
        {
            
        }

        private void InitUI()
        {
            Transform transform = this.transform;
            Transform right = transform.Find("Right");

            RefineInfo = right.Find("RefineInfo");
            BtnRefine = RefineInfo.Find("BtnRefine");
            UIEventListener.Get(BtnRefine.gameObject).onClick = OnClick_BtnRefine;
            BtnRefine.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("UI_EquipmentRefine_Btn_Refine");
            BtnExRefine = RefineInfo.Find("BtnExRefine");
            UIEventListener.Get(BtnExRefine.gameObject).onClick = OnClick_BtnExRefine;
            BtnExRefine.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("UI_EquipmentRefine_Btn_ExRefine");
            BtnGiveUp = RefineInfo.Find("BtnGiveUp");
            UIEventListener.Get(BtnGiveUp.gameObject).onClick = OnClick_BtnGiveUp;
            BtnGiveUp.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("UI_EquipmentRefine_Btn_GiveUp");
            BtnSave = RefineInfo.Find("BtnSave");
            UIEventListener.Get(BtnSave.gameObject).onClick = OnClick_BtnSave;
            BtnSave.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("UI_EquipmentRefine_Btn_Save");

            Top_Icon = RefineInfo.Find("Top/Icon").GetComponent<UISprite>();
            Top_Name = Top_Icon.transform.Find("Name").GetComponent<UILabel>();
            Top_Icon_Border = Top_Icon.transform.Find("Border").GetComponent<UISprite>();

            for (int i = 0; i < HIGH_PROP_NUM; i++)
            {
                string prop_name = QLanguage.GetLangCustom("UI_EquipmentRefine_Lb_Prop" + (i + 1));
                Transform prop = RefineInfo.Find("Top/HighProp/Prop" + (i + 1));
                HighPropLight[i] = prop.Find("Light").gameObject;
                HighPropLight[i].GetComponent<UILabel>().text = prop_name;
                HighPropLightBg[i] = prop.Find("Light/Bg").gameObject;
                // Renaming the background with its index lets OnClick_HighPropLightBg recover
                // which property was clicked from the object name.
                HighPropLightBg[i].name = "HighPropLightBg_" + i;
                UIEventListener.Get(HighPropLightBg[i]).onClick = OnClick_HighPropLightBg;
                HighPropDark[i] = prop.Find("Dark").gameObject;
                HighPropDark[i].GetComponent<UILabel>().text = prop_name;
            }

            RefineInfo.Find("Attrs/Title/Old").GetComponent<UILabel>().text = QLanguage.GetLangCustom("UI_EquipmentRefine_Lb_TitleOld");
            RefineInfo.Find("Attrs/Title/New").GetComponent<UILabel>().text = QLanguage.GetLangCustom("UI_EquipmentRefine_Lb_TitleNew");

            for (int i = 0; i < ATTR_NUM; i++)
            {
                Transform attr = RefineInfo.Find("Attrs/Grid/Attr" + (i + 1));

                AttrOldName[i] = attr.Find("Old").GetComponent<UILabel>();
                AttrNewName[i] = attr.Find("New").GetComponent<UILabel>();

                AttrLock[i] = attr.Find("Lock");
                // The index suffix is read back in OnClick_Lock to find which lock list entry to
                // toggle.
                AttrLock[i].name = "Lock_" + i;
                UIEventListener.Get(AttrLock[i].gameObject).onClick = OnClick_Lock;
                // The sprite starts disabled and the Locked child hidden; UpdateBagData later sets
                // both from the stored lock state.
                AttrLock[i].GetComponent<UISprite>().enabled = false;
                AttrLock[i].Find("Locked").gameObject.SetActive(false);
                if (i == 3)
                {
                    AttrLock[i].gameObject.SetActive(false);
                }

                AttrOldUnknown[i] = attr.Find("OldUnknown");
                AttrOldUnknown[i].gameObject.SetActive(false);

                AttrNewUnknown[i] = attr.Find("NewUnknown");
                AttrNewUnknown[i].gameObject.SetActive(false);
            }

            AttrSaveDesc = RefineInfo.Find("Attrs/Desc").GetComponent<UILabel>();
            Cost = RefineInfo.Find("Cost");
            AttrCommonDesc = Cost.Find("Desc").GetComponent<UILabel>();
            Money = Cost.Find("MoneyValue").GetComponent<UILabel>();
            ZuanShi = Cost.Find("ZuanShiValue").GetComponent<UILabel>();
            Cost.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Cost") + QLanguage.GetLangCustom("Common_Symbol");

            NoEquipment = right.Find("NoEquipment");
            NoEquipment.gameObject.SetActive(false);

            // All high-property labels start hidden; InitProp reveals the ones that apply to the
            // selected equipment type.
            for (int i = 0; i < HighPropDark.Length; i++)
            {
                HighPropLight[i].SetActive(false);
                HighPropDark[i].SetActive(false);
            }

            AttrSaveDesc.gameObject.SetActive(false);
            AttrSaveDesc.text = QLanguage.GetLangCustom("Equipment_Refine_Save_Desc");
            AttrCommonDesc.text = QLanguage.GetLangCustom("Equipment_Refine_Desc");
        }

        #endregion

        #region Update

        /// <summary>
        /// Refreshes the panel in order: UpdateRefineInfo sets visibility by refine type, then
        /// UpdateUnsavedRefineProperty overrides the buttons and description when pending results
        /// exist. Only then are the achievement, the lock widgets and the diamond cost refreshed.
        /// With no equipped items, only UpdateRefineInfo runs, and it switches to the no-equipment
        /// view.
        /// </summary>
        public void UpdateBagData()
        {
            UpdateRefineInfo();
            var list = data.EquippedEquipments;
            if (list != null && list.Count > 0)
            {
                UpdateSavedRefineProperty();
                UpdateUnsavedRefineProperty();
                UpdateRefineAchievement();

                // Runs for the first three rows, matching LOCK_NUM; an enabled sprite means
                // unlocked and the Locked child means locked.
                for (int i = 0; i < AttrLock.Length - 1; i++)
                {
                    var b_locked = data.LockStateDic[data.SelectedEquipmentSlot][i];
                    AttrLock[i].GetComponent<UISprite>().enabled = !b_locked;
                    AttrLock[i].Find("Locked").gameObject.SetActive(b_locked);
                }
                UpdateRefineCostDiamond();
            }
        }

        private void UpdateSavedRefineProperty()
        {
            var list = data.EquippedEquipments;
            if (list != null && list.Count > 0)
            {
                SetHasEquipment(true);
                var dto = list[data.SelectedEquipmentIndex];
                var saved = dto.saved_refined_property;
                for (int i = 0; i < ATTR_NUM; i++)
                {
                    // When fewer than four attributes are saved, the remaining rows show the
                    // unknown placeholder instead of text; with two saved, rows 2 and 3 show it.
                    if (i < saved.Count)
                    {
                        int prop_id = saved[i].property_id;
                        int quality = saved[i].quality;
                        // The name and colour come from the refine value config found by property
                        // id and quality, not from the stored value.
                        EquipmentRefineValueCfg cfg = CfgManager.GetCfgByTypeAndQuality(prop_id, quality);
                        AttrOldName[i].text = QLanguage.GetLang(LangConfig.EQUIPMENTREFINEVALUE_NAME, cfg.Id);
                        AttrOldName[i].color = QCommon.GetQualityColor(cfg.PropertyQuality);
                        AttrOldUnknown[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        AttrOldName[i].text = string.Empty;
                        AttrOldUnknown[i].gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                SetHasEquipment(false);
            }
        }

        private void UpdateUnsavedRefineProperty()
        {
            var list = data.EquippedEquipments;
            if (list != null && list.Count > 0)
            {
                var dto = list[data.SelectedEquipmentIndex];

                var cfg = CfgManager.GetConfigById<EquipmentCfg>(dto.config_id);

                var unsaved = dto.unsaved_refined_property;
                // Pending results switch the panel to a choose state: locks, refine buttons and
                // cost are hidden, and only give-up and save are shown.
                if (unsaved.Count > 0)
                {
                    DisplayLock(false);
                    BtnRefine.gameObject.SetActive(false);
                    BtnExRefine.gameObject.SetActive(false);
                    BtnGiveUp.gameObject.SetActive(true);
                    BtnSave.gameObject.SetActive(true);
                    Cost.gameObject.SetActive(false);
                    AttrSaveDesc.gameObject.SetActive(true);
                    // This loop writes one row per pending result, so the code needs at most four
                    // pending entries.
                    for (int i = 0; i < unsaved.Count; i++)
                    {
                        int prop_id = unsaved[i].property_id;
                        int quality = unsaved[i].quality;
                        EquipmentRefineValueCfg cfg2 = CfgManager.GetCfgByTypeAndQuality(prop_id, quality);
                        AttrNewName[i].text = QLanguage.GetLang(LangConfig.EQUIPMENTREFINEVALUE_NAME, cfg2.Id);
                        AttrNewName[i].color = QCommon.GetQualityColor(cfg2.PropertyQuality);
                        AttrNewUnknown[i].gameObject.SetActive(false);
                    }
                }
                else
                {
                    BtnGiveUp.gameObject.SetActive(false);
                    BtnSave.gameObject.SetActive(false);
                    // With no pending result, the refine controls show only when the equipment
                    // config has a non-zero RefineType, and the description shows only when it is
                    // zero. This overrides the always-shown description set by UpdateRefineInfo.
                    BtnRefine.gameObject.SetActive(cfg.RefineType != 0);
                    BtnExRefine.gameObject.SetActive(cfg.RefineType != 0);
                    Cost.gameObject.SetActive(cfg.RefineType != 0);
                    AttrSaveDesc.gameObject.SetActive(cfg.RefineType == 0);
                }

                // Rows past the pending count are cleared; with no pending result, all four show
                // the unknown placeholder.
                for (int i = unsaved.Count; i < ATTR_NUM; i++)
                {
                    AttrNewName[i].text = string.Empty;
                    AttrNewUnknown[i].gameObject.SetActive(true);
                }
            }
        }

        private void UpdateRefineInfo()
        {
            var list = data.EquippedEquipments;
            if (list != null && list.Count > 0)
            {
                SetHasEquipment(true);
                var dto = list[data.SelectedEquipmentIndex];
                var cfg = CfgManager.GetConfigById<EquipmentCfg>(dto.config_id);

                QCommon.SetIconSprite(Top_Icon, (int)cfg.Icon, "atlas_equipment_icon");
                QCommon.SetBorderSprite(Top_Icon_Border, cfg.QualityIcon, null);
                Top_Name.text = QLanguage.GetLang(LangConfig.EQUIPMENT_NAME, cfg.Id);
                // The colour uses the last digit of QualityIcon, so a QualityIcon of 35 gives
                // quality colour 5.
                Top_Name.color = QCommon.GetQualityColor(cfg.QualityIcon % 10);

                // RefineType 0 means the item gets no locks, refine buttons or cost, and the
                // description switches to the no-refine text.
                if (cfg.RefineType == 0)
                {
                    DisplayLock(false);
                    BtnRefine.gameObject.SetActive(false);
                    BtnExRefine.gameObject.SetActive(false);
                    Cost.gameObject.SetActive(false);
                    AttrSaveDesc.gameObject.SetActive(true);
                    AttrSaveDesc.text = QLanguage.GetLangCustom("Equipment_No_Refine_Desc");
                }
                else
                {
                    DisplayLock(true);
                    BtnRefine.gameObject.SetActive(true);
                    BtnExRefine.gameObject.SetActive(true);
                    Cost.gameObject.SetActive(true);
                    AttrSaveDesc.gameObject.SetActive(true);
                    AttrSaveDesc.text = QLanguage.GetLangCustom("Equipment_Refine_Save_Desc");
                }
            }
            else
            {
                SetHasEquipment(false);
            }
        }

        /// <summary>
        /// InitProp first hides everything and darkens the types that apply; each achievement id
        /// then lights its row. Achievement ids must lie between ExRefine1 and ExRefine1 + 6 to
        /// index the seven rows.
        /// </summary>
        private void UpdateRefineAchievement()
        {
            InitProp();
            var dto = data.EquippedEquipments[data.SelectedEquipmentIndex];
            var achievement = dto.achievement;
            if (achievement != null)
            {
                for (int i = 0; i < achievement.Count; i++)
                {
                    HighPropLight[achievement[i] - (int)Property.ExRefine1].SetActive(true);
                    HighPropDark[achievement[i] - (int)Property.ExRefine1].SetActive(false);
                }
            }
        }


        private void OnClick_HighPropLightBg(GameObject obj)
        {
            // The index comes from the "HighPropLightBg_" suffix set in InitUI, and adding
            // ExRefine1 turns it back into a property id.
            int propty = QCommon.GetIntFromStringEnding(obj.name);

            data.RequestChangeAchievement(data.EquippedEquipments[data.SelectedEquipmentIndex].id, propty + (int)Property.ExRefine1);
        }

        /// <summary>
        /// Covers only the three lockable rows; the fourth lock stays hidden as set in InitUI.
        /// </summary>
        private void DisplayLock(bool b_display)
        {
            for (int i = 0; i < LOCK_NUM; i++)
            {
                AttrLock[i].gameObject.SetActive(b_display);
            }
        }

        /// <summary>
        /// Counts every true entry in the selected slot's lock list. The diamond cost is the Para1
        /// of config 70001, plus the Para1 of config 70002 + count when any are locked: with two
        /// locks, configs 70001 and 70004 are summed.
        /// </summary>
        private void UpdateRefineCostDiamond()
        {
            int lock_count = 0;
            data.LockStateDic[data.SelectedEquipmentSlot].ForEach(delegate(bool x)
            {
                if (x) lock_count++;
            });
            RefineCostDiamond = GetRefineCost(70001) + (lock_count > 0 ? GetRefineCost(70002 + lock_count) : 0);
        }

        #endregion

        #region Events

        private void OnClick_Lock(GameObject obj)
        {
            // Without equipment, there is no selected slot whose lock list could be toggled.
            if (data.EquippedEquipments == null || data.EquippedEquipments.Count == 0)
            {
                return;
            }
            int prop = QCommon.GetIntFromStringEnding(obj.name);
            // The toggled state is written straight into the shared lock list, which the next
            // refine request sends.
            var b_lock = !data.LockStateDic[data.SelectedEquipmentSlot][prop];
            data.LockStateDic[data.SelectedEquipmentSlot][prop] = b_lock;
            QCommon.CreateAutoTips(QLanguage.GetLangCustom(b_lock ? "Equipment_Refine_Lock" : "Equipment_Refine_Unlock"), 3, (int)TipType.TIP_EQUIPMENT_REFINE, 0);
            UpdateRefineCostDiamond();

            // Only the clicked widget is updated here instead of running a full UpdateBagData.
            obj.GetComponent<UISprite>().enabled = !b_lock;
            obj.transform.Find("Locked").gameObject.SetActive(b_lock);
        }

        public void DoCloseUI()
        {
            // Runs the global total combat effect update, passing false.
            QYGlobalData.Instance.UpdateTotalCombatEffect(false);
        }

        private void OnClick_BtnGiveUp(GameObject obj)
        {
            // Sends the save request with false, the choice that gives up the pending result.
            data.RequestSaveEquipmentRefinement(data.EquippedEquipments[data.SelectedEquipmentIndex].id, false);
        }

        /// <summary>
        /// The sound plays before the checks. A gold shortfall opens the gold purchase UI first;
        /// otherwise a blue diamond shortfall opens quick recharge. Only when both amounts are
        /// enough is the refine request sent with the slot's lock list, and the diamond spend
        /// reported to the SDK.
        /// </summary>
        private void OnClick_BtnRefine(GameObject obj)
        {
            QSoundManager.Instance.PlaySfx(12027);
            if (!QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_GOLD, RefineCostMoney))
            {
                QCommon.CreateBuyGold();
            }
            else if (!QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_BLUE_DIAMOND, RefineCostDiamond))
            {
                QCommon.CreateQuickRechargeUI("");
            }
            else
            {
                data.RequestRefineEquipment(data.EquippedEquipments[data.SelectedEquipmentIndex].id, data.LockStateDic[data.SelectedEquipmentSlot]);
                SDKManager.Instance.SDKOnPurchase(SDKPROPS.REFINE_2, RefineCostDiamond, 1);
            }
        }

        private void OnClick_BtnExRefine(GameObject obj)
        {
            QSoundManager.Instance.PlaySfx(12027);
            // Extra refine runs in its own UI, opened by name.
            QUIManager.Instance.CreateUI("UI_EquipmentExRefine");
        }

        #endregion

        /// <summary>
        /// Switches between the refine details and the no-equipment placeholder, which are never
        /// shown together.
        /// </summary>
        private void SetHasEquipment(bool b_has)
        {
            RefineInfo.gameObject.SetActive(b_has);
            NoEquipment.gameObject.SetActive(!b_has);
        }

        private void InitProp()
        {
            for (int i = 0; i < HighPropDark.Length; i++)
            {
                HighPropLight[i].SetActive(false);
                HighPropDark[i].SetActive(false);
            }
            
            var prop_list = CfgManager.GetPropTypesByEquipmentType(data.EquippedEquipments[data.SelectedEquipmentIndex].type);
            for (int i = 0; i < prop_list.Count; i++)
            {
                // Each property type that applies to the equipment type is shown dark, and
                // UpdateRefineAchievement then lights any that are achieved.
                HighPropLight[prop_list[i] - (int)Property.ExRefine1].SetActive(false);
                HighPropDark[prop_list[i] - (int)Property.ExRefine1].SetActive(true);
            }
        }

        #region Tools

        private int GetRefineCost(int cfg_id)
        {
            var cfg = CfgManager.GetConfigById<MiscCfg>(cfg_id);
            // Int32.Parse throws FormatException when Para1 is not an integer string.
            return Int32.Parse(cfg.Para1);
        }

        /// <summary>
        /// CalAttChange runs before the save request, so it compares the pending results with the
        /// saved ones as they stand before the save.
        /// </summary>
        private void OnClick_BtnSave(GameObject obj)
        {
            CalAttChange();
            data.RequestSaveEquipmentRefinement(data.EquippedEquipments[data.SelectedEquipmentIndex].id, true);
            ShowResult();
        }
        private void InitAttNames()
        {
            for (int i = 0; i < 7; i++)
            {
                // Slot i uses the name key ending in i + 5, the same offset CalAttChange uses, so
                // slot 0 names property id 5.
                _attNames[i] = QLanguage.GetLangCustom("Common_EquipmentRefine_Prop_Type_" + (i+5));
            }
        }

        /// <summary>
        /// Adds each pending value to the slot for its property id and subtracts each saved value.
        /// If the pending list has id 6 at 30 and the saved list has id 6 at 20, slot 1 ends at
        /// +10. Property ids must lie between 5 and 11.
        /// </summary>
        private void CalAttChange()
        {
            for (int i = 0; i < 7; i++)
            {
                // Clearing first stops the results of an earlier save from carrying over.
                _attArry[i] = 0;
            }

            var dto = data.EquippedEquipments[data.SelectedEquipmentIndex];
            // A null entry leaves every slot at zero, so ShowResult shows nothing.
            if (dto != null)
            {
                for (var i = 0; i < dto.unsaved_refined_property.Count; ++i)
                {
                    int prop = dto.unsaved_refined_property[i].property_id;
                    float value = dto.unsaved_refined_property[i].value;
                    _attArry[prop - 5] += value;
                }
                for (var i = 0; i < dto.saved_refined_property.Count; ++i)
                {
                    int prop = dto.saved_refined_property[i].property_id;
                    float value = dto.saved_refined_property[i].value;
                    _attArry[prop - 5] -= value;
                }
            }
        }

        /// <summary>
        /// Joins only the gains into one tip, such as "name+10 ", and skips slots that fell or
        /// stayed the same. It then sets the tip's start, rest and end positions on its fly
        /// controller.
        /// </summary>
        private void ShowResult()
        {
            string tips = string.Empty;
            for (int i = 0; i < 7; i++)
            {
                if (_attArry[i] > 0)
                {
                    tips += _attNames[i] + "+" + _attArry[i] + " ";
                }
            }

            // No gain at all means no tip is created.
            if (tips.Length <= 0)
            {
                return;
            }
            QUIManager.UI_Instance uiInstance = QCommon.CreateAutoTips(tips, 3, (int)TipType.TIP_EQUIPMENT_REFINE, 0f);
            if (uiInstance != null && uiInstance.objRoot != null)
            {
                QCommonTipsAutoFlyController tipController = uiInstance.objRoot.GetComponent<QCommonTipsAutoFlyController>();
                Vector3 showPos = new Vector3(600, -80, 0);
                Vector3 idealPos = new Vector3(0, -80, 0);
                Vector3 hidePos = new Vector3(0, 500, 0);
                tipController.showStartPos = showPos;
                tipController.idealPos = idealPos;
                tipController.hideEndPos = hidePos;
            }
        }

        #endregion
    }
}
