/*
 * Drives the totem scene: it moves itself 1000 units along x, loads two portal models and the
 * totem UI, and only shows the UI once the UI exists, both model slots have been processed and
 * PostInit has set _started. Loop state (the selected loop, the swipe mask and a ready signal)
 * lives in the QTotemData singleton, not in this object. Changing loop slides two locators through
 * the layer with iTween: the incoming one moves to the centre while the outgoing one moves off the
 * other side. Each tween calls EndChangeLoop, which commits the loop or hides the old model.
 */
using System.Collections;
using UnityEngine;

namespace MELVERIX
{
	public class QTotemController : QBaseController
	{
		/// <summary>
		/// Sizes the three slot arrays and is the modulus for locator and model indices, so loop n
		/// is drawn by model n % 2.
		/// </summary>
		private static int MAX_VISIBLE_BESIDE_LAYER {
			get { return 2; }
		}

		private static float TOTEM_SCENE_OFFSET {
			get { return 1000f; }
		}

		private static string ProtolNames {
			get { return "Model/TotemPortal"; }
		}

		/// <summary>
		/// Layer-local distance a locator slides during a loop change, negated when moving left.
		/// </summary>
		private Vector3 LoopMovingDistance { get {return new Vector3(10, 0f, 0f);} }

		/// <summary>
		/// Index of the locator that currently holds the visible model.
		/// </summary>
		private int currentLocator;
		/// <summary>
		/// Index into m_totems and m_totemsModels of the visible model.
		/// </summary>
		private int currentPos;

		private readonly Transform[] m_totemLocators = new Transform[MAX_VISIBLE_BESIDE_LAYER];
		private readonly GameObject[] m_totemsModels = new GameObject[MAX_VISIBLE_BESIDE_LAYER];
		private readonly QTotemPortal[] m_totems = new QTotemPortal[MAX_VISIBLE_BESIDE_LAYER];

		private Camera _sceneCamera;
		private Transform _mTransform;
		private Transform m_layer;

		private QTotemData _data;
		private QTotemUIController _uiController;
		private bool _started;

		/// <summary>
		/// Counts LoadModels passes; OnResReady needs it to equal MAX_VISIBLE_BESIDE_LAYER.
		/// </summary>
		private int _uiModelOK;
		/// <summary>
		/// Stops LoadUI from creating a second UI while one is being created.
		/// </summary>
		private bool _uiLoading;
		/// <summary>
		/// Set when PrepareTotemData had to request data; OnResReady then ends the message block
		/// instead of refreshing directly.
		/// </summary>
		private bool _waitForData;

		/// <summary>
		/// Backed by the QTotemData singleton, so any other reader of currentSelectedLoop sees the
		/// same value.
		/// </summary>
		private int currentLoop
		{
			get {return QTotemData.Instance.currentSelectedLoop; }
			set { QTotemData.Instance.currentSelectedLoop = value; }
		}
		
		private bool maskSceneEvent
		{
			get {return QTotemData.Instance.maskSceneEvent; }
			set { QTotemData.Instance.maskSceneEvent = value; }
		}

		/// <summary>
		/// Order matters: the locators must be found before LoadModels, because every model is
		/// parented to locator 0. Swipes are masked until UpdateTotemStatus_Handler clears the
		/// mask. OnResReady calls made here cannot pass yet, because _started is still false.
		/// </summary>
		protected override void PreInit ()
		{
			_started = false;

			PrepareTotemData();
			maskSceneEvent = true;
			_mTransform = transform;

			_mTransform.position = new Vector3(TOTEM_SCENE_OFFSET, 0.0f, 0.0f);
			_sceneCamera = _mTransform.Find ("Main Camera").GetComponent<Camera> ();

			SwipeRecognizer swipe = gameObject.AddComponent <SwipeRecognizer> ();
			swipe.OnGesture += OnSwipe;

			m_layer = transform.Find("Layers");
			for (int i = 0; i < MAX_VISIBLE_BESIDE_LAYER; i++)
			{
				m_totemLocators[i] = m_layer.Find("Locator_" + (i + 1));
			}

			currentLocator = 0;
			_uiModelOK = 0;
			LoadModels();
			LoadUI();
		}

