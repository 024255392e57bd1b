/*
 * Plays the reveal sequence for a newly unlocked function. When the unlock event arrives, it plays
 * a sound and a first effect at the icon's position. A timer then fires after that effect's
 * duration plus 0.2 seconds to destroy it, reveal and fill the icon from m_NewUnlockFunctionData,
 * and start a second effect that a timer removes after 10 seconds. The continue button clones the
 * icon, closes this UI and sends the clone with the unlock-effect event.
 */
using System;
using UnityEngine;

using ProtoBuf;
using ProtoBuf.Meta;

namespace MELVERIX
{
    public class QNewFunctionUnlockUIController : QBaseController
    {
        private Transform m_panel;
        private Transform m_BtnContinue;
        private Transform m_Icon;
        private QTaskFunctionData functionData;

        protected override void PreInit()
        {
            functionData = QTaskFunctionData.Instance;
            InitUI();
        }

        protected override void PostInit()
        {
        }

        protected override void DoDestroy()
        {

        }

        #region UI
        private void InitUI()
        {
            m_panel = this.transform.Find("Root/Panel");
            m_BtnContinue = m_panel.Find("BtnContinue");
            UIEventListener.Get(m_BtnContinue.gameObject).onClick = OnClick_BtnContinue;
            // The continue button and the icon stay hidden until UpdateNewFunctionUnlock reveals
            // them.
            m_BtnContinue.gameObject.SetActive(false);
            m_Icon = m_panel.Find("BtnPrefab");
            m_Icon.gameObject.SetActive(false);

            UILabel label = m_BtnContinue.Find("Label").GetComponent<UILabel>();
            label.text = QLanguage.GetLangCustom("TapScreen_Continue");
        }
        #endregion

        #region EventHandler

        protected override void RegisterEvent()
        {
            // This handler is registered and unregistered through the paired overrides, so it
            // fires only while the UI exists.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_NEW_FUNCTION_UNLOCK_UPDATE, NewFunctionUnlock_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_NEW_FUNCTION_UNLOCK_UPDATE, NewFunctionUnlock_Handler);
        }

        void NewFunctionUnlock_Handler(object param)
        {
            QSoundManager.Instance.PlaySfx(11002);
            //播放前置特效
            BeforeEffect_1();
        }

        private void BeforeEffect_1()
        {
            //播放前置特效
            var tmpMgr = QFxManager.Instance;
            var fxInfo = tmpMgr.CreateFx("8_JM_kaiqibaodian_01", QFxType.UI,
                            transUiFx, Vector3.zero, Quaternion.identity, false);

            if (fxInfo != null && fxInfo.fxObject != null)
            {
                var fx = fxInfo.fxObject.transform;
                fx.position = m_Icon.position;
                QCommon.ChangeParticleRenderQueue(fx, 3005);
                // Example: a particle duration of 1.5 seconds schedules BeforeEffect_2 at 1.7
                // seconds, with the effect object passed so it can be destroyed. If the effect is
                // not created, no timer is set and the icon is never revealed.
                var t = QFxManager.GetParticleDuration(fx) + 0.2f;
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, BeforeEffect_2, fxInfo.fxObject, t, 1);
            }
        }

