/*
 * Shows an achievement-reached popup. InitUI caches the name label, point label and three star
 * sprites under Root/Panel and sets the heading text. A pushed REACH_ACHIEVEMENT event fills these
 * in and arms a timer, which Update advances each frame until it closes the UI and sends the
 * finish event. An event with fewer than one star closes the popup at once.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QAchievementUIControllerComplete : QBaseController
    {
        private const int            TOTAL_STAR_NUM = 3;
        private const int            CLOSE_TIME     = 4;
        private UILabel              m_Name;
        private UILabel              m_Point;
        private bool                 auto_close     = false;
        private float                current_count;
        /// <summary>
        /// Filled by InitUI from children Star_0 to Star_2, in that order.
        /// </summary>
        private readonly UISprite[]  star           = new UISprite[TOTAL_STAR_NUM];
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
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PUSH_EVENT_HANDLE, PushAchievementComplete_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PUSH_EVENT_HANDLE, PushAchievementComplete_Handler);
        }

        private void InitUI()
        {
            Transform panel = transform.Find("Root/Panel");
            m_Name = panel.Find("Name").GetComponent<UILabel>();
            m_Point = panel.Find("Point").GetComponent<UILabel>();

            for (int i = 0;i < TOTAL_STAR_NUM;i++)
            {
                star[i] = panel.Find("Star_" + i).GetComponent<UISprite>();
            }
            UILabel complete = panel.Find("Complete").GetComponent<UILabel>();
            complete.text = QLanguage.GetLangCustom("Achievement_Reached");

        }

        private void PushAchievementComplete_Handler(object param)
        {
            var qparam = (QCachedEventParam)param;
            // Events of other types, or with no data, are ignored and leave the timer unarmed.
            if (qparam.type == QCachedEventType.REACH_ACHIEVEMENT&&qparam.data !=null)
            {
                var id      =  (int)(qparam.data["id"]);
                var star    =  (int)(qparam.data["star"]);
                if (star < 1)
                {
                    CloseCurrentUi();
                    return;
                }
                m_Name.text = QLanguage.GetLang(LangConfig.ACHIEVEMENT_NAME,id);
                // Stars are set from index 0 upward. For example, star = 2 changes Star_0 and
                // Star_1 and leaves Star_2 as it was.
                for (int i = 0; i < star; i++)
                {
                    this.star[i].spriteName = "ele_icon011";
                }
                // The config id is offset by the star count, so star = 2 reads entry 190002. Its
                // Para1 is parsed as an integer, so "50" shows "+50".
                var point = CfgManager.GetConfigById<MiscCfg>(190000 + star,false);
                m_Point.text = "+" + int.Parse(point.Para1);
                auto_close = true;
            }
            
        }

        private void CloseCurrentUi()
        {
            QUIManager.Instance.RemoveUIByName("UI_AchievementComplete");
            // The finish event follows the removal on both the early-close path and the
            // timed-close path.
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PUSH_EVENT_HANDLE_FINISH, null);
        }


        private void Update()
        {
            if (auto_close == true)
            {
                var delta = Time.deltaTime;
                // The count accumulates seconds and must exceed CLOSE_TIME, so the close happens
                // on the first frame past 4 s. Resetting it to 0 lets a later event time a fresh 4
                // s.
                current_count += delta;
                if (current_count > CLOSE_TIME)
                {
                    current_count = 0;
                    auto_close = false;
                    CloseCurrentUi();
                }
            }
        }
    }
}
