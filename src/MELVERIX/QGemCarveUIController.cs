/*
 * Runs a gem carving (打磨) panel: it shows the gem being carved, the gem it becomes, and how many
 * of a fixed material the bag holds against how many the carve needs. PreInit caches the widgets
 * and PostInit fills them, so widget lookup always happens before the first refresh reads those
 * fields. Pressing the carve button checks the cached material counts, then sends a carve request
 * to the server. The reply shows a tip, plays an effect and sound, and closes the panel after a
 * short delay. A player-data change event queues a delayed refresh.
 */
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    class QGemCarveUIController : QBaseController
    {
        UISprite GemIcon;
        UISprite GemBorder;
        UILabel lbl_GemName;

        Transform CarveMaterialItem;
        UILabel lbl_CarveMaterialName;
        UILabel lbl_CarveMaterialNum;
        /// <summary>
        /// Filled by UpdateUI, and read again when the material icon is clicked so the tooltip
        /// shows the same item.
        /// </summary>
        int carve_material_id;
        /// <summary>
        /// The bag count and the required count are cached here so OnClick_BtnCarve can check them
        /// without reading the bag again. They are only as current as the last UpdateUI.
        /// </summary>
        int carve_material_num;
        int carve_material_total_num;

        UISprite CarveGemIcon;
        UISprite CarveGemBorder;
        UILabel lbl_CarveGemName;
        UILabel lbl_CarveGemPropMain;
        UILabel lbl_CarveGemPropAdditional;

        /// <summary>
        /// Parent transform for the success or failure particle effect created in
        /// CarveGemResponse_Handler.
        /// </summary>
        Transform fx;

        protected override void PreInit()
        {
            InitUI();
        }

        protected override void PostInit()
        {
            UpdateUI();
        }

        void InitUI()
        {
            // Each Find path below must exist in the prefab. A missing child makes the following
            // Find or GetComponent call fail, and the panel is left half set up.
            Transform ContentTransform = transform.Find("Root/Panel");
            var LbTitle = ContentTransform.Find("Title").GetComponent<UILabel>();
            LbTitle.text = QLanguage.GetLangCustom("Carve_Gem_Title");
            Transform BtnClose = ContentTransform.Find("BtnClose");
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;

            // 要打磨的宝石
            Transform temp = ContentTransform.Find("Gem");
            GemIcon = temp.Find("Icon").GetComponent<UISprite>();
            GemBorder = temp.Find("Icon/Border").GetComponent<UISprite>();
            lbl_GemName = temp.Find("Name").GetComponent<UILabel>();
            // 打磨后的宝石
            temp = ContentTransform.Find("CarveGem");
            CarveGemIcon = temp.Find("Icon").GetComponent<UISprite>();
            CarveGemBorder = temp.Find("Icon/Border").GetComponent<UISprite>();
            lbl_CarveGemName = temp.Find("Name").GetComponent<UILabel>();
            lbl_CarveGemPropMain = temp.Find("PropMain").GetComponent<UILabel>();
            lbl_CarveGemPropAdditional = temp.Find("PropAdditional").GetComponent<UILabel>();
            // 打磨材料
            temp = ContentTransform.Find("CarveMaterial");
            CarveMaterialItem = temp.Find("Item");
            lbl_CarveMaterialName = temp.Find("Name").GetComponent<UILabel>();
            lbl_CarveMaterialNum = temp.Find("Num").GetComponent<UILabel>();
            // 按鈕
            Transform BtnCarve = ContentTransform.Find("BtnCarve");
            UIEventListener.Get(BtnCarve.gameObject).onClick = OnClick_BtnCarve;
            fx = ContentTransform.Find("Fx");
            var lbl_BtnCarve = BtnCarve.Find("Label").GetComponent<UILabel>();
            lbl_BtnCarve.text = QLanguage.GetLangCustom("Common_Carve");
        }

        protected override void RegisterEvent()
        {
            // Every registration here has a matching unregistration in UnregisterEvent with the
            // same handler delegate.
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CARVE_GEM, CarveGemResponse_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, UpdatePlayerInfoData_Handler);
        }


        protected override void UnregisterEvent()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CARVE_GEM, CarveGemResponse_Handler, null);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, UpdatePlayerInfoData_Handler);
        }

        void UpdatePlayerInfoData_Handler(object param)
        {
            // Rather than redrawing at once, this queues UpdatePlayerInfoData through a timer
            // event.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_UI_UPDATE_PLAYER_INFO_DELAY, UpdatePlayerInfoData, null, 1, 1);
        }

        void UpdatePlayerInfoData(object param)
        {
            UpdateUI();
        }

        void UpdateUI()
        {
            // 宝石
            GemCfg GemCfg = QYGemData.Instance.carved_gem_cfg;
            // The source gem comes straight from carved_gem_cfg. The result gem in the next block
            // is computed by GetCarveGemCfg.
            QCommon.SetIconSprite(GemIcon, (int)GemCfg.Icon, "atlas_gem_icon");
            QCommon.SetBorderSprite(GemBorder, GemCfg.Quality);
            QCommon.SetGoodsName(lbl_GemName, QLanguage.GetLang(LangConfig.GEM_NAME, GemCfg.Id), GemCfg.Quality);

            // 打磨后的宝石
            GemCfg gem = QYGemData.Instance.GetCarveGemCfg();
            QCommon.SetIconSprite(CarveGemIcon, (int)gem.Icon, "atlas_gem_icon");
            QCommon.SetBorderSprite(CarveGemBorder, gem.Quality);
            QCommon.SetGoodsName(lbl_CarveGemName, QLanguage.GetLang(LangConfig.GEM_NAME, gem.Id), gem.Quality);
            // The square-bracket tags are NGUI colour markup: [00ff00] starts green text and [-]
            // ends it.
            lbl_CarveGemPropMain.text = QLanguage.GetPropertyType(gem.MainProperty) + "[00ff00]+" + gem.MainPropertyValue.ToString() + "[-]";
            // The second line always shows the property type with id 63, paired with the result
            // gem's Penetration value.
            lbl_CarveGemPropAdditional.text = QLanguage.GetPropertyType(63) + "[00ff00]+" + gem.Penetration.ToString() + "[-]";

            // 材料
            carve_material_id = 209401;
            QGoodsIconParamStruct GoodsIconParamStruct = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(carve_material_id);
            QCommon.SetCommonItemSprite(CarveMaterialItem, GoodsIconParamStruct, 1);
            // Assigning onClick replaces any earlier handler, so repeated refreshes do not stack
            // extra click handlers.
            UIEventListener.Get(CarveMaterialItem.gameObject).onClick = (GameObject go) => { OnClick_CarveMaterialItem(go); };
            QCommon.SetGoodsName(lbl_CarveMaterialName, QLanguage.GetLang(LangConfig.MATERIAL_NAME, GoodsIconParamStruct.ConfigId), GoodsIconParamStruct.Quality);
            carve_material_num = QYBagData.Instance.GetGoodsCountInBag(carve_material_id);
            carve_material_total_num = gem.ComposeCarveCount;
            // Colours the count white when there is enough material and red when there is not. For
            // example, with 3 in the bag and 5 required, the label reads "[ff0000]3/5[-]". With 5
            // or more, the same text is white.
            if (carve_material_num >= carve_material_total_num)
            {
                lbl_CarveMaterialNum.text = "[ffffff]" + carve_material_num.ToString() + "/" + carve_material_total_num.ToString() + "[-]";
            }
            else
            {
                lbl_CarveMaterialNum.text = "[ff0000]" + carve_material_num.ToString() + "/" + carve_material_total_num.ToString() + "[-]";
            }
        }

        void OnClick_BtnClose(GameObject go)
        {
            QUIManager.Instance.RemoveUIByName("UI_GemCarve");
        }

        void OnClick_CarveMaterialItem(GameObject go)
        {
            QUIManager.Instance.CreateCommonGoodsTips(carve_material_id);
        }

        void OnClick_BtnCarve(GameObject go)
        {
            // Stops the request before it reaches the server when the cached count is short, and
            // shows an auto-dismissing tip instead.
            if (carve_material_num < carve_material_total_num)
            {
                string err = QLanguage.GetLangCustom("CarveGemError2");
                QCommon.CreateAutoTips(err, 3);
                return;
            }

            RequestCarveGem();
        }

        void RequestCarveGem()
        {
            CarveGemRequest rec = new CarveGemRequest();
            int carve_gem_type = QYGemData.Instance.carve_gem_type;
            // Type 1 also sends the id of the equipped item at SelectedEquipmentIndex, so that
            // index must be valid for EquippedEquipments. Type 2 sends only the gem config id. Any
            // other type sends the request with neither field set here.
            if (carve_gem_type == 1)
            {
                rec.gem_cfg_id = QYGemData.Instance.carved_gem_cfg.Id;
                QEquipmentData qEquipmentData = QEquipmentData.Instance;
                EquipmentDto EquipmentDto = qEquipmentData.EquippedEquipments[qEquipmentData.SelectedEquipmentIndex];
                rec.equipment_id = EquipmentDto.id;
            }
            else if (carve_gem_type == 2)
            {
                rec.gem_cfg_id = QYGemData.Instance.carved_gem_cfg.Id;
            }
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CARVE_GEM, rec);
        }

        void CarveGemResponse_Handler(QProtoMessage msg)
        {
            CarveGemResponse rsp = (CarveGemResponse)msg.Msg;
            // A result of 0 means success. Any other value shows the failure tip, and the code
            // after this branch runs in both cases.
            if (rsp.result == 0)
            {
                string success = QLanguage.GetLangCustom("CarveGemSucess");
                QCommon.CreateAutoTips(success, 3);
            }
            else
            {
                string fail = QLanguage.GetLangCustom("CarveGemFail");
                QCommon.CreateAutoTips(fail, 3);
            }

            var fx_info = QFxManager.Instance.CreateFx("8_UI_GemCarve_01", 3, fx, Vector3.zero, Quaternion.identity, true, 1f);
            Transform fxTransform = fx_info.fxObject.transform;
            UnityExtension.LocalNormalize(fxTransform);
            // The effect's particle render queue is set to 3100 so the particles are drawn in line
            // with the UI.
            QCommon.ChangeParticleRenderQueue(fxTransform, 3100);
            QSoundManager.Instance.PlaySfx(13014);

            // Closing is delayed by 1.2 seconds so the effect and tip can be seen before the panel
            // is removed.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_UI_UPDATE_DELAY, closeUI, null, 1.2f, 1);
        }

        void closeUI(object param)
        {
            // Removes the panel by the same name that OnClick_BtnClose uses.
            QUIManager.Instance.RemoveUIByName("UI_GemCarve");
        }
    }
}
