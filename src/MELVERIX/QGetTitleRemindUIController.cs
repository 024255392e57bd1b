/*
 * Shows a reminder that a title was gained, made of a tips panel and an icon. Both parts stay
 * hidden unless a title style id arrives. InitUI caches the children once in PreInit. Each enable
 * calls the handler with null, so the reminder starts hidden. A later EVENT_GET_TITLE_REMIND event
 * passes an id that fills the name label from language data and shows both parts.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QGetTitleRemindUIController : QBaseController
    {
        Transform transIcon;
        Transform transTips;
        UILabel lblName;
        protected override void PreInit()
        {
            InitUI();
        }


        protected override void PostInit()
        {
        }
        protected override void DoEnable()
        {
            ReceiveGetTitleInfo_Handler(null);
        }
        protected override void DoDestroy()
        {
        }

        #region Event Region
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_GET_TITLE_REMIND, ReceiveGetTitleInfo_Handler);
        }



        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_GET_TITLE_REMIND, ReceiveGetTitleInfo_Handler);
        }
        #endregion Event end

        void InitUI()
        {
            transTips = transform.Find("Tips");
            transIcon = transform.Find("Icon");
            // The name label and the clickable bg are both looked up under Tips, so Tips must
            // exist before this runs; PreInit calls InitUI for that reason.
            lblName = transTips.Find("name").GetComponent<UILabel>();
            Transform bg = transTips.Find("bg");
            UIEventListener.Get(bg.gameObject).onClick = OnClick_BtnTitleIcon;
        }

        void OnClick_BtnTitleIcon(GameObject obj)
        {
            
        }
        void ReceiveGetTitleInfo_Handler(object param)
        {
            transTips.gameObject.SetActive(false);
            transIcon.gameObject.SetActive(false);
            if (param != null)
            {
                // param must be a boxed int, because unboxing any other type throws; the config's
                // Id, not param itself, keys the language lookup.
                TitleStyleCfg cfg = CfgManager.GetConfigById<TitleStyleCfg>((int)param);
                lblName.text = QLanguage.GetLang(LangConfig.TITLESTYLE_WORDS, cfg.Id);
                transTips.gameObject.SetActive(true);
                transIcon.gameObject.SetActive(true);
            }
        }
    }
}
