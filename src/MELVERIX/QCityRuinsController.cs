/*
 * Runs a multi-layer ruins map scene with monsters, treasure boxes and other players. In PreInit
 * it attaches a Lua script; if the script is present, most overrides forward to named Lua
 * functions. If it is absent, the controller loads the current layer's config and its two warp
 * points and handles extra server messages itself. After init it asks the server for the scene
 * state, and the reply and later pushes create monster and box actors, kept in two lists that
 * lookups, hiding and visibility passes walk. Update regenerates HP on an interval and resends the
 * moving player's position about once a second. Move-end checks handle layer changes and box
 * collection.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
	[ExportToLua]
	public class QCityRuinsController : QMapController
	{
		/// <summary>
		/// Compared directly with DistanceSq results in PlayerMoveEnd_Handler; the player counts as
		/// standing at a warp when that value is 10 or less.
		/// </summary>
		private const int EFFECTIVE_EXITS_RADIUS = 10;
		/// <summary>
		/// Box actors, added in CreateCityRuinsBox and removed by RemoveBoxActor;
		/// GetCityRuinsNpcById searches this list after the monster list.
		/// </summary>
		private List<QActorController> listCityRuinsBox = new List<QActorController>();
		/// <summary>
		/// Monster actors, added in CreateCityRuinsMonster and removed when a push reports
		/// change_type 2 for them.
		/// </summary>
		private List<QActorController> listCityRuinsMonster = new List<QActorController>();

		private BaseLua baseLua;
		/// <summary>
		/// Set once in PreInit; RegisterEvent and UnregisterEvent both branch on it, so the same
		/// set of handlers is added and removed.
		/// </summary>
		private bool IsUsingLua;

		/// <summary>
		/// preWarp, nextWarp and curCityRuinsCfg are only filled when no Lua script is attached,
		/// and only the non-Lua paths read them.
		/// </summary>
		private Transform preWarp;
		private Transform nextWarp;
		private CityruinsCfg curCityRuinsCfg;

		[System.NonSerialized]
		[ExportToLua]
		public QMapController mapCtrlerForLua;
		/// <summary>
		/// Stays false until the first info response sets HP from the server, so regeneration in
		/// Update never runs on values that have not been set yet.
		/// </summary>
		private bool StartUpdateHp = false;

		private QCityRuinsData data;
		private QYGlobalData globalData;

		/// <summary>
		/// Seconds since the last position resend while moving; reset after each resend.
		/// </summary>
		private float moveTime = 0f;

		private static readonly string OpenBoxAnimationName = "open";
		private static readonly string StaticOpenBoxAnimationName = "static_open";

		/// <summary>
		/// Maps a model id from the misc config (Para1) to an open-box effect name (Para2); filled
		/// once in PreInit.
		/// </summary>
		private Dictionary<int, string> DicOpenBoxEffectName = new Dictionary<int, string>();
		
		protected override void PreInit()
		{
			// The key count is read from the bag before base.PreInit, so it is already set when
			// CreatePlayer shows it on the head info in non-Lua mode.
			this.data = QCityRuinsData.Instance;
			this.globalData = QYGlobalData.Instance;
			this.data.KeyCount = this.data.GetKeyCountInBag();
            base.PreInit();
            this.GetBoxOpenEffectAllName();

            this.mapCtrlerForLua = this.GetComponent<QMapController>();
			string luaName = "city_ruins/city_ruins:city_ruins";
			this.baseLua = QCommon.AddBaseLua(this.gameObject, luaName);
			// Whether a script was attached decides the mode for the whole lifetime of this
			// controller.
			this.IsUsingLua = this.baseLua != null;
			if(!this.IsUsingLua)
			{
				// The config is looked up by the current layer number; its two position ids are
				// resolved to respawn transforms, which serve as the backward and forward warps.
				this.curCityRuinsCfg = CfgManager.GetConfigById<CityruinsCfg>(this.globalData.CityRuinsLayer, false);
				this.preWarp = this.GetRespawnById(this.curCityRuinsCfg.PositionToFormerStory);
				this.nextWarp = this.GetRespawnById(this.curCityRuinsCfg.PositionToNextStory);
			}
		}

		protected override void PostInit()
		{
			base.PostInit();
			// The reply arrives in GetCityRuinsInfoResponse_Handler, which builds the scene's
			// actors.
			this.RequestGetCityRuinsInfo();
		}

		protected override void RegisterEvent()
		{
			base.RegisterEvent();
			QMessageService.Instance.RegisterMsg ((int)(MsgIdEnum.MSG_GET_CITY_RUINS_INFO), this.GetCityRuinsInfoResponse_Handler);
			QMessageService.Instance.RegisterMsg ((int)(MsgIdEnum.PUSH_REFRESH_CITY_RUINS_MONSTER), this.RefreshCityRuinsMonsterPush_Handler);
			QMessageService.Instance.RegisterMsg ((int)(MsgIdEnum.MSG_CHALLENGE_COMBAT), this.ChallengeCityRuinsResponse_Handler);
			QMessageService.Instance.RegisterMsg ((int)(MsgIdEnum.MSG_CHANGE_PLAYER_CITY_RUINS_KEY), this.ChangeCityRuinsPlayerKey_Handler);

			// These three messages and event 4105 get handlers here only when no Lua script is
			// attached.
			if(!this.IsUsingLua)
			{
				QMessageService.Instance.RegisterMsg ((int)(MsgIdEnum.PUSH_CHANGE_CITY_RUINS_NPC_STATE), this.ChangeCityRuinsNpcStatePush_Handler);
				QMessageService.Instance.RegisterMsg((int)(MsgIdEnum.PUSH_CHANGE_PLAYER_CITY_RUINS_KEY), this.ChangePlayerCityRuinsKeyPush_Handler);
				QMessageService.Instance.RegisterMsg ((int)(MsgIdEnum.MSG_OPEN_CITY_RUINS_TREASURE_BOX), this.OpenCityRuinsTreasureBox_Handler);
				QEventCenter.Instance.RegisterEvent (4105, this.IsExiting_Handler);
			}
		}
		
		protected override void UnregisterEvent()
		{
			base.UnregisterEvent();
			QMessageService.Instance.UnregisterMsg ((int)(MsgIdEnum.MSG_GET_CITY_RUINS_INFO), this.GetCityRuinsInfoResponse_Handler);
			QMessageService.Instance.UnregisterMsg ((int)(MsgIdEnum.PUSH_REFRESH_CITY_RUINS_MONSTER), this.RefreshCityRuinsMonsterPush_Handler);
			QMessageService.Instance.UnregisterMsg ((int)(MsgIdEnum.MSG_CHANGE_PLAYER_CITY_RUINS_KEY), this.ChangeCityRuinsPlayerKey_Handler);
			QMessageService.Instance.UnregisterMsg ((int)(MsgIdEnum.MSG_CHALLENGE_COMBAT), this.ChallengeCityRuinsResponse_Handler);

			if(!this.IsUsingLua)
			{
				QMessageService.Instance.UnregisterMsg ((int)(MsgIdEnum.PUSH_CHANGE_CITY_RUINS_NPC_STATE), this.ChangeCityRuinsNpcStatePush_Handler);
				QMessageService.Instance.UnregisterMsg ((int)(MsgIdEnum.PUSH_CHANGE_PLAYER_CITY_RUINS_KEY), this.ChangePlayerCityRuinsKeyPush_Handler);
				QMessageService.Instance.UnregisterMsg ((int)(MsgIdEnum.MSG_OPEN_CITY_RUINS_TREASURE_BOX), this.OpenCityRuinsTreasureBox_Handler);
				QEventCenter.Instance.UnregisterEvent (4105, this.IsExiting_Handler);
			}
		}

		/// <summary>
		/// Creates the UI_Map screen, attaches the ruins UI controller, and caches the head-info
		/// root and the component node that actors receive in InitActor; the component node is
		/// deactivated here.
		/// </summary>
		protected override void LoadUI()
		{
			QUIManager.UI_Instance uI_Instance = QUIManager.Instance.CreateUI("UI_Map");
			this.uiController = uI_Instance.objRoot.AddComponent<QCityRuinsUIController>();
			if (this.uiController != null) 
			{
				this.uiRoot = this.uiController.transform;
				this.transHeadInfoRoot = this.uiRoot.Find ("Root/HeadInfo");
				this.transComponent = this.uiRoot.Find ("Root/Panel/Component");
				this.transComponent.gameObject.SetActive (false);
			}
		}

		/// <summary>
		/// Registered for event 4105: closes the resident tips UI and halts the player.
		/// </summary>
		private void IsExiting_Handler(object param)
		{
			QUIManager.Instance.RemoveUIByName("UI_CommonResidentTips");
			this.player.StopMove();
		}

		private void RequestGetCityRuinsInfo()
		{
			GetCityRuinsInfoRequest msg = new GetCityRuinsInfoRequest
			{
				map_id = this.globalData.CurrentMapId
			};
			QMessageService.Instance.SendLogicMsg ((int)(MsgIdEnum.MSG_GET_CITY_RUINS_INFO), msg);
		}

		/// <summary>
		/// Builds other players, monsters and boxes from one reply, applies the server's HP rate to
		/// the player, and only then enables regeneration.
		/// </summary>
		private void GetCityRuinsInfoResponse_Handler(QProtoMessage msg)
		{
			GetCityRuinsInfoResponse response = (GetCityRuinsInfoResponse)msg.Msg;
			this.CreateOtherPlayerList (response.city_player);
			this.CreateCityRuinsMonsterList (response.city_ruins_monster);
			this.CreateCityRuinsBoxList (response.city_ruins_box);
			this.player.LeftHpRate = response.my_left_hp;
			this.player.HeadInfo.UpdateHpRate (this.player.LeftHpRate, false);
			this.StartUpdateHp = true;
		}

		private void ChangeCityRuinsPlayerKey_Handler(QProtoMessage msg)
		{
			
		}

		/// <summary>
		/// The create methods skip ids that already exist, so a refresh adds only new actors and
		/// leaves existing ones alone. The push is then re-sent as event 4103.
		/// </summary>
		private void RefreshCityRuinsMonsterPush_Handler(QProtoMessage msg)
		{
			RefreshCityRuinsMonsterPush msgPush = (RefreshCityRuinsMonsterPush)msg.Msg;
			this.CreateCityRuinsMonsterList (msgPush.city_ruins_monster);
			this.CreateCityRuinsBoxList (msgPush.city_ruins_box);
			QEventCenter.Instance.SendEvent (4103, msgPush);
		}

		/// <summary>
		/// The key count goes to the local player's head info if the id is the player's own;
		/// otherwise it goes to the matching other player, if one is loaded.
		/// </summary>
		private void ChangePlayerCityRuinsKeyPush_Handler(QProtoMessage msg)
		{
		    ChangePlayerCityRuinsKeyPush msgPush = (ChangePlayerCityRuinsKeyPush)msg.Msg;
			if (QYPlayerInfoData.Instance.IsSelf(msgPush.player_id)) {
				this.player.HeadInfo.UpdateKey (msgPush.key_num);
			} else {
				QActorController actor = FindOtherPlayer (msgPush.player_id);
				if (actor != null) {
					actor.HeadInfo.UpdateKey (msgPush.key_num);
				}
			}
		}

		/// <summary>
		/// change_type 1 sets the NPC idle and 3 sets it in combat. 2 takes the NPC out of the
		/// scene: a box with a visible base plays its open sequence first and is removed
		/// afterwards, while a monster is removed and destroyed at once. Unknown ids and other
		/// change types are ignored.
		/// </summary>
		private void ChangeCityRuinsNpcStatePush_Handler(QProtoMessage msg)
		{
		    ChangeCityRuinsNpcStatePush msgPush = (ChangeCityRuinsNpcStatePush)msg.Msg;
			QActorController actor = this.GetCityRuinsNpcById (msgPush.npc_id);
			if (actor != null) 
			{
				switch (msgPush.change_type)
				{
					case 1:
						actor.HeadInfo.ChangeState (QActorHeadInfo.ActorState.None);
						break;
					case 3:
						actor.HeadInfo.ChangeState (QActorHeadInfo.ActorState.COMBAT);
						break;
					case 2:
					    actor.HeadInfo.ChangeState(QActorHeadInfo.ActorState.None);
					    if (actor.ActorType == QActorType.CITY_RUINS_BOX)
					    {
					        if (null != actor.transBase)
					        {
					            PlayBoxOpenAnimation(actor);                                
					        }
					        else
					        {
					            RemoveBoxActor(actor);
					        }
					    }
					    else if (actor.ActorType == QActorType.CITY_RUINS_MONSTER)
					    {
					        listCityRuinsMonster.Remove(actor);
							UnityEngine.Object.Destroy (actor.gameObject);
					    }
						break;
				}
			}
		}

	    /// <summary>
	    /// Plays the open effect and the open clip, then schedules PlayerBoxOpenFinishAnimation
	    /// once, one second after the clip length. If PlayAnimation returns 2, the finish step runs
	    /// after 3 seconds.
	    /// </summary>
	    private void PlayBoxOpenAnimation(QActorController actor)
	    {
	        if (null != actor)
	        {
	            PlayerOpenBoxEffect(actor);
                float animationLength = QCommon.PlayAnimation(actor.actorBase, QCityRuinsController.OpenBoxAnimationName);
	            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, PlayerBoxOpenFinishAnimation, actor,animationLength + 1.0f, 1);
	        }
	    }

	    /// <summary>
	    /// Switches the box to its static open pose and schedules its removal once, one second
	    /// later; with a 2 second open clip the box disappears about 4 seconds after the push.
	    /// </summary>
	    private void PlayerBoxOpenFinishAnimation(object param)
	    {
	        QActorController actor = (QActorController) param;
	        if (null != actor)
	        {
                QCommon.PlayAnimation(actor.actorBase, QCityRuinsController.StaticOpenBoxAnimationName);
	            float animationLength = 1.0f;
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, RemoveBoxActor, actor, animationLength, 1);
	        }
	    }

	    /// <summary>
	    /// Removing the box from the list first keeps lookups and visibility passes from touching
	    /// the destroyed object.
	    /// </summary>
	    private void RemoveBoxActor(object param)
		{
			QActorController actor = (QActorController)param;
            listCityRuinsBox.Remove(actor);
			if (null != actor)
			{
				UnityEngine.Object.Destroy(actor.gameObject);
			}
		}

        /// <summary>
        /// Reads the misc entries starting at 570101. Para1 must parse as an integer or int.Parse
        /// throws, and a repeated key keeps the last entry.
        /// </summary>
        private void GetBoxOpenEffectAllName()
        {
            List<MiscCfg> miscDataList = CfgManager.GetCfgItemListByStartIndex<MiscCfg>(570101);

            for (int index = 0; index < miscDataList.Count; index++)
            {
                MiscCfg miscData = miscDataList[index];
                int keyID = int.Parse(miscData.Para1);
                string effectName = miscData.Para2;
                DicOpenBoxEffectName[keyID] = effectName;
            }
        }

        /// <summary>
        /// Goes from the NPC config to its model id to the effect name; returns null when the
        /// config or the table entry is missing.
        /// </summary>
        private string GetBoxOpenEffectName(int box_cfg_id)
        {
            NpcCfg config = CfgManager.GetConfigById<NpcCfg>(box_cfg_id);
            if (null != config)
            {
                if (DicOpenBoxEffectName.ContainsKey((int) (config.Model)))
                {
                    return DicOpenBoxEffectName[(int) (config.Model)];
                }
            }
            return null;
        }

	    [ExportToLua]
        public void PlayerOpenBoxEffect(QActorController actor)
	    {
            string effectName = GetBoxOpenEffectName(actor.ConfigId);
            if (!string.IsNullOrEmpty(effectName))
            {
                QFxManager.Instance.CreateFxWithPool(effectName, 1, actor.transform, Vector3.zero, Quaternion.identity);
            }
	    }

		/// <summary>
		/// Linear search of the monster list first, then the box list; returns null when neither
		/// holds the id.
		/// </summary>
		private QActorController GetCityRuinsNpcById(int id)
		{
			for (int i = 0; i < this.listCityRuinsMonster.Count; i ++) 
			{
				if (this.listCityRuinsMonster [i].ID == id) 
				{
					return this.listCityRuinsMonster [i];
				}
			}

			for (int i = 0; i < this.listCityRuinsBox.Count; i ++) 
			{
				if (this.listCityRuinsBox [i].ID == id) 
				{
					return this.listCityRuinsBox [i];
				}
			}
			return null;
		}

		/// <summary>
		/// A null list is treated as empty.
		/// </summary>
		private void CreateCityRuinsMonsterList(List<CityRuinsMonsterDto> monsterList)
		{
			if (monsterList == null)
			{
				return;
			}
			
			for (int i = 0; i < monsterList.Count; i++)
			{
				CityRuinsMonsterDto monsterDto = monsterList[i];

				CreateCityRuinsMonster(monsterDto.id, monsterDto.cfg_id, monsterDto.position_id, monsterDto.state);
			}
		}

		[ExportToLua]
		public void CreateCityRuinsMonster(int id, int configId, int position_id, int state)
		{
			if (this.IsNpcExist (id))
				return;
			
			QActorHeadInfo.ActorState actorState;
			if (state == 1) {
				actorState = QActorHeadInfo.ActorState.None;
			} else if (state == 3) {
				actorState = QActorHeadInfo.ActorState.COMBAT;
			} else {
				return;
			}
			
			CityruinsMonsterCfg monsterInfo = CfgManager.GetConfigById<CityruinsMonsterCfg>(configId);
			if (monsterInfo == null)
			{
				return;
			}
			
			MonsterDescCfg monsterCfg = CfgManager.GetConfigById<MonsterDescCfg>(monsterInfo.MonsterId);
			if (monsterCfg == null) 
			{
				return;
			}
			
			AnimationCfg animationCfg = CfgManager.GetConfigById<AnimationCfg>((int)(monsterCfg.Model));
			if (animationCfg == null) 
			{
				return;
			}
			string monsterName = QLanguage.GetLang(LangConfig.MONSTERDESC_NAME, monsterCfg.Id);
			QActorController actor = QActorController.Create(id, QActorType.CITY_RUINS_MONSTER, monsterCfg, animationCfg, monsterName);
			listCityRuinsMonster.Add(actor);
			
			actor.gameObject.tag = GameConfig.TAG_Monster;
			actor.transform.parent = this.transMonsterRoot;
			this.SetPosition (actor, position_id);
			
			actor.InitActor(this.transHeadInfoRoot, this.transComponent, QActorHeadInfo.ActorState.None, true);
			actor.HeadInfo.UpdateKey (monsterInfo.KeyNum);
			actor.HeadInfo.ChangeState (actorState);

			if(this.IsUsingLua)
			{
				if(this.baseLua != null)
				{
					object[] args = new object[1]{ actor };
					this.baseLua.CallLuaFunction("add_monster_to_table", args);
				}
			}
		}

		private void CreateCityRuinsBoxList(List<CityRuinsBoxDto> boxList)
		{
			if (boxList == null)
			{
				return;
			}
			for (int i = 0; i < boxList.Count; i++)
			{
				CityRuinsBoxDto boxDto = boxList[i];
				CreateCityRuinsBox(boxDto.id, boxDto.cfg_id, boxDto.position_id);
			}
		}

		[ExportToLua]
		public void CreateCityRuinsBox(int id, int configId, int position_id) 
		{
			if (this.IsNpcExist (id))
				return;
			
			CityruinsMonsterCfg monsterInfo = CfgManager.GetConfigById<CityruinsMonsterCfg>(configId);
			if (monsterInfo == null) 
			{
				return;
			}
			
			NpcCfg npcCfg = CfgManager.GetConfigById<NpcCfg>(monsterInfo.MonsterId);
			if (npcCfg == null) 
			{
				return;
			}
			
			AnimationCfg animationCfg = CfgManager.GetConfigById<AnimationCfg>((int)(npcCfg.Model));
			if (animationCfg == null) 
			{
				return;
			}

			string npcName = QLanguage.GetLang(LangConfig.NPC_NAME, npcCfg.Id);
			QActorController actor = QActorController.Create(id, QActorType.CITY_RUINS_BOX, npcCfg, animationCfg, npcName);
			listCityRuinsBox.Add(actor);
			
			actor.transform.parent = this.transNpcRoot;
			actor.gameObject.tag = GameConfig.TAG_Npc;
			this.SetPosition (actor, position_id);
			
			actor.InitActor(this.transHeadInfoRoot, this.transComponent, QActorHeadInfo.ActorState.None, true);
			actor.HeadInfo.UpdateKey (monsterInfo.KeyNum);

			if(this.IsUsingLua)
			{
				if(this.baseLua != null)
				{
					object[] args = new object[1]{ actor };
					this.baseLua.CallLuaFunction("add_box_to_table", args);
				}
			}
		}

		private bool IsNpcExist(int id)
		{
			return null != this.GetCityRuinsNpcById (id);
		}

		/// <summary>
		/// Adds the other player's key count and HP percent to the head info created by the base
		/// class, when both exist.
		/// </summary>
		protected override QActorController CreateOtherPlayer (OtherPlayerDto playerDto)
		{
			QActorController qActorController = base.CreateOtherPlayer (playerDto);
			if (null != qActorController && qActorController.HeadInfo != null) {
				qActorController.HeadInfo.UpdateKey (playerDto.key_num);
				qActorController.HeadInfo.UpdateHpRate (playerDto.left_hp_percent, false);
			}
			return qActorController;
		}

		/// <summary>
		/// In non-Lua mode the head info shows the key count read from the bag in PreInit.
		/// </summary>
		protected override void CreatePlayer()
		{
			base.CreatePlayer();
			if(this.IsUsingLua)
			{
				if(this.baseLua != null)
				{
					this.baseLua.CallLuaFunction("update_player_info", new object[0]{});
				}
			}
			else
			{
				this.player.HeadInfo.UpdateKey(this.data.KeyCount);
			}
		}

		/// <summary>
		/// In non-Lua mode every monster and box gets the base visibility update; null entries are
		/// skipped.
		/// </summary>
		protected override void UpdateAllActorActiveBase()
		{
			if(this.IsUsingLua)
			{
				if(this.baseLua != null)
				{
					this.baseLua.CallLuaFunction("update_all_actor_active_base", new object[0]{});
				}
			}
			else
			{
				for (int i = 0; i < listCityRuinsMonster.Count; i++) 
				{
					if (this.listCityRuinsMonster[i] != null)
					{
						this.UpdateActorActive (this.listCityRuinsMonster[i], QActorType.CITY_RUINS_MONSTER);
					}
				}
				for (int i = 0; i < listCityRuinsBox.Count; i++) 
				{
					if (this.listCityRuinsBox[i] != null)
					{
						this.UpdateActorActive (this.listCityRuinsBox[i], QActorType.CITY_RUINS_BOX);
					}
				}
			}
		}

		/// <summary>
		/// After the base pass, hides the base of each ruins actor that is currently active.
		/// </summary>
		protected override void HiddenAllActor()
		{
			base.HiddenAllActor();
			if(this.IsUsingLua)
			{
				if(this.baseLua != null)
				{
					this.baseLua.CallLuaFunction("hidden_all_actor", new object[0]{});
				}
			}
			else
			{
				for (int i = 0; i < this.listCityRuinsMonster.Count; i++) {
					if (this.listCityRuinsMonster[i] != null && this.listCityRuinsMonster[i].IsBaseActive) {
						this.listCityRuinsMonster[i].HideBase(0);
					}
				}
				for (int i = 0; i < this.listCityRuinsBox.Count; i++) {
					if (this.listCityRuinsBox[i] != null && this.listCityRuinsBox[i].IsBaseActive) {
						this.listCityRuinsBox[i].HideBase(0);
					}
				}
			}
		}

		/// <summary>
		/// The return value is true when the player should stop moving. In Lua mode it is the first
		/// value the script returns, or false if the script returns nothing. Otherwise a monster in
		/// combat shows a tip and returns true, an idle monster shows the PK button, and every
		/// other actor type returns false.
		/// </summary>
		protected override bool ClickNpcHandler(QActorController actorClicked)
		{
			if(this.IsUsingLua)
			{
				if(this.baseLua != null)
				{
					object[] args = new object[1]{ actorClicked };
					object[] res = this.baseLua.CallLuaFunction("click_npc_handler", args);
					if(res != null)
					{
						return (bool)res[0];
					}
				}
				return false;
			}

			bool stopMove = false;
			switch (actorClicked.ActorType)
			{
		        case QActorType.CITY_RUINS_MONSTER:
		            if (actorClicked.HeadInfo.getActorState() == QActorHeadInfo.ActorState.COMBAT)
		            {
		                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Is_fighting"), (int)QCommon.TipsType.COMMON);
		                stopMove = true;
		            }
		            else
		            {
		                actorClicked.HeadInfo.ShowBtnPk(true);
		            }
		            break;
			}
			return stopMove;
		}

		/// <summary>
		/// A player in combat or under protection cannot be challenged. A free player can be
		/// challenged only on a layer whose IsPvp is non-zero and only if they are not in the local
		/// player's guild; a guild id of 0 never counts as a match.
		/// </summary>
		protected override void ClickOtherPlayerHandler(QActorController actorClicked)
		{
			if(this.IsUsingLua)
			{
				if(this.baseLua != null)
				{
					object[] args = new object[1]{ actorClicked };
					this.baseLua.CallLuaFunction("click_other_player_handler", args);
				}
				return;
			}

			switch (actorClicked.playerState)
			{
			case (int)(PlayerState.PLAYER_STATE_COMBAT):
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("ForbidPk_PlayerIsCombating"), (int)QCommon.TipsType.COMMON);
				break;
			case (int)(PlayerState.PLAYER_STATE_PROTECTED):
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("ForbidPk_PlayerIsProtecting"), (int)QCommon.TipsType.COMMON);
				break;
			case (int)(PlayerState.PLAYER_STATE_FREE):
				if(this.curCityRuinsCfg.IsPvp == 0)
				{
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("ForbidPk_InScene"), (int)QCommon.TipsType.COMMON);
				}
				else
				{
					if (QYPlayerInfoData.Instance.GuildId > 0 && actorClicked.GuildId == QYPlayerInfoData.Instance.GuildId)
					{
						QCommon.CreateAutoTips(QLanguage.GetLangCustom("ForbidPk_InSameGuild"), (int)QCommon.TipsType.COMMON);
					}
					else
					{
						actorClicked.HeadInfo.ShowBtnPk(true);
					}
				}
				break;
			}
		}

		/// <summary>
		/// In non-Lua mode, any touch cancels a pending exit. HP regeneration runs every
		/// RecoverHpInterval seconds for the player and all other players, base.Update follows, and
		/// while moving the position is resent once more than a second has built up.
		/// </summary>
		protected override void Update()
		{
			if(!this.IsUsingLua)
			{
				if(QCommon.IsTouchBegin() && this.data.isInExiting)
				{
					this.data.isInExiting = false;
					QEventCenter.Instance.SendEvent(QEventType.EVENT_CITY_RUINS_CANCEL_EXIT, null);
				}
			}

			if (this.StartUpdateHp) {
				this.update_hp_countdown += Time.deltaTime;
				if (this.update_hp_countdown >= this.data.RecoverHpInterval) {
					this.UpdateActorHpRate (this.player);
					foreach (QActorController actorController in this.listOtherPlayer.Values) {
						this.UpdateActorHpRate (actorController);
					}
					this.update_hp_countdown = 0f;
				}
			}

			base.Update ();

			if (this.player.IsMoving) 
			{
				this.moveTime += Time.deltaTime;
				if (this.moveTime > 1f) 
				{
					this.mapData.RequestRoleMove (this.player.transform.position, true);
					this.moveTime = 0f;
				}
			}
		}

		private float update_hp_countdown = 0f;
		/// <summary>
		/// HP is only raised while below 100 and is then capped: 95 plus a RecoverHpRate of 10
		/// gives 105, which is stored as 100.
		/// </summary>
		private void UpdateActorHpRate(QActorController actor)
		{
			if (actor.LeftHpRate < 100) {
				actor.LeftHpRate += this.data.RecoverHpRate;
			}
			actor.LeftHpRate = Mathf.Min (actor.LeftHpRate, 100);
			actor.HeadInfo.UpdateHpRate (actor.LeftHpRate, true);
		}

		/// <summary>
		/// Skips everything while loading or exiting, and reacts only to the local player's own
		/// move end. The backward warp is checked first and works only above layer 1. The forward
		/// warp works only below layer 4 and needs at least the next layer's AccessKeyNum keys.
		/// With 3 keys and a requirement of 5, a popup shows the layer id and 5 and the player
		/// stays on this layer.
		/// </summary>
		protected override void PlayerMoveEnd_Handler (object param)
		{
			if(this.IsUsingLua)
			{
				if(this.baseLua != null)
				{
					object[] args = new object[1]{ (int)param };
					this.baseLua.CallLuaFunction("player_move_end_handler", args);
				}
			}
			else
			{
				if (this.globalData.IsInLoading || this.data.isInExiting)
					return;

				int actorId = (int)param;
				if (actorId == this.player.ID) 
				{
					float newDistance = this.PlayerPosition.DistanceSq(this.preWarp.position);
					float refreshDistance = this.PlayerPosition.DistanceSq(this.nextWarp.position);

					if (newDistance <= QCityRuinsController.EFFECTIVE_EXITS_RADIUS) 
					{
						if (this.globalData.CityRuinsLayer > 1) {
							// The layer is changed before ChangeScene so that the new scene's
							// PreInit loads this layer's config.
							this.globalData.CityRuinsLayer --;
							CityruinsCfg nextStoryCityRuinsCfg = CfgManager.GetConfigById<CityruinsCfg>(this.globalData.CityRuinsLayer, false);
							QSceneManager.Instance.ChangeScene ((int)EScene.Map, -1, nextStoryCityRuinsCfg.Map);
						}
					}
					else if (refreshDistance <= QCityRuinsController.EFFECTIVE_EXITS_RADIUS) 
					{
						if (this.globalData.CityRuinsLayer < 4) {
							CityruinsCfg nextStoryCityRuinsCfg = CfgManager.GetConfigById<CityruinsCfg>(this.globalData.CityRuinsLayer + 1, false);
							if (this.data.KeyCount < nextStoryCityRuinsCfg.AccessKeyNum) {
								string desStr = QLanguage.GetLangCustom ("CityRuins_Go_Layer_Fail_Desc");
								desStr = desStr.Replace ("%1", nextStoryCityRuinsCfg.Id.ToString());
								desStr = desStr.Replace ("%2", nextStoryCityRuinsCfg.AccessKeyNum.ToString());
								List<string> msgList = new List<string> ();
								msgList.Add (QLanguage.GetLangCustom ("Common_OK"));
								List<QCommonPopupUIController.Callback> numberOneCallback = new List<QCommonPopupUIController.Callback> ();
								numberOneCallback.Add (null);

								QCommon.CreateCommonPopup(desStr, msgList, numberOneCallback);
							} else {
								this.globalData.CityRuinsLayer ++;

								CityruinsCfg nextStoryCityRuinsCfg1 = CfgManager.GetConfigById<CityruinsCfg>(this.globalData.CityRuinsLayer, false);
								QSceneManager.Instance.ChangeScene((int)EScene.Map, -1, nextStoryCityRuinsCfg1.Map);
							}
						}
					}
					//点击宝箱
					else if(null != this._actorClicked && 
						this._actorClicked.ActorType == QActorType.CITY_RUINS_BOX)
					{
						CollectBox(this._actorClicked);
					}

					// Sent after every move end of the player, whether or not a warp or a box was
					// reached.
					QMapData.Instance.RequestRoleMove (this.player.transform.position, true);
				}
			}
		}

		/// <summary>
		/// Kept so the open-box response can read the key count of the box being collected.
		/// </summary>
		private QActorController CurrentCollectingBox;
		
		/// <summary>
		/// Only boxes with a positive id are collected. If keys are enough, a collect UI runs for
		/// CityRuinsOpenBoxTime and hands the box id back to OnBoxCollection; otherwise a tip is
		/// shown.
		/// </summary>
		private void CollectBox(QActorController box)
		{
			if (box.ID>0)
			{
				CurrentCollectingBox = box;
				
				if(data.KeyCount >= box.HeadInfo.KeyNum)	
				{
					QCommon.CreateCollectUI((QLanguage.GetLang(LangConfig.MISC_DESC1, 570002)), this.OnBoxCollection, CurrentCollectingBox.ID, data.CityRuinsOpenBoxTime);
				}
				else
				{
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("CityRuins_Key_Not_Enough"), (int)QCommon.TipsType.COMMON);
				}
			}
		}
		
		private void OnBoxCollection(object param)
		{
			int proto_param = (int)param;
			// The parameter is the box id given to CreateCollectUI in CollectBox.
			this.RequestOpenCityRuinsTreasureBox(proto_param);
		}
		
		/// <summary>
		/// Sends the open request and at once sets the player's head state back to free, without
		/// waiting for the reply.
		/// </summary>
		private void RequestOpenCityRuinsTreasureBox(int collect_id)
		{
			OpenCityRuinsTreasureBoxRequest msg = new OpenCityRuinsTreasureBoxRequest{
				treasure_box_id = collect_id
			};
			
			QMessageService.Instance.SendLogicMsg((int)(MsgIdEnum.MSG_OPEN_CITY_RUINS_TREASURE_BOX), msg);
			
			QCityRuinsData.Instance.ChangePlayerHeadStateToFree ();
		}
		
		/// <summary>
		/// Result 2 shows a failure tip; result 1 adds a record with the collected box's key count;
		/// any other result is ignored.
		/// </summary>
		private void OpenCityRuinsTreasureBox_Handler(QProtoMessage msg)
		{
			OpenCityRuinsTreasureBoxResponse rsp = (OpenCityRuinsTreasureBoxResponse)msg.Msg;
			
			if(rsp.result == 2)
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("CityRuins_Box_Collect_Fail"), (int)QCommon.TipsType.COMMON);
			}
			else if(rsp.result == 1)
			{
				string listStr = QLanguage.GetLangCustom("CityRuins_OpenBoxSuccess");
				listStr = listStr.Replace("%1", this.CurrentCollectingBox.HeadInfo.KeyNum.ToString());
				QCityRuinsData.Instance.AddCityRuinsRecord (listStr);
			}
		}

		protected override void SetPlayerPosInBase ()
		{
			if(this.IsUsingLua)
			{
				if(this.baseLua != null)
				{
					this.baseLua.CallLuaFunction("set_player_pos_in_base", new object[0]{});
				}
			}
			else
			{
				// In non-Lua mode the player is placed at the activity's random position from the
				// global data.
				player.SetPosition(globalData.ActivityRandomPositioin);
			}
		}

		/// <summary>
		/// A server position of exactly zero is replaced by a random point within 3 of the player's
		/// respawn position on the current map.
		/// </summary>
		protected override void SetOtherPlayerInBase (OtherPlayerDto playerDto, QActorController actorController)
		{
			if(this.IsUsingLua)
			{
				if(this.baseLua != null)
				{
					object[] args = new object[2]{ playerDto, actorController};
					this.baseLua.CallLuaFunction("set_other_player_in_base", args);
				}
			}
			else
			{
				Vector3 pos = new Vector3(playerDto.public_info.x, playerDto.public_info.y, playerDto.public_info.z);
				if (pos.Equals(Vector3.zero))
				{
					Vector3 reviceBasePos = globalData.CurrentMapConfig.listRespawnPos[playerDto.respawn_id];
					pos = QCommon.GetRandomPos(reviceBasePos, 3);
				}
				actorController.SetPosition(pos);
			}
		}

		/// <summary>
		/// Only successful challenges of the ruins combat type enter combat; a non-positive combat
		/// config id is replaced by the one from the ruins data.
		/// </summary>
		private void ChallengeCityRuinsResponse_Handler(QProtoMessage msg)
		{
		    ChallengeCombatResponse rsp = (ChallengeCombatResponse) msg.Msg;
		    if (rsp.combat_type == CombatType.COMBAT_CITY_RUINS)
		    {
		        switch (rsp.fail_type)
		        {
		            case CombatChallengeFailType.CHALLENGE_OK:
		                int combatId = rsp.combat_cfg_id;
		                if (combatId <= 0)
		                {
		                    combatId = data.GetCityRuinsCombatId();
		                }
		                //有战斗
		                QMapData.Instance.EnterCombat(rsp.combat_type, rsp.combat, rsp.combat_stage_count, combatId);
		                break;
		        }
		    }
		}
    }

	/// <summary>
	/// Plain flags and refresh times exported to Lua; nothing in this controller reads them.
	/// </summary>
	[ExportToLua]
	public class QCityRuinsStateParam
	{
		public bool IsOpen = false;
		public int BoxRefreshTime = 0;
		public int MonsterRefreshTime = 0;
	}
}
