/*
 * Shows a popup when a cached push event reports a reached title. On that event, the handler fills
 * a title banner's background sprite, label style and optional particle effect from the title's
 * config, then arms a timer. While the timer is armed, Update adds up frame time; after more than
 * four seconds it removes the UI and sends the finish event. InitUI runs in PreInit, so the
 * transforms the handler uses are already found.
 */
using System;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QGetTitleUIController : QBaseController
    {
        #region const
        /// <summary>
        /// Seconds of accumulated Time.deltaTime before the popup closes itself.
        /// </summary>
        private const int CLOSE_TIME = 4;
        #endregion

        #region 属性
        private Transform titleEffect;
        private Transform transTitle;
        /// <summary>
        /// Set by the handler and cleared in Update once the timer fires; current_count is reset to
        /// zero at the same time.
        /// </summary>
        private bool auto_close;
        private float current_count;
        #endregion
        //constructor
        public QGetTitleUIController()
        {

        }

        protected override void PreInit()
        {
            InitUI();
        }

        protected override void PostInit()
        {
            
        }

        protected override void DoDestroy()
        {
           
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PUSH_EVENT_HANDLE, PushGetTitle_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PUSH_EVENT_HANDLE, PushGetTitle_Handler);
        }


        #region MainFunction
        private void InitUI()
        {
            Transform goShow = transform.Find("Root/Panel");
            titleEffect = goShow.Find("TitleEffect");
            transTitle = goShow.Find("NamePanel");
        }

        private void PushGetTitle_Handler(object param)
        {
            QCachedEventParam cachedParam = (QCachedEventParam)param;
            // Other cached event types, or null data, are ignored, so the timer is not armed for
            // them.
            if (cachedParam.type == QCachedEventType.REACH_TITLE && cachedParam.data != null)  
            {
                int id = (int)cachedParam.data["id"];
                TitleStyleCfg cfg = CfgManager.GetConfigById<TitleStyleCfg>(id, false);

                UILabel labTitleName = transTitle.Find("TitleName").GetComponent<UILabel>();
                UISprite spTitleBg = transTitle.Find("Bg").GetComponent<UISprite>();
                // ResId is zero-padded to two digits, so 7 gives "Title_07" and 12 gives
                // "Title_12".
                spTitleBg.spriteName = "Title_" + string.Format("{0:D2}", cfg.ResId);
                spTitleBg.MakePixelPerfect();
                // MakePixelPerfect first sets the sprite's native size, which this line then
                // enlarges by 1.5.
                spTitleBg.transform.localScale = Vector3.one * 1.5f;
                if (cfg.FontStyle != string.Empty)
                {
                    // Expects at least seven semicolon fields: size, text prefix, effect distance,
                    // spacing, then R, G, B in 0–255. For example, "30;[ffcc00];1.5;2;255;128;0"
                    // gives size 30, distance (1.5, 1.5), spacing 2 and effect colour (1, 0.502,
                    // 0).
                    string[] arrStyles = cfg.FontStyle.Split(';');
                    labTitleName.fontSize = int.Parse(arrStyles[0]);
                    labTitleName.text = arrStyles[1] + QLanguage.GetLang(LangConfig.TITLESTYLE_WORDS, cfg.Id) + "[-]";
                    float effDis = float.Parse(arrStyles[2]);
                    labTitleName.effectDistance = new Vector2(effDis, effDis);
                    labTitleName.spacingX = int.Parse(arrStyles[3]);
                    labTitleName.effectColor = new Color(float.Parse(arrStyles[4]) / 255f, float.Parse(arrStyles[5]) / 255f, float.Parse(arrStyles[6]) / 255f);
                }

                if (cfg.Effect.Length > 0)
                {
                    QFxManager.FxInfo fx = QFxManager.Instance.CreateFx(cfg.Effect, 3, false, 0f);
                    if (fx != null && fx.fxObject != null)
                    {
                        // The effect is parented under TitleEffect, reset to a local identity
                        // transform, then scaled by 300.
                        fx.fxObject.transform.parent = titleEffect;
                        fx.fxObject.transform.LocalNormalize();
                        fx.fxObject.transform.localScale = new Vector3(300, 300, 300);
                        QCommon.ChangeParticleRenderQueue(fx.fxObject.transform, 3010);
                    }
                }
                auto_close = true;
            }
        }

        private void CloseCurrentUi()
        {
            QUIManager.Instance.RemoveUIByName("UI_GetTitle");
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PUSH_EVENT_HANDLE_FINISH, null);
        }
        #endregion

        #region UnityFunction
        void Update()
        {
            if (auto_close)
            {
                float deltaTime = Time.deltaTime;
                current_count += deltaTime;
                // Because the test is strict, the popup closes on the first frame after more than
                // four seconds have accumulated.
                if (current_count > CLOSE_TIME)
                {
                    current_count = 0;
                    auto_close = false;
                    CloseCurrentUi();
                }
            }
        }
        #endregion
    }
}
