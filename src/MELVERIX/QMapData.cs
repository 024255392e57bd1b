/*
 * Acts as the map-side network layer: one lazily created instance registers handlers for scene,
 * movement, player-state, rare-monster, watch, rename, Nian, mount and transformation messages.
 * Most handlers cast the payload and rebroadcast it through QEventCenter. Request methods build
 * protobuf requests and send them with SendLogicMsg, often after checking the current map, scene
 * type or team role. RequestEnterScene picks the spawn position and game mode before sending.
 * EnterCombat stores the player's position, camera and open panel in QYGlobalData before a combat
 * scene change, so that RestoreStates and RestoreUIStatus can put them back later.
 */
using UnityEngine;
using System;
using ProtoBuf;



namespace MELVERIX
{
    /// <summary>
    /// The ExportToLua attribute is set on the class, and again on the Instance property and on
    /// RequestRoleMove.
    /// </summary>
    [ExportToLua]
    public class QMapData : QBaseData
    {
        /// <summary>
        /// Where the player left a battle from, sent with EVENT_LEAVE_BATTLE.
        /// </summary>
        public enum eLeaveBattlePlace
        {
            LeaveBattlePlace_Battle = 1,
        }

        /// <summary>
        /// Starts at 10, but RequestEnterScene overwrites it from the map config for the current
        /// quality level and sends it as load_player_count.
        /// </summary>
        public int mapPlayerNumber = 10;
        /// <summary>
        /// Set in DoInit to one less than the square root of the squared NPC distance. For example,
        /// a DistanceNpcSq of 16 gives 4 - 1 = 3.
        /// </summary>
        public float DISTANCE_FROM_NPC;
        /// <summary>
        /// Raw strings from the config's Para1 field. checkIsUnInitNpc parses them to int again on
        /// every call.
        /// </summary>
        public string[] unInitNpcIds;

        public bool IsMapUIAwake = false;
        /// <summary>
        /// Cleared at the start of every RequestEnterScene and set when the response arrives. Null
        /// therefore means no response has arrived since the last request.
        /// </summary>
        public EnterSceneResponse CachedEnterSceneData = null;

        #region  singleton
        private static QMapData instance;
        [ExportToLua]
        public static QMapData Instance
        {
            get
            {
                // Created on first access. After Destroy, the next access builds a new object,
                // whose game_start is true again.
                if (instance == null) instance = new QMapData();
                return instance;
            }
        }
        #endregion

        protected override void DoInit()
        {
            DISTANCE_FROM_NPC = (float)Math.Sqrt(GameConfig.DistanceNpcSq) - 1;

            // Splits on ';', so a Para1 of "1001;1002" yields two ids. A value with no ';' yields
            // a single entry.
            unInitNpcIds = CfgManager.GetConfigById<MiscCfg>(720001).Para1.Split(';');
        }

        public override void Cleanup()
        {

        }

