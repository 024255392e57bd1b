using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    /// <summary>The hunt from the map, as the README runs it: a team of two made by the quick match, its leader takes
    /// the hunt on, fights the target and ends a round, against the server stand-in (Bob speaks the protocol).</summary>
    public class HuntTests
    {
        const string Fight = "UI/UI_Battle/Root/Panel";
        const string Reward = "UI/UI_HuntRoundReward/Root/Panel/bg";

        [Fact]
        public void HuntWonCountsForTheTeamAndTheTenthPaysTheRoundRewardOnce()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            {
                var state = play.Server.State;
                using (var made = new Play.Client(play.Server, "alice", "Hero1"))
                {
                    state.RoleById(made.RoleId).Level = 10;
                    state.RoleById(made.RoleId).HuntCount = 9;
                }
                var me = state.Accounts["alice"].Roles[0];
                play.StartAgain();
                play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/LabelRoleName", 60);
                play.Command("wait 3.5");

                // The quick match for the hunt makes the team, the leader takes the hunt on at the hunter.
                play.Do("lua MELVERIX.QUIManager.Instance:CreateUI(\"UI_QuickMatchTeam\")");
                play.Do("click UI/UI_QuickMatchTeam/Root/Panel/Tab_1");
                play.WaitFor("UI/UI_QuickMatchTeam/Root/Panel/Content1/List/Grid/Item_0/Join/Checkbox_0");
                play.Do("click UI/UI_QuickMatchTeam/Root/Panel/BtnMatchTeam");
                play.Until(() => state.Matching.Count == 1);
                state.RoleById(bob.RoleId).Level = 10;
                bob.Send(MsgIdEnum.MSG_START_MATCH_TEAM, new StartMatchTeamRequest { match_condition = new TeamMatchConditionDto { type = TeamMatchConditionType.TEAM_MATCH_HUNT } });
                play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_TL/Normal/Team/Item_" + bob.RoleId + "/Name");
                const string Hunter = "UI/UI_Dialog/Root/Panel/M_Anchor_BL/BtnChallengeGuardian";
                play.Do("touch 458 522");
                play.WaitFor(Hunter, 10);
                play.Do("click " + Hunter);
                play.WaitFor("UI/UI_HuntInfo/Root/Panel/BtnAccept");
                Assert.Equal(1, bob.Read<AddNpcPush>(MsgIdEnum.PUSH_ADD_NPC).hunt_lib_id);
                Assert.Equal("灰狼", play.Label("UI/UI_HuntInfo/Root/Panel/Name"));
                play.Do("click UI/UI_HuntInfo/Root/Panel/BtnExit");

                // The target (right of the hunter): going on to fight it, and winning.
                play.Do("touch 764 370");
                play.WaitFor("UI/UI_DialogSelection/Root/Panel/Btn_0", 10);
                Assert.Equal("出發狩獵", play.Label("UI/UI_DialogSelection/Root/Panel/Btn_0/Label"));
                int gold = me.Gold, blue = me.BlueDiamond;
                play.Do("click UI/UI_DialogSelection/Root/Panel/Btn_0");
                play.WaitFor(Fight + "/Anchor_BR/SkillGrid/Skill_1011", 20);
                var fight = me.Fight;
                play.Until(() =>
                {
                    if (fight.Over) return true;
                    play.Command("click " + Fight + "/Anchor_BR/SkillGrid/Skill_1011");
                    play.Command("wait 1");
                    return false;
                }, 60);
                Assert.True(fight.Won);
                Assert.Equal(1, bob.Read<RemoveNpcPush>(MsgIdEnum.PUSH_REMOVE_NPC).hunt_lib_id);

                // The tenth hunt ends the first round: back on the map, its reward, once, in the bag and on the round's screen.
                play.WaitFor(Reward + "/Btn", 30);
                Assert.Equal("本輪狩獵完成", play.Label(Reward + "/Label"));
                Assert.Equal(("500", "10"), (play.Label(Reward + "/3/Count"), play.Label(Reward + "/4/Count")));
                Assert.Equal((10, 1), (me.HuntCount, state.RoleById(bob.RoleId).HuntCount));
                Assert.Equal((gold + 500, blue + 10), (me.Gold, me.BlueDiamond));
                Assert.Equal(0, state.TeamOf(me.Id).HuntLibId);
                play.Do("click " + Reward + "/Btn");
                Assert.False(play.Shown(Reward + "/Btn"));
            }
        }
    }
}
