/*
 * Runs a formation screen that shows a recycled, sortable list of pets from
 * QYPetData.ExceptSlimeAPetList and relays row clicks and icon drags to other screens through
 * QEventCenter. PreInit caches the two data singletons and binds every UI node in InitUI. PostInit
 * then reads the shared sort type in QPetData.m_SortCurrentTypeFormationList, sets the button and
 * arrow sprites to match, and sorts and builds the list. QGridLoop calls OnItemChange to fill each
 * visible cell with the pet at that cell's index. The sort buttons write the chosen order back
 * into the shared sort type, so it carries over to the next time the screen opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using ProtoBuf;

namespace MELVERIX
{
    public class QFormationUIController : QBaseController
    {
        /// <summary>
        /// Passed to m_GridLoop.Init as its second argument, next to the pet count and the
        /// template. It stays at 8 however many pets there are.
        /// </summary>
        private const int CREATE_GRID_LOOP_COUNT = 8;

        private Transform BtnSelectPet;
        private Transform BtnSelectSkill;
        private Transform BtnOK;
        private UILabel LblSelectPet;
        private UILabel LblSelectSkill;
        private UILabel LblTitle;
        private UILabel LblBottom;
        private UILabel labelCount;
        private UIScrollView m_ScrollView;
        private QGridLoop m_GridLoop;
        private Transform prefabPetInfoListItem;
        /// <summary>
        /// The template's Name label colour, read once in InitUI and handed to
        /// SetPetNameLabelByBasicQualification for every row as its fallback colour.
        /// </summary>
        private Color DefaultColor;

        /// <summary>
        /// Tracks which sort button is highlighted. Qualification is only the starting value,
        /// because PostInit's SetCurrentSortType always replaces it with Quality or CombatEffect.
        /// </summary>
        enum SelectSortType
        {
            Qualification = 0,
            Quality = 1,
            CombatEffect = 2,
        }

        private SelectSortType CurrentSelectSortType = SelectSortType.Qualification;
        /// <summary>
        /// Direction flags that SetCurrentSortType fills in from the shared sort type and that a
        /// repeat click on the active button flips.
        /// </summary>
        private bool sortTypeQualityDescending = false;
        private bool sortTypeCombatEffectDescending = true;

        private Transform BtnSortCombatEffect;
        private Transform BtnSortQuality;
        private Transform SortArrowCombatEffect;
        private Transform SortArrowQuality;

        private UISprite SortBtnSpriteCombatEffect;
        private UISprite SortBtnSpriteQuality;
        private UISprite SortArrowSpriteCombatEffect;
        private UISprite SortArrowSpriteQuality;

        private QPetData data;
        private QYPetData qyData;

        /// <summary>
        /// Stays true until the grid has been built with Init. After that, list refreshes go
        /// through UpdateDataSource. If the list is empty at PostInit, Init is put off and this
        /// stays true.
        /// </summary>
        private bool start = true;
        protected override void PreInit()
        {
            data = QPetData.Instance;
            qyData = QYPetData.Instance;
            InitUI();
        }

        /// <summary>
        /// SetCurrentSortType has to run before UpdateSortBtnsStatus, because the arrow rotation
        /// depends on the CurrentSelectSortType it sets. Both rely on the sprites that InitUI has
        /// already found.
        /// </summary>
        protected override void PostInit()
        {
            SetCurrentSortType();
            UpdateSortBtnsStatus();
            InitPetListView();
        }

        protected override void DoDestroy()
        {
            
        }

        protected override void RegisterEvent()
        {
            // Each registration here has a matching unregistration in UnregisterEvent with the
            // same handler.
            QEventCenter.Instance.RegisterEvent(QEventType.EGameEvent_RefreshFormationInfo, OnUpdataFormationInfo);
            QEventCenter.Instance.RegisterEvent(QEventType.EGameEvent_PetReleaseDone, OnPetReleaseDone_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EGameEvent_RefreshFormationInfo, OnUpdataFormationInfo);
            QEventCenter.Instance.UnregisterEvent(QEventType.EGameEvent_PetReleaseDone, OnPetReleaseDone_Handler);
        }

        private void InitUI()
        {
            var panel = transform.Find("Root/Panel");
            BtnOK = panel.Find("BtnClose");
            UIEventListener.Get(BtnOK.gameObject).onClick = OnClick_BtnClose;

            var formationInfo = panel.Find("FormationInfo");

            BtnSelectPet = formationInfo.Find("BtnPet");
            UIEventListener.Get(BtnSelectPet.gameObject).onClick = OnClick_BtnSelectPet;
            LblSelectPet = BtnSelectPet.Find("Label").GetComponent<UILabel>();
            // The pet and skill buttons are enabled only when their function is unlocked.
            QCommon.SetBtnEnabled(BtnSelectPet, QTaskDataNew.IsFunctionUnlock((int)FunctionId.PET));

            BtnSelectSkill = formationInfo.Find("BtnSkill");
            UIEventListener.Get(BtnSelectSkill.gameObject).onClick = OnClick_BtnSelectSkill;
            QCommon.SetBtnEnabled(BtnSelectSkill, QTaskDataNew.IsFunctionUnlock((int)FunctionId.PET_SKILLBOOK));
            LblSelectSkill = BtnSelectSkill.Find("Label").GetComponent<UILabel>();

            LblTitle = panel.Find("LabelTitle").GetComponent<UILabel>();
            LblBottom = formationInfo.Find("LabelBottom").GetComponent<UILabel>();
            labelCount = panel.Find("Right/Count/Label").GetComponent<UILabel>();
            m_ScrollView = panel.Find("Right/List").GetComponent<UIScrollView>();
            m_GridLoop = m_ScrollView.transform.Find("Grid").GetComponent<QGridLoop>();
            prefabPetInfoListItem = panel.Find("Right/TemplateItem");
            // The template is hidden so it never shows as a row itself. Its Name colour is still
            // read on the next line.
            prefabPetInfoListItem.gameObject.SetActive(false);
            DefaultColor = prefabPetInfoListItem.Find("Name").GetComponent<UILabel>().color;

            var btnPetProtect = formationInfo.Find("BtnPetProtect");
            btnPetProtect.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Btn_PetProtect");
            UIEventListener.Get(btnPetProtect.gameObject).onClick = OnClick_BtnPetProtect;
            // The protect button is greyed but its click handler stays attached, so clicking it
            // while locked shows a tip instead.
            QCommon.SetBtnGrey(btnPetProtect, !data.IsPetProtectOpen());

            BtnSortCombatEffect = panel.Find("Right/BtnSortCombatEffect");
            UIEventListener.Get(BtnSortCombatEffect.gameObject).onClick = OnClick_BtnSortCombatEffect;

            BtnSortQuality = panel.Find("Right/BtnSortQuality");
            UIEventListener.Get(BtnSortQuality.gameObject).onClick = OnClick_BtnSortQuality;

            SortArrowCombatEffect = BtnSortCombatEffect.Find("Arrow");
            SortArrowQuality = BtnSortQuality.Find("Arrow");

            SortBtnSpriteCombatEffect = BtnSortCombatEffect.GetComponent<UISprite>();
            SortBtnSpriteQuality = BtnSortQuality.GetComponent<UISprite>();

            SortArrowSpriteCombatEffect = SortArrowCombatEffect.GetComponent<UISprite>();
            SortArrowSpriteQuality = SortArrowQuality.GetComponent<UISprite>();

            LblSelectPet.text = QLanguage.GetLangWithSpace("Common_Pet", 1);
            LblSelectSkill.text = QLanguage.GetLangWithSpace("Formation_SelectSkill", 1);
            LblTitle.text = QLanguage.GetLangWithSpace("Formation_Title", 2);
            LblBottom.text = QLanguage.GetLangCustom("Formation_Comment");
            BtnSortCombatEffect.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_CombatEffect");
            BtnSortQuality.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Quality");

            // SetItemState never writes these two captions, so rows show whatever text the
            // template carries here.
            prefabPetInfoListItem.Find("CombatEffect").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_CombatEffect");
            prefabPetInfoListItem.Find("SkillBook").GetComponent<UILabel>().text = QLanguage.GetLangCustom("SkillBook_Name");
        }

        /// <summary>
        /// Sets alpha back to 1 on every cell, used and free, which undoes the 0.5 dimming from
        /// OnClick_BtnPetIcon. Free cells are included because a dimmed cell may have been
        /// recycled.
        /// </summary>
        private void OnPetReleaseDone_Handler(object param)
        {
            SortedList<int, QGridLoop.CellInfo> usedCellList = m_GridLoop.GetUsedCellList();
            foreach (KeyValuePair<int, QGridLoop.CellInfo> kvp in usedCellList)
            {
                UIWidget widget = kvp.Value.transCell.GetComponent<UIWidget>();
                widget.alpha = 1.0f;
            }

            List<QGridLoop.CellInfo> freeCellList = m_GridLoop.GetFreeCellList();
            for (int i = 0; i < freeCellList.Count; i++)
            {
                UIWidget widget = freeCellList[i].transCell.GetComponent<UIWidget>();
                widget.alpha = 1.0f;
            }
        }

        private void OnUpdataFormationInfo(object param)
        {
            // Only resizes the grid to the current list length. It does not sort again.
            m_GridLoop.UpdateDataSource(qyData.ExceptSlimeAPetList.Count);
        }

        //虚拟化列表初始化
        private void InitPetListView()
        {
            // Sorts the shared list in place with the current shared sort type before the count
            // and grid read it. OnItemChange and the click handlers index this same sorted list.
            data.SortPetList(qyData.ExceptSlimeAPetList, data.m_SortCurrentTypeFormationList);
            var petList = qyData.ExceptSlimeAPetList;
            if (petList != null)
            {
                // For example, 12 pets gives "12/" followed by QPetData.PET_NUM_MAX.
                labelCount.text = petList.Count + "/" + QPetData.PET_NUM_MAX;
                var hasPet = petList.Count > 0;
                // With zero pets the grid is neither built nor updated.
                if (hasPet)
                {
                    if (start)
                    {
                        m_GridLoop.SetDelegate(OnItemChange);
                        m_GridLoop.Init(petList.Count, CREATE_GRID_LOOP_COUNT, prefabPetInfoListItem);
                        start = false;
                    }
                    else
                    {
                        m_GridLoop.UpdateDataSource(petList.Count);
                    }
                }
            }
        }

        /// <summary>
        /// Callback from QGridLoop. cellInfo.index is a position in the sorted list, and any index
        /// at or past its end hides the cell. Handlers are attached again each time a cell is
        /// refilled.
        /// </summary>
        private void OnItemChange(QGridLoop.CellInfo cellInfo)
        {
            var item = cellInfo.transCell.gameObject;
            var listIdx = cellInfo.index;
            var allPetInfo = qyData.ExceptSlimeAPetList;
            if (listIdx >= allPetInfo.Count)
            {
                item.SetActive(false);
                return;
            }

            SetItemState(item.transform, allPetInfo[listIdx]);

            var icon = item.transform.Find("Icon");
            UIEventListener.Get(icon.gameObject).onDrag = OnClick_BtnPetIcon;
            UIEventListener.Get(item).onClick = OnClick_Item;
        }

        private void SetItemState(Transform item, PetDto petDto)
        {
            var icon = item.Find("Icon");
            var lblName = item.Find("Name").GetComponent<UILabel>();
            var lblCombatEffect = item.Find("CombatEffect/Count").GetComponent<UILabel>();
            var lblSkillBook = item.Find("SkillBook/Count").GetComponent<UILabel>();
            var spriteType = item.Find("Type").GetComponent<UISprite>();
            var bindSprite = icon.transform.Find("Bind").GetComponent<UISprite>();
            // Shows the bound marker only for pets whose bound flag is set.
            bindSprite.gameObject.SetActive(petDto.bound);


            // Front pets get the bg_15 background and the Front marker. All others get bg_16 and
            // no marker.
            var isPetFront = data.IsPetFront(petDto);
            var bg = item.Find("Bg").GetComponent<UISprite>();
            bg.spriteName = isPetFront ? "bg_15" : "bg_16";
            var front = item.Find("Front");
            front.gameObject.SetActive(isPetFront);

            var lockTrans = item.Find("Lock");
            lockTrans.gameObject.SetActive(data.IsPetLocked(petDto.protection_status));

            var config = CfgManager.GetConfigById<PetCfg>(petDto.cfg_id);
            QCommon.SetCommonPetSprite(icon, config);
            lblName.text = QCommon.GetPetName(petDto);
            data.SetPetNameLabelByBasicQualification(lblName, config.BasicQualification, DefaultColor);
            // The combat effect is cast to int, which cuts off the fraction: 1234.9 displays as
            // "1234".
            lblCombatEffect.text = ((int)qyData.GetPetCombatEffectById(petDto.pet_id)).ToString();
            // Shows the skill-book count against a fixed 8, so 3 books reads "3/8".
            lblSkillBook.text = petDto.skill_books.Count + "/" + 8;
            // The sprite name is built from the config type, so Type 2 gives "ele_icon02".
            // MakePixelPerfect then resizes the sprite to its native size.
            spriteType.spriteName = "ele_icon0" + config.Type;
            spriteType.MakePixelPerfect();
        }

        /// <summary>
        /// Bound to onDrag, so it runs on every drag update. It reads the index by parsing the
        /// whole name of the icon's parent cell. Only pets with a negative formation_slot raise
        /// PetDrag and dim the cell to 0.5, which PetReleaseDone later restores.
        /// </summary>
        void OnClick_BtnPetIcon(GameObject obj, Vector2 delta)
        {
            if (obj.transform.parent != null)
            {
                var petInfoList = qyData.ExceptSlimeAPetList;
                var index = int.Parse(obj.transform.parent.name);
                var curPetDto = petInfoList[index];
                if(curPetDto.formation_slot < 0)
                {
                    QEventCenter.Instance.SendEvent(QEventType.EGameEvent_PetDrag, curPetDto);
                    var widget = obj.transform.parent.GetComponent<UIWidget>();
                    widget.alpha = 0.5f;
                }
            }
        }
        
        void OnClick_Item(GameObject obj)
        {
            // Unlike the drag handler, this reads the index from the integer at the end of the
            // row's name.
            var selectIndex = QCommon.GetIntFromStringEnding(obj.name);
            if (obj.transform.parent != null)
            {
                var petInfoList = qyData.ExceptSlimeAPetList;
                var curPetDto = petInfoList[selectIndex];
                QEventCenter.Instance.SendEvent(QEventType.EGameEvent_OnSelectFormation, curPetDto);
            }
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            CloseUi();
        }

        void CloseUi()
        {
            // Removes this screen by its registered name, "UI_Formation".
            QUIManager.Instance.RemoveUIByName("UI_Formation");
        }

        private void OnClick_BtnSelectPet(GameObject obj)
        {
            // Closes this screen first, then opens the pet info screen.
            CloseUi();
            QCommon.OpenUiPetInfo();
        }

        private void OnClick_BtnPetProtect(GameObject obj)
        {
            if (data.IsPetProtectOpen())
            {
                // When protection is open, the protect screen receives the front pets' info.
                var petInfoList = QFormationData.Instance.GetFrontPetInfo();
                QPetProtectUIController.OpenPetProtectUi(petInfoList);
            }
            else
            {
                var lang = QLanguage.GetLangCustom("Pet_ProtectOpen");
                // Replaces %1 with the unlock level, so a level of 30 puts 30 into the tip text.
                lang = lang.Replace("%1", qyData.ProtectFunctionOpenLevel.ToString());
                QCommon.CreateAutoTips(lang, 3, AutoTipsType.AUTO_TIPS_COMMON_ERROR_CODE, 0f);
            }
        }

        private void OnClick_BtnSelectSkill(GameObject obj)
        {
            QUIManager.Instance.CreateUI("UI_SkillEquip");
        }

        /// <summary>
        /// Takes two clicks. The first click on an inactive button only moves the highlight; the
        /// list order and the arrows stay as they were. A click while this button is already active
        /// flips the direction, stores it in the shared sort type, re-sorts, and scrolls to the
        /// top.
        /// </summary>
        private void OnClick_BtnSortCombatEffect(GameObject obj)
        {
            if (CurrentSelectSortType == SelectSortType.CombatEffect)
            {
                sortTypeCombatEffectDescending = !sortTypeCombatEffectDescending;
                // Writing the sort into QPetData is what lets SetCurrentSortType and the next
                // opening of the screen pick it up again.
                data.m_SortCurrentTypeFormationList = sortTypeCombatEffectDescending ? QPetData.SortType.SORT_TYPE_COMBAT_EFFECT_DESCENDING : QPetData.SortType.SORT_TYPE_COMBAT_EFFECT_ASCENDING;
                SortPetList();
                UpdateSortBtnsStatus();
                m_GridLoop.SetScrollPosition(0);
            }
            else
            {
                SortBtnSpriteCombatEffect.spriteName = "btn_39";
                SortBtnSpriteQuality.spriteName = "btn_38";
                CurrentSelectSortType = SelectSortType.CombatEffect;
            }
        }

        private void OnClick_BtnSortQuality(GameObject obj)
        {
            // Works the same way as the combat effect button. For example, from the initial state
            // a first click highlights Quality, and a second click flips sortTypeQualityDescending
            // from false to true, which selects QUALITY_DESCENDING.
            if (CurrentSelectSortType == SelectSortType.Quality)
            {
                sortTypeQualityDescending = !sortTypeQualityDescending;
                data.m_SortCurrentTypeFormationList = sortTypeQualityDescending ? QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING : QPetData.SortType.SORT_TYPE_QUALITY_ASCENDING;
                SortPetList();
                UpdateSortBtnsStatus();
                m_GridLoop.SetScrollPosition(0);
            }
            else
            {
                SortBtnSpriteCombatEffect.spriteName = "btn_38";
                SortBtnSpriteQuality.spriteName = "btn_39";
                CurrentSelectSortType = SelectSortType.Quality;
            }
        }

        /// <summary>
        /// Recomputes the active type and arrow sprites from the shared sort type, then sorts the
        /// list again and refreshes the grid.
        /// </summary>
        private void SortPetList()
        {
            SetCurrentSortType();
            InitPetListView();
        }

        /// <summary>
        /// Rotates only the active button's arrow. No rotation means descending, and
        /// Euler(0,180,180) turns the arrow upside down for ascending.
        /// </summary>
        private void UpdateSortBtnsStatus()
        {
            if (CurrentSelectSortType == SelectSortType.Quality)
            {
                SortArrowQuality.localRotation = Quaternion.Euler(data.m_SortCurrentTypeFormationList == QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING ? new Vector3(0, 0, 0) : new Vector3(0, 180f, 180f));
            }
            else
            {
                SortArrowCombatEffect.localRotation = Quaternion.Euler(data.m_SortCurrentTypeFormationList == QPetData.SortType.SORT_TYPE_COMBAT_EFFECT_DESCENDING ? new Vector3(0, 0, 0) : new Vector3(0, 180f, 180f));
            }
        }

        /// <summary>
        /// Only the two quality values choose the Quality branch. Every other value, including one
        /// not tied to combat effect, falls through to CombatEffect, and its descending flag is
        /// true only for exactly COMBAT_EFFECT_DESCENDING. The active button gets btn_39 and
        /// arrow2, and the other gets btn_38 and arrow1.
        /// </summary>
        private void SetCurrentSortType()
        {
            if (data.m_SortCurrentTypeFormationList == QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING
                || data.m_SortCurrentTypeFormationList == QPetData.SortType.SORT_TYPE_QUALITY_ASCENDING)
            {
                SortBtnSpriteCombatEffect.spriteName = "btn_38";
                SortBtnSpriteQuality.spriteName = "btn_39";
                SortArrowSpriteCombatEffect.spriteName = "arrow1";
                SortArrowSpriteQuality.spriteName = "arrow2";
                CurrentSelectSortType = SelectSortType.Quality;
                sortTypeQualityDescending = data.m_SortCurrentTypeFormationList == QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING ? true : false;
            }
            else
            {
                SortBtnSpriteCombatEffect.spriteName = "btn_39";
                SortBtnSpriteQuality.spriteName = "btn_38";
                SortArrowSpriteCombatEffect.spriteName = "arrow2";
                SortArrowSpriteQuality.spriteName = "arrow1";
                CurrentSelectSortType = SelectSortType.CombatEffect;
                sortTypeCombatEffectDescending = data.m_SortCurrentTypeFormationList == QPetData.SortType.SORT_TYPE_COMBAT_EFFECT_DESCENDING ? true : false;
            }
        }
    }
}
