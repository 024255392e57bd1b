/*
 * Runs the HUD overlay inside the city ruins map, either by handing every action to an attached
 * Lua script or, when none attaches, in C#. On the C# path, PreInit loads the current layer's
 * config and the refresh hold time. InitUI grafts the UI_CityRuinsTips prefab into the panel and
 * caches its widgets. PostInit then requests the ruins state. Event handlers update the box and
 * monster refresh displays, the record list and the key count. Update drives the end and exit
 * countdowns and re-requests state after a refresh, sharing the exit, end and refresh flags with
 * the handlers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
	public class QCityRuinsUIController : QMapUIController
	{
		private QCountDownLabelController TimeLeftCtrller;

		private UILabel BoxRefreshDesc;

		private UILabel MonsterRefreshDesc;

		private UILabel BoxRefreshCountDownLabel;

		private UILabel MonsterRefreshCountDownLabel;

		private QCountDownLabelController BoxRefreshCountDownCtrller;

		private QCountDownLabelController MonsterRefreshCountDownCtrller;

		/// <summary>
		/// Set by a monster refresh push; while true, Update counts monster_refresh_countdown up to
		/// KeepRefreshTime and then asks for state again.
		/// </summary>
		private bool MonsterAlreadyRefresh;

		/// <summary>
		/// Box counterpart of MonsterAlreadyRefresh, driving box_refresh_countdown.
		/// </summary>
		private bool BoxAlreadyRefresh;

		private Transform BtnShowInfo;

		private Transform AllInfo;

		private UIGrid AllInfoGrid;

		private Transform TemplateItem;

		private Transform PartInfo;

		/// <summary>
		/// Clones of TemplateItem currently in the grid, one per record string; destroyed and
		/// rebuilt on each record update.
		/// </summary>
		private List<Transform> recordObjList = new List<Transform>();

		private UILabel ExitCountdown;

		private UILabel EndCountdown;

		private BaseLua baseLua;

		/// <summary>
		/// True when a Lua component was attached; then data, the config and the widgets stay
		/// unset, and every branch guarded by this flag is skipped.
		/// </summary>
		private bool IsUsingLua;

		/// <summary>
		/// Starts true, so the full info block is shown first; toggled by BtnShowInfo.
		/// </summary>
		private bool IsShowInfo = true;

		/// <summary>
		/// Set once the activity has 10 or fewer seconds left; it stops a manual exit from being
		/// started.
		/// </summary>
		private bool WillEnd;

		private QCityRuinsData data;

		private CityruinsCfg curCityRuinsCfg;

		/// <summary>
		/// Seconds, parsed from Para1 of misc config 570005, for which an already-refreshed state
		/// is held before state is requested again.
		/// </summary>
		private int KeepRefreshTime;

		private Transform BtnCityRuinsHelp;

		private Transform BtnCityRuinsBuyKey;

		private Transform BtnCityRuinsUpLayer;

		private Transform BtnCityRuinsDownLayer;

		private UILabel CityRuinsKeyCount;

		/// <summary>
		/// Seconds since the exit was started; the scene changes when it reaches 10.
		/// </summary>
		private float exiting_countdown;

		private float box_refresh_countdown;

		private float monster_refresh_countdown;

		protected override void PreInit()
		{
			// Set before base.PreInit runs, so it is already true during the base setup.
			base.IsInCityRuins = true;
			base.PreInit();
			string lua_path = "city_ruins/city_ruins_ui:ui_cityruins";
			this.baseLua = QCommon.AddBaseLua(base.gameObject, lua_path);
			// A null result from AddBaseLua selects the C# path below.
			this.IsUsingLua = (this.baseLua != null);
			if (!this.IsUsingLua)
			{
				this.data = QCityRuinsData.Instance;
				// The config is keyed by the current layer number.
				this.curCityRuinsCfg = CfgManager.GetConfigById<CityruinsCfg>(QYGlobalData.Instance.CityRuinsLayer, false);
				int id = 570005;
				MiscCfg configById = CfgManager.GetConfigById<MiscCfg>(id, false);
				// int.Parse throws if Para1 is not an integer string.
				this.KeepRefreshTime = int.Parse(configById.Para1);
				// InitUI reads data.KeyCount and curCityRuinsCfg.IsPvp, so both must be assigned
				// before this call.
				this.InitUI();
			}
		}

		protected override void PostInit()
		{
			base.PostInit();
			if (!this.IsUsingLua)
			{
				this.data.RequestGetCityRuinsState();
				// Applies IsShowInfo, showing the full or partial info block.
				this.UpdateCityRuinsInfo();
			}
		}

		protected override void RegisterEvent()
		{
			base.RegisterEvent();
			if (!this.IsUsingLua)
			{
				// These button fields come from InitUI and are null on the Lua path, which is why
				// this block is guarded.
				UIEventListener.Get(this.BtnShowInfo.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnCityRuinsShowInfo);
				UIEventListener.Get(this.BtnCityRuinsBuyKey.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnCityRuinsBuyKey);
				UIEventListener.Get(this.BtnCityRuinsHelp.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnCityRuinsHelp);
				UIEventListener.Get(this.BtnCityRuinsUpLayer.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnCityRuinsUpLayer);
				UIEventListener.Get(this.BtnCityRuinsDownLayer.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnCityRuinsDownLayer);
				QEventCenter.Instance.RegisterEvent(QEventType.EVENT_CITY_RUINS_UPDATE_STATE, new QEventCenter.Event_Handler(this.UpdateCityRuinsState_Handler));
				QEventCenter.Instance.RegisterEvent(QEventType.EVENT_CITY_RUINS_UPDATE_REFRESH, new QEventCenter.Event_Handler(this.UpdateCityRuinsRefreshState_Handler));
				QEventCenter.Instance.RegisterEvent(QEventType.EVENT_CITY_RUINS_CANCEL_EXIT, new QEventCenter.Event_Handler(this.CancelExit_Handler));
				QEventCenter.Instance.RegisterEvent(QEventType.EVENT_CITY_RUINS_UPDATE_RECORD, new QEventCenter.Event_Handler(this.UpdateRecordList_Handler));
				QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_BAG_DATA, new QEventCenter.Event_Handler(this.UpdateBagData_Handler));
			}
		}

		protected override void UnregisterEvent()
		{
			base.UnregisterEvent();
			if (!this.IsUsingLua)
			{
				// Fresh delegates over the same methods compare equal to the registered ones, so
				// each handler is removed.
				QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_CITY_RUINS_UPDATE_STATE, new QEventCenter.Event_Handler(this.UpdateCityRuinsState_Handler));
				QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_CITY_RUINS_UPDATE_REFRESH, new QEventCenter.Event_Handler(this.UpdateCityRuinsRefreshState_Handler));
				QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_CITY_RUINS_CANCEL_EXIT, new QEventCenter.Event_Handler(this.CancelExit_Handler));
				QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_CITY_RUINS_UPDATE_RECORD, new QEventCenter.Event_Handler(this.UpdateRecordList_Handler));
				QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_BAG_DATA, new QEventCenter.Event_Handler(this.UpdateBagData_Handler));
			}
		}

		private void InitUI()
		{
			Transform panelTrans = base.transform.Find("Root/Panel");
			// The tips prefab is loaded as its own UI, then renamed and reparented under this
			// panel.
			Transform tipsTrans = QUIManager.Instance.LoadUI("UI_CityRuinsTips").transform;
			tipsTrans.name = "CityRuins";
			tipsTrans.parent = panelTrans;
			tipsTrans.LocalNormalize();
			Camera rootCamera = base.transform.Find("Root/Camera").GetComponent<Camera>();
			UIAnchor anchorTL = tipsTrans.Find("Anchor_TL").GetComponent<UIAnchor>();
			UIAnchor anchorTR = tipsTrans.Find("Anchor_TR").GetComponent<UIAnchor>();
			UIAnchor anchorBR = tipsTrans.Find("Anchor_BR").GetComponent<UIAnchor>();
			// All three anchors use this UI's camera, so they position against this view.
			anchorTL.uiCamera = rootCamera;
			anchorTR.uiCamera = rootCamera;
			anchorBR.uiCamera = rootCamera;
			tipsTrans.gameObject.SetActive(true);
			Transform infoTrans = tipsTrans.Find("Anchor_TL/CityRuinsInfo");
			this.TimeLeftCtrller = infoTrans.Find("TimeLeft/Label").GetComponent<QCountDownLabelController>();
			this.BoxRefreshCountDownCtrller = infoTrans.Find("Box/Label").GetComponent<QCountDownLabelController>();
			this.BoxRefreshCountDownLabel = this.BoxRefreshCountDownCtrller.transform.GetComponent<UILabel>();
			this.BoxRefreshDesc = infoTrans.Find("Box/RefreshDesc").GetComponent<UILabel>();
			this.MonsterRefreshCountDownCtrller = infoTrans.Find("Monster/Label").GetComponent<QCountDownLabelController>();
			this.MonsterRefreshCountDownLabel = this.MonsterRefreshCountDownCtrller.transform.GetComponent<UILabel>();
			this.MonsterRefreshDesc = infoTrans.Find("Monster/RefreshDesc").GetComponent<UILabel>();
			this.BtnShowInfo = infoTrans.Find("BtnShowInfo");
			this.AllInfo = infoTrans.Find("AllInfo");
			this.AllInfoGrid = this.AllInfo.Find("List/Grid").GetComponent<UIGrid>();
			this.TemplateItem = this.AllInfoGrid.transform.Find("TemplateItem");
			// The template stays hidden; only its clones are shown.
			this.TemplateItem.gameObject.SetActive(false);
			this.PartInfo = infoTrans.Find("PartInfo");
			Transform keyTrans = tipsTrans.Find("Anchor_TR/CityRuinsKey");
			this.BtnCityRuinsHelp = keyTrans.Find("BtnHelp");
			this.BtnCityRuinsBuyKey = keyTrans.Find("BtnBuyKey");
			this.CityRuinsKeyCount = keyTrans.Find("Count").GetComponent<UILabel>();
			UILabel mapNameLabel = panelTrans.Find("M_Anchor_TR/Info/MapName").GetComponent<UILabel>();
			Transform layerTrans = tipsTrans.Find("Anchor_BR/CityRuinsLayer");
			this.BtnCityRuinsUpLayer = layerTrans.Find("BtnPreLayer");
			this.BtnCityRuinsDownLayer = layerTrans.Find("BtnNextLayer");
			this.ExitCountdown = tipsTrans.Find("ExitCountdown").GetComponent<UILabel>();
			// Both countdown labels start hidden until an exit or the activity's end begins.
			this.ExitCountdown.gameObject.SetActive(false);
			this.EndCountdown = tipsTrans.Find("EndCountdown").GetComponent<UILabel>();
			tipsTrans.Find("EndCountdown/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("CityRuins_Will_End_Desc");
			this.EndCountdown.gameObject.SetActive(false);
			// The up button is enabled only below layer 4 and the down button only above layer 1;
			// on layer 1, for example, only up works.
			QCommon.SetBtnEnabled(this.BtnCityRuinsUpLayer, QYGlobalData.Instance.CityRuinsLayer < 4);
			QCommon.SetBtnEnabled(this.BtnCityRuinsDownLayer, QYGlobalData.Instance.CityRuinsLayer > 1);
			this.CityRuinsKeyCount.text = this.data.KeyCount.ToString();
			// IsPvp equal to 1 gives a red tag and the PK mode name; any other value gives green
			// and the safe name. With map text M and mode name N, the label becomes "M
			// [ff0000][N][-]", so N shows in brackets and [-] ends the color.
			string modeColorTag = " " + ((this.curCityRuinsCfg.IsPvp != 1) ? "[00ff00][" : "[ff0000][");
			string modeName = QLanguage.GetLangCustom((this.curCityRuinsCfg.IsPvp != 1) ? "CityRuins_ModeSafe" : "CityRuins_ModePk") + "][-]";
			mapNameLabel.text = mapNameLabel.text + modeColorTag + modeName;
			// This counter runs to the activity's close; Update watches its timeCount for the last
			// 10 seconds.
			this.TimeLeftCtrller.SetCountDownTimeAux(QActivitySummaryData.Instance.GetLeftCloseTime(210054), QCountDownLabelController.ShowTimeType.Normal, false);
			// Fills the record list from data right away, without waiting for an event.
			this.UpdateRecordList_Handler(null);
		}

		protected override void OnClick_BtnExitScene(GameObject obj)
		{
			if (this.IsUsingLua)
			{
				if (this.baseLua != null)
				{
					this.baseLua.CallLuaFunction("on_click_btn_exit_scene", new object[0]);
				}
			}
			else if (!this.WillEnd && !this.data.isInExiting)
			{
				// Reached only when no end countdown is running and no exit is in progress, so a
				// repeated click does not restart the timer. The timer starts at zero and Update
				// changes the scene after 10 seconds.
				this.exiting_countdown = 0f;
				this.ExitCountdown.gameObject.SetActive(true);
				this.data.isInExiting = true;
				// Tells other listeners that an exit has started.
				QEventCenter.Instance.SendEvent(QEventType.EVENT_CITY_RUINS_EXITING, null);
			}
		}

		private void UpdateBagData_Handler(object param)
		{
			if (this.IsUsingLua)
			{
				if (this.baseLua != null)
				{
					this.baseLua.CallLuaFunction("update_bag_data_Handler", new object[0]);
				}
			}
			else
			{
				// The key count is read again from the bag and stored back into data before it is
				// shown.
				this.data.KeyCount = this.data.GetKeyCountInBag();
				this.CityRuinsKeyCount.text = this.data.KeyCount.ToString();
			}
		}

		private void UpdateRecordList_Handler(object param)
		{
			// The old clones are destroyed first, so repeated updates do not stack entries.
			for (int i = 0; i < this.recordObjList.Count; i++)
			{
				UnityEngine.Object.Destroy(this.recordObjList[i].gameObject);
			}
			this.recordObjList.Clear();
			// One clone per record; an empty RecordList leaves the grid empty.
			for (int i = 0; i < this.data.RecordList.Count; i++)
			{
				Transform itemTrans = UnityEngine.Object.Instantiate(this.TemplateItem.gameObject).transform;
				itemTrans.gameObject.SetActive(true);
				itemTrans.name = "Item" + i;
				itemTrans.parent = this.AllInfoGrid.transform;
				itemTrans.LocalNormalize();
				UILabel recordLabel = itemTrans.Find("Label").GetComponent<UILabel>();
				recordLabel.text = this.data.RecordList[i];
				this.recordObjList.Add(itemTrans);
			}
			// The grid lays out its new children on its next update.
			this.AllInfoGrid.repositionNow = true;
		}

		private void OnClick_BtnCityRuinsBuyKey(GameObject obj)
		{
			QCommon.CheckBuyType(0xb);
		}

		private void OnClick_BtnCityRuinsHelp(GameObject obj)
		{
			QUIManager.Instance.CreateHelpUi(230101);
		}

		private void OnClick_BtnCityRuinsUpLayer(GameObject obj)
		{
			// Up walks the player to the config's next-story point through path-finding; the layer
			// is not switched here.
			this.StartAutoPathFinding(this.curCityRuinsCfg.PositionToNextStory);
		}

		private void OnClick_BtnCityRuinsDownLayer(GameObject obj)
		{
			// Down walks the player to the config's former-story point.
			this.StartAutoPathFinding(this.curCityRuinsCfg.PositionToFormerStory);
		}

		private void StartAutoPathFinding(int pointId)
		{
			QCommonFindPathController.Instance.StartMove(QYGlobalData.Instance.CurrentMapId, pointId, QCommonFindPathController.AutoFindPathType.CityRuins);
		}

		private void OnClick_BtnCityRuinsShowInfo(GameObject obj)
		{
			this.IsShowInfo = !this.IsShowInfo;
			this.UpdateTlCityRuinsInfo(this.IsShowInfo);
		}

		private void UpdateTlCityRuinsInfo(bool show)
		{
			this.AllInfo.gameObject.SetActive(show);
			this.PartInfo.gameObject.SetActive(!show);
			this.BtnShowInfo.localRotation = new Quaternion(0f, 0f, (float)((!show) ? 180 : 0), 0f);
		}

		private void UpdateCityRuinsState_Handler(object param)
		{
			// The param must be a QCityRuinsStateParam, or the cast throws InvalidCastException.
			QCityRuinsStateParam qcityRuinsStateParam = (QCityRuinsStateParam)param;
			this.UpdateBoxState(qcityRuinsStateParam.BoxRefreshTime);
			this.UpdateMonsterState(qcityRuinsStateParam.MonsterRefreshTime);
		}

		private void UpdateBoxState(int refresh_time)
		{
			// A positive time shows a countdown whose finish switches the text to "will refresh".
			// Zero or a negative time shows the finished-refresh text at once.
			if (refresh_time > 0)
			{
				this.BoxRefreshCountDownCtrller.onFinished = new QCountDownLabelController.OnFinished(this.BoxCountDownFinish);
				this.BoxRefreshCountDownCtrller.SetCountDownTimeAux(refresh_time, QCountDownLabelController.ShowTimeType.Normal, false);
				this.BoxRefreshCountDownLabel.gameObject.SetActive(true);
				this.BoxRefreshDesc.gameObject.SetActive(false);
			}
			else
			{
				this.BoxRefreshCountDownLabel.gameObject.SetActive(false);
				this.BoxRefreshDesc.text = QLanguage.GetLangCustom("Common_Finish_Refresh");
				this.BoxRefreshDesc.gameObject.SetActive(true);
			}
		}

		private void UpdateMonsterState(int refresh_time)
		{
			if (refresh_time > 0)
			{
				this.MonsterRefreshCountDownCtrller.onFinished = new QCountDownLabelController.OnFinished(this.MonsterCountDownFinish);
				this.MonsterRefreshCountDownCtrller.SetCountDownTimeAux(refresh_time, QCountDownLabelController.ShowTimeType.Normal, false);
				this.MonsterRefreshCountDownLabel.gameObject.SetActive(true);
				this.MonsterRefreshDesc.gameObject.SetActive(false);
			}
			else
			{
				this.MonsterRefreshDesc.text = QLanguage.GetLangCustom("Common_Finish_Refresh");
				this.MonsterRefreshCountDownLabel.gameObject.SetActive(false);
				this.MonsterRefreshDesc.gameObject.SetActive(true);
			}
		}

		private void BoxCountDownFinish()
		{
			this.BoxRefreshDesc.text = QLanguage.GetLangCustom("Common_Will_Refresh");
			this.BoxRefreshCountDownLabel.gameObject.SetActive(false);
			this.BoxRefreshDesc.gameObject.SetActive(true);
		}

		private void MonsterCountDownFinish()
		{
			this.MonsterRefreshDesc.text = QLanguage.GetLangCustom("Common_Will_Refresh");
			this.MonsterRefreshCountDownLabel.gameObject.SetActive(false);
			this.MonsterRefreshDesc.gameObject.SetActive(true);
		}

		private void UpdateCityRuinsRefreshState_Handler(object param)
		{
			RefreshCityRuinsMonsterPush refreshCityRuinsMonsterPush = (RefreshCityRuinsMonsterPush)param;
			// refresh_type 0 updates both box and monster, 2 only the box, and 1 only the monster.
			if (refreshCityRuinsMonsterPush.refresh_type == 0 || refreshCityRuinsMonsterPush.refresh_type == 2)
			{
				// Clearing onFinished keeps a countdown that finishes later from replacing the
				// already-refreshed text.
				this.BoxRefreshCountDownCtrller.onFinished = null;
				this.BoxRefreshDesc.text = QLanguage.GetLangCustom("Common_Already_Refresh");
				this.BoxRefreshCountDownLabel.gameObject.SetActive(false);
				this.BoxRefreshDesc.gameObject.SetActive(true);
				this.BoxAlreadyRefresh = true;
				// Restarts the hold timer that Update measures against KeepRefreshTime.
				this.box_refresh_countdown = 0f;
			}
			if (refreshCityRuinsMonsterPush.refresh_type == 0 || refreshCityRuinsMonsterPush.refresh_type == 1)
			{
				this.MonsterRefreshCountDownCtrller.onFinished = null;
				this.MonsterRefreshDesc.text = QLanguage.GetLangCustom("Common_Already_Refresh");
				this.MonsterRefreshCountDownLabel.gameObject.SetActive(false);
				this.MonsterRefreshDesc.gameObject.SetActive(true);
				this.MonsterAlreadyRefresh = true;
				this.monster_refresh_countdown = 0f;
			}
		}

		private void CancelExit_Handler(object param)
		{
			this.ExitCountdown.gameObject.SetActive(false);
			// Clearing the flag stops Update from counting toward the scene change; the next exit
			// click resets exiting_countdown to zero.
			this.data.isInExiting = false;
			QCommon.CreateAutoTips(QLanguage.GetLangCustom("CityRuins_CancelExit"), 3, 1, 0f);
		}

		private void UpdateCityRuinsInfo()
		{
			this.UpdateTlCityRuinsInfo(this.IsShowInfo);
		}

		protected void Update()
		{
			if (!this.IsUsingLua)
			{
				// Checked every frame while not exiting. It shows the remaining seconds clamped at
				// 0, so a timeCount of -2 shows 0.
				if (!this.data.isInExiting && this.TimeLeftCtrller.timeCount <= 10)
				{
					this.EndCountdown.gameObject.SetActive(true);
					int secondsLeft = Mathf.Max(0, this.TimeLeftCtrller.timeCount);
					this.EndCountdown.text = secondsLeft.ToString();
					this.WillEnd = true;
				}
				if (this.data.isInExiting)
				{
					this.exiting_countdown += Time.deltaTime;
					// Shows 11 minus the elapsed time, truncated: 0.4 s shows 10, 9.5 s shows 1,
					// and the scene changes once 10 s have passed.
					this.ExitCountdown.text = ((int)(11f - this.exiting_countdown)).ToString();
					if (this.exiting_countdown >= 10f)
					{
						// Cleared before the scene change so the flag does not stay set in the
						// shared data object.
						this.data.isInExiting = false;
						QSceneManager.Instance.ChangeScene(2048, -1, 0);
					}
				}
				if (this.BoxAlreadyRefresh)
				{
					this.box_refresh_countdown += Time.deltaTime;
					// When the hold reaches KeepRefreshTime, state is requested once and the flag
					// is cleared. If box and monster both expire in the same frame, two requests
					// are sent.
					if (this.box_refresh_countdown >= (float)this.KeepRefreshTime)
					{
						this.data.RequestGetCityRuinsState();
						this.BoxAlreadyRefresh = false;
					}
				}
				if (this.MonsterAlreadyRefresh)
				{
					this.monster_refresh_countdown += Time.deltaTime;
					if (this.monster_refresh_countdown >= (float)this.KeepRefreshTime)
					{
						this.data.RequestGetCityRuinsState();
						this.MonsterAlreadyRefresh = false;
					}
				}
			}
			// Runs on both the Lua and the C# paths.
			this.UpdateChatAndExpression();
		}
	}
}