        public static void Destroy()
        {
            if (instance != null)
            {
                // Handlers are unregistered before the reference is dropped, because the message
                // and event services hold delegates bound to this object.
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        /// <summary>
        /// Each registration here has a matching removal in UnregisterMsgHandler that uses the same
        /// handler. A new message must be added to both lists, or Destroy leaves a live delegate
        /// behind.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_ENTER_SCENE, EnterSceneResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_PLAYER_MOVE, OtherPlayerMovePush_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_OTHER_PLAYER_ENTER_SCENE, OtherPlayerEnterScene_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_OTHER_PLAYER_EXIT_SCENE, OtherPlayerExitScene_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_CHANGE_PLAYER_STATE, ChangePlayerStateResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_CHANGE_PLAYER_STATE, ChangePlayerStatePush_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_CHANGE_LIGHT_MONSTER_STATE, ChangeLightMonsterStatePush_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_RESET_PLAYER_POSITION, ResetPlayerPosition_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_NEW_RARE_MONSTER_STATE, NewRareMonsterState_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_CHANGE_RARE_MONSTER_STATE, ChangeRareMonsterState_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_WATCH_COMBAT, WatchCombatResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_RENAME, PushRename_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeMonsterNian_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_MONSTER_NIAN_STATE, GetMonsterNianState_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_RIDE_MOUNT, RideMountResponse_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_TRANSFORMATION, TransformationPush_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_CANCEL_TRANSFORMATION, CancelTransformation_Handler);
            // The countdown timer event is scheduled by SetEndTransformationCountDown. When it
            // fires, the player asks the server to cancel the transformation.
            QEventCenter.Instance.RegisterEvent(QEventType.TIMER_EVENT_COUNT_DOWN, TrandformationEndCountDown_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_ENTER_SCENE, EnterSceneResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_PLAYER_MOVE, OtherPlayerMovePush_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_OTHER_PLAYER_ENTER_SCENE, OtherPlayerEnterScene_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_OTHER_PLAYER_EXIT_SCENE, OtherPlayerExitScene_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_CHANGE_PLAYER_STATE, ChangePlayerStateResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_CHANGE_PLAYER_STATE, ChangePlayerStatePush_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_CHANGE_LIGHT_MONSTER_STATE, ChangeLightMonsterStatePush_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_RESET_PLAYER_POSITION, ResetPlayerPosition_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_NEW_RARE_MONSTER_STATE, NewRareMonsterState_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_CHANGE_RARE_MONSTER_STATE, ChangeRareMonsterState_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_WATCH_COMBAT, WatchCombatResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_RENAME, PushRename_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeMonsterNian_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_MONSTER_NIAN_STATE, GetMonsterNianState_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_RIDE_MOUNT, RideMountResponse_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_TRANSFORMATION, TransformationPush_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_CANCEL_TRANSFORMATION, CancelTransformation_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.TIMER_EVENT_COUNT_DOWN, TrandformationEndCountDown_Handler);
        }

        #region Watch
        /// <summary>
        /// 战斗缓存
        /// </summary>
        public void RequestCombatInfo()
        {
            // Sent from EnterSceneResponse_Handler when the server reports the player is still
            // inside a multi-player combat.
            GetCombatInfoRequest req = new GetCombatInfoRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_COMBAT_INFO, req);
        }

        /// <summary>
        /// 观战战斗
        /// </summary>
        /// <param name="player_id">玩家id</param>
        public void RequestWatchCombat(int player_id, WatchCombatType Type = WatchCombatType.WATCH_NORMAL_COMBAT)
        {
            // Type defaults to WATCH_NORMAL_COMBAT when the caller omits it.
            WatchCombatRequest req = new WatchCombatRequest
            {
                player_id = player_id,
                watch_combat_type = Type,
            };
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_WATCH_COMBAT, req);
        }
        /// <summary>
        /// 观战战斗
        /// </summary>
        private void WatchCombatResponse_Handler(QProtoMessage msg)
        {
            WatchCombatResponse response = (WatchCombatResponse)msg.Msg;
            // Only a successful watch switches the head state to Watching. A failed response
            // changes nothing here.
            if (response.watch_success)
                QYGlobalData.Instance.ChangePlayerHeadState(PlayerHeadState.Watching);
        }
        #endregion
        #region PushRename

        private void PushRename_Handler(QProtoMessage msg)
        {
            RenamePush renamePush = (RenamePush)msg.Msg;
            // The stored name changes only when the push concerns the local player. The rename
            // event is raised for any player id and carries the whole push.
            if (QYPlayerInfoData.Instance.IsSelf(renamePush.player_id))
                QYPlayerInfoData.Instance.Name = renamePush.player_name;
            QEventCenter.Instance.SendEvent(QEventType.ON_RENAME_SUCCESS, renamePush);
        }
        #endregion

