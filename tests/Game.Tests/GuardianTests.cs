using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    /// <summary>The guardians' challenge and keys, from the start as the README runs them, against the server stand-in:
    /// the walk to a guardian, its difficulty, its fight for a key and what the win gives; keys bought within the day's
    /// limit; a team's leader fighting for a ready member (the member speaks the protocol).</summary>
    public class GuardianTests
    {
        const string List = "UI/UI_GuardianList/Root/Panel/";
        const string Guardian = "UI/UI_Guardian/Root/Panel/";
        const string Keys = "UI/UI_GuardianKey/Root/Panel/";
        const string Popup = "UI/UI_CommonPopup/Root/Panel/";
        const string Skills = "UI/UI_Battle/Root/Panel/Anchor_BR/SkillGrid/";

        static void OpenList(Play play)
        {
            play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002");
            play.Do("click UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_0/BtnGrid_0/Btn_210013");
            play.WaitFor(List + "Bottom/List/Grid/Item_0/Desc");
        }

        /// <summary>From the list to the forest guardian's challenge screen: the walk to its NPC, the dialog's function,
        /// the normal difficulty.</summary>
        static void ToChallenge(Play play)
        {
            OpenList(play);
            play.Do("click " + List + "Bottom/List/Grid/Item_0");
            play.Do("click " + List + "Left/BtnBattle");
            play.WaitFor("UI/UI_Dialog/Root/Panel/M_Anchor_BL/BtnChallengeGuardian", 15);
            Assert.Equal("樹妖", play.Label("UI/UI_Dialog/Root/Panel/M_Anchor_BL/Name"));
            play.Do("click UI/UI_Dialog/Root/Panel/M_Anchor_BL/BtnChallengeGuardian");
            play.WaitFor("UI/UI_GuardianSelect/Root/Panel/Item1/Icon");
            play.Do("click UI/UI_GuardianSelect/Root/Panel/Item1/Icon");
            play.WaitFor(Guardian + "Right/Progress/Percent");
        }

        static void BuyKey(Play play)
        {
            play.WaitFor(Keys + "item_1/BtnGo");
            play.Do("click " + Keys + "item_1/BtnGo");
            play.Do("click " + Popup + "Btns/Btn_2");
        }

        /// <summary>Back to the guardian from a step away (the walk of a role already there stops at once).</summary>
        static void Back(Play play)
        {
            play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002", 30);
            play.Do("touch 640 100");
            play.Do("wait 3");
            ToChallenge(play);
            play.WaitFor(Guardian + "BottomTeam/Member_0/State");
        }

        static void Win(Play play, StandInServer.State.Role me)
        {
            play.WaitFor(Skills + "Skill_1011", 20);
            var fight = me.Fight;
            play.Until(() =>
            {
                if (fight.Over) return true;
                play.Command("click " + Skills + "Skill_1011");
                play.Command("wait 1");
                return false;
            }, 60);
            Assert.True(fight.Won);
        }

        [Fact]
        public void TheGuardiansFightTakesAKeyAndAWinPaysItsDropAndRaisesItsCompletion()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var me = play.Server.State.Accounts["alice"].Roles[0];
                ToChallenge(play);
                Assert.Equal("樹妖 (森林守護)", play.Label(Guardian + "Left/Name"));
                Assert.Equal("0%", play.Label(Guardian + "Right/Progress/Percent"));

                // No key: the code's tip and the key screen, nothing sent; a key bought there makes the fight.
                play.Do("click " + Guardian + "BottomSingle/BtnBattle");
                Assert.Equal("魔核不足", play.Label("UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info"));
                Assert.Null(me.Fight);
                BuyKey(play);
                play.Until(() => play.Label(Guardian + "Right/NormalCommonKey/Count") == "1");
                int herbs = me.Material(209001).count;
                play.Do("click " + Guardian + "BottomSingle/BtnBattle");
                Win(play, me);

                // The win: the guardian's drop (a herb), three stars of completion; the key is spent.
                play.WaitFor("UI/UI_Result/Root/Panel/Common/BtnOK", 20);
                play.WaitFor("UI/UI_Result/Root/Panel/Win/Rewards/Icon_0");
                Assert.Equal((herbs + 1, 30), (me.Material(209001).count, me.GuardianProgress[101]));
                Assert.Null(me.Material(201999));
                play.Until(() => { play.Command("click UI/UI_Result/Root/Panel/Common/BtnOK"); play.Command("wait 0.5"); return !play.Shown("UI/UI_Result/Root/Panel/Common/BtnOK"); });
                play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002", 30);
                OpenList(play);
                Assert.Equal("30%", play.Label(List + "Bottom/List/Grid/Item_0/Desc"));
                Assert.Equal("0", play.Label(List + "Right/NormalCommonKey/Count"));
            }
        }

        [Fact]
        public void ATeamsLeaderFightsOnceEveryMemberIsReadyOrAssistsAndEachGainsAsHeTookPart()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            {
                play.ToMap();
                StandInServer.State.Role me = play.Server.State.Accounts["alice"].Roles[0], him = play.Server.State.RoleById(bob.RoleId);
                ToChallenge(play);
                for (int i = 1; i <= 2; i++)
                {
                    play.Do("click " + Guardian + "Right/BtnGetKey");
                    BuyKey(play);
                    play.Until(() => play.Label(Guardian + "Right/NormalCommonKey/Count") == i.ToString());
                }

                // A team for the guardian by the quick match (which closes the screens); back at the guardian, the
                // leader's window shows the member, who has no key, and the fight waits for him (the code's check,
                // nothing sent).
                play.Do("click " + Guardian + "Left/BtnQuickTeam");
                play.WaitFor("UI/UI_QuickMatchTeam/Root/Panel/Content0/List/Grid/Item_1/Join/Checkbox_1");
                play.Do("click UI/UI_QuickMatchTeam/Root/Panel/Content0/List/Grid/Item_1/Join/Checkbox_1");
                play.Do("click UI/UI_QuickMatchTeam/Root/Panel/BtnMatchTeam");
                play.Until(() => play.Server.State.Matching.Count == 1);
                bob.Send(MsgIdEnum.MSG_START_MATCH_TEAM, new StartMatchTeamRequest { match_condition = new TeamMatchConditionDto { type = TeamMatchConditionType.TEAM_MATCH_MAP_GUARDIAN, value = { 101 } } });
                play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_TL/Normal/Team/Item_" + bob.RoleId + "/Name");
                Back(play);
                Assert.Equal(("Hero2", "未準備"), (play.Label(Guardian + "BottomTeam/Member_0/Name"), play.Label(Guardian + "BottomTeam/Member_0/State")));
                play.Do("click " + Guardian + "BottomTeam/BtnBattle");
                Assert.Equal("Hero2還沒有準備", play.Label("UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info"));
                Assert.Null(me.Fight);

                // Without a key he cannot get ready, but he can assist: the win gives him the assist reward alone.
                bob.Send(MsgIdEnum.MSG_OPERATE_TEAM_GUARDIAN, new OperateTeamGuardianRequest { operation_type = TeamGuardianOperationType.GET_READY });
                Assert.Equal(TeamGuardianStateType.NOT_ENOUGH_KEYS, bob.Read<SyncOperateTeamGuardianPush>(MsgIdEnum.PUSH_SYNC_OPERATE_TEAM_GUARDIAN)
                    .team_guardian_states.Single(x => x.player_id == him.Id).state);
                bob.Send(MsgIdEnum.MSG_OPERATE_TEAM_GUARDIAN, new OperateTeamGuardianRequest { operation_type = TeamGuardianOperationType.ASSIST });
                play.Until(() => play.Label(Guardian + "BottomTeam/Member_0/State") == "已準備");
                play.Do("click " + Guardian + "BottomTeam/BtnBattle");
                Win(play, me);
                Assert.Equal((30, 0, 1), (me.GuardianProgress[101], him.GuardianProgress.GetValueOrDefault(101), him.AssistsToday()));
                Assert.Equal((7, 3), (him.Material(209001).count, him.Material(216001).count));

                // With a key bought he gets ready: the next win takes his key and gives him what it gives the leader.
                bob.Send(MsgIdEnum.MSG_QUICKLY_BUY, new QuicklyBuyRequest { buy_type = (int)QuicklyBuyType.QUICKLY_BUY_SPECIALKEY });
                bob.Read<QuicklyBuyResponse>(MsgIdEnum.MSG_QUICKLY_BUY);
                Back(play);
                bob.Send(MsgIdEnum.MSG_OPERATE_TEAM_GUARDIAN, new OperateTeamGuardianRequest { operation_type = TeamGuardianOperationType.GET_READY });
                play.Until(() => play.Label(Guardian + "BottomTeam/Member_0/State") == "已準備");
                play.Do("click " + Guardian + "BottomTeam/BtnBattle");
                Win(play, me);
                Assert.Equal((60, 30, 1), (me.GuardianProgress[101], him.GuardianProgress[101], him.AssistsToday()));
                Assert.Equal((0, 8), (him.Keys(101), him.Material(209001).count));
            }
        }

        [Fact]
        public void TheListOpensOnTheLastGuardianWhenEveryOneIsOpen()
        {
            using (var play = new Play())
            {
                // A role of level 20 has all three guardians open.
                using (var made = new Play.Client(play.Server, "alice", "Hero1"))
                {
                    play.Server.State.RoleById(made.RoleId).Level = 20;
                }
                play.StartAgain();
                play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/LabelRoleName", 60);
                play.Command("wait 3.5");
                OpenList(play);
                // The list picks one by itself, lit, and shows it on the left.
                const string Items = List + "Bottom/List/Grid/";
                play.Until(() => play.Shown(Items + "Item_1/HighLight") || play.Shown(Items + "Item_2/HighLight"));
                Assert.True(play.Shown(Items + "Item_2/HighLight"));
                Assert.False(play.Shown(Items + "Item_1/HighLight"));
                Assert.Equal(("熔岩巨人", "(火山守護)"), (play.Label(List + "Left/Name/Label"), play.Label(List + "Left/Name")));
            }
        }

        [Fact]
        public void KeysAreBoughtForRedDiamondsWithinTheDaysLimit()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var me = play.Server.State.Accounts["alice"].Roles[0];
                OpenList(play);
                for (int i = 0; i < 2; i++)
                {
                    play.Do("click " + List + "Right/BtnGetKey");
                    Assert.Equal("挑戰守護者每次消耗1個魔核", play.Label(Keys + "item_0/Desc"));
                    BuyKey(play);
                    play.Until(() => play.Label(List + "Right/NormalCommonKey/Count") == (i + 1).ToString());
                }
                Assert.Equal((260, 2), (me.RedDiamond, me.KeysBoughtToday()));
                // A third in the same session (the client's count is the role info's) is the stand-in's refusal.
                play.Do("click " + List + "Right/BtnGetKey");
                BuyKey(play);
                play.Until(() => play.Label(Popup + "Content") == "無法購買");
                play.Do("click " + Popup + "Btns/Btn_1");
                Assert.Equal((260, 2), (me.RedDiamond, me.Material(201999).count));

                // The day's count comes with the role's info: in again, a third is the code's offer of a VIP level.
                play.Do("lua MELVERIX.QGameManager.Instance:ReturnToSelectRole()");
                play.WaitFor("UI/UI_ChangeProfile/Root/Panel/Anchor_B/Image_Button_GameStart");
                play.Do("wait 3");
                play.Do("click UI/UI_ChangeProfile/Root/Panel/Anchor_B/Image_Button_GameStart");
                play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002", 60);
                OpenList(play);
                play.Do("click " + List + "Right/BtnGetKey");
                play.WaitFor(Keys + "item_1/BtnGo");
                play.Do("click " + Keys + "item_1/BtnGo");
                Assert.Equal("VIP1可購買更多魔核", play.Label(Popup + "Content"));
                play.Do("click " + Popup + "Btns/Btn_1");
                play.Do("wait 1");
                Assert.Equal((260, 2), (me.RedDiamond, me.Material(201999).count));
            }
        }
    }
}
