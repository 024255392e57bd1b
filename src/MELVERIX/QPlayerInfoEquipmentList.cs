/*
 * Builds and drives a scrollable list of equipment entries inside this panel. Init caches the
 * child widgets and hides the panel, so it must run before any other call. DisplayEquipmentList
 * reorders the given list, replaces the old entries with clones of the template, fills each
 * through DisplayEquimpmentInfo and selects a default entry. Three lists are filled together and
 * share one index per entry, and each entry's name carries that index so click handling can map it
 * back. selectedID and equipedID are positions in those lists, and the select methods use them to
 * switch highlights and the Btn1 button.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    public class QPlayerInfoEquipmentList : MonoBehaviour
    {
        Transform EquipmentList;
        private UIScrollView _scList;
        private UIGrid _grid;
        private Transform _gridT;
        private Transform _btnEq;
        private UILabel _lbEmpty;
        private GameObject _template;
        /// <summary>
        /// Cloned list entries; _stList and _hlList hold each clone's State and HL children at the
        /// same index.
        /// </summary>
        private List<GameObject> _tempList = new List<GameObject>();
        private List<GameObject> _stList = new List<GameObject>();
        private List<GameObject> _hlList = new List<GameObject>();
        private bool isOpen = false;

        // --新增装备分类变量--
        private int selectedID = -1; // 当前选中列表中的装备对应的序号(0开始)
        private int equipedID = -1; // 当前装备中的装备对应的序号
        //--是否问特殊的（装备替换）
        private bool IsSpecialEquip = false;

        /// <summary>
        /// Writing through this property changes only the stored index; highlights and the button
        /// are not refreshed.
        /// </summary>
        public int SelectedID
        {
            get { return selectedID; }
            set { selectedID = value; }
        }

        public void Init()
        {
            EquipmentList = transform;
            _scList = EquipmentList.Find("List").GetComponent<UIScrollView>();
            _gridT = EquipmentList.Find("List/Grid");
            _grid = _gridT.GetComponent<UIGrid>();

            _template = EquipmentList.Find("Template_Item").gameObject;
            _template.SetActive(false);

            _lbEmpty = EquipmentList.Find("Label_Empty").GetComponent<UILabel>();
            _btnEq = EquipmentList.Find("Btn1");
            isOpen = false;
            gameObject.SetActive(false);
            // Only Init and SetSpecialSelected write this label, so the normal selection path
            // keeps whatever text it last had.
            UILabel lb = _btnEq.Find("Label").GetComponent<UILabel>();
            lb.text = QLanguage.GetLangWithSpace("Common_Equip");
        }

        // --指定装备也需要排序--
        //--按照降序顺序--
        private static System.Comparison<EquipmentDto> jp = ((System.Comparison<EquipmentDto>)((cfg1, cfg2) =>
        {
            // Subtracting second minus first gives descending order, e.g. ids 10 and 30 compare to
            // 20, so 30 sorts before 10.
            return cfg2.config_id - cfg1.config_id;
        }));
        /// <summary>
        /// 按照降序顺序排序 
        /// </summary>
        private void SortEquipmentByConfigIdList(List<EquipmentDto> equipments) 
        {
            equipments.Sort(jp);
        }

        /// <summary>
        /// Displaies the equipment list.
        /// </summary>
        /// <param name="equipments">List of <c>EquipmentDto</c>.</param>
        public void DisplayEquipmentList(List<EquipmentDto> equipments)
        {
            if (equipments == null)
            {
                return;
            }

           // Sorting and the moves below reorder the caller's list in place.
           SortEquipmentByConfigIdList(equipments);

            // Removing the equipped item and inserting it at 0 shifts the earlier items up by one,
            // so the loop's next index still points at an unvisited item. For example, [A,
            // B(equipped), C] becomes [B, A, C]. If several items are equipped, the last one found
            // ends up first.
            for (int i=0; i<equipments.Count; i++)
            {
                if (equipments[i].equipped)
                {
                    EquipmentDto equip = equipments[i];
                    equipments.Remove(equip);
                    equipments.Insert(0, equip);
                }
            }

            IsSpecialEquip = false;

            // Destroies items from the previous list.
            for (int i=0; i<_tempList.Count; i++)
            {
                Destroy(_tempList[i]);
            }
            _tempList.Clear();
            _stList.Clear();
            _hlList.Clear();

            // 选中装备ID和装备的id都要参数刷新
            selectedID = -1;
            equipedID = -1;

            if (equipments.Count > 0)
            {
                _lbEmpty.gameObject.SetActive(false);
                for (int i = 0; i < equipments.Count; i++)
                {
                    GameObject go = (GameObject)GameObject.Instantiate(_template);
                    Transform t = go.transform;
                    t.parent = _gridT;
                    t.LocalNormalize();
                    DisplayEquimpmentInfo(t, equipments[i]);
                    // OnClick_Item reads the index back from the end of this name, so it must
                    // match the position in the three lists.
                    go.name = "Item_" + i;
                    GameObject state = t.Find("BaseInfo/State").gameObject;
                    GameObject highlight = t.Find("HL").gameObject;
                    _stList.Add(state);
                    _hlList.Add(highlight);
                    if (equipments[i].equipped)
                    {
                        // Equipped items now sit at the front, so the default selection is the
                        // entry after the equipped one. With the equipped item at 0 and more items
                        // after it, selectedID is 1 and equipedID is 0.
                        if (i < equipments.Count - 1)
                        {
                            selectedID = i+1; // 顺延到下一个训列表中的装备
                        }
                        equipedID = i;
                        state.SetActive(true);
                    }
                    else
                    {
                        state.SetActive(false);
                    }
                    _tempList.Add(go);
                    UIEventListener.Get(go).onClick = OnClick_Item;
                    go.SetActive(true);
                }
                _grid.repositionNow = true;
                _scList.ResetPosition();

                // This happens when nothing is equipped or the only entry is equipped. In the
                // second case SetSelecteded then hides the button, because selection equals
                // equipped.
                if (selectedID == -1)
                {
                    selectedID = 0; //装备list已经按照顺序排布
                }
                SetSelecteded(selectedID);

            }
            else
            {
                _lbEmpty.text = QLanguage.GetLangCustom("UI_PlayerInfo_Lb_EmptyList");
                _lbEmpty.gameObject.SetActive(true);
               // Btn1 is shown again only when SetSelecteded or SetSpecialSelected runs.
               _btnEq.gameObject.SetActive(false);
            }
        }
        private void DisplayEquimpmentInfo(Transform t, EquipmentDto equipment) 
        {
            Transform BaseInfo = t.Find("BaseInfo");
            UISprite Icon = BaseInfo.Find("Icon/Icon").GetComponent<UISprite>();
            UILabel Name = BaseInfo.Find("Name").GetComponent<UILabel>();
            UILabel Type = BaseInfo.Find("Type").GetComponent<UILabel>();
            UILabel Level = BaseInfo.Find("Level").GetComponent<UILabel>();
            UILabel StrengthName = BaseInfo.Find("StrengthName").GetComponent<UILabel>();
            UILabel StrengthValue = BaseInfo.Find("StrengthValue").GetComponent<UILabel>();
            UILabel Prop1Name = BaseInfo.Find("Prop1Name").GetComponent<UILabel>();
            UILabel Prop1Value = BaseInfo.Find("Prop1Value").GetComponent<UILabel>();
            UILabel Prop2Name = BaseInfo.Find("Prop2Name").GetComponent<UILabel>();
            UILabel Prop2Value = BaseInfo.Find("Prop2Value").GetComponent<UILabel>();

            EquipmentCfg equipmentConfig = CfgManager.GetConfigById<EquipmentCfg>(equipment.config_id);
            UISprite border = Icon.transform.parent.Find("Border").GetComponent<UISprite>();

            QCommon.SetIconSprite(Icon, (int)equipmentConfig.Icon, "atlas_equipment_icon");
            QCommon.SetBorderSprite(border, equipmentConfig.QualityIcon);
            // The last decimal digit of QualityIcon is passed on, e.g. 23 gives 3.
            QCommon.SetGoodsName(Name, QLanguage.GetLang(LangConfig.EQUIPMENT_NAME,equipmentConfig.Id), equipmentConfig.QualityIcon % 10);
            Type.text = QBagData.Instance.GetTypeAndBelongTo(
                QLanguage.GetEquipmentType(equipmentConfig.EquipType), 
                QLanguage.GetEquipmentBelongTo(equipmentConfig.Para3));

            Level.text = "[ff8238]" + QLanguage.GetLangCustom("Common_NeedLevel") + " " 
                        + QCommon.GetColoredRequiredLevel(equipmentConfig.RequiredLevel);

            // The enhance level comes from the player's slot, not the item; type is 1-based, so
            // type 1 reads slot 0.
            EquipmentSlotInfoDto equipmentSlot = QYPlayerInfoData.Instance.EquipmentSlotInfoList[equipment.type - 1];
            int level = equipmentSlot.enhance_level;
            StrengthName.text = QLanguage.GetLangCustom("Common_Strength");
            StrengthValue.text = "" + level + "/" + equipmentConfig.MaxEnhanceLevel;

            EquipmentEnhancePropertyCfg equipmentEnhanceProperty = null;
            // Each equipment type owns two consecutive enhance columns: type 1 uses 1 and 2, type
            // 2 uses 3 and 4.
            int index = equipmentConfig.EquipType * 2 - 1;
            int propVlue1 = 0;
            int propVlue2 = 0;
            // At level 0 no enhance config is looked up and both bonuses stay 0, which hides the
            // "+n" suffix below.
            if (level > 0)
            {
                equipmentEnhanceProperty = CfgManager.GetConfigById<EquipmentEnhancePropertyCfg>(level);
                propVlue1 = CfgManager.GetEquipmentEnhancePropertyValue(equipmentEnhanceProperty, index);
                propVlue2 = CfgManager.GetEquipmentEnhancePropertyValue(equipmentEnhanceProperty, index + 1);
            }

            // A property type of 0 hides both labels. Otherwise the value shows the base value in
            // one colour and the bonus in another, e.g. base 50 with bonus 12 gives "[fff8aa]50
            // [6efe00]+12[-]".
            bool display = equipmentConfig.PropertyType1 != 0;
            Prop1Name.gameObject.SetActive(display);
            Prop1Value.gameObject.SetActive(display);
            Prop1Name.text = display ? QLanguage.GetPropertyType(equipmentConfig.PropertyType1) : string.Empty;
            Prop1Value.text = display ? "[fff8aa]"+ equipmentConfig.PropertyValue1+ " [6efe00]"+ (propVlue1 == 0 ? string.Empty : "+" + propVlue1) 
+ "[-]" : string.Empty;

            display = equipmentConfig.PropertyType2 != 0;
            Prop2Name.gameObject.SetActive(display);
            Prop2Value.gameObject.SetActive(display);
            Prop2Name.text = display ? QLanguage.GetPropertyType(equipmentConfig.PropertyType2) : string.Empty;
            Prop2Value.text = display ? "[fff8aa]"+ equipmentConfig.PropertyValue2 + " [6efe00]"+ (propVlue2 == 0 ? string.Empty : "+" + propVlue2) 
+ "[-]" : string.Empty;
        }

        //---已经是装备序号了
        void OnClick_Item(GameObject g)
        {
            // The number at the end of the entry's name is its position, as set when the entry was
            // created.
            int id = QCommon.GetIntFromStringEnding(g.name);
            if(IsSpecialEquip)
            {
                SetSpecialSelected(id);
            }
            else
            {
                SetSelecteded(id);
            }
        }

        /// <summary>
        /// Sets the equiped.
        /// </summary>
        /// <param name="id">Identifier.</param>
        public void SetEquiped(int id)
        {
            // A negative id is ignored. The State marker is then shown only on the currently
            // selected entry and hidden on all others.
            if (id > -1)
            {
                equipedID = id;
                for (int i = 0; i < _stList.Count; i++)
                {
                    _stList[i].SetActive(i == selectedID);
                }
            }
        }

        private void SetSelecteded(int id)
        {
            if (id > -1)
            {
                selectedID = id;
                // The loop bound is _stList.Count while _hlList is indexed; both are filled
                // together, so their lengths match.
                for (int i = 0; i < _stList.Count; i++)
                {
                    _hlList[i].SetActive(i == selectedID);
                }
                // The equip button is shown only when the selected entry is not the equipped one.
                _btnEq.gameObject.SetActive(equipedID != selectedID);
            }
        }

        // set specified equip
        private void SetSpecialSelected(int id)
        {
            if (id > -1)
            {
                selectedID = id;
                for (int i = 0; i < _stList.Count; i++)
                {
                    _hlList[i].SetActive(i == selectedID);
                }
                // Unlike SetSelecteded, the button is always shown here, and its label switches to
                // unequip when the selected entry is the equipped one.
                _btnEq.gameObject.SetActive(true);
                // --由“替换”按键切换为“装备” 按键--
                var Lab = _btnEq.Find("Label").GetComponent<UILabel>();               
                if(equipedID==selectedID)
                {
			         Lab.text = QLanguage.GetLangCustom("Common_Unequip");
                }
                else
                {
                    Lab.text = QLanguage.GetLangCustom("Common_Equip");
                }
            }
        }

        public Transform GetIcon(int id)
        {
            // Out-of-range ids, including the -1 "none" value, return null instead of throwing.
            if (id > -1 && id < _tempList.Count)
                return _tempList[id].transform.Find("BaseInfo/Icon");
            return null;
        }

        /// <summary>
        /// Shows the panel.
        /// </summary>
        public void ShowPanel()
        {
            // The isOpen flag makes repeated calls no-ops; Init starts it false with the panel
            // inactive.
            if (!isOpen)
            {
                isOpen = true;
                gameObject.SetActive(true);
            }          
        }

        /// <summary>
        /// Hides the panel.
        /// </summary>
        public void HidePanel()
        {
            if (isOpen)
            {
                isOpen = false;
                gameObject.SetActive(false);
            }           
        }
    }
}
