/*
 * Drives one combat item button in the fight HUD, with the object's name read as the item config
 * id. If the id is above 0, it loads the config and the bag entry, shows the icon and count, and
 * listens for presses; otherwise the slot stays empty in NO_ITEM. A short tap on an enabled,
 * non-cooling item with a count above 0 opens target selection, and holding past 0.5 s opens the
 * item info UI from Update. Server results arrive through QEventCenter: success lowers the count
 * and starts a 1 s cooldown, IN_CD starts the cooldown, and NO_LEFT_COUNT disables the item. The
 * cooldown only advances through UpdateCD while the actor set by SetActorController is in MANUNAL
 * state.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    public class QUICombatItem : QBaseController
    {

        private QFightData fightData;
        private QFightActorController actorController;

        private CombatItemCfg combatItemCfg;
        private ProtoBuf.CombatItemDto combatItemDto;

        private QParticleMoveQuardEffect particleMoveEffect;

        private Transform cachedTrans;
        private Transform maskTrans;
        private UISprite maskTopSpr;
        private UILabel itemCountLabel;
        private UISprite iconSpr;

        /// <summary>
        /// Holds a CombatItemState value as an int; every change goes through SetCombatItemState.
        /// </summary>
        private int combatItemState;
        private enum CombatItemState
        {
            NO_ITEM = 1,
            ENABLED = 2,
            DISABLED = 3,
            IN_SELECTED = 4,
            IN_CD = 5,
        };

        /// <summary>
        /// pressTime measures how long the current press has lasted. totalCDTime and leftCDTime
        /// drive the cooldown mask fill.
        /// </summary>
        private bool isPress;
        private float pressTime = 0.0f;
        private float totalCDTime;
        private float leftCDTime;

        private bool isCooling;

        /// <summary>
        /// State saved when the actor leaves MANUNAL, and restored when it comes back.
        /// </summary>
        private int preState;

        protected override void PreInit()
        {
            UnregisterEventWhenDisable = false;
            fightData = QFightData.Instance;
            InitUI();
        }

        protected override void DoDestroy()
        {
        }

        /// <summary>
        /// UnregisterEvent removes these same four handlers, so the two lists must stay in step.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FIGHT_USE_COMBAT_ITEM_FAILED, UseCombatItemFailed_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FIGHT_PUSH_USE_COMBAT_ITEM, PushUseCombatItem_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_STATE, UpdateActorState_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FIGHT_SELECT_COMBAT_ITEM_TARGET, SelectCombatItemTarget_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FIGHT_USE_COMBAT_ITEM_FAILED, UseCombatItemFailed_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FIGHT_PUSH_USE_COMBAT_ITEM, PushUseCombatItem_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_STATE, UpdateActorState_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FIGHT_SELECT_COMBAT_ITEM_TARGET, SelectCombatItemTarget_Handler);
        }

        private void InitUI()
        {
            cachedTrans = transform;

            // The object's name must be an integer, or int.Parse throws. An id of 0 or less marks
            // an empty slot.
            int itemCfgID = int.Parse(cachedTrans.name);

            iconSpr = cachedTrans.Find("Icon").GetComponent<UISprite>();

            maskTrans = cachedTrans.Find("Mask");
            maskTopSpr = maskTrans.Find("MaskTop").GetComponent<UISprite>();

            itemCountLabel = cachedTrans.Find("Count").GetComponent<UILabel>();

            if (itemCfgID > 0)
            {
                combatItemCfg = CfgManager.GetConfigById<CombatItemCfg>(itemCfgID);
                combatItemDto = QYBagData.Instance.GetCombatItemByCfgId(itemCfgID);

                QCommon.SetIconSprite(iconSpr, (int)combatItemCfg.Icon, QCommon.GetMaterialIconAtlasName(combatItemCfg.Icon));
                itemCountLabel.text = combatItemDto.count.ToString();

                combatItemState = (int)CombatItemState.ENABLED;

                // Only real items get a press listener; OnPress_BtnItem also rejects NO_ITEM.
                UIEventListener.Get(cachedTrans.gameObject).onPress = OnPress_BtnItem;
            }
            else
            {
                iconSpr.spriteName = string.Empty;
                maskTrans.gameObject.SetActive(false);
                itemCountLabel.text = string.Empty;
                combatItemState = (int) CombatItemState.NO_ITEM;
            }

            // This runs in both branches, so a "ParticleMoveEffect" child is needed even for an
            // empty slot.
            particleMoveEffect = transform.Find("ParticleMoveEffect").GetComponent<QParticleMoveQuardEffect>();
            particleMoveEffect.InitParticle("8_Common_Rotation", 70, 70, 160, 1);
        }

        private void UseCombatItemFailed_Handler(object param)
        {
            ProtoBuf.UseCombatItemResponse response = (ProtoBuf.UseCombatItemResponse)param;

            // Empty slots have no dto and ignore all responses; other items ignore responses for a
            // different config id.
            if (combatItemDto == null)
            {
                return;
            }

            if (response.item_cfg_id != combatItemDto.config_id)
            {
                return;
            }

            // Results other than these two are ignored here.
            switch ((ProtoBuf.UseCombatItemResponse.Result)response.result)
            {
                case ProtoBuf.UseCombatItemResponse.Result.IN_CD:
                    BeginCD();
                    break;
                case ProtoBuf.UseCombatItemResponse.Result.NO_LEFT_COUNT:
                    combatItemDto.count = 0;
                    itemCountLabel.text = combatItemDto.count.ToString();
                    SetCombatItemState((int) CombatItemState.DISABLED);
                    break;
            }
        }

        private void PushUseCombatItem_Handler(object param)
        {
            ProtoBuf.UseCombatItemPush push = (ProtoBuf.UseCombatItemPush)param;

            // For any result other than OK, the request ends by asking for ENABLED, which turns
            // into DISABLED if the count is 0.
            if (combatItemDto != null && push.item_cfg_id == combatItemDto.config_id)
            {
                if ((ProtoBuf.UseCombatItemResponse.Result)push.result == ProtoBuf.UseCombatItemResponse.Result.OK)
                {
                    combatItemDto.count--;

                    itemCountLabel.text = combatItemDto.count.ToString();
                    BeginCD();
                }
                else // any other result
                {
                    SetCombatItemState((int) CombatItemState.ENABLED);
                }
            }
        }

        private void PlayParticleMoveEffect(bool isPlay)
        {
            if (particleMoveEffect != null)
            {
                if (isPlay)
                {
                    particleMoveEffect.Play();
                }
                else
                {
                    particleMoveEffect.Stop();
                }
            }
        }
        // for cooling down ctrl
        public void SetActorController(QFightActorController actor)
        {
            actorController = actor;
        }

        /// <summary>
        /// The early return means visuals change only on real transitions. ENABLED with a count of
        /// 0 or less recurses once into DISABLED. The recursion stops because the state is ENABLED
        /// by then, so ENABLED ends up black with the effect stopped.
        /// </summary>
        private void SetCombatItemState(int state)
        {
            if (combatItemState == state)
            {
                return;
            }

            combatItemState = state;

            switch (state)
            {
                case (int)CombatItemState.NO_ITEM:
                    break;
                case (int)CombatItemState.DISABLED:
                    iconSpr.color = Color.black;
                    break;
                case (int)CombatItemState.ENABLED:
                    iconSpr.color = Color.white;
                    PlayParticleMoveEffect(false);
                    
                    if (combatItemDto.count <= 0)
                    {
                      SetCombatItemState((int)CombatItemState.DISABLED);
                        return ;
                    }
                    break;
                case (int)CombatItemState.IN_SELECTED:
                    PlayParticleMoveEffect(true);
                    break;
                case (int)CombatItemState.IN_CD:
                    PlayParticleMoveEffect(false);
                    break;
            }
        }

        /// <summary>
        /// Pressing down resets the timer, and releasing within 0.5 s counts as a tap. After a long
        /// press pressTime is above 0.5, so the release does not also tap.
        /// </summary>
        private void OnPress_BtnItem(GameObject obj, bool ispress)
        {
            if (combatItemState == (int)CombatItemState.NO_ITEM)
            {
                return;
            }

            this.isPress = ispress;

            if (ispress)
            {
                pressTime = 0f;
            }
            else
            {
                if (pressTime < 0.5f)
                {
                    if (combatItemState == (int)CombatItemState.ENABLED)
                    {
                        if (!isCooling)
                        {
                            if (combatItemDto.count > 0)
                            {
                                // The tap does nothing while QFirstCombat.CombatInstance is set.
                                if (QFirstCombat.CombatInstance == null)
                                {
                                    
                                    // The selected item is stored in the fight data before the
                                    // target selection UI is created.
                                    fightData.SelectedCombatItem = combatItemDto;
                                    QUIManager.Instance.CreateUI("UI_SelectCombatItemTarget");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every cooldown lasts a fixed 1 s and starts with the mask fully covering the icon.
        /// </summary>
        public void BeginCD()
        {
            if (combatItemState == (int)CombatItemState.NO_ITEM)
            {
                return;
            }

            SetCombatItemState((int)CombatItemState.IN_CD);

            isCooling = true;

            maskTrans.gameObject.SetActive(true);
            maskTopSpr.fillAmount = 1;
            leftCDTime = totalCDTime = 1.0f;
        }

        /// <summary>
        /// Called from outside. The cooldown pauses whenever the actor is not in MANUNAL state or
        /// no actor has been set.
        /// </summary>
        public void UpdateCD(float deltaTime)
        {
            if (actorController != null && actorController.ActorState == (int)QActorCombatState.MANUNAL)
            {
                DoCoolingDown(deltaTime);
            }
        }

        private void DoCoolingDown(float deltaTime)
        {
            if (isCooling)
            {
                leftCDTime -= deltaTime;

                // When the cooldown ends, the mask is hidden and ENABLED is requested, which
                // becomes DISABLED if no items are left.
                if (leftCDTime <= 0)
                {
                    isCooling = false;
                    maskTopSpr.fillAmount = 0;
                    maskTrans.gameObject.SetActive(false);
                    SetCombatItemState((int)CombatItemState.ENABLED);
                }
                else
                {
                    // With 0.25 s left of 1 s, the mask fill is 0.25.
                    maskTopSpr.fillAmount = leftCDTime / totalCDTime;
                }
            }
        }

        /// <summary>
        /// SELFIE, PAUSE and BLOCK save the current state and disable the item, and MANUNAL
        /// restores the saved state. Any other actor state leaves it unchanged.
        /// </summary>
        private void UpdateActorState_Handler(object param)
        {
            if (actorController != null)
            {
                switch (actorController.ActorState)
                {
                    case (int)QActorCombatState.MANUNAL:
                        SetCombatItemState(preState);
                        break;
                    case (int)QActorCombatState.SELFIE:
                    case (int)QActorCombatState.PAUSE:
                    case (int)QActorCombatState.BLOCK:
                        preState = combatItemState;
                        SetCombatItemState((int)CombatItemState.DISABLED);
                        break;
                }
            }
        }

		/// <summary>
		/// The payload must be a dictionary holding an int under "cfg_id" and a bool under
		/// "use_ok", or the casts throw. Only a true use_ok for this item moves it to IN_SELECTED
		/// and starts the effect.
		/// </summary>
		private void SelectCombatItemTarget_Handler(object param)
        {
            Dictionary<string, object> dict = (Dictionary<string, object>)param;
            int cfgId = (int)(dict["cfg_id"]);
            bool useOk = (bool)dict["use_ok"];

            if (combatItemCfg == null || combatItemCfg.Id != cfgId)
            {
                return;
            }

            if (useOk)
            {
                SetCombatItemState((int) CombatItemState.IN_SELECTED);
            }
        }
     
        /// <summary>
        /// A hold longer than 0.5 s opens the info UI once. Clearing isPress stops it from
        /// reopening while the button stays down.
        /// </summary>
        public void Update()
        {
            float dt = Time.deltaTime;
            if (isPress)
            {
                pressTime += dt;
                if (pressTime > 0.5f)
                {
                    isPress = false;
                    QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_CombatItemInfo");
                    // If the info root has no QCombatItemInfoUIController, the UI still opens but
                    // gets no item.
                    var itemInfo = ui.objRoot.GetComponent<QCombatItemInfoUIController>();
                    if (itemInfo != null)
                        itemInfo.SetParm(combatItemDto);
                }
            }
        }

    }

}
