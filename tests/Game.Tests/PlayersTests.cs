using System;
using System.Linq;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    /// <summary>What roles do with one another, as the README's "Between players" runs it: the program is one role, the
    /// others are second players speaking the protocol, against the server stand-in in this process.</summary>
    public class PlayersTests
    {
        const string Chat = "UI/UI_Chat/Root/Panel/";
        const string Pieces = Chat + "Right/ChatScroll/Txt_Chat/ChatItemPerfab(Clone)/ChatLabelPerfab(Clone)";
        const string Popup = "UI/UI_Interactive/Root/Panel/";
        const string Fly = "UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info";
        const string Battle = "UI/UI_Battle/Root/";
        const string Skill = Battle + "Panel/Anchor_BR/SkillGrid/Skill_1011";

        static StandInServer.State.Role Alice(Play play) { return play.Server.State.Accounts["alice"].Roles[0]; }

        /// <summary>The n-th text piece of the chat window that reads text (colour marks aside), or 0.</summary>
        static int Piece(Play play, string text)
        {
            var pieces = play.Dump().Split('\n').Where(l => l.StartsWith(Pieces + " = ")).ToList();
            return pieces.FindIndex(l => l.Contains("]" + text + "[")) + 1;
        }

        /// <summary>Opens the chat window on the world tab until a piece reads the text, and clicks it (the window
        /// takes clicks on the lines it has laid out when it opened).</summary>
        static void ClickPiece(Play play, string text, string until)
        {
            play.Until(() =>
            {
                play.Command("click " + Chat + "Close");
                play.Command("click UI/UI_Map/Root/Panel/M_Anchor_BL/ChatFlex");
                play.Command("click " + Chat + "Left/F_1");
                play.Command("wait 1");
                int n = Piece(play, text);
                if (n > 0) play.Command("click " + Pieces + " " + n);
                play.Command("wait 1");
                return play.Shown(until);
            });
        }

        static void Strike(Play play, Func<bool> over)
        {
            play.WaitFor(Skill);
            play.Until(() =>
            {
                if (over()) return true;
                play.Command("click " + Skill);
                play.Command("wait 1");
                return false;
            }, 60);
        }

        [Fact]
        public void AnotherRolesInfoShowsItsFiguresAndFormationPetUnlessItLetsNobodyLook()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2", chat: true))
            {
                play.ToMap();
                var b = play.Server.State.RoleById(bob.RoleId);
                bob.Send(MsgIdEnum.MSG_CHANGE_FORMATION, new ChangeFormationRequest { move_type = MoveType.SET, pet_id = b.Pets[5].pet_id, formation_slot_1 = 3 });
                bob.Read<ChangeFormationResponse>(MsgIdEnum.MSG_CHANGE_FORMATION);
                bob.Send(MsgIdEnum.MSG_SEND_CHAT, new SendChatRequest { channel = ChannelType.CHANNEL_WORLD, msg = "hi" }, "chat");

                // His info: his properties, power and the pet in his formation, as his own screens figure them.
                ClickPiece(play, "【Hero2】", Popup + "Grid/Icon_7");
                play.Do("click " + Popup + "Grid/Icon_7");
                const string Info = "UI/UI_PlayerInfo/Root/Panel/Panel/RightOthers/";
                play.WaitFor(Info + "BaseProps/Content/MainProps/Prop1");
                Assert.Equal("[f4dc7c]攻擊[-] [fcf9b6]50[-]", play.Label(Info + "BaseProps/Content/MainProps/Prop1"));
                Assert.Equal("[f4dc7c]生命[-] [fcf9b6]450[-]", play.Label(Info + "BaseProps/Content/MainProps/Prop3"));
                Assert.Equal(b.Power.ToString(), play.Label(Info + "Talent/Sprite_Force_Value"));
                Assert.True(play.Shown(Info + "Pets/GridFormation/Pet_0"));
                Assert.False(play.Shown(Info + "Pets/GridFormation/Pet_1"));
                play.Do("click UI/UI_PlayerInfo/Root/Panel/Panel/BtnClose");

                // He lets nobody look: the code's tip for the server's refusal, and no screen.
                bob.Send(MsgIdEnum.MSG_REFUSED_TO_BE_QUERIED_BY_OTHERS, new RefusedToBeQueriedByOthersRequest { is_refused = true });
                bob.Read<RefusedToBeQueriedByOthersResponse>(MsgIdEnum.MSG_REFUSED_TO_BE_QUERIED_BY_OTHERS);
                ClickPiece(play, "【Hero2】", Popup + "Grid/Icon_7");
                play.Do("click " + Popup + "Grid/Icon_7");
                play.Until(() => play.Label("UI/UI_CommonTipsAuto/Root/Panel/Content") == "對方不允許查看資訊");
                Assert.False(play.Shown("UI/UI_PlayerInfo"));
            }
        }

        [Fact]
        public void ComparingNotesIsRefusedWithTheCodesTipThenAgreedAndEachFightsTheOther()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2", chat: true))
            {
                play.ToMap();
                var alice = Alice(play);
                bob.Send(MsgIdEnum.MSG_SEND_CHAT, new SendChatRequest { channel = ChannelType.CHANNEL_WORLD, msg = "hi" }, "chat");
                Action ask = () =>
                {
                    ClickPiece(play, "【Hero2】", Popup + "Grid/Icon_4");
                    play.Do("click " + Popup + "Grid/Icon_4");
                    Assert.Equal("Hero1", bob.Read<CompareNotesPush>(MsgIdEnum.PUSH_COMPARE_NOTES).player.name);
                };
                Func<bool, ReplyToCompareNotesResponse.Result> answer = agreed =>
                {
                    bob.Send(MsgIdEnum.MSG_REPLY_TO_COMPARE_NOTES, new ReplyToCompareNotesRequest { player_id = alice.Id, agreed = agreed });
                    return bob.Read<ReplyToCompareNotesResponse>(MsgIdEnum.MSG_REPLY_TO_COMPARE_NOTES).result;
                };

                // Refused: the inviter sees the code's tip; a second answer finds no invitation.
                ask();
                Assert.Equal(ReplyToCompareNotesResponse.Result.OK, answer(false));
                play.Until(() => play.Label(Fly) == "Hero2拒絕了你的切磋");
                Assert.Equal(ReplyToCompareNotesResponse.Result.EXPIRED, answer(true));
                Assert.Null(alice.Fight);

                // Agreed: each fights the other; the inviter's win goes to both as comparing notes' result.
                ask();
                Assert.Equal(ReplyToCompareNotesResponse.Result.OK, answer(true));
                Assert.Equal(CombatType.COMBAT_COMPARE_NOTES, bob.Read<ChallengeCombatPush>(MsgIdEnum.PUSH_CHALLENGE_COMBAT).combat_type);
                play.WaitFor(Battle + "HeadInfo/HeadInfo_6/Basic/Name");
                Assert.Equal("Hero2", play.Label(Battle + "HeadInfo/HeadInfo_6/Basic/Name"));
                var fight = alice.Fight;
                Strike(play, () => fight.Over);
                Assert.True(fight.Won);
                Assert.Equal(new[] { alice.Id }, bob.Read<SyncCompareNotesResultPush>(MsgIdEnum.PUSH_SYNC_COMPARE_NOTES_RESULT).win_player);
            }
        }

        [Fact]
        public void ARoleFightingOnTheMapIsWatchedRoundByRound()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            {
                play.ToMap();
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Info/BtnWorldmap");
                play.WaitFor("UI/UI_WorldMap/Root/Panel/BgOne/BgLeft/mapNameNode/1/1");
                play.Do("click UI/UI_WorldMap/Root/Panel/BgOne/BgLeft/mapNameNode/1/1");
                play.Until(() => play.Label("UI/UI_Map/Root/Panel/M_Anchor_TR/Info/MapName") == "主城", 40);

                // Bob comes to the main city and walks up; Alice sees him come.
                bob.Send(MsgIdEnum.MSG_ENTER_SCENE, new EnterSceneRequest { scene_id = 1 });
                play.WaitFor("UI/UI_Map/Root/HeadInfo/Panel3/" + bob.RoleId + "/Basic/Name");
                bob.Send(MsgIdEnum.MSG_PLAYER_MOVE, new PlayerMoveRequest { position = new PositionDto { x = 0, y = 0, z = 7.78f } });

                // Not fighting yet: the popup on him offers no watching.
                play.Do("wait 3");
                play.Until(() => { play.Command("touch 640 520"); play.Command("wait 1"); return play.Shown(Popup + "Grid/Icon_4"); });
                Assert.False(play.Shown(Popup + "Grid/Icon_11"));
                play.Do("click UI/UI_Interactive/Root/MaskBg");

                // He fights the first level; his head shows it, and the popup offers watching.
                bob.Send(MsgIdEnum.MSG_CHALLENGE_COMBAT, new ChallengeCombatRequest { combat_type = CombatType.COMBAT_CHAPTER_LEVEL, challenge_cfg_id = 1, chapter_level_cfg_id = 10001 });
                bob.Read<ChallengeCombatResponse>(MsgIdEnum.MSG_CHALLENGE_COMBAT);
                bob.Send(MsgIdEnum.MSG_CHANGE_PLAYER_STATE, new ChangePlayerStateRequest { state = PlayerState.PLAYER_STATE_COMBAT });
                bob.Send(MsgIdEnum.MSG_START_COMBAT, new StartCombatRequest());
                play.Until(() => { play.Command("touch 640 520"); play.Command("wait 1"); return play.Shown(Popup + "Grid/Icon_11"); });
                play.Do("click " + Popup + "Grid/Icon_11");
                play.WaitFor(Battle + "HeadInfo/HeadInfo_6/Basic/Name", 40);
                Assert.Equal("灰狼", play.Label(Battle + "HeadInfo/HeadInfo_6/Basic/Name"));
                Assert.Equal("Hero2", play.Label(Battle + "HeadInfo/HeadInfo_1/Basic/Name"));

                // His strike, once the watcher's fight has resumed, reaches the watcher's screen; his fight's end sends
                // the watcher back to the map.
                play.Do("wait 3");
                bob.Send(MsgIdEnum.MSG_USE_SKILL, new UseSkillRequest { position_id = 1, skill_id = 1011, main_target_position = 6 });
                play.Until(() => play.Label(Battle + "HeadInfo/HeadInfo_6/Basic/HpBar") == "0.42");
                play.Do("wait 3");
                bob.Send(MsgIdEnum.MSG_SURRENDER, new SurrenderRequest());
                play.Until(() => !play.Shown("UI/UI_Battle") && play.Label("UI/UI_Map/Root/Panel/M_Anchor_TR/Info/MapName") == "主城", 40);
                Assert.DoesNotContain("Exception", play.Log());
            }
        }

        [Fact]
        public void ThePopupOnARoleExploringLabelsTheFriendButtonAndNotTheReportButton()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            {
                play.ToMap();
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Info/BtnWorldmap");
                play.WaitFor("UI/UI_WorldMap/Root/Panel/BgOne/BgLeft/mapNameNode/1/1");
                play.Do("click UI/UI_WorldMap/Root/Panel/BgOne/BgLeft/mapNameNode/1/1");
                play.Until(() => play.Label("UI/UI_Map/Root/Panel/M_Anchor_TR/Info/MapName") == "主城", 40);
                bob.Send(MsgIdEnum.MSG_ENTER_SCENE, new EnterSceneRequest { scene_id = 1 });
                play.WaitFor("UI/UI_Map/Root/HeadInfo/Panel3/" + bob.RoleId + "/Basic/Name");
                bob.Send(MsgIdEnum.MSG_PLAYER_MOVE, new PlayerMoveRequest { position = new PositionDto { x = 0, y = 0, z = 7.78f } });

                // Exploring, he is offered neither watching nor comparing notes: the buttons after the chat move up one.
                bob.Send(MsgIdEnum.MSG_CHANGE_PLAYER_STATE, new ChangePlayerStateRequest { state = PlayerState.PLAYER_STATE_EXPLORATION });
                play.Do("wait 3");
                play.Until(() => { play.Command("touch 640 520"); play.Command("wait 1"); return play.Shown(Popup + "Grid/Icon_5"); });
                Assert.False(play.Shown(Popup + "Grid/Icon_4"));
                Assert.False(play.Shown(Popup + "Grid/Icon_11"));
                Assert.Equal(("加為好友", "舉報"), (play.Label(Popup + "Grid/Icon_5/Label"), play.Label(Popup + "Grid/Icon_6/Label")));
            }
        }

        [Fact]
        public void ABroadcastListingReachesTheOtherRolesAndASecondWithinTheCooldownCosts()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2", chat: true))
            {
                play.ToMap();
                var alice = Alice(play);
                const string T = "UI/UI_Trade/Root/Panel/", S = "UI/UI_TradeSelectSellGoods/Root/Panel/", G = S + "Left/GoodsInfo/";
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_210016");
                play.WaitFor(T + "MainTab1");
                play.Do("click " + T + "MainTab1");
                play.Do("wait 1");
                play.Do("click " + T + "Sell/Left/BtnSell");
                play.WaitFor(S + "Right/TabGrid/RightTab_2");
                play.Do("click " + S + "Right/TabGrid/RightTab_2");
                play.Do("click " + S + "Right/RightContent_2/List/Grid/Item_0");
                play.Do("type " + G + "UnitPrice/Input 30");
                play.Do("type " + G + "Count/Input 2");
                play.Do("click " + G + "BtnSell");
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.Do("wait 1");
                play.Do("click " + S + "BtnClose");
                play.WaitFor(T + "Sell/Right/List/Grid/Item_0");
                int listing = play.Server.State.Listings.Single().Item.id;

                // The first broadcast is free: every role hears the seller's line with a link to the listing, which
                // shows it as it is on sale.
                play.Do("click " + T + "Sell/Right/List/Grid/Item_0");
                play.Do("click " + T + "Sell/Right/List/Grid/Item_0/Btns/BtnBroadcast_0");
                var line = bob.Read<ReceiveChatPush>(MsgIdEnum.PUSH_RECEIVE_CHAT, "chat").chat;
                Assert.Equal("Hero1", line.player_name);
                Assert.Equal(listing, line.hyper_link.Single().trade_item_id);
                bob.Send(MsgIdEnum.MSG_GET_CHAT_HYPER_LINK_INFO, new GetChatHyperLinkInfoRequest { player_id = alice.Id, trade_item_id = listing });
                Assert.Equal(30, bob.Read<GetChatHyperLinkInfoResponse>(MsgIdEnum.MSG_GET_CHAT_HYPER_LINK_INFO).trade_item.unit_price);
                Assert.Equal(500, alice.BlueDiamond);

                // Within the cooldown the code asks first: cancelled, nothing is sent; confirmed, it costs 10.
                // (the list comes again after a broadcast, its row's buttons folded)
                play.Do("wait 1");
                play.Do("click " + T + "Sell/Right/List/Grid/Item_0");
                play.Do("click " + T + "Sell/Right/List/Grid/Item_0/Btns/BtnBroadcast_0");
                play.WaitFor("UI/UI_CommonPopup/Root/Panel/Btns/Btn_1");
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_1");
                play.Do("wait 1");
                Assert.Equal(500, alice.BlueDiamond);
                play.Do("click " + T + "Sell/Right/List/Grid/Item_0/Btns/BtnBroadcast_0");
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                Assert.Equal(listing, bob.Read<ReceiveChatPush>(MsgIdEnum.PUSH_RECEIVE_CHAT, "chat").chat.hyper_link.Single().trade_item_id);
                Assert.Equal(490, alice.BlueDiamond);
            }
        }

        /// <summary>Alice, Bob and Carol played the qualifying of two pets a side (Alice won once): at 22:00 its best
        /// four go to the finals by the clock of the season's rows. Alice's semi-final has no rival; she watches Bob's
        /// (he gives up), then prepares for the final, which she wins.</summary>
        [Fact]
        public void FinalistsJoinTheirBoutsWhichOthersWatchAndTheFinalCrownsItsWinner()
        {
            var server = new StandInServer.GameServer(Play.FreePort(), Play.FreePort(), Play.FreePort(), Play.FreePort());
            Action<string> clock = at => server.State.Shift = DateTime.Today + TimeSpan.Parse(at) - DateTime.Now;
            clock("21:50");
            server.Start();
            try
            {
                var state = server.State;
                using (var first = new Play.Client(server, "alice", "Hero1")) { }
                using (var bob = new Play.Client(server, "bob", "Hero2"))
                using (var carol = new Play.Client(server, "carol", "Hero3"))
                using (var play = new Play(server))
                {
                    foreach (var r in state.AllRoles()) r.AdvType = 2;
                    var alice = state.Accounts["alice"].Roles[0];
                    alice.AdvWins = 1;
                    play.StartAgain();
                    play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/LabelRoleName", 60);
                    const string P = "Scene_AdvancedPVP_02/UI_AdvancedPVP/Root/Panel/", F = P + "M_Anchor_R/Finals/";
                    play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Normal/Btns/Btn_210038");
                    play.WaitFor(P + "M_Anchor_B/BtnStartMatch", 40);

                    // The qualifying ends: Alice goes on at once, Bob and Carol join their bout, which starts at 22:01.
                    clock("22:00:56");
                    play.WaitFor(F + "Role2/Label_LV");
                    Assert.Equal(new[] { "Hero1", "Hero2", "Hero3" }, new[] { 0, 1, 2 }.Select(i => play.Label(F + "Role" + i + "/Label_LV")));
                    foreach (var c in new[] { bob, carol })
                    {
                        c.Send(MsgIdEnum.MSG_JOIN_ADVANCED_PVP_COMBAT, new JoinAdvancedPvpCombatRequest { combat = true });
                        c.Read<JoinAdvancedPvpCombatResponse>(MsgIdEnum.MSG_JOIN_ADVANCED_PVP_COMBAT);
                    }
                    Assert.Equal("Hero3", bob.Read<ChallengeCombatPush>(MsgIdEnum.PUSH_CHALLENGE_COMBAT, "game").combat.guest_team.combater.Single().name);
                    // (its watch button is on a few seconds after the bout starts)
                    play.Until(() => { play.Command("click " + F + "Btn/Watch/BtnWatch_1"); play.Command("wait 1"); return state.AllRoles().Any(r => r.Fight?.Watchers.Count > 0); });
                    play.WaitFor(Battle + "HeadInfo/HeadInfo_6/Basic/Name", 40);
                    Assert.Equal("Hero3", play.Label(Battle + "HeadInfo/HeadInfo_6/Basic/Name"));
                    play.Do("wait 3");
                    bob.Send(MsgIdEnum.MSG_SURRENDER, new SurrenderRequest());

                    // Back on the screen: Alice prepares; Carol joins; at 22:02 they fight, and Alice wins the final.
                    play.WaitFor(F + "Preparebattle", 40);
                    Assert.Equal("Hero3", play.Label(F + "Role5/Label_LV"));
                    play.Do("click " + F + "Preparebattle");
                    carol.Send(MsgIdEnum.MSG_JOIN_ADVANCED_PVP_COMBAT, new JoinAdvancedPvpCombatRequest { combat = true });
                    clock("22:01:58");
                    play.WaitFor(Skill, 40);
                    var fight = alice.Fight;
                    Strike(play, () => fight.Over);
                    play.WaitFor("UI/UI_Result/Root/Panel/Common/BtnOK");
                    play.Until(() => { play.Command("click UI/UI_Result/Root/Panel/Common/BtnOK"); play.Command("wait 0.5"); return !play.Shown("UI/UI_Result/Root/Panel/Common/BtnOK"); });
                    play.WaitFor(P + "M_Anchor_L/final", 40);
                    play.Do("click " + P + "M_Anchor_L/final");
                    play.Until(() => play.Label(F + "Role6/Label_LV") == "Hero1");

                    // The season is over: no bout is left to join.
                    carol.Send(MsgIdEnum.MSG_JOIN_ADVANCED_PVP_COMBAT, new JoinAdvancedPvpCombatRequest { combat = true });
                    Assert.Equal(alice.Id, state.AdvFinals[2].Bouts[2].Winner);
                }
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void ALeaderCancellingTheLaunchTellsTheMembersAndTheirAgreementStartsNothing()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            {
                // The activity runs from 00:00 to 23:59 (its row): the stand-in's clock is at noon.
                play.Server.State.Shift = DateTime.Today.AddHours(12) - DateTime.Now;
                play.ToMap();
                var state = play.Server.State;
                var alice = Alice(play);
                const string Lua = "lua return MELVERIX.QTeamData.Instance:";
                const string More = "UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_3/BtnGrid_3/";
                const string Win = "UI/UI_Activity/Root/Panel/Win_Common/";
                Assert.Equal("true", play.Command(Lua + "InviteJoinTeam(" + bob.RoleId + ")").Trim());
                bob.Read<SendTeamInvitationPush>(MsgIdEnum.PUSH_SEND_TEAM_INVITATION);
                bob.Send(MsgIdEnum.MSG_REPLY_TO_TEAM_INVITATION, new ReplyToTeamInvitationRequest { agreed = true, sender_id = alice.Id });
                play.Until(() => play.Command(Lua + "IsTeamLeader()").Trim() == "true");
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002");
                play.WaitFor(More + "Btn_210036");
                play.Do("click " + More + "Btn_210036");
                play.WaitFor(Win + "Tab_Mode_2/Teammate1/Name");

                // Bob is asked; Alice closes the screen meanwhile: the launch ends and Bob is told.
                play.Do("click " + Win + "Btn_Start");
                bob.Read<LaunchChallengeActivityPush>(MsgIdEnum.PUSH_LAUNCH_CHALLENGE_ACTIVITY);
                play.Until(() => play.Label(Win + "Btn_Start/Label") == "等待隊員");
                play.Do("click UI/UI_Activity/Root/Panel/Btn_Exit");
                bob.Read<CloseActivityUiResponse>(MsgIdEnum.MSG_CLOSE_ACTIVITY_UI);
                Assert.Empty(state.Launches);
                Assert.False(play.Shown("UI/UI_Activity"));

                // His late agreement starts no fight.
                bob.Send(MsgIdEnum.MSG_RESPONSE_CHALLENGE_ACTIVITY, new ResponseChallengeActivityRequest { response = ResponseChallengeActivityType.AGREE });
                play.Do("wait 1");
                Assert.Null(alice.Fight);
            }
        }
    }
}
