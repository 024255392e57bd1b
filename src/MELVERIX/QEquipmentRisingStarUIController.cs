/*
 * Drives a panel that shows the selected equipped item's star level, its property bonus at the
 * current and next star, and the materials the next star needs, and sends the request to raise it.
 * PreInit takes the shared QEquipmentData singleton and resolves every child node once through
 * InitUI. PostInit then picks the default equipment and calls UpdateStarInfo, which UpdateBagData
 * also reruns. UpdateStarInfo leaves the star count in oldStarCount and the star aligner in
 * AlignStar, and the success handler reads both to place its effect. DisplayMaterial rebuilds the
 * material icons and sets hasEnoughMaterial, which the button click checks before sending the
 * request.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// 装备升星控制器
    /// </summary>
    public class QEquipmentRisingStarUIController : QBaseController
    {
        private Transform EquipmentRight;
        private Transform NoEquipment;
        private Transform RisingInfo;
        private Transform NoRising;

        private UISprite EquipmentIcon;
        private UISprite EquipmentQuality;
        private UILabel EquipmentName;

        private Transform Stars;
        private UILabel OldProp;
        private UILabel NewProp;

        private Transform BtnRisingStar;
        private Transform MaterialIconPrefab;
        private Transform ReachMaxLevelTrans;

        private Transform MaterialTrans;

        private QEquipmentData data;
        /// <summary>
        /// Star count seen at the last refresh; as a zero-based index it points at the next star
        /// slot, so 2 stars gives slot 2, the third star.
        /// </summary>
        private int oldStarCount;

        private QMultiItemAlignCenter AlignStar;
        private Transform[] MaterialIconArray;

        /// <summary>
        /// Starts true and is recomputed only in DisplayMaterial; when stars are at max,
        /// DisplayMaterial is skipped but the button that reads this flag is hidden.
        /// </summary>
        private bool hasEnoughMaterial = true;

        protected override void PreInit()
        {
            data = QEquipmentData.Instance;
            data.EquipmentOperation = 1;

            InitUI();
        }

        protected override void PostInit()
        {
            // The index must be set before UpdateStarInfo, because that method indexes
            // EquippedEquipments with it.
            data.SelectedEquipmentIndex = data.GetDefaultDisplayEquipmentIndex();
            UpdateStarInfo();
        }

        protected override void DoDestroy()
        {
        }

        protected override void DoAwakeUI()
        {
        }

        protected override void RegisterEvent()
        {
            // Registered here with the same handler that UnregisterEvent removes, so the pair must
            // stay in step.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_EQUIPMENT_RISING_STAR_SUCCESS, RisingStarSuccess_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_EQUIPMENT_RISING_STAR_SUCCESS, RisingStarSuccess_Handler);
        }

        private void InitUI()
        {
            Transform trans = transform;
            NoEquipment = trans.Find("RightNoEquipment");
            EquipmentRight = trans.Find("Right");
            NoRising = EquipmentRight.Find("NoRising");
            RisingInfo = EquipmentRight.Find("RisingInfo");

            Transform top = RisingInfo.Find("Top");
            EquipmentIcon = top.Find("Icon").GetComponent<UISprite>();
            EquipmentQuality = EquipmentIcon.transform.Find("Border").GetComponent<UISprite>();
            EquipmentName = EquipmentIcon.transform.Find("Name").GetComponent<UILabel>();

            Stars = RisingInfo.Find("Stars");
            // The aligner is added once here; UpdateStarInfo fetches it again with GetComponent on
            // each refresh.
            Stars.gameObject.AddComponent<QMultiItemAlignCenter>();

            Transform prop = RisingInfo.Find("Prop");
            OldProp = prop.Find("Old").GetComponent<UILabel>();
            NewProp = prop.Find("New").GetComponent<UILabel>();

            BtnRisingStar = RisingInfo.Find("BtnRisingStar");
            UIEventListener.Get(BtnRisingStar.gameObject).onClick = OnClick_BtnRisingStar;

            MaterialTrans = RisingInfo.Find("Material");
            MaterialIconPrefab = RisingInfo.Find("Material/Icon");
            // The template stays hidden; only the clones made in DisplayMaterial are switched on.
            MaterialIconPrefab.gameObject.SetActive(false);

            ReachMaxLevelTrans = RisingInfo.Find("ReachMaxLevel");

            // Both views start hidden; UpdateStarInfo decides which one to show.
            NoRising.gameObject.SetActive(false);
            RisingInfo.gameObject.SetActive(false);

            UILabel txtLabel = MaterialTrans.Find("Title").GetComponent<UILabel>();
            txtLabel.text = QLanguage.GetLangCustom("UI_EquipmentCuiLian_Lb_Mat");

            UILabel txtLabel_2 = NoRising.GetComponent<UILabel>();
            txtLabel_2.text = QLanguage.GetLangCustom("Equip_NoRising");

            UILabel txtLabel_3 = ReachMaxLevelTrans.GetComponent<UILabel>();
            txtLabel_3.text = QLanguage.GetLangCustom("Equip_Tips");

            UILabel txtLabel_4 = BtnRisingStar.Find("Label").GetComponent<UILabel>();
            txtLabel_4.text = QLanguage.GetLangWithSpace("Btn_UpStar", 1);

            UILabel txtLabel_5 = NoEquipment.Find("Label").GetComponent<UILabel>();
            txtLabel_5.text = QLanguage.GetLangCustom("UI_PlayerInfo_Lb_EmptyList");
        }

        public void UpdateBagData()
        {
            // Reruns the whole refresh, so material counts and stars are redrawn from the current
            // bag and player data.
            UpdateStarInfo();
        }

        private void RisingStarSuccess_Handler(object param)
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool(
                "8_starup",
                QFxType.UI,
                transform,
                Vector3.zero,
                Quaternion.identity, true, 1.0f);
            if (null != fxInfo && null != fxInfo.fxObject)
            {
                Transform fxTrans = fxInfo.fxObject.transform;
                QCommon.ChangeParticleRenderQueue(fxTrans, 3090 + 15);
                fxTrans.localScale = Vector3.one * 160;
                // oldStarCount still holds the count from before the new star, so going from 2 to
                // 3 stars puts the effect on ItemList[2].
                fxTrans.position = AlignStar.ItemList[oldStarCount].position;
            }
        }

        private void UpdateStarInfo()
        {
            List<EquipmentDto> equipmentList = data.EquippedEquipments;

            // On an empty or null list the method returns before touching visibility, so the views
            // keep their earlier state.
            if (null == equipmentList || equipmentList.Count <= 0)
            {
                return;
            }

            NoEquipment.gameObject.SetActive(false);
            EquipmentRight.gameObject.SetActive(true);

            EquipmentDto equipment = equipmentList[data.SelectedEquipmentIndex];
            EquipmentCfg equipmentCfg = CfgManager.GetConfigById<EquipmentCfg>(equipment.config_id);
            // The slot list is indexed by type - 1, so types start at 1; the chained assignment
            // also stores the count in oldStarCount.
            int curStarCount = oldStarCount = QYPlayerInfoData.Instance.EquipmentSlotInfoList[equipment.type - 1].star;
            int maxStarCount = equipmentCfg.MaxStar;

            QCommon.SetIconSprite(EquipmentIcon, equipmentCfg.Icon, "atlas_equipment_icon");
            QCommon.SetBorderSprite(EquipmentQuality, equipmentCfg.QualityIcon);
            EquipmentName.text = QLanguage.GetLang(LangConfig.EQUIPMENT_NAME, equipment.config_id);
            // Only the last decimal digit of Quality picks the color, e.g. 23 uses 3.
            EquipmentName.color = QCommon.GetQualityColor(equipmentCfg.Quality % 10);

            // The empty view needs both counts to be zero; a max of 0 with stars already earned
            // still takes the else branch.
            if (maxStarCount == 0 && curStarCount == 0)
            {
                NoRising.gameObject.SetActive(true);
                RisingInfo.gameObject.SetActive(false);
            }
            else
            {
                NoRising.gameObject.SetActive(false);
                RisingInfo.gameObject.SetActive(true);

                // Star configs are keyed as type * 1000 + star, e.g. type 2 at 3 stars reads 2003
                // for now and 2004 for next.
                int key = equipment.type * 1000;
                // At zero stars there is no current config, so the old property shows "?".
                EquipmentRisingStarCfg curEquipmentRisingStarCfg = curStarCount > 0 ? CfgManager.GetConfigById<EquipmentRisingStarCfg>(key + curStarCount) : null;
                EquipmentRisingStarCfg nextEquipmentRisingStarCfg = curStarCount < maxStarCount ? CfgManager.GetConfigById<EquipmentRisingStarCfg>(key + curStarCount + 1) : null;

                if (curEquipmentRisingStarCfg != null)
                {
                    OldProp.text = QLanguage.GetPropertyType(curEquipmentRisingStarCfg.PropertyType) + "  [00ff00]+" + curEquipmentRisingStarCfg.PropertyValue;
                }
                else
                {
                    OldProp.text = "?";
                }

                if (nextEquipmentRisingStarCfg != null)
                {
                    NewProp.text = QLanguage.GetPropertyType(nextEquipmentRisingStarCfg.PropertyType) + "  [00ff00]+" + nextEquipmentRisingStarCfg.PropertyValue;
                }
                else
                {
                    NewProp.text = "?";
                }

                // At or past max, the material row and button give way to the max-level label.
                if (curStarCount >= maxStarCount)
                {
                    MaterialTrans.gameObject.SetActive(false);
                    BtnRisingStar.gameObject.SetActive(false);
                    ReachMaxLevelTrans.gameObject.SetActive(true);
                }
                else
                {
                    MaterialTrans.gameObject.SetActive(true);
                    BtnRisingStar.gameObject.SetActive(true);
                    ReachMaxLevelTrans.gameObject.SetActive(false);

                    // With no next config, DisplayMaterial is not called and the earlier icons
                    // stay.
                    if (nextEquipmentRisingStarCfg != null)
                    {
                        DisplayMaterial(nextEquipmentRisingStarCfg);
                    }
                }

                Stars.gameObject.SetActive(true);

                AlignStar = Stars.GetComponent<QMultiItemAlignCenter>();
                // The slot count is the larger of current and max; with 3 of 5 stars, 5 slots are
                // set, the first 3 to "up_star1" and the other 2 to "up_star0".
                int totalCount = (curStarCount >= maxStarCount ? curStarCount : maxStarCount);
                AlignStar.DoAlignCenter(totalCount);

                for (int i = 0; i < totalCount; i++)
                {
                    // Children named Item_0 up to Item_(totalCount-1) must exist under Stars.
                    UISprite star = Stars.Find("Item_" + i).GetComponent<UISprite>();
                    star.spriteName = "up_star" + (i < curStarCount ? 1 : 0);
                }
            }
        }

        private void DisplayMaterial(EquipmentRisingStarCfg equipmentRisingStarCfg)
        {
            // Clones from the previous call are destroyed before the array is replaced, so icons
            // never pile up.
            if (null != MaterialIconArray)
            {
                for (int i = 0; i < MaterialIconArray.Length; i++)
                {
                    Destroy(MaterialIconArray[i].gameObject);
                    MaterialIconArray[i] = null;
                }
            }

            int count = equipmentRisingStarCfg.NeedMaterialList.Count;
            MaterialIconArray = new Transform[count];

            int iconSize = MaterialIconPrefab.GetComponent<UISprite>().width;
            // Spacing narrows by 5 per material: one material gives 35, four give 20.
            int space = 40 - count * 5;
            // Centers the row on x = 0 using integer division; with 3 icons of width 80 and space
            // 25 the row spans 290, so the start is -(145 - 40) = -105, giving -105, 0 and 105.
            float tempStart = -((count * (iconSize + space) - space) / 2 - iconSize / 2);
            float tempY = MaterialIconPrefab.localPosition.y;
            int satisfiedCount = 0;

            for (int i = 0; i < count; i++)
            {
                QDropParam dropParam = equipmentRisingStarCfg.NeedMaterialList[i];
                QGoodsIconParamStruct qGoodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(dropParam.ConfigId);

                int currentHaveCount = 0;
                switch (qGoodsIconParam.ConfigType)
                {
                    case QConfigType.ATTRIBUTE:
                        {
                            if (dropParam.ConfigId == 3)
                            {
                                // 玩家金币
                                currentHaveCount = QYPlayerInfoData.Instance.Gold;
                            }
                            break;
                        }
                    default:
                        {
                            currentHaveCount = QYBagData.Instance.GetGoodsCountInBag(dropParam.ConfigId);
                        }
                        break;
                }

                // The owned count is capped at the need, so owning 500 of 200 shows 200/200; after
                // this, the check below is true only on exact equality.
                currentHaveCount = Mathf.Min(dropParam.Count, currentHaveCount);

                string strCount = string.Empty;
                string curStr = QCommon.IntToShortString(currentHaveCount);
                string dropStr = QCommon.IntToShortString(dropParam.Count);
                if (currentHaveCount >= dropParam.Count)
                {
                    satisfiedCount++;
                    strCount = curStr + "/" + dropStr;
                }
                else
                {
                    // A shortfall shows the owned part in red with an NGUI color tag, which [-]
                    // closes.
                    strCount = "[ff0000]" + curStr + "[-]/" + dropStr;
                }

                Transform goodsIconTrans = ((GameObject)Instantiate(MaterialIconPrefab.gameObject)).transform;
                goodsIconTrans.gameObject.SetActive(true);
                // The name ends in the config id, which OnClick_Material reads back to open the
                // tips.
                goodsIconTrans.name = "Icon_" + dropParam.ConfigId;
                // Parented beside the template and normalized before the local position is set, so
                // the computed x and the template's y apply in the parent's space.
                goodsIconTrans.parent = MaterialIconPrefab.parent;
                goodsIconTrans.LocalNormalize();
                goodsIconTrans.localPosition = new Vector3(tempStart + (space + iconSize) * i, tempY, 0);

                MaterialIconArray[i] = goodsIconTrans;
                UIEventListener.Get(goodsIconTrans.gameObject).onClick = OnClick_Material;

                UISprite icon = goodsIconTrans.GetComponent<UISprite>();
                UISprite borderIcon = icon.transform.Find("Border").GetComponent<UISprite>();
                UILabel labCount = icon.transform.Find("Count").GetComponent<UILabel>();

                QCommon.SetIconSprite(icon, qGoodsIconParam.IconName, qGoodsIconParam.AtlasName);
                QCommon.SetBorderSprite(borderIcon, qGoodsIconParam.QualityIcon);
                labCount.text = strCount;
            }

            // True only when every material is met; a config with no materials gives 0 >= 0, so
            // true.
            hasEnoughMaterial = satisfiedCount >= MaterialIconArray.Length;
        }

        private void OnClick_Material(GameObject obj)
        {
            // Takes the goods id from the "Icon_" name suffix set in DisplayMaterial.
            int goodsId = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(goodsId);
        }

        private void OnClick_BtnRisingStar(GameObject obj)
        {
            // The equipment is read from the selection at click time, not from the last refresh.
            EquipmentDto equipment = data.EquippedEquipments[data.SelectedEquipmentIndex];

            // This flag reflects the counts from the last DisplayMaterial call, not a fresh bag
            // check.
            if (!hasEnoughMaterial)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Material_Not_Enough"), AutoTipsType.TRADITIONAL);
            }
            else
            {
                // Only the equipment id is sent; the success event later starts
                // RisingStarSuccess_Handler.
                data.RequestEquipmentRisingStar(equipment.id);
            }
        }
    }
}
