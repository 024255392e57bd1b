/*
 * Rename dialog for the guild: it shows the current name, takes a new one, asks for confirmation
 * in a common popup, then sends the rename request and closes. Control passes from OnClickOK,
 * which checks the input, to the popup, whose OK callback is ComfirmGuildRename. That method
 * builds the request from the input field and closes the dialog right after sending, without
 * waiting for a reply.
 */
using System.Collections.Generic;

namespace MELVERIX
{
    public class QGuildRenameUIController : QBaseController
    {
        UIInput inputGuildRename;
		/// <summary>
		/// Passed to QCommon.InputValidation as the length argument for the new name.
		/// </summary>
		private const int GUILD_NAME_INPUT_LIMIT = 8;

        public QGuildRenameUIController():base()
        {
        }

        protected override void PreInit()
        {
            InitUI();
        }

        void InitUI()
        {
            UnityEngine.Transform trans = transform.Find("Root/Panel");

            UnityEngine.Transform btnOK = trans.Find("ButtonOK");
            UIEventListener.Get(btnOK.gameObject).onClick = OnClickOK;

            UnityEngine.Transform btnClose = trans.Find("ButtonClose");
            UIEventListener.Get(btnClose.gameObject).onClick = ONClickClose;

            UILabel labelGuildName = trans.Find("LabelName").GetComponent<UILabel>();
            labelGuildName.text = QGuildData.Instance.guildDto.basic_info.name;

            inputGuildRename = trans.Find("Input").GetComponent<UIInput>();
            // The field starts empty, so pressing OK before typing goes to the empty-name tip in
            // OnClickOK.
            inputGuildRename.value = string.Empty;

            UILabel labelTitle = trans.Find("BG/Label").GetComponent<UILabel>();
            labelTitle.text = QLanguage.GetLangCustom("Guild_Rename_Title");

            UILabel labelNew = trans.Find("Input/New").GetComponent<UILabel>();
            labelNew.text = QLanguage.GetLangCustom("Guild_Rename_input");

            UILabel labelCurName = trans.Find("LabelCurName").GetComponent<UILabel>();
            labelCurName.text = QLanguage.GetLangCustom("Guild_CurName");

            UILabel labelPs = trans.Find("Ps").GetComponent<UILabel>();
            labelPs.text = QLanguage.GetLangCustom("Guild_Rename_Info");

            UILabel labelOk = btnOK.Find("Label").GetComponent<UILabel>();
            labelOk.text = QLanguage.GetLangCustom("Common_OK");

            UILabel labelClose = btnClose.Find("Label").GetComponent<UILabel>();
            labelClose.text = QLanguage.GetLangCustom("Common_Cancel");
        }

        void OnClickOK(UnityEngine.GameObject button)
        {
            // An empty value shows an auto tip and stops there. A non-empty value goes on only if
            // InputValidation returns true; otherwise this method itself shows nothing.
            if (inputGuildRename.value.Length <= 0)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Rename_Guild_null"), 3, 1);
            }
			else if(QCommon.InputValidation(inputGuildRename.value, GUILD_NAME_INPUT_LIMIT, 0))
			{
				string content = QLanguage.GetLangCustom("Confirm_GuildRename");
				List<string> texts = new List<string>()
				{
					QLanguage.GetLangCustom("Common_Cancel"),
					QLanguage.GetLangCustom("Common_OK")
				};
				// The callbacks are matched to the button texts by index. Cancel has a null
				// callback and only dismisses the popup, while OK runs ComfirmGuildRename.
				List<QCommonPopupUIController.Callback> callbacks = new List<QCommonPopupUIController.Callback>()
				{
					null,
					ComfirmGuildRename,
				};
				QCommon.CreateCommonPopup(content, texts, callbacks, 0,
					null, null, false);
			}
        }

        void ComfirmGuildRename()
        {
            // The name is read from the input again when the confirmation fires, not kept from the
            // OK click.
            ProtoBuf.RenameGuildRequest request = new ProtoBuf.RenameGuildRequest
            {
                new_name = inputGuildRename.value,
            };
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_RENAME_GUILD, request);

            // The dialog closes as soon as the message is sent. Any result has to be handled
            // wherever the reply to MSG_RENAME_GUILD is processed.
            QUIManager.Instance.RemoveUIByName("UI_GuildRename");
        }

        void ONClickClose(UnityEngine.GameObject button)
        {
            QUIManager.Instance.RemoveUIByName("UI_GuildRename");
        }
    }
}
