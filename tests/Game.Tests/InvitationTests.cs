using System.Linq;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    /// <summary>The team member's invitation to its leader's activity (two programs against one server), the pet list
    /// that the promotion picks its cost pet from, and a chapter's final star box: from the start as the README runs
    /// them; the rows the server stand-in reads for pets handed in, through the protocol.</summary>
    public class InvitationTests
    {
        const string Hud = "UI/UI_Map/Root/Panel/M_Anchor_BR/Root/";
        const string More = "UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_3/BtnGrid_3/";
        const string Win = "UI/UI_Activity/Root/Panel/Win_Common/";
        const string Invitation = "UI/UI_TeamActivityInvitation/Root/Panel/";
        const string Guardians = "UI/UI_GuardianList/Root/Panel/";
        const string Match = "UI/UI_QuickMatchTeam/Root/Panel/";
        const string Skill = "UI/UI_Battle/Root/Panel/Anchor_BR/SkillGrid/Skill_1011";
        const string Promotion = "UI/UI_PetPromotion/Root/Panel/";
        const string Level = "Scene_SelectLevel/UI_SelectLevel/Root/Panel/";
        const string Box = "UI/UI_SelectLevelFinalTips/Root/Panel/";
        const string Fly = "UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info";

        static StandInServer.State.Role Role(Play play, string account = "alice") { return play.Server.State.Accounts[account].Roles[0]; }

        /// <summary>Presses the first skill until the role's fight is over.</summary>
        static void FightToEnd(Play play, StandInServer.State.Role role)
        {
            play.Until(() => role.Fight != null, 30, "no fight");
            play.WaitFor(Skill);
            play.Until(() =>
            {
                if (role.Fight == null || role.Fight.Over) return true;
                play.Command("click " + Skill);
                play.Command("wait 0.5");
                return false;
            }, 90);
        }

        [Fact]
        public void MembersProgramRefusesTheLeadersLaunchThenAcceptsTheNextAndIsPaid()
        {
            using (var play = new Play())
            {
                // The activity runs from 00:00 to 23:59 (its row): the stand-in's clock is at noon.
                play.Server.State.Shift = System.DateTime.Today.AddHours(12) - System.DateTime.Now;
                var state = play.Server.State;
                using (var bob = new Play(play.Server))
                {
                    // The quick match's guardian tab makes the team, the first to wait leading; a guardian's row is
                    // chosen only with a key, bought from the guardian list.
                    foreach (var (p, account, name) in new[] { (play, "alice", "Hero1"), (bob, "bob", "Hero2") })
                    {
                        p.ToMap(account, name);
                        p.Command("wait 3.5");
                        p.Do("click " + Hud + "Btn_211002");
                        p.WaitFor("UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_0/BtnGrid_0/Btn_210013");
                        p.Do("click UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_0/BtnGrid_0/Btn_210013");
                        p.WaitFor(Guardians + "Right/BtnGetKey");
                        p.Do("click " + Guardians + "Right/BtnGetKey");
                        p.WaitFor("UI/UI_GuardianKey/Root/Panel/item_1/BtnGo");
                        p.Do("click UI/UI_GuardianKey/Root/Panel/item_1/BtnGo");
                        p.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                        p.Until(() => p.Label(Guardians + "Right/NormalCommonKey/Count") == "1");
                        p.Do("click " + Guardians + "BtnClose");
                        p.Do("lua MELVERIX.QUIManager.Instance:CreateUI(\"UI_QuickMatchTeam\")");
                        p.WaitFor(Match + "Content0/List/Grid/Item_0/Join/Checkbox_0");
                        p.Do("click " + Match + "Content0/List/Grid/Item_0/Join/Checkbox_0");
                        p.Do("click " + Match + "BtnMatchTeam");
                        play.Until(() => state.Matching.Count == 1 || state.Teams.Count == 1);
                    }
                    StandInServer.State.Role leader = Role(play), member = Role(play, "bob");
                    play.Until(() => state.TeamOf(member.Id) != null && state.TeamOf(member.Id).Leader == leader.Id);
                    // Both programs have the match's answer, which closes every screen but the map, before they open one.
                    foreach (var p in new[] { play, bob })
                        p.Until(() => p.Command("lua return MELVERIX.QTeamData.Instance:IsInTeam()") == "true\n");

                    // The member opening the activity himself: the team mode forbids it (the code's tip).
                    bob.Do("click " + Hud + "Btn_211002");
                    bob.WaitFor(More + "Btn_210036");
                    bob.Do("click " + More + "Btn_210036");
                    bob.Until(() => bob.Label(Fly) == "組隊中無法使用此功能");
                    Assert.False(bob.Shown("UI/UI_Activity"));

                    // The leader starts difficulty 1: the member's invitation names it, and his refusal ends the launch.
                    play.Do("click " + Hud + "Btn_211002");
                    play.WaitFor(More + "Btn_210036");
                    play.Do("click " + More + "Btn_210036");
                    play.WaitFor(Win + "Btn_Start");
                    play.Do("click " + Win + "Btn_Dif_1");
                    play.Do("click " + Win + "Btn_Start");
                    bob.WaitFor(Invitation + "BtnRefuse");
                    Assert.Equal("隊長邀請你挑戰史萊姆大作戰（難度1）", bob.Label(Invitation + "Content"));
                    bob.Do("click " + Invitation + "BtnRefuse");
                    play.Until(() => play.Label(Win + "Tab_Mode_2/Teammate1/State") == "拒絕");
                    Assert.Empty(state.Launches);
                    Assert.Null(leader.Fight);

                    // The next launch accepted: the leader's fight starts, and its end pays the member as well.
                    play.Do("click " + Win + "Btn_Start");
                    bob.WaitFor(Invitation + "BtnAccept");
                    bob.Do("click " + Invitation + "BtnAccept");
                    FightToEnd(play, leader);
                    bob.Until(() => bob.Label("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/Coin/Label") == "5150");
                    Assert.Equal(1, member.Tries(1));
                    Assert.False(bob.Shown(Invitation + "Content"));
                }
            }
        }

        [Fact]
        public void PetListGivesThePromotionThePetItsLevelAsksFor()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = Role(play);
                play.Do("click " + Hud + "Btn_210010");
                play.WaitFor("UI/UI_PetInfo/Root/Panel/Right/List/Grid/5");
                play.Do("click UI/UI_PetInfo/Root/Panel/Left/PetInfoTips/UI_PetInfoTips/Left/Btns/BtnEvolution");
                play.WaitFor(Promotion + "BtnPromotion");
                play.Do("click " + Promotion + "BtnPromotion");
                play.WaitFor("UI/UI_PetResult/Root/Panel/BtnContinue");
                play.Do("click UI/UI_PetResult/Root/Panel/BtnContinue");
                var pet = role.Pets.Single(p => p.qualification_level == 2);

                // Level 2 asks for a pet of 10101..10201 besides a fragment: without one, the code's tip and nothing sent.
                play.WaitFor(Promotion + "Left/Top/Condition/Pet/Count");
                Assert.Equal("0/1", play.Label(Promotion + "Left/Top/Condition/Pet/Count"));
                play.Do("click " + Promotion + "BtnPromotion");
                Assert.Equal("材料不足，無法成長", play.Label("UI/UI_CommonTipsAuto/Root/Panel/Content"));

                // The list holds the pets of that range but the one promoted; the first chosen (after the code's question).
                play.Do("click " + Promotion + "Left/Top/Condition/Pet");
                play.WaitFor("UI/UI_PetList/Root/Panel/Right/List/Grid/0/BtnPutIn_0");
                int listed = role.Pets.Count(p => p != pet && p.cfg_id >= 10101 && p.cfg_id <= 10201);
                Assert.Equal(listed + "/6", play.Label("UI/UI_PetList/Root/Panel/Count/Label"));
                play.Do("click UI/UI_PetList/Root/Panel/Right/List/Grid/0/BtnPutIn_0");
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.Until(() => play.Label(Promotion + "Left/Top/Condition/Pet/Count") == "1/1");
                Assert.False(play.Shown("UI/UI_PetList"));
                play.Do("click " + Promotion + "BtnPromotion");
                play.Until(() => pet.qualification_level == 3);
                Assert.Equal(5, role.Pets.Count);
                Assert.Equal(listed - 1, role.Pets.Count(p => p != pet && p.cfg_id >= 10101 && p.cfg_id <= 10201));
                Assert.Null(role.Material(StandInServer.Handlers.Fragment));
            }
        }

        [Fact]
        public void FinalStarBoxShowsItsPetUntilNineStarsThenPaysItsRowsOnce()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = Role(play);
                // The top pet (10501) into the formation, so that every level is won with its HP kept.
                play.Do("click " + Hud + "Btn_211002");
                play.WaitFor("UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_0/BtnGrid_0/Btn_210009");
                play.Do("click UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_0/BtnGrid_0/Btn_210009");
                play.WaitFor("UI/UI_Formation/Root/Panel/Right/List/Grid/0/Icon");
                play.Do("drag UI/UI_Formation/Root/Panel/Right/List/Grid/0/Icon 490 460");
                play.Until(() => role.Pets.Any(p => p.cfg_id == 10501 && p.formation_slot >= 0));
                play.Do("click UI/UI_Formation/Root/Panel/BtnClose");

                // Chapter 1's last box (reward type 2) before its stars: the stars missing and its pet, no claim.
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Normal/Btns/Btn_210012");
                play.WaitFor(Level + "Info/Detail/Btn2");
                play.Do("click " + Level + "Anchor_Bottom/Star/rate/StarPanel/3");
                play.WaitFor(Box + "Title1/TitleLabel");
                Assert.Equal("再獲得9顆星可領取", play.Label(Box + "Title1/TitleLabel"));
                Assert.Equal("風鷹", play.Label(Box + "icon/Name"));
                Assert.Equal("俯衝", play.Label(Box + "icon/skill2/9002/Label"));
                Assert.False(play.Shown(Box + "BtnReceive"));
                play.Do("click " + Box + "BtnEnter");

                for (int index = 0; index < 3; index++)
                {
                    play.WaitFor(Level + "Info/List/ScrollViewNormal/UIGrid/" + index);
                    play.Do("click " + Level + "Info/List/ScrollViewNormal/UIGrid/" + index);
                    play.Do("click " + Level + "Info/Detail/Btn2");
                    // Level 3 opens with its combat dialog's two lines.
                    if (index == 2)
                        for (int line = 0; line < 2; line++)
                        {
                            play.WaitFor("UI/UI_CombatDialog/Root/Panel/MaskBg");
                            play.Do("click UI/UI_CombatDialog/Root/Panel/MaskBg");
                            play.Command("wait 1");
                        }
                    FightToEnd(play, role);
                    play.WaitFor("UI/UI_Result/Root/Panel/Common/BtnOK");
                    play.Until(() => { play.Command("click UI/UI_Result/Root/Panel/Common/BtnOK"); play.Command("wait 0.5"); return !play.Shown("UI/UI_Result/Root/Panel/Common/BtnOK"); });
                }
                play.Until(() => play.Label(Level + "Anchor_Bottom/Star/stars/starNum") == "9/9", 30, "not nine stars");

                // Now claimed: the Droppack3 row's fragments and diamonds, once.
                play.Do("click " + Level + "Anchor_Bottom/Star/rate/StarPanel/3");
                play.WaitFor(Box + "BtnReceive");
                int blue = role.BlueDiamond;
                play.Do("click " + Box + "BtnReceive");
                play.Until(() => role.Claimed.Contains(109));
                Assert.Equal(10, role.Material(214103).count);
                Assert.Equal(blue + 50, role.BlueDiamond);
                play.Do("click " + Level + "Anchor_Bottom/Star/rate/StarPanel/3");
                play.WaitFor(Box + "Title3/TitleLabel");
                Assert.Equal("已領取", play.Label(Box + "Title3/TitleLabel"));
                Assert.False(play.Shown(Box + "BtnReceive"));
            }
        }
    }
}