        #region Hawk
        /// <summary>
        /// Hawk region: both rare-monster pushes are forwarded unchanged as events. The appearance
        /// push and the state-change push use different event types.
        /// </summary>
        private void ChangeRareMonsterState_Handler(QProtoMessage msg)
        {
            ChangeRareMonsterStatePush response = (ChangeRareMonsterStatePush)msg.Msg;
            QEventCenter.Instance.SendEvent(QEventType.NPCPK_MONSTER_STATE_CHANGE, response);
        }

        private void NewRareMonsterState_Handler(QProtoMessage msg)
        {
            NewRareMonsterStatePush response = (NewRareMonsterStatePush)msg.Msg;
            QEventCenter.Instance.SendEvent(QEventType.NPCPK_MONSTER_APPEAR, response);
        }
        #endregion

        #region Nian
        public void RequestChallengeMonsterNian(int cfgId)
        {
            // The request is built for the Nian combat type. The chosen config id identifies which
            // challenge the player picked.
            ChallengeCombatRequest request = new ChallengeCombatRequest();
            request.combat_type = CombatType.COMBAT_MONSTER_NIAN;
            request.challenge_cfg_id = cfgId;
            // The request's pet_guard_list is handed to QYPetData before sending, so whatever that
            // call puts in the list is sent with the request.
            QYPetData.Instance.SetProtectPetIdListForCombat(request.pet_guard_list);
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, request);
        }

        private void ChallengeMonsterNian_Handler(QProtoMessage msg)
        {
            ChallengeCombatResponse response = (ChallengeCombatResponse)msg.Msg;
            // The shared MSG_CHALLENGE_COMBAT handler also receives responses for other combat
            // types, and those are ignored here.
            if (response.combat_type != CombatType.COMBAT_MONSTER_NIAN) return;

            // Only CHALLENGE_OK acts. Every other fail type falls out of the switch without a
            // message to the player.
            switch (response.fail_type)
            {
                case CombatChallengeFailType.CHALLENGE_OK:
                    // combat_stage_count becomes the wave and saveStates is true. posNew is left
                    // at its default, so SaveStates records the player's current transform
                    // position.
                    EnterCombat(response.combat_type,
                        response.combat,
                        response.combat_stage_count,
                        response.combat_cfg_id, true,
                        0);
                    break;
            }
        }

        public void RequestGetMonsterNianState()
        {
            GetMonsterNianStateRequest request = new GetMonsterNianStateRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_MONSTER_NIAN_STATE, request);
        }
        private void GetMonsterNianState_Handler(QProtoMessage msg)
        {
            GetMonsterNianStateResponse response = (GetMonsterNianStateResponse)msg.Msg;
            // The first entry with state 0 sets the remind on and returns. For states [1, 0, 1]
            // the loop stops at the second entry. An empty list, or one with no zero, turns the
            // remind off.
            for (int i=0;i<response.monster_nian_state.Count;i++)
            {
                MonsterNianStateDto m = response.monster_nian_state[i];
                if (m.state==0)
                {
                    QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { type = QRemindType.MONSTER_NIAN, hasNew = true });
                    return;
                }
            }
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { type = QRemindType.MONSTER_NIAN, hasNew = false});
        }
        #endregion

        #region Position
        [ExportToLua]
        public void RequestRoleMove(Vector3 pos, bool needJudgeActivity = false)
        {
            // With needJudgeActivity false, moves in the ruins or guild fight scenes are not sent.
            // RequestEnterScene passes true so that the chosen guild-fight spawn is still sent.
            if (!needJudgeActivity)
            {
                if (QYGlobalData.Instance.IsInCityRuinsScene || QYGlobalData.Instance.IsInGuildFightScene)    //如果在遗迹副本或公会战副本则不同步位置：自己不跟随透明人的位置
                {
                    return;
                }
            }
            // The beginner map never syncs position. Team members who are not the leader never
            // send moves either.
            if (QYGlobalData.Instance.CurrentMapId == GameConfig.BeginnerMapId)
                return;
            if (!QTeamData.Instance.IsTeamLeaderOrNoTeam()) return;

            PlayerMoveRequest request = new PlayerMoveRequest();
            request.position = new PositionDto { x = pos.x, y = pos.y, z = pos.z };
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_PLAYER_MOVE, request);
        }
        private void OtherPlayerMovePush_Handler(QProtoMessage msg)
        {
            PlayerMovePush push = (PlayerMovePush)msg.Msg;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_MOVE, push);

        }
        #endregion Position

        #region Scene
        /// <summary>
        /// True until the first EnterSceneResponse this instance receives. It makes
        /// UpdateTotalCombatEffect run once per instance.
        /// </summary>
        bool game_start = true;
        public void RequestEnterScene(int scene_id, Vector3 pos)
        {
            CachedEnterSceneData = null;
            EnterSceneRequest request = new EnterSceneRequest { position = new PositionDto { x = pos.x, y = pos.y, z = pos.z }, scene_id = scene_id };
            int qualityLevel = QGfxManager.Instance.Quality;
            var data = QYGlobalData.Instance;
            // Quality is used as a 1-based index into listPlayerNumber. For example, quality 1
            // reads element 0 and quality 3 reads element 2. The list comes from CurrentMapConfig,
            // which is read before any scene change.
            mapPlayerNumber = data.CurrentMapConfig.listPlayerNumber[qualityLevel-1];
            request.load_player_count = mapPlayerNumber;
            bool cityRuinsScene = data.IsCityRuinsScene(scene_id);
            bool guildFightScene = data.IsGuildFightScene(scene_id);
            if (cityRuinsScene)
            {
                // The int overload of Random.Range excludes the maximum, so rand is between 0 and
                // Length - 1. It is also sent as respawn_id.
                int rand = UnityEngine.Random.Range(0, data.CurrentMapConfig.listRespawnPos.Length);
                Vector3 v = data.CurrentMapConfig.listRespawnPos[rand];
                // The random spawn is stored even when v is replaced next by the cached position
                // after a won activity combat.
                data.ActivityRandomPositioin = v;
                if (QYGlobalData.Instance.encounteredBattle && QYGlobalData.Instance.ActivityCombatWin)
                {
                    v = QYGlobalData.Instance.CachedMapState.AgentPos;
                }
                request.respawn_id = rand;
                request.position = new PositionDto { x = v.x, y = v.y, z = v.z };
                request.scene_type = 1;
                QGameModeManager.Instance.ChangeGameMode(QGameMode.CITY_RUINS);
            }
            else if (guildFightScene)
            {
                Vector3 v = Vector3.zero;
                int respawn_id = -1;
                // After a guild battle: with no tokens left the player spawns at 0 (host) or 2; a
                // win with tokens keeps the cached position; a loss with tokens spawns at 1 or 3.
                // After any other combat the cached position is kept. With no combat, a started
                // game in a team uses the server's stored position; otherwise the spawn is 0 or 2.
                if (QYGlobalData.Instance.encounteredBattle)
                {
                    if (QResultData.Instance.m_CombatType == CombatType.COMBAT_GUILD_BATTLE)
                    {
                        // The result's bought and system tokens are added together. For example, 0
                        // bought and 0 system gives 0, which sends a host to respawn 0 and anyone
                        // else to respawn 2.
                        int totalToken = QResultData.Instance.m_GetCombatResultResponse.guild_fight_result.buy_token_num + QResultData.Instance.m_GetCombatResultResponse.guild_fight_result.sys_token_num;
                        if (totalToken <= 0)
                        {
                            if (QGuildFightData.Instance.IsHost)
                                respawn_id = 0;
                            else
                                respawn_id = 2;
                        }
                        else if (QYGlobalData.Instance.ActivityCombatWin)
                        {
                            v = QYGlobalData.Instance.CachedMapState.AgentPos;
                        }
                        else
                        {
                            if (QGuildFightData.Instance.IsHost)
                                respawn_id = 1;
                            else
                                respawn_id = 3;
                        }
                    }
                    else
                    {
                        v = QYGlobalData.Instance.CachedMapState.AgentPos;
                    }
                }
                else if (QGuildFightData.Instance.GameStart && QTeamData.Instance.IsInTeam())
                {
                    v = new Vector3(QYPlayerInfoData.Instance.PlayerInfo.public_info.x, QYPlayerInfoData.Instance.PlayerInfo.public_info.y, QYPlayerInfoData.Instance.PlayerInfo.public_info.z);
                }
                else
                {
                    if (QGuildFightData.Instance.IsHost)
                        respawn_id = 0;
                    else
                        respawn_id = 2;
                }
                // respawn_id -1 means v already holds the position. Any index of 0 or more is
                // looked up in the map's respawn list.
                if (respawn_id >= 0)
                    v = data.CurrentMapConfig.listRespawnPos[respawn_id];
                data.ActivityRandomPositioin = v;
                request.respawn_id = respawn_id;
                request.position = new PositionDto { x = v.x, y = v.y, z = v.z };
                request.scene_type = 0;
                // The id is composed only while it is still below 10000. For example, group 3 and
                // scene 205 give 30205, and later calls reuse the stored id unchanged.
                if(QYGlobalData.Instance.GuildFightSceneId<10000)
                    QYGlobalData.Instance.GuildFightSceneId = QGuildFightData.Instance.MyGuildGroup * 10000 + scene_id;
                request.scene_id = QYGlobalData.Instance.GuildFightSceneId;
                QGameModeManager.Instance.ChangeGameMode(QGameMode.GUILD_FIGHT,QTeamData.Instance.IsTeamLeaderOrNoTeam());
            }
            else
            {
                // current game mode is in city ruins or guild fignt mode, change froom city ruins or guild fight mode to single mode
                if (QGameModeManager.Instance.gameMode == QGameMode.CITY_RUINS || QGameModeManager.Instance.gameMode == QGameMode.GUILD_FIGHT)
                {
                    // Leaving the ruins or guild mode also resets the head state to NORMAL.
                    QGameModeManager.Instance.ExitCurrentGameMode();
                    data.ChangePlayerHeadState(PlayerHeadState.NORMAL);
                }
            }
            // The enter-scene request is sent before the move request. In a guild fight, the move
            // then reports the chosen spawn with needJudgeActivity true.
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_ENTER_SCENE, request);
            if(guildFightScene)
                RequestRoleMove(data.ActivityRandomPositioin, true);
            // Cleared on every call, so the team-position branch applies only to the first entry
            // after GameStart was set.
            QGuildFightData.Instance.GameStart = false;
        }

        void EnterSceneResponse_Handler(QProtoMessage msg)
        {
            EnterSceneResponse response = (EnterSceneResponse)msg.Msg;
            // The response is cached before the event is raised, so listeners can already read
            // CachedEnterSceneData.
            CachedEnterSceneData = response;
            QEventCenter.Instance.SendEvent(QEventType.ENTER_SCENE_RESPONSED, response);
            if (response.is_in_multi_player_combat)
                RequestCombatInfo();

            if (game_start)
            {
                QYGlobalData.Instance.UpdateTotalCombatEffect();
                game_start = false;
            }
        }

        public void RequestChangePlayerState(PlayerState player_state)
        {
            ChangePlayerStateRequest request = new ChangePlayerStateRequest { state = player_state };
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CHANGE_PLAYER_STATE, request);
        }
        /// <summary>
        /// The server's reply to RequestChangePlayerState needs no client action. State changes
        /// arrive through ChangePlayerStatePush_Handler instead.
        /// </summary>
        void ChangePlayerStateResponse_Handler(QProtoMessage msg)
        {
        }

        void ChangePlayerStatePush_Handler(QProtoMessage msg)
        {
            ChangePlayerStatePush push = (ChangePlayerStatePush)msg.Msg;
            QEventCenter.Instance.SendEvent(QEventType.CHANGED_STATE_FORM_SERVER, push);
        }

        void ChangeLightMonsterStatePush_Handler(QProtoMessage msg)
        {
            ChangeLightMonsterStatePush push = (ChangeLightMonsterStatePush)msg.Msg;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_CHANGE_LIGHT_MONSTER_STATE, push);
        }

        void OtherPlayerEnterScene_Handler(QProtoMessage msg)
        {
            // Other players' arrivals and departures are ignored on the beginner map.
            if (QYGlobalData.Instance.CurrentMapId == GameConfig.BeginnerMapId)
                return;
            OtherPlayerEnterScenePush push = (OtherPlayerEnterScenePush)msg.Msg;
            // Inside a guild fight, the push must match the composed GuildFightSceneId: with id
            // 30205, a push for scene 205 is dropped. A guild-scene push passes without further
            // checks. Anything else must match CurrentMapId.
            if (QYGlobalData.Instance.IsInGuildFightScene)  // current scene is a guild fight scene, only if it is also an guild fight sence, then do something
            {
                if(push.scene_id == QYGlobalData.Instance.GuildFightSceneId)
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_ENTER_SCENE, push.player);
            }
            else if (QYGlobalData.Instance.IsGuildScene(push.scene_id))
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_ENTER_SCENE, push.player);
            }
            else
            {
                if (push.scene_id == QYGlobalData.Instance.CurrentMapId)
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_ENTER_SCENE, push.player);
            }
        }

        void OtherPlayerExitScene_Handler(QProtoMessage msg)
        {
            if (QYGlobalData.Instance.CurrentMapId == GameConfig.BeginnerMapId)
                return;
            OtherPlayerExitScenePush push = (OtherPlayerExitScenePush)msg.Msg;
            // Unlike arrivals, departures are forwarded for any scene id, once the beginner-map
            // check passes.
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_EXIT_SCENE, push.player_id);
        }
        void ResetPlayerPosition_Handler(QProtoMessage msg)
        {
            ResetPlayerPositionPush push = (ResetPlayerPositionPush)msg.Msg;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_RESET_PLAYER_POSITION, push.player_id);
        }
        #endregion Scene

        #region Mount

        public void RequestRideMount(bool isRide)
        {
            // The same request type serves mounting and dismounting, chosen by isRide. The reply
            // handler takes no action.
            RideMountRequest request = new RideMountRequest
            {
                is_ride = isRide
            };
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_RIDE_MOUNT, request);
        }
        void RideMountResponse_Handler(QProtoMessage msg)
        {
            
        }
        #endregion
        #region Transformation

        public void RequestCancelTransformation()
        {
            CancelTransformationRequest request = new CancelTransformationRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CANCEL_TRANSFORMATION, request);
        }
        void CancelTransformation_Handler(QProtoMessage msg)
        { 
        }
        /// <summary>
        /// The timer parameter is ignored. Every countdown event sends a cancel request.
        /// </summary>
        public void TrandformationEndCountDown_Handler(System.Object param)
        {
            RequestCancelTransformation();
        }
        void TransformationPush_Handler(QProtoMessage msg)
        {
            TransformationPush response = (TransformationPush)msg.Msg;
            // Only the local player's transformation is stored and its countdown rescheduled. The
            // event is raised for every player's push.
            if (response.player_id == QYPlayerInfoData.Instance.PlayerId)
            {
                QYPlayerInfoData.Instance.TransformationInfo = response.now_statues;
                SetEndTransformationCountDown();
            }
            QEventCenter.Instance.SendEvent(QEventType.PLAYERDATA_TRANSFORMATION, response);
        }

        public void SetEndTransformationCountDown()
        {
            TransFormationDto tr = QYPlayerInfoData.Instance.TransformationInfo;
            // Any pending countdown is removed first, so at most one is queued from here.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.TIMER_EVENT_COUNT_DOWN);
            // A countdown is scheduled only while a transformation is set (cfg id above 0) and not
            // yet finished. For example, a finish_time of 1000 with a current time of 940
            // schedules it after 60, in GetCurrTime's units.
            if (tr.transfer_cfg_id > 0 && tr.finish_time >= QYGlobalData.Instance.GetCurrTime())
            {
                QEventCenter.Instance.SendTimerEvent(QEventType.TIMER_EVENT_COUNT_DOWN, null, tr.finish_time - QYGlobalData.Instance.GetCurrTime(), false, 1);
            }
        }
        /// <summary>
        /// combatDto、wave两个参数BattleInfoUI要用
        /// </summary>
        /// <param name="joinCombatType">1表示QPVPate，2表示QPVPArena</param>
        public void EnterCombat(CombatType type, CombatDto dto, int wave = 1, int combatID = 0, bool saveStates = true, int joinCombatType = 0, Vector3 posNew = new Vector3())
        {
            // Position and camera are saved only when saveStates is set and a map controller
            // exists.
            if (saveStates)
            {
                QMapController current_map = QYGlobalData.Instance.CurrentMap;
                if (current_map != null)
                {
                    SaveStates(current_map.player.transform,posNew);
                }
            }
            // The open panel is cached before the scene change, whether or not states were saved.
            SaveUIStatus(type);

            // The head state switches to Fight only when QFirstCombat has no instance.
            if (QFirstCombat.CombatInstance == null)
                QYGlobalData.Instance.ChangePlayerHeadState(PlayerHeadState.Fight);

            // If the config is missing, only an error is logged and no scene change happens.
            // States and UI name have already been cached by then.
            CombatDescCfg cfg = CfgManager.GetConfigById<CombatDescCfg>(combatID);
            if (cfg != null)
            {
                QYGlobalData.Instance.SaveCombatInfo(type, dto, wave, cfg, joinCombatType);
                QSceneManager.Instance.ChangeScene(1024, cfg.Scene);
            }
            else
                QDebug.Log(DEBUG_LEVEL.ERROR, "CombatCfg " + combatID + " NOT EXIST");
        }

        public bool checkIsUnInitNpc(int npcId)
        {
            // Each call scans and parses the whole list. An empty array returns false.
            for (int i = 0; i < unInitNpcIds.Length; i++)
            {
                if (npcId == int.Parse(unInitNpcIds[i]))
                {
                    return true;
                }
            }
            return false;
        }

        public void SaveStates(Transform transPlayer,Vector3 posNew = new Vector3())
        {
            // The zero vector stands for "not given", so a real target exactly at the origin is
            // replaced by the player's position.
            if (posNew.Equals(new Vector3()))
            {
                posNew = transPlayer.position;
            }
            QYGlobalData data = QYGlobalData.Instance;
            // The cached state is read from QYGlobalData, filled in, and assigned back at the end.
            CachedMapState cachedState = data.CachedMapState;
            cachedState.mapID = data.CurrentMapId;
            cachedState.AgentPos = posNew;
            cachedState.AgentRot = transPlayer.rotation;
            cachedState.canBeRestored = true;
            bool hasCameraParent = (data.CurrentMap != null && data.CurrentMap.sceneCamera != null);
            // Camera follow is true when the scene camera's parent is the player transform.
            // Without a scene camera, the camera fields are zeroed and follow is off.
            if (hasCameraParent)
            {
                cachedState.isCamFollow = data.CurrentMap.sceneCamera.transform.parent == transPlayer;
                data.CurrentMap.sceneCamera.GetTranslation(ref cachedState.sceneCamDirection, ref cachedState.desiredDist, ref cachedState.zoom);
            }
            else
            {
                cachedState.isCamFollow = false;
                cachedState.sceneCamDirection = new Vector3();
                cachedState.desiredDist = 0f;
                cachedState.zoom = 0f;
            }
            data.CachedMapState = cachedState;

        }

        public void RestoreStates()
        {
            QYGlobalData data = QYGlobalData.Instance;
            CachedMapState cachedState = data.CachedMapState;
            // Nothing happens unless SaveStates marked the state as restorable.
            if (!cachedState.canBeRestored)
            {
                return;
            }
            cachedState.canBeRestored = false;

            // State saved on another map is not applied. Only a log entry is written.
            if (cachedState.mapID != data.CurrentMapId)
            {
                QDebug.Log(DEBUG_LEVEL.LOG, "The state - data does not belonged to this map! " + data.CurrentMapId, DEBUG_CATEGORY.NETWORK);
                return;
            }
            QMapController scene = QYGlobalData.Instance.CurrentMap;
            // The player, camera and controller must all exist, or nothing is moved.
            if (scene != null && scene.player != null && scene.sceneCamera != null )
            {
                scene.player.SetPosition(cachedState.AgentPos, cachedState.AgentRot);
                // The camera is re-parented to the player when it followed before the combat, and
                // otherwise to the map controller's transform.
                scene.sceneCamera.transform.parent = cachedState.isCamFollow ? scene.player.transform : scene.transform;
                scene.sceneCamera.SetTranslation(cachedState.sceneCamDirection, cachedState.desiredDist, cachedState.zoom);
            }

        }
        void SaveUIStatus(CombatType combatType)
        {
            // Only these five combat types cache a panel, and only when that panel exists at
            // combat start. For any other type, cacheUIName keeps its previous value.
            switch (combatType)
            {
                case CombatType.COMBAT_ACTIVITY:
                    if (QUIManager.Instance.GetUIByName("UI_Activity") != null)
                    {
                        QYGlobalData.Instance.cacheUIName = "UI_Activity";
                    }
                    break;
                case CombatType.COMBAT_REAL_PVP:
                    if (QUIManager.Instance.GetUIByName("UI_RealPVP") != null)
                    {
                        QYGlobalData.Instance.cacheUIName = "UI_RealPVP";
                    }
                    break;
                case CombatType.COMBAT_DAILY_CHALLENGE:
                    if (QUIManager.Instance.GetUIByName("UI_DailyChallenge") != null)
                    {
                        QYGlobalData.Instance.cacheUIName = "UI_DailyChallenge";
                    }
                    break;
                case CombatType.COMBAT_LADDER:
                    if (QUIManager.Instance.GetUIByName("UI_PVPLadderArena") != null)
                    {
                        QYGlobalData.Instance.cacheUIName = "UI_PVPLadderArena";
                    }
                    break;
                case CombatType.COMBAT_AION_BATTLE:
                    if (QUIManager.Instance.GetUIByName("UI_EternalTower") != null)
                    {
                        QYGlobalData.Instance.cacheUIName = "UI_EternalTower";
                    }
                    break;
            }
        }
        public void RestoreUIStatus()
        {
            if (QYGlobalData.Instance.cacheUIName != null)
            {
                // The cached panel is recreated and the name cleared, so a second call without a
                // new combat does nothing.
                QUIManager.UI_Instance ins = QUIManager.Instance.CreateUI(QYGlobalData.Instance.cacheUIName);
                QYGlobalData.Instance.cacheUIName = null;
                // Each recreated panel gets its own setup: the activity panel receives the current
                // function id, the ladder panel shows the challenge result, and the tower panel is
                // sent the next-battle event.
                if ("UI_Activity" == ins.uiName)
                {
                    QActivityUIController m_CtrlActivity = ins.objRoot.GetComponent<QActivityUIController>();
                    m_CtrlActivity.SetParam(QActivityData.Instance.CurrentActivityFunctionId);
                }
                else if ("UI_PVPLadderArena" == ins.uiName)
                {
                    QPVPLadderArenaUIController m_CtrlPVPLadder = ins.objRoot.GetComponent<QPVPLadderArenaUIController>();
                    if (m_CtrlPVPLadder != null)
                        m_CtrlPVPLadder.showChallengeResult = true;
                }
                else if ("UI_EternalTower" == ins.uiName)
                {
                    QEventCenter.Instance.SendEvent(QEventType.ETERNAL_TOWER_NEXT_BATTLE, QResultData.Instance.m_EternalTowerNextBattle);
                }
            }
        }
        #endregion Transformation
    }
}
