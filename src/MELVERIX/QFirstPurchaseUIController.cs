/*
 * Shows the first-purchase reward panel. It has a reward row read from a misc config entry, a
 * rotatable 3D model of the first reward as an auxiliary pet, a background effect, and a claim
 * button whose label and action follow the player's purchase and claim state. PreInit wires the UI
 * and sets the button state. PostInit then builds the rewards before the model, because ShowReward
 * sets AuxPetCfgId, which ShowModel reads. A repeating timer plays random idle animations until
 * DoDestroy cancels timer events and releases the actor. A reward-response event refreshes the
 * button.
 */
using UnityEngine;
using ProtoBuf;
using System;
using Object = UnityEngine.Object;

namespace MELVERIX
{
    public class QFirstPurchaseUIController : QBaseController
    {
        /// <summary>
        /// Button states are set by UpdateBtnStatus and acted on by OnClick_BtnClaim.
        /// </summary>
        enum Status
        {
            NotPurchase,
            NotClaim,
            Claimed,
        }
        private UILabel lblAuxPetName;
        private UILabel lblAuxPetDesc;
        private Transform RewardItemPrefab;
        private UIGrid RewardGrid;
        private UIImageButton BtnClaim;
        private UILabel lblClaim;

        private Transform ModelPos;
        private Transform FXPos;

        /// <summary>
        /// Config id of the first reward. ShowReward sets it, and the pet name and model read it.
        /// </summary>
        private int AuxPetCfgId;

        private QParticleMoveQuardEffect m_ParticleMoveEffect;
        private Status m_Status;
        protected override void PreInit()
        {
            InitUI();
        }

        protected override void PostInit()
        {
            ShowReward();
            ShowModel();
            CreateEffect();

            // The flag is cleared before CheckFirstPurchaseRemind runs, so that check sees the
            // cleared value.
            QVipData.Instance.EnterFirstPurchaseRewardUi = false;
            QVipData.Instance.CheckFirstPurchaseRemind();
        }

        protected override void DoDestroy()
        {
            // Cancels timer events queued under CORE_DEFAULT_NEED_CANCLE, the type used for the
            // random-animation timers, before the actor they play on is released.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_DEFAULT_NEED_CANCLE);
            DestroyModelObj();
        }