		/// <summary>
		/// Sets _started before DoEnable, so that DoEnable's OnResReady or LoadUI call is the first
		/// one that can pass the gate.
		/// </summary>
		protected override void PostInit ()
		{
			_OnFirstUpdate ();
			_started = true;
			DoEnable ();
		}
		
		/// <summary>
		/// On a later enable, DoDisable has removed the UI, so LoadUI rebuilds it. If the UI still
		/// exists, the scene is refreshed through OnResReady.
		/// </summary>
		protected override void DoEnable ()
		{
			QSoundManager.Instance.MoveListenerTo(transform);
			if (_started)
			{
				_data.WaitForReady();
				if(_uiController != null) OnResReady();
				else LoadUI();
			}
		}

		private void _OnFirstUpdate()
		{
		}
		
		/// <summary>
		/// Stops any locator tweens and hides both models, so the next enable starts from
		/// ChangeLoop rather than from a half-finished slide.
		/// </summary>
		protected override void DoDisable ()
		{
			if(_uiController != null)
			{
				QUIManager.Instance.RemoveUIByName("UI_Totem");
				_uiController = null;
			}

			for (int i = 0; i < MAX_VISIBLE_BESIDE_LAYER; i++)
			{
				iTween.Stop(m_totemLocators[i].gameObject);
				m_totemsModels[i].SetActive(false);
			}

			_data.ResetSignal();
		}

		public override void PreDestroy ()
		{
			QSoundManager.Instance.MoveListenerToGlobal();
		}
		
		protected override void DoDestroy ()
		{
			QUIManager.Instance.RemoveUIByName("UI_Totem");
		}

		protected override void RegisterEvent()
		{
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TOTEM_UPDATE_LAYER_STATE, UpdateTotemStatus_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TOTEM_UPDATE_NODE, UpdateTotem_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TOTEM_LOOP_LEFT, TotemLoopLeft_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TOTEM_LOOP_RIGHT, TotemLoopRight_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TOTEM_NODE_ANIM_FINISHED, AnimFinished_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TOTEM_NODE_ACTION_FINISHED, ActionFinished_Handler);
		}

