using System;
using System.Linq;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    /// <summary>The PVP and team jobs from the map's HUD, as the README runs them, against the server stand-in
    /// (other roles as second players speaking the protocol).</summary>
    public class PvpTests
    {
        const string Ladder = "UI/UI_PVPLadderArena/Root/Panel";
        const string Challenge = Ladder + "/Page_1/Scroll View/Grid/Rival_Item(Clone)/Button_Challenge";
        const string Tip = "UI/UI_CommonTipsAuto/Root/Panel/Content";
        const string Fly = "UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info";
        const string Fight = "UI/UI_Battle/Root/Panel";
        const string Popup = "UI/UI_CommonPopup/Root/Panel/Btns/Btn_2";
        const string ResultOK = "UI/UI_Result/Root/Panel/Common/BtnOK";

        /// <summary>Strikes until the role's fight is won (the rival's copy falls first), then leaves the result.</summary>
        static void Win(Play play, StandInServer.State.Role role)
        {
            play.WaitFor(Fight + "/Anchor_BR/SkillGrid/Skill_1011");
            var fight = role.Fight;
            play.Until(() =>
            {
                if (fight.Over) return true;
                play.Command("click " + Fight + "/Anchor_BR/SkillGrid/Skill_1011");
                play.Command("wait 1");
                return false;
            }, 60);
            Assert.True(fight.Won);
            play.WaitFor(ResultOK);
            // The result's OK takes clicks once its rewards have shown (the code turns it off until then).
            play.Until(() => { play.Command("click " + ResultOK); play.Command("wait 0.5"); return !play.Shown(ResultOK); });
        }

        /// <summary>Gives the fight up (a loss), then leaves the result.</summary>
        static void GiveUp(Play play)
        {
            play.WaitFor(Fight + "/Anchor_TR/Escape");
            play.Do("click " + Fight + "/Anchor_TR/Escape");
            play.WaitFor(Popup);
            play.Do("click " + Popup);
            play.WaitFor(ResultOK);
            play.Until(() => { play.Command("click " + ResultOK); play.Command("wait 0.5"); return !play.Shown(ResultOK); });
        }

        [Fact]
        public void LadderFightTakesTheRivalsRankUntilNoChallengesAreLeftAndCreditsBuyRewards()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            using (var carol = new Play.Client(play.Server, "carol", "Hero3"))
            {
                play.ToMap();
                var state = play.Server.State;
                var me = state.Accounts["alice"].Roles[0];
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Normal/Btns/Btn_210021");
                play.WaitFor(Challenge);
                Assert.Equal("3", play.Label(Ladder + "/InfoGroup/Label_Rank_Value"));
                Assert.Equal("Hero2", play.Label(Ladder + "/Page_1/Scroll View/Grid/Rival_Item(Clone)/Label_Name"));

                // A challenge is a fight: a win over the better rank swaps the two; a loss changes no rank.
                play.Do("click " + Challenge);
                Win(play, me);
                play.Until(() => play.Label(Ladder + "/InfoGroup/Label_Rank_Value") == "1");
                Assert.Equal(new[] { me.Id, carol.RoleId, bob.RoleId }, state.LadderRanks);
                Assert.Equal("Hero3", play.Label(Ladder + "/Page_1/Scroll View/Grid/Rival_Item(Clone)/Label_Name"));
                play.Do("click " + Challenge);
                GiveUp(play);
                play.Until(() => me.PkLogs.Count == 2);
                Assert.Equal(new[] { me.Id, carol.RoleId, bob.RoleId }, state.LadderRanks);
                Assert.False(state.RoleById(carol.RoleId).PkLogs.Single().won); // Hero3's log: Hero1 did not win
                play.WaitFor(Challenge);

                // No challenges left: the code's tip, and nothing is sent.
                play.Command("wait 0.5");
                play.Do("click " + Challenge);
                Assert.Equal("挑戰次數不足", play.Label(Tip));
                Assert.Equal(0, me.LadderStamina);
                Assert.Equal(2, me.PkLogs.Count);

                play.Do("click " + Ladder + "/Tab_3");
                play.Until(() => play.Label(Ladder + "/Page_3/Scroll View/Grid/2/Label_Info").StartsWith("你擊敗了Hero2 "));
                Assert.StartsWith("Hero3擊敗了你 ", play.Label(Ladder + "/Page_3/Scroll View/Grid/1/Label_Info"));

                // Credits buy rewards into the bag at the row's price for the times taken; too few is the tip.
                play.Do("click " + Ladder + "/Tab_2");
                play.Do("click " + Ladder + "/Page_2/Scroll View/Grid/Item_1/Item/ButtonBuy");
                play.Do("click " + Ladder + "/Page_2/Scroll View/Grid/Item_2/Item/ButtonBuy");
                play.Until(() => play.Label(Ladder + "/InfoGroup/Label_Credit_Value") == "20");
                Assert.Equal(7, me.Material(209001).count);
                Assert.Equal("40", play.Label(Ladder + "/Page_2/Scroll View/Grid/Item_1/Item/Img_ItemPrice/Label_ItemPrice"));
                play.Do("click " + Ladder + "/Page_2/Scroll View/Grid/Item_1/Item/ButtonBuy");
                play.Until(() => play.Label(Tip) == "積分不足");
                Assert.Equal(20, me.LadderCredits);
            }
        }

        const string Adv = "Scene_AdvancedPVP_02/UI_AdvancedPVP/Root/Panel";

        [Fact]
        public void AdvancedPvpPairsTwoWaitingRolesAndTheFightScoresGloryForTheShop()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            {
                // The qualifying runs until 22:00 (Players.cs): the stand-in's clock is at noon.
                play.Server.State.Shift = DateTime.Today.AddHours(12) - DateTime.Now;
                play.ToMap();
                var me = play.Server.State.Accounts["alice"].Roles[0];
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Normal/Btns/Btn_210038");
                play.WaitFor("UI/UI_AdvancedPVPSelectMode/Root/Panel/Top/2v2");
                play.Do("click UI/UI_AdvancedPVPSelectMode/Root/Panel/Top/2v2");
                play.WaitFor(Adv + "/M_Anchor_B/BtnStartMatch");

                // Bob waits for two pets a side; Alice's match pairs them and each gets a fight.
                bob.Send(MsgIdEnum.MSG_MATCH_ADVANCED_PVP, new MatchAdvancedPvpRequest { is_match = true, type = AdvancedPvpType.ADVANCED_PVP_PET_2 });
                Assert.True(bob.Read<MatchAdvancedPvpResponse>(MsgIdEnum.MSG_MATCH_ADVANCED_PVP).is_match);
                play.Do("click " + Adv + "/M_Anchor_B/BtnStartMatch");
                Assert.Equal("Hero1", bob.Read<ChallengeCombatPush>(MsgIdEnum.PUSH_CHALLENGE_COMBAT).combat.guest_team.combater.Single().name);

                // Alice gives up: a loss, and the task row for one match played pays its glory.
                GiveUp(play);
                play.Until(() => play.Label(Adv + "/M_Anchor_R/Information/Score/TotalScore") == "20");
                Assert.Equal(new[] { 0, 1, 20 }, new[] { me.AdvWins, me.AdvLosses, me.AdvScore });

                // The ranking of the mode: no losses first.
                play.Do("click " + Adv + "/M_Anchor_R/Information/Rank/BtnRank");
                const string Ranks = "UI/UI_AdvancedPVPRank/Root/Panel/List/Content2v2/ScrollView/UIGrid";
                play.Until(() => play.Label(Ranks + "/1/Name") == "Hero1");
                Assert.Equal("Hero2", play.Label(Ranks + "/0/Name"));
                play.Do("click UI/UI_AdvancedPVPRank/Root/Panel/Btn_Exit");

                // Glory buys the shop's item into the bag; too little is the code's tip, and nothing is sent.
                const string Shop = "UI/UI_AdvancedPVPShop/Root/Panel";
                int had = me.Material(209001).count;
                play.Do("click " + Adv + "/M_Anchor_R/Information/Score/BtnShop");
                play.Do("click " + Shop + "/Rbg02/content0/ScrollView/UIGird/0/buttonExchange");
                play.Until(() => play.Label(Shop + "/TotalScore") == "0");
                Assert.Equal(had + 1, me.Material(209001).count);
                play.Do("click " + Shop + "/Rbg02/content0/ScrollView/UIGird/0/buttonExchange");
                Assert.Equal("榮譽不足", play.Label(Fly));
                Assert.Equal(0, me.AdvScore);
            }
        }

        const string Team = "UI/UI_Map/Root/Panel/M_Anchor_TL/Normal/Team";

        /// <summary>The team screen was Lua: its calls (QTeamData's wrap) are typed as the start's lua chunks, and what
        /// only that screen sent (answers, kick, leader) is sent by the other roles speaking the protocol.</summary>
        [Fact]
        public void TeamMadeByInvitationAndApplicationPassesItsLeadOn()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            using (var carol = new Play.Client(play.Server, "carol", "Hero3"))
            {
                play.ToMap();
                var state = play.Server.State;
                var me = state.Accounts["alice"].Roles[0];
                const string Lua = "lua return MELVERIX.QTeamData.Instance:";
                // Bob's team: he invites Carol, who agrees.
                bob.Send(MsgIdEnum.MSG_SEND_TEAM_INVITATION, new SendTeamInvitationRequest { to_player_id = carol.RoleId });
                carol.Read<SendTeamInvitationPush>(MsgIdEnum.PUSH_SEND_TEAM_INVITATION);
                carol.Send(MsgIdEnum.MSG_REPLY_TO_TEAM_INVITATION, new ReplyToTeamInvitationRequest { agreed = true, sender_id = bob.RoleId });
                Assert.Equal(ReplyToTeamInvitationResponse.Result.OK, carol.Read<ReplyToTeamInvitationResponse>(MsgIdEnum.MSG_REPLY_TO_TEAM_INVITATION).result);

                // Inviting a role already in a team: the code's tip for the server's answer.
                Assert.Equal("true", play.Command(Lua + "InviteJoinTeam(" + carol.RoleId + ")").Trim());
                play.Until(() => play.Label(Fly) == "對方已在隊伍中");

                // Alice applies to Bob's team; he agrees, and she goes to him (the main city).
                play.Command(Lua + "ApplyJoinTeam(" + bob.RoleId + ")");
                bob.Read<SendTeamApplicationPush>(MsgIdEnum.PUSH_SEND_TEAM_APPLICATION);
                bob.Send(MsgIdEnum.MSG_REPLY_TO_TEAM_APPLICATION, new ReplyToTeamApplicationRequest { agreed = true, applicant_id = me.Id });
                play.WaitFor(Team + "/Item_" + bob.RoleId + "/Leader", 40);
                Assert.Equal("Hero3", play.Label(Team + "/Item_" + carol.RoleId + "/Name"));
                Assert.Equal("主城", play.Label("UI/UI_Map/Root/Panel/M_Anchor_TR/Info/MapName"));

                // Bob puts Carol out and hands the lead to Alice.
                bob.Send(MsgIdEnum.MSG_KICK_OUT_MEMBER, new KickOutMemberRequest { member_id = carol.RoleId });
                play.Until(() => !play.Shown(Team + "/Item_" + carol.RoleId + "/Name"));
                bob.Send(MsgIdEnum.MSG_TRANSFER_LEADER, new TransferLeaderRequest { to_player_id = me.Id });
                play.Until(() => play.Command(Lua + "IsTeamLeader()").Trim() == "true");

                // Alice invites Carol, who agrees: three again, led by Alice.
                Assert.Equal("true", play.Command(Lua + "InviteJoinTeam(" + carol.RoleId + ")").Trim());
                carol.Read<SendTeamInvitationPush>(MsgIdEnum.PUSH_SEND_TEAM_INVITATION);
                carol.Send(MsgIdEnum.MSG_REPLY_TO_TEAM_INVITATION, new ReplyToTeamInvitationRequest { agreed = true, sender_id = me.Id });
                play.WaitFor(Team + "/Item_" + carol.RoleId + "/Name");
                Assert.Equal("3", play.Command(Lua + "GetTeamMemberCount()").Trim());
                Assert.Equal(me.Id, state.TeamOf(me.Id).Leader);

                // Alice quits: the lead passes to the next member.
                play.Command(Lua + "RequestQuitTeam()");
                play.Until(() => play.Command(Lua + "IsInTeam()").Trim() == "false");
                Assert.Equal(new[] { bob.RoleId, carol.RoleId }, state.TeamOf(bob.RoleId).Members);
                Assert.Equal(bob.RoleId, state.TeamOf(bob.RoleId).Leader);
            }
        }

        /// <summary>The quick match's screen was opened by the Lua team screen: a lua chunk opens it the same way. The
        /// hunt needs level 10 (Misc 170022): Alice's role, made before the program starts, has it on the stand-in.</summary>
        [Fact]
        public void QuickMatchForTheHuntPairsTwoRolesWhoseLeaderTakesTheHuntOn()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            {
                var state = play.Server.State;
                using (var made = new Play.Client(play.Server, "alice", "Hero1")) state.RoleById(made.RoleId).Level = 10;
                var me = state.Accounts["alice"].Roles[0];
                const string Quick = "UI/UI_QuickMatchTeam/Root/Panel";
                const string Wait = "UI/UI_QuickMatchTeamWaiting/Root/Panel";
                const string Open = "lua MELVERIX.QUIManager.Instance:CreateUI(\"UI_QuickMatchTeam\")";
                play.StartAgain();
                play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/LabelRoleName", 60);
                play.Command("wait 3.5");

                // The hunt's row; matching waits, calls for teammates, is cancelled.
                play.Do(Open);
                play.Do("click " + Quick + "/Tab_1");
                play.WaitFor(Quick + "/Content1/List/Grid/Item_0/Join/Checkbox_0");
                play.Do("click " + Quick + "/BtnMatchTeam");
                play.WaitFor(Wait + "/BtnCallUp");
                play.Until(() => state.Matching.Contains((me.Id, TeamMatchConditionType.TEAM_MATCH_HUNT)));
                play.Do("click " + Wait + "/BtnCallUp");
                var call = bob.Read<SummonTeammatePush>(MsgIdEnum.PUSH_SUMMON_TEAMMATE);
                Assert.Equal("Hero1", call.player_name);
                Assert.Equal(TeamMatchConditionType.TEAM_MATCH_HUNT, call.match_condition.type);
                play.Do("click " + Wait + "/BtnCancel");
                play.Until(() => state.Matching.Count == 0);

                // Alice waits again; Bob's match for the hunt makes a team of the two, led by Alice who waited first.
                play.Do("click " + Quick + "/BtnMatchTeam");
                play.Until(() => state.Matching.Count == 1);
                state.RoleById(bob.RoleId).Level = 10;
                bob.Send(MsgIdEnum.MSG_START_MATCH_TEAM, new StartMatchTeamRequest { match_condition = new TeamMatchConditionDto { type = TeamMatchConditionType.TEAM_MATCH_HUNT } });
                play.WaitFor(Team + "/Item_" + bob.RoleId + "/Name");
                Assert.Equal(me.Id, state.TeamOf(bob.RoleId).Leader);
                Assert.False(play.Shown(Wait + "/BtnCancel"));

                // The team's leader takes the hunt on at the hunter (as TasksTests finds him); Bob is told.
                const string Hunter = "UI/UI_Dialog/Root/Panel/M_Anchor_BL/BtnChallengeGuardian";
                play.Do("touch 458 522");
                play.WaitFor(Hunter, 10);
                play.Do("click " + Hunter);
                play.WaitFor("UI/UI_HuntInfo/Root/Panel/BtnAccept");
                Assert.Equal(1, bob.Read<AcceptHuntTaskPush>(MsgIdEnum.PUSH_ACCEPT_HUNT_TASK).hunt_lib_id);
                Assert.Equal(1, state.TeamOf(me.Id).HuntLibId);
                // A second while it runs (the hunter now just left of the role): the code's tip, nothing sent.
                play.Do("click UI/UI_HuntInfo/Root/Panel/BtnExit");
                play.Do("touch 600 370");
                play.WaitFor(Hunter, 10);
                play.Do("click " + Hunter);
                Assert.Equal("已接取狩獵任務", play.Label(Tip));
            }
        }

        /// <summary>Real-time PVP's screen was opened by the Lua activity summary: a lua chunk opens it the same way.</summary>
        [Fact]
        public void RealTimePvpFromTheLuaSummaryPairsTwoWaitingRolesIntoAFight()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            {
                play.ToMap();
                var state = play.Server.State;
                var me = state.Accounts["alice"].Roles[0];
                const string Real = "UI/UI_RealPVP/Root/Panel";
                play.Do("lua MELVERIX.QGameModeManager.Instance:OpenUI(210038)");
                play.WaitFor(Real + "/Right/BtnStartMatch");

                // Another pet and the place behind.
                play.Until(() => me.RealPvpPet != 0);
                int first = me.RealPvpPet;
                play.Do("click " + Real + "/Left/PosBack/PosPet/TouchBg");
                play.WaitFor("UI/UI_RealPVPChangePet/Root/Panel/List/Grid/Item_1/BtnChange_1");
                play.Do("click UI/UI_RealPVPChangePet/Root/Panel/List/Grid/Item_1/BtnChange_1");
                play.Until(() => me.RealPvpPet != first);
                play.Do("click " + Real + "/Left/BtnSwap");
                play.Until(() => !me.RealPvpInFront);

                // Waiting alone, then no more.
                play.Do("click " + Real + "/Right/BtnStartMatch");
                play.Until(() => state.RealPvpWaiting.Contains(me.Id));
                play.Do("click " + Real + "/Right/BtnCancelMatch");
                play.Until(() => state.RealPvpWaiting.Count == 0);

                // Bob waits; Alice's match pairs them, and each fights the other.
                bob.Send(MsgIdEnum.MSG_START_REAL_PVP_MATCH, new StartRealPvpMatchRequest());
                bob.Read<RealPvpMatchPush>(MsgIdEnum.PUSH_REAL_PVP_MATCH);
                play.Do("click " + Real + "/Right/BtnStartMatch");
                Assert.Equal("Hero1", bob.Read<ChallengeCombatPush>(MsgIdEnum.PUSH_CHALLENGE_COMBAT).combat.guest_team.combater.Single().name);
                play.WaitFor(Fight + "/Anchor_BR/SkillGrid/Skill_1011");
                Assert.Equal(CombatType.COMBAT_REAL_PVP, me.Fight.Type);
                Assert.Equal(0, me.RealPvpMatchesLeft);
            }
        }
    }
}
