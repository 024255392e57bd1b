using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LuaInterface;
using MELVERIX;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Activities and welfare, the rank lists, VIP and recharge from the start, as the README runs them, and
    /// the rules of the server stand-in's answers that those screens rest on.</summary>
    public class ActivityTests
    {
        const string Tl = "UI/UI_Map/Root/Panel/M_Anchor_TL/Normal/Btns/";
        const string More = "UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_3/BtnGrid_3/";
        const string Gold = "UI/UI_GOLD/Root/Panel/Right/";
        const string Daily = "UI/UI_DailyChallenge/Root/Panel/";
        const string Skill = "click UI/UI_Battle/Root/Panel/Anchor_BR/SkillGrid/Skill_1011";
        const string Vip = "UI/UI_Vip/Root/Panel/";
        const string Tip = "UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info";

        static StandInServer.State.Role Role(StandInServer.GameServer server, string account = "alice")
        {
            return server.State.Accounts[account].Roles[0];
        }

        static T Read<T>(Play play, Func<StandInServer.State.Role, T> what) { lock (play.Server.State) return what(Role(play.Server)); }

        static void OpenMore(Play play, string function)
        {
            play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002");
            play.WaitFor(More + function);
            play.Do("click " + More + function);
        }

        [Fact]
        public void GoldenTouchTwiceThenTheLimitAndTheWelfaresExpOnItsMap()
        {
            using (var play = new Play())
            {
                // The welfare runs from 00:00 to 23:59 (its row): the stand-in's clock is at noon.
                play.Server.State.Shift = DateTime.Today.AddHours(12) - DateTime.Now;
                play.ToMap();
                OpenMore(play, "Btn_210042");
                play.WaitFor(Gold + "count/num");
                Assert.Equal("2/2", play.Label(Gold + "count/num"));
                play.Do("click " + Gold + "BtnGoldFinger");
                play.Until(() => play.Label(Gold + "count/num") == "1/2");
                play.Do("click " + Gold + "BtnGoldFinger");
                play.Until(() => play.Label(Gold + "count/num") == "0/2");
                // Two buys: 10 and 20 blue diamonds, 1000 and 1100 gold each times its critical hit.
                Assert.Equal(470, Read(play, r => r.BlueDiamond));
                Assert.Equal(2, Read(play, r => r.GoldTouchesToday));
                Assert.True(Read(play, r => r.Gold) >= 5000 + 2100);
                // A third is the code's VIP popup, and nothing is sent.
                play.Do("click " + Gold + "BtnGoldFinger");
                Assert.Equal("今日點金次數已用完，提升VIP等級可增加次數，是否前往？", play.Label("UI/UI_CommonPopup/Root/Panel/Content"));
                Assert.Equal(2, Read(play, r => r.GoldTouchesToday));
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_1");
                play.Do("click UI/UI_GOLD/Root/Panel/BtnClose");

                // The welfare runs all day: its screen, then its map (the main city), where exp comes every 5 s.
                play.Do("click " + Tl + "Btn_210059");
                play.WaitFor("UI/UI_Welfare/Root/Panel/Information/Time/Value");
                Assert.Equal("每天全天", play.Label("UI/UI_Welfare/Root/Panel/Information/Time/Value"));
                Assert.Equal(0, Read(play, r => r.Exp));
                play.Do("click UI/UI_Welfare/Root/Panel/BtnEnter");
                play.Until(() => play.Label("UI/UI_Map/Root/Panel/M_Anchor_TR/Info/MapName") == "主城", 40);
                play.Until(() => Read(play, r => r.Exp) >= 20, 20);
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_R/AutoExp/BtnIcon");
                Assert.Equal("每5秒獲得10經驗", play.Label("UI/UI_Map/Root/Panel/M_Anchor_R/AutoExp/Desc"));

                // The city ruins are not run: closed, with the time to their opening.
                play.Do("click " + Tl + "Btn_210054");
                play.WaitFor("UI/UI_CityRuinsEnter/Root/Panel/Countdown/OpenStateDesc");
                Assert.Equal("距離開啟", play.Label("UI/UI_CityRuinsEnter/Root/Panel/Countdown/OpenStateDesc"));
            }
        }

        [Fact]
        public void TheDailyChallengesLastWarriorIsChallengedAndTheServerStartsTheFight()
        {
            using (var play = new Play())
            {
                play.ToMap();
                play.Do("click " + Tl + "Btn_210047");
                play.WaitFor(Daily + "Right/ScrollView/UIGrid/3/BtnChallenge_3");
                Assert.Equal("柯沃", play.Label(Daily + "Left/Name"));
                Assert.False(play.Shown(Daily + "Right/ScrollView/UIGrid/2/BtnChallenge_2"));
                play.Do("click " + Daily + "Right/ScrollView/UIGrid/3/BtnChallenge_3");
                play.Until(() => Read(play, r => r.DailyFight) != null);
                Assert.Equal(Tuple.Create("柯沃", 3), Read(play, r => Tuple.Create(r.DailyFight.Guest.Single().Name, r.DailyFightPosition)));
            }
        }

        [Fact]
        public void TheVillageUnlockedByTheFirstTaskIsExploredUntilStoppedAndWhileAwayClaimedAtTheNextLogin()
        {
            const string Explore = "UI/UI_MapExplore/Root/Panel/", Card = Explore + "MapTab/ScrollView/Grid/MapCard(Clone)/";
            const string Board = "UI/UI_Map/Root/Panel/M_Anchor_R/MapExplore/Board/";
            const string Cell = "UI/UI_Map/Root/Panel/M_Anchor_TL/Normal/Dummy_Navigation/TaskTips/Grid/item(Clone)";
            using (var play = new Play())
            {
                play.ToMap();
                // A new role has no map unlocked: no card.
                play.Do("click " + Tl + "Btn_210041");
                play.WaitFor(Explore + "HintLabel");
                Assert.False(play.Shown(Card.TrimEnd('/')));
                play.Do("click " + Explore + "Button_Close");

                // The first task unlocks the village.
                play.Do("click " + Cell);
                foreach (string path in new[] { "UI/UI_Dialog/Root/Panel/M_Anchor_BR/BtnContinue", "UI/UI_TaskReward/Root/Panel/Task/BtnExit" })
                {
                    play.WaitFor(path);
                    play.Until(() => { play.Command("click " + path); play.Command("wait 0.3"); return !play.Shown(path); });
                }
                play.Do("click " + Tl + "Btn_210041");
                play.WaitFor(Card + "Btn_16");
                Assert.Equal("新手村", play.Label(Card + "Label_Name"));
                play.Do("click " + Card + "Btn_16");
                play.WaitFor(Board + "BtnStop");
                Assert.Equal(16, Read(play, r => r.ExploreMap));
                Assert.False(play.Shown("UI/UI_MapExplore"));
                Assert.False(play.Shown(Tl.TrimEnd('/')));
                play.Do("click " + Board + "BtnStop");
                play.Until(() => !play.Shown(Board.TrimEnd('/')));
                Assert.Equal(0, Read(play, r => r.ExploreMap));
                Assert.True(play.Shown(Tl.TrimEnd('/')));

                // Left running while away (95 s, as the test winds it back): the next login shows three fights (levels
                // 10001, 10002, 10001's exp and gold) and claims them twice over for 3 red diamonds.
                play.Do("click " + Tl + "Btn_210041");
                play.WaitFor(Card + "Btn_16");
                play.Do("click " + Card + "Btn_16");
                play.Until(() => Read(play, r => r.ExploreMap) == 16);
                lock (play.Server.State) Role(play.Server).ExploreSince = DateTime.Now.AddSeconds(-95);
                const string Result = "UI/UI_MapExploreResult/Root/Panel/";
                using (var again = new Play(play.Server))
                {
                    again.StartAgain();
                    again.WaitFor(Result + "ControlGroup/Label_BtCount", 60);
                    Assert.Equal(new[] { "戰鬥3次", "200", "350" }, new[] { "ControlGroup/Label_BtCount", "Label_Exp/Label", "Label_Gold/Label" }.Select(l => again.Label(Result + l)));
                    Assert.Equal("3", again.Label(Result + "Button_Double/Diamonds/num"));
                    int gold = Read(play, r => r.Gold);
                    again.Do("click " + Result + "Button_Double");
                    again.WaitFor(Tip);
                    Assert.Equal("已領取", again.Label(Tip));
                    Assert.False(again.Shown("UI/UI_MapExploreResult"));
                    Assert.Equal(Tuple.Create(gold + 700, 297, 0), Read(play, r => Tuple.Create(r.Gold, r.RedDiamond, r.AwayFights)));
                }
            }
        }

        [Fact]
        public void TheRankListsEveryRoleByLevelThenByPower()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            {
                lock (play.Server.State) Role(play.Server, "bob").Level = 5;
                play.ToMap();
                const string list = "UI/UI_Rank/Root/Panel/Rank/Right/List/";
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Normal/Btns/Btn_210050");
                play.WaitFor(list + "ScrollView1/UIGrid/1/PropValue1");
                Assert.Equal("Hero2", play.Label(list + "ScrollView1/UIGrid/0/PropValue1"));
                Assert.Equal("5", play.Label(list + "ScrollView1/UIGrid/0/PropValue3"));
                Assert.Equal("Hero1", play.Label(list + "ScrollView1/UIGrid/1/PropValue1"));
                // The kind switched: the list is asked again, by power (the combat value the client counts, as on the HUD).
                play.Do("click UI/UI_Rank/Root/Panel/Rank/Left/List/Table/Level1MenuItem_0/Tween/Grid/Level2MenuItem_1");
                play.WaitFor(list + "ScrollView9/UIGrid/1/PropValue3");
                Assert.Equal("222", play.Label(list + "ScrollView9/UIGrid/0/PropValue3"));
                Assert.Equal(play.Label("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/CombatEffectiveness/TotalValue"), play.Label(list + "ScrollView9/UIGrid/1/PropValue3"));
            }
        }

        [Fact]
        public void RechargeStaysUnpaidThenATestsPaymentRaisesVipAndItsPackIsClaimedOnce()
        {
            using (var play = new Play())
            {
                play.ToMap();
                // VIP 0: level 1's packs are shown and cannot be taken.
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/Btn_210030");
                play.WaitFor(Vip + "Top/Current/Level");
                Assert.Equal("0", play.Label(Vip + "Top/Current/Level"));
                Assert.Equal("再充值6元可升至VIP1", play.Label(Vip + "Top/NextLevelNeed"));
                play.Do("click " + Vip + "Bottom/BtnClaim");
                play.Do("click " + Vip + "BtnClose");

                // The recharge activities show nothing paid; recharging goes to the platform, which answers nothing.
                OpenMore(play, "Btn_210055");
                const string page = "UI/UI_RechargeBonus/Root/Panel/RightContent/";
                play.WaitFor(page + "1001/ScrollView/UIGrid/0/RechageCount");
                Assert.Equal("0/6", play.Label(page + "1001/ScrollView/UIGrid/0/RechageCount"));
                play.Do("click UI/UI_RechargeBonus/Root/Panel/LeftContent/ScrollView/UIGrid/tab_1002");
                play.WaitFor(page + "1002/SelfInfo_NoRank/PropValue3");
                Assert.Equal("再充值6元即可上榜", play.Label(page + "1002/SelfInfo_NoRank/PropValue3"));
                play.Do("click " + page + "1002/Top/BtnRecharge");
                play.Command("wait 2");
                Assert.Equal(0, Read(play, r => r.Recharged));
                Assert.Empty(Read(play, r => r.VipClaims));

                // The store's notice, which only a test gives: 6 paid. Started again, the role is VIP 1.
                play.Server.State.Paid(Role(play.Server), 1);
                Assert.Equal(620, Read(play, r => r.BlueDiamond));
                using (var again = new Play(play.Server))
                {
                    again.StartAgain();
                    again.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/LabelRoleName", 60);
                    again.Command("wait 2");
                    again.Do("click UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/Btn_210030");
                    again.WaitFor(Vip + "Top/Current/Level");
                    Assert.Equal("1", again.Label(Vip + "Top/Current/Level"));
                    int herbs = Read(play, r => r.Material(209001).count);
                    again.Do("click " + Vip + "Bottom/BtnClaim");
                    again.Until(() => again.Label(Vip + "Bottom/BtnClaim/Label") == "已領取");
                    Assert.Equal(herbs + 5, Read(play, r => r.Material(209001).count));
                    Assert.True(Read(play, r => r.VipClaims[1].free_item));
                }
            }
        }
    }

    /// <summary>The activity summary and the recharge screen were opened by Lua screens: a Lua chunk reaches them through
    /// their wraps, against the server stand-in in this process (the client's game link connects to it as the start's
    /// does). The boot scene's UI root, the config rows and the texts are made as the game makes them.</summary>
    public class ActivityLuaTests : LuaGame
    {
        [Fact]
        public void TheSummaryListsTheActivitiesTheServerRunsWithTheirTimes()
        {
            server.State.Shift = DateTime.Today.AddHours(12) - DateTime.Now;
            EnterGame();
            // As the login asks: the timed activities the server runs, the welfare's and the city ruins' states.
            QActivitySummaryData.Instance.RequestGetTimingActivityOpenInfo();
            QFallenWelfareData.Instance.RequestGetFallenWelfareState();
            QCityRuinsData.Instance.RequestGetCityRuinsState();
            Pump(() => QActivitySummaryData.Instance.FindParamByFunctionId(210059) != null && QFallenWelfareData.Instance.IsFallenWelfareOpened && !QCityRuinsData.Instance.IsOpen);
            Run("local d = MELVERIX.QActivitySummaryData.Instance\n" +
                "d:UpdateActivityState()\n" +
                "welfare, ruins = d:GetOpenTimeDesc(210059), d:GetOpenTimeDesc(210054)\n" +
                "welfareEnds, ruinsOpens = d:GetLeftCloseTime(210059), d:GetLeftOpenTime(210054)");
            Assert.Equal("00:00-23:59", mgr.GetConst<string>("welfare", null));
            Assert.Equal("20:00-21:00", mgr.GetConst<string>("ruins", null));
            Assert.True(mgr.GetConst<double>("welfareEnds", 0) > 0);
            Assert.True(mgr.GetConst<double>("ruinsOpens", 0) > 0);
            // The summary's line for the welfare says it runs; the ruins' says when they open.
            Assert.Equal("進行中", QActivitySummaryData.Instance.FindParamByFunctionId(210059).desc);
            Assert.Equal("20:00開啟", QActivitySummaryData.Instance.FindParamByFunctionId(210054).desc);
        }

        [Fact]
        public void GuildFightListedByALaterTimingReplyIsNoLongerHeldLocked()
        {
            EnterGame();
            // The server runs the welfare only: the guild fight's line comes from its row, held locked.
            QActivitySummaryData.Instance.RequestGetTimingActivityOpenInfo();
            Pump(() => QActivitySummaryData.Instance.FindParamByFunctionId(210059) != null);
            Assert.False(QActivitySummaryData.Instance.isGuildFightUnlock);
            // A later reply (as the daily reset asks again) lists the guild fight's row.
            StandInServer.State.Schedule[0] = 210062;
            try
            {
                QActivitySummaryData.Instance.RequestGetTimingActivityOpenInfo();
                Pump(() => QActivitySummaryData.Instance.FindParamByFunctionId(210059).Cfg.Id == 210059);
                Assert.True(QActivitySummaryData.Instance.isGuildFightUnlock);
            }
            finally { StandInServer.State.Schedule[0] = 310059; }
        }

        [Fact]
        public void ARechargeActivityLookedUpBeforeTheOpenListHasComeIsNoneThenFound()
        {
            EnterGame();
            // The recharge screens' data is made before the list of opened activities has come: nothing is found yet.
            Run("local d = MELVERIX.QRechargeBonusData.Instance\n" +
                "d:CreateInternalData()\n" +
                "early = d:GetExtraRechargeActivityDtoByID(1001) == nil");
            Assert.True(mgr.GetConst<bool>("early", false));
            QRechargeBonusData.Instance.RequestGetExtraOpenRechargeActivities();
            Pump(() => QRechargeBonusData.Instance.openedActivities != null);
            Assert.Equal("累計充值", QRechargeBonusData.Instance.GetExtraRechargeActivityDtoByID(1001).activity_name);
        }

        [Fact]
        public void TheRechargeScreenListsTheGoodsAndBuyingPaysNothing()
        {
            var role = EnterGame();
            // The role's data as the login leaves it (the VIP reply writes into it).
            QYPlayerInfoData.Instance.PlayerInfo = (PlayerDto)StandInServer.Msg.Empty(typeof(PlayerDto), 0, true);
            QLoginData.Instance.SelectedServer = new QLoginData.ServerListItem();
            new GameObject("SDK").AddComponent<SDKManager>();
            Run("MELVERIX.QUIManager.Instance:CreateUI('UI_Recharge')");
            Transform grid = QUIManager.Instance.GetUIByName("UI_Recharge").objRoot.transform.Find("Root/Panel/ScrollView/UIGrid");
            Pump(() => grid.childCount == 3);
            Assert.Equal(new[] { "6元", "30元", "98元" }, Enumerable.Range(0, 3).Select(i => grid.GetChild(i).Find("RMB").GetComponent<UILabel>().text).ToArray());
            Assert.Equal("額外贈送30鑽石", grid.Find("2/note").GetComponent<UILabel>().text);
            // A buy goes to the platform's store through SDKManager; on this player nothing answers and nothing is paid.
            UICamera.Click(grid.Find("1").gameObject);
            for (int i = 0; i < 50; i++) { PlayerLoopStandIn.RunFrame(0.02f); QMessageService.Instance.Update(); }
            lock (server.State) Assert.Equal(Tuple.Create(0, 500, 0), Tuple.Create(role.Recharged, role.BlueDiamond, role.VipLevel));
        }
    }
}
