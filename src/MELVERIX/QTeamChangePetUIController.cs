/*
 * Shows a window listing the player's pets that can be put into a chosen team slot, and sends the
 * replace request when one is picked. PreInit takes the shared QTeamData instance, creates its
 * internal data and wires up the UI. PostInit then builds the filtered list. Each row's button
 * carries its list index in its name, so the click handler can map back to the pet. DoDestroy
 * releases the internal data that PreInit created.
 */
namespace MELVERIX
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class QTeamChangePetUIController : QBaseController
    {
        private UIGrid Grid;
        private Transform Prefab_PetListItem;
        private QTeamData data;
        /// <summary>
        /// Pets that passed the filter, in display order; a row's button index is a position in
        /// this list.
        /// </summary>
        private List<PetDto> selectPetList = new List<PetDto>();
        private UILabel NoPet;

        protected override void DoDestroy()
        {
            // Pairs with CreateInternalData in PreInit, so the shared data is released when this
            // window goes away.
            this.data.DestroyInternalData();
        }

        private void InitUI()
        {
            Transform transform = base.transform.Find("Root/Panel");
            this.NoPet = transform.Find("NoPet").GetComponent<UILabel>();
            UIEventListener.Get(transform.Find("BtnClose").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnClose);
            this.Grid = transform.Find("List/Grid").GetComponent<UIGrid>();
            // The hidden template row inside the grid; UpdatePetList clones it once per selectable
            // pet.
            this.Prefab_PetListItem = this.Grid.transform.Find("TemplateItem");
            this.Prefab_PetListItem.gameObject.SetActive(false);
            this.NoPet.gameObject.SetActive(false);
            this.Prefab_PetListItem.Find("BtnChange/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_PutIn");
            this.NoPet.text = QLanguage.GetLangCustom("Real_NoPetReplace");
            this.Prefab_PetListItem.Find("CombatEffect").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_CombatEffect");
            this.Prefab_PetListItem.Find("Skillbook").GetComponent<UILabel>().text = QLanguage.GetLangCustom("SkillBook_Name");
        }

        private void OnClick_BtnChange(GameObject obj)
        {
            // Reads back the index that SetItemState wrote into the button name (for example
            // "BtnChange_3" picks selectPetList[3]).
            int intFromStringEnding = QCommon.GetIntFromStringEnding(obj.name);
            PetDto dto = this.selectPetList[intFromStringEnding];
            // The target slot comes from ReplacePetRow/ReplacePetCol already stored on the shared
            // data, and the window closes as soon as the request is issued.
            this.data.internalData.RequestReplaceTeamPet(dto.pet_id, this.data.ReplacePetRow, this.data.ReplacePetCol);
            QUIManager.Instance.RemoveUIByName("UI_TeamChangePet");
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_TeamChangePet");
        }

        protected override void PostInit()
        {
            this.UpdatePetList();
        }

        protected override void PreInit()
        {
            // Must run before PostInit, because UpdatePetList reads data.internalData and clones
            // the template found in InitUI.
            this.data = QTeamData.Instance;
            this.data.CreateInternalData();
            this.InitUI();
        }

        private void SetItemState(Transform item, PetDto dto, int index)
        {
            Transform iconTrans = item.Find("Icon");
            UILabel nameLabel = item.Find("Name").GetComponent<UILabel>();
            UILabel combatEffectLabel = item.Find("CombatEffect/Count").GetComponent<UILabel>();
            UILabel featureLabel = item.Find("Skillbook").GetComponent<UILabel>();
            featureLabel.text = QLanguage.GetLangCustom("Pet_Feature");
            UILabel featureCountLabel = item.Find("Skillbook/Count").GetComponent<UILabel>();
            UISprite sprite = item.Find("Type").GetComponent<UISprite>();
            GameObject btnChangeObj = item.Find("BtnChange").gameObject;
            // The index suffix is what OnClick_BtnChange uses to find this row's pet.
            btnChangeObj.name = "BtnChange_" + index;
            Transform formationTrans = item.Find("Formation");
            PetCfg configById = CfgManager.GetConfigById<PetCfg>(dto.cfg_id, false);
            QCommon.SetCommonPetSprite(iconTrans, configById, true);
            QCommon.SetGoodsName(nameLabel, QCommon.GetPetName(dto), configById.Quality);
            // The combat effect value is cast to int before display, so any fraction is dropped.
            combatEffectLabel.text = ((int) QYPetData.Instance.GetPetCombatEffectById(dto.pet_id)).ToString();
            featureCountLabel.text = QPetData.Instance.GetActiveFeatureNum(dto.features) + "/" + dto.features.Count;
            sprite.spriteName = "ele_icon0" + configById.Type;
            // Marks pets whose formation_slot is zero or more; a negative slot hides the marker.
            formationTrans.gameObject.SetActive(dto.formation_slot >= 0);
            UIEventListener.Get(btnChangeObj).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnChange);
        }

        private void UpdatePetList()
        {
            this.selectPetList.Clear();
            List<PetDto> exceptSlimeAPetList = QYPetData.Instance.ExceptSlimeAPetList;
            if (exceptSlimeAPetList != null)
            {
                for (int i = 0; i < exceptSlimeAPetList.Count; i++)
                {
                    PetDto item = exceptSlimeAPetList[i];
                    bool flag = true;
                    // The team pet that was clicked, the one being replaced, is never offered as
                    // its own replacement.
                    if ((this.data.internalData.ClickedTeamPet != null) && (this.data.internalData.ClickedTeamPet.pet_id == item.pet_id))
                    {
                        flag = false;
                    }
                    else
                    {
                        foreach (TeamPetDto dto in this.data.MyTeamPets.Values)
                        {
                            // The clicked pet is skipped, so a pet in the same group as the pet
                            // being replaced is still allowed.
                            if ((this.data.internalData.ClickedTeamPet != null) && (this.data.internalData.ClickedTeamPet.pet_id == dto.pet_id))
                            {
                                continue;
                            }
                            // Excludes the pet when one of the player's own team pets has the same
                            // cfg_id divided by 1000, for example 12003 and 12005 (both 12).
                            if ((dto.player_id == QYPlayerInfoData.Instance.PlayerId) && ((dto.cfg_id / 0x3e8) == (item.cfg_id / 0x3e8)))
                            {
                                flag = false;
                                break;
                            }
                        }
                    }
                    if (flag)
                    {
                        this.selectPetList.Add(item);
                    }
                }
                // The empty-list label is only updated when the source list exists, so it stays
                // hidden if that list is null.
                this.NoPet.gameObject.SetActive(this.selectPetList.Count <= 0);
            }
            if (this.selectPetList.Count > 0)
            {
                for (int j = 0; j < this.selectPetList.Count; j++)
                {
                    PetDto dto2 = this.selectPetList[j];
                    // Rows are added under the grid without removing earlier ones, so each call
                    // appends a full set of rows.
                    Transform transform = ((GameObject) UnityEngine.Object.Instantiate(this.Prefab_PetListItem.gameObject)).transform;
                    transform.gameObject.SetActive(true);
                    transform.name = "Item_" + j;
                    transform.transform.parent = this.Grid.transform;
                    transform.LocalNormalize();
                    this.SetItemState(transform, dto2, j);
                }
                // Makes the grid lay out the newly parented rows.
                this.Grid.repositionNow = true;
            }
        }
    }
}
