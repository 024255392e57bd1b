/*
 * Shows a 3D preview of a recharge-store weapon on a UI panel whenever a Recharge_EnterWearweapon
 * event arrives. The handler follows config entries from the price id to a weapon model. It reads
 * the placement for the player's profession and parents one weapon model under mPosition. It then
 * attaches effects and starts the anchor's rotation tween. The resolved weapon item id is kept in
 * WeaponCfgId so the View button can open its goods tips later, and the mask background closes the
 * UI.
 */
using System;
using UnityEngine;

namespace MELVERIX
{
    public class QWeaponPreviewUIController : QBaseController
    {
        /// <summary>
        /// Anchor that holds the weapon model and the panel-wide effect; its TweenRotation turns
        /// everything parented to it.
        /// </summary>
        private Transform mPosition;
        /// <summary>
        /// Item id of the last previewed weapon, read by OnClick_BtnView; it stays 0 until a
        /// preview event has been handled.
        /// </summary>
        private int WeaponCfgId;

        protected override void PreInit()
        {
            InitUI();
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.Recharge_EnterWearweapon, new QEventCenter.Event_Handler(WeaponPreview_Handler));
        }
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.Recharge_EnterWearweapon, new QEventCenter.Event_Handler(WeaponPreview_Handler));
        }

        void InitUI()
        {
            var MaskBg = transform.Find("Root/MaskBg");
            UIEventListener.Get(MaskBg.gameObject).onClick = OnClick_BtnClose;

            var Panel = transform.Find("Root/Panel");
            mPosition = Panel.Find("Position");
            var BtnView = Panel.Find("BtnView");
            UILabel BtnViewLabel = BtnView.Find("Label").GetComponent<UILabel>();
            BtnViewLabel.text = QLanguage.GetLangWithSpace("Common_View");
            UIEventListener.Get(BtnView.gameObject).onClick = OnClick_BtnView;
        }

        private void WeaponPreview_Handler(object param)
        {
            // The payload must be a boxed double, which is truncated toward zero (1003.0 gives
            // 1003); any other payload makes the nullable-to-int cast throw.
            int fashionPriceCfgId = (int)(param as double?);

            FashionPriceCfg fashionPriceCfg = CfgManager.GetConfigById<FashionPriceCfg>(fashionPriceCfgId);

            // Config chain: the price entry's GroupId leads to a fashion entry, whose ItemId leads
            // to the equipment entry that names the left and right weapon models.
            FashionCfg fashionCfg = CfgManager.GetConfigById<FashionCfg>((int)fashionPriceCfg.GroupId);
            EquipmentCfg equipmentCfg = CfgManager.GetConfigById<EquipmentCfg>(fashionCfg.ItemId);
            EquipmentModelStruct modelStruct = equipmentCfg.ModelStruct;

            WeaponCfgId = fashionCfg.ItemId;

            int ProfessionType = QYPlayerInfoData.Instance.Profession;
            ProfessionRoleInfoCfg professionRoleInfoCfg = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(ProfessionType);
            // RechargeWeapon is a comma list: the first three values are local position, the last
            // is a uniform scale, and any values in between are Euler rotation.
            string[] RechargeWeaponArr = professionRoleInfoCfg.RechargeWeapon.Split(',');

            float[] position = new float[3];
            float[] rotation = new float[3];
            float scale = 1.0f;

            // Trace with "0,1,2,10,20,30,1.5": i 0–2 fill position (0,1,2), i 3–5 fill rotation
            // (10,20,30), i 6 is last and sets scale 1.5. With "0,1,2,2" rotation stays zero and
            // scale is 2; with three or fewer values the last one goes to position and scale stays
            // 1.
            for (int i = 0; i < RechargeWeaponArr.Length; i++)
            {
                if (i < 3)
                {
                    float.TryParse(RechargeWeaponArr[i], out position[i]);
                }
                else if (i == RechargeWeaponArr.Length - 1)
                {
                    float.TryParse(RechargeWeaponArr[i], out scale);
                }
                else
                {
                    float.TryParse(RechargeWeaponArr[i], out rotation[i - 3]);
                }
            }

            Transform weapon_obj = null;
            // Only one model is placed: the left weapon takes priority, and the right branch below
            // runs only when no left model was set up.
            if (!string.IsNullOrEmpty(modelStruct.LeftWeapon))
            {
                // Reuses a free pooled weapon when the actor manager has one; otherwise loads the
                // model from its asset bundle and moves it onto the UI 3D layer.
                weapon_obj = QActorManager.Instance.GetFreeWeapon(modelStruct.LeftWeapon);
                if (weapon_obj == null)
                {
                    GameObject prefab = QResourceManager.Instance.LoadMainAssetBundle(modelStruct.LeftWeapon, QAssetBundleType.Character);
                    prefab.transform.ChangeLayer(GameConfig.LAYER_UI_3D);
                    weapon_obj = prefab.transform;
                }
                weapon_obj.parent = mPosition;
                weapon_obj.localPosition = new Vector3(position[0], position[1], position[2]);
                weapon_obj.localRotation = Quaternion.Euler(new Vector3(rotation[0], rotation[1], rotation[2]));
                // The config scale multiplies the model's existing local scale rather than
                // replacing it, so a model at 2 with config 1.5 ends at 3.
                Vector3 old_scale = weapon_obj.localScale;
                weapon_obj.localScale = new Vector3(old_scale.x * scale, old_scale.y * scale, old_scale.z * scale);
                weapon_obj.name = modelStruct.LeftWeapon;
                CreateWeaponEffect(weapon_obj, professionRoleInfoCfg.RechargeFx);
            }
            if (!string.IsNullOrEmpty(modelStruct.RightWeapon) && null == weapon_obj)
            {
                weapon_obj = QActorManager.Instance.GetFreeWeapon(modelStruct.RightWeapon);
                if (weapon_obj == null)
                {
                    GameObject prefab = QResourceManager.Instance.LoadMainAssetBundle(modelStruct.RightWeapon, QAssetBundleType.Character);
                    prefab.transform.ChangeLayer(GameConfig.LAYER_UI_3D);
                    weapon_obj = prefab.transform;
                }
                weapon_obj.parent = mPosition;
                weapon_obj.localPosition = new Vector3(position[0], position[1], position[2]);
                weapon_obj.localRotation = Quaternion.Euler(new Vector3(rotation[0], rotation[1], rotation[2]));
                Vector3 old_scale = weapon_obj.localScale;
                weapon_obj.localScale = new Vector3(old_scale.x * scale, old_scale.y * scale, old_scale.z * scale);
                weapon_obj.name = modelStruct.RightWeapon;
                CreateWeaponEffect(weapon_obj, professionRoleInfoCfg.RechargeFx);
            }

            // The tween sits on the anchor, so the weapon and the CreateEffect particles parented
            // there rotate together.
            TweenRotation tween = mPosition.GetComponent<TweenRotation>();
            tween.PlayForward();
            CreateEffect();
        }

        /// <summary>
        /// Adds the panel-wide preview effect at the anchor's origin; the normalize and
        /// render-queue steps run only when the fx manager returned an object.
        /// </summary>
        void CreateEffect()
        {
            var result = QFxManager.Instance.CreateFx("8_UI_WeaponPreview", QFxType.UI, mPosition, Vector3.zero, Quaternion.identity, false, 0f);
            if (result != null)
            {
                if (result.fxObject != null)
                {
                    var tran = result.fxObject.transform;
                    tran.LocalNormalize();
                    QCommon.ChangeParticleRenderQueue(tran, 3101);
                }
            }
        }

        /// <summary>
        /// Attaches the profession's RechargeFx to the weapon. Unlike CreateEffect, it also moves
        /// the effect's whole hierarchy onto the UI 3D layer to match the weapon. Both effects get
        /// the same particle render queue.
        /// </summary>
        private void CreateWeaponEffect(Transform parent, string effect_name)
        {
            var result = QFxManager.Instance.CreateFx(effect_name, QFxType.UI, parent, Vector3.zero, Quaternion.identity, false, 0f);
            if (result != null)
            {
                if (result.fxObject != null)
                {
                    var tran = result.fxObject.transform;
                    tran.LocalNormalize();
                    tran.ChangeLayerRecursively(GameConfig.LAYER_UI_3D);
                    QCommon.ChangeParticleRenderQueue(tran, 3101);
                }
            }
        }

        void OnClick_BtnView(GameObject param)
        {
            // Shows tips for the id saved by the most recent WeaponPreview_Handler call.
            QUIManager.Instance.CreateCommonGoodsTips(WeaponCfgId);
        }

        void OnClick_BtnClose(GameObject param)
        {
            QUIManager.Instance.RemoveUIByName("UI_WeaponPreview");
        }
    }
}
