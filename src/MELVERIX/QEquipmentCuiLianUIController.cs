/*
 * Runs an equipment upgrade panel. It shows the selected equipped item beside the item its
 * level-up config turns it into, compares their properties, and lists the required materials with
 * bag counts. PreInit caches the shared QEquipmentData and builds the UI references, and PostInit
 * picks the default item and renders. The button handler checks the flags that DisplayMaterial
 * computed, sends the request and clears needUpdate. The success event sets needUpdate again,
 * disables input through the camera and runs three timed effects before opening the result UI.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QEquipmentCuiLianUIController : QBaseController
    {
        /// <summary>
        /// Sizes the four parallel row arrays and bounds DisplayProps; UpdateCuiLianInfo fills at
        /// most five rows, so this must not shrink below that.
        /// </summary>
        private const int PROP_NUM = 5;
        /// <summary>
        /// Number of material slots probed per level-up config in DisplayMaterial; only slots whose
        /// id is nonzero are counted.
        /// </summary>
        private const int MATERIAL_NUM = 5;

        private Transform BtnCuiLian;
        private UICamera cam;

        private UISprite Top_Old_Icon;
        private UILabel Top_Old_Name;
        private UISprite Top_Old_Border;
        private UISprite Top_New_Icon;
        private UILabel Top_New_Name;
        private UISprite Top_New_Border;
        private Transform EffectPos;
        private UILabel PropTitle;
        /// <summary>
        /// Parallel arrays indexed by row. The row transform carries its own UILabel for the name,
        /// and its children Old and New hold the before and after values.
        /// </summary>
        private readonly Transform[] Props = new Transform[PROP_NUM];
        private readonly UILabel[] Prop_Names = new UILabel[PROP_NUM];
        private readonly UILabel[] Prop_Olds  = new UILabel[PROP_NUM];
        private readonly UILabel[] Prop_News  = new UILabel[PROP_NUM];
        private Transform MaterialTransform;
        private Transform MaterialPrefab;
        /// <summary>
        /// Clones of MaterialPrefab, rebuilt on every DisplayMaterial call after the previous
        /// clones are destroyed.
        /// </summary>
        private GameObject[] MaterialIcons;
        private UILabel Desc;
        private Transform NoEquipment;

        private QEquipmentData data;

        /// <summary>
        /// Gates UpdateBagData. It is cleared when a request is sent and set again by
        /// CuiLianSuccess_Handler, so bag refreshes in between leave the panel unchanged.
        /// </summary>
        private bool needUpdate = true;
        /// <summary>
        /// These flags and has_enough_gold start true and are only recomputed in DisplayMaterial;
        /// OnClick_BtnCuiLian reads whatever values the last rebuild left.
        /// </summary>
        private bool has_enough_material = true;
        private bool has_enough_gold = true;

        /// <summary>
        /// Background effect created once in InitUI and toggled in UpdateCuiLianInfo rather than
        /// recreated.
        /// </summary>
        private QFxManager.FxInfo equipmentBgFxInfo;

        #region BaseController

        protected override void PreInit()
        {
            data = QEquipmentData.Instance;

            // The singleton is cached and written before InitUI runs, so later calls read the same
            // shared instance.
            data.EquipmentOperation = 2;

            InitUI();
        }

        protected override void PostInit()
        {

            // Must be set before UpdateBagData, because UpdateCuiLianInfo indexes
            // EquippedEquipments with it; needUpdate is still true here, so the first render
            // happens.
            data.SelectedEquipmentIndex = data.GetDefaultDisplayEquipmentIndex();
            UpdateBagData(null);
        }

        protected override void DoDestroy()
        {
            // Cancels pending CORE_EFFECT_UI timers so the effect chain cannot call back into this
            // controller after it is destroyed.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_EFFECT_UI);
        }

        protected override void RegisterEvent()
        {
            // Paired with UnregisterEvent using the same handler reference, so removal matches
            // registration.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_EQUIPMENT_CUILIAN_SUCCESS, CuiLianSuccess_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_EQUIPMENT_CUILIAN_SUCCESS, CuiLianSuccess_Handler);
        }

        #endregion

        private void InitUI()
        {
            Transform trans = transform;

            Transform Right = trans.Find("Right");

            BtnCuiLian = Right.Find("BtnCuiLian");

            BtnCuiLian.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("UI_EquipmentCuiLian_Btn_CuiLian");

            // This UICamera sits two levels above the panel; SetClickEnable toggles it to block
            // input during the effect chain.
            cam = trans.parent.parent.Find("Camera").GetComponent<UICamera>();

            Transform Top = Right.Find("Top");

            Top_Old_Icon = Top.Find("Old").GetComponent<UISprite>();
            Top_Old_Name = Top_Old_Icon.transform.Find("Name").GetComponent<UILabel>();
            Top_Old_Border = Top_Old_Icon.transform.Find("Border").GetComponent<UISprite>();
            Top_New_Icon = Top.Find("New").GetComponent<UISprite>();
            Top_New_Name = Top_New_Icon.transform.Find("Name").GetComponent<UILabel>();
            Top_New_Border = Top_New_Icon.transform.Find("Border").GetComponent<UISprite>();
            EffectPos = Top.Find("EffectPos");

            PropTitle = Right.Find("Prop/Title").GetComponent<UILabel>();
            PropTitle.text = QLanguage.GetLangCustom("UI_EquipmentCuiLian_Lb_Prop");

            // Row objects are named Prop1 to Prop5, hence the i + 1.
            for (int i = 0; i < PROP_NUM; ++i)
            {
                Props[i] = Right.Find("Prop/Prop" + (i + 1));
                Prop_Names[i] = Props[i].GetComponent<UILabel>();
                Prop_Olds[i] = Props[i].Find("Old").GetComponent<UILabel>();
                Prop_News[i] = Props[i].Find("New").GetComponent<UILabel>();
            }

            MaterialTransform = Right.Find("Material");
            MaterialTransform.Find("Title").GetComponent<UILabel>().text = QLanguage.GetLangCustom("UI_EquipmentCuiLian_Lb_Mat");
            MaterialPrefab = Right.Find("Material/Icon");
            // The prefab itself stays hidden; only its clones are shown.
            MaterialPrefab.gameObject.SetActive(false);

            Desc = Right.Find("Desc").GetComponent<UILabel>();
            Desc.text = QLanguage.GetLangCustom("Equipment_Strength_Limit");
            Desc.gameObject.SetActive(false);

            NoEquipment = Right.Find("NoEquipment");
            NoEquipment.gameObject.SetActive(false);

            // Spawned under transUiFx at the origin, then moved onto the new item icon.
            equipmentBgFxInfo = QFxManager.Instance.CreateFx("8_CW_ronglian_02", 3, transUiFx, Vector3.zero, Quaternion.identity, false, 0);
            if (equipmentBgFxInfo != null && equipmentBgFxInfo.fxObject != null)
            {
                Transform targetFxCanvas = equipmentBgFxInfo.fxObject.transform;
                targetFxCanvas.position = Top_New_Icon.transform.position;
                QCommon.ChangeParticleRenderQueue(targetFxCanvas);
            }

            UIEventListener.Get(BtnCuiLian.gameObject).onClick = OnClick_BtnCuiLian;
        }

        #region Bag

        public void UpdateBagData(object param)
        {
            if (needUpdate)
                UpdateCuiLianInfo();
        }

        private void UpdateCuiLianInfo()
        {
            List<EquipmentDto> equippedEquipments = data.EquippedEquipments;

            // A null or empty list shows NoEquipment and hides the button and background effect.
            if (equippedEquipments != null && equippedEquipments.Count > 0)
            {
                NoEquipment.gameObject.SetActive(false);
                BtnCuiLian.gameObject.SetActive(true);

                // 获取当前要显示的装备
                EquipmentDto equipmentDto = equippedEquipments[data.SelectedEquipmentIndex];
                EquipmentCfg equipmentCfg = CfgManager.GetConfigById<EquipmentCfg>(equipmentDto.config_id);
                if (equipmentCfg == null)
                    return;

                PropTitle.text = QLanguage.GetLangCustom(equipmentCfg.LevelupRepuiredLevel == 0? "UI_EquipmentCuiLian_Lb_NotAllowed" : "UI_EquipmentCuiLian_Lb_Prop");

                // Eligibility needs three things: a positive LevelupRepuiredLevel, an
                // EquipmentLevelUpCfg for the same config_id, and an EquipmentCfg for its
                // ExchangeItemId. The ternaries skip later lookups once a step fails. The
                // background effect follows only the first test.
                bool isEquipmentCuiLianable = equipmentCfg.LevelupRepuiredLevel > 0;

                if (equipmentBgFxInfo != null)
                    equipmentBgFxInfo.fxObject.SetActive(isEquipmentCuiLianable);

                EquipmentLevelUpCfg equipmentLevelUpCfg = isEquipmentCuiLianable ? CfgManager.GetConfigById<EquipmentLevelUpCfg>(equipmentDto.config_id) : null;

                isEquipmentCuiLianable = equipmentLevelUpCfg != null;

                EquipmentCfg newEquipmentCfg = isEquipmentCuiLianable ? CfgManager.GetConfigById<EquipmentCfg>(equipmentLevelUpCfg.ExchangeItemId) : null;

                isEquipmentCuiLianable = newEquipmentCfg != null;

                QCommon.SetIconSprite(Top_Old_Icon, equipmentCfg.Icon, "atlas_equipment_icon");
                QCommon.SetBorderSprite(Top_Old_Border, equipmentCfg.QualityIcon);
                Top_Old_Name.text = QLanguage.GetLang(LangConfig.EQUIPMENT_NAME, equipmentCfg.Id);
                // The color comes from the last decimal digit of QualityIcon, e.g. 23 % 10 gives
                // quality 3.
                Top_Old_Name.color = QCommon.GetQualityColor(equipmentCfg.QualityIcon % 10);

                // With no target config, the new icon and border get 0, the name is cleared and
                // the previous color is kept.
                QCommon.SetIconSprite(Top_New_Icon, isEquipmentCuiLianable ? newEquipmentCfg.Icon : 0, "atlas_equipment_icon");
                QCommon.SetBorderSprite(Top_New_Border, isEquipmentCuiLianable ? newEquipmentCfg.QualityIcon : 0);
                Top_New_Name.text = isEquipmentCuiLianable ? QLanguage.GetLang(LangConfig.EQUIPMENT_NAME, newEquipmentCfg.Id) : string.Empty;
                Top_New_Name.color = isEquipmentCuiLianable ? QCommon.GetQualityColor(newEquipmentCfg.QualityIcon % 10) : Top_New_Name.color;

                // All rows are enabled before filling, and DisplayProps(index) below trims the
                // unused ones.
                DisplayProps(PROP_NUM);

                // Rows are level, max enhance, property 1, optional property 2, then gem
                // description. When PropertyType2 is 0 the gem row moves up to index 3, index
                // reaches 4 and the fifth row is hidden.
                int index = 0;

                Prop_Names[index].text = QLanguage.GetLangCustom("Equipment_Equip_Level");
                Prop_Olds[index].text = "" + equipmentCfg.RequiredLevel;
                // "?" marks each value where no target config exists.
                Prop_News[index].text = isEquipmentCuiLianable ? "" + newEquipmentCfg.RequiredLevel : "?";

                ++index;

                Prop_Names[index].text = QLanguage.GetLangCustom("Equipment_Strength_Limit");
                Prop_Olds[index].text = "" + equipmentCfg.MaxEnhanceLevel;
                Prop_News[index].text = isEquipmentCuiLianable ? "" + newEquipmentCfg.MaxEnhanceLevel : "?";

                ++index;

                Prop_Names[index].text = QLanguage.GetPropertyType(equipmentCfg.PropertyType1) + QLanguage.GetLangCustom("Equipment_Improve");
                Prop_Olds[index].text = "" + equipmentCfg.PropertyValue1;
                Prop_News[index].text = isEquipmentCuiLianable ? "" + newEquipmentCfg.PropertyValue1 : "?";

                ++index;

                if (equipmentCfg.PropertyType2 != 0)
                {
                    Prop_Names[index].text = QLanguage.GetPropertyType(equipmentCfg.PropertyType2) + QLanguage.GetLangCustom("Equipment_Improve");
                    Prop_Olds[index].text = "" + equipmentCfg.PropertyValue2;
                    Prop_News[index].text = "" + (isEquipmentCuiLianable ? "" + newEquipmentCfg.PropertyValue2 : "?");

                    ++index;
                }

                Prop_Names[index].text = QLanguage.GetLangCustom("UI_EquipmentGem_Lb_Title");
                Prop_Olds[index].text = QLanguage.GetLang(LangConfig.EQUIPMENT_GEMDESC, equipmentCfg.Id);
                Prop_News[index].text =  "" + (isEquipmentCuiLianable ? QLanguage.GetLang(LangConfig.EQUIPMENT_GEMDESC, newEquipmentCfg.Id) : "?");

                ++index;

                DisplayProps(index);

                // Ineligible items hide materials and the button and show Desc. Eligible ones
                // rebuild the material list, which recomputes the gold and material flags before
                // the button is shown.
                if (!isEquipmentCuiLianable)
                {
                    MaterialTransform.gameObject.SetActive(false);
                    Desc.gameObject.SetActive(true);
                    BtnCuiLian.gameObject.SetActive(false);
                }
                else
                {
                    MaterialTransform.gameObject.SetActive(true);
                    Desc.gameObject.SetActive(false);
                    DisplayMaterial(equipmentLevelUpCfg);
                    BtnCuiLian.gameObject.SetActive(true);
                }
            }
            else
            {
                NoEquipment.gameObject.SetActive(true);
                BtnCuiLian.gameObject.SetActive(false);

                if(equipmentBgFxInfo != null)
                    equipmentBgFxInfo.fxObject.SetActive(false);
            }
        }

        #endregion

        private void CuiLianSuccess_Handler(object param)
        {
            // Lets the next UpdateBagData call refresh the panel with the upgraded item.
            needUpdate = true;

            // Input stays disabled until PlayEffectFinished turns the camera back on.
            SetClickEnable(false);

            PlayEffect_1();
        }

        private void PlayEffect_1()
        {
            QSoundManager.Instance.PlaySfx(12035);

            // Pooled effect positioned at EffectPos; PlayEffect_2 is then scheduled through a
            // CORE_EFFECT_UI timer event, and each step of the chain schedules the next.
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool("8_cuilianxian_01", 3, transUiFx, Vector3.zero, Quaternion.identity, true, 3f);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform targetFxCanvas = fxInfo.fxObject.transform;
                targetFxCanvas.position = EffectPos.position;
                // The effect is rotated 270 degrees about X after positioning.
                targetFxCanvas.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
                QCommon.ChangeParticleRenderQueue(targetFxCanvas);
            }

            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_EFFECT_UI, PlayEffect_2, null, 1, 1);
        }

        private void PlayEffect_2(object param)
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool("8_cuilianchenggong_01", 3, transUiFx, Vector3.zero, Quaternion.identity, true, 3f);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform targetFxCanvas = fxInfo.fxObject.transform;
                // The second effect is placed on the new item icon.
                targetFxCanvas.position = Top_New_Icon.transform.position;
                QCommon.ChangeParticleRenderQueue(targetFxCanvas);
            }

            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_EFFECT_UI, PlayEffect_3, null, 1, 1);
        }

        private void PlayEffect_3(object param)
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool("8_ui_cuilian", 3, transUiFx, Vector3.zero, Quaternion.identity, true, 3f);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform targetFxCanvas = fxInfo.fxObject.transform;
                targetFxCanvas.position = transform.position;
                QCommon.ChangeParticleRenderQueue(targetFxCanvas);

                // The finish step waits for the particle duration plus 0.2 seconds, so the result
                // UI opens after the effect ends.
                float durationTime = QFxManager.GetParticleDuration(targetFxCanvas) + 0.2f;
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_EFFECT_UI, PlayEffectFinished, null, durationTime, 1);
            }
            else
            {
                // If the effect could not be created, the chain finishes at once; otherwise the
                // camera would stay disabled.
                PlayEffectFinished(null);
            }
        }

        private void PlayEffectFinished(object param)
        {
            SetClickEnable(true);

            // The result UI is created before the result event is sent, so it exists when that
            // event fires.
            QUIManager.Instance.CreateUI("UI_EquipmentCuiLianResult");

            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_EQUIPMENT_CUILIAN_RESULT, null);

            // Task progress is updated once per completed upgrade, after the result UI opens.
            QTaskDataNew.Instance.UpdateCountTaskProgress(TaskType.TASK_EQUIP_EQUIPMENT);
        }

        #region EventHandlers

        /// <summary>
        /// Checks run in order: gold, then materials, then player level. Only the first failing
        /// check shows its prompt, and the request is sent only when all pass.
        /// </summary>
        private void OnClick_BtnCuiLian(GameObject obj)
        {
            // 获得玩家当前的装备配置
            int equipmentId = data.EquippedEquipments[data.SelectedEquipmentIndex].config_id;
            EquipmentCfg equipmentCfg = CfgManager.GetConfigById<EquipmentCfg>(equipmentId);

            // 判断摩尼币是否足够
            if (!has_enough_gold)
            {
                QCommon.CreateBuyGold();
            }

            // 判断催碾神铁是否足够
            else if (!has_enough_material)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Material_Not_Enough"));
            }

            // 判断玩家等级是否满足
            else if (QYPlayerInfoData.Instance.Level < equipmentCfg.LevelupRepuiredLevel)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Equipment_Role_Level").Replace("%1", "" + equipmentCfg.LevelupRepuiredLevel));
            }

            else
            {
                QSoundManager.Instance.PlaySfx(12034);

                // The request carries the item's instance id, not its config id. needUpdate stays
                // false until the success event arrives.
                data.RequestLevelUpEquipment(data.EquippedEquipments[data.SelectedEquipmentIndex].id);
                needUpdate = false;
            }
        }

        #endregion

        #region Display

        /// <summary>
        /// Shows rows with index below count and hides the rest; a count of 0 hides all.
        /// </summary>
        private void DisplayProps(int count)
        {
            for (int i = 0; i < PROP_NUM; ++i)
            {
                Props[i].gameObject.SetActive(i < count);
            }
        }

        private void DisplayMaterial(EquipmentLevelUpCfg equipmentLevelUpCfg)
        {
            // Old clones are destroyed before the array is replaced, so rebuilds do not stack
            // icons.
            if (MaterialIcons != null)
            {
                for (int i = 0; i < MaterialIcons.Length; ++i)
                    UnityEngine.Object.Destroy(MaterialIcons[i]);
            }

            int materialCount = 0;
            // Counts nonzero ids among the first MATERIAL_NUM slots; that count sizes the array
            // and drives the spacing.
            for (int i = 0; i < MATERIAL_NUM; ++i)
            {
                int id = CfgManager.GetEquipmentLevelUpId(equipmentLevelUpCfg, i);
                if (id != 0)
                    ++materialCount;
            }
            
            MaterialIcons = new GameObject[materialCount];

            int green_width = MaterialPrefab.GetComponent<UISprite>().width;
            // Gap and start centre the icons. With width 80 and 3 materials: sep0 = 10,
            // (3*90-10)/2 = 130, 130-40 = 90, so startX = -90 and the icons sit at -90, 0 and 90.
            // With 1 material, startX is 0.
            int sep0 = 25 - materialCount * 5;
            float startX = -((materialCount * (green_width + sep0) - sep0) / 2 - green_width / 2);
            float y = MaterialPrefab.localPosition.y;

            int green_count = 0;
            for (int i = 0; i < MaterialIcons.Length; ++i)
            {
                int id = CfgManager.GetEquipmentLevelUpId(equipmentLevelUpCfg, i);
                MaterialIcons[i] = (GameObject)UnityEngine.Object.Instantiate(MaterialPrefab.gameObject);
                MaterialIcons[i].SetActive(true);
                MaterialIcons[i].name = "Material_" + id;
                MaterialIcons[i].transform.parent = MaterialPrefab.parent;
                MaterialIcons[i].transform.position = Vector3.zero;
                MaterialIcons[i].transform.localScale = Vector3.one;
                MaterialIcons[i].transform.localPosition = new Vector3(startX + (sep0 + green_width) * i, y, 0);

                QGoodsIconParamStruct iconParamStruct = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(id);

                UISprite Icon = MaterialIcons[i].GetComponent<UISprite>();
                UISprite Border = Icon.transform.Find("Border").GetComponent<UISprite>();
                QCommon.SetIconSprite(Icon, iconParamStruct. IconName, iconParamStruct.AtlasName);
                QCommon.SetBorderSprite(Border, iconParamStruct.QualityIcon);

                int count_material = CfgManager.GetEquipmentLevelUpNum(equipmentLevelUpCfg, i);
                int count_bag = QYBagData.Instance.GetGoodsCountInBag(id);
                // The bag count is clamped to the requirement, so 7 held of 5 needed displays as
                // 5/5.
                count_bag = Mathf.Min(count_material, count_bag);

                string count_str = string.Empty;

                // After clamping this only passes when the player has enough; green_count tallies
                // the satisfied slots.
                if (count_bag >= count_material)
                {
                    ++green_count;
                    count_str = QCommon.IntToShortString(count_bag) + "/" + QCommon.IntToShortString(count_material);
                }
                else
                {
                    string temp = QCommon.IntToShortString(count_bag);
                    // An NGUI color tag marks the held amount in red when short.
                    count_str = "[ff0000]" + temp + "[-]/" + QCommon.IntToShortString(count_material);
                }

                // Only the slot whose id is 3 updates has_enough_gold.
                if (id == 3)
                    has_enough_gold = count_bag >= count_material;

                MaterialIcons[i].transform.Find("Count").GetComponent<UILabel>().text = count_str;

                // Each icon opens goods tips; OnClick_Material recovers the id from the
                // "Material_" + id name.
                UIEventListener.Get(MaterialIcons[i]).onClick = OnClick_Material;
            }

            // True only when every shown slot is satisfied; with zero slots it is true.
            has_enough_material = green_count >= MaterialIcons.Length;
        }

        #endregion

        private void OnClick_Material(GameObject obj)
        {
            // Parses the trailing integer of the clone name set in DisplayMaterial.
            int materialId = QCommon.GetIntFromStringEnding(obj.name);

            QUIManager.Instance.CreateCommonGoodsTips(materialId, true);
        }

        private void SetClickEnable(bool enable)
        {
            // Disabling the UICamera stops it from dispatching clicks to the UI it serves.
            cam.enabled = enable;
        }
    }
}
