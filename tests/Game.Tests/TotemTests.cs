using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MELVERIX;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The totem, guardians, signets, wing and titles; the profile and stamina; the login queue; logging out and
    /// in again: from the start, as the README runs them, against the server stand-in.</summary>
    public class TotemTests
    {
        const string Hud = "UI/UI_Map/Root/Panel/M_Anchor_BR/Root/";
        const string More = "UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_0/BtnGrid_0/";
        const string Guardians = "UI/UI_GuardianList/Root/Panel/";
        const string Totem = "UI_Totem/Root/Panel/";
        const string Signet = "UI/UI_Signet/Root/Panel/";
        const string Info = "UI/UI_PlayerInfo/Root/Panel/Panel/";
        const string Popup = "UI/UI_CommonPopup/Root/Panel/Content";
        const string Tip = "UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info";
        const string Profile = "UI/UI_ChangeProfile/Root/Panel/";
        const string RoleName = "UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/LabelRoleName";

        static StandInServer.State.Role Role(Play play, int i = 0) { return play.Server.State.Accounts["alice"].Roles[i]; }

        static T Read<T>(Play play, Func<StandInServer.State.Role, T> what) { lock (play.Server.State) return what(Role(play)); }

        [Fact]
        public void GuardiansGiveEssenceTheTotemLightsNodesSignetsAreWornAndEatenAWingWornAndATitleGained()
        {
            using (var play = new Play())
            {
                play.ToMap();
                // The guardians open to the role, the locked one with its level; today's essence is claimed once.
                play.Do("click " + Hud + "Btn_211002");
                play.Do("click " + More + "Btn_210013");
                play.WaitFor(Guardians + "Bottom/List/Grid/Item_2");
                Assert.Equal("20級開放", play.Label(Guardians + "Bottom/List/Grid/Item_2/Desc2"));
                Assert.Equal("狼王", play.Label(Guardians + "Left/Name/Label"));
                int essence = Read(play, r => r.Essence);
                play.Do("click " + Guardians + "Right/Exp/BtnGetExp");
                play.Until(() => play.Label(Guardians + "Right/Exp/Value") == "0");
                Assert.Equal(essence + 60, Read(play, r => r.Essence));
                play.Do("click " + Guardians + "Right/Exp/BtnGetExp");
                play.Do("click " + Guardians + "BtnClose");

                // The totem lights the first loop's nodes while the essence lasts (each costs more), then the code offers
                // to buy essence and sends nothing.
                play.Do("click " + Hud + "Btn_210018");
                play.WaitFor(Totem + "Anchor_Bottom/InfoGroup/Label_Cost_V");
                Assert.Equal("力量之環", play.Label(Totem + "Anchor_Bottom/InfoGroup/Title"));
                int[] costs = { 100, 150, 200, 250 };
                int lit = 0;
                for (; Read(play, r => r.Essence) >= costs[lit]; lit++)
                {
                    Assert.Equal(costs[lit].ToString(), play.Label(Totem + "Anchor_Bottom/InfoGroup/Label_Cost_V"));
                    play.Do("click " + Totem + "Anchor_Bottom/InfoGroup/Btn_Upgrade");
                    play.Until(() => play.Label(Totem + "Anchor_Bottom/InfoGroup/Label_Sum_V") == (10 * (lit + 1)).ToString());
                    play.Do("wait 1");
                }
                Assert.True(lit > 0);
                essence = Read(play, r => r.Essence);
                Assert.Equal(essence.ToString(), play.Label(Totem + "Anchor_TopLeft/Label_Essence_V"));
                play.Do("click " + Totem + "Anchor_Bottom/InfoGroup/Btn_Upgrade");
                Assert.Equal("精華不足，是否購買？", play.Label(Popup));
                Assert.Equal(lit, Read(play, r => r.TotemLit[0]));
                Assert.Equal(essence, Read(play, r => r.Essence));
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_1");
                play.Do("click " + Totem + "Anchor_TopRight/BtnExit");

                // Signets, from the role's screen: two of fire worn fill the level's load, a third is too heavy (the code's
                // tip); two eaten raise the level.
                play.WaitFor(Hud + "Btn_211001");
                play.Do("click " + Hud + "Btn_211001");
                play.Do("click " + Info + "Left/BtnSignet");
                play.WaitFor(Signet + "RightBottom/List/Grid/UItem_3");
                for (int i = 0; i < 2; i++)
                {
                    play.Do("click " + Signet + "RightBottom/List/Grid/UItem_3");
                    play.Do("click " + Signet + "LeftBottom/BaseInfo/Button_Equip");
                    play.Until(() => play.Label(Signet + "LeftTop/Label_Weight") == "負重：" + 2 * (i + 1) + "/4");
                }
                play.Do("click " + Signet + "RightBottom/List/Grid/UItem_2");
                play.Do("click " + Signet + "LeftBottom/BaseInfo/Button_Equip");
                Assert.Equal("負重不足，無法佩戴", play.Label(Tip));
                Assert.Equal(2, Read(play, r => r.Bag.signet.Count(x => x.equiped)));
                int gold = Read(play, r => r.Gold);
                // The signet after the one eaten is chosen next by itself.
                play.Do("click " + Signet + "Tab_3");
                play.Do("click " + Signet + "RightLevelTop/List/Grid/Item_0");
                for (int i = 0; i < 2; i++)
                {
                    play.Do("click " + Signet + "RightLevelBottom/Button_Devour");
                    play.Until(() => Read(play, r => r.Bag.signet.Count) == 4 - i);
                }
                play.Until(() => play.Label(Signet + "LeftTop/Mark_3/Label_Level") == "Lv.2");
                Assert.Equal(2, Read(play, r => r.SignetLevel.lv));
                Assert.Equal(gold - 2 * 500, Read(play, r => r.Gold));
                play.Do("click " + Signet + "Button_Close");

                // Wings: one above the role's level is the code's tip; the other is worn.
                play.Do("click " + Hud + "Btn_211001");
                play.Do("click " + Info + "Left/Equipments/Button_Fashion");
                play.Do("click " + Info + "Left/Equipments/Icon_8");
                string wings = Info + "Right_FashionStore/List/Grid/";
                Assert.Equal("[bc37b8]熾天之翼[-]", play.Label(wings + "Item_0/BaseInfo/Name"));
                play.Do("click " + wings + "Item_0/Button");
                Assert.Equal("角色等級達到10級才能操作", play.Label(Tip));
                play.Do("click " + wings + "Item_1/Button");
                play.Until(() => play.Label(wings + "Item_0/Button/Label") == "卸下");
                Assert.Equal("[279da1]天使之翼[-]", play.Label(wings + "Item_0/BaseInfo/Name"));
                Assert.Equal(70001, Read(play, r => r.Bag.wing.Single(w => w.id == r.WingId).cfg_id));
                play.Do("click " + Info + "BtnClose");

                // A title item of the bag: the title comes once, the popup shows it.
                play.Do("click " + Hud + "BtnBag");
                play.Do("click UI/UI_Bag/Root/Panel/Tab_2");
                play.Do("click UI/UI_Bag/Root/Panel/Content/List/Grid/0/Grid/Item_0");
                Assert.Equal("稱號：圖騰勇士", play.Label("UI/UI_Bag/Root/Panel/CommonInfo/BaseInfo/Name"));
                play.Do("click UI/UI_Bag/Root/Panel/Btns/Use");
                play.Until(() => play.Label("UI/UI_GetTitle/Root/Panel/NamePanel/TitleName") == "[ffd700]圖騰勇士[-]");
                Assert.Equal(new[] { 102 }, Read(play, r => r.Titles.Select(t => t.title_id).ToArray()));
                Assert.Null(Read(play, r => r.Material(StandInServer.State.TitleItem)));
            }
        }

        /// <summary>Closing the signet filter without applying it: an Equip pressed right after must not leave the
        /// screen locked, so the signet chosen again is worn.</summary>
        [Fact]
        public void AfterTheSignetFilterIsClosedASignetIsStillWorn()
        {
            using (var play = new Play())
            {
                play.ToMap();
                play.WaitFor(Hud + "Btn_211001");
                play.Do("click " + Hud + "Btn_211001");
                play.Do("click " + Info + "Left/BtnSignet");
                play.WaitFor(Signet + "RightBottom/List/Grid/UItem_3");
                play.Do("click " + Signet + "RightBottom/List/Grid/UItem_3");
                play.Do("click " + Signet + "Button_Filter");
                play.Do("click " + Signet + "OptionPanel/Button_Close");
                // Equip may be gone with the selection; pressed while still shown it must not lock the screen.
                play.Command("click " + Signet + "LeftBottom/BaseInfo/Button_Equip");
                play.Do("wait 1");
                play.Do("click " + Signet + "RightBottom/List/Grid/UItem_3");
                play.Do("click " + Signet + "LeftBottom/BaseInfo/Button_Equip");
                play.Until(() => play.Label(Signet + "LeftTop/Label_Weight") == "負重：2/4");
                Assert.Equal(1, Read(play, r => r.Bag.signet.Count(x => x.equiped)));
            }
        }

        /// <summary>The filter's first type option, labelled attack, keeps the one fire signet of attack (the other two
        /// are of life).</summary>
        [Fact]
        public void TheSignetFilterForAttackKeepsTheAttackSignet()
        {
            using (var play = new Play())
            {
                play.ToMap();
                play.WaitFor(Hud + "Btn_211001");
                play.Do("click " + Hud + "Btn_211001");
                play.Do("click " + Info + "Left/BtnSignet");
                play.WaitFor(Signet + "RightBottom/List/Grid/UItem_3");
                play.Do("click " + Signet + "Button_Filter");
                Assert.Equal("攻擊", play.Label(Signet + "OptionPanel/Toggle_7/Label"));
                play.Do("click " + Signet + "OptionPanel/Toggle_7");
                play.Do("click " + Signet + "OptionPanel/Button_OK");
                play.Do("wait 1");
                string[] shown = play.Dump().Split('\n').Select(l => l.TrimEnd('\r'))
                    .Where(l => System.Text.RegularExpressions.Regex.IsMatch(l, "RightBottom/List/Grid/UItem_\\d+$")).ToArray();
                Assert.Single(shown);
                play.Do("click " + shown[0]);
                Assert.Equal("攻擊 +20", play.Label(Signet + "LeftBottom/BaseInfo/Label_Attribute_1"));
            }
        }

        [Fact]
        public void TheProfileShowsTheRolesNumbersAndPhysicalPowerIsBoughtBelowItsLimit()
        {
            using (var play = new Play())
            {
                play.ToMap();
                const string Power = "UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/Physical/";
                // Full physical power: the code's tip, nothing bought.
                Assert.Equal("100/100", play.Label(Power + "Label"));
                play.Do("click " + Power + "BtnBuy");
                Assert.Equal("體力已滿", play.Label(Tip));
                Assert.Equal(0, Read(play, r => r.PowerBoughtToday()));

                // The player head opens the role's screen: what the server keeps of the role, its properties, the stars' steps.
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo");
                play.WaitFor(Info + "RightMine/BaseProps/Content/MainProps/Prop1");
                Assert.Equal("Hero1", play.Label(Info + "Left/TopMine/PlayerName"));
                Assert.Equal("1", play.Label(Info + "Left/TopMine/Level"));
                Assert.Equal("[f4dc7c]攻擊[-] [fcf9b6]" + Read(play, r => r.Properties().attack) + "[-]", play.Label(Info + "RightMine/BaseProps/Content/MainProps/Prop1"));
                Assert.Equal("[f4dc7c]生命[-] [fcf9b6]" + Read(play, r => r.Properties().hp) + "[-]", play.Label(Info + "RightMine/BaseProps/Content/MainProps/Prop3"));
                play.Do("click " + Info + "Left/BtnTotalStar");
                Assert.True(play.Shown(Info + "StarInfo/List/Grid/Item_0"));
                play.Do("click " + Info + "BtnClose");

                // Power spent (as a chapter's fight spends it) shows when the chapter screen asks for it; then it is
                // bought for red diamonds, once within the day's limit.
                lock (play.Server.State) Role(play).PhysicalPower = 40;
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Normal/Btns/Btn_210012");
                play.WaitFor("Scene_SelectLevel/UI_SelectLevel/Root/Panel/BtnExit");
                play.Do("click Scene_SelectLevel/UI_SelectLevel/Root/Panel/BtnExit");
                play.Until(() => play.Label(Power + "Label") == "40/100", 30, "power not spent");
                int red = Read(play, r => r.RedDiamond);
                play.Do("click " + Power + "BtnBuy");
                Assert.Equal("花費50紅鑽購買60點體力？（今日已購買0次，還可購買2次）", play.Label(Popup));
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.Until(() => play.Label(Power + "Label") == "100/100");
                Assert.Equal(red - 50, Read(play, r => r.RedDiamond));
                Assert.Equal(1, Read(play, r => r.PowerBoughtToday()));

                // The share's reward (claimed from the share screen's Lua): nothing before a share; once after the
                // platform's share is told to the server (the SDK's part, which its stand-in never does).
                const string Red = "lua return MELVERIX.QYPlayerInfoData.Instance.RedDiamond";
                play.Do("lua MELVERIX.QYPlayerInfoData.Instance:RequestClaimShareReward()");
                play.Do("wait 1");
                Assert.Equal((red - 50).ToString(), play.Command(Red).Trim());
                lock (play.Server.State) Role(play).ShareState = 1;
                play.Do("wait 5"); // the client sends a request again only after its reply or 5 s
                play.Do("lua MELVERIX.QYPlayerInfoData.Instance:RequestClaimShareReward()");
                play.Until(() => play.Command(Red).Trim() == (red - 50 + StandInServer.State.ShareReward).ToString());
                play.Do("lua MELVERIX.QYPlayerInfoData.Instance:RequestClaimShareReward()");
                play.Do("wait 1");
                Assert.Equal(red - 50 + StandInServer.State.ShareReward, Read(play, r => r.RedDiamond));
                Assert.Equal(2, Read(play, r => r.ShareState));
            }
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void LoginPastThePlayerLimitWaitsInLineAndMovesOnWhenARoleExits()
        {
            var server = new StandInServer.GameServer(FreePort(), FreePort(), FreePort(), FreePort(), 1);
            server.Start();
            try
            {
                using (var bob = new Play.Client(server, "bob", "Bob1"))
                using (var play = new Play(server))
                {
                    play.Do("click UI/UI_Login/Root/Panel/BtnLogin");
                    play.Do("type UI/UI_LoginAccount/Root/Panel/InputAccount alice");
                    play.Do("click UI/UI_LoginAccount/Root/Panel/BtnLogin");
                    play.Do("click UI/UI_Login/Root/Panel/BtnStartGame");
                    play.WaitFor("UI/UI_LoginLineup/Root/Panel/Desc");
                    Assert.Equal("伺服器已滿，排隊中：共1人，你排在第1位，預計不到一分鐘", play.Label("UI/UI_LoginLineup/Root/Panel/Desc"));
                    lock (server.State) Assert.Single(server.State.Line);
                    bob.Send(MsgIdEnum.MSG_EXIT, new ExitRequest());
                    bob.Read<ExitResponse>(MsgIdEnum.MSG_EXIT);
                    play.WaitFor(Profile + "Anchor_B/NameGroup/Input");
                    Assert.False(play.Shown("UI/UI_LoginLineup"));
                    lock (server.State) Assert.Empty(server.State.Line);
                }
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void BackToRoleSelectMakesASecondRoleAndLoggingOutLetsTheAccountInAgain()
        {
            using (var play = new Play())
            {
                play.ToMap();
                // The merge notice (its function has no button; the game's Lua screens open it).
                play.Do("lua MELVERIX.QCommon.OpenFunctionUi(210068)");
                Assert.Equal("Local 1, Local 2", play.Label("UI/UI_NoticeHe/Root/Panel/Content/Server/Desc"));
                play.Do("click UI/UI_NoticeHe/Root/Panel/BtnClose");

                // Back to the role screen (the game's settings screen, Lua, calls this), a second role, its HUD.
                play.Do("lua MELVERIX.QGameManager.Instance:ReturnToSelectRole()");
                play.WaitFor(Profile + "Anchor_L/SelectRole_ButtonBox/List/Grid/SelectRoleItem(Clone)");
                play.Do("wait 3");
                play.Do("click " + Profile + "Anchor_L/SelectRole_ButtonBox/SelectRole_New_Button");
                play.WaitFor(Profile + "Anchor_B/NameGroup/Input");
                play.Do("type " + Profile + "Anchor_B/NameGroup/Input Hero2");
                play.Do("click " + Profile + "Anchor_B/NameGroup/Image_Button_OK");
                play.Until(() => play.Label(RoleName) == "Hero2", 60, "no second role");
                Assert.Equal(2, play.Server.State.Accounts["alice"].Roles.Count);

                // Logging out shows the login screen; the account logs in again and enters with the role it used last.
                play.Do("lua MELVERIX.QGameManager.Instance:Logout(\"\")");
                play.WaitFor("UI/UI_Login/Root/Panel/BtnStartGame");
                play.StartAgain();
                play.Until(() => play.Label(RoleName) == "Hero2", 60, "not in again");
                Assert.DoesNotContain("Exception", play.Log());
            }
        }
    }
}
