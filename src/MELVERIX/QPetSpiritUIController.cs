/*
 * Drives the pet spirit equip screen: a right-hand grid of spirit items built from the data
 * layer's PetSpiritList, and a left-hand detail area handed to a QPetSpiritShareUI. PreInit
 * resolves the panel's child objects and creates the share UI, and PostInit builds the list and
 * selects its first entry. Every rebuild goes through UpdateAllInfo, which reloads the list for
 * the current spiritType, recreates the item objects and re-selects the spirit stored in
 * data.SelectedPetSpirit; equip, unequip and decompose events trigger the same rebuild. Selection
 * state lives in the shared QPetData singleton, so item clicks write data.SelectedPetSpirit and
 * the equip and unequip buttons read it back.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    public class QPetSpiritUIController : QBaseController
    {
        private UIPanel m_Panel;
        private Transform BtnHelp;
        private Transform BtnClose;
        private Transform LeftNothing;
        private Transform LeftInfo;
        /// <summary>
        /// Inactive template under the grid; each list entry is a clone of it, and the template
        /// itself is never added to ItemTransformList.
        /// </summary>
        private Transform TemplateItemPrefab;
        private Transform Right;
        /// <summary>
        /// Single highlight frame that HighLightItem moves under the selected item, or back under
        /// the scroll view when nothing is selected.
        /// </summary>
        private Transform RightHighLight;
        private UIScrollView RightScrollView;
        private UIGrid RightGrid;
        private QPetData data;
        private QPetSpiritShareUI shareUI;
        /// <summary>
        /// Set to true by a decompose event with a null payload and never cleared afterwards, so
        /// from then on every decompose refresh selects the first list entry.
        /// </summary>
        private bool showFirst = false;
        private Transform changeSpiritTrans;
        private UILabel spiritTypeName;
        /// <summary>
        /// Item clones in the same order as data.PetSpiritList, so index 0 here is the first
        /// spirit; each is named "Item_" plus the spirit id.
        /// </summary>
        private List<Transform> ItemTransformList = new List<Transform>();
        /// <summary>
        /// Item the highlight is attached to, or null; DoAwakeUI uses it to decide whether the
        /// highlight is shown.
        /// </summary>
        private Transform HighLightParent;
        /// <summary>
        /// Both flags start true and are cleared by the bind confirmation callbacks so that
        /// ExecuteEquipSpirit skips a question already answered; they are set back to true only
        /// when the equip request is sent.
        /// </summary>
        private bool needConfirmChangePetBind = true;
        private bool needConfirmChangeSpiritBind = true;
        /// <summary>
        /// 1 shows main spirits and 2 sub spirits; OnClick_ChangeSpirit flips between them, and the
        /// value is passed to the list query and the equip request.
        /// </summary>
        private int spiritType = 1;

        protected override void PreInit()
        {
            // data must be assigned before InitUI, which reads data.SelectedPet, and the share UI
            // is created after InitUI because it needs the LeftInfo transform found there.
            data = QPetData.Instance;
            InitUI();
            shareUI = new QPetSpiritShareUI(LeftInfo, QPetSpiritShareUI.QShareUIType.SPIRIT_EQUIP, this);
        }

        protected override void PostInit()
        {
            UpdateAllInfo(true);
        }

        protected override void DoDestroy()
        {
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.DECOMPOSE_PET_SPIRIT_SUCCESS, new QEventCenter.Event_Handler(UpdatePetSpiritInfo_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_EQUIP_SPIRIT_SUCCESS, new QEventCenter.Event_Handler(EquipSpiritSuccess_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_UNEQUIP_SPIRIT_SUCCESS, new QEventCenter.Event_Handler(UnequipSpiritSuccess_Handler));
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.DECOMPOSE_PET_SPIRIT_SUCCESS, new QEventCenter.Event_Handler(UpdatePetSpiritInfo_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_EQUIP_SPIRIT_SUCCESS, new QEventCenter.Event_Handler(EquipSpiritSuccess_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_UNEQUIP_SPIRIT_SUCCESS, new QEventCenter.Event_Handler(UnequipSpiritSuccess_Handler));
        }

        private void InitUI()
        {
            Transform tPanel = base.transform.Find("Root/Panel");
            BtnHelp = tPanel.Find("BtnHelp");
            UIEventListener.Get(BtnHelp.gameObject).onClick = OnClickBtnHelp;
            BtnClose = tPanel.Find("BtnClose");
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;

            Transform tLeft = tPanel.Find("Left");
            LeftNothing = tLeft.Find("Nothing");
            LeftInfo = tLeft.Find("Info");

            changeSpiritTrans = LeftInfo.Find("ChangeSpirit");
            Transform leftBtn = changeSpiritTrans.Find("BtnLeft");
            Transform rightBtn = changeSpiritTrans.Find("BtnRight");
            spiritTypeName = changeSpiritTrans.Find("Label").GetComponent<UILabel>();
            spiritType = 1;
            spiritTypeName.text = QLanguage.GetLangCustom("PetSpirit_Main");

            // The main/sub switch starts hidden and is shown below only when the selected pet, its
            // petDto and its pokedex entry all exist and the pokedex star value equals 12;
            // otherwise the screen stays on spiritType 1.
            changeSpiritTrans.gameObject.SetActive(false);

            // Both arrows share one handler, and since there are only two types either arrow
            // simply toggles.
            UIEventListener.Get(leftBtn.gameObject).onClick = OnClick_ChangeSpirit;
            UIEventListener.Get(rightBtn.gameObject).onClick = OnClick_ChangeSpirit;

            Right = tPanel.Find("Right");
            RightScrollView = Right.Find("List").GetComponent<UIScrollView>();
            m_Panel = Right.Find("List").GetComponent<UIPanel>();
            RightHighLight = RightScrollView.transform.Find("HighLight");
            RightHighLight.gameObject.SetActive(false);
            RightGrid = Right.Find("List/Grid").GetComponent<UIGrid>();
            TemplateItemPrefab = RightGrid.transform.Find("TemplateItem");
            TemplateItemPrefab.gameObject.SetActive(false);

            UILabel lbTitle = tPanel.Find("LabelTitle").GetComponent<UILabel>();
            lbTitle.text = QLanguage.GetLangCustom("Pet_Spirit_Equip");
           
            UILabel lbEquippedSpirit = LeftInfo.Find("Top/Equipped/Label").GetComponent<UILabel>();
            lbEquippedSpirit.text = QLanguage.GetLangCustom("Common_Equipped");

            UILabel lbPotential = LeftInfo.Find("Props/Potential/Name").GetComponent<UILabel>();
            lbPotential.text = QLanguage.GetLangCustom("Common_Potencial");

            UILabel lbNothing = LeftNothing.Find("Label").GetComponent<UILabel>();
            lbNothing.text = QLanguage.GetLangCustom("Pet_Spirit_Nothing");

            if (data.SelectedPet != null && data.SelectedPet.petDto != null && data.SelectedPet.petDto.pokedex != null &&
               data.SelectedPet.petDto.pokedex.star == 12)
            {
                changeSpiritTrans.gameObject.SetActive(true);
            }
        }

        protected override void DoAwakeUI()
        {
            m_Panel.SetDirty();
            // The highlight is switched off and then back on only if an item is currently
            // highlighted, so reopening the screen shows it exactly when HighLightParent is set.
            RightHighLight.gameObject.SetActive(false);
            RightHighLight.gameObject.SetActive(HighLightParent != null);
        }

        private void UpdatePetSpiritInfo_Handler(object param)
        {
            // A null payload makes showFirst true, which moves the selection to the first entry;
            // otherwise the previous selection, if still in the list, is restored by
            // UpdateAllInfo.
            PetSpiritDto dto = (PetSpiritDto)param;
            if (dto == null)
            {
                showFirst = true;
            }
            UpdateAllInfo(showFirst);
        }

        private void EquipSpiritSuccess_Handler(object param)
        {
            // Passing false keeps the current selection: UpdateAllInfo finds the item whose id
            // matches data.SelectedPetSpirit and re-clicks it so the detail area is redrawn.
            UpdateAllInfo(false);
        }

        private void UnequipSpiritSuccess_Handler(object param)
        {
            UpdateAllInfo(false);
        }

        private void OnClick_Item(GameObject obj)
        {
            // Recovers the spirit id from the "Item_" name given in SetItemInfo, stores the
            // matching dto as the shared selection, then redraws the share UI; its argument is
            // true only while sub spirits are shown.
            int id = QCommon.GetIntFromStringEnding(obj.name);
            HighLightItem(obj.transform);
            data.SelectedPetSpirit = data.GetPetSpiritDtoById(id);
            shareUI.UpdateSpiritInfo(spiritType == 2);
        }

        public void OnClick_Decompose(GameObject obj)
        {
            QUIManager.Instance.CreateUI("UI_PetSpiritDecompose");
        }

        public void OnClick_BtnUnequip(GameObject obj)
        {
            data.RequestUnequipSpirit(data.SelectedPetSpirit);
        }

        public void OnClick_BtnEquip(GameObject obj)
        {
            // Only the qualification requirement is checked here; bind confirmations follow in
            // ExecuteEquipSpirit. Example: a pet at qualification level 3 with a spirit whose
            // RequireQualityLvl is 4 gets the warning tip and no request.
            PetSpiritCfg cfg = CfgManager.GetConfigById<PetSpiritCfg>(data.SelectedPetSpirit.cfg_id, false);
            if (data.SelectedPet.petDto.qualification_level < cfg.RequireQualityLvl)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Spirit_Equip_Fail_Qualification_Level"), EAutoTipsPrio.IMPORTANT, EAutoTipsColor.WARNING, 0);
            }
            else
            {
                ExecuteEquipSpirit();
            }
        }

        public void OnClick_BtnUpgrade(GameObject obj)
        {
            QUIManager.Instance.CreateUI("UI_PetSpiritUpgrade");
        }

        private void OnClickBtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(140401);
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_PetSpirit");
        }

        private void UpdateAllInfo(bool selectDefault = false)
        {
            // GetPetSpiritList is called with the current type before PetSpiritList is read, and
            // the item objects are rebuilt from that list.
            data.GetPetSpiritList(spiritType);
            UpdatePetSpiritList();
            // With selectDefault the first item is clicked, which sets data.SelectedPetSpirit; the
            // loop below then matches that same item and clicks it again.
            if (selectDefault && data.PetSpiritList.Count > 0)
            {
                OnClick_Item(ItemTransformList[0].gameObject);
            }
            // Re-selects the stored spirit when it is still in the rebuilt list; if it is gone
            // nothing is highlighted, while data.SelectedPetSpirit keeps the old dto.
            for (int i = 0; i < ItemTransformList.Count; i++)
            {
                Transform tItem = ItemTransformList[i];
                int id = QCommon.GetIntFromStringEnding(tItem.name);
                // SelectedPetSpirit may still be null when nothing has been selected yet.
                if (data.SelectedPetSpirit != null && id == data.SelectedPetSpirit.id)
                {
                    OnClick_Item(tItem.gameObject);
                    break;
                }
            }
        }

        private void ClearItemTransList()
        {
            for (int i = 0; i < ItemTransformList.Count; i++)
            {
                // Destroyed Unity objects compare equal to null, so entries already destroyed
                // elsewhere are skipped.
                if (null != ItemTransformList[i])
                {
                    Destroy(ItemTransformList[i].gameObject);
                }
            }
            ItemTransformList.Clear();
        }

        private void UpdatePetSpiritList()
        {
            // The highlight is detached first so it returns under the scroll view instead of being
            // destroyed together with the item it was parented to.
            HighLightItem(null);
            ClearItemTransList();
            int count = data.PetSpiritList.Count;
            // An empty list shows the Nothing panel, hides the detail panel and creates no items.
            LeftNothing.gameObject.SetActive(count <= 0);
            LeftInfo.gameObject.SetActive(count > 0);
            if (count <= 0)
            {
                return;
            }
            for (int i = 0; i < count; i++)
            {
                Transform obj = (GameObject.Instantiate(TemplateItemPrefab.gameObject) as GameObject).transform;
                obj.gameObject.SetActive(true);
                obj.parent = RightGrid.transform;
                obj.LocalNormalize();
                UIEventListener.Get(obj.gameObject).onClick = OnClick_Item;
                ItemTransformList.Add(obj);
                SetItemInfo(obj, i);
            }
            // The grid lays out the new children on its next update rather than immediately.
            RightGrid.repositionNow = true;
            // StartCoroutine fails on an inactive GameObject, so the scroll reset is only started
            // while the screen is active in the hierarchy.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(ResetScrollView(RightScrollView));
            }
        }

        private void SetItemInfo(Transform item, int index)
        {
            PetSpiritDto dto = data.PetSpiritList[index];
            PetSpiritCfg cfg = CfgManager.GetConfigById<PetSpiritCfg>(dto.cfg_id, false);
            // The name carries the spirit id, which OnClick_Item and UpdateAllInfo parse back;
            // e.g. a dto with id 57 becomes "Item_57".
            item.name = "Item_" + dto.id;
            UISprite icon = item.GetComponent<UISprite>();
            UISprite border = item.Find("Border").GetComponent<UISprite>();
            Transform bind = item.Find("Binding");
            Transform equipped = item.Find("Equipped");
            QCommon.SetIconSprite(icon, (int)cfg.Icon, "atlas_guardian_spirit_icon");
            QCommon.SetBorderSprite(border, cfg.QualityIcon);
            bind.gameObject.SetActive(dto.bound);
            equipped.gameObject.SetActive(dto.is_equipped);
        }

        private void HighLightItem(Transform parent)
        {
            HighLightParent = parent;
            RightHighLight.gameObject.SetActive(parent != null);
            // With null the highlight is hidden and parked under the scroll view; otherwise it
            // becomes a child of the item and LocalNormalize places it on it.
            RightHighLight.parent = parent ?? RightScrollView.transform;
            RightHighLight.LocalNormalize();
        }

        private void ExecuteEquipSpirit()
        {
            // Works as a chain of re-entries: an unbound pet is asked about first, then an unbound
            // spirit, each confirmation callback clearing its flag and calling this method again.
            // Example with both unbound: the first call asks about the pet; its callback clears
            // needConfirmChangePetBind and re-enters, which asks about the spirit; that callback
            // clears the second flag and re-enters, reaching the request.
            if (needConfirmChangePetBind && !data.SelectedPet.petDto.bound)
            {
                QCommon.ResetTipsFlag();
                QCommon.ConfirmChangeBind(data.SelectedPet.petDto.cfg_id, data.SelectedPet.petDto, null, Callback_EquipChangePetBind);
            }
            else if (needConfirmChangeSpiritBind && !data.SelectedPetSpirit.bound)
            {
                QCommon.ResetTipsFlag();
                QCommon.ConfirmChangeBind(data.SelectedPetSpirit.cfg_id, data.SelectedPetSpirit, null, Callback_EquipChangeSpiritBind);
            }
            else
            {
                // Both flags are restored before sending so the next equip asks again; if the
                // chain stops before this point, a flag already cleared stays cleared.
                needConfirmChangePetBind = true;
                needConfirmChangeSpiritBind = true;
                data.RequestEquipSpirit(data.SelectedPetSpirit, spiritType);
            }
        }

        private void Callback_EquipChangePetBind()
        {
            needConfirmChangePetBind = false;
            ExecuteEquipSpirit();
        }

        private void Callback_EquipChangeSpiritBind()
        {
            needConfirmChangeSpiritBind = false;
            ExecuteEquipSpirit();
        }

        void OnClick_ChangeSpirit(GameObject obj)
        {
            // Values other than 1 and 2 are left unchanged; in every case the list is rebuilt and
            // the first entry of the resulting list is selected.
            switch (spiritType)
            {
                case 1:
                    spiritType = 2;
                    spiritTypeName.text = QLanguage.GetLangCustom("PetSpirit_Sub");
                    break;
                case 2:
                    spiritType = 1;
                    spiritTypeName.text = QLanguage.GetLangCustom("PetSpirit_Main");
                    break;
                default:
                    break;
            }
            UpdateAllInfo(true);
        }
    }
}
