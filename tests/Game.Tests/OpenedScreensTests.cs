/*
 * Opens screens that other screens lead to and checks each one's content and its effect on the
 * server or on a second client. The barrage test runs Play alongside a Play.Client for bob on the
 * same server, so the real-time fight has two roles and a line sent by either can be seen on both
 * sides. The depot and skill-node tests check alice's role record on play.Server.State after the
 * clicks, and the pet test reads only the screens.
 */
using System.Linq;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    /// <summary>Screens that running screens open, as the README runs them: the battle's barrage, the depot's cell,
    /// pet protection and the skill node tips.</summary>
    public class OpenedScreensTests
    {
        const string Hud = "UI/UI_Map/Root/Panel/M_Anchor_BR/Root/";
        const string More = "UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_0/BtnGrid_0/";
        /// <summary>
        /// The auto tip used by these screens, not the map's fly-out tip.
        /// </summary>
        const string Tip = "UI/UI_CommonTipsAuto/Root/Panel/Content";

        /// <summary>A line sent in a real-time fight flies over the fight of both roles in it.</summary>
        [Fact]
        public void BarrageLineGoesToBothRolesOfARealTimeFight()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            {
                play.ToMap();
                const string Barrage = "UI/UI_Barrage/Root/Panel/";
                const string Lines = "UI/UI_Battle/Root/Panel/BarragePos/Template(Clone)";
                // Opens the real-time PvP screen by running a Lua call through the game-mode
                // manager.
                play.Do("lua MELVERIX.QGameModeManager.Instance:OpenUI(210038)");
                play.WaitFor("UI/UI_RealPVP/Root/Panel/Right/BtnStartMatch");
                bob.Send(MsgIdEnum.MSG_START_REAL_PVP_MATCH, new StartRealPvpMatchRequest());
                // Bob's match request and its push come before alice's click; the battle's barrage
                // button then shows the two are in one fight.
                bob.Read<RealPvpMatchPush>(MsgIdEnum.PUSH_REAL_PVP_MATCH);
                play.Do("click UI/UI_RealPVP/Root/Panel/Right/BtnStartMatch");
                play.WaitFor("UI/UI_Battle/Root/Panel/Anchor_TL/BgTL/Grid/BtnBarrage");

                // No line: the code's tip.
                play.Do("click UI/UI_Battle/Root/Panel/Anchor_TL/BgTL/Grid/BtnBarrage");
                play.WaitFor(Barrage + "BtnSend");
                play.Do("click " + Barrage + "BtnSend");
                // Sending with an empty input only shows this tip; bob is not read here.
                Assert.Equal("請輸入彈幕內容", play.Label(Tip));

                // The type command puts Hello into the input field before the colour and send
                // clicks.
                play.Do("type " + Barrage + "Input Hello");
                play.Do("click " + Barrage + "BtnSelectColor");
                play.Do("click " + Barrage + "ColorSelect/Grid/Color_2");
                play.Do("click " + Barrage + "BtnSend");
                BarrageDto got = bob.Read<SendBarragePush>(MsgIdEnum.PUSH_SEND_BARRAGE).barrage;
                Assert.Equal("Hello", got.text);
                // Colour 2, picked in the colour list, reaches bob as color_id 2.
                Assert.Equal(2, got.color_id);
                play.Until(() => play.Label(Lines) == "Hello");

                bob.Send(MsgIdEnum.MSG_SEND_BARRAGE, new SendBarrageRequest { barrage = new BarrageDto { text = "Hi" } });
                Assert.Equal("Hi", bob.Read<SendBarragePush>(MsgIdEnum.PUSH_SEND_BARRAGE).barrage.text);
                // Searched in the dump rather than read with Label, since any of the cloned line
                // templates may hold the new line.
                play.Until(() => play.Dump().Contains(Lines + " = \"Hi\""));
            }
        }

        /// <summary>The depot's locked cell opens for its row's gold, the next for more, until the gold runs short.</summary>
        [Fact]
        public void DepotCellsOpenForTheirGoldUntilItRunsShort()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                const string Depot = "UI/UI_PetDeposit/Root/Panel/Left/";
                const string Tips = "UI/UI_PetDepositTips/Root/Panel/";
                play.Do("click " + Hud + "Btn_211002");
                play.WaitFor(More + "Btn_210058");
                play.Do("click " + More + "Btn_210058");
                // Cells 5, 6 and 7 cost 1000, 2000 and 4000: after 1000 and 2000 are paid the gold
                // left is 2000, short of 4000, so the third purchase is refused.
                foreach (int cell in new[] { 5, 6, 7 })
                {
                    play.WaitFor(Depot + "List/Grid/" + cell + "/NewGird/Lock");
                    play.Do("click " + Depot + "List/Grid/" + cell + "/NewGird/Lock");
                    play.WaitFor(Tips + "Btns/Btn1");
                    Assert.Equal(new[] { "1000", "2000", "4000" }[cell - 5], play.Label(Tips + "Cost/Num"));
                    play.Do("click " + Tips + "Btns/Btn1");
                }
                // Count 0/7 means two cells were bought.
                play.Until(() => play.Label(Depot + "Count/Label") == "倉庫:0/7");
                // 4000 for the third with 2000 left: the code's popup, and nothing bought.
                Assert.Equal("金幣不足，是否前往購買金幣？", play.Label("UI/UI_CommonPopup/Root/Panel/Content"));
                // The room is still 7 on the server, so the refused third cell bought nothing.
                Assert.Equal(7, role.DepositRoom);
                Assert.Equal(2000, role.Gold);
            }
        }

        /// <summary>The strongest pet out of the formation guards; placed into it, another one does.</summary>
        [Fact]
        public void PetProtectionListsTheStrongestPetOutOfTheFormation()
        {
            using (var play = new Play())
            {
                play.ToMap();
                const string F = "UI/UI_Formation/Root/Panel/";
                const string Guard = "UI/UI_PetProtect/Root/Panel/Left/ProtectPet/";
                const string Name = "UI/UI_PetTips/Root/Panel/UI_PetInfoTips/Center/Name";
                play.Do("click " + Hud + "Btn_211002");
                play.WaitFor(More + "Btn_210009");
                play.Do("click " + More + "Btn_210009");
                play.WaitFor(F + "Right/List/Grid/0/Icon");
                // One name per round: before and after a pet is placed into the formation.
                string[] guards = new string[2];
                for (int i = 0; i < 2; i++)
                {
                    play.Do("click " + F + "FormationInfo/BtnPetProtect");
                    play.WaitFor(Guard + "Pet_0/PetPrefab(Clone)/0");
                    // The second guard slot reads as locked until level 3.
                    Assert.Equal("3級開啟", play.Label(Guard + "Pet_1/PetPrefab(Clone)/Condition/Label"));
                    play.Do("click " + Guard + "Pet_0/PetPrefab(Clone)/0");
                    // The pet tips name is polled until it has text.
                    play.Until(() => play.Label(Name) != null);
                    guards[i] = play.Label(Name);
                    play.Do("click UI/UI_PetTips/Root/Panel/UI_PetInfoTips/BtnClose");
                    play.Do("click UI/UI_PetProtect/Root/MaskBg");
                    // Only in the first round is the first listed pet dragged into the formation,
                    // landing on pet3Pos.
                    if (i == 0) play.Do("drag " + F + "Right/List/Grid/0/Icon 490 460");
                    play.WaitFor(F + "FormationInfo/Zone/pet3Pos/pet_5(Clone)");
                }
                Assert.Equal("星龍", guards[0]);
                // The guard shown after the drag is a different pet from the first round's.
                Assert.NotEqual("星龍", guards[1]);
            }
        }

        /// <summary>The upgrade's help lists the skills the next node unlocks, before and after a node opens.</summary>
        [Fact]
        public void SkillNodeTipsListWhatTheNextNodeUnlocks()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                const string Upgrade = "UI/UI_SkillUpgrade/Root/Panel/";
                const string Tips = "UI/UI_SkillNodeTips/Root/Panel/";
                play.Do("click " + Hud + "Btn_210011");
                play.WaitFor("UI/UI_SkillEquip/Root/Panel/BtnSkillUpgrade");
                play.Do("click UI/UI_SkillEquip/Root/Panel/BtnSkillUpgrade");
                // The help opens before any node is opened, listing what the first node unlocks.
                play.Do("click " + Upgrade + "BtnHelp_1");
                play.WaitFor(Tips + "10013/name");
                Assert.Equal("Lv.2", play.Label(Tips + "200012/Level"));
                play.Do("click UI/UI_SkillNodeTips/Root/MaskBg");
                play.Do("click " + Upgrade + "Content/BtnOpen");
                // Opening the node hides the help button until the upgrade screen is opened again.
                play.Until(() => !play.Shown(Upgrade + "BtnHelp_1"));
                // The server records node 1 as learned.
                Assert.Equal(1, role.Skills.learned_skill_node_id);
                play.Do("click UI/UI_SkillEquip/Root/Panel/BtnSkillUpgrade");
                play.Do("click " + Upgrade + "BtnHelp_1");
                play.WaitFor(Tips + "10042/name");
                Assert.Equal("Lv.1", play.Label(Tips + "10041/Level"));
                // The new help lists the next node's skills and no longer lists 10013.
                Assert.False(play.Shown(Tips + "10013"));
            }
        }
    }
}
