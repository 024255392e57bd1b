/*
 * Builds the login panel. It plays a login effect, fills the statement label with link markup that
 * opens a browser when clicked, and lays out three login buttons that stay disabled until the
 * agree mark is toggled on. PreInit builds the UI; PostInit registers the Login_ShowWaiting
 * handler that shows or hides the waiting panel, and DoDestroy unregisters it.
 */
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
	public class QLoginSDKUIController : QBaseController
	{
		Transform agreeMarkTrans;

		/// <summary>
		/// The url tags are what OnClick_Statement reads back at the clicked point.
		/// </summary>
		const string StatementStr = "I have read and agree to the " +
			"[url=http://www.publisher.example/en-us/zc/termsofservice.shtml][u][00ff00]Terms of Service[-][/u][/url]" +
			" and " +
			"[url=http://www.publisher.example/en-us/zc/privacypolicy.shtml][u][00ff00]Privacy Policy[-][/u][/url]";

		/// <summary>
		/// Slot i holds child "Btn{i+1}", renamed "1" to "3" so OnClick_Login can parse its index
		/// from the name.
		/// </summary>
		Transform[] loginBtns = new Transform[3];

		Transform waitingTrans;
		
		protected override void PreInit()
		{
			InitUI();
		}

		protected override void PostInit()
		{
			QEventCenter.Instance.RegisterEvent(QEventType.Login_ShowWaiting, ShowWaiting_Handler);
		}

		protected override void DoDestroy()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.Login_ShowWaiting, ShowWaiting_Handler);
		}

		private void InitUI()
		{
			var trans = transform.Find("Root/Panel");

			var bottom = trans.Find("Anchor_Bottom");
			QFxManager.Instance.CreateFx("8_UI_Login_01", 3, bottom, Vector3.zero, Quaternion.identity);

			var c = trans.Find("Anchor_Center/Login");
			UILabel label = c.Find("Statement/Desc").GetComponent<UILabel>();
			label.text = StatementStr;
			UIEventListener.Get(label.gameObject).onClick = OnClick_Statement;

			waitingTrans = trans.Find("Anchor_Center/Waiting");
			waitingTrans.gameObject.SetActive(false);

			var loginBtnPanel = c.Find("Btns");
			for(int i = 0; i < loginBtns.Length;i++)
			{
				loginBtns[i] = loginBtnPanel.Find("Btn" + (i + 1));
				loginBtns[i].name = (i + 1).ToString();

				UIEventListener.Get(loginBtns[i].gameObject).onClick = OnClick_Login;
				// Buttons start disabled; OnClick_Agree enables them once the agree mark is shown.
				QCommon.SetBtnEnabled(loginBtns[i], false);
			}
			ShowLoginBtns();

			var agreeBtn = c.Find("Statement/BtnAgree");
			UIEventListener.Get(agreeBtn.gameObject).onClick = OnClick_Agree;
			agreeMarkTrans = agreeBtn.Find("Mark");
			agreeMarkTrans.gameObject.SetActive(false);
		}

		private void OnClick_Statement(GameObject obj)
		{
			UILabel label = obj.GetComponent<UILabel>();
			if (label != null)
			{
				string url = label.GetUrlAtPosition(UICamera.lastHit.point);
				if (!string.IsNullOrEmpty(url))
				{
					Application.OpenURL(url);
				}
			}
		}

		/// <summary>
		/// Clicks within 2 seconds of the last accepted click are ignored; since this starts at 0,
		/// clicks in the first 2 seconds of play are ignored too.
		/// </summary>
		float LatelyOnClickTime = 0.0f;
		private void OnClick_Login(GameObject obj)
		{
			if (Time.time - LatelyOnClickTime <= 2)
				return;
			LatelyOnClickTime = Time.time;

			int index = int.Parse(obj.name);
			// Only the third button reacts, by showing the waiting panel.
			if (index == 3)
			{
				waitingTrans.gameObject.SetActive(true);
			}
		}

		private void OnClick_Agree(GameObject obj)
		{
			// Toggles the mark, then sets every login button to match its new visibility.
			agreeMarkTrans.gameObject.SetActive(!agreeMarkTrans.gameObject.activeSelf);

			for (int i = 0; i < loginBtns.Length; i++)
			{
				QCommon.SetBtnEnabled(loginBtns[i], agreeMarkTrans.gameObject.activeSelf);
			}
		}

		private void ShowLoginBtns()
		{
			bool hasGuestLogin = false;
			int width = 206;
			int space = 60;
			// Without guest login two buttons are placed: total width 206*2+60 = 472, first centre
			// -236+103 = -133, so buttons 2 and 3 sit at -133 and 133.
			int count = width * (hasGuestLogin ? 3 : 2) + space * (hasGuestLogin ? 2 : 1);
			int start = -count / 2 + width / 2;
			int offset = 0;

			// Slot 0 is the guest button; it is hidden and skipped by the layout loop when guest
			// login is off.
			loginBtns[0].gameObject.SetActive(hasGuestLogin);

			for (int i = (hasGuestLogin ? 0 : 1); i < loginBtns.Length; i++)
			{
				loginBtns[i].localPosition = new Vector3(start + offset * (space + width), 0, 0);
				offset++;
			}
		}

		private void ShowWaiting_Handler(object param)
		{
			// The event parameter must be a boxed bool, otherwise the cast throws.
			bool show = (bool)param;
			waitingTrans.gameObject.SetActive(show);
		}
	}
}
