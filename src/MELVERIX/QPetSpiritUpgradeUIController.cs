/*
 * Drives the pet spirit upgrade screen, where the spirit stored in data.SelectedPetSpirit is
 * raised by consuming other pets. PostInit captures that spirit and its config, builds the
 * candidate pet list and hands the spirit to a QPetSpiritShareUI on the left, while a QGridLoop on
 * the right shows the candidates. The grid reuses a fixed number of cells, calling OnItemChange to
 * fill each from spiritUpgradePetList by index, so button names carry that index back to the click
 * handlers. Eating a pet passes a confirm popup and a consume check before the level-up request,
 * and the level-up and list-refresh events rebuild the list and redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    public class QPetSpiritUpgradeUIController : QBaseController
    {
        /// <summary>
        /// Number of cells passed to QGridLoop.Init on the first draw; these cells are reused for
        /// every pet in the list.
        /// </summary>
        private const int CREATE_GRID_LOOP_COUNT = 8;
        private Transform BtnClose;
        private Transform BtnGetPet;
        private Transform BtnHelp;
        private UIToggle BtnLikeSort;
        private Transform Left;
        private QPetInfoTipsUIController m_PetInfoTipsUIController;
        private QGridLoop m_GridLoop;
        /// <summary>
        /// Candidate pets for consumption, filtered and sorted by GetSpiritUpgradePetList; grid
        /// cell indexes and button names index into it.
        /// </summary>
        private List<PetDto> spiritUpgradePetList = new List<PetDto>();
        /// <summary>
        /// True until the grid has been initialised; later redraws only update its data count.
        /// </summary>
        private bool first = true;
        private Transform Prefab_PetListItem;
        private UILabel petCount;
        /// <summary>
        /// Colour of the template's name label, passed as the base colour when pet names are
        /// recoloured by qualification.
        /// </summary>
        private Color DefaultColor;
        /// <summary>
        /// Spirit being upgraded; captured from the selection in PostInit and replaced by the
        /// payload of each non-null level-up event.
        /// </summary>
        private PetSpiritDto petSpiritDto;
        private PetSpiritCfg petSpiritCfg;
        private QPetData data;
        private QCommonGetItemUIController getPetUIController;
        private QPetSpiritShareUI shareUI;
        private bool sortByDescending = false;
        /// <summary>
        /// Index of the pet last chosen for eating, parsed from the eat button's name.
        /// </summary>
        private int eat_index;

        protected override void PreInit()
        {
            // data is assigned before InitUI, and Left must be found by InitUI before the share UI
            // is created on it.
            data = QPetData.Instance;
            InitUI();
            shareUI = new QPetSpiritShareUI(Left, QPetSpiritShareUI.QShareUIType.SPIRIT_UPGRADE);
            getPetUIController = QUIManager.Instance.CreateCommonGetItemUI(BtnGetPet, QCommonGetItemUIController.ItemType.Pet);
        }

        protected override void PostInit()
        {
            // Requires a spirit to be selected in the shared data already; its config is looked up
            // once and reused for sorting and the potential cap.
            petSpiritDto = data.SelectedPetSpirit;
            petSpiritCfg = CfgManager.GetConfigById<PetSpiritCfg>(petSpiritDto.cfg_id);
            GetSpiritUpgradePetList();
            UpdateAllInfo(petSpiritDto);
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_REQUEST_PET_UPGRADE_LIST, new QEventCenter.Event_Handler(UpdatePetUpgradeList_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_LEVELUP_SPIRIT, new QEventCenter.Event_Handler(LevelUpPetSpirit_Handler));
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_REQUEST_PET_UPGRADE_LIST, new QEventCenter.Event_Handler(UpdatePetUpgradeList_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_LEVELUP_SPIRIT, new QEventCenter.Event_Handler(LevelUpPetSpirit_Handler));
        }

        private void InitUI()
        {
            Transform tPanel = base.transform.Find("Root/Panel");
            BtnHelp = tPanel.Find("BtnHelp");
            UIEventListener.Get(BtnHelp.gameObject).onClick = OnClickBtnHelp;
            BtnClose = tPanel.Find("BtnClose");
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;
            Left = tPanel.Find("Left");
            m_PetInfoTipsUIController = QUIManager.Instance.CreatePetInfoTipsUiController(Left.Find("PetInfoTips"));
            m_PetInfoTipsUIController.gameObject.SetActive(false);

            Transform tRight = tPanel.Find("Right");
            BtnLikeSort = tRight.Find("BtnLikeSort").GetComponent<UIToggle>();
            EventDelegate.Add(BtnLikeSort.onChange, OnChange_BtnLikeSort);

            Transform tTop = tRight.Find("Top");
            BtnGetPet = tTop.Find("BtnGetPet");
            UIEventListener.Get(BtnGetPet.gameObject).onClick = OnClick_BtnGetPet;
            m_GridLoop = tRight.Find("List/Grid").GetComponent<QGridLoop>();
            Prefab_PetListItem = m_GridLoop.transform.Find("TemplateItem");
            Prefab_PetListItem.gameObject.SetActive(false);
            // Read from the template before any cell is made, so it is the unmodified colour.
            DefaultColor = Prefab_PetListItem.Find("Name").GetComponent<UILabel>().color;
            petCount = tTop.Find("Count/Label").GetComponent<UILabel>();

            UILabel title = tPanel.Find("LabelTitle").GetComponent<UILabel>();
            title.text = QLanguage.GetLangCustom("Common_PetSpiritUpgrade2");

            UILabel lbPotential = Left.Find("Props/Potential/Name").GetComponent<UILabel>();
            lbPotential.text = QLanguage.GetLangCustom("Common_Potencial");

            UILabel lbDesc = tPanel.Find("Desc").GetComponent<UILabel>();
            lbDesc.text = QLanguage.GetLangCustom("PetSpirit_UpgradeDesc");

            UILabel lbLike = BtnLikeSort.transform.Find("Label").GetComponent<UILabel>();
            lbLike.text = QLanguage.GetLangCustom("Pet_Spirit_Like");

            // These labels are set on the template item, which is handed to the grid loop as its
            // cell prefab.
            UILabel lbName = Prefab_PetListItem.Find("QualificationLevel").GetComponent<UILabel>();
            lbName.text = QLanguage.GetLangCustom("Pet_Growup");

            UILabel lbVariety = Prefab_PetListItem.Find("Variety").GetComponent<UILabel>();
            lbVariety.text = QLanguage.GetLangCustom("Pet_Spirit_Variety");

            UILabel lbEat = Prefab_PetListItem.Find("Eat/Label").GetComponent<UILabel>();
            lbEat.text = QLanguage.GetLangCustom("Pet_SkillBook_Eat");

            UILabel lbLocked = Prefab_PetListItem.Find("Locked").GetComponent<UILabel>();
            lbLocked.text = QLanguage.GetLangCustom("Pet_HasCollected");

            UILabel lbButton = BtnGetPet.Find("Label").GetComponent<UILabel>();
            lbButton.text = QLanguage.GetLangCustom("PetEvolution_GetPet");

            UILabel lbResult = Left.Find("Result/Max").GetComponent<UILabel>();
            lbResult.text = QLanguage.GetLangCustom("Pet_Spirit_Upgrade_Skill_Max");
        }

        private void OnChange_BtnLikeSort()
        {
            // The flag flips on every change notification rather than reading the toggle's value,
            // and the list is sorted in place before the grid redraws.
            sortByDescending = !sortByDescending;
            data.SortPetListBySpiritHobby(spiritUpgradePetList, petSpiritCfg.PreferPetType, sortByDescending);
            UpdateSpiritUpgradePetList();
        }

        private void UpdatePetUpgradeList_Handler(object param)
        {
            // GetSpiritUpgradePetList already sorts, so the list is sorted a second time with the
            // same settings before the grid gets the new count.
            GetSpiritUpgradePetList();
            data.SortPetListBySpiritHobby(spiritUpgradePetList, petSpiritCfg.PreferPetType, sortByDescending);
            UpdateSpiritUpgradePetList();
        }

        private void LevelUpPetSpirit_Handler(object param)
        {
            // A non-null payload replaces the stored spirit so later eats and the potential check
            // use the upgraded values; with null the previous dto is redrawn. The candidate list
            // is rebuilt from the current pet list first.
            PetSpiritDto dto = petSpiritDto;
            if (param != null)
            {
                dto = (PetSpiritDto)param;
                petSpiritDto = dto;
            }
            GetSpiritUpgradePetList();
            UpdateAllInfo(dto);
        }

        private void UpdateAllInfo(PetSpiritDto spiritDto)
        {
            // false is passed as the share UI's first argument, the same argument the equip screen
            // sets true for sub spirits.
            shareUI.UpdateSpiritInfo(false, spiritDto);
            UpdateSpiritUpgradePetList();
        }

        private void GetSpiritUpgradePetList()
        {
            spiritUpgradePetList.Clear();
            List<PetDto> allPetList = QYPetData.Instance.PetList;
            for (int i = 0; i < allPetList.Count; i++)
            {
                PetDto petDto = allPetList[i];
                PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(petDto.cfg_id);
                // Keeps pets whose config Quality is 5, that data.AllowShowInList accepts, and
                // that do not already hold this spirit; a pet with no spirit, or holding a spirit
                // with another id, passes the last test.
                if (petCfg.Quality == 5 && data.AllowShowInList(petDto))
                {
                    if (petDto.pet_spirit == null || petSpiritDto.id != petDto.pet_spirit.id)
                    {
                        spiritUpgradePetList.Add(petDto);
                    }
                }
            }
            data.SortPetListBySpiritHobby(spiritUpgradePetList, petSpiritCfg.PreferPetType, sortByDescending);
        }

        private void UpdateSpiritUpgradePetList()
        {
            // The item delegate is registered before Init, and Init runs once with the count, the
            // cell budget of 8 and the template; later calls only pass the new count.
            if (first)
            {
                m_GridLoop.SetDelegate(OnItemChange);
                m_GridLoop.Init(spiritUpgradePetList.Count, CREATE_GRID_LOOP_COUNT, Prefab_PetListItem);
                first = false;
            }
            else
            {
                m_GridLoop.UpdateDataSource(spiritUpgradePetList.Count);
            }
            petCount.text = spiritUpgradePetList.Count.ToString();
        }

        private void OnItemChange(QGridLoop.CellInfo cellInfo)
        {
            Transform tf = cellInfo.transCell;
            int index = cellInfo.index;

            // Cells whose index is past the end of the list, for example index 5 when the list
            // holds 3 pets, are hidden.
            if( index >= spiritUpgradePetList.Count )
            {
                tf.gameObject.SetActive(false);
                return;
            }
            else
                SetItemState(cellInfo, spiritUpgradePetList[index], index);
        }

        private void SetItemState(QGridLoop.CellInfo cellInfo, PetDto dto, int index)
        {
            // Child lookups are cached on cellInfo.param the first time a cell is filled, so
            // reused cells skip the Find calls.
            if (cellInfo.param == null)
            {
                SetCellParam(cellInfo);
            }
            if (cellInfo.param != null)
            {
                ListCell cell = (ListCell)cellInfo.param;
                Transform parent = cellInfo.transCell;
                // The eat button's name becomes the list index, which OnClick_BtnEat parses back;
                // e.g. the cell showing entry 4 has an eat button named "4".
                cell.eat.name = index.ToString();
                cell.bind.gameObject.SetActive(dto.bound);
                // The icon gets the cell's name, while OnClick_BtnPetInfoTips parses the name of
                // the icon's parent, which is the cell itself; both are the same string, and
                // int.Parse throws if it is not an integer.
                cell.BtnIcon.name= parent.name;
                // Handlers are reassigned on every fill; assigning onClick replaces the previous
                // delegate rather than adding another.
                UIEventListener.Get(cell.BtnIcon.gameObject).onClick = OnClick_BtnPetInfoTips;
                UIEventListener.Get(cell.eat.gameObject).onClick = OnClick_BtnEat;
                PetCfg cfg = CfgManager.GetConfigById<PetCfg>(dto.cfg_id);
                QCommon.SetCommonPetSprite(cell.icon, cfg);
                cell.lblName.text = QLanguage.GetLang(LangConfig.PETDESC_NAME, cfg.PetDescId);
                data.SetPetNameLabelByBasicQualification(cell.lblName, cfg.BasicQualification, DefaultColor);
                cell.qulification.text = data.GetStandardQualificationString(dto);
                cell.variety.text = data.GetPetVarietyString(cfg);
                // The element icon name is built from the config type, e.g. Type 3 gives
                // "ele_icon03".
                cell.type.spriteName = "ele_icon0" + cfg.Type;
                // A locked pet keeps its row, but its eat button is disabled and the Locked label
                // shows.
                bool locked = data.IsPetLocked(dto.protection_status);
                QCommon.SetBtnEnabled(cell.eat, !locked);
                cell.locked.gameObject.SetActive(locked);
            }
        }

        /// <summary>
        /// Cached child references of one grid cell, stored in that cell's CellInfo.param.
        /// </summary>
        private class ListCell
        {
            public Transform icon;
            public UILabel lblName;
            public UILabel qulification;
            public UILabel variety;
            public UISprite type;
            public Transform eat;
            public UISprite bind;
            public Transform locked;
            public Transform BtnIcon;
        }

        private void SetCellParam(QGridLoop.CellInfo cellInfo)
        {
            Transform t = cellInfo.transCell;
            ListCell cell = new ListCell();
            cell.icon = t.Find("Icon");
            cell.lblName = t.Find("Name").GetComponent<UILabel>();
            cell.qulification = t.Find("QualificationLevel/Value").GetComponent<UILabel>();
            cell.variety = t.Find("Variety/Value").GetComponent<UILabel>();
            cell.type = t.Find("Type").GetComponent<UISprite>();
            cell.eat = t.Find("Eat");
            cell.bind = cell.icon.transform.Find("Bind").GetComponent<UISprite>();
            cell.locked = t.Find("Locked");
            // BtnIcon and icon resolve to the same "Icon" child.
            cell.BtnIcon = t.Find("Icon");
            cellInfo.param = cell;
        }

        private void OnClick_BtnEat(GameObject obj)
        {
            m_PetInfoTipsUIController.CloseTipsUi();
            // The chosen pet is kept in the data layer, so the level-up request uses it even if
            // the list is re-sorted or refreshed meanwhile.
            eat_index = int.Parse(obj.name);
            // m_CostPet is set before the checks, so a rejected click still leaves it pointing at
            // the clicked pet.
            data.m_CostPet = spiritUpgradePetList[eat_index];
            if (data.IsPetLocked(data.m_CostPet.protection_status))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Is_Locked"), EAutoTipsPrio.IMPORTANT, EAutoTipsColor.WARNING);
                return;
            }
            // Eating stops once the spirit's potential has reached the config's MaxPotential; e.g.
            // potential 100 with a cap of 100 shows the max tip.
            if (petSpiritDto.potential >= petSpiritCfg.MaxPotential)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Spirit_Upgrade_Max"), EAutoTipsPrio.IMPORTANT, EAutoTipsColor.WARNING);
                return;
            }
            string msg = QLanguage.GetLangCustom("Pet_Spirit_Upgrade_Eat_Confirm");
            // Buttons and callbacks pair by position: index 0 is Cancel with no callback, and
            // index 1 is OK, which continues to Callback_ConfirmEat.
            List<string> btnsInfo = new List<string> {
                QLanguage.GetLangCustom("Common_Cancel"),
                QLanguage.GetLangCustom("Common_OK")
            };
            List<QCommonPopupUIController.Callback> btnsClick = new List<QCommonPopupUIController.Callback> {
                null,
                Callback_ConfirmEat
            };
            QCommon.CreateCommonPopup(msg, btnsInfo, btnsClick, 0);
        }
        
        private void Callback_ConfirmEat()
        {
            // Resets the data layer's tips flag before the consume check; Callback_RequestLevelup
            // is passed to ConfirmConsumePet as its continuation.
            data.ResetTipsFlag();
            data.ConfirmConsumePet(data.m_CostPet, null, Callback_RequestLevelup);
        }

        private void Callback_RequestLevelup()
        {
            // The spirit being upgraded is stored in the data layer alongside m_CostPet, then the
            // request is sent with the cost pet's pet_id and the spirit id.
            data.m_UpgradeSpiritDto = petSpiritDto;
            PetDto uppetdto = data.m_CostPet;
            int pet_id = uppetdto.pet_id;
            data.RequestLevelUpPetSpirit(pet_id, petSpiritDto.id);
        }
        
        private void OnClick_BtnPetInfoTips(GameObject obj)
        {
            // The tips controller is made visible, then filled through EVENT_UPDATE_PET_INFO_TIP
            // with the pet at the parsed index.
            m_PetInfoTipsUIController.gameObject.SetActive(true);
            int index = int.Parse(obj.transform.parent.name);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UPDATE_PET_INFO_TIP, spiritUpgradePetList[index]);
        }

        private void OnClick_BtnGetPet(GameObject obj)
        {
            getPetUIController.DisplayUI();
        }

        private void OnClickBtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(140501);
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_PetSpiritUpgrade");
        }
    }
}
