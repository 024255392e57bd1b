/*
 * Drives the gem-socket panel for one equipped item. It shows the item's icon and three gem slots,
 * each with a name, property lines and a small Unequip/Carve/Compose menu. PreInit caches every
 * widget through InitUI. PostInit then picks the default equipment and fills the slots with
 * UpdateEquippedGem. All handlers read and write the shared QEquipmentData singleton:
 * SelectedEquipmentIndex picks the item, and SlotId carries the chosen empty slot from OnClick_Gem
 * to EquipGemSuccess_Handler. That handler places the socketing effect over that slot.
 * UpdateBagData lets outside code ask for a refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QEquipmentEquipGemUIController : QBaseController
    {
        /// <summary>
        /// Sizes every per-slot array and matches the GemIcon1 to GemIcon3 children looked up in
        /// InitUI, so the prefab must have this many slot children.
        /// </summary>
        private const int GEM_NUM = 3;
        /// <summary>
        /// Second dimension of the property label grids.
        /// </summary>
        private const int GEM_PROP_NUM = 2;

        private UISprite EquipmentIcon;
        private UISprite EquipmentIconQuality;
        private Transform NoEquipment;
        /// <summary>
        /// Every per-slot array is indexed 0 to GEM_NUM-1. That is the same number the click
        /// handlers read back from the end of the renamed objects' names.
        /// </summary>
        private UISprite[] GemIcons = new UISprite[GEM_NUM];
        private UISprite[] GemIconBgs = new UISprite[GEM_NUM];
        private UISprite[] GemBorders = new UISprite[GEM_NUM];
        private UILabel[] GemNames = new UILabel[GEM_NUM];
        private Transform[] GemNews = new Transform[GEM_NUM];
        private UIGrid[] GemBtns = new UIGrid[GEM_NUM];
        private GameObject[] GemBtnUnequip = new GameObject[GEM_NUM];
        private GameObject[] GemBtnCarve = new GameObject[GEM_NUM];
        private GameObject[] GemBtnCompose = new GameObject[GEM_NUM];
        private UILabel[] GemBtnUnequipLab = new UILabel[GEM_NUM];
        private UILabel[] GemBtnCarveLab = new UILabel[GEM_NUM];
        private UILabel[] GemBtnComposeLab = new UILabel[GEM_NUM];
        private Transform[] GemPorps = new Transform[GEM_NUM];
        private Transform[] GemPorps_Additional = new Transform[GEM_NUM];
        private UILabel[,] GemPropValues = new UILabel[GEM_NUM, GEM_PROP_NUM];
        private UILabel[,] GemPropValues_Additional = new UILabel[GEM_NUM, GEM_PROP_NUM];

        /// <summary>
        /// Built in InitUI over the Right/BtnGetGem button and shown by OnClick_BtnGemCompose.
        /// </summary>
        private QCommonGetItemUIController getPetUIController;

        /// <summary>
        /// Shared singleton; the selection index and SlotId kept here connect the separate click
        /// and event handlers.
        /// </summary>
        QEquipmentData data;
        /// <summary>
        /// Holds the current socketing effect so it can be released before a new one is made, or
        /// when the equipment changes.
        /// </summary>
        QFxManager.FxInfo fxInfo;

        protected override void PreInit()
        {
            data = QEquipmentData.Instance;
            data.EquipmentOperation = 3;

            // Must run before PostInit, because UpdateEquippedGem dereferences the widget arrays
            // filled here.
            InitUI();
        }

        protected override void PostInit()
        {
            // The default index is set first because UpdateEquippedGem indexes EquippedEquipments
            // with it.
            data.SelectedEquipmentIndex = data.GetDefaultDisplayEquipmentIndex();
            data.GetGemList();
            UpdateEquippedGem();
        }

        protected override void DoDestroy()
        {

        }

        protected override void RegisterEvent()
        {
            // Paired with UnregisterEvent using the same handler delegate, so the subscription can
            // be removed.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_EQUIPMENT_EQUIP_GEM_SUCCESS, EquipGemSuccess_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_EQUIPMENT_EQUIP_GEM_SUCCESS, EquipGemSuccess_Handler);
        }

        private void InitUI()
        {
            Transform trans = base.transform;
            // Every slot widget is found relative to Right/Circle. A missing child makes Find
            // return null, and the next GetComponent then throws.
            Transform transRight = trans.Find("Right/Circle");
            EquipmentIcon = transRight.Find("EquipmentIcon").GetComponent<UISprite>();
            EquipmentIconQuality = EquipmentIcon.transform.Find("Border").GetComponent<UISprite>();
            for (int i = 0; i < GEM_NUM; i++)
            {
                // Children are numbered from one, so slot 0 uses "GemIcon1" and slot 2 uses
                // "GemIcon3".
                Transform trans1 = transRight.Find("GemIcon" + (i + 1));
                GemIcons[i] = trans1.GetComponent<UISprite>();
                QCommon.SetIconSprite(GemIcons[i], 0, "atlas_gem_icon");
                GemIconBgs[i] = trans1.Find("Bg").GetComponent<UISprite>();
                GemBorders[i] = trans1.Find("Border").GetComponent<UISprite>();

                GemNews[i] = trans1.Find("New");
                // Each slot starts with its marker, name, properties and buttons hidden until
                // UpdateEquippedGem decides what to show.
                GemNews[i].gameObject.SetActive(false);

                GemNames[i] = trans1.Find("Name").GetComponent<UILabel>();
                GemBtns[i] = trans1.Find("Btns").GetComponent<UIGrid>();
                GemBtnUnequip[i] = trans1.Find("Btns/BtnUnequip").gameObject;
                GemBtnCarve[i] = trans1.Find("Btns/BtnCarve").gameObject;
                GemBtnCompose[i] = trans1.Find("Btns/BtnCompose").gameObject;
                GemBtnUnequipLab[i] = GemBtnUnequip[i].transform.Find("Label").GetComponent<UILabel>();
                GemBtnCarveLab[i] = GemBtnCarve[i].transform.Find("Label").GetComponent<UILabel>();
                GemBtnComposeLab[i] = GemBtnCompose[i].transform.Find("Label").GetComponent<UILabel>();
                // The masks are not kept in fields; they only receive the shared click handler
                // wired below.
                Transform transMaskUnequip = GemBtnUnequip[i].transform.Find("Mask");
                Transform transMaskCarve = GemBtnCarve[i].transform.Find("Mask");
                Transform transMaskCompose = GemBtnCompose[i].transform.Find("Mask");

                GemPorps[i] = trans1.Find("Props");
                GemPorps_Additional[i] = trans1.Find("Props_Additional");
                for (int j = 0; j < GEM_PROP_NUM; j++)
                {
                    // Both property indexes of a slot look up the same child names under Props and
                    // Props_Additional.
                    GemPropValues[i, j] = GemPorps[i].Find("Value").GetComponent<UILabel>();
                    GemPropValues_Additional[i, j] = GemPorps_Additional[i].Find("Value_Additional").GetComponent<UILabel>();
                }

                // The handlers recover the slot from the number at the end of these names. For
                // example, a click on "BtnUnequip_1" acts on slot 1, and a mask click reads its
                // parent button's name.
                GemIcons[i].name = "Gem_" + i;
                GemBtnUnequip[i].name = "BtnUnequip_" + i;
                GemBtnCarve[i].name = "BtnCarve_" + i;
                GemBtnCompose[i].name = "BtnCarve_" + i;

                GemNames[i].gameObject.SetActive(false);
                GemPorps[i].gameObject.SetActive(false);
                GemPorps_Additional[i].gameObject.SetActive(false);

                GemBtnUnequip[i].SetActive(false);
                GemBtnCarve[i].SetActive(false);
                GemBtnCompose[i].SetActive(false);

                // All three slots share the same handlers; only the name suffix set above tells
                // the slots apart.
                UIEventListener.Get(GemIcons[i].gameObject).onClick = OnClick_Gem;
                UIEventListener.Get(GemBtnUnequip[i]).onClick = OnClick_GemUnequip;
                UIEventListener.Get(GemBtnCarve[i]).onClick = OnClick_GemCarve;
                UIEventListener.Get(GemBtnCompose[i]).onClick = OnClick_GemCompose;
                UIEventListener.Get(transMaskUnequip.gameObject).onClick = OnClick_GemMask;
                UIEventListener.Get(transMaskCarve.gameObject).onClick = OnClick_GemMask;
                UIEventListener.Get(transMaskCompose.gameObject).onClick = OnClick_GemMask;
            }

            Transform transGetGem = trans.Find("Right/BtnGetGem");
            // Creates the gem get-item helper anchored on the BtnGetGem transform.
            getPetUIController = QUIManager.Instance.CreateCommonGetItemUI(transGetGem, QCommonGetItemUIController.ItemType.Gem);

            NoEquipment = trans.Find("Right/NoEquipment");
            NoEquipment.gameObject.SetActive(false);

            // Clicking the get button opens the helper created above.
            UIEventListener.Get(transGetGem.gameObject).onClick = OnClick_BtnGemCompose;

            // Localized button captions, set once per slot.
            for (int i = 0; i < GemBtnUnequipLab.Length; i++)
            {
                GemBtnUnequipLab[i].text = QLanguage.GetLangCustom("Common_Unequip");
            }

            for (int i = 0; i < GemBtnCarveLab.Length; i++)
            {
                GemBtnCarveLab[i].text = QLanguage.GetLangCustom("Common_Carve");
            }

            for (int i = 0; i < GemBtnComposeLab.Length; i++)
            {
                GemBtnComposeLab[i].text = QLanguage.GetLangCustom("Common_Compose");
            }

            UILabel GemBtnGetLab = transGetGem.Find("Label").GetComponent<UILabel>();
            GemBtnGetLab.text = QLanguage.GetLangCustom("UI_EquipmentGem_Btn_GetGem");
        }

        public void UpdateBagData(object param, bool isChangeEquipment = false)
        {
            // Always refreshes the slots. The effect is released only on an equipment change, so
            // it does not stay over a slot of the newly shown item.
            UpdateEquippedGem();
            if (isChangeEquipment)
            {
                QFxManager.Instance.ReleaseFx(fxInfo);
            }
        }

        private void EquipGemSuccess_Handler(object param)
        {
            QSoundManager.Instance.PlaySfx(11016, 1f, false, true);

            // The previous effect is released first, so at most one socketing effect is held in
            // fxInfo.
            QFxManager.Instance.ReleaseFx(fxInfo);
            fxInfo = QFxManager.Instance.CreateFxWithPool("8_SJ_xiangqian_01", 3, transUiFx, Vector3.zero, Quaternion.identity, true, 4f);
            // Creation can fail or return no object, so positioning is skipped in that case.
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                var fx = fxInfo.fxObject.transform;
                // Placed over the slot stored in data.SlotId by OnClick_Gem. Picking empty slot 1
                // puts the effect over the "GemIcon2" widget.
                fx.position = GemIcons[data.SlotId].transform.position;
                // Sets a fixed render queue on the particles, which decides their draw order
                // against the UI widgets.
                QCommon.ChangeParticleRenderQueue(fx, 3105);
            }
        }

        private void UpdateEquippedGem()
        {
            var list = data.EquippedEquipments;
            if (list != null && list.Count > 0)
            {
                NoEquipment.gameObject.SetActive(false);

                // SelectedEquipmentIndex must be a valid index into the non-empty list checked
                // above.
                EquipmentDto equipmentDto = list[data.SelectedEquipmentIndex];
                EquipmentCfg equipmentCfg = CfgManager.GetConfigById<EquipmentCfg>(equipmentDto.config_id, false);
                QCommon.SetIconSprite(EquipmentIcon, (int)equipmentCfg.Icon, "atlas_equipment_icon");
                QCommon.SetBorderSprite(EquipmentIconQuality, equipmentCfg.QualityIcon, null);

                // Only items with GemLvl above zero show sockets; otherwise every slot is cleared
                // in the else branch.
                if (equipmentCfg.GemLvl > 0)
                {
                    List<int> gemList = equipmentDto.equipped_gem;
                    // A zero entry in equipped_gem marks an empty socket; any other value is a gem
                    // config id.
                    for (int i = 0; i < gemList.Count; i++)
                    {
                        if (gemList[i] != 0)
                        {
                            GemNames[i].gameObject.SetActive(true);
                            GemPorps[i].gameObject.SetActive(true);

                            GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(gemList[i], false);
                            QCommon.SetIconSprite(GemIcons[i], (int)gemCfg.Icon, "atlas_gem_icon");
                            QCommon.SetBorderSprite(GemBorders[i], gemCfg.Quality, null);
                            QCommon.SetGoodsName(GemNames[i], QLanguage.GetLang(LangConfig.GEM_NAME, gemCfg.Id), gemCfg.Quality);
                            // Filled and empty slots use different background sprites ("bg_61"
                            // here, "bg_70" below).
                            GemIconBgs[i].spriteName = "bg_61";

                            // Builds a line such as the property name followed by a green
                            // "+value". [00ff00] and [-] are NGUI color tags that open and close
                            // the color.
                            GemPropValues[i, 0].text = QLanguage.GetPropertyType(gemCfg.MainProperty) + " [00ff00]+" + gemCfg.MainPropertyValue + "[-]";
                            // Carved gems get an extra penetration line; other gems hide it, so a
                            // slot reused by a different gem shows no stale line.
                            if (QYGemData.Instance.CheckIsCarveGem(gemCfg))
                            {
                                GemPorps_Additional[i].gameObject.SetActive(true);
                                GemPropValues_Additional[i, 0].text = QLanguage.GetPropertyType((int)EntityAttribute.ATTR_EX_BASE_INITIATIVE_PENETRATION) + " [00ff00]+" + gemCfg.Penetration + "[-]";
                            }
                            else
                            {
                                GemPorps_Additional[i].gameObject.SetActive(false);
                            }
                            // A filled slot never shows the "New" marker.
                            GemNews[i].gameObject.SetActive(false);
                        }
                        else
                        {
                            GemNames[i].gameObject.SetActive(false);
                            GemPorps[i].gameObject.SetActive(false);
                            GemPorps_Additional[i].gameObject.SetActive(false);

                            // Clears the icon and border so a gem removed since the last refresh
                            // no longer shows.
                            QCommon.SetIconSprite(GemIcons[i], 0, (string)null);
                            QCommon.SetBorderSprite(GemBorders[i], 0, null);
                            GemIconBgs[i].spriteName = "bg_70";
                            GemBtnUnequip[i].SetActive(false);
                            GemBtnCarve[i].SetActive(false);
                            GemBtnCompose[i].SetActive(false);
                            GemNames[i].text = string.Empty;

                            // The check uses the selected equipment slot, not i, so every empty
                            // socket shows the same marker state.
                            bool isCanEquip = QYEquipmentData.Instance.CheckCanEquipGem(data.SelectedEquipmentSlot);
                            GemNews[i].gameObject.SetActive(isCanEquip);
                        }
                    }
                }
                else
                {
                    // Non-socketable items clear all GEM_NUM slots, regardless of how many entries
                    // equipped_gem has.
                    for (int i = 0; i < GEM_NUM; i++)
                    {
                        GemNames[i].gameObject.SetActive(false);
                        GemPorps[i].gameObject.SetActive(false);
                        GemPorps_Additional[i].gameObject.SetActive(false);

                        GemBtnUnequip[i].SetActive(false);
                        GemBtnCarve[i].SetActive(false);
                        GemBtnCompose[i].SetActive(false);

                        QCommon.SetIconSprite(GemIcons[i], 0, (string)null);
                        QCommon.SetBorderSprite(GemBorders[i], 0, null);

                        GemNews[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // Only the NoEquipment notice is shown; the slot widgets keep whatever state they
                // had before.
                NoEquipment.gameObject.SetActive(true);
            }
        }

        //快速卸载装备上的单个宝石
        private void OnClick_GemUnequip(GameObject obj)
        {
            // The slot comes from the button name suffix. The slot's menu is closed before the
            // request is sent.
            int slotId = QCommon.GetIntFromStringEnding(obj.name);
            GemBtnUnequip[slotId].SetActive(false);
            GemBtnCarve[slotId].SetActive(false);
            GemBtnCompose[slotId].SetActive(false);

            // The target equipment is stored on the shared data next to the unequip request, keyed
            // by equipment id and slot.
            data.m_OperateEquipmentDto = data.EquippedEquipments[data.SelectedEquipmentIndex];
            data.RequestUnequipGem(data.EquippedEquipments[data.SelectedEquipmentIndex].id, slotId);
        }

        //单个宝石雕刻操作
        private void OnClick_GemCarve(GameObject obj)
        {
            // Closes the menu first, so it stays closed even when carving is refused below.
            int slotId = QCommon.GetIntFromStringEnding(obj.name);
            GemBtnUnequip[slotId].SetActive(false);
            GemBtnCarve[slotId].SetActive(false);
            GemBtnCompose[slotId].SetActive(false);

            EquipmentDto equipmentDto = data.EquippedEquipments[data.SelectedEquipmentIndex];
            int gemId = equipmentDto.equipped_gem[slotId];
            GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(gemId, false);
            // Gems that cannot be carved get an auto tip and no carve UI.
            if (!QYGemData.Instance.CheckIsCanCarveGem(gemCfg))
            {
                string content = QLanguage.GetLangCustom("CarveGemError");
                QCommon.CreateAutoTips(content, 3, 1, 0f);
                return;
            }

            //进入宝石雕刻界面
            QYGemData.Instance.carve_gem_type = 1;
            // The carve UI reads its target from QYGemData, so these values must be set before
            // CreateUI.
            QYGemData.Instance.carved_gem_cfg = gemCfg;
            QUIManager.Instance.CreateUI("UI_GemCarve");
        }

        //单个宝石快速合成操作
        private void OnClick_GemCompose(GameObject obj)
        {
            // Same flow as carving, but with no eligibility check before opening the quick-compose
            // UI.
            int slotId = QCommon.GetIntFromStringEnding(obj.name);
            GemBtnUnequip[slotId].SetActive(false);
            GemBtnCarve[slotId].SetActive(false);
            GemBtnCompose[slotId].SetActive(false);
            EquipmentDto equipmentDto = data.EquippedEquipments[data.SelectedEquipmentIndex];          
            int gemId = equipmentDto.equipped_gem[slotId];
            GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(gemId, false);
            //进入宝石一键合成界面
            QYGemData.Instance.compose_gem_type = 1;
            // Set before CreateUI, so the compose UI can read the gem to work on.
            QYGemData.Instance.composed_gem_cfg = gemCfg;
            QUIManager.Instance.CreateUI("UI_GemQuickCompose");       
        }

        private void OnClick_GemMask(GameObject obj)
        {
            // A mask is a child of its button, so the slot comes from the parent's name, for
            // example "BtnCarve_2" gives slot 2.
            int slotId = QCommon.GetIntFromStringEnding(obj.transform.parent.name);
            GemBtnUnequip[slotId].SetActive(false);
            GemBtnCarve[slotId].SetActive(false);
            GemBtnCompose[slotId].SetActive(false);
        }

        private void OnClick_Gem(GameObject obj)
        {
            // Guards the indexing below when nothing is equipped.
            if (data.EquippedEquipments.Count == 0)
            {
                return;
            }
            EquipmentDto equipmentDto = data.EquippedEquipments[data.SelectedEquipmentIndex];
            EquipmentCfg equipmentCfg = CfgManager.GetConfigById<EquipmentCfg>(equipmentDto.config_id, false);
            if (equipmentCfg.GemLvl > 0)
            {
                int slotId = QCommon.GetIntFromStringEnding(obj.name);
                // An empty socket stores the slot in data.SlotId and opens the gem list. The
                // success handler later reads SlotId to place the effect.
                if (equipmentDto.equipped_gem[slotId] == 0)
                {
                    data.SlotId = slotId;
                    QUIManager.Instance.CreateUI("UI_EquipmentEquipGemList");
                }
                else
                {
                    EquipmentDto equipmentDto1 = data.EquippedEquipments[data.SelectedEquipmentIndex];
                    int gemId = equipmentDto1.equipped_gem[slotId];
                    GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(gemId, false);

                    // A filled socket shows its menu. Unequip always appears, Carve appears when
                    // carving is open and the gem is not carved yet, and Compose appears when
                    // quick compose is open.
                    GemBtnUnequip[slotId].SetActive(true);
                    GemBtnCarve[slotId].SetActive(QYGemData.Instance.CheckCarveGemIsOpen() && !QYGemData.Instance.CheckIsCarveGem(gemCfg));
                    GemBtnCompose[slotId].SetActive(QYGemData.Instance.CheckQuickComposeGemIsOpen());
                    // Repositions the grid so the visible buttons close the gaps left by hidden
                    // ones.
                    GemBtns[slotId].Reposition();
                }
            }
        }

        private void OnClick_BtnGemCompose(GameObject obj)
        {
            // Opens the gem get-item helper built in InitUI.
            getPetUIController.DisplayUI();
        }
    }
}
