/*
 * Plays a sequence of combat dialog lines, either as posed 3D actors or as portrait panels that
 * slide in, and then reports that the sequence is done. SetType reads a comma-separated parameter
 * into a display mode and a list of config ids, shows the matching panel and starts PlayDialog at
 * index 0. PlayDialog fills the left or right slot from the current config. When the config has a
 * positive Duration it schedules a timer that advances, and mask clicks advance only when the
 * config allows it. GotoNext moves the shared dialogIndex forward until the list runs out, then
 * CloseUI removes the UI and sends a finish event.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX{
	public class QCombatDialogUIController : QBaseController {
		#region UI
		private Transform maskBgTrans;
		private Transform dialog1MainTrans;
		/// <summary>
		/// Slot 0 is the position under Anchor_BL and slot 1 the one under Anchor_BR; both are
		/// indexed by dialogDirection.
		/// </summary>
		private Transform[] dialog1PosArray = new Transform[DIALOG_NUM];
		private UILabel dialog1Name;
		private UILabel dialog1Content;
		private Camera cameraFront;
		private Camera cameraBelow;
		
		private Transform dialog2MainTrans;
		private Transform[] dialog2TransArray = new Transform[DIALOG_NUM];
		private UISprite[] dialog2HeadArray = new UISprite[DIALOG_NUM];
		private UILabel[] dialog2NameArray = new UILabel[DIALOG_NUM];
		private UILabel[] dialog2ContentArray = new UILabel[DIALOG_NUM];
		private UISprite[] dialog2BgArray = new UISprite[DIALOG_NUM];
		#endregion

		/// <summary>
		/// Keyed by NpcType * 100000000 + NpcId, so each character is created once and reused
		/// across lines; DoDestroy releases every entry.
		/// </summary>
		private Dictionary<int, ActorBase> cachedActorBaseDic = new Dictionary<int, ActorBase>();
		/// <summary>
		/// The actor last placed in each slot, so that a later line on the other side can keep it
		/// shown on the lower layer.
		/// </summary>
		private ActorBase[] showActorBaseArray = new ActorBase[DIALOG_NUM];
		/// <summary>
		/// Config ids taken from every field of dialogParam after the first, played in order
		/// through dialogIndex.
		/// </summary>
		private List<int> dialogList = new List<int>();

		private object _callbackParam;
		private int _insertType;
		private const int DIALOG_NUM = 2;
		private int dialogType;
		private int dialogIndex;
		/// <summary>
		/// Slot index, 0 or 1, for every per-side array.
		/// </summary>
		private int dialogDirection;
		private CombatDialogCfg combatDialogCfg;
		private enum DIALOG_TYPE
		{
			MODEL_TYPE,			//模型类型
			IMAGE_TYPE,			//图片类型
		}

		public QCombatDialogUIController()
		{
		}

		protected override void PreInit()
		{
			InitUI();
		}

		protected override void DoDestroy()
		{
			foreach(KeyValuePair<int, ActorBase> kv in cachedActorBaseDic)
			{
				ActorBase actor = kv.Value;
				if(actor != null && actor.Instance != null)
				{
					QActorManager.Instance.ReleaseActor(actor, false);
				}
			}
			cachedActorBaseDic.Clear();
		}

		void InitUI()
		{
			Transform panelTrans = transform.Find("Root/Panel");
			maskBgTrans = panelTrans.Find("MaskBg");
			UIEventListener.Get(maskBgTrans.gameObject).onClick = OnClick_MaskBg;
			
			dialog1MainTrans = panelTrans.Find("Dialog1");
			dialog1MainTrans.gameObject.SetActive(false);
			Transform anchor1LTrans = dialog1MainTrans.Find("Anchor_BL");
			dialog1PosArray[0] = anchor1LTrans.Find("Position");
			dialog1Name = anchor1LTrans.Find("Name").GetComponent<UILabel>();
			dialog1Content = anchor1LTrans.Find("Content").GetComponent<UILabel>();
			
			Transform anchor1RTrans = dialog1MainTrans.Find("Anchor_BR");
			dialog1PosArray[1] = anchor1RTrans.Find("Position");
			
			cameraFront = dialog1MainTrans.Find("CameraFront").GetComponent<Camera>();
			cameraBelow = dialog1MainTrans.Find("CameraBelow").GetComponent<Camera>();
			Camera mainCamera = transform.Find("Root/Camera").GetComponent<Camera>();
			// Lower depth renders earlier, so cameraBelow draws first, then cameraFront, and the
			// main UI camera draws over both.
			cameraFront.depth = mainCamera.depth - 0.1f;
			cameraBelow.depth = mainCamera.depth - 0.2f;
			
			dialog2MainTrans = panelTrans.Find("Dialog2");
			dialog2MainTrans.gameObject.SetActive(false);
			// Index 0 uses Anchor_BL/Left and index 1 uses Anchor_BR/Right; each side panel stays
			// hidden until a line plays on it.
			for(int i = 0; i < DIALOG_NUM; i++)
			{
				Transform anchorTrans = dialog2MainTrans.Find(i == 0 ? "Anchor_BL" : "Anchor_BR");
				anchorTrans.gameObject.SetActive(true);
				dialog2TransArray[i] = anchorTrans.Find(i == 0 ? "Left" : "Right");
				dialog2TransArray[i].gameObject.SetActive(false);
				dialog2HeadArray[i] = dialog2TransArray[i].Find("Head").GetComponent<UISprite>();
				dialog2NameArray[i] = dialog2TransArray[i].Find("Name").GetComponent<UILabel>();
				dialog2ContentArray[i] = dialog2TransArray[i].Find("Content").GetComponent<UILabel>();
				dialog2BgArray[i] = dialog2TransArray[i].Find("Bg").GetComponent<UISprite>();
			}
		}

		/// <summary>
		/// dialogParam has the form "type,id1,id2,…". For example, "1,501,502" selects image mode
		/// and plays config 501 and then 502. A null or empty value shows nothing and plays
		/// nothing, and a non-numeric field makes int.Parse throw.
		/// </summary>
		public void SetType(int insertType, string dialogParam, object callbackParam)
		{
			QDebug.Log("insertype: " + insertType + ", param: " + dialogParam);

			_insertType = insertType;
			_callbackParam = callbackParam;
			
			if(!string.IsNullOrEmpty(dialogParam))
			{
				string[] strs = dialogParam.Split(',');
				if(strs.Length > 0)
				{
					dialogType = int.Parse(strs[0]);
					if(dialogType == (int)DIALOG_TYPE.MODEL_TYPE)
					{
						dialog1MainTrans.gameObject.SetActive(true);
					}
					else if(dialogType == (int)DIALOG_TYPE.IMAGE_TYPE)
					{
						dialog2MainTrans.gameObject.SetActive(true);
					}
					for(int i = 1; i < strs.Length; i++)
					{
						dialogList.Add(int.Parse(strs[i]));
					}
				}
				dialogIndex = 0;
				PlayDialog();
			}
		}

		void PlayDialog()
		{
			combatDialogCfg = CfgManager.GetConfigById<CombatDialogCfg>(dialogList[dialogIndex]);
			// Pos equal to Left maps to slot 0, and any other value maps to slot 1.
			dialogDirection = (combatDialogCfg.Pos == (int)QDirection.Left ? 0 : 1);
			
			bool isLeft = (dialogDirection == (int)QDirection.Left);
			string name = QLanguage.GetLang(LangConfig.COMBATDIALOG_NAME, combatDialogCfg.Id);
			// An empty localized name falls back to the player's own name while in game.
			if(string.IsNullOrEmpty(name) && QGameManager.Instance.GameState == QGameState.IN_GAME)
			{
				name = QYPlayerInfoData.Instance.Name;
			}
			string content = QLanguage.GetLang(LangConfig.COMBATDIALOG_TEXT, combatDialogCfg.Id);
			
			if(dialogType == (int)DIALOG_TYPE.MODEL_TYPE)
			{
				int cfgType = combatDialogCfg.NpcType;
				int cfgId = combatDialogCfg.NpcId;
				// For example, NpcType 2 and NpcId 1003 give key 200001003, which keeps equal ids
				// of different types apart while ids stay below 100000000.
				int curCfg = cfgType * 100000000 + cfgId;
				if(!cachedActorBaseDic.ContainsKey(curCfg))
				{
					cachedActorBaseDic[curCfg] = CreateActor(cfgType, cfgId);
				}
				// Every cached actor is hidden first, so only the current speaker and the other
				// slot's last actor come back into view.
				foreach(KeyValuePair<int, ActorBase> kv in cachedActorBaseDic)
				{
					ActorBase actorBase = kv.Value;
					actorBase.Instance.SetActive(false);
				}
				
				ActorBase curActor = showActorBaseArray[dialogDirection] = cachedActorBaseDic[curCfg];
				showActorBaseArray[dialogDirection].Instance.SetActive(true);
				
				Transform _transform = curActor.Instance.transform;
				_transform.name = "Actor";
				_transform.parent = dialog1PosArray[dialogDirection];
				// Yaw is 205 for the left slot and 155 for the right, mirrored about 180 degrees.
				_transform.rotation = Quaternion.Euler(new Vector3(0, (isLeft ? 205f : 155f), 0));
				_transform.position = dialog1PosArray[dialogDirection].position;
				QActorManager.Instance.ScaleActorWithFx(curActor, 200);
				
				// The speaker goes on LAYER_UI_3D, and the other slot's actor is moved to
				// LAYER_UI_3D_BELOW, so the layers swap as speakers alternate.
				_transform.ChangeLayerRecursively(GameConfig.LAYER_UI_3D);
				QCommon.PlayAnimation(curActor, AnimatorParam.Anim_Idle, false);
				
				if(showActorBaseArray[1 - dialogDirection] != null)
				{
					showActorBaseArray[1 - dialogDirection].Instance.SetActive(true);
					showActorBaseArray[1 - dialogDirection].Instance.transform.ChangeLayerRecursively(GameConfig.LAYER_UI_3D_BELOW);
					QCommon.PlayAnimation(showActorBaseArray[1 - dialogDirection], AnimatorParam.Anim_Idle, false);
				}
				
				dialog1Name.text = name;
				dialog1Content.text = content;
				
				// In arena settlement, the Bg and both anchors of Dialog1 get a vertical pixel
				// offset of 0.
				if(_insertType == (int)CombatDialogInsertType.ARENA_SETTLE)
				{
					float arenaSettlePos = 0f;
					Transform __panelTrans = transform.Find("Root/Panel/Dialog1");
					UIAnchor anchor1 = __panelTrans.Find("Bg").GetComponent<UIAnchor>(); 
					anchor1.pixelOffset.y = arenaSettlePos;
					UIAnchor anchor2 = __panelTrans.Find("Anchor_BL").GetComponent<UIAnchor>(); 
					anchor2.pixelOffset.y = arenaSettlePos;
					UIAnchor anchor3 = __panelTrans.Find("Anchor_BR").GetComponent<UIAnchor>(); 
					anchor3.pixelOffset.y = arenaSettlePos;
				}
			}
			else if(dialogType == (int)DIALOG_TYPE.IMAGE_TYPE)
			{
				string headAtlasName = string.Empty;
				string headSpriteName = string.Empty;
				// HeadId holds "atlasSuffix,spriteSuffix". For example, "3,12" gives atlas
				// "atlas_dialog_head3" and sprite "head12". Any other field count leaves both
				// names empty.
				if(!string.IsNullOrEmpty(combatDialogCfg.HeadId))
				{
					string[] strs = combatDialogCfg.HeadId.Split(',');
					if(strs.Length == 2)
					{
						headAtlasName = "atlas_dialog_head" + strs[0];
						headSpriteName = "head" + strs[1];
					}
				}
				dialog2HeadArray[dialogDirection].atlas = QUIManager.Instance.GetUIAtlas(headAtlasName);
				dialog2HeadArray[dialogDirection].spriteName = headSpriteName;
				dialog2NameArray[dialogDirection].text = name;
				dialog2ContentArray[dialogDirection].text = content;
				//dialog_bg02.png	主角使用的对话框
				//dialog_bg01.png	自己使用的对话框
				dialog2BgArray[dialogDirection].spriteName = "dialog_bg02";
				// Only the own-hero type and id pair switch the bubble to dialog_bg01.
				if(combatDialogCfg.NpcType == (int)DIALOG_CONFIG_TYPE.BELONGER_OWN_HERO 
				   && combatDialogCfg.NpcId == (int)DIALOG_CONFIG_ID.HERO_OWN_HERO)
				{
					dialog2BgArray[dialogDirection].spriteName = "dialog_bg01";
				}
				
				// The panel slides in from x = -1000 (left) or +1000 (right) to 0 over 0.5 s and
				// fades from 0 to 1 over 0.8 s. ResetToBeginning restarts the tweens for every
				// line, and ignoreTimeScale false makes them follow Time.timeScale.
				dialog2TransArray[dialogDirection].gameObject.SetActive(true);
				TweenPosition tweenPosition = dialog2TransArray[dialogDirection].GetComponent<TweenPosition>();
				tweenPosition.ResetToBeginning();
				tweenPosition.ignoreTimeScale = false;
				tweenPosition.from = new Vector3((dialogDirection == (int)QDirection.Left ? -1000 : 1000), dialog2TransArray[dialogDirection].localPosition.y, 0);
				tweenPosition.to = new Vector3(0, dialog2TransArray[dialogDirection].localPosition.y, 0);
				tweenPosition.duration = 0.5f;
				tweenPosition.PlayForward();
				
				TweenAlpha tweenAlpha = dialog2TransArray[dialogDirection].GetComponent<TweenAlpha>();
				tweenAlpha.ResetToBeginning();
				tweenAlpha.ignoreTimeScale = false;
				tweenAlpha.from = 0;
				tweenAlpha.to = 1;
				tweenAlpha.duration = 0.8f;
				tweenAlpha.PlayForward();
			}
			if(combatDialogCfg.Duration > 0)
			{
				QEventCenter.Instance.SendTimerActionEvent(QEventType.Param_CombatDialog,
				                                            (newValue) =>
				                                            {
					int dialogIndexValue = (int)newValue;
					if(dialogIndexValue == dialogIndex)
					{
						GotoNext();
					}
				}, dialogIndex, 0.5f + combatDialogCfg.Duration, false);
			}
		}

		void GotoNext()
		{
			// Only the image panel is hidden here; model actors stay visible until the next
			// PlayDialog hides them.
			if(dialogType == (int)DIALOG_TYPE.IMAGE_TYPE)
			{
				dialog2TransArray[dialogDirection].gameObject.SetActive(false);
			}
			
			dialogIndex += 1;
			if(dialogIndex < dialogList.Count)
			{
				PlayDialog();
			}
			else
			{
				CloseUI();
			}
		}

		void OnClick_MaskBg(GameObject obj)
		{
			// A Click value of 0 or below ignores clicks, leaving the timer as the only way to
			// advance.
			if(combatDialogCfg != null && combatDialogCfg.Click > 0)
			{
				GotoNext();
			}
		}
		
		void CloseUI()
		{
			QUIManager.Instance.RemoveUIByName("UI_CombatDialog");
			// The finish event returns the insert type and the callback parameter given to
			// SetType, so the listener can resume its own flow.
			QEventCenter.Instance.SendEvent(QEventType.EVENT_COMBAT_DIALOG_FINISH, new Dictionary<string, object>(){{"insert_type", _insertType}, {"param", _callbackParam}});
		}

		/// <summary>
		/// Types other than hero, monster and boss return null. The hero branch reads
		/// combatDialogCfg, so it must be set to the line being played before this call.
		/// </summary>
		ActorBase CreateActor(int type, int cfgId)
		{
			ActorBase actorBase = null;
			switch(type)
			{
			case (int)DIALOG_CONFIG_TYPE.BELONGER_HERO:
			{
				if(combatDialogCfg.NpcId == (int)DIALOG_CONFIG_ID.HERO_OWN_HERO && 
				   QGameManager.Instance.GameState == QGameState.IN_GAME)
				{
					actorBase = QActorManager.Instance.CreateOwnHero(1, false, false);
				}
				else
				{
					int weaponCfgId = 0;
					int suitCfgId = 0;
					if(!string.IsNullOrEmpty(combatDialogCfg.EquipmentId))
					{
						// EquipmentId holds "weapon,suit"; any other field count keeps both ids at
						// 0.
						string[] strArray = combatDialogCfg.EquipmentId.Split(',');
						if(strArray.Length == 2)
						{
							weaponCfgId = int.Parse(strArray[0]);
							suitCfgId = int.Parse(strArray[1]);
						}
					}
					actorBase = QActorManager.Instance.CreateHero(cfgId, weaponCfgId, suitCfgId, 1, false);
				}
			}
				break;
			case (int)DIALOG_CONFIG_TYPE.BELONGER_MONSTER:
			case (int)DIALOG_CONFIG_TYPE.BELONGER_BOSS:
				// Monsters and bosses share this path, and AlwaysAnimate keeps their animator
				// running whether or not a camera sees them.
				actorBase = QActorManager.Instance.CreateActor((int)type, cfgId, AnimationCullingType.AlwaysAnimate);
				break;
			}
			return actorBase;
		}

	}
}