        private void BeforeEffect_2(object param)
        {
            // param is the first effect's object, handed over by the timer.
            var obj = (GameObject)param;
            if (obj != null)
            {
                GameObject.Destroy(obj);
            }

            // The reveal happens after the first effect is destroyed and before the second effect
            // starts.
            UpdateNewFunctionUnlock();

            //播放功能成功开启特效
            var tmpMgr = QFxManager.Instance;
            var fxInfo = tmpMgr.CreateFx("8_JM_kaiqi_02", QFxType.UI, transUiFx, Vector3.zero, Quaternion.identity, false);

            if (fxInfo != null && fxInfo.fxObject != null)
            {
                var fx = fxInfo.fxObject.transform;
                fx.position = m_Icon.position;
                QCommon.ChangeParticleRenderQueue(fx, 3005);
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT,
                                                    DestroyGameObject, fxInfo.fxObject, 10, 1);
            }
        }

        private void UpdateNewFunctionUnlock()
        {
            //解锁完成后按钮生成
            m_BtnContinue.gameObject.SetActive(true);
            m_Icon.gameObject.SetActive(true);

            UISprite icon = m_Icon.Find("Icon").GetComponent<UISprite>();
            UISprite bg = m_Icon.Find("Bg").GetComponent<UISprite>();
            UILabel lab = m_Icon.Find("Label").GetComponent<UILabel>();
            // The label is filled before the special cases; for 210022 it is then disabled.
            lab.text = functionData.m_NewUnlockFunctionData.Name;

            QTaskFunctionData.FunctionData data = functionData.m_NewUnlockFunctionData;
            int functionId = data.Id;

            // 五大属性出生时没有，特殊处理文本显示
            if (functionId == 210022)
            {
                // For 210022, the icon sprite comes from the first comma-separated value of Para1
                // in that row; for example, "3,5" gives main_hud_tab_3. The background is cleared
                // and the label is disabled.
                MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(functionId);
                string[] para = cfg.Para1.Split(',');
                data.IconSpriteName = "main_hud_tab_" + para[0];
                data.BgSpriteName = string.Empty;
                icon.spriteName = data.IconSpriteName;
                icon.MakePixelPerfect();
                bg.spriteName = data.BgSpriteName;
                lab.enabled = false;
            }
            else
            {
                // The background is main_hud_bg2 for Other positions, except TopLeft, which has
                // none; every other position gets main_hud_bg1.
                if (data.PositionType == QTaskFunctionData.FunctionPositionType.Other)
                {
                    if (data.otherType == QTaskFunctionData.OtherType.TopLeft)
                    {
                        data.BgSpriteName = string.Empty;
                        bg.spriteName = data.BgSpriteName;
                    }
                    else
                    {
                        bg.spriteName = "main_hud_bg" + 2;
                    }
                }
                else
                {
                    bg.spriteName = "main_hud_bg" + 1;
                }

                // 处理特殊按钮的解锁显示
                if (functionId == 210046)
                {
                    CreateBtnSpecialEffect(functionId, m_Icon);
                }
            }

            // The icon sprite is set for every case here; for 210022 this repeats the value set
            // above.
            icon.spriteName = data.IconSpriteName;
        }

        // 首先做金猪活动的按钮
        private void CreateBtnSpecialEffect(int functionId, Transform parent)
        {
            string path = string.Empty;
            // Only 210046 maps to an effect path; any other id leaves path empty.
            switch(functionId)
            {
                case 210046:
                {
                    path = "8_jinzhu";
                }
                break;
                default:
                break;
            }

            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx(path, QFxType.UI, parent, Vector3.zero,
                Quaternion.identity, false);

            // Places the effect 15 units up in the parent's local space, with a scale of 320 on
            // each axis.
            fxInfo.fxObject.transform.localPosition = new Vector3(0.0f, 15.0f, 0.0f);
            fxInfo.fxObject.transform.localScale = new Vector3(320.0f, 320.0f, 320.0f);
        }
        #endregion

        #region BtnHandler
        void OnClick_BtnContinue(GameObject obj)
        {
            QSoundManager.Instance.PlaySfx(11003);
            // The clone is made before the UI closes. Because it is given no parent, it is not a
            // child of this UI, and it is what gets sent to event listeners.
            Transform T = Instantiate(m_Icon.gameObject).transform;
            T.LocalNormalize();
            T.position = m_Icon.position;
            T.name = "CopyIcon";

            CloseCurrentUi();
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_NEW_FUNCTION_UNLOCK_EFFECT, T);
        }
        #endregion

        #region Other
        void CloseCurrentUi()
        {
            // The UI removes itself by its name after the clone is sent off.
            QUIManager.Instance.RemoveUIByName("UI_NewFunctionUnlock");
        }
        #endregion
    }
}
