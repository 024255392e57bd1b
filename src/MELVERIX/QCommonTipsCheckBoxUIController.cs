/*
 * Shows a confirm dialog with OK and Cancel buttons and a "don't remind again" toggle. The caller
 * passes text, a storage key and two callbacks through SetParam, which must run before any click.
 * Either button removes the UI, stores 1 under the key if the toggle is on, then runs its own
 * callback: index 0 for OK, index 1 for Cancel.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
	public class QCommonTipsCheckBoxUIController : QBaseController
	{

		/// <summary>
		/// 传入参数Key: 
		/// 提示文字
		/// </summary>
		public const string KEY_CONTENT = "content";

		/// <summary>
		/// 传入参数Key: 
		/// 按钮回调
		/// </summary>
		public const string KEY_BTN_CALLBACK = "btn_callback";
		public delegate void Callback();

		/// <summary>
		/// 传入参数Key: 
		/// 本地永久存储KEY
		/// </summary>
		public const string KEY_LOCAL_KEY = "localKey";

		/// <summary>
		/// Must hold at least two entries, OK at 0 and Cancel at 1; either may be null.
		/// </summary>
		List<Callback> callBackList = null;


		UILabel Content;

		Transform btnOK;
		Transform btnCancle;

		UIToggle checkBoxLocal;
		string localkey;

		protected override void PreInit()
		{
			InitUI();
		}

		/// <summary>
		/// All three keys must be present with the right types, or the indexer or casts throw.
		/// </summary>
		public void SetParam(Dictionary<string,object> dic)
		{
			string content = (string)dic[KEY_CONTENT];
			Content.text = content;

			localkey = (string)dic[KEY_LOCAL_KEY];

			callBackList = (List<Callback>) dic[KEY_BTN_CALLBACK];
		}

		private void InitUI()
		{
			Transform tempPanel = transform.Find("Root/Panel");

			Content = tempPanel.Find("Content").GetComponent<UILabel>();

			btnOK = tempPanel.Find("Btns/BtnOK");
			btnCancle = tempPanel.Find("Btns/BtnCancle");

			UIEventListener.Get(btnOK.gameObject).onClick = OnClick_BtnOK;
			UIEventListener.Get(btnCancle.gameObject).onClick = OnClick_BtnCancle;

			checkBoxLocal = tempPanel.Find("Tips").GetComponent<UIToggle>();
			UILabel checkBtnLabel = checkBoxLocal.transform.Find("Label").GetComponent<UILabel>();
			checkBtnLabel.text = QLanguage.GetLangCustom("Common_NextStopRemind");

			UILabel cancleLabel = btnCancle.Find("Label").GetComponent<UILabel>();
			cancleLabel.text = QLanguage.GetLangWithSpace("Common_Cancel");

			UILabel okLabel = btnOK.Find("Label").GetComponent<UILabel>();
			okLabel.text = QLanguage.GetLangWithSpace("SKILL_Confirm");
		}

		void OnClick_BtnOK(GameObject obj)
		{
			CloseUI();
			if (callBackList[0] != null)
			{
				callBackList[0]();
			}
		}

		void OnClick_BtnCancle(GameObject obj)
		{
			CloseUI();
			if (callBackList[1] != null)
			{
				callBackList[1]();
			}
		}

		/// <summary>
		/// Only ever writes 1; an unchecked toggle leaves any stored value as it was.
		/// </summary>
		void OnChangeLocalValue()
		{
			//设置本地永久
			if (checkBoxLocal.value == true)
			{
				QYSerializeData.SetInt(localkey, 1);
			}
		}

		void CloseUI()
		{
			// The UI is removed before the toggle value is saved.
			QUIManager.Instance.RemoveUIByName("UI_CommonTipsCheckBox");

			OnChangeLocalValue();
		}
	}
}
