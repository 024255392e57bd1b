/*
 * Drives the entry panel for the city ruins activity. PreInit caches the QCityRuinsData singleton
 * and builds the UI. UpdateState then sets the open or closed sprite, the description, the
 * countdown and the open-time text, and enables the enter button only while the ruins are open.
 * The same refresh runs again on each EVENT_CITY_RUINS_UPDATE_STATE event, so the panel tracks
 * state changes while it is shown.
 */
using UnityEngine;

namespace MELVERIX
{
	public class QCityRuinsEnterUIController : QBaseController
	{
		private Transform BtnEnter;

		private UILabel OpenTimeDesc;

		private UISprite OpenState;

		private UILabel OpenStateDesc;

		private QCountDownLabelController CountdownLabel;

		private QCityRuinsData data;

		protected override void PreInit()
		{
			// data must be assigned before InitUI, because InitUI calls UpdateState, which reads
			// data.IsOpen.
			this.data = QCityRuinsData.Instance;
			this.InitUI();
		}

		protected override void RegisterEvent()
		{
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_CITY_RUINS_UPDATE_STATE, new QEventCenter.Event_Handler(this.UpdateCityRuinsState_Handler));
		}

		protected override void UnregisterEvent()
		{
			// A new delegate over the same instance method compares equal to the one added in
			// RegisterEvent, so this removes that handler.
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_CITY_RUINS_UPDATE_STATE, new QEventCenter.Event_Handler(this.UpdateCityRuinsState_Handler));
		}

		private void InitUI()
		{
			Transform panelTrans = base.transform.Find("Root/Panel");
			this.BtnEnter = panelTrans.Find("BtnEnter");
			Transform btnExitTrans = panelTrans.Find("BtnExit");
			Transform btnHelpTrans = panelTrans.Find("BtnHelp");
			UIEventListener.Get(this.BtnEnter.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnEnter);
			UIEventListener.Get(btnExitTrans.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnExit);
			UIEventListener.Get(btnHelpTrans.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnHelp);
			this.OpenTimeDesc = panelTrans.Find("Desc/Label").GetComponent<UILabel>();
			Transform countdownTrans = panelTrans.Find("Countdown");
			this.OpenState = countdownTrans.Find("OpenState").GetComponent<UISprite>();
			this.OpenStateDesc = countdownTrans.Find("OpenStateDesc").GetComponent<UILabel>();
			this.CountdownLabel = countdownTrans.Find("CountdownLabel").GetComponent<QCountDownLabelController>();
			// State is applied here, before the button captions are filled in; the captions do not
			// depend on it.
			this.UpdateState();
			UILabel enterLabel = this.BtnEnter.Find("Label").GetComponent<UILabel>();
			enterLabel.text = QLanguage.GetLangWithSpace("CityRuins_GetInto", 1);
			UILabel helpNoteLabel = btnHelpTrans.Find("note").GetComponent<UILabel>();
			helpNoteLabel.text = QLanguage.GetLangCustom("CityRuins_Help");
		}

		private void UpdateCityRuinsState_Handler(object param)
		{
			this.UpdateState();
		}

		private void UpdateState()
		{
			// When open, the countdown runs to closing time; when closed, it runs to the next
			// opening. Both branches and the open-time text query the same activity id, 210054.
			if (this.data.IsOpen)
			{
				this.OpenState.spriteName = "atlas_activity_ui_24";
				this.OpenStateDesc.text = QLanguage.GetLangCustom("CityRuins_Will_End_Desc");
				this.CountdownLabel.SetCountDownTimeAux(QActivitySummaryData.Instance.GetLeftCloseTime(210054), QCountDownLabelController.ShowTimeType.Normal, false);
			}
			else
			{
				this.OpenState.spriteName = "atlas_activity_ui_25";
				this.OpenStateDesc.text = QLanguage.GetLangCustom("CityRuins_Will_Start_Desc");
				this.CountdownLabel.SetCountDownTimeAux(QActivitySummaryData.Instance.GetLeftOpenTime(210054), QCountDownLabelController.ShowTimeType.Normal, false);
			}
			this.OpenTimeDesc.text = QActivitySummaryData.Instance.GetOpenTimeDesc(210054);
			// Enter is clickable exactly when the open branch above was taken.
			QCommon.SetBtnEnabled(this.BtnEnter, this.data.IsOpen);
		}

		private void OnClick_BtnEnter(GameObject obj)
		{
			// Even with the button enabled, the current game mode can refuse entry, and then only
			// a tip is shown.
			if (QGameModeManager.Instance.CanEnterCityRuins)
			{
				// This panel always enters with layer argument 1.
				this.data.EnterCityRuinsLayer(1);
			}
			else
			{
				QGameModeManager.Instance.ShowForbiddenTips();
			}
		}

		private void OnClick_BtnExit(GameObject obj)
		{
			QUIManager.Instance.RemoveUIByName("UI_CityRuinsEnter");
		}

		private void OnClick_BtnHelp(GameObject obj)
		{
			QUIManager.Instance.CreateHelpUi(230101);
		}
	}
}
