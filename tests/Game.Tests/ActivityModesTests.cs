using System;
using System.Linq;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    /// <summary>The activity screen's challenge and sweep, the team's launch, and the eternal tower: from the More menu
    /// (or, for the tower, the Lua chunk its Lua screen would run) as the README runs them, and the server stand-in's
    /// rules through the protocol.</summary>
    public class ActivityModesTests
    {
        const string More = "UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_3/BtnGrid_3/";
        const string Win = "UI/UI_Activity/Root/Panel/Win_Common/";
        const string Fight = "UI/UI_Battle/Root/";
        const string Result = "UI/UI_Result/Root/Panel/";
        const string Tip = "UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info";

        static StandInServer.State.Role Role(Play play) { return play.Server.State.Accounts["alice"].Roles[0]; }

        /// <summary>Plays the role's fight to its end with its first skill, up to its result.</summary>
        static void FightToEnd(Play play, bool result = true)
        {
            var role = Role(play);
            play.WaitFor(Fight + "Panel/Anchor_BR/SkillGrid/Skill_1011");
            play.Until(() =>
            {
                if (role.Fight == null || role.Fight.Over) return true;
                play.Command("click " + Fight + "Panel/Anchor_BR/SkillGrid/Skill_1011");
                play.Command("wait 0.5");
                return false;
            }, 90);
            if (result) play.WaitFor(Result + "Common/BtnOK");
        }

        static void CloseResult(Play play)
        {
            play.Until(() => { play.Command("click " + Result + "Common/BtnOK"); play.Command("wait 0.5"); return !play.Shown(Result + "Common/BtnOK"); });
        }

        /// <summary>What the tower's Lua screen does for a floor: it names the floor for the result, opens the lineup
        /// screen and asks for the fight.</summary>
        static string Tower(int floor)
        {
            return "lua MELVERIX.QEventCenter.Instance:SendEvent(6631, " + floor + ") MELVERIX.QUIManager.Instance:CreateUI('UI_EternalTowerPrepare')"
                + " MELVERIX.QYGlobalData.Instance:RequestChallengeEternalTower(" + floor + ")";
        }

        [Fact]
        public void ActivityIsFoughtThenSweptWithinTheDaysTries()
        {
            using (var play = new Play())
            {
                // The activity runs from 00:00 to 23:59 (its row): the stand-in's clock is at noon.
                play.Server.State.Shift = DateTime.Today.AddHours(12) - DateTime.Now;
                play.ToMap();
                var role = Role(play);
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002");
                play.WaitFor(More + "Btn_210036");
                play.Do("click " + More + "Btn_210036");
                play.WaitFor(Win + "Btn_Start");
                Assert.Equal("2/2", play.Label(Win + "Desc/ValueChanceLeft"));

                // Nothing beaten yet: the sweep is the code's tip, nothing spent.
                play.Do("click " + Win + "Btn_Sweep");
                play.Until(() => play.Label(Tip) == "通過1波後才能掃蕩");
                Assert.Equal(0, role.Tries(1));

                // The fight: its three waves beaten pay 3 * 20 exp and 3 * 50 gold, one try spent.
                play.Do("click " + Win + "Btn_Start");
                FightToEnd(play);
                CloseResult(play);
                Assert.Equal(3, role.BestWaves(1, 1));
                Assert.Equal(1, role.Tries(1));
                Assert.Equal(5150, role.Gold);
                play.WaitFor(Win + "Btn_Sweep");
                play.Until(() => play.Label(Win + "Desc/ValueChanceLeft") == "1/2" && play.Label(Win + "Btn_Sweep/Label") == "掃蕩(3波)");

                // The sweep pays the three waves again and spends the last try.
                play.Do("click " + Win + "Btn_Sweep");
                play.WaitFor("UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.Until(() => role.Tries(1) == 2);
                Assert.Equal(5300, role.Gold);
                play.WaitFor(Result + "Common/BtnOK");
                play.Until(() => { play.Command("click " + Result + "Common/BtnOK"); play.Command("wait 0.5"); return !play.Shown(Result + "Common/BtnOK"); });
                play.Until(() => play.Label(Win + "Desc/ValueChanceLeft") == "0/2");

                // A third try today is the code's tip; nothing reaches the fight.
                play.Do("click " + Win + "Btn_Start");
                play.Until(() => play.Label("UI/UI_CommonTipsAuto/Root/Panel/Content") == "今日挑戰次數已用完");
                Assert.Null(role.Fight);
            }
        }

        [Fact]
        public void TeamLaunchGoesToTheMembersAndTheirAgreementStartsTheFightPayingEach()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            {
                play.Server.State.Shift = DateTime.Today.AddHours(12) - DateTime.Now;
                play.ToMap();
                var state = play.Server.State;
                var role = Role(play);
                var mate = state.RoleById(bob.RoleId);
                const string Lua = "lua return MELVERIX.QTeamData.Instance:";

                // Without a team, a launch is refused and nobody is asked.
                bob.Send(MsgIdEnum.MSG_LAUNCH_CHALLENGE_ACTIVITY, new LaunchChallengeActivityRequest { activity_id = 1, difficulty = 1, challeng_type = 1 });
                Assert.Equal("true", play.Command(Lua + "InviteJoinTeam(" + bob.RoleId + ")").Trim());
                bob.Read<SendTeamInvitationPush>(MsgIdEnum.PUSH_SEND_TEAM_INVITATION);
                Assert.Empty(state.Launches);
                bob.Send(MsgIdEnum.MSG_REPLY_TO_TEAM_INVITATION, new ReplyToTeamInvitationRequest { agreed = true, sender_id = role.Id });
                play.Until(() => play.Command(Lua + "IsTeamLeader()").Trim() == "true");

                // The team's screen lists Bob with his tries; starting asks him first.
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002");
                play.WaitFor(More + "Btn_210036");
                play.Do("click " + More + "Btn_210036");
                play.WaitFor(Win + "Tab_Mode_2/Teammate1/Name");
                Assert.Equal("Hero2", play.Label(Win + "Tab_Mode_2/Teammate1/Name"));
                play.Do("click " + Win + "Btn_Start");
                var launch = bob.Read<LaunchChallengeActivityPush>(MsgIdEnum.PUSH_LAUNCH_CHALLENGE_ACTIVITY);
                Assert.Equal(1, launch.activity_id);
                play.Until(() => play.Label(Win + "Btn_Start/Label") == "等待隊員");
                Assert.Null(role.Fight);

                // Bob agrees: the leader's fight starts, and its end pays each of them and counts a try for each.
                bob.Send(MsgIdEnum.MSG_RESPONSE_CHALLENGE_ACTIVITY, new ResponseChallengeActivityRequest { response = ResponseChallengeActivityType.AGREE });
                FightToEnd(play, false);
                play.Until(() => mate.Tries(1) == 1);
                Assert.Equal(1, role.Tries(1));
                Assert.Equal(1, mate.Tries(1));
                Assert.Equal(5150, mate.Gold);
                Assert.Equal(3, mate.BestWaves(1, 1));
            }
        }

        [Fact]
        public void TowerFloorWonPaysItsStarsOnceAndOnlyTheNextFloorOpens()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = Role(play);

                // Floor 1 won with the role's HP kept: its three stars, each star's reward paid.
                play.Do(Tower(10001));
                FightToEnd(play);
                Assert.Equal(7, role.TowerStars[10001]);
                Assert.Equal(5100, role.Gold);
                Assert.Equal(510, role.BlueDiamond);
                Assert.Equal(305, role.RedDiamond);
                play.WaitFor(Result + "EternalTower/ItemPrefab(Clone)/CurrGet");
                CloseResult(play);

                // Floor 3 is beyond the next one: refused; floor 2 is the next, its fight (two monsters) starts.
                play.Do(Tower(10003));
                play.Do("wait 1");
                Assert.Null(role.Fight);
                play.Do(Tower(10002));
                play.Until(() => role.Fight != null);
                Assert.Equal(2, role.Fight.Guest.Count);
            }
        }
    }
}
