/*
 * Runs the account-entry dialog of the login flow. PreInit takes the shared QLoginData instance,
 * fills the input with the cached user name, wires the confirm and close buttons and sets the
 * localised labels. Confirm writes the typed name back to that data and either shows a tip for an
 * empty name or removes the dialog through QUIManager. On the Windows login platform it also sets
 * the SDK login flag and copies the name into CacheUserId. Close only removes the dialog.
 */
using UnityEngine;
using ProtoBuf;

/// <summary>
/// 登錄輸入帳號頁面
/// </summary>
namespace MELVERIX
{
    /// <summary>
    /// This class relevant with prefab: Assets/Resources/NGUI/UI_LoginAccount.prefab
    /// </summary>
    public class QLoginAccountUIController : QBaseController
    {
        #region Private fields

        private UIInput InputAccount;
        /// <summary>
        /// Shared login data singleton; the cached name read here and written on confirm outlives
        /// this dialog.
        /// </summary>
        private QLoginData data = null;

        #endregion

        #region Unity defined methods
        public QLoginAccountUIController() : base()
        {
        }

        protected override void PreInit()
        {
            // Must be set before InitUI, which reads CachedUserName to prefill the input.
            data = QLoginData.Instance;
            InitUI();
        }

         #region Private methods
        private void InitUI()
        {
            Transform ui = transform.Find("Root/Panel");
            InputAccount = ui.Find("InputAccount").GetComponent<UIInput>();

            Transform btnConfirm = ui.Find("BtnLogin");
            Transform btnClose = ui.Find("BtnClose");
            InputAccount.value = data.CachedUserName;
            UIEventListener.Get(btnConfirm.gameObject).onClick = this.OnClick_BtnConfirm;
            UIEventListener.Get(btnClose.gameObject).onClick = this.OnClick_BtnClose;

            UILabel labelAccount = InputAccount.transform.Find("LabelAccount").GetComponent<UILabel>();
            labelAccount.text = QLanguage.GetLangCustom("Login_account");

            UILabel btnConfirmLabel = btnConfirm.Find("Label").GetComponent<UILabel>();
            btnConfirmLabel.text = QLanguage.GetLangWithSpace("Common_OK", 1);
        }

        private void OnClick_BtnConfirm(GameObject obj)
        {
            // The name is cached before the empty check, so an empty entry also overwrites the
            // cached name.
            data.CachedUserName = InputAccount.value;
            if (InputAccount.value.Length <= 0)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Login_UserNameNull"), 3, 1, 0);
            }
            else
            {
                CloseUI();
            }
            // On the Windows login platform the SDK login is marked successful on every confirm,
            // even when the name is empty, and the account name stands for the SDK's user id.
            if (GameConfig.platformType == LoginPlatformType.LOGIN_WINDOWS)
            {
                SDKManager.loginSDKSuccess = true;
                data.CacheUserId = data.CachedUserName;
            }
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            CloseUI();
        }

        private void CloseUI()
        {
            // The name must match the one this dialog is registered under in QUIManager, or the
            // dialog will not be removed.
            QUIManager.Instance.RemoveUIByName("UI_LoginAccount");
        }

        #endregion

        #endregion
        //End of class
    }

}
