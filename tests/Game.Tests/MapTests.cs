/*
 * Plays a new role's session from the map screen and checks two things: the UI tree, found by path
 * through Play, and the server's record of account alice's first role. The tests cover HUD
 * buttons, map travel, touch movement, mounting, an NPC dialog and reconnecting. Each test owns
 * one Play in a using block, so its game and server are released when the test ends. Paths are
 * built from the shared prefixes below, and ToMainCity is the travel step that the movement test
 * reuses.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>The map from the start: the HUD's function buttons, moving by touches, the world map, the mount, an
    /// NPC's dialog and the screens the code opens on the way (loading, fade, reconnect).</summary>
    public class MapTests
    {
        /// <summary>
        /// Every HUD path in this class is appended to this prefix, so a moved HUD root needs
        /// changing only here.
        /// </summary>
        const string Hud = "UI/UI_Map/Root/Panel/";
        /// <summary>
        /// The tests learn which map the role is on from this label's text, and a change in it is
        /// how they detect arrival.
        /// </summary>
        const string MapName = Hud + "M_Anchor_TR/Info/MapName";
        /// <summary>
        /// The fly-out tip label where refused actions (mount spam, a locked NPC function) put
        /// their message.
        /// </summary>
        const string Tip = "UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info";
        /// <summary>
        /// Ends in a slash: callers append Parent_n/BtnGrid_n/Btn_id to reach one button of the
        /// More menu.
        /// </summary>
        const string More = "UI/UI_More/Root/Panel/ScrollView/TabGrid/";

        /// <summary>From the beginner village (where a new role starts) to the main city through the world map.</summary>
        static void ToMainCity(Play play)
        {
            // Opens the world map; node 1/1 below is the main city, as the world-map test checks
            // through its level label.
            play.Do("click " + Hud + "M_Anchor_TR/Info/BtnWorldmap");
            play.Do("click UI/UI_WorldMap/Root/Panel/BgOne/BgLeft/mapNameNode/1/1");
            // The jump passes through the loading screen, so the label is polled with a limit of
            // 40 instead of being read once.
            play.Until(() => play.Label(MapName) == "主城", 40, "no main city");
        }

        /// <summary>
        /// Reads the server's own record, not the client's, so movement and mount checks see what
        /// the server accepted.
        /// </summary>
        static StandInServer.State.Role Role(Play play) { return play.Server.State.Accounts["alice"].Roles[0]; }

        [Fact]
        public void NewRoleHudHoldsTheJobsFunctionsAndTheMoreMenuAndNothingThrows()
        {
            using (var play = new Play())
            {
                play.ToMap();
                string screen = play.Dump();
                // Each path is matched with a trailing newline so it cannot match a longer sibling
                // path that starts with it; carriage returns are stripped first so either line
                // ending in the dump works.
                foreach (string button in new[] { "M_Anchor_BR/Root/Btn_210010", "M_Anchor_BR/Root/Btn_211001", "M_Anchor_BR/Root/Btn_210016",
                    "M_Anchor_TR/Normal/Btns/Btn_210012", "M_Anchor_TL/Normal/Btns/Btn_210034", "M_Anchor_TL/PlayerInfo/Btn_210030" })
                    Assert.Contains(Hud + button + "\n", screen.Replace("\r", ""));
                play.Do("click " + Hud + "M_Anchor_BR/Root/Btn_211002");
                // Waits for a button of the second group before dumping, so the dump is taken once
                // the menu's buttons exist.
                play.WaitFor(More + "Parent_1/BtnGrid_1/Btn_210024");
                screen = play.Dump();
                Assert.Contains(More + "Parent_0/BtnGrid_0/Btn_210001", screen);
                Assert.Contains(More + "Parent_3/BtnGrid_3/Btn_210023", screen);
                // The function kept locked has no button.
                Assert.DoesNotContain("Btn_210064", screen);
                // Any exception text in the game log fails the test even when the screen looked
                // right.
                Assert.DoesNotContain("Exception", play.Log());
            }
        }

        [Fact]
        public void WorldMapTakesTheRoleToTheMainCityThroughTheLoadingScreen()
        {
            using (var play = new Play())
            {
                play.ToMap();
                Assert.Equal("新手村(Lv1)", play.Label(MapName));
                play.Do("click " + Hud + "M_Anchor_TR/Info/BtnWorldmap");
                string nodes = "UI/UI_WorldMap/Root/Panel/BgOne/BgLeft/mapNameNode/";
                Assert.Equal("主城", play.Label(nodes + "1/1/mapnamelevel"));
                // A map the role has not unlocked gets no button.
                Assert.False(play.Shown(nodes + "300/300"));
                play.Do("click " + nodes + "1/1");
                // Read right after the click: the loading screen's text must already show before
                // the map label changes.
                Assert.Equal("正在進入地圖...", play.Label("UI_Loading/Root/Panel/Anchor_Bottom/Progress/Desc"));
                play.Until(() => play.Label(MapName) == "主城", 40, "no main city");
                // SceneId 1 on the server matches node 1 clicked on the world map.
                Assert.Equal(1, Role(play).SceneId);
                Assert.False(play.Shown("UI_Loading"));
            }
        }

        [Fact]
        public void TouchesMoveTheRoleAndTheServerKeepsWhereItStands()
        {
            using (var play = new Play())
            {
                play.ToMap();
                // The beginner village sends no moves.
                play.Command("wait 3.5");
                play.Do("touch 640 500");
                play.Command("wait 1");
                // Z still 0 a second after the touch shows the village touch never reached the
                // server.
                Assert.Equal(0f, Role(play).Z);
                ToMainCity(play);
                play.Command("wait 3.5");
                play.Do("touch 640 500");
                play.Until(() => Role(play).Z > 5, 10, "no move");
                // X must round to 0 at one decimal place: this touch moved the role only along Z.
                Assert.Equal(0f, Role(play).X, 1);
                play.Command("wait 3");
                play.Do("touch 400 360");
                play.Until(() => Role(play).X < -5, 10, "no second move");
                // Z is still above 5 after the second move, so the server kept the position the
                // first move reached.
                Assert.True(Role(play).Z > 5);
            }
        }

        [Fact]
        public void MountTogglesAndATooQuickClickOnlyShowsTheTip()
        {
            using (var play = new Play())
            {
                play.ToMap();
                string mount = Hud + "M_Anchor_BR/Root/BtnMount";
                // Ride shows while on foot and Down while mounted; the test reads the button's
                // state from which child is shown.
                Assert.True(play.Shown(mount + "/Ride"));
                play.Do("click " + mount);
                play.Until(() => Role(play).Riding, 10, "not riding");
                Assert.True(play.Shown(mount + "/Down"));
                play.Do("click " + mount);
                // The immediate second click is refused on the client: only the tip appears, and
                // both the button and the server's Riding flag stay as they were.
                Assert.Equal("操作太頻繁", play.Label(Tip));
                Assert.True(play.Shown(mount + "/Down"));
                Assert.True(Role(play).Riding);
                // The pause lets the third click be accepted, which the test expects to end the
                // ride.
                play.Command("wait 2");
                play.Do("click " + mount);
                play.Until(() => !Role(play).Riding, 10, "still riding");
                Assert.True(play.Shown(mount + "/Ride"));
            }
        }

        [Fact]
        public void TouchingTheNpcOpensItsDialogAndItsLockedFunctionShowsTheTip()
        {
            using (var play = new Play())
            {
                play.ToMap();
                play.Command("wait 3.5");
                // The snowman stands at respawn point 2 of the beginner village, right of and beyond the role.
                play.Do("touch 822 522");
                string dialog = "UI/UI_Dialog/Root/Panel/M_Anchor_BL/";
                // The walk to the snowman takes time, so the dialog name is waited for with a
                // limit of 10.
                play.WaitFor(dialog + "Name", 10);
                Assert.Equal("雪人", play.Label(dialog + "Name"));
                Assert.Equal("下雪了，一起過聖誕吧！", play.Label(dialog + "Content"));
                play.Do("click " + dialog + "BtnChallengeGuardian");
                Assert.Equal("聖誕活動未開放", play.Label(Tip));
                // The locked function's tip also closes the dialog.
                Assert.False(play.Shown("UI/UI_Dialog"));
            }
        }

        [Fact]
        public void AJumpFadesTheScreenAndALostLinkShowsTheReconnectScreenUntilBack()
        {
            using (var play = new Play())
            {
                play.ToMap();
                play.Server.Stop();
                // Stopping the server drops the game link, which must bring up the connecting
                // screen.
                play.WaitFor("UI/UI_Connecting/Root/MaskBg");
                play.Server.Start();
                // After restart the connecting screen must go within a limit of 30, and the HUD
                // must still hold the role's name.
                play.Until(() => !play.Shown("UI/UI_Connecting"), 30, "still reconnecting");
                Assert.Equal("Hero1", play.Label(Hud + "M_Anchor_TL/PlayerInfo/LabelRoleName"));
                // The guild's campfire is on another map: the role jumps there behind the fade.
                play.Do("click " + Hud + "M_Anchor_BR/Root/Btn_211002");
                play.Do("click " + More + "Parent_1/BtnGrid_1/Btn_210084");
                // The fade mask appears within a limit of 5 as the jump starts; the test ends
                // there.
                play.WaitFor("UI/UI_FadeScreen/Root/Mask", 5);
            }
        }
    }
}
