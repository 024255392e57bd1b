using Xunit;

namespace Game.Tests
{
    /// <summary>The start-up path as the program runs it: boot, login screen, account, role screen, create a role,
    /// the map's HUD, against the server stand-in in this process.</summary>
    public class StartTests
    {
        [Fact]
        public void NewAccountCreatesRoleAndReachesTheMapHud()
        {
            using (var play = new Play())
            {
                // An empty account name gets the code's own tip and no login.
                play.Do("click UI/UI_Login/Root/Panel/BtnLogin");
                play.WaitFor("UI/UI_LoginAccount/Root/Panel/BtnLogin");
                play.Do("click UI/UI_LoginAccount/Root/Panel/BtnLogin");
                play.WaitFor("UI/UI_CommonTipsAutoFly");
                Assert.Contains("UI_LoginAccount", play.Dump());
                Assert.Empty(play.Server.State.Accounts);

                play.ToMap("alice", "Hero1");
                string info = "UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/";
                Assert.Equal("Hero1", play.Label(info + "LabelRoleName"));
                Assert.Equal(1, play.Server.State.Accounts["alice"].Roles[0].Level);
                Assert.Equal("Lv.1", play.Label(info + "LabelLevel"));
            }
        }
    }
}