        void DestroyModelObj()
        {
            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase , false);
            }
        }
        /// <summary>
        /// Model shown in the panel. It stays null when ShowModel finds no auxiliary pet config.
        /// </summary>
        ActorBase actorBase;

        void InitUI()
        {
            Transform t_Panel = transform.Find("Root/Panel");

            Transform t_BtnClose = t_Panel.Find("BtnClose");
            UIEventListener.Get(t_BtnClose.gameObject).onClick = OnClick_BtnClose;
            BtnClaim = t_Panel.Find("BtnClaim").GetComponent<UIImageButton>();
            lblClaim = BtnClaim.transform.Find("Label").GetComponent<UILabel>();

            Transform tParticleMoveEffect = BtnClaim.transform.Find("ParticleMoveEffect11");
            m_ParticleMoveEffect = tParticleMoveEffect.GetComponent<QParticleMoveQuardEffect>();
            UIWidget widget = tParticleMoveEffect.GetComponent<UIWidget>();
            m_ParticleMoveEffect.InitParticle(widget.width, widget.height);
            // The button particles use render queue 3100. The background effect uses 3101, so it
            // draws after them.
            m_ParticleMoveEffect.SetRenderQueue(3100);

            Transform t_Left = t_Panel.Find("Left");
            lblAuxPetName = t_Left.Find("bg/Name").GetComponent<UILabel>();
            lblAuxPetDesc = t_Left.Find("bg/Desc").GetComponent<UILabel>();
            ModelPos = t_Left.Find("ModelPos");
            FXPos = t_Left.Find("FXPos");

            Transform t_Mask = t_Left.Find("Mask");
            UIEventListener.Get(t_Mask.gameObject).onDrag = OnDrag_MaskToDrag;

            RewardGrid = t_Panel.Find("Reward/Grid").GetComponent<UIGrid>();
            RewardItemPrefab = RewardGrid.transform.Find("ItemPrefab");
            // The template stays hidden. ShowReward clones it once per reward under the same
            // parent.
            RewardItemPrefab.gameObject.SetActive(false);

            // The label and state are set before the click handler is attached, so the first click
            // already finds a valid m_Status.
            UpdateBtnStatus();
            UIEventListener.Get(BtnClaim.gameObject).onClick = OnClick_BtnClaim;
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_FIRST_PURCHASE_REWARD_RESPONSE, UpdateBtnStatus_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_FIRST_PURCHASE_REWARD_RESPONSE, UpdateBtnStatus_Handler);
        }

        private void UpdateBtnStatus()
        {
            // Not purchased means no purchase and a recharge rebate of 0 or below. This branch
            // leaves the particle effect as it is.
            if (!QYPlayerInfoData.Instance.HavePurchased() && QVipData.Instance.GetRechargeRebate() <= 0)
            {
                //set (未充值) 前往充值
                BtnClaim.isEnabled = true;
                lblClaim.text = QLanguage.GetLangCustom("Go_Purchase");
                m_Status = Status.NotPurchase;
            }
            else if (!QYPlayerInfoData.Instance.ClaimedFirstPurchaseReward)
            {
                //set (已充值,未领取) 可领取
                BtnClaim.isEnabled = true;
                lblClaim.text = QLanguage.GetLangCustom("Common_Claim");
                m_Status = Status.NotClaim;
                m_ParticleMoveEffect.gameObject.SetActive(true);
                m_ParticleMoveEffect.Play();
            }
            else
            {
                //set(已充值,已领取) 已领取
                BtnClaim.isEnabled = false;
                lblClaim.text = QLanguage.GetLangCustom("Common_Claimed");
                m_Status = Status.Claimed;
                m_ParticleMoveEffect.gameObject.SetActive(false);
                m_ParticleMoveEffect.Stop();
            }
        }

        private void ShowReward()
        {
            // Para1 holds alternating id and count values separated by semicolons. Integer
            // division drops an odd trailing value. Example: four values give two rewards, read
            // from indexes 0,1 and 2,3.
            MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(370001);
            string[] strArrAward = miscCfg.Para1.Split(';');
            int totalAwardCount = strArrAward.Length / 2;
            for (int i = 0; i < totalAwardCount; i++)
            {
                int cfgId = int.Parse(strArrAward[i * 2]);
                int count = int.Parse(strArrAward[i * 2 + 1]);
                if (i == 0)
                {
                    // The first reward's id is used as the auxiliary pet's config id for the name
                    // label and the model.
                    AuxPetCfgId = cfgId;
                }
                Transform itemTrans = ((GameObject)Object.Instantiate(RewardItemPrefab.gameObject)).transform;
                itemTrans.parent = RewardItemPrefab.parent;
                itemTrans.LocalNormalize();
                // The name ends with the item id so that OnClick_BtnRewardItemTips can read it
                // back from the clicked object.
                itemTrans.name = "Icon_" + cfgId;
                itemTrans.gameObject.SetActive(true);
                UIEventListener.Get(itemTrans.gameObject).onClick = OnClick_BtnRewardItemTips;

                QGoodsIconParamStruct commonData = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfgId);
                QCommon.SetCommonItemSprite(itemTrans, commonData, count, false);
            }

            // Exactly three rewards get wider cells. Any other count uses 80.
            if (totalAwardCount == 3)
            {
                RewardGrid.cellWidth = 100f;
            }
            else
            {
                RewardGrid.cellWidth = 80f;
            }
            RewardGrid.repositionNow = true;

            lblAuxPetName.text = QLanguage.GetLang(LangConfig.AUXILIARYPET_NAME, AuxPetCfgId);
            lblAuxPetDesc.text = QLanguage.GetLangCustom("AuxiliaryPet_desc");
        }

        private void ShowModel()
        {
            AuxiliaryPetCfg cfg = CfgManager.GetConfigById<AuxiliaryPetCfg>(AuxPetCfgId);
            if (cfg != null)
            {
                AnimationCfg animCfg = CfgManager.GetConfigById<AnimationCfg>((int)cfg.Model);
                actorBase = QActorManager.Instance.CreateActor((int)QActorType.AUXILIARY, cfg, animCfg, cfg.Scale);
                if (actorBase != null && actorBase.Instance != null)
                {
                    actorBase.Instance.name = "AuxPetObj";
                    Transform modelTrans = actorBase.Instance.transform;
                    modelTrans.parent = ModelPos.parent;
                    // Places the model at ModelPos, shifted down by the animation's HeightOffset,
                    // with a fixed z of -6, and turns it 180 degrees about Y.
                    modelTrans.position = new Vector3(ModelPos.position.x, ModelPos.position.y - actorBase.AnimConfig.HeightOffset, -6f);
                    modelTrans.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
                    // Scales the model relative to a width of 40 units. Example: a Width of 20
                    // gives a scale of 2.
                    float scale = 40 / actorBase.AnimConfig.Width;
                    QActorManager.Instance.ScaleActorWithFx(actorBase, scale);
                    QCommon.PlayAnimation(actorBase, "idle");
                    modelTrans.ChangeLayerRecursively(GameConfig.LAYER_Actor);
                    // Schedules PlayRandomAnimation on a 5 second timer with a count of -1, under
                    // the event type that DoDestroy cancels.
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT_NEED_CANCLE, PlayRandomAnimation, null, 5f, -1);
                }
            }
        }

        private void CreateEffect()
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_PetResult_fx", 3, FXPos, Vector3.zero, Quaternion.identity);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform t = fxInfo.fxObject.transform;
                t.LocalNormalize();
                QCommon.ChangeParticleRenderQueue(t, 3101);
            }
        }

        void PlayRandomAnimation(object param)
        {
            // The integer overload of Range excludes its upper bound, so the result is 0 or 1, an
            // even choice between the two idle variants.
            int iRandom = UnityEngine.Random.Range(0, 2);
            string action;
            if (iRandom == 0)
            {
                action = "idle_1";
            }
            else
            {
                action = "idle_2";
            }
            float totalTime = QCommon.PlayAnimation(actorBase, action);
            // After the clip's length, this returns the actor to plain idle. actorBase is passed
            // as the timer parameter and null-checked in the callback.
            QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT_NEED_CANCLE, (o) => {
                ActorBase actor = (ActorBase)o;
                if(actor != null)
                {
                    QCommon.PlayAnimation(actor, "idle");
                }
            }, actorBase, totalTime, false, 1);
        }

        #region Button Event
        private void OnDrag_MaskToDrag(GameObject obj, Vector2 delta)
        {
            if (actorBase != null && actorBase.Instance != null)
            {
                // A horizontal drag spins the model about Y by minus delta.x degrees.
                actorBase.Instance.transform.Rotate(new Vector3(0, -delta.x, 0));
            }
        }
        /// <summary>
        /// Runs on the reward response event, so the button follows the latest purchase and claim
        /// state.
        /// </summary>
        private void UpdateBtnStatus_Handler(object param)
        {
            UpdateBtnStatus();
        }

        private void OnClick_BtnClaim(GameObject obj)
        {
            switch (m_Status)
            {
                case Status.NotPurchase:
                    QCommon.OpenRechargeUi();
                    break;
                case Status.NotClaim:
                    QVipData.Instance.RequestClaimFirstPurchaseReward();
                    break;
                // Claimed needs no action, and the button is also disabled in that state.
                default:
                    break;
            }
        }

        private void OnClick_BtnRewardItemTips(GameObject obj)
        {
            // Reads the id back from the Icon_ name set in ShowReward.
            int itemCfgId = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(itemCfgId, false, null, 2);
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            CloseCurrentUi();
        }

        private void CloseCurrentUi()
        {
            QUIManager.Instance.RemoveUIByName("UI_FirstPurchase");
        }
        #endregion
    }
}