		protected override void UnregisterEvent()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TOTEM_UPDATE_LAYER_STATE, UpdateTotemStatus_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TOTEM_UPDATE_NODE, UpdateTotem_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TOTEM_LOOP_LEFT, TotemLoopLeft_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TOTEM_LOOP_RIGHT, TotemLoopRight_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TOTEM_NODE_ANIM_FINISHED, AnimFinished_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TOTEM_NODE_ACTION_FINISHED, ActionFinished_Handler);
		}

		/// <summary>
		/// _uiModelOK grows on every pass, whether or not a model was loaded, so it always ends at
		/// 2.
		/// </summary>
		private void LoadModels()
		{
			for(int i = 0; i < MAX_VISIBLE_BESIDE_LAYER; i++)
			{
				GameObject model = QResourceManager.LoadResource(ProtolNames);
				if(model != null)
				{
					// Appends the slot index so the two instances have different names.
					model.name = model.name + i;
					Transform modelTransform = model.transform;
					modelTransform.parent = m_totemLocators[0];
					modelTransform.LocalNormalize();	//mak sure normalized

					m_totemsModels[i] = model;
					m_totems[i] = model.GetComponent<QTotemPortal>();
					model.SetActive(false);
				}
				_uiModelOK++;
				OnResReady();
			}
		}
		
		/// <summary>
		/// Parents the UI under this controller and immediately tries the OnResReady gate.
		/// </summary>
		private void LoadUI()
		{
			if(_uiController == null && !_uiLoading)
			{
				_uiLoading = true;
				QUIManager.UI_Instance instance = QUIManager.Instance.CreateUI("UI_Totem");
				instance.objRoot.transform.parent = transform;
				
				_uiController = instance.objRoot.GetComponent<QTotemUIController>();
				OnResReady();
				_uiLoading = false;
			}
		}

		/// <summary>
		/// When there is no data, it requests the magic level and blocks MSG_GET_MAGIC_LEVEL
		/// messages. OnResReady ends that block once everything is loaded.
		/// </summary>
		private void PrepareTotemData()
		{
			_data = QTotemData.Instance;
			if(_data.noData)
			{
				_data.RequestGetMagicLevel();
				_waitForData = true;
				QMessageService.Instance.BeginBlockMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_MAGIC_LEVEL);
			}
			else
			{
				_waitForData = false;
			}
		}

		/// <summary>
		/// The three conditions can become true in any order, so LoadModels, LoadUI, DoEnable and
		/// PostInit all call this method.
		/// </summary>
		private void OnResReady()
		{
			if(_uiController != null && _uiModelOK == MAX_VISIBLE_BESIDE_LAYER && _started)
			{
				_uiController.gameObject.SetActive(true);
				if(_waitForData)
				{
					QMessageService.Instance.EndBlockMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_MAGIC_LEVEL);
					_waitForData = false;
				}
				else
				{
					UpdateTotemStatus_Handler(null);
				}
			}
		}

		//-------------------
		// Events
		//-------------------
		private void UpdateTotem_Handler(object param)
		{
			// The event parameter must be a bool telling whether the upgrade succeeded.
			bool success = (bool)param;
			_uiController.HideUINodeTip();
			_uiController.LockUpgradeButton(true);

			QTotemPortal totem = m_totems[currentPos];
			int id = _data.GetOpenableNodeId(currentLoop);
			if(success)
			{
				// After a success the openable id has already moved past the upgraded node. For
				// example, an openable id of 3 refreshes node 2.
				--id;
				int status = _data.GetNodeStatus(currentLoop, id);
				totem.UpdateTotemNodeState(id, status, true);
			}
			else
			{
				// On failure, the still-openable node is drawn with state 4 and gets the failure
				// effect.
				totem.UpdateTotemNodeState(id, 4, true);
				totem.AddFxOnNode(id, QTotemPortal.FailedFX, totem.failedFXOffset);
			}
			_uiController.ShowUpgradeTip(_data.curLayerCfg[currentLoop], _data.IsTotemFree(id), success);

			// Congratulation appears only on a success that clears the layer.
			if(success && _data.IsLayerCleared())
			{
				_uiController.ShowCongratulation();
			}
		}

		private void TotemLoopLeft_Handler(object param)
		{
			BeginChangeLoop(true);
		}

		private void TotemLoopRight_Handler(object param)
		{
			BeginChangeLoop(false);
		}

		/// <summary>
		/// Rebuilds the current loop, unlocks the UI and clears the swipe mask. SignalReady is
		/// followed straight away by ResetSignal.
		/// </summary>
		private void UpdateTotemStatus_Handler(object param)
		{
			ChangeLoop(currentLoop);
			_uiController.LockUI(false);
			_data.SignalReady();

			_data.ResetSignal();
			maskSceneEvent = false;
		}

		private void AnimFinished_Handler(object param)
		{
			int id = _data.GetOpenableNodeId(currentLoop);
			// Refreshes the openable node only when it is at most one past the animated node and
			// inside the node range. For example, animated node 2 with openable 3 refreshes node
			// 3, while openable 5 is skipped.
			if(id <= (int)param + 1 && id < QTotemData.LOOP_NODE_NUM && id >= 0)
			{
				QTotemPortal totem = m_totems[currentPos];
				int status = _data.GetNodeStatus(currentLoop, id);
				totem.UpdateTotemNodeState(id, status, true);
			}
		}

		private void ActionFinished_Handler(object param)
		{
			int id = _data.GetOpenableNodeId(currentLoop);
			QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TOTEM_UPDATE_UI, currentLoop);
			ShowUINodeTip(id);
		}

		/// <summary>
		/// Cancels pending node timer events so that they cannot act on the old loop.
		/// </summary>
		private void ChangeLoop(int loopID)
		{
			QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_UI_TOTEM_NODE_ANIM_FINISHED);
			QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_UI_TOTEM_NODE_ACTION_FINISHED);
			_data.ResetSignal();

			currentLoop = loopID;
			// For example, loop 3 selects model 1, and only that model stays active.
			currentPos = currentLoop % MAX_VISIBLE_BESIDE_LAYER;
			for(int i = 0; i < MAX_VISIBLE_BESIDE_LAYER; i++)
			{
				m_totemsModels[i].SetActive(i == currentPos);
			}

			// The visible model is re-parented to the current locator, which is first reset to the
			// layer centre.
			Transform locator = m_totemLocators[currentLocator];
			locator.localPosition = Vector3.zero;
			m_totemsModels[currentPos].transform.parent = locator;

			QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TOTEM_UPDATE_UI, currentLoop);

			int id = _data.GetOpenableNodeId(currentLoop);
			ShowUINodeTip(id);
		
			int level = _data.GetLoopLayer();
			m_totems[currentPos].ShowTotem(level, currentLoop);
		}

		/// <summary>
		/// Ignored unless the data is ready. Indices wrap: moving left from loop 0 gives
		/// LAYER_LOOP_NUM - 1, and moving left from locator 0 gives (0 - 1 + 2) % 2 = 1.
		/// </summary>
		private void BeginChangeLoop(bool left)
		{
			if(_data.isReady)
			{
				QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_UI_TOTEM_NODE_ANIM_FINISHED);
				QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_UI_TOTEM_NODE_ACTION_FINISHED);

				int invert = left ? -1 : 1;
				int newLoop = (currentLoop + 1 * invert + QTotemData.LAYER_LOOP_NUM) % QTotemData.LAYER_LOOP_NUM;
				int newLocator = (currentLocator + 1 * invert + MAX_VISIBLE_BESIDE_LAYER) % MAX_VISIBLE_BESIDE_LAYER;
				// currentPos is recomputed from currentLoop before newPos is derived from it.
				currentPos = currentLoop % MAX_VISIBLE_BESIDE_LAYER;
				int newPos = (currentPos + 1 * invert + MAX_VISIBLE_BESIDE_LAYER) % MAX_VISIBLE_BESIDE_LAYER;

				_data.WaitForReady ();
				_data.WaitForReady();
				_uiController.LockUI(true);
				_uiController.ShowInfo(false);
				_uiController.HideUINodeTip();

				//animation
				Vector3 move = LoopMovingDistance * invert;
				// Moving left makes move (-10,0,0): the new locator enters from local x -10 while
				// the old one leaves toward +10.
				Vector3 fromPoint = m_layer.TransformPoint(move);
				Vector3 centerPoint = m_layer.TransformPoint(Vector3.zero);
				Vector3 endPoint = centerPoint;
				Vector3 newFromPoint = m_layer.TransformPoint(-move);
				
				//before: locator1(0, 0, 0) -> model(0, 0, 0)		locator2(x, x, x) -> null
				//after: locator1(0, 0, 0) -> null					locator2(0, 0, 0) -> model(0, 0, 0)
				//need to prepare locator2 before animation
				m_totemLocators[newLocator].localPosition = move;	
				// The new locator is placed at its start point and the model attached before the
				// tween, so it does not jump.
				m_totemsModels[newPos].SetActive(true);
				Transform newModel = m_totemsModels[newPos].transform;
				newModel.parent = m_totemLocators[newLocator];
				newModel.LocalNormalize();
				int level = _data.GetLoopLayer();
				m_totems[newPos].ShowTotem(level, newLoop);		//prepare new totem
				
				//change
				Vector3[] beginPath = new Vector3[2];
				Vector3[] endPath = new Vector3[2];
				beginPath[0] = fromPoint;
				beginPath[1] = centerPoint;
				endPath[0] = endPoint;
				endPath[1] = newFromPoint;
				float time = 1.0f;
				
				ChangeLayerParam beginParam = new ChangeLayerParam ();
				beginParam.locator = m_totemLocators[newLocator];
				beginParam.model = m_totemsModels[newPos];
				beginParam.loop = newLoop;
				// preserve marks the incoming side; endParam leaves it false, so that callback
				// only hides the outgoing model.
				beginParam.preserve = true;

				Hashtable beginHash =  new Hashtable();
				beginHash.Add ("path", beginPath);
				beginHash.Add ("easeType", iTween.EaseType.easeInOutSine);
				beginHash.Add ("time", time);
				// iTween calls EndChangeLoop by name on this gameObject, so renaming that method
				// breaks both callbacks.
				beginHash.Add ("oncomplete", "EndChangeLoop");
				beginHash.Add ("oncompletetarget", gameObject);
				beginHash.Add ("oncompleteparams", beginParam);

				iTween.MoveTo (m_totemLocators[newLocator].gameObject, beginHash);

				ChangeLayerParam endParam = new ChangeLayerParam ();
				endParam.locator = m_totemLocators[currentLocator];
				endParam.model = m_totemsModels[currentPos];
				endParam.loop = currentLoop;

				Hashtable endHash =  new Hashtable();
				endHash.Add ("path", endPath);
				endHash.Add ("easeType", iTween.EaseType.easeInOutSine);
				endHash.Add ("time", time);
				endHash.Add ("oncomplete", "EndChangeLoop");
				endHash.Add ("oncompletetarget", gameObject);
				endHash.Add ("oncompleteparams", endParam);
				
				iTween.MoveTo(m_totemLocators[currentLocator].gameObject, endHash);

				// Indices switch to the incoming slot right away, but currentLoop changes only in
				// EndChangeLoop.
				currentLocator = newLocator;
				currentPos = newPos;
			}
		}

		/// <summary>
		/// Carries one tween's locator, model and loop to EndChangeLoop.
		/// </summary>
		private class ChangeLayerParam
		{
			public Transform locator;
			public GameObject model;
			public int loop;
			public bool preserve;
		}

		/// <summary>
		/// Runs once per tween. Both paths call SignalReady, but only the incoming path unlocks the
		/// UI.
		/// </summary>
		private void EndChangeLoop(object p)
		{
			ChangeLayerParam parameters = (ChangeLayerParam)p;

			if (parameters.preserve) {
				currentLoop = parameters.loop;
				parameters.locator.localPosition = Vector3.zero;
				QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TOTEM_UPDATE_UI, parameters.loop);
				int id = _data.GetOpenableNodeId (currentLoop);
				ShowUINodeTip (id);
				_data.SignalReady ();
				_uiController.LockUI (false);
			} else {
				parameters.model.SetActive (false);
				_data.SignalReady ();
			}
		}

		private void ShowUINodeTip(int id)
		{
			// Only ids in [0, LOOP_NODE_NUM) get a tip; -1 or any out-of-range id hides it.
			if(id > -1 && id < QTotemData.LOOP_NODE_NUM)
			{
				_uiController.ShowUINodeTip(m_totems[currentPos].GetNodeTransform(id), _sceneCamera);
			}
			else
			{
				_uiController.HideUINodeTip();
			}
		}
		
		private void OnSwipe(SwipeGesture gesture)
		{
			if (maskSceneEvent)
			{
				return;
			}

			// Right-ward swipes (including diagonals) act like the loop-left event, and left-ward
			// swipes like loop-right. Straight up or down swipes do nothing.
			if ((gesture.Direction & (FingerGestures.SwipeDirection.Right | FingerGestures.SwipeDirection.UpperRightDiagonal | FingerGestures.SwipeDirection.LowerRightDiagonal)) != 0)
			{
				BeginChangeLoop (true);
			} 
			else if ((gesture.Direction & (FingerGestures.SwipeDirection.Left | FingerGestures.SwipeDirection.UpperLeftDiagonal | FingerGestures.SwipeDirection.LowerLeftDiagonal)) != 0)
			{
				BeginChangeLoop (false);
			}
		}
	}
}
