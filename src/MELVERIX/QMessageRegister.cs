/*
 * Builds the lookup from numeric message ids to the .NET types that represent them, by calling
 * RegisterMsgParser once per id on the shared QMessageService object. The one static method reads
 * the service instance once and passes each MsgIdEnum member as an int along with a typeof result,
 * so no message object is built here and nothing is returned. Ids prefixed MSG_ are paired with
 * types ending in Response and ids prefixed PUSH_ with types ending in Push. An enum member that
 * has no line in this method is never handed to the service by this code, so each new id needs its
 * own line added here.
 */
using ProtoBuf;
using ProtoBuf.Meta;

namespace MELVERIX
{
    /// <summary>
    /// Has no fields and no instance members; its only member is the static RegisterAllMessage, so
    /// callers use the class name and never create an instance.
    /// </summary>
    public class QMessageRegister
    {

        /// <summary>
        /// 注册所有消息
        /// </summary>
        public static void RegisterAllMessage()
        {
            // Reads the Instance property once and keeps it in a local, so every registration
            // below goes to the object returned by that single read rather than reading the
            // property again on each of the several hundred calls.
            var service = QMessageService.Instance;
            // The cast passes the id as the enum member's underlying int, not as a MsgIdEnum
            // value. The type name is usually derived from the id: PUSH_ERROR loses its prefix,
            // the rest becomes PascalCase ("Error"), and the prefix picks the suffix, giving
            // ErrorPush. typeof hands over a Type object, so no message instance is created during
            // registration.
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_ERROR, typeof (ErrorPush));
            // The LOGIN_LS ids are one MSG_ reply type followed by two PUSH_ types. Other login
            // ids sit far from here: MSG_LOGIN_CHAT_SERVER, MSG_LOGIN_GS and
            // MSG_LOGIN_CROSS_SERVER, the very last registration. A search for login handling has
            // to cover all of them.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LOGIN_LS, typeof (LoginLsResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_LOGIN_LS_RESULT, typeof (LoginLsResultPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_LOGIN_UPDATE_QUEUE_WAIT_NUM, typeof (LoginUpdateQueueWaitNumPush));
            // PUSH_CANCEL_GM_NOTICE and PUSH_TIMED_NOTICE below are push-only; this list has no
            // MSG_ id with either name.
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CANCEL_GM_NOTICE, typeof (CancelGmNoticePush));
            // MSG_SEND_CHAT and PUSH_RECEIVE_CHAT are not a same-name MSG/PUSH pair. Their verbs
            // differ, so the type bodies differ too (SendChatResponse vs ReceiveChatPush), and
            // this list has no MSG_RECEIVE_CHAT.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SEND_CHAT, typeof (SendChatResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_RECEIVE_CHAT, typeof (ReceiveChatPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_CHAT_PLAYER_INFO, typeof (GetChatPlayerInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_CHAT_SOUND, typeof (GetChatSoundResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_TIMED_NOTICE, typeof (TimedNoticePush));
            // MSG_LOGIN_CHAT_SERVER is kept among the chat ids rather than with MSG_LOGIN_LS
            // above, so the entries are not grouped strictly by verb.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LOGIN_CHAT_SERVER, typeof (LoginChatServerResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_PLAYER_ROLE, typeof (ChangePlayerRoleResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_CHAT_HYPER_LINK_INFO, typeof (GetChatHyperLinkInfoResponse));
            // Same-name pair: MSG_SEND_BIG_EXPRESSION and PUSH_SEND_BIG_EXPRESSION share the body
            // SendBigExpression, and only the prefix sets the suffix, giving two distinct types.
            // Registering one half does not register the other.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SEND_BIG_EXPRESSION, typeof (SendBigExpressionResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SEND_BIG_EXPRESSION, typeof (SendBigExpressionPush));
            // The private chat ids follow the same SEND/RECEIVE split as public chat.
            // MSG_SEND_PRIVATE_CHAT maps to a Response type and PUSH_RECEIVE_PRIVATE_CHAT to a
            // Push type, and PUSH_RECEIVE_PRIVATE_CHAT is the only push in this run of seven
            // lines.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_DETAIL, typeof (GetPrivateChatDetailResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_INFO, typeof (GetPrivateChatInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_PLAYER_INFO, typeof (GetPrivateChatPlayerInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SEND_PRIVATE_CHAT, typeof (SendPrivateChatResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_RECEIVE_PRIVATE_CHAT, typeof (ReceivePrivateChatPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_SOUND, typeof (GetPrivateChatSoundResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_DELETE_PRIVATE_CHAT, typeof (DeletePrivateChatResponse));
            // Character list and entry ids. MSG_ENTER_GAME and PUSH_ENTER_GAME form a same-name
            // pair with two separate types, EnterGameResponse and EnterGamePush.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_RANDOM_NAME, typeof (GetRandomNameResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CREATE_PLAYER, typeof (CreatePlayerResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PLAYER_LIST, typeof (GetPlayerListResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_ENTER_GAME, typeof (EnterGameResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_ENTER_GAME, typeof (EnterGamePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_DELETE_PLAYER, typeof (DeletePlayerResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CANCEL_DELETE_PLAYER, typeof (CancelDeletePlayerResponse));
            // MSG_EXIT_LOGIN and MSG_EXIT, registered much further down, are different ids mapped
            // to different types (ExitLoginResponse vs ExitResponse). Changing one leaves the
            // other untouched.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EXIT_LOGIN, typeof (ExitLoginResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LOGIN_GS, typeof (LoginGsResponse));
            // PUSH_PLAYER_CHANGE is a separate id and type from PUSH_TEAM_CHANGE, registered later
            // among the team ids, even though both names end in CHANGE.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PLAYER_INFO, typeof (GetPlayerInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_COMBAT_EFFECTIVENESS, typeof (GetCombatEffectivenessResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_COMBAT_PROPERTIES, typeof (GetCombatPropertiesResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_PLAYER_CHANGE, typeof (PlayerChangePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PHYSICAL_POWER_INFO, typeof (GetPhysicalPowerInfoResponse));
            // Bag and item ids. PUSH_RENAME has no MSG_RENAME partner here, and the guild rename
            // ids (PUSH_RENAME_GUILD, MSG_RENAME_GUILD) are separate ids with their own types.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_BAG, typeof (GetBagResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_USE_MATERIAL, typeof (UseMaterialResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SELL_ITEM, typeof (SellItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_RENAME, typeof (RenamePush));
            // This run of pet ids is all MSG_ entries. Two unrelated pushes, PUSH_DAILY_RESET and
            // PUSH_FIRE_FLOWER, sit between it and the later pet lines, so position in the list is
            // not a reliable guide to which feature an id belongs to.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_COMPOSE_PET_EGG, typeof (ComposePetEggResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LEVEL_UP_QUALIFICATION, typeof (LevelUpQualificationResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PET_LIST, typeof (GetPetListResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_PET_GO_FRONT, typeof (PetGoFrontResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_PET_GO_BACK, typeof (PetGoBackResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EQUIP_SKILL_BOOK, typeof (EquipSkillBookResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_UNEQUIP_SKILL_BOOK, typeof (UnequipSkillBookResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_ADD_STAR_SKILL_BOOK, typeof (AddStarSkillBookResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_COMPOSE_PET, typeof (ComposePetResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EVOLVE_PET, typeof (EvolvePetResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_PET_NAME, typeof (ChangePetNameResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PET_FEATURE_LIST, typeof (GetPetFeatureListResponse));
            // MSG_PET_SOUL_EXCHANGE and MSG_NOT_SAME_PET_SOUL_EXCHANGE, a few lines down, are
            // separate ids with separate types. The shared words in their names do not link them.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_PET_SOUL_EXCHANGE, typeof (PetSoulExchangeResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_PET_PLACE, typeof (ChangePetPlaceResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PET_DETAIL, typeof (GetPetDetailResponse));
            // Push-only ids: this list has no MSG_DAILY_RESET and no MSG_FIRE_FLOWER.
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_DAILY_RESET, typeof (DailyResetPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_FIRE_FLOWER, typeof (FireFlowerPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_NOT_SAME_PET_SOUL_EXCHANGE, typeof (NotSamePetSoulExchangeResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_COMPOSE_SKILL_BOOK, typeof (ComposeSkillBookResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_OPEN_PET_TARGET_PANEL, typeof (OpenPetTargetPanelResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_PET_TARGET_REWARD, typeof (ClaimPetTargetRewardResponse));
            // Skill ids. MSG_USE_SKILL in the combat section is a different id with its own
            // UseSkillResponse type, and it is not part of this group.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_SKILL_INFO, typeof (GetSkillInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LEVEL_UP_SKILL, typeof (LevelUpSkillResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE, typeof (ActiveSkillChangeResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_TALENT_TYPE, typeof (ChangeTalentTypeResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_OPEN_SKILL_NODE, typeof (OpenSkillNodeResponse));
            // Formation ids plus MSG_CHANGE_PROTECTION_LOCK, each mapped by the standard rule, for
            // example MSG_GET_FORMATION to GetFormationResponse.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_FORMATION, typeof (GetFormationResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_FORMATION, typeof (ChangeFormationResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_PROTECTION_LOCK, typeof (ChangeProtectionLockResponse));
            // Gem ids. More gem ids (MSG_CARVE_GEM, MSG_QUICK_COMPOSE_GEM,
            // MSG_GET_MARKET_GEM_INFO) are registered much later, so changes to gem messages have
            // to cover both places.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_COMPOSE_GEM, typeof (ComposeGemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_DECOMPOSE_GEM, typeof (DecomposeGemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EQUIP_GEM, typeof (EquipGemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_UNEQUIP_GEM, typeof (UnequipGemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GEM_LIST, typeof (GetGemListResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GEM_RECIPE_LIST, typeof (GetGemRecipeListResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_EQUIPPED_GEM_LIST, typeof (GetEquippedGemListResponse));
            // Beast ids. Names are kept exactly as they stand, so MSG_PLEASE_BEAST maps to
            // PleaseBeastResponse.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_BEAST_SOUL_LIST, typeof (GetBeastSoulListResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_BEAST_INFO, typeof (GetBeastInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_UNLOCK_BEAST, typeof (UnlockBeastResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_PLEASE_BEAST, typeof (PleaseBeastResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LEVEL_UP_BEAST, typeof (LevelUpBeastResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_BEAST_GO_FRONT, typeof (BeastGoFrontResponse));
            // Chapter ids. MSG_SWEEP_CHAPTER_LEVEL and MSG_SWEEP_ACTIVITY_COMBAT, registered
            // later, are distinct ids with distinct types.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_CHAPTER_LIST, typeof (GetChapterListResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SWEEP_CHAPTER_LEVEL, typeof (SweepChapterLevelResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_RESET_CHALLENGE_COUNT, typeof (ResetChallengeCountResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_CHAPTER_STAR_REWARD, typeof (ClaimChapterStarRewardResponse));
            // Scene ids. Movement and player state each come as a same-name MSG/PUSH pair
            // (PLAYER_MOVE, CHANGE_PLAYER_STATE), while the OTHER_PLAYER enter and exit ids and
            // the monster-state ids exist only as pushes in this list.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_ENTER_SCENE, typeof (EnterSceneResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_OTHER_PLAYER_ENTER_SCENE, typeof (OtherPlayerEnterScenePush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_OTHER_PLAYER_EXIT_SCENE, typeof (OtherPlayerExitScenePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_PLAYER_MOVE, typeof (PlayerMoveResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_PLAYER_MOVE, typeof (PlayerMovePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_PLAYER_STATE, typeof (ChangePlayerStateResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CHANGE_PLAYER_STATE, typeof (ChangePlayerStatePush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CHANGE_LIGHT_MONSTER_STATE, typeof (ChangeLightMonsterStatePush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_RESET_PLAYER_POSITION, typeof (ResetPlayerPositionPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_UNLOCKED_MAP_LIST, typeof (GetUnlockedMapListResponse));
            // Three push-only rare monster ids; the list has no MSG_ entry for any of them.
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_NEW_RARE_MONSTER_STATE, typeof (NewRareMonsterStatePush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CHANGE_RARE_MONSTER_STATE, typeof (ChangeRareMonsterStatePush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_HAS_RARE_MONSTER_MAP, typeof (HasRareMonsterMapPush));
            // The two magic ids map by the standard rule, for example MSG_LIGHT_MAGIC_NODE to
            // LightMagicNodeResponse.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MAGIC_LEVEL, typeof (GetMagicLevelResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LIGHT_MAGIC_NODE, typeof (LightMagicNodeResponse));
            // Trade ids. PUSH_AUCTION_TRADE_ITEM_FAIL closes this run, but MSG_AUCTION_TRADE_ITEM
            // is registered much later near the market ids, so auction handling spans two places
            // in this method.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MY_TRADE_INFO, typeof (GetMyTradeInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SELL_TRADE_ITEM, typeof (SellTradeItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_BROADCAST_TRADE_ITEM, typeof (BroadcastTradeItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_TAKE_DOWN_TRADE_ITEM, typeof (TakeDownTradeItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_RESELL_TRADE_ITEM, typeof (ResellTradeItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_TAKE_BACK_TRADE_ITEM, typeof (TakeBackTradeItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SEARCH_TRADE_ITEM, typeof (SearchTradeItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_BUY_TRADE_ITEM, typeof (BuyTradeItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_AUCTION_TRADE_ITEM_FAIL, typeof (AuctionTradeItemFailPush));
            // Equipment ids. MSG_CHANGE_ACHIEVEMENT sits among them, away from the achievement ids
            // registered further down.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EQUIP_EQUIPMENT, typeof (EquipEquipmentResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_UNEQUIP_EQUIPMENT, typeof (UnequipEquipmentResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_ENHANCE_EQUIPMENT, typeof (EnhanceEquipmentResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LEVEL_UP_EQUIPMENT, typeof (LevelUpEquipmentResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_REFINE_EQUIPMENT, typeof (RefineEquipmentResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SAVE_EQUIPMENT_REFINEMENT, typeof (SaveEquipmentRefinementResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_ACHIEVEMENT, typeof (ChangeAchievementResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EQUIPMENT_RISING_STAR, typeof (EquipmentRisingStarResponse));
            // Guardian ids. MSG_OPERATE_TEAM_GUARDIAN's push counterpart carries an extra SYNC_
            // word, so its type is SyncOperateTeamGuardianPush, not OperateTeamGuardianPush.
            // Derive the type from the full id, not from the matching MSG_ id.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_SPECIFIC_GUARDIAN_INFO, typeof (GetSpecificGuardianInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MAP_GUARDIAN_INFO, typeof (GetMapGuardianInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_GUARDIAN_DAILY_ESSENCE, typeof (ClaimGuardianDailyEssenceResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_OPERATE_TEAM_GUARDIAN, typeof (OperateTeamGuardianResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SYNC_OPERATE_TEAM_GUARDIAN, typeof (SyncOperateTeamGuardianPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MAP_GUARDIAN_DAILY_REWARD_INFO, typeof (GetMapGuardianDailyRewardInfoResponse));
            // Task and exploration ids. MSG_COMPLETE_TASK is distinct from MSG_COMPLETE_GUILD_TASK
            // and from the daily task ids registered later.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_COMPLETE_TASK, typeof (CompleteTaskResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_TASK_INFO, typeof (GetTaskInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_START_MAP_EXPLORATION, typeof (StartMapExplorationResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CANCEL_MAP_EXPLORATION, typeof (CancelMapExplorationResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_OFFLINE_EXPLORATION_REWARD, typeof (GetOfflineExplorationRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_OFFLINE_EXPLORATION_REWARD, typeof (ClaimOfflineExplorationRewardResponse));
            // MSG_CHANGE_TEAM_TAG is registered here, but its same-name push PUSH_CHANGE_TEAM_TAG
            // comes over twenty lines later, so a pair is not always on adjacent lines.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_TEAM_TAG, typeof (ChangeTeamTagResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MY_TEAM, typeof (GetMyTeamResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_QUICK_TEAM_INVITATION_LIST, typeof (GetQuickTeamInvitationListResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_QUICK_TEAM_APPLICATION_LIST, typeof (GetQuickTeamApplicationListResponse));
            // Seven consecutive same-name pairs, each MSG_ line followed directly by its PUSH_
            // line: SEND and REPLY_TO for invitations and applications, QUIT_TEAM, KICK_OUT_MEMBER
            // and TRANSFER_LEADER. Each pair yields two types, such as QuitTeamResponse and
            // QuitTeamPush.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SEND_TEAM_INVITATION, typeof (SendTeamInvitationResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SEND_TEAM_INVITATION, typeof (SendTeamInvitationPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_REPLY_TO_TEAM_INVITATION, typeof (ReplyToTeamInvitationResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_REPLY_TO_TEAM_INVITATION, typeof (ReplyToTeamInvitationPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SEND_TEAM_APPLICATION, typeof (SendTeamApplicationResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SEND_TEAM_APPLICATION, typeof (SendTeamApplicationPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_REPLY_TO_TEAM_APPLICATION, typeof (ReplyToTeamApplicationResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_REPLY_TO_TEAM_APPLICATION, typeof (ReplyToTeamApplicationPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_QUIT_TEAM, typeof (QuitTeamResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_QUIT_TEAM, typeof (QuitTeamPush));
            // MSG_KICK_OUT_MEMBER is the team id. The guild has its own MSG_KICK_OUT_GUILD_MEMBER
            // with type KickOutGuildMemberResponse, so the two must not be mixed up.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_KICK_OUT_MEMBER, typeof (KickOutMemberResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_KICK_OUT_MEMBER, typeof (KickOutMemberPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_TRANSFER_LEADER, typeof (TransferLeaderResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_TRANSFER_LEADER, typeof (TransferLeaderPush));
            // Three MSG_-only team layout ids follow, then four push-only member and team ids that
            // have no MSG_ partner in this list.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SWAP_TEAM_ROW, typeof (SwapTeamRowResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SWAP_TEAM_CELL, typeof (SwapTeamCellResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_REPLACE_TEAM_PET, typeof (ReplaceTeamPetResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_MEMBER_OFFLINE, typeof (MemberOfflinePush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_MEMBER_ONLINE, typeof (MemberOnlinePush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CHANGE_TEAM_TAG, typeof (ChangeTeamTagPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_NEW_MEMBER_JOIN_IN, typeof (NewMemberJoinInPush));
            // MSG_GET_TEAM_LEADER_LOCATION is followed by five push-only ids. The OTHER_TEAM
            // pushes and PUSH_SYNC_TEAM_LEADER_OPERATE each map to their own Push type.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_TEAM_LEADER_LOCATION, typeof (GetTeamLeaderLocationResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_TEAM_START_COMBAT, typeof (TeamStartCombatPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_OTHER_TEAM_MEMBER_LEAVE, typeof (OtherTeamMemberLeavePush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_OTHER_TEAM_MEMBER_JOIN, typeof (OtherTeamMemberJoinPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_OTHER_TEAM_LEADER_CHANGED, typeof (OtherTeamLeaderChangedPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SYNC_TEAM_LEADER_OPERATE, typeof (SyncTeamLeaderOperatePush));
            // Team matching uses two MSG_ ids, start and cancel, around PUSH_TEAM_MATCH_RESULT.
            // That push's body (TeamMatchResult) matches neither MSG_ id, so its type is not found
            // by pairing.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_START_MATCH_TEAM, typeof (StartMatchTeamResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_TEAM_MATCH_RESULT, typeof (TeamMatchResultPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CANCEL_MATCH_TEAM, typeof (CancelMatchTeamResponse));
            // Same-name pair SUMMON_TEAMMATE, then PUSH_TEAM_CHANGE, which has no MSG_
            // counterpart.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SUMMON_TEAMMATE, typeof (SummonTeammateResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SUMMON_TEAMMATE, typeof (SummonTeammatePush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_TEAM_CHANGE, typeof (TeamChangePush));
            // MSG_GET_SERVER_TIME maps to GetServerTimeResponse by the standard rule.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_SERVER_TIME, typeof (GetServerTimeResponse));
            // MSG_ACCEPT_HUNT_TASK and PUSH_ACCEPT_HUNT_TASK are a same-name pair split by the two
            // NPC pushes on the lines between them.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_ACCEPT_HUNT_TASK, typeof (AcceptHuntTaskResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_ADD_NPC, typeof (AddNpcPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_REMOVE_NPC, typeof (RemoveNpcPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_ACCEPT_HUNT_TASK, typeof (AcceptHuntTaskPush));
            // Departs from the naming rule: MSG_ENTER_HUNT maps to ChallengeCombatResponse, the
            // same type that MSG_CHALLENGE_COMBAT registers in the combat section. The type cannot
            // be found from this id's name, and any change to ChallengeCombatResponse affects both
            // ids.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_ENTER_HUNT, typeof (ChallengeCombatResponse));
            // Same-name pair with the PUSH_ line written first. Order within a pair does not
            // change which types the two ids map to.
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CLOSE_HUNT_UI, typeof (CloseHuntUiPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLOSE_HUNT_UI, typeof (CloseHuntUiResponse));
            // PK log and ladder ids. MSG_PK_LADDER_RIVAL and MSG_PK_DAILY_CHALLENGE, registered
            // later, are separate ids.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PK_LOG_LIST, typeof (GetPkLogListResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_LADDER_RIVAL_LIST, typeof (GetLadderRivalListResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_LADDER_REWARD, typeof (ClaimLadderRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_PK_LADDER_RIVAL, typeof (PkLadderRivalResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_LADDER_REWARD_INFO, typeof (GetLadderRewardInfoResponse));
            // Friend ids. Adding and removing come in matching friend and blacklist ids, and
            // PUSH_FRIEND is a lone push with no MSG_FRIEND in this list.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_FRIEND_INFO, typeof (GetFriendInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_ADD_FRIEND, typeof (AddFriendResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_ADD_BLACKLIST, typeof (AddBlacklistResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_REMOVE_FRIEND, typeof (RemoveFriendResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_REMOVE_BLACKLIST, typeof (RemoveBlacklistResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_FRIEND, typeof (FriendPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_FIND_FRIEND, typeof (FindFriendResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_TOP_FRIEND, typeof (TopFriendResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_FRIENDSHIP, typeof (GetFriendshipResponse));
            // Mail ids. PUSH_DELETE_USELESS_MAIL is push-only, and its type body differs from
            // MSG_DELETE_READ_MAILS, so the two are unrelated registrations.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MAIL_LIST, typeof (GetMailListResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_DELETE_READ_MAILS, typeof (DeleteReadMailsResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_MARK_MAILS_READ, typeof (MarkMailsReadResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_OPEN_ATTACHMENT, typeof (OpenAttachmentResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MAIL_NUM, typeof (GetMailNumResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_DELETE_USELESS_MAIL, typeof (DeleteUselessMailPush));
            // Boss ids. INSPIRE_BOSS is a same-name pair. PUSH_END_BOSS_COMBAT is a different id
            // and type from PUSH_END_COMBAT in the combat section.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_BOSS_COMBAT_INFO, typeof (GetBossCombatInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_BOSS_OPEN_INFO, typeof (GetBossOpenInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_END_BOSS_COMBAT, typeof (EndBossCombatPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_INSPIRE_BOSS, typeof (InspireBossResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_INSPIRE_BOSS, typeof (InspireBossPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_BOSS_PREVIOUS_RANK_INFO, typeof (GetBossPreviousRankInfoResponse));
            // Achievement ids. PUSH_REACH_ACHIEVEMENT is push-only, and MSG_CHANGE_ACHIEVEMENT is
            // registered earlier among the equipment ids.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_ACHIEVEMENT_INFO, typeof (GetAchievementInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_ACHIEVEMENT_REWARD, typeof (ClaimAchievementRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_REACH_ACHIEVEMENT, typeof (ReachAchievementPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_BEST_ACHIEVEMENT_PROCESS, typeof (GetBestAchievementProcessResponse));
            // Shop, capsule and purchase ids. PUSH_TOP_UP_RESULT is the only push here and has no
            // MSG_ partner.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_BUY_NORMAL_ITEM, typeof (BuyNormalItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_BUY_MYSTERY_ITEM, typeof (BuyMysteryItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MYSTERY_SHOP_INFO, typeof (GetMysteryShopInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_REFRESH_MYSTERY_SHOP, typeof (RefreshMysteryShopResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_OPEN_CAPSULE_TOYS, typeof (OpenCapsuleToysResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_FREE_CAPSULE_TOYS_INFO, typeof (GetFreeCapsuleToysInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_TOP_UP_RESULT, typeof (TopUpResultPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_QUICKLY_BUY, typeof (QuicklyBuyResponse));
            // MSG_GET_VIP_INFO and PUSH_VIP_INFO differ by the GET_ word, giving
            // GetVipInfoResponse and VipInfoPush. The same shape recurs later for DAILY_TASK_INFO,
            // REAL_PVP_STATE, POKE_DEX_INFO, CITY_RUINS_STATE, TIME_OPEN_ACTIVITY_STATE,
            // GM_OPEN_ACTIVITY_INFO and WEDDING_INFO.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_VIP_INFO, typeof (GetVipInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_VIP_REWARD, typeof (ClaimVipRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_FIRST_RECHARGE_REWARD, typeof (ClaimFirstRechargeRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_RECHARGE_REBATE, typeof (ClaimRechargeRebateResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_VIP_INFO, typeof (VipInfoPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_GROW_UP_PLAIN_REWARD, typeof (ClaimGrowUpPlainRewardResponse));
            // Four MSG_-only pet spirit ids, for example MSG_EQUIP_PET_SPIRIT mapping to
            // EquipPetSpiritResponse.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EQUIP_PET_SPIRIT, typeof (EquipPetSpiritResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_DECOMPOSE_PET_SPIRIT, typeof (DecomposePetSpiritResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LEVEL_UP_PET_SPIRIT, typeof (LevelUpPetSpiritResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_UNEQUIP_PET_SPIRIT, typeof (UnequipPetSpiritResponse));
            // Flower ids. The type keeps the enum's spelling, so PUSH_RECIEVE_FLOWER maps to
            // RecieveFlowerPush, and a search for "Receive" will not find it. MSG_HAND_FLOWER in
            // the marriage section is a separate id.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SEND_FLOWER, typeof (SendFlowerResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_RECIEVE_FLOWER, typeof (RecieveFlowerPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_RECMD_PLAY, typeof (RecieveFlowerPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_DIAMOND_FLOWER, typeof (DiamondFlowerPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_COMPOUND_FLOWER, typeof (CompoundFlowerResponse));
            // Guild creation and listing ids. PUSH_GUILD_STATUS has no MSG_ partner in this list.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CREATE_GUILD, typeof (CreateGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_RESPOND_TO_GUILD, typeof (RespondToGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GUILD_LIST, typeof (GetGuildListResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GUILD_INFO, typeof (GetGuildInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_GUILD_MANIFESTO, typeof (ChangeGuildManifestoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_GUILD_STATUS, typeof (GuildStatusPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GUILD_BASIC_INFO, typeof (GetGuildBasicInfoResponse));
            // The join ids come in two same-name pairs: APPLY_JOIN_GUILD, whose PUSH_ line is five
            // lines below, and INVITE_JOIN_GUILD on adjacent lines. MSG_AGREE_ALL_APPLY_JOIN
            // further down lacks the GUILD word and maps to AgreeAllApplyJoinResponse.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_APPLY_JOIN_GUILD, typeof (ApplyJoinGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_AGREE_APPLY_JOIN_GUILD, typeof (AgreeApplyJoinGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_INVITE_JOIN_GUILD, typeof (InviteJoinGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_INVITE_JOIN_GUILD, typeof (InviteJoinGuildPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_AGREE_INVITE_JOIN_GUILD, typeof (AgreeInviteJoinGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_APPLY_JOIN_GUILD, typeof (ApplyJoinGuildPush));
            // Guild membership ids. MSG_CANCEL_DISMISS_GUILD is a separate id from
            // MSG_DISMISS_GUILD, with its own Response type.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_KICK_OUT_GUILD_MEMBER, typeof (KickOutGuildMemberResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_QUIT_GUILD, typeof (QuitGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_DISMISS_GUILD, typeof (DismissGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CANCEL_DISMISS_GUILD, typeof (CancelDismissGuildResponse));
            // Merge ids: two MSG_ ids and one PUSH_MERGE_GUILD. MSG_GET_MERGE_SERVER_INFO,
            // registered later, is unrelated despite the shared word.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_MERGE_GUILD, typeof (MergeGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_RESPOND_MERGE_GUILD, typeof (RespondMergeGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_MERGE_GUILD, typeof (MergeGuildPush));
            // Guild progression and shop ids. MSG_BLESS_GUILD is distinct from MSG_BLESS and
            // MSG_OPEN_BLESSING_PANEL, registered later.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_IMPEACH_PRESIDENT, typeof (ImpeachPresidentResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LEVEL_UP_GUILD, typeof (LevelUpGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_BLESS_GUILD, typeof (BlessGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CONTRIBUTE_TO_GUILD, typeof (ContributeToGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GUILD_SHOP_INFO, typeof (GetGuildShopInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_BUY_GUILD_SHOP_ITEM, typeof (BuyGuildShopItemResponse));
            // GUILD_EVENT is a same-name pair. The red packet ids differ in verb
            // (PUSH_CREATE_GUILD_RED_PACKET vs MSG_GET_RED_PACKET), so their types share no body.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_POSITION, typeof (ChangePositionResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GUILD_EVENT, typeof (GetGuildEventResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_GUILD_EVENT, typeof (GuildEventPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CREATE_GUILD_RED_PACKET, typeof (CreateGuildRedPacketPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_RED_PACKET, typeof (GetRedPacketResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GUILD_ONLINE_NUM, typeof (GetGuildOnlineNumResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_RENAME_GUILD, typeof (RenameGuildPush));
            // Guild science and guild task ids, all MSG_, each mapped by the standard rule, for
            // example MSG_LEVEL_UP_TASK_STAR to LevelUpTaskStarResponse.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LEVEL_UP_GUILD_SCIENCE, typeof (LevelUpGuildScienceResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LEVEL_UP_MEMBER_SCIENCE, typeof (LevelUpMemberScienceResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_COMPLETE_GUILD_TASK, typeof (CompleteGuildTaskResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_RECEIVE_GUILD_TASK, typeof (ReceiveGuildTaskResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_REFRESH_GUILD_TASK, typeof (RefreshGuildTaskResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GUILD_TASK_INFO, typeof (GetGuildTaskInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_AGREE_ALL_APPLY_JOIN, typeof (AgreeAllApplyJoinResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_TASK_COUNT_REWARD, typeof (ClaimTaskCountRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LEVEL_UP_TASK_STAR, typeof (LevelUpTaskStarResponse));
            // PUSH_GUILD_TITLE_CHANGE and PUSH_CHANGE_TITLE, registered later, are different ids
            // whose types are GuildTitleChangePush and ChangeTitlePush. The word order in the id
            // carries straight into the type name.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GUILD_MEMBER_INFO, typeof (GetGuildMemberInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GUILD_APPLY_MEMBER_INFO, typeof (GetGuildApplyMemberInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_RENAME_GUILD, typeof (RenameGuildResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EDIT_TITLE, typeof (EditTitleResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_GUILD_TITLE_CHANGE, typeof (GuildTitleChangePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_AUTO_APPROVAL, typeof (AutoApprovalResponse));
            // NPC collection ids. MSG_COLLECT_NPC and PUSH_NPC_COLLECTED use different word forms,
            // so their types (CollectNpcResponse, NpcCollectedPush) are not a same-name pair.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_COLLECTION_NPC_LIST, typeof (GetCollectionNpcListResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_COLLECT_NPC, typeof (CollectNpcResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_NPC_COLLECTED, typeof (NpcCollectedPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_NPC_DIALOG, typeof (NpcDialogResponse));
            // The two snow ids follow the standard rule.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CONTRIBUTE_SNOW, typeof (ContributeSnowResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_SNOW, typeof (GetSnowResponse));
            // PUSH_CHOOSE_ACTIVITY is registered here, and its same-name MSG_CHOOSE_ACTIVITY comes
            // eleven lines later. LAUNCH and RESPONSE challenge ids are adjacent pairs.
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CHOOSE_ACTIVITY, typeof (ChooseActivityPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_ACTIVITY_INFO, typeof (GetActivityInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SWEEP_ACTIVITY_COMBAT, typeof (SweepActivityCombatResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_LEVELING_ACTIVITY_REWARD, typeof (ClaimLevelingActivityRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_ACTIVITY_TEAM_INFO, typeof (GetActivityTeamInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LAUNCH_CHALLENGE_ACTIVITY, typeof (LaunchChallengeActivityResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_LAUNCH_CHALLENGE_ACTIVITY, typeof (LaunchChallengeActivityPush));
            // With the standard rule, MSG_RESPONSE_CHALLENGE_ACTIVITY becomes
            // ResponseChallengeActivityResponse: the first "Response" comes from the id and the
            // second from the MSG_ prefix.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_RESPONSE_CHALLENGE_ACTIVITY, typeof (ResponseChallengeActivityResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_RESPONSE_CHALLENGE_ACTIVITY, typeof (ResponseChallengeActivityPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLOSE_ACTIVITY_UI, typeof (CloseActivityUiResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CLOSE_ACTIVITY_UI, typeof (CloseActivityUiPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHOOSE_ACTIVITY, typeof (ChooseActivityResponse));
            // Exchange and market ids. MSG_AUCTION_TRADE_ITEM here is the MSG_ side of the auction
            // push registered in the trade section.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_EXCHANGE_ITEM_INFO, typeof (GetExchangeItemInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EXCHANGE_ITEM, typeof (ExchangeItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MARKET_INFO, typeof (GetMarketInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SELL_TO_MARKET, typeof (SellToMarketResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_BUY_FROM_MARKET, typeof (BuyFromMarketResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MARKET_ITEM_PRICE, typeof (GetMarketItemPriceResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_AUCTION_TRADE_ITEM, typeof (AuctionTradeItemResponse));
            // Fashion ids, all MSG_, mapped by the standard rule.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_FASHION_INFO, typeof (GetFashionInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_BUY_FASHION_ITEM, typeof (BuyFashionItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EQUIP_FASHION, typeof (EquipFashionResponse));
            // PUSH_FORCE_OFFLINE_WHEN_OTHERS_LOGIN is push-only. MSG_EXIT and MSG_HEART_BEAT map
            // to ExitResponse and HeartBeatResponse.
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_FORCE_OFFLINE_WHEN_OTHERS_LOGIN, typeof (ForceOfflineWhenOthersLoginPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EXIT, typeof (ExitResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_HEART_BEAT, typeof (HeartBeatResponse));
            // Daily task, newbie guide, gift bag and seven target ids. DAILY_TASK_INFO has a GET_
            // MSG_ id and a plain PUSH_ id.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_DAILY_TASK_INFO, typeof (GetDailyTaskInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_DAILY_TASK_INFO, typeof (DailyTaskInfoPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_DAILY_TASK_PRIZE, typeof (ClaimDailyTaskPrizeResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_COMPLETE_NEWBIE_GUIDE, typeof (CompleteNewbieGuideResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_NEWBIE_GUIDE_INFO, typeof (GetNewbieGuideInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GIFT_BAG, typeof (GetGiftBagResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_SEVEN_TARGET, typeof (GetSevenTargetResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_SEVEN_TARGET, typeof (ClaimSevenTargetResponse));
            // Three sign-in ids, each mapped to its own Response type.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SIGN_IN, typeof (SignInResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_SIGN_IN_REWARD, typeof (ClaimSignInRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_SIGN_IN_INFO, typeof (GetSignInInfoResponse));
            // Advanced PVP ids. MSG_BUY_CREDIT_ITEM sits among them.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_MATCH_ADVANCED_PVP, typeof (MatchAdvancedPvpResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_ADVANCED_PVP_INFO, typeof (GetAdvancedPvpInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_ADVANCED_PVP_RANK, typeof (GetAdvancedPvpRankResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_BUY_CREDIT_ITEM, typeof (BuyCreditItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_ADVANCED_PVP_WINNERS, typeof (GetAdvancedPvpWinnersResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_JOIN_ADVANCED_PVP_COMBAT, typeof (JoinAdvancedPvpCombatResponse));
            // Auxiliary pet, function state and mount ids. RIDE_MOUNT is a same-name pair, while
            // PUSH_FUNCTION_STATE has no MSG_ partner.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EQUIP_AUXILIARY_PET, typeof (EquipAuxiliaryPetResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_FUNCTION_STATE, typeof (FunctionStatePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EQUIP_MOUNT, typeof (EquipMountResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_RIDE_MOUNT, typeof (RideMountResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_RIDE_MOUNT, typeof (RideMountPush));
            // Combat round ids. USE_SKILL is a same-name pair. PUSH_START_ROUND, PUSH_END_COMBAT,
            // PUSH_SYNC_COMBAT and PUSH_START_RUN are push-only, and MSG_END_ROUND has no
            // same-name push.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_START_COMBAT, typeof (StartCombatResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_START_ROUND, typeof (StartRoundPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_END_ROUND, typeof (EndRoundResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_USE_SKILL, typeof (UseSkillResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_USE_SKILL, typeof (UseSkillPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_END_COMBAT, typeof (EndCombatPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SYNC_COMBAT, typeof (SyncCombatPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_START_RUN, typeof (StartRunPush));
            // MSG_CHALLENGE_COMBAT registers ChallengeCombatResponse, the type MSG_ENTER_HUNT also
            // uses, and is followed by its same-name push ChallengeCombatPush.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_ENABLE_AI, typeof (EnableAiResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_COMBAT_RESULT, typeof (GetCombatResultResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHALLENGE_COMBAT, typeof (ChallengeCombatResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CHALLENGE_COMBAT, typeof (ChallengeCombatPush));
            // Four push-only SYNC ids for buffs and combat running. PUSH_SYNC_COMBAT_RUN is a
            // separate id from PUSH_START_RUN above.
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SYNC_BUFF_EFFECT, typeof (SyncBuffEffectPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SYNC_REMOVE_BUFF, typeof (SyncRemoveBuffPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SYNC_FAKE_DEATH_BUFF, typeof (SyncFakeDeathBuffPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SYNC_COMBAT_RUN, typeof (SyncCombatRunPush));
            // More combat MSG_ ids. MSG_CONFIRM_RECEIVED_START_ROUND is a separate id from
            // PUSH_START_ROUND and has its own ConfirmReceivedStartRoundResponse type.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SURRENDER, typeof (SurrenderResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_MAIN_TARGET, typeof (ChangeMainTargetResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CONFIRM_RECEIVED_START_ROUND, typeof (ConfirmReceivedStartRoundResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_RESUME_COMBAT, typeof (ResumeCombatResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_COMBAT_INFO, typeof (GetCombatInfoResponse));
            // Watching ids. SEND_BARRAGE is a same-name pair, and the two watcher ids are
            // push-only.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_WATCH_COMBAT, typeof (WatchCombatResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SEND_BARRAGE, typeof (SendBarrageResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SEND_BARRAGE, typeof (SendBarragePush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_WATCHER_ENTER_IN, typeof (WatcherEnterInPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_NOTIFY_WATCHER_END_COMBAT, typeof (NotifyWatcherEndCombatPush));
            // USE_COMBAT_ITEM is a same-name pair. MSG_CHANGE_COMBAT_ITEM_STATE, a related id,
            // comes after the two MONSTER_NIAN lines.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_USE_COMBAT_ITEM, typeof (UseCombatItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_USE_COMBAT_ITEM, typeof (UseCombatItemPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SYNC_EVENT_ATTACK_STATE, typeof (SyncEventAttackStatePush));
            // The MONSTER_NIAN names are used as they stand, giving GetMonsterNianStateResponse
            // and GetMonsterNianRewardResponse.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MONSTER_NIAN_STATE, typeof (GetMonsterNianStateResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MONSTER_NIAN_REWARD, typeof (GetMonsterNianRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_COMBAT_ITEM_STATE, typeof (ChangeCombatItemStateResponse));
            // Compare-notes ids: two same-name MSG/PUSH pairs, a MSG_ close id, and a SYNC result
            // push that has no MSG_ partner.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_COMPARE_NOTES, typeof (CompareNotesResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_COMPARE_NOTES, typeof (CompareNotesPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_REPLY_TO_COMPARE_NOTES, typeof (ReplyToCompareNotesResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_REPLY_TO_COMPARE_NOTES, typeof (ReplyToCompareNotesPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLOSE_COMPARE_NOTES, typeof (CloseCompareNotesResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SYNC_COMPARE_NOTES_RESULT, typeof (SyncCompareNotesResultPush));
            // Real PVP ids. REAL_PVP_STATE is GET_-style (GetRealPvpStateResponse vs
            // RealPvpStatePush). The match push PUSH_REAL_PVP_MATCH has a body different from both
            // start and cancel ids.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_REAL_PVP_STATE, typeof (GetRealPvpStateResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_REAL_PVP_STATE, typeof (RealPvpStatePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_START_REAL_PVP_MATCH, typeof (StartRealPvpMatchResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CANCEL_REAL_PVP_MATCH, typeof (CancelRealPvpMatchResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_REAL_PVP_MATCH, typeof (RealPvpMatchPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_REAL_PVP_INFO, typeof (GetRealPvpInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_REAL_PVP_PET, typeof (ChangeRealPvpPetResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SWAP_REAL_PVP_POS, typeof (SwapRealPvpPosResponse));
            // Ids for querying other players and the golden touch ids, all MSG_.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_OTHER_GOLDEN_TOUCH_CRITICAL_INFO, typeof (GetOtherGoldenTouchCriticalInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GOLDEN_TOUCH, typeof (GoldenTouchResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_OTHER_PLAYER_BASIC_INFO, typeof (GetOtherPlayerBasicInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_QUERY_OTHER_PLAYER_INFO, typeof (QueryOtherPlayerInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_REFUSED_TO_BE_QUERIED_BY_OTHERS, typeof (RefusedToBeQueriedByOthersResponse));
            // Wing and signet ids, all MSG_. MSG_GET_SIGNET_LV keeps its short ending, giving
            // GetSignetLvResponse.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EQUIP_WING, typeof (EquipWingResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EAT_SIGNET, typeof (EatSignetResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_EQUIP_SIGNET, typeof (EquipSignetResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SAVE_SIGNET, typeof (SaveSignetResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_SIGNET_LV, typeof (GetSignetLvResponse));
            // Rank, world level and daily challenge ids, each mapped by the standard rule.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_RANK_INFO, typeof (GetRankInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_WORLD_LEVEL_INFO, typeof (GetWorldLevelInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_DAILY_CHALLENGE_INFO, typeof (GetDailyChallengeInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_PK_DAILY_CHALLENGE, typeof (PkDailyChallengeResponse));
            // Question and share ids, all MSG_.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PLAYER_QUESTION_INFO, typeof (GetPlayerQuestionInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_ANSWER_QUESTION, typeof (AnswerQuestionResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_ALL_QUESTION_REWARD, typeof (GetAllQuestionRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_NOTICE_SHARE_SUCCESS, typeof (NoticeShareSuccessResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_SHARE_REWARD, typeof (ClaimShareRewardResponse));
            // Month card and recharge activity ids. PUSH_MONTH_CARD_DAY is the only push among
            // them.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MONTH_CARD_DAILY_REWARD, typeof (GetMonthCardDailyRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_MONTH_CARD_DAY, typeof (MonthCardDayPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_WEEKLY_RECHARGE_ACTIVITY_INFO, typeof (GetWeeklyRechargeActivityInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_RECHARGE_ACTIVITY_REWARD, typeof (ClaimRechargeActivityRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_RECHARGE_ACTIVITY_RANK_INFO, typeof (GetRechargeActivityRankInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_ASK_RECHARGE_ACTIVITY_IS_OPEN, typeof (AskRechargeActivityIsOpenResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_OPEN_RECHARGE_ACTIVITIES, typeof (GetOpenRechargeActivitiesResponse));
            // Title ids. PUSH_CHANGE_TITLE and PUSH_ADD_TITLE are push-only, around
            // MSG_GET_SELF_TITLE_INFO.
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CHANGE_TITLE, typeof (ChangeTitlePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_SELF_TITLE_INFO, typeof (GetSelfTitleInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_ADD_TITLE, typeof (AddTitlePush));
            // Virtual battle ids. OPEN_..._UI and START_..._MATCH are same-name pairs whose MSG_
            // and PUSH_ halves are interleaved rather than adjacent.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_VIRTUAL_BATTLE_REWARD, typeof (GetVirtualBattleRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_OPEN_VIRTUAL_BATTLE_UI, typeof (OpenVirtualBattleUiResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_START_VIRTUAL_BATTLE_MATCH, typeof (StartVirtualBattleMatchResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_OPEN_VIRTUAL_BATTLE_UI, typeof (OpenVirtualBattleUiPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_START_VIRTUAL_BATTLE_MATCH, typeof (StartVirtualBattleMatchPush));
            // POKE_DEX_INFO is GET_-style: GetPokeDexInfoResponse vs PokeDexInfoPush.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_POKE_DEX_INFO, typeof (GetPokeDexInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_POKE_DEX_INFO, typeof (PokeDexInfoPush));
            // City ruins ids. CITY_RUINS_STATE is GET_-style, and CHANGE_PLAYER_CITY_RUINS_KEY is
            // a same-name pair.
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_REFRESH_CITY_RUINS_MONSTER, typeof (RefreshCityRuinsMonsterPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CHANGE_CITY_RUINS_NPC_STATE, typeof (ChangeCityRuinsNpcStatePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_CITY_RUINS_STATE, typeof (GetCityRuinsStateResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CITY_RUINS_STATE, typeof (CityRuinsStatePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_CITY_RUINS_INFO, typeof (GetCityRuinsInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_OPEN_CITY_RUINS_TREASURE_BOX, typeof (OpenCityRuinsTreasureBoxResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_PLAYER_CITY_RUINS_KEY, typeof (ChangePlayerCityRuinsKeyResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CHANGE_PLAYER_CITY_RUINS_KEY, typeof (ChangePlayerCityRuinsKeyPush));
            // Fallen welfare ids. PUSH_FALLEN_WELFARE_BOX pairs with a GET_ MSG_ id, and
            // OPEN_FALLEN_WELFARE_BOX is a same-name pair with the PUSH_ line first.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_FALLEN_WELFARE_ACTIVITY_STATE, typeof (GetFallenWelfareActivityStateResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_FALLEN_WELFARE_ACTIVITY_STATE, typeof (FallenWelfareActivityStatePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_FALLEN_WELFARE_EXP, typeof (GetFallenWelfareExpResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_FALLEN_WELFARE_BOX, typeof (FallenWelfareBoxPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_FALLEN_WELFARE_BOX, typeof (GetFallenWelfareBoxResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_OPEN_FALLEN_WELFARE_BOX, typeof (OpenFallenWelfareBoxPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_OPEN_FALLEN_WELFARE_BOX, typeof (OpenFallenWelfareBoxResponse));
            // Two treasure map ids, both MSG_.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_USE_TREASURE_MAP, typeof (UseTreasureMapResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_TRIGGER_TREASURE_MAP, typeof (TriggerTreasureMapResponse));
            // Guild fight ids. The first-guild-id pair uses different verbs (PUSH_SEND_... vs
            // MSG_GET_...), so the types are SendGuildFightFirstGuildIdPush and
            // GetGuildFightFirstGuildIdResponse.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GUILD_FIGHT_RIVAL_INFO, typeof (GetGuildFightRivalInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GUILD_FIGHT_TOP_GUILD_INFO, typeof (GetGuildFightTopGuildInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_REFRESH_GUILD_FIGHT_BOX, typeof (RefreshGuildFightBoxPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_OPEN_GUILD_FIGHT_BOX, typeof (OpenGuildFightBoxResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_OPEN_GUILD_FIGHT_BOX, typeof (OpenGuildFightBoxPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SEND_GUILD_FIGHT_FIRST_GUILD_ID, typeof (SendGuildFightFirstGuildIdPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GUILD_FIGHT_FIRST_GUILD_ID, typeof (GetGuildFightFirstGuildIdResponse));
            // TIME_OPEN_ACTIVITY_STATE is GET_-style, and MSG_GET_TIMING_ACTIVITY_OPEN_INFO is a
            // separate id with its own type.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_TIME_OPEN_ACTIVITY_STATE, typeof (GetTimeOpenActivityStateResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_TIME_OPEN_ACTIVITY_STATE, typeof (TimeOpenActivityStatePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_TIMING_ACTIVITY_OPEN_INFO, typeof (GetTimingActivityOpenInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MERGE_SERVER_INFO, typeof (GetMergeServerInfoResponse));
            // MSG_FINISH_LOAD_PLAYER maps to FinishLoadPlayerResponse by the standard rule.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_FINISH_LOAD_PLAYER, typeof (FinishLoadPlayerResponse));
            // Tower, roulette and blessing ids, all MSG_.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_CURRENT_TOWER, typeof (GetCurrentTowerResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_TOWER_INFO, typeof (GetTowerInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_ROULETTE_BOX, typeof (ClaimRouletteBoxResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_OPEN_BLESSING_PANEL, typeof (OpenBlessingPanelResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_BLESS, typeof (BlessResponse));
            // GM_OPEN_ACTIVITY_INFO is GET_-style. PUSH_PURCHARSE_PROCESS keeps its spelling in
            // PurcharseProcessPush, so a search for "Purchase" finds MSG_OPEN_PURCHASE_PANEL but
            // not this push.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GM_OPEN_ACTIVITY_INFO, typeof (GetGmOpenActivityInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_GM_OPEN_ACTIVITY_INFO, typeof (GmOpenActivityInfoPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_PURCHARSE_PROCESS, typeof (PurcharseProcessPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_OPEN_PURCHASE_PANEL, typeof (OpenPurchasePanelResponse));
            // Transformation and campfire ids. PUSH_TRANSFORMATION and PUSH_GUILD_CAMPFIRE have
            // bodies that match none of the nearby MSG_ ids.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CANCEL_TRANSFORMATION, typeof (CancelTransformationResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_TRANSFORMATION, typeof (TransformationPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_DONATE_CAMPFIRE, typeof (DonateCampfireResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_CAMPFIRE_INFO, typeof (GetCampfireInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_GUILD_CAMPFIRE, typeof (GuildCampfirePush));
            // Marriage ids. OTHER_RESPONSE_ORDER is a same-name pair, and PUSH_ORDER_MARRIAGE and
            // PUSH_OTHER_CANCEL_ORDER are push-only.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MY_MARRIAGE_INVITE_INFO, typeof (GetMyMarriageInviteInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MY_MARRY_INFO, typeof (GetMyMarryInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_INVITE_GUEST, typeof (InviteGuestResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_INVITE_GUEST, typeof (InviteGuestPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_ORDER_MARRIAGE, typeof (OrderMarriagePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_OTHER_RESPONSE_ORDER, typeof (OtherResponseOrderResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_OTHER_RESPONSE_ORDER, typeof (OtherResponseOrderPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_RESPONSE_INVITE_MARRIAGE, typeof (ResponseInviteMarriagePush));
            // Divorce and wedding ids. WEDDING_INFO is GET_-style. PUSH_WEDDING_INFO_WORLD is a
            // separate id with type WeddingInfoWorldPush, and HAND_FLOWER's push comes four lines
            // after its MSG_ line.
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_CONFIRM_DIVORCE, typeof (ConfirmDivorcePush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_WEDDING_INFO, typeof (GetWeddingInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_WEDDING_INFO, typeof (WeddingInfoPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_HAND_FLOWER, typeof (HandFlowerResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_WEDDING_INFO_WORLD, typeof (WeddingInfoWorldPush));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SEND_WEDDING_GIFT, typeof (SendWeddingGiftResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_SEND_WEDDING_GIFT_LOG, typeof (SendWeddingGiftLogPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_HAND_FLOWER, typeof (HandFlowerPush));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_OTHER_CANCEL_ORDER, typeof (OtherCancelOrderPush));
            // These three gem ids belong with the earlier gem ids and are kept apart from them.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CARVE_GEM, typeof (CarveGemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_QUICK_COMPOSE_GEM, typeof (QuickComposeGemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MARKET_GEM_INFO, typeof (GetMarketGemInfoResponse));
            // Personal zone ids, all MSG_ until PUSH_PERSONAL_ZONE_EVENT, which is a separate id
            // from MSG_DELETE_PERSONAL_ZONE_EVENT and MSG_GET_PERSONAL_ZONE_EVENT_INFO.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_PERSONAL_ZONE_SETTING, typeof (ChangePersonalZoneSettingResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_PERSONAL_ZONE_THEME, typeof (ChangePersonalZoneThemeResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_DELETE_MOOD_SHARE, typeof (DeleteMoodShareResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_DELETE_PERSONAL_ZONE_EVENT, typeof (DeletePersonalZoneEventResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MOMENTS_INFO, typeof (GetMomentsInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MOOD_RESPOND_INFO, typeof (GetMoodRespondInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PERSONAL_ZONE_EVENT_INFO, typeof (GetPersonalZoneEventInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_PERSONAL_ZONE_INFO, typeof (GetPersonalZoneInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_SOUND_RECORD_CONTENT, typeof (GetSoundRecordContentResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_PRAISE_MOOD_SHARE, typeof (PraiseMoodShareResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_RESPOND_MOOD_SHARE, typeof (RespondMoodShareResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_SHARE_MOOD, typeof (ShareMoodResponse));
            // Footprint, sound record and head image ids, each mapped by the standard rule.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_STEP_FOOTPRINT, typeof (StepFootprintResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_UPLOAD_SOUND_RECORD, typeof (UploadSoundRecordResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_HEAD_IMAGES, typeof (GetHeadImagesResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_UPLOAD_HEAD_IMAGE, typeof (UploadHeadImageResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CHANGE_PERSONAL_ZONE_NAME, typeof (ChangePersonalZoneNameResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_FOOTPRINT_INFO, typeof (GetFootprintInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_PERSONAL_ZONE_EVENT, typeof (PersonalZoneEventPush));
            // MSG_GET_MOMENTS_AUTOGRAGH keeps its spelling in GetMomentsAutograghResponse.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_MOMENTS_AUTOGRAGH, typeof (GetMomentsAutograghResponse));
            // Buy back and group purchase ids. PUSH_HAS_GROUP_BUY_REWARD uses GROUP_BUY rather
            // than GROUP_PURCHASE, so its type does not share a body with the MSG_ ids beside it.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_BUY_BACK_ITEM, typeof (BuyBackItemResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_BACK_SCORE_REWARD, typeof (ClaimBackScoreRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GROUP_PURCHASE_INFO, typeof (GetGroupPurchaseInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_GROUP_PURCHASE_REWARD, typeof (GetGroupPurchaseRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.PUSH_HAS_GROUP_BUY_REWARD, typeof (HasGroupBuyRewardPush));
            // Growup and cumulative login ids. MSG_RECORD_CROSS_GROUP_BUY is a separate id from
            // the group purchase ids above.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_DIAMOND_BUY_GROWUP, typeof (DiamondBuyGrowupResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_GET_CUMULATIVE_LOGIN_INFO, typeof (GetCumulativeLoginInfoResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_CLAIM_CUMULATIVE_LOGIN_REWARD, typeof (ClaimCumulativeLoginRewardResponse));
            service.RegisterMsgParser((int)MsgIdEnum.MSG_RECORD_CROSS_GROUP_BUY, typeof (RecordCrossGroupBuyResponse));
            // Last registration. An id added to MsgIdEnum is not registered by this method until a
            // line like this is added.
            service.RegisterMsgParser((int)MsgIdEnum.MSG_LOGIN_CROSS_SERVER, typeof (LoginCrossServerResponse));
        }
    }
}
