using ProtoBuf;
using ProtoBuf.Meta;

namespace MELVERIX
{
    /// <summary>
    /// Static registry that tells QMessageService which message type decodes each numeric code the
    /// server sends. It keeps no state of its own; every mapping lives in the service singleton.
    /// </summary>
    public class QMessageRegister
    {

        /// <summary>
        /// 注册所有消息
        /// </summary>
        public static void RegisterAllMessage()
        {
            // Fetches the singleton once so every registration below goes into the same service
            // instance.
            var service = QMessageService.Instance;
            // Error notifications come first and are separate from any feature's own Response
            // type.
            service.RegisterMsgParser((int)SMessageDef.ERROR_PUSH, typeof (ErrorPush));
            // Login flow: the login server reply, its result notification, and the queue position
            // update sent while waiting.
            service.RegisterMsgParser((int)SMessageDef.LOGIN_LS_RESPONSE, typeof (LoginLsResponse));
            service.RegisterMsgParser((int)SMessageDef.LOGIN_LS_RESULT_PUSH, typeof (LoginLsResultPush));
            service.RegisterMsgParser((int)SMessageDef.LOGIN_UPDATE_QUEUE_WAIT_NUM_PUSH, typeof (LoginUpdateQueueWaitNumPush));
            service.RegisterMsgParser((int)SMessageDef.CANCEL_GM_NOTICE_PUSH, typeof (CancelGmNoticePush));
            // Public chat, notices and chat-server login. Sending and receiving are distinct codes
            // with distinct types, so each direction needs its own line.
            service.RegisterMsgParser((int)SMessageDef.SEND_CHAT_RESPONSE, typeof (SendChatResponse));
            service.RegisterMsgParser((int)SMessageDef.RECEIVE_CHAT_PUSH, typeof (ReceiveChatPush));
            service.RegisterMsgParser((int)SMessageDef.GET_CHAT_PLAYER_INFO_RESPONSE, typeof (GetChatPlayerInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_CHAT_SOUND_RESPONSE, typeof (GetChatSoundResponse));
            service.RegisterMsgParser((int)SMessageDef.TIMED_NOTICE_PUSH, typeof (TimedNoticePush));
            service.RegisterMsgParser((int)SMessageDef.LOGIN_CHAT_SERVER_RESPONSE, typeof (LoginChatServerResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_PLAYER_ROLE_RESPONSE, typeof (ChangePlayerRoleResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_CHAT_HYPER_LINK_INFO_RESPONSE, typeof (GetChatHyperLinkInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.SEND_BIG_EXPRESSION_RESPONSE, typeof (SendBigExpressionResponse));
            service.RegisterMsgParser((int)SMessageDef.SEND_BIG_EXPRESSION_PUSH, typeof (SendBigExpressionPush));
            // Private chat keeps its own set of codes, apart from the public chat entries above.
            service.RegisterMsgParser((int)SMessageDef.GET_PRIVATE_CHAT_DETAIL_RESPONSE, typeof (GetPrivateChatDetailResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_PRIVATE_CHAT_INFO_RESPONSE, typeof (GetPrivateChatInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_PRIVATE_CHAT_PLAYER_INFO_RESPONSE, typeof (GetPrivateChatPlayerInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.SEND_PRIVATE_CHAT_RESPONSE, typeof (SendPrivateChatResponse));
            service.RegisterMsgParser((int)SMessageDef.RECEIVE_PRIVATE_CHAT_PUSH, typeof (ReceivePrivateChatPush));
            service.RegisterMsgParser((int)SMessageDef.GET_PRIVATE_CHAT_SOUND_RESPONSE, typeof (GetPrivateChatSoundResponse));
            service.RegisterMsgParser((int)SMessageDef.DELETE_PRIVATE_CHAT_RESPONSE, typeof (DeletePrivateChatResponse));
            // Character selection and creation, entering the game, and deleting or restoring a
            // character.
            service.RegisterMsgParser((int)SMessageDef.GET_RANDOM_NAME_RESPONSE, typeof (GetRandomNameResponse));
            service.RegisterMsgParser((int)SMessageDef.CREATE_PLAYER_RESPONSE, typeof (CreatePlayerResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_PLAYER_LIST_RESPONSE, typeof (GetPlayerListResponse));
            service.RegisterMsgParser((int)SMessageDef.ENTER_GAME_RESPONSE, typeof (EnterGameResponse));
            service.RegisterMsgParser((int)SMessageDef.ENTER_GAME_PUSH, typeof (EnterGamePush));
            service.RegisterMsgParser((int)SMessageDef.DELETE_PLAYER_RESPONSE, typeof (DeletePlayerResponse));
            service.RegisterMsgParser((int)SMessageDef.CANCEL_DELETE_PLAYER_RESPONSE, typeof (CancelDeletePlayerResponse));
            service.RegisterMsgParser((int)SMessageDef.EXIT_LOGIN_RESPONSE, typeof (ExitLoginResponse));
            // Game server login and the player's own profile, combat stats and change
            // notifications.
            service.RegisterMsgParser((int)SMessageDef.LOGIN_GS_RESPONSE, typeof (LoginGsResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_PLAYER_INFO_RESPONSE, typeof (GetPlayerInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_COMBAT_EFFECTIVENESS_RESPONSE, typeof (GetCombatEffectivenessResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_COMBAT_PROPERTIES_RESPONSE, typeof (GetCombatPropertiesResponse));
            service.RegisterMsgParser((int)SMessageDef.PLAYER_CHANGE_PUSH, typeof (PlayerChangePush));
            service.RegisterMsgParser((int)SMessageDef.GET_PHYSICAL_POWER_INFO_RESPONSE, typeof (GetPhysicalPowerInfoResponse));
            // Bag and item use.
            service.RegisterMsgParser((int)SMessageDef.GET_BAG_RESPONSE, typeof (GetBagResponse));
            service.RegisterMsgParser((int)SMessageDef.USE_MATERIAL_RESPONSE, typeof (UseMaterialResponse));
            service.RegisterMsgParser((int)SMessageDef.SELL_ITEM_RESPONSE, typeof (SellItemResponse));
            service.RegisterMsgParser((int)SMessageDef.RENAME_PUSH, typeof (RenamePush));
            // Pet collection, growth and placement, plus daily reset and firework notifications.
            service.RegisterMsgParser((int)SMessageDef.COMPOSE_PET_EGG_RESPONSE, typeof (ComposePetEggResponse));
            service.RegisterMsgParser((int)SMessageDef.LEVEL_UP_QUALIFICATION_RESPONSE, typeof (LevelUpQualificationResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_PET_LIST_RESPONSE, typeof (GetPetListResponse));
            service.RegisterMsgParser((int)SMessageDef.PET_GO_FRONT_RESPONSE, typeof (PetGoFrontResponse));
            service.RegisterMsgParser((int)SMessageDef.PET_GO_BACK_RESPONSE, typeof (PetGoBackResponse));
            service.RegisterMsgParser((int)SMessageDef.EQUIP_SKILL_BOOK_RESPONSE, typeof (EquipSkillBookResponse));
            service.RegisterMsgParser((int)SMessageDef.UNEQUIP_SKILL_BOOK_RESPONSE, typeof (UnequipSkillBookResponse));
            service.RegisterMsgParser((int)SMessageDef.ADD_STAR_SKILL_BOOK_RESPONSE, typeof (AddStarSkillBookResponse));
            service.RegisterMsgParser((int)SMessageDef.COMPOSE_PET_RESPONSE, typeof (ComposePetResponse));
            service.RegisterMsgParser((int)SMessageDef.EVOLVE_PET_RESPONSE, typeof (EvolvePetResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_PET_NAME_RESPONSE, typeof (ChangePetNameResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_PET_FEATURE_LIST_RESPONSE, typeof (GetPetFeatureListResponse));
            service.RegisterMsgParser((int)SMessageDef.PET_SOUL_EXCHANGE_RESPONSE, typeof (PetSoulExchangeResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_PET_PLACE_RESPONSE, typeof (ChangePetPlaceResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_PET_DETAIL_RESPONSE, typeof (GetPetDetailResponse));
            service.RegisterMsgParser((int)SMessageDef.DAILY_RESET_PUSH, typeof (DailyResetPush));
            service.RegisterMsgParser((int)SMessageDef.FIRE_FLOWER_PUSH, typeof (FireFlowerPush));
            service.RegisterMsgParser((int)SMessageDef.NOT_SAME_PET_SOUL_EXCHANGE_RESPONSE, typeof (NotSamePetSoulExchangeResponse));
            service.RegisterMsgParser((int)SMessageDef.COMPOSE_SKILL_BOOK_RESPONSE, typeof (ComposeSkillBookResponse));
            service.RegisterMsgParser((int)SMessageDef.OPEN_PET_TARGET_PANEL_RESPONSE, typeof (OpenPetTargetPanelResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_PET_TARGET_REWARD_RESPONSE, typeof (ClaimPetTargetRewardResponse));
            // Skill, talent and formation management.
            service.RegisterMsgParser((int)SMessageDef.GET_SKILL_INFO_RESPONSE, typeof (GetSkillInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.LEVEL_UP_SKILL_RESPONSE, typeof (LevelUpSkillResponse));
            service.RegisterMsgParser((int)SMessageDef.ACTIVE_SKILL_CHANGE_RESPONSE, typeof (ActiveSkillChangeResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_TALENT_TYPE_RESPONSE, typeof (ChangeTalentTypeResponse));
            service.RegisterMsgParser((int)SMessageDef.OPEN_SKILL_NODE_RESPONSE, typeof (OpenSkillNodeResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_FORMATION_RESPONSE, typeof (GetFormationResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_FORMATION_RESPONSE, typeof (ChangeFormationResponse));
            // Protection lock, gems and the beast soul system.
            service.RegisterMsgParser((int)SMessageDef.CHANGE_PROTECTION_LOCK_RESPONSE, typeof (ChangeProtectionLockResponse));
            service.RegisterMsgParser((int)SMessageDef.COMPOSE_GEM_RESPONSE, typeof (ComposeGemResponse));
            service.RegisterMsgParser((int)SMessageDef.DECOMPOSE_GEM_RESPONSE, typeof (DecomposeGemResponse));
            service.RegisterMsgParser((int)SMessageDef.EQUIP_GEM_RESPONSE, typeof (EquipGemResponse));
            service.RegisterMsgParser((int)SMessageDef.UNEQUIP_GEM_RESPONSE, typeof (UnequipGemResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GEM_LIST_RESPONSE, typeof (GetGemListResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GEM_RECIPE_LIST_RESPONSE, typeof (GetGemRecipeListResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_EQUIPPED_GEM_LIST_RESPONSE, typeof (GetEquippedGemListResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_BEAST_SOUL_LIST_RESPONSE, typeof (GetBeastSoulListResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_BEAST_INFO_RESPONSE, typeof (GetBeastInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.UNLOCK_BEAST_RESPONSE, typeof (UnlockBeastResponse));
            service.RegisterMsgParser((int)SMessageDef.PLEASE_BEAST_RESPONSE, typeof (PleaseBeastResponse));
            service.RegisterMsgParser((int)SMessageDef.LEVEL_UP_BEAST_RESPONSE, typeof (LevelUpBeastResponse));
            service.RegisterMsgParser((int)SMessageDef.BEAST_GO_FRONT_RESPONSE, typeof (BeastGoFrontResponse));
            // Chapter progress, sweeping and star rewards.
            service.RegisterMsgParser((int)SMessageDef.GET_CHAPTER_LIST_RESPONSE, typeof (GetChapterListResponse));
            service.RegisterMsgParser((int)SMessageDef.SWEEP_CHAPTER_LEVEL_RESPONSE, typeof (SweepChapterLevelResponse));
            service.RegisterMsgParser((int)SMessageDef.RESET_CHALLENGE_COUNT_RESPONSE, typeof (ResetChallengeCountResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_CHAPTER_STAR_REWARD_RESPONSE, typeof (ClaimChapterStarRewardResponse));
            // Scene presence and movement. Other players entering, leaving and moving arrive as
            // Push types, which need their own entries even when a matching Response exists.
            service.RegisterMsgParser((int)SMessageDef.ENTER_SCENE_RESPONSE, typeof (EnterSceneResponse));
            service.RegisterMsgParser((int)SMessageDef.OTHER_PLAYER_ENTER_SCENE_PUSH, typeof (OtherPlayerEnterScenePush));
            service.RegisterMsgParser((int)SMessageDef.OTHER_PLAYER_EXIT_SCENE_PUSH, typeof (OtherPlayerExitScenePush));
            service.RegisterMsgParser((int)SMessageDef.PLAYER_MOVE_RESPONSE, typeof (PlayerMoveResponse));
            service.RegisterMsgParser((int)SMessageDef.PLAYER_MOVE_PUSH, typeof (PlayerMovePush));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_PLAYER_STATE_RESPONSE, typeof (ChangePlayerStateResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_PLAYER_STATE_PUSH, typeof (ChangePlayerStatePush));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_LIGHT_MONSTER_STATE_PUSH, typeof (ChangeLightMonsterStatePush));
            service.RegisterMsgParser((int)SMessageDef.RESET_PLAYER_POSITION_PUSH, typeof (ResetPlayerPositionPush));
            service.RegisterMsgParser((int)SMessageDef.GET_UNLOCKED_MAP_LIST_RESPONSE, typeof (GetUnlockedMapListResponse));
            service.RegisterMsgParser((int)SMessageDef.NEW_RARE_MONSTER_STATE_PUSH, typeof (NewRareMonsterStatePush));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_RARE_MONSTER_STATE_PUSH, typeof (ChangeRareMonsterStatePush));
            service.RegisterMsgParser((int)SMessageDef.HAS_RARE_MONSTER_MAP_PUSH, typeof (HasRareMonsterMapPush));
            // Magic node levels.
            service.RegisterMsgParser((int)SMessageDef.GET_MAGIC_LEVEL_RESPONSE, typeof (GetMagicLevelResponse));
            service.RegisterMsgParser((int)SMessageDef.LIGHT_MAGIC_NODE_RESPONSE, typeof (LightMagicNodeResponse));
            // Player trade listings, search, purchase and auction failure notification. The
            // auction Response itself is registered further down with the market entries.
            service.RegisterMsgParser((int)SMessageDef.GET_MY_TRADE_INFO_RESPONSE, typeof (GetMyTradeInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.SELL_TRADE_ITEM_RESPONSE, typeof (SellTradeItemResponse));
            service.RegisterMsgParser((int)SMessageDef.BROADCAST_TRADE_ITEM_RESPONSE, typeof (BroadcastTradeItemResponse));
            service.RegisterMsgParser((int)SMessageDef.TAKE_DOWN_TRADE_ITEM_RESPONSE, typeof (TakeDownTradeItemResponse));
            service.RegisterMsgParser((int)SMessageDef.RESELL_TRADE_ITEM_RESPONSE, typeof (ResellTradeItemResponse));
            service.RegisterMsgParser((int)SMessageDef.TAKE_BACK_TRADE_ITEM_RESPONSE, typeof (TakeBackTradeItemResponse));
            service.RegisterMsgParser((int)SMessageDef.SEARCH_TRADE_ITEM_RESPONSE, typeof (SearchTradeItemResponse));
            service.RegisterMsgParser((int)SMessageDef.BUY_TRADE_ITEM_RESPONSE, typeof (BuyTradeItemResponse));
            service.RegisterMsgParser((int)SMessageDef.AUCTION_TRADE_ITEM_FAIL_PUSH, typeof (AuctionTradeItemFailPush));
            // Equipment wearing, enhancement, refinement and star rising. The achievement change
            // entry sits inside this group.
            service.RegisterMsgParser((int)SMessageDef.EQUIP_EQUIPMENT_RESPONSE, typeof (EquipEquipmentResponse));
            service.RegisterMsgParser((int)SMessageDef.UNEQUIP_EQUIPMENT_RESPONSE, typeof (UnequipEquipmentResponse));
            service.RegisterMsgParser((int)SMessageDef.ENHANCE_EQUIPMENT_RESPONSE, typeof (EnhanceEquipmentResponse));
            service.RegisterMsgParser((int)SMessageDef.LEVEL_UP_EQUIPMENT_RESPONSE, typeof (LevelUpEquipmentResponse));
            service.RegisterMsgParser((int)SMessageDef.REFINE_EQUIPMENT_RESPONSE, typeof (RefineEquipmentResponse));
            service.RegisterMsgParser((int)SMessageDef.SAVE_EQUIPMENT_REFINEMENT_RESPONSE, typeof (SaveEquipmentRefinementResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_ACHIEVEMENT_RESPONSE, typeof (ChangeAchievementResponse));
            service.RegisterMsgParser((int)SMessageDef.EQUIPMENT_RISING_STAR_RESPONSE, typeof (EquipmentRisingStarResponse));
            // Map guardians, tasks and map exploration, including offline rewards.
            service.RegisterMsgParser((int)SMessageDef.GET_SPECIFIC_GUARDIAN_INFO_RESPONSE, typeof (GetSpecificGuardianInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_MAP_GUARDIAN_INFO_RESPONSE, typeof (GetMapGuardianInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_GUARDIAN_DAILY_ESSENCE_RESPONSE, typeof (ClaimGuardianDailyEssenceResponse));
            service.RegisterMsgParser((int)SMessageDef.OPERATE_TEAM_GUARDIAN_RESPONSE, typeof (OperateTeamGuardianResponse));
            service.RegisterMsgParser((int)SMessageDef.SYNC_OPERATE_TEAM_GUARDIAN_PUSH, typeof (SyncOperateTeamGuardianPush));
            service.RegisterMsgParser((int)SMessageDef.GET_MAP_GUARDIAN_DAILY_REWARD_INFO_RESPONSE, typeof (GetMapGuardianDailyRewardInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.COMPLETE_TASK_RESPONSE, typeof (CompleteTaskResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_TASK_INFO_RESPONSE, typeof (GetTaskInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.START_MAP_EXPLORATION_RESPONSE, typeof (StartMapExplorationResponse));
            service.RegisterMsgParser((int)SMessageDef.CANCEL_MAP_EXPLORATION_RESPONSE, typeof (CancelMapExplorationResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_OFFLINE_EXPLORATION_REWARD_RESPONSE, typeof (GetOfflineExplorationRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_OFFLINE_EXPLORATION_REWARD_RESPONSE, typeof (ClaimOfflineExplorationRewardResponse));
            // Teams: invitations, applications, membership changes, matching and summoning. Most
            // actions come in Response and Push pairs, and both halves of each pair must be
            // listed.
            service.RegisterMsgParser((int)SMessageDef.CHANGE_TEAM_TAG_RESPONSE, typeof (ChangeTeamTagResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_MY_TEAM_RESPONSE, typeof (GetMyTeamResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_QUICK_TEAM_INVITATION_LIST_RESPONSE, typeof (GetQuickTeamInvitationListResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_QUICK_TEAM_APPLICATION_LIST_RESPONSE, typeof (GetQuickTeamApplicationListResponse));
            service.RegisterMsgParser((int)SMessageDef.SEND_TEAM_INVITATION_RESPONSE, typeof (SendTeamInvitationResponse));
            service.RegisterMsgParser((int)SMessageDef.SEND_TEAM_INVITATION_PUSH, typeof (SendTeamInvitationPush));
            service.RegisterMsgParser((int)SMessageDef.REPLY_TO_TEAM_INVITATION_RESPONSE, typeof (ReplyToTeamInvitationResponse));
            service.RegisterMsgParser((int)SMessageDef.REPLY_TO_TEAM_INVITATION_PUSH, typeof (ReplyToTeamInvitationPush));
            service.RegisterMsgParser((int)SMessageDef.SEND_TEAM_APPLICATION_RESPONSE, typeof (SendTeamApplicationResponse));
            service.RegisterMsgParser((int)SMessageDef.SEND_TEAM_APPLICATION_PUSH, typeof (SendTeamApplicationPush));
            service.RegisterMsgParser((int)SMessageDef.REPLY_TO_TEAM_APPLICATION_RESPONSE, typeof (ReplyToTeamApplicationResponse));
            service.RegisterMsgParser((int)SMessageDef.REPLY_TO_TEAM_APPLICATION_PUSH, typeof (ReplyToTeamApplicationPush));
            service.RegisterMsgParser((int)SMessageDef.QUIT_TEAM_RESPONSE, typeof (QuitTeamResponse));
            service.RegisterMsgParser((int)SMessageDef.QUIT_TEAM_PUSH, typeof (QuitTeamPush));
            service.RegisterMsgParser((int)SMessageDef.KICK_OUT_MEMBER_RESPONSE, typeof (KickOutMemberResponse));
            service.RegisterMsgParser((int)SMessageDef.KICK_OUT_MEMBER_PUSH, typeof (KickOutMemberPush));
            service.RegisterMsgParser((int)SMessageDef.TRANSFER_LEADER_RESPONSE, typeof (TransferLeaderResponse));
            service.RegisterMsgParser((int)SMessageDef.TRANSFER_LEADER_PUSH, typeof (TransferLeaderPush));
            service.RegisterMsgParser((int)SMessageDef.SWAP_TEAM_ROW_RESPONSE, typeof (SwapTeamRowResponse));
            service.RegisterMsgParser((int)SMessageDef.SWAP_TEAM_CELL_RESPONSE, typeof (SwapTeamCellResponse));
            service.RegisterMsgParser((int)SMessageDef.REPLACE_TEAM_PET_RESPONSE, typeof (ReplaceTeamPetResponse));
            service.RegisterMsgParser((int)SMessageDef.MEMBER_OFFLINE_PUSH, typeof (MemberOfflinePush));
            service.RegisterMsgParser((int)SMessageDef.MEMBER_ONLINE_PUSH, typeof (MemberOnlinePush));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_TEAM_TAG_PUSH, typeof (ChangeTeamTagPush));
            service.RegisterMsgParser((int)SMessageDef.NEW_MEMBER_JOIN_IN_PUSH, typeof (NewMemberJoinInPush));
            service.RegisterMsgParser((int)SMessageDef.GET_TEAM_LEADER_LOCATION_RESPONSE, typeof (GetTeamLeaderLocationResponse));
            service.RegisterMsgParser((int)SMessageDef.TEAM_START_COMBAT_PUSH, typeof (TeamStartCombatPush));
            service.RegisterMsgParser((int)SMessageDef.OTHER_TEAM_MEMBER_LEAVE_PUSH, typeof (OtherTeamMemberLeavePush));
            service.RegisterMsgParser((int)SMessageDef.OTHER_TEAM_MEMBER_JOIN_PUSH, typeof (OtherTeamMemberJoinPush));
            service.RegisterMsgParser((int)SMessageDef.OTHER_TEAM_LEADER_CHANGED_PUSH, typeof (OtherTeamLeaderChangedPush));
            service.RegisterMsgParser((int)SMessageDef.SYNC_TEAM_LEADER_OPERATE_PUSH, typeof (SyncTeamLeaderOperatePush));
            service.RegisterMsgParser((int)SMessageDef.START_MATCH_TEAM_RESPONSE, typeof (StartMatchTeamResponse));
            service.RegisterMsgParser((int)SMessageDef.TEAM_MATCH_RESULT_PUSH, typeof (TeamMatchResultPush));
            service.RegisterMsgParser((int)SMessageDef.CANCEL_MATCH_TEAM_RESPONSE, typeof (CancelMatchTeamResponse));
            service.RegisterMsgParser((int)SMessageDef.SUMMON_TEAMMATE_RESPONSE, typeof (SummonTeammateResponse));
            service.RegisterMsgParser((int)SMessageDef.SUMMON_TEAMMATE_PUSH, typeof (SummonTeammatePush));
            service.RegisterMsgParser((int)SMessageDef.TEAM_CHANGE_PUSH, typeof (TeamChangePush));
            // Server time query.
            service.RegisterMsgParser((int)SMessageDef.GET_SERVER_TIME_RESPONSE, typeof (GetServerTimeResponse));
            // Hunt tasks and NPCs being added or removed.
            service.RegisterMsgParser((int)SMessageDef.ACCEPT_HUNT_TASK_RESPONSE, typeof (AcceptHuntTaskResponse));
            service.RegisterMsgParser((int)SMessageDef.ADD_NPC_PUSH, typeof (AddNpcPush));
            service.RegisterMsgParser((int)SMessageDef.REMOVE_NPC_PUSH, typeof (RemoveNpcPush));
            service.RegisterMsgParser((int)SMessageDef.ACCEPT_HUNT_TASK_PUSH, typeof (AcceptHuntTaskPush));
            service.RegisterMsgParser((int)SMessageDef.CLOSE_HUNT_UI_PUSH, typeof (CloseHuntUiPush));
            service.RegisterMsgParser((int)SMessageDef.CLOSE_HUNT_UI_RESPONSE, typeof (CloseHuntUiResponse));
            // Ladder ranking and PK logs.
            service.RegisterMsgParser((int)SMessageDef.GET_PK_LOG_LIST_RESPONSE, typeof (GetPkLogListResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_LADDER_RIVAL_LIST_RESPONSE, typeof (GetLadderRivalListResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_LADDER_REWARD_RESPONSE, typeof (ClaimLadderRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.PK_LADDER_RIVAL_RESPONSE, typeof (PkLadderRivalResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_LADDER_REWARD_INFO_RESPONSE, typeof (GetLadderRewardInfoResponse));
            // Friends and blacklist.
            service.RegisterMsgParser((int)SMessageDef.GET_FRIEND_INFO_RESPONSE, typeof (GetFriendInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.ADD_FRIEND_RESPONSE, typeof (AddFriendResponse));
            service.RegisterMsgParser((int)SMessageDef.ADD_BLACKLIST_RESPONSE, typeof (AddBlacklistResponse));
            service.RegisterMsgParser((int)SMessageDef.REMOVE_FRIEND_RESPONSE, typeof (RemoveFriendResponse));
            service.RegisterMsgParser((int)SMessageDef.REMOVE_BLACKLIST_RESPONSE, typeof (RemoveBlacklistResponse));
            service.RegisterMsgParser((int)SMessageDef.FRIEND_PUSH, typeof (FriendPush));
            service.RegisterMsgParser((int)SMessageDef.FIND_FRIEND_RESPONSE, typeof (FindFriendResponse));
            service.RegisterMsgParser((int)SMessageDef.TOP_FRIEND_RESPONSE, typeof (TopFriendResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_FRIENDSHIP_RESPONSE, typeof (GetFriendshipResponse));
            // Mail.
            service.RegisterMsgParser((int)SMessageDef.GET_MAIL_LIST_RESPONSE, typeof (GetMailListResponse));
            service.RegisterMsgParser((int)SMessageDef.DELETE_READ_MAILS_RESPONSE, typeof (DeleteReadMailsResponse));
            service.RegisterMsgParser((int)SMessageDef.MARK_MAILS_READ_RESPONSE, typeof (MarkMailsReadResponse));
            service.RegisterMsgParser((int)SMessageDef.OPEN_ATTACHMENT_RESPONSE, typeof (OpenAttachmentResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_MAIL_NUM_RESPONSE, typeof (GetMailNumResponse));
            service.RegisterMsgParser((int)SMessageDef.DELETE_USELESS_MAIL_PUSH, typeof (DeleteUselessMailPush));
            // World boss combat, inspiration and rankings.
            service.RegisterMsgParser((int)SMessageDef.GET_BOSS_COMBAT_INFO_RESPONSE, typeof (GetBossCombatInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_BOSS_OPEN_INFO_RESPONSE, typeof (GetBossOpenInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.END_BOSS_COMBAT_PUSH, typeof (EndBossCombatPush));
            service.RegisterMsgParser((int)SMessageDef.INSPIRE_BOSS_RESPONSE, typeof (InspireBossResponse));
            service.RegisterMsgParser((int)SMessageDef.INSPIRE_BOSS_PUSH, typeof (InspireBossPush));
            service.RegisterMsgParser((int)SMessageDef.GET_BOSS_PREVIOUS_RANK_INFO_RESPONSE, typeof (GetBossPreviousRankInfoResponse));
            // Achievements.
            service.RegisterMsgParser((int)SMessageDef.GET_ACHIEVEMENT_INFO_RESPONSE, typeof (GetAchievementInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_ACHIEVEMENT_REWARD_RESPONSE, typeof (ClaimAchievementRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.REACH_ACHIEVEMENT_PUSH, typeof (ReachAchievementPush));
            service.RegisterMsgParser((int)SMessageDef.GET_BEST_ACHIEVEMENT_PROCESS_RESPONSE, typeof (GetBestAchievementProcessResponse));
            // Shops, capsule toys, top-up result, VIP and recharge rewards.
            service.RegisterMsgParser((int)SMessageDef.BUY_NORMAL_ITEM_RESPONSE, typeof (BuyNormalItemResponse));
            service.RegisterMsgParser((int)SMessageDef.BUY_MYSTERY_ITEM_RESPONSE, typeof (BuyMysteryItemResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_MYSTERY_SHOP_INFO_RESPONSE, typeof (GetMysteryShopInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.REFRESH_MYSTERY_SHOP_RESPONSE, typeof (RefreshMysteryShopResponse));
            service.RegisterMsgParser((int)SMessageDef.OPEN_CAPSULE_TOYS_RESPONSE, typeof (OpenCapsuleToysResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_FREE_CAPSULE_TOYS_INFO_RESPONSE, typeof (GetFreeCapsuleToysInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.TOP_UP_RESULT_PUSH, typeof (TopUpResultPush));
            service.RegisterMsgParser((int)SMessageDef.QUICKLY_BUY_RESPONSE, typeof (QuicklyBuyResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_VIP_INFO_RESPONSE, typeof (GetVipInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_VIP_REWARD_RESPONSE, typeof (ClaimVipRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_FIRST_RECHARGE_REWARD_RESPONSE, typeof (ClaimFirstRechargeRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_RECHARGE_REBATE_RESPONSE, typeof (ClaimRechargeRebateResponse));
            service.RegisterMsgParser((int)SMessageDef.VIP_INFO_PUSH, typeof (VipInfoPush));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_GROW_UP_PLAIN_REWARD_RESPONSE, typeof (ClaimGrowUpPlainRewardResponse));
            // Pet spirits.
            service.RegisterMsgParser((int)SMessageDef.EQUIP_PET_SPIRIT_RESPONSE, typeof (EquipPetSpiritResponse));
            service.RegisterMsgParser((int)SMessageDef.DECOMPOSE_PET_SPIRIT_RESPONSE, typeof (DecomposePetSpiritResponse));
            service.RegisterMsgParser((int)SMessageDef.LEVEL_UP_PET_SPIRIT_RESPONSE, typeof (LevelUpPetSpiritResponse));
            service.RegisterMsgParser((int)SMessageDef.UNEQUIP_PET_SPIRIT_RESPONSE, typeof (UnequipPetSpiritResponse));
            // Flowers.
            service.RegisterMsgParser((int)SMessageDef.SEND_FLOWER_RESPONSE, typeof (SendFlowerResponse));
            service.RegisterMsgParser((int)SMessageDef.RECIEVE_FLOWER_PUSH, typeof (RecieveFlowerPush));
            service.RegisterMsgParser((int)SMessageDef.DIAMOND_FLOWER_PUSH, typeof (DiamondFlowerPush));
            service.RegisterMsgParser((int)SMessageDef.COMPOUND_FLOWER_RESPONSE, typeof (CompoundFlowerResponse));
            // Guilds: creation, membership, merging, leadership, shop, events, red packets,
            // science, tasks, titles and auto approval.
            service.RegisterMsgParser((int)SMessageDef.CREATE_GUILD_RESPONSE, typeof (CreateGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.RESPOND_TO_GUILD_RESPONSE, typeof (RespondToGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GUILD_LIST_RESPONSE, typeof (GetGuildListResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GUILD_INFO_RESPONSE, typeof (GetGuildInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_GUILD_MANIFESTO_RESPONSE, typeof (ChangeGuildManifestoResponse));
            service.RegisterMsgParser((int)SMessageDef.GUILD_STATUS_PUSH, typeof (GuildStatusPush));
            service.RegisterMsgParser((int)SMessageDef.GET_GUILD_BASIC_INFO_RESPONSE, typeof (GetGuildBasicInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.APPLY_JOIN_GUILD_RESPONSE, typeof (ApplyJoinGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.AGREE_APPLY_JOIN_GUILD_RESPONSE, typeof (AgreeApplyJoinGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.INVITE_JOIN_GUILD_RESPONSE, typeof (InviteJoinGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.INVITE_JOIN_GUILD_PUSH, typeof (InviteJoinGuildPush));
            service.RegisterMsgParser((int)SMessageDef.AGREE_INVITE_JOIN_GUILD_RESPONSE, typeof (AgreeInviteJoinGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.APPLY_JOIN_GUILD_PUSH, typeof (ApplyJoinGuildPush));
            service.RegisterMsgParser((int)SMessageDef.KICK_OUT_GUILD_MEMBER_RESPONSE, typeof (KickOutGuildMemberResponse));
            service.RegisterMsgParser((int)SMessageDef.QUIT_GUILD_RESPONSE, typeof (QuitGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.DISMISS_GUILD_RESPONSE, typeof (DismissGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.CANCEL_DISMISS_GUILD_RESPONSE, typeof (CancelDismissGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.MERGE_GUILD_RESPONSE, typeof (MergeGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.RESPOND_MERGE_GUILD_RESPONSE, typeof (RespondMergeGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.MERGE_GUILD_PUSH, typeof (MergeGuildPush));
            service.RegisterMsgParser((int)SMessageDef.IMPEACH_PRESIDENT_RESPONSE, typeof (ImpeachPresidentResponse));
            service.RegisterMsgParser((int)SMessageDef.LEVEL_UP_GUILD_RESPONSE, typeof (LevelUpGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.BLESS_GUILD_RESPONSE, typeof (BlessGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.CONTRIBUTE_TO_GUILD_RESPONSE, typeof (ContributeToGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GUILD_SHOP_INFO_RESPONSE, typeof (GetGuildShopInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.BUY_GUILD_SHOP_ITEM_RESPONSE, typeof (BuyGuildShopItemResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_POSITION_RESPONSE, typeof (ChangePositionResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GUILD_EVENT_RESPONSE, typeof (GetGuildEventResponse));
            service.RegisterMsgParser((int)SMessageDef.GUILD_EVENT_PUSH, typeof (GuildEventPush));
            service.RegisterMsgParser((int)SMessageDef.CREATE_GUILD_RED_PACKET_PUSH, typeof (CreateGuildRedPacketPush));
            service.RegisterMsgParser((int)SMessageDef.GET_RED_PACKET_RESPONSE, typeof (GetRedPacketResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GUILD_ONLINE_NUM_RESPONSE, typeof (GetGuildOnlineNumResponse));
            service.RegisterMsgParser((int)SMessageDef.RENAME_GUILD_PUSH, typeof (RenameGuildPush));
            service.RegisterMsgParser((int)SMessageDef.LEVEL_UP_GUILD_SCIENCE_RESPONSE, typeof (LevelUpGuildScienceResponse));
            service.RegisterMsgParser((int)SMessageDef.LEVEL_UP_MEMBER_SCIENCE_RESPONSE, typeof (LevelUpMemberScienceResponse));
            service.RegisterMsgParser((int)SMessageDef.COMPLETE_GUILD_TASK_RESPONSE, typeof (CompleteGuildTaskResponse));
            service.RegisterMsgParser((int)SMessageDef.RECEIVE_GUILD_TASK_RESPONSE, typeof (ReceiveGuildTaskResponse));
            service.RegisterMsgParser((int)SMessageDef.REFRESH_GUILD_TASK_RESPONSE, typeof (RefreshGuildTaskResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GUILD_TASK_INFO_RESPONSE, typeof (GetGuildTaskInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.AGREE_ALL_APPLY_JOIN_RESPONSE, typeof (AgreeAllApplyJoinResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_TASK_COUNT_REWARD_RESPONSE, typeof (ClaimTaskCountRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.LEVEL_UP_TASK_STAR_RESPONSE, typeof (LevelUpTaskStarResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GUILD_MEMBER_INFO_RESPONSE, typeof (GetGuildMemberInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GUILD_APPLY_MEMBER_INFO_RESPONSE, typeof (GetGuildApplyMemberInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.RENAME_GUILD_RESPONSE, typeof (RenameGuildResponse));
            service.RegisterMsgParser((int)SMessageDef.EDIT_TITLE_RESPONSE, typeof (EditTitleResponse));
            service.RegisterMsgParser((int)SMessageDef.GUILD_TITLE_CHANGE_PUSH, typeof (GuildTitleChangePush));
            service.RegisterMsgParser((int)SMessageDef.AUTO_APPROVAL_RESPONSE, typeof (AutoApprovalResponse));
            // Collectable NPCs and NPC dialog.
            service.RegisterMsgParser((int)SMessageDef.GET_COLLECTION_NPC_LIST_RESPONSE, typeof (GetCollectionNpcListResponse));
            service.RegisterMsgParser((int)SMessageDef.COLLECT_NPC_RESPONSE, typeof (CollectNpcResponse));
            service.RegisterMsgParser((int)SMessageDef.NPC_COLLECTED_PUSH, typeof (NpcCollectedPush));
            service.RegisterMsgParser((int)SMessageDef.NPC_DIALOG_RESPONSE, typeof (NpcDialogResponse));
            // Snow contribution and activity selection, challenges and UI closing. The Response
            // for choosing an activity is registered after its Push; order within this method
            // carries no meaning for lookup.
            service.RegisterMsgParser((int)SMessageDef.CONTRIBUTE_SNOW_RESPONSE, typeof (ContributeSnowResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_SNOW_RESPONSE, typeof (GetSnowResponse));
            service.RegisterMsgParser((int)SMessageDef.CHOOSE_ACTIVITY_PUSH, typeof (ChooseActivityPush));
            service.RegisterMsgParser((int)SMessageDef.GET_ACTIVITY_INFO_RESPONSE, typeof (GetActivityInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.SWEEP_ACTIVITY_COMBAT_RESPONSE, typeof (SweepActivityCombatResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_LEVELING_ACTIVITY_REWARD_RESPONSE, typeof (ClaimLevelingActivityRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_ACTIVITY_TEAM_INFO_RESPONSE, typeof (GetActivityTeamInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.LAUNCH_CHALLENGE_ACTIVITY_RESPONSE, typeof (LaunchChallengeActivityResponse));
            service.RegisterMsgParser((int)SMessageDef.LAUNCH_CHALLENGE_ACTIVITY_PUSH, typeof (LaunchChallengeActivityPush));
            service.RegisterMsgParser((int)SMessageDef.RESPONSE_CHALLENGE_ACTIVITY_RESPONSE, typeof (ResponseChallengeActivityResponse));
            service.RegisterMsgParser((int)SMessageDef.RESPONSE_CHALLENGE_ACTIVITY_PUSH, typeof (ResponseChallengeActivityPush));
            service.RegisterMsgParser((int)SMessageDef.CLOSE_ACTIVITY_UI_RESPONSE, typeof (CloseActivityUiResponse));
            service.RegisterMsgParser((int)SMessageDef.CLOSE_ACTIVITY_UI_PUSH, typeof (CloseActivityUiPush));
            service.RegisterMsgParser((int)SMessageDef.CHOOSE_ACTIVITY_RESPONSE, typeof (ChooseActivityResponse));
            // Item exchange and the market, including the auction Response that belongs to the
            // trade entries above.
            service.RegisterMsgParser((int)SMessageDef.GET_EXCHANGE_ITEM_INFO_RESPONSE, typeof (GetExchangeItemInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.EXCHANGE_ITEM_RESPONSE, typeof (ExchangeItemResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_MARKET_INFO_RESPONSE, typeof (GetMarketInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.SELL_TO_MARKET_RESPONSE, typeof (SellToMarketResponse));
            service.RegisterMsgParser((int)SMessageDef.BUY_FROM_MARKET_RESPONSE, typeof (BuyFromMarketResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_MARKET_ITEM_PRICE_RESPONSE, typeof (GetMarketItemPriceResponse));
            service.RegisterMsgParser((int)SMessageDef.AUCTION_TRADE_ITEM_RESPONSE, typeof (AuctionTradeItemResponse));
            // Fashion.
            service.RegisterMsgParser((int)SMessageDef.GET_FASHION_INFO_RESPONSE, typeof (GetFashionInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.BUY_FASHION_ITEM_RESPONSE, typeof (BuyFashionItemResponse));
            service.RegisterMsgParser((int)SMessageDef.EQUIP_FASHION_RESPONSE, typeof (EquipFashionResponse));
            // Forced offline when the account logs in elsewhere, exit, and heartbeat. Without the
            // heartbeat entry its replies would have no type to decode into.
            service.RegisterMsgParser((int)SMessageDef.FORCE_OFFLINE_WHEN_OTHERS_LOGIN_PUSH, typeof (ForceOfflineWhenOthersLoginPush));
            service.RegisterMsgParser((int)SMessageDef.EXIT_RESPONSE, typeof (ExitResponse));
            service.RegisterMsgParser((int)SMessageDef.HEART_BEAT_RESPONSE, typeof (HeartBeatResponse));
            // Daily tasks, newbie guide, gift bags, seven-day targets and sign-in.
            service.RegisterMsgParser((int)SMessageDef.GET_DAILY_TASK_INFO_RESPONSE, typeof (GetDailyTaskInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.DAILY_TASK_INFO_PUSH, typeof (DailyTaskInfoPush));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_DAILY_TASK_PRIZE_RESPONSE, typeof (ClaimDailyTaskPrizeResponse));
            service.RegisterMsgParser((int)SMessageDef.COMPLETE_NEWBIE_GUIDE_RESPONSE, typeof (CompleteNewbieGuideResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_NEWBIE_GUIDE_INFO_RESPONSE, typeof (GetNewbieGuideInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GIFT_BAG_RESPONSE, typeof (GetGiftBagResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_SEVEN_TARGET_RESPONSE, typeof (GetSevenTargetResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_SEVEN_TARGET_RESPONSE, typeof (ClaimSevenTargetResponse));
            service.RegisterMsgParser((int)SMessageDef.SIGN_IN_RESPONSE, typeof (SignInResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_SIGN_IN_REWARD_RESPONSE, typeof (ClaimSignInRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_SIGN_IN_INFO_RESPONSE, typeof (GetSignInInfoResponse));
            // Advanced PvP, including the credit shop.
            service.RegisterMsgParser((int)SMessageDef.MATCH_ADVANCED_PVP_RESPONSE, typeof (MatchAdvancedPvpResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_ADVANCED_PVP_INFO_RESPONSE, typeof (GetAdvancedPvpInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_ADVANCED_PVP_RANK_RESPONSE, typeof (GetAdvancedPvpRankResponse));
            service.RegisterMsgParser((int)SMessageDef.BUY_CREDIT_ITEM_RESPONSE, typeof (BuyCreditItemResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_ADVANCED_PVP_WINNERS_RESPONSE, typeof (GetAdvancedPvpWinnersResponse));
            service.RegisterMsgParser((int)SMessageDef.JOIN_ADVANCED_PVP_COMBAT_RESPONSE, typeof (JoinAdvancedPvpCombatResponse));
            // Auxiliary pets, function unlock state and mounts.
            service.RegisterMsgParser((int)SMessageDef.EQUIP_AUXILIARY_PET_RESPONSE, typeof (EquipAuxiliaryPetResponse));
            service.RegisterMsgParser((int)SMessageDef.FUNCTION_STATE_PUSH, typeof (FunctionStatePush));
            service.RegisterMsgParser((int)SMessageDef.EQUIP_MOUNT_RESPONSE, typeof (EquipMountResponse));
            service.RegisterMsgParser((int)SMessageDef.RIDE_MOUNT_RESPONSE, typeof (RideMountResponse));
            service.RegisterMsgParser((int)SMessageDef.RIDE_MOUNT_PUSH, typeof (RideMountPush));
            // Turn-based combat: rounds, skills, buffs, running away, AI, surrender, resuming,
            // spectating, barrage and combat items.
            service.RegisterMsgParser((int)SMessageDef.START_COMBAT_RESPONSE, typeof (StartCombatResponse));
            service.RegisterMsgParser((int)SMessageDef.START_ROUND_PUSH, typeof (StartRoundPush));
            service.RegisterMsgParser((int)SMessageDef.END_ROUND_RESPONSE, typeof (EndRoundResponse));
            service.RegisterMsgParser((int)SMessageDef.USE_SKILL_RESPONSE, typeof (UseSkillResponse));
            service.RegisterMsgParser((int)SMessageDef.USE_SKILL_PUSH, typeof (UseSkillPush));
            service.RegisterMsgParser((int)SMessageDef.END_COMBAT_PUSH, typeof (EndCombatPush));
            service.RegisterMsgParser((int)SMessageDef.SYNC_COMBAT_PUSH, typeof (SyncCombatPush));
            service.RegisterMsgParser((int)SMessageDef.START_RUN_PUSH, typeof (StartRunPush));
            service.RegisterMsgParser((int)SMessageDef.ENABLE_AI_RESPONSE, typeof (EnableAiResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_COMBAT_RESULT_RESPONSE, typeof (GetCombatResultResponse));
            service.RegisterMsgParser((int)SMessageDef.CHALLENGE_COMBAT_RESPONSE, typeof (ChallengeCombatResponse));
            service.RegisterMsgParser((int)SMessageDef.CHALLENGE_COMBAT_PUSH, typeof (ChallengeCombatPush));
            service.RegisterMsgParser((int)SMessageDef.SYNC_BUFF_EFFECT_PUSH, typeof (SyncBuffEffectPush));
            service.RegisterMsgParser((int)SMessageDef.SYNC_REMOVE_BUFF_PUSH, typeof (SyncRemoveBuffPush));
            service.RegisterMsgParser((int)SMessageDef.SYNC_FAKE_DEATH_BUFF_PUSH, typeof (SyncFakeDeathBuffPush));
            service.RegisterMsgParser((int)SMessageDef.SYNC_COMBAT_RUN_PUSH, typeof (SyncCombatRunPush));
            service.RegisterMsgParser((int)SMessageDef.SURRENDER_RESPONSE, typeof (SurrenderResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_MAIN_TARGET_RESPONSE, typeof (ChangeMainTargetResponse));
            service.RegisterMsgParser((int)SMessageDef.CONFIRM_RECEIVED_START_ROUND_RESPONSE, typeof (ConfirmReceivedStartRoundResponse));
            service.RegisterMsgParser((int)SMessageDef.RESUME_COMBAT_RESPONSE, typeof (ResumeCombatResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_COMBAT_INFO_RESPONSE, typeof (GetCombatInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.WATCH_COMBAT_RESPONSE, typeof (WatchCombatResponse));
            service.RegisterMsgParser((int)SMessageDef.SEND_BARRAGE_RESPONSE, typeof (SendBarrageResponse));
            service.RegisterMsgParser((int)SMessageDef.SEND_BARRAGE_PUSH, typeof (SendBarragePush));
            service.RegisterMsgParser((int)SMessageDef.WATCHER_ENTER_IN_PUSH, typeof (WatcherEnterInPush));
            service.RegisterMsgParser((int)SMessageDef.NOTIFY_WATCHER_END_COMBAT_PUSH, typeof (NotifyWatcherEndCombatPush));
            service.RegisterMsgParser((int)SMessageDef.USE_COMBAT_ITEM_RESPONSE, typeof (UseCombatItemResponse));
            service.RegisterMsgParser((int)SMessageDef.USE_COMBAT_ITEM_PUSH, typeof (UseCombatItemPush));
            // Event attack state and the Nian monster.
            service.RegisterMsgParser((int)SMessageDef.SYNC_EVENT_ATTACK_STATE_PUSH, typeof (SyncEventAttackStatePush));
            service.RegisterMsgParser((int)SMessageDef.GET_MONSTER_NIAN_STATE_RESPONSE, typeof (GetMonsterNianStateResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_MONSTER_NIAN_REWARD_RESPONSE, typeof (GetMonsterNianRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_COMBAT_ITEM_STATE_RESPONSE, typeof (ChangeCombatItemStateResponse));
            // Friendly sparring (compare notes) between players.
            service.RegisterMsgParser((int)SMessageDef.COMPARE_NOTES_RESPONSE, typeof (CompareNotesResponse));
            service.RegisterMsgParser((int)SMessageDef.COMPARE_NOTES_PUSH, typeof (CompareNotesPush));
            service.RegisterMsgParser((int)SMessageDef.REPLY_TO_COMPARE_NOTES_RESPONSE, typeof (ReplyToCompareNotesResponse));
            service.RegisterMsgParser((int)SMessageDef.REPLY_TO_COMPARE_NOTES_PUSH, typeof (ReplyToCompareNotesPush));
            service.RegisterMsgParser((int)SMessageDef.CLOSE_COMPARE_NOTES_RESPONSE, typeof (CloseCompareNotesResponse));
            service.RegisterMsgParser((int)SMessageDef.SYNC_COMPARE_NOTES_RESULT_PUSH, typeof (SyncCompareNotesResultPush));
            // Real-time PvP matching and setup.
            service.RegisterMsgParser((int)SMessageDef.GET_REAL_PVP_STATE_RESPONSE, typeof (GetRealPvpStateResponse));
            service.RegisterMsgParser((int)SMessageDef.REAL_PVP_STATE_PUSH, typeof (RealPvpStatePush));
            service.RegisterMsgParser((int)SMessageDef.START_REAL_PVP_MATCH_RESPONSE, typeof (StartRealPvpMatchResponse));
            service.RegisterMsgParser((int)SMessageDef.CANCEL_REAL_PVP_MATCH_RESPONSE, typeof (CancelRealPvpMatchResponse));
            service.RegisterMsgParser((int)SMessageDef.REAL_PVP_MATCH_PUSH, typeof (RealPvpMatchPush));
            service.RegisterMsgParser((int)SMessageDef.GET_REAL_PVP_INFO_RESPONSE, typeof (GetRealPvpInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_REAL_PVP_PET_RESPONSE, typeof (ChangeRealPvpPetResponse));
            service.RegisterMsgParser((int)SMessageDef.SWAP_REAL_PVP_POS_RESPONSE, typeof (SwapRealPvpPosResponse));
            // Golden touch and viewing other players' info.
            service.RegisterMsgParser((int)SMessageDef.GET_OTHER_GOLDEN_TOUCH_CRITICAL_INFO_RESPONSE, typeof (GetOtherGoldenTouchCriticalInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GOLDEN_TOUCH_RESPONSE, typeof (GoldenTouchResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_OTHER_PLAYER_BASIC_INFO_RESPONSE, typeof (GetOtherPlayerBasicInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.QUERY_OTHER_PLAYER_INFO_RESPONSE, typeof (QueryOtherPlayerInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.REFUSED_TO_BE_QUERIED_BY_OTHERS_RESPONSE, typeof (RefusedToBeQueriedByOthersResponse));
            // Wings and signets.
            service.RegisterMsgParser((int)SMessageDef.EQUIP_WING_RESPONSE, typeof (EquipWingResponse));
            service.RegisterMsgParser((int)SMessageDef.EAT_SIGNET_RESPONSE, typeof (EatSignetResponse));
            service.RegisterMsgParser((int)SMessageDef.EQUIP_SIGNET_RESPONSE, typeof (EquipSignetResponse));
            service.RegisterMsgParser((int)SMessageDef.SAVE_SIGNET_RESPONSE, typeof (SaveSignetResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_SIGNET_LV_RESPONSE, typeof (GetSignetLvResponse));
            // Rankings, world level, daily challenge and questions.
            service.RegisterMsgParser((int)SMessageDef.GET_RANK_INFO_RESPONSE, typeof (GetRankInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_WORLD_LEVEL_INFO_RESPONSE, typeof (GetWorldLevelInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_DAILY_CHALLENGE_INFO_RESPONSE, typeof (GetDailyChallengeInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.PK_DAILY_CHALLENGE_RESPONSE, typeof (PkDailyChallengeResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_PLAYER_QUESTION_INFO_RESPONSE, typeof (GetPlayerQuestionInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.ANSWER_QUESTION_RESPONSE, typeof (AnswerQuestionResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_ALL_QUESTION_REWARD_RESPONSE, typeof (GetAllQuestionRewardResponse));
            // Sharing, month card and recharge activities.
            service.RegisterMsgParser((int)SMessageDef.NOTICE_SHARE_SUCCESS_RESPONSE, typeof (NoticeShareSuccessResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_SHARE_REWARD_RESPONSE, typeof (ClaimShareRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_MONTH_CARD_DAILY_REWARD_RESPONSE, typeof (GetMonthCardDailyRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.MONTH_CARD_DAY_PUSH, typeof (MonthCardDayPush));
            service.RegisterMsgParser((int)SMessageDef.GET_WEEKLY_RECHARGE_ACTIVITY_INFO_RESPONSE, typeof (GetWeeklyRechargeActivityInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_RECHARGE_ACTIVITY_REWARD_RESPONSE, typeof (ClaimRechargeActivityRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_RECHARGE_ACTIVITY_RANK_INFO_RESPONSE, typeof (GetRechargeActivityRankInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.ASK_RECHARGE_ACTIVITY_IS_OPEN_RESPONSE, typeof (AskRechargeActivityIsOpenResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_OPEN_RECHARGE_ACTIVITIES_RESPONSE, typeof (GetOpenRechargeActivitiesResponse));
            // Titles.
            service.RegisterMsgParser((int)SMessageDef.CHANGE_TITLE_PUSH, typeof (ChangeTitlePush));
            service.RegisterMsgParser((int)SMessageDef.GET_SELF_TITLE_INFO_RESPONSE, typeof (GetSelfTitleInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.ADD_TITLE_PUSH, typeof (AddTitlePush));
            // Virtual battle.
            service.RegisterMsgParser((int)SMessageDef.GET_VIRTUAL_BATTLE_REWARD_RESPONSE, typeof (GetVirtualBattleRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.OPEN_VIRTUAL_BATTLE_UI_RESPONSE, typeof (OpenVirtualBattleUiResponse));
            service.RegisterMsgParser((int)SMessageDef.START_VIRTUAL_BATTLE_MATCH_RESPONSE, typeof (StartVirtualBattleMatchResponse));
            service.RegisterMsgParser((int)SMessageDef.OPEN_VIRTUAL_BATTLE_UI_PUSH, typeof (OpenVirtualBattleUiPush));
            service.RegisterMsgParser((int)SMessageDef.START_VIRTUAL_BATTLE_MATCH_PUSH, typeof (StartVirtualBattleMatchPush));
            // Pet encyclopedia.
            service.RegisterMsgParser((int)SMessageDef.GET_POKE_DEX_INFO_RESPONSE, typeof (GetPokeDexInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.POKE_DEX_INFO_PUSH, typeof (PokeDexInfoPush));
            // City ruins monsters, NPCs, treasure boxes and keys.
            service.RegisterMsgParser((int)SMessageDef.REFRESH_CITY_RUINS_MONSTER_PUSH, typeof (RefreshCityRuinsMonsterPush));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_CITY_RUINS_NPC_STATE_PUSH, typeof (ChangeCityRuinsNpcStatePush));
            service.RegisterMsgParser((int)SMessageDef.GET_CITY_RUINS_STATE_RESPONSE, typeof (GetCityRuinsStateResponse));
            service.RegisterMsgParser((int)SMessageDef.CITY_RUINS_STATE_PUSH, typeof (CityRuinsStatePush));
            service.RegisterMsgParser((int)SMessageDef.GET_CITY_RUINS_INFO_RESPONSE, typeof (GetCityRuinsInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.OPEN_CITY_RUINS_TREASURE_BOX_RESPONSE, typeof (OpenCityRuinsTreasureBoxResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_PLAYER_CITY_RUINS_KEY_RESPONSE, typeof (ChangePlayerCityRuinsKeyResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_PLAYER_CITY_RUINS_KEY_PUSH, typeof (ChangePlayerCityRuinsKeyPush));
            // Fallen welfare activity, treasure maps, guild fights and timed activities.
            service.RegisterMsgParser((int)SMessageDef.GET_FALLEN_WELFARE_ACTIVITY_STATE_RESPONSE, typeof (GetFallenWelfareActivityStateResponse));
            service.RegisterMsgParser((int)SMessageDef.FALLEN_WELFARE_ACTIVITY_STATE_PUSH, typeof (FallenWelfareActivityStatePush));
            service.RegisterMsgParser((int)SMessageDef.GET_FALLEN_WELFARE_EXP_RESPONSE, typeof (GetFallenWelfareExpResponse));
            service.RegisterMsgParser((int)SMessageDef.FALLEN_WELFARE_BOX_PUSH, typeof (FallenWelfareBoxPush));
            service.RegisterMsgParser((int)SMessageDef.GET_FALLEN_WELFARE_BOX_RESPONSE, typeof (GetFallenWelfareBoxResponse));
            service.RegisterMsgParser((int)SMessageDef.OPEN_FALLEN_WELFARE_BOX_PUSH, typeof (OpenFallenWelfareBoxPush));
            service.RegisterMsgParser((int)SMessageDef.OPEN_FALLEN_WELFARE_BOX_RESPONSE, typeof (OpenFallenWelfareBoxResponse));
            service.RegisterMsgParser((int)SMessageDef.USE_TREASURE_MAP_RESPONSE, typeof (UseTreasureMapResponse));
            service.RegisterMsgParser((int)SMessageDef.TRIGGER_TREASURE_MAP_RESPONSE, typeof (TriggerTreasureMapResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GUILD_FIGHT_RIVAL_INFO_RESPONSE, typeof (GetGuildFightRivalInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GUILD_FIGHT_TOP_GUILD_INFO_RESPONSE, typeof (GetGuildFightTopGuildInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.REFRESH_GUILD_FIGHT_BOX_PUSH, typeof (RefreshGuildFightBoxPush));
            service.RegisterMsgParser((int)SMessageDef.OPEN_GUILD_FIGHT_BOX_RESPONSE, typeof (OpenGuildFightBoxResponse));
            service.RegisterMsgParser((int)SMessageDef.OPEN_GUILD_FIGHT_BOX_PUSH, typeof (OpenGuildFightBoxPush));
            service.RegisterMsgParser((int)SMessageDef.SEND_GUILD_FIGHT_FIRST_GUILD_ID_PUSH, typeof (SendGuildFightFirstGuildIdPush));
            service.RegisterMsgParser((int)SMessageDef.GET_GUILD_FIGHT_FIRST_GUILD_ID_RESPONSE, typeof (GetGuildFightFirstGuildIdResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_TIME_OPEN_ACTIVITY_STATE_RESPONSE, typeof (GetTimeOpenActivityStateResponse));
            service.RegisterMsgParser((int)SMessageDef.TIME_OPEN_ACTIVITY_STATE_PUSH, typeof (TimeOpenActivityStatePush));
            service.RegisterMsgParser((int)SMessageDef.GET_TIMING_ACTIVITY_OPEN_INFO_RESPONSE, typeof (GetTimingActivityOpenInfoResponse));
            // Server merge info and confirmation that the player finished loading.
            service.RegisterMsgParser((int)SMessageDef.GET_MERGE_SERVER_INFO_RESPONSE, typeof (GetMergeServerInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.FINISH_LOAD_PLAYER_RESPONSE, typeof (FinishLoadPlayerResponse));
            // Tower, roulette, blessings, GM-opened activities and purchase progress.
            service.RegisterMsgParser((int)SMessageDef.GET_CURRENT_TOWER_RESPONSE, typeof (GetCurrentTowerResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_TOWER_INFO_RESPONSE, typeof (GetTowerInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_ROULETTE_BOX_RESPONSE, typeof (ClaimRouletteBoxResponse));
            service.RegisterMsgParser((int)SMessageDef.OPEN_BLESSING_PANEL_RESPONSE, typeof (OpenBlessingPanelResponse));
            service.RegisterMsgParser((int)SMessageDef.BLESS_RESPONSE, typeof (BlessResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GM_OPEN_ACTIVITY_INFO_RESPONSE, typeof (GetGmOpenActivityInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GM_OPEN_ACTIVITY_INFO_PUSH, typeof (GmOpenActivityInfoPush));
            service.RegisterMsgParser((int)SMessageDef.PURCHARSE_PROCESS_PUSH, typeof (PurcharseProcessPush));
            service.RegisterMsgParser((int)SMessageDef.OPEN_PURCHASE_PANEL_RESPONSE, typeof (OpenPurchasePanelResponse));
            // Transformation and guild campfire.
            service.RegisterMsgParser((int)SMessageDef.CANCEL_TRANSFORMATION_RESPONSE, typeof (CancelTransformationResponse));
            service.RegisterMsgParser((int)SMessageDef.TRANSFORMATION_PUSH, typeof (TransformationPush));
            service.RegisterMsgParser((int)SMessageDef.DONATE_CAMPFIRE_RESPONSE, typeof (DonateCampfireResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_CAMPFIRE_INFO_RESPONSE, typeof (GetCampfireInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GUILD_CAMPFIRE_PUSH, typeof (GuildCampfirePush));
            // Marriage and wedding.
            service.RegisterMsgParser((int)SMessageDef.GET_MY_MARRIAGE_INVITE_INFO_RESPONSE, typeof (GetMyMarriageInviteInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_MY_MARRY_INFO_RESPONSE, typeof (GetMyMarryInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.INVITE_GUEST_RESPONSE, typeof (InviteGuestResponse));
            service.RegisterMsgParser((int)SMessageDef.INVITE_GUEST_PUSH, typeof (InviteGuestPush));
            service.RegisterMsgParser((int)SMessageDef.ORDER_MARRIAGE_PUSH, typeof (OrderMarriagePush));
            service.RegisterMsgParser((int)SMessageDef.OTHER_RESPONSE_ORDER_RESPONSE, typeof (OtherResponseOrderResponse));
            service.RegisterMsgParser((int)SMessageDef.OTHER_RESPONSE_ORDER_PUSH, typeof (OtherResponseOrderPush));
            service.RegisterMsgParser((int)SMessageDef.RESPONSE_INVITE_MARRIAGE_PUSH, typeof (ResponseInviteMarriagePush));
            service.RegisterMsgParser((int)SMessageDef.CONFIRM_DIVORCE_PUSH, typeof (ConfirmDivorcePush));
            service.RegisterMsgParser((int)SMessageDef.GET_WEDDING_INFO_RESPONSE, typeof (GetWeddingInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.WEDDING_INFO_PUSH, typeof (WeddingInfoPush));
            service.RegisterMsgParser((int)SMessageDef.HAND_FLOWER_RESPONSE, typeof (HandFlowerResponse));
            service.RegisterMsgParser((int)SMessageDef.WEDDING_INFO_WORLD_PUSH, typeof (WeddingInfoWorldPush));
            service.RegisterMsgParser((int)SMessageDef.SEND_WEDDING_GIFT_RESPONSE, typeof (SendWeddingGiftResponse));
            service.RegisterMsgParser((int)SMessageDef.SEND_WEDDING_GIFT_LOG_PUSH, typeof (SendWeddingGiftLogPush));
            service.RegisterMsgParser((int)SMessageDef.HAND_FLOWER_PUSH, typeof (HandFlowerPush));
            service.RegisterMsgParser((int)SMessageDef.OTHER_CANCEL_ORDER_PUSH, typeof (OtherCancelOrderPush));
            // Gem carving, quick compose and market gem info.
            service.RegisterMsgParser((int)SMessageDef.CARVE_GEM_RESPONSE, typeof (CarveGemResponse));
            service.RegisterMsgParser((int)SMessageDef.QUICK_COMPOSE_GEM_RESPONSE, typeof (QuickComposeGemResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_MARKET_GEM_INFO_RESPONSE, typeof (GetMarketGemInfoResponse));
            // Personal zone: mood sharing, footprints, sound records and head images.
            service.RegisterMsgParser((int)SMessageDef.CHANGE_PERSONAL_ZONE_SETTING_RESPONSE, typeof (ChangePersonalZoneSettingResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_PERSONAL_ZONE_THEME_RESPONSE, typeof (ChangePersonalZoneThemeResponse));
            service.RegisterMsgParser((int)SMessageDef.DELETE_MOOD_SHARE_RESPONSE, typeof (DeleteMoodShareResponse));
            service.RegisterMsgParser((int)SMessageDef.DELETE_PERSONAL_ZONE_EVENT_RESPONSE, typeof (DeletePersonalZoneEventResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_MOMENTS_INFO_RESPONSE, typeof (GetMomentsInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_MOOD_RESPOND_INFO_RESPONSE, typeof (GetMoodRespondInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_PERSONAL_ZONE_EVENT_INFO_RESPONSE, typeof (GetPersonalZoneEventInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_PERSONAL_ZONE_INFO_RESPONSE, typeof (GetPersonalZoneInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_SOUND_RECORD_CONTENT_RESPONSE, typeof (GetSoundRecordContentResponse));
            service.RegisterMsgParser((int)SMessageDef.PRAISE_MOOD_SHARE_RESPONSE, typeof (PraiseMoodShareResponse));
            service.RegisterMsgParser((int)SMessageDef.RESPOND_MOOD_SHARE_RESPONSE, typeof (RespondMoodShareResponse));
            service.RegisterMsgParser((int)SMessageDef.SHARE_MOOD_RESPONSE, typeof (ShareMoodResponse));
            service.RegisterMsgParser((int)SMessageDef.STEP_FOOTPRINT_RESPONSE, typeof (StepFootprintResponse));
            service.RegisterMsgParser((int)SMessageDef.UPLOAD_SOUND_RECORD_RESPONSE, typeof (UploadSoundRecordResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_HEAD_IMAGES_RESPONSE, typeof (GetHeadImagesResponse));
            service.RegisterMsgParser((int)SMessageDef.UPLOAD_HEAD_IMAGE_RESPONSE, typeof (UploadHeadImageResponse));
            service.RegisterMsgParser((int)SMessageDef.CHANGE_PERSONAL_ZONE_NAME_RESPONSE, typeof (ChangePersonalZoneNameResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_FOOTPRINT_INFO_RESPONSE, typeof (GetFootprintInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.PERSONAL_ZONE_EVENT_PUSH, typeof (PersonalZoneEventPush));
            service.RegisterMsgParser((int)SMessageDef.GET_MOMENTS_AUTOGRAGH_RESPONSE, typeof (GetMomentsAutograghResponse));
            // Buy-back, group purchase, growth fund, cumulative login and cross-server login.
            service.RegisterMsgParser((int)SMessageDef.BUY_BACK_ITEM_RESPONSE, typeof (BuyBackItemResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_BACK_SCORE_REWARD_RESPONSE, typeof (ClaimBackScoreRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GROUP_PURCHASE_INFO_RESPONSE, typeof (GetGroupPurchaseInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_GROUP_PURCHASE_REWARD_RESPONSE, typeof (GetGroupPurchaseRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.HAS_GROUP_BUY_REWARD_PUSH, typeof (HasGroupBuyRewardPush));
            service.RegisterMsgParser((int)SMessageDef.DIAMOND_BUY_GROWUP_RESPONSE, typeof (DiamondBuyGrowupResponse));
            service.RegisterMsgParser((int)SMessageDef.GET_CUMULATIVE_LOGIN_INFO_RESPONSE, typeof (GetCumulativeLoginInfoResponse));
            service.RegisterMsgParser((int)SMessageDef.CLAIM_CUMULATIVE_LOGIN_REWARD_RESPONSE, typeof (ClaimCumulativeLoginRewardResponse));
            service.RegisterMsgParser((int)SMessageDef.RECORD_CROSS_GROUP_BUY_RESPONSE, typeof (RecordCrossGroupBuyResponse));
            service.RegisterMsgParser((int)SMessageDef.LOGIN_CROSS_SERVER_RESPONSE, typeof (LoginCrossServerResponse));
        }
    }
}
