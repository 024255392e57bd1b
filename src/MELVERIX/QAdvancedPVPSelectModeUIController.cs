/*
 * Presents the mode picker for 2v2, 3v3 and 5v5 advanced PVP. Each mode button stores the chosen
 * type in the shared QAdvancedPVPData singleton, and may ask it to open its UI. It then broadcasts
 * a mode-refresh event and closes this window by name.
 */
using UnityEngine;

using ProtoBuf;

namespace MELVERIX
{
    public class QAdvancedPVPSelectModeUIController : QBaseController
    {
        /// <summary>
        /// Defaults to true. When cleared through IsCallOpen, a mode button only records the choice
        /// and sends the event, and OpenUI is not called.
        /// </summary>
        private bool mIsCallOpen = true; //是否打开pvp主界面 3v3排行的时候不需要

        /// <summary>
        /// Write-only. It must be set before a mode button is clicked to take effect.
        /// </summary>
        public bool IsCallOpen
        {
            set { mIsCallOpen = value; }
        }

        protected override void PreInit()
        {
            InitUI();
        }

        private void InitUI()
        {
            Transform trans_Panel = transform.Find("Root/Panel");

            Transform trans_Top = trans_Panel.Find("Top");

            Transform trans_close = trans_Top.Find("BtnClose");
            Transform trans_2v2 = trans_Top.Find("2v2");
            Transform trans_3v3 = trans_Top.Find("3v3");
            Transform trans_5v5 = trans_Top.Find("5v5");

            UIEventListener.Get(trans_2v2.gameObject).onClick = OnClickTwoPetBtn;
            UIEventListener.Get(trans_3v3.gameObject).onClick = OnClickThreePetBtn;
            UIEventListener.Get(trans_5v5.gameObject).onClick = OnClickFivePetBtn;

            UIEventListener.Get(trans_close.gameObject).onClick = OnClickClose;

            UILabel lblDesc = trans_Top.Find("Label").GetComponent<UILabel>();

            lblDesc.text = QLanguage.GetLangCustom("AdvancePvp_ModeDesc");

            UILabel lblTitle = trans_Top.Find("Title/LabelTitle").GetComponent<UILabel>();
            lblTitle.text = QLanguage.GetLangCustom("Rank_Guild_Battle");
        }

        private void OnClickTwoPetBtn(GameObject obj)
        {
            // The type is stored before OpenUI and the event, so both see the new choice. The
            // window is removed last.
            QAdvancedPVPData.Instance.mSelectType = AdvancedPvpType.ADVANCED_PVP_PET_2;
            if (mIsCallOpen)
            {
                QAdvancedPVPData.Instance.OpenUI();
            }
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_ADVANCED_REFRESH_SELECTE_MODE, null);
            QUIManager.Instance.RemoveUIByName("UI_AdvancedPVPSelectMode");
        }

        private void OnClickThreePetBtn(GameObject obj)
        {
            // Same steps as the 2v2 button, with the 3-pet type.
            QAdvancedPVPData.Instance.mSelectType = AdvancedPvpType.ADVANCED_PVP_PET_3;
            if (mIsCallOpen)
            {
                QAdvancedPVPData.Instance.OpenUI();
            }
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_ADVANCED_REFRESH_SELECTE_MODE, null);
            QUIManager.Instance.RemoveUIByName("UI_AdvancedPVPSelectMode");
        }

        private void OnClickFivePetBtn(GameObject obj)
        {
            // Same steps as the 2v2 button, with the 5-pet type.
            QAdvancedPVPData.Instance.mSelectType = AdvancedPvpType.ADVANCED_PVP_PET_5;
            if (mIsCallOpen)
            {
                QAdvancedPVPData.Instance.OpenUI();
            }
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_ADVANCED_REFRESH_SELECTE_MODE, null);
            QUIManager.Instance.RemoveUIByName("UI_AdvancedPVPSelectMode");
        }

        private void OnClickClose(GameObject obj)
        {
            // Closing without picking leaves mSelectType unchanged and sends no refresh event.
            QUIManager.Instance.RemoveUIByName("UI_AdvancedPVPSelectMode");
        }
    }
}
