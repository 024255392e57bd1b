/*
 * Lists the player's pets that can replace the one currently set for real-time PVP, and lets the
 * player pick one. PreInit wires the panel and prepares the hidden row template. PostInit filters
 * QYPetData's ExceptSlimeAPetList, leaving out the pet whose id matches QRealPVPData.PetId, then
 * rebuilds the rows. Each row's button carries its list index in its name, and the click handler
 * uses that index to find the pet in petList. It then sends the change request, broadcasts
 * QRealPVPChangePetSuccess and closes the window.
 */
using ProtoBuf;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace MELVERIX
{
    public class QRealPVPChangePetUIController : QBaseController
    {
        /// <summary>
        /// Pets shown, in the same order as the rows; a button's index points into this list.
        /// </summary>
        private List<PetDto> petList = new List<PetDto>();
        private GameObject BtnClose;
        private UIGrid Grid;
        private Transform Prefab_PetListItem;
        private UILabel NoPet;
        private QRealPVPData data;
        /// <summary>
        /// Rows created by the last rebuild, destroyed before the next one; the list is created on
        /// first use.
        /// </summary>
        private List<GameObject> PetItemObjects;

        protected override void PreInit()
        {
            data = QRealPVPData.Instance;
            InitUI();
        }

        protected override void PostInit()
        {
            GetCanBeSelectedPet();
        }
        private void InitUI()
        {
            Transform trans = this.transform.Find("Root/Panel");
            NoPet = trans.Find("NoPet").GetComponent<UILabel>();
            BtnClose = trans.Find("BtnClose").gameObject;
            UIEventListener.Get(BtnClose).onClick = OnClick_BtnClose;
            Grid = trans.Find("List/Grid").GetComponent<UIGrid>();

            // The template lives inside the grid and stays inactive, so only its clones show.
            Prefab_PetListItem = Grid.transform.Find("TemplateItem");
            Prefab_PetListItem.gameObject.SetActive(false);

            NoPet.gameObject.SetActive(false);

            //静态信息固定下来
            Prefab_PetListItem.Find("CombatEffect").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_CombatEffect");
            // Static captions are written on the template before cloning, so every row inherits
            // them.
            Prefab_PetListItem.Find("Skillbook").GetComponent<UILabel>().text = QLanguage.GetLangCustom("SkillBook_Name");
            Prefab_PetListItem.Find("BtnChange/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Real_Replace");
            NoPet.text = QLanguage.GetLangCustom("Real_NoPetReplace");
        }

        // 得到可以被pvp匹配规则选中的宠物列表
        private void GetCanBeSelectedPet()
        {
            petList.Clear();
            // 得到所有非史莱姆A
            for (int i = 0; i < QYPetData.Instance.ExceptSlimeAPetList.Count; i++)
            {
                PetDto dto = QYPetData.Instance.ExceptSlimeAPetList[i];
                if (dto.pet_id != data.PetId)
                {
                    petList.Add(dto);
                }
            }
            // The empty-list label shows only when no pet qualifies.
            NoPet.gameObject.SetActive(petList.Count <= 0 ? true : false);
            AddItemToList(petList);
        }

        private void AddItemToList(List<PetDto> pet_list)
        {
            if (PetItemObjects == null)
            {
                PetItemObjects = new List<GameObject>();
            }

            //暂时先销毁 再重新创建
            for (int i = 0; i < PetItemObjects.Count; i++)
            {
                Destroy(PetItemObjects[i]);
            }
            PetItemObjects.Clear();

            // 创建新Item
            for (int i = 0; i < pet_list.Count; i++)
            {
                PetDto dto = pet_list[i];
                GameObject itemObj;

                itemObj = (GameObject)Instantiate(Prefab_PetListItem.gameObject);
                itemObj.SetActive(true);
                itemObj.name = "Item_" + i;

                itemObj.transform.parent = Grid.transform;
                itemObj.transform.LocalNormalize();
                SetItemState(itemObj.transform, dto, i);
                PetItemObjects.Add(itemObj);
            }

            Grid.repositionNow = true;
        }
        // 设置Item内容
        private void SetItemState(Transform item, PetDto dto, int index)
        {
            Transform icon = item.Find("Icon");
            UILabel name = item.Find("Name").GetComponent<UILabel>();
            UILabel combatEffect = item.Find("CombatEffect/Count").GetComponent<UILabel>();
            UILabel skillBook = item.Find("Skillbook/Count").GetComponent<UILabel>();
            UISprite type = item.Find("Type").GetComponent<UISprite>();
            GameObject close = item.Find("BtnChange").gameObject;
            // The button name ends in the row index, for example BtnChange_2, which
            // OnClick_BtnChange parses to find the pet.
            close.name = "BtnChange_" + index;

            PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(dto.cfg_id);
            QCommon.SetCommonPetSprite(icon, petCfg, true);
            QCommon.SetGoodsName(name, QLanguage.GetLang(LangConfig.PETDESC_NAME, petCfg.PetDescId), petCfg.Quality);
            // Combat power is cut to an integer before display.
            combatEffect.text = ((int)(QYPetData.Instance.GetPetCombatEffectById(dto.pet_id))).ToString();
            // Shows active features out of all features, for example 2/3.
            skillBook.text = QPetData.Instance.GetActiveFeatureNum(dto.features) + "/" + dto.features.Count;
            type.spriteName = "ele_icon0" + petCfg.Type;
            UIEventListener.Get(close).onClick = OnClick_BtnChange;
        }

        #region 按键触发
        private void OnClick_BtnChange(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            PetDto dto = petList[index];

            data.RequestChangeRealPvpPet(dto.pet_id);
            // The success event goes out right after the request, without waiting for a server
            // reply, and carries the chosen pet.
            QEventCenter.Instance.SendEvent(QEventType.QRealPVPChangePetSuccess, dto);
            this.CloseUI();
        }
        private void OnClick_BtnClose(GameObject obj)
        {
            this.CloseUI();
        }
        #endregion

        private void CloseUI()
        {
            QUIManager.Instance.RemoveUIByName("UI_RealPVPChangePet");
        }
    }

}
