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

        // ---- the server's rules, through a client of the protocol ----

        internal static StandInServer.GameServer Server() { return LuaGame.Server(); }

        /// <summary>A request whose refusal gets no reply, followed by one that does: by its reply the first is done.</summary>
        static void Then(Play.Client c, MsgIdEnum id, IExtensible msg)
        {
            c.Send(id, msg);
            c.Send(MsgIdEnum.MSG_GET_VIP_INFO, new GetVipInfoRequest());
            c.Read<GetVipInfoResponse>(MsgIdEnum.MSG_GET_VIP_INFO);
        }

        [Fact]
        public void VipPacksNeedTheLevelAndGoOnceFirstPurchaseAndTiersNeedAPayment()
        {
            var server = Server();
            try
            {
                using (var c = new Play.Client(server, "carol", "Hero3"))
                {
                    var r = Role(server, "carol");
                    Then(c, MsgIdEnum.MSG_CLAIM_VIP_REWARD, new ClaimVipRewardRequest { spend_type = SpendType.SPEND_FREE, vip_level = 1 });
                    Then(c, MsgIdEnum.MSG_CLAIM_FIRST_RECHARGE_REWARD, new ClaimFirstRechargeRewardRequest());
                    c.Send(MsgIdEnum.MSG_CLAIM_RECHARGE_ACTIVITY_REWARD, new ClaimRechargeActivityRewardRequest { activity_cfg_id = 1001, reward_cfg_id = 1 });
                    Assert.Equal(ERechargeActivityRewardResultType.CONDITIONS_ARE_NOT_NATISFIED, c.Read<ClaimRechargeActivityRewardResponse>(MsgIdEnum.MSG_CLAIM_RECHARGE_ACTIVITY_REWARD).result);
                    Assert.Empty(r.VipClaims);
                    Assert.False(r.FirstRechargeClaimed);

                    server.State.Paid(r, 2);
                    c.Send(MsgIdEnum.MSG_GET_VIP_INFO, new GetVipInfoRequest());
                    var info = c.Read<GetVipInfoResponse>(MsgIdEnum.MSG_GET_VIP_INFO).vip_info;
                    Assert.Equal(2, info.vip_level);
                    Assert.Equal(500 + 330 + 300, info.current_blue_diamond);
                    // Level 2's pack for sale (50 red diamonds), then again: refused; level 3 is not reached.
                    c.Send(MsgIdEnum.MSG_CLAIM_VIP_REWARD, new ClaimVipRewardRequest { spend_type = SpendType.SPEND_RED_DIAMOND, vip_level = 2 });
                    Assert.Equal(2, c.Read<ClaimVipRewardResponse>(MsgIdEnum.MSG_CLAIM_VIP_REWARD).vip_level);
                    Then(c, MsgIdEnum.MSG_CLAIM_VIP_REWARD, new ClaimVipRewardRequest { spend_type = SpendType.SPEND_RED_DIAMOND, vip_level = 2 });
                    Then(c, MsgIdEnum.MSG_CLAIM_VIP_REWARD, new ClaimVipRewardRequest { spend_type = SpendType.SPEND_FREE, vip_level = 3 });
                    Assert.Equal(250, r.RedDiamond);
                    Assert.Equal(1, r.Material(204006).count);
                    Assert.Equal(new[] { 2 }, r.VipClaims.Keys.ToArray());

                    c.Send(MsgIdEnum.MSG_CLAIM_FIRST_RECHARGE_REWARD, new ClaimFirstRechargeRewardRequest());
                    c.Read<ClaimFirstRechargeRewardResponse>(MsgIdEnum.MSG_CLAIM_FIRST_RECHARGE_REWARD);
                    Then(c, MsgIdEnum.MSG_CLAIM_FIRST_RECHARGE_REWARD, new ClaimFirstRechargeRewardRequest());
                    Assert.Equal(5 + 5, r.Material(209001).count);
                    c.Send(MsgIdEnum.MSG_CLAIM_RECHARGE_ACTIVITY_REWARD, new ClaimRechargeActivityRewardRequest { activity_cfg_id = 1001, reward_cfg_id = 2 });
                    Assert.Equal(ERechargeActivityRewardResultType.SUCCEED, c.Read<ClaimRechargeActivityRewardResponse>(MsgIdEnum.MSG_CLAIM_RECHARGE_ACTIVITY_REWARD).result);
                    c.Send(MsgIdEnum.MSG_CLAIM_RECHARGE_ACTIVITY_REWARD, new ClaimRechargeActivityRewardRequest { activity_cfg_id = 1001, reward_cfg_id = 2 });
                    Assert.Equal(ERechargeActivityRewardResultType.HAVE_TO_RECEIVE, c.Read<ClaimRechargeActivityRewardResponse>(MsgIdEnum.MSG_CLAIM_RECHARGE_ACTIVITY_REWARD).result);
                    c.Send(MsgIdEnum.MSG_GET_RECHARGE_ACTIVITY_RANK_INFO, new GetRechargeActivityRankInfoRequest { activity_cfg_id = 1002 });
                    var place = c.Read<GetRechargeActivityRankInfoResponse>(MsgIdEnum.MSG_GET_RECHARGE_ACTIVITY_RANK_INFO).recharge_player.Single();
                    Assert.Equal(Tuple.Create(1, "Hero3", 30), Tuple.Create(place.rank, place.player_name, place.amount));
                }
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void GoldenTouchNeedsDiamondsOnlyTheNextWarriorIsFoughtWelfareExpNeedsItsMapLevelGiftsTheLevelExplorationTheMap()
        {
            var server = Server();
            try
            {
                using (var c = new Play.Client(server, "dave", "Hero4"))
                {
                    var r = Role(server, "dave");
                    r.BlueDiamond = 15;
                    c.Send(MsgIdEnum.MSG_GOLDEN_TOUCH, new GoldenTouchRequest());
                    int times = c.Read<GoldenTouchResponse>(MsgIdEnum.MSG_GOLDEN_TOUCH).critical_times;
                    Assert.Equal(5000 + 1000 * times, r.Gold);
                    Then(c, MsgIdEnum.MSG_GOLDEN_TOUCH, new GoldenTouchRequest());
                    Assert.Equal(Tuple.Create(5, 1), Tuple.Create(r.BlueDiamond, r.GoldTouchesToday));

                    // The ladder is the other roles (bob's none here) and the guards; the first one is refused.
                    c.Send(MsgIdEnum.MSG_GET_DAILY_CHALLENGE_INFO, new GetDailyChallengeInfoRequest());
                    var ladder = c.Read<GetDailyChallengeInfoResponse>(MsgIdEnum.MSG_GET_DAILY_CHALLENGE_INFO).daily_challenge;
                    Assert.Equal(new[] { "阿林", "貝卡", "柯沃" }, ladder.Select(d => d.player_name).ToArray());
                    // A role that comes later in the day leaves the day's ladder as it was.
                    using (new Play.Client(server, "erin", "Hero5")) { }
                    Then(c, MsgIdEnum.MSG_PK_DAILY_CHALLENGE, new PkDailyChallengeRequest { player_id = ladder[0].player_id });
                    Assert.Null(r.DailyFight);
                    c.Send(MsgIdEnum.MSG_PK_DAILY_CHALLENGE, new PkDailyChallengeRequest { player_id = ladder[2].player_id });
                    var fight = c.Read<PkDailyChallengeResponse>(MsgIdEnum.MSG_PK_DAILY_CHALLENGE).combat;
                    Assert.Equal("柯沃", fight.guest_team.combater.Single().name);
                    // The fight won (as the battle's rounds leave it): the next look marks the warrior and pays its row
                    // once, and the next warrior stands.
                    r.DailyFight.Over = r.DailyFight.Won = true;
                    for (int look = 0; look < 2; look++)
                    {
                        c.Send(MsgIdEnum.MSG_GET_DAILY_CHALLENGE_INFO, new GetDailyChallengeInfoRequest());
                        Assert.True(c.Read<GetDailyChallengeInfoResponse>(MsgIdEnum.MSG_GET_DAILY_CHALLENGE_INFO).daily_challenge[2].is_challenged);
                    }
                    Assert.Equal(Tuple.Create(5200 + 1000 * times, 15, 7), Tuple.Create(r.Gold, r.BlueDiamond, r.Material(209001).count));
                    Then(c, MsgIdEnum.MSG_PK_DAILY_CHALLENGE, new PkDailyChallengeRequest { player_id = ladder[2].player_id });
                    Assert.Null(r.DailyFight);
                    c.Send(MsgIdEnum.MSG_PK_DAILY_CHALLENGE, new PkDailyChallengeRequest { player_id = ladder[1].player_id });
                    Assert.Equal("貝卡", c.Read<PkDailyChallengeResponse>(MsgIdEnum.MSG_PK_DAILY_CHALLENGE).combat.guest_team.combater.Single().name);

                    // Off the welfare's map, no exp.
                    r.SceneId = 16;
                    Then(c, MsgIdEnum.MSG_GET_FALLEN_WELFARE_EXP, new GetFallenWelfareExpRequest());
                    Assert.Equal(0, r.Exp);
                    r.SceneId = StandInServer.State.WelfareMap;
                    c.Send(MsgIdEnum.MSG_GET_FALLEN_WELFARE_EXP, new GetFallenWelfareExpRequest());
                    Assert.Equal(10, c.Read<GetFallenWelfareExpResponse>(MsgIdEnum.MSG_GET_FALLEN_WELFARE_EXP).drop.Single().num);
                    Assert.Equal(10, r.Exp);

                    // The level-up gifts: level 1's once, level 5's not at level 1.
                    foreach (var want in new[] { ClaimLevelingActivityRewardResponse.Result.OK, ClaimLevelingActivityRewardResponse.Result.REPEAT_ERROR })
                    {
                        c.Send(MsgIdEnum.MSG_CLAIM_LEVELING_ACTIVITY_REWARD, new ClaimLevelingActivityRewardRequest { cfg_id = 1 });
                        Assert.Equal((int)want, c.Read<ClaimLevelingActivityRewardResponse>(MsgIdEnum.MSG_CLAIM_LEVELING_ACTIVITY_REWARD).result);
                    }
                    c.Send(MsgIdEnum.MSG_CLAIM_LEVELING_ACTIVITY_REWARD, new ClaimLevelingActivityRewardRequest { cfg_id = 2 });
                    Assert.Equal((int)ClaimLevelingActivityRewardResponse.Result.LEVEL_ERROR, c.Read<ClaimLevelingActivityRewardResponse>(MsgIdEnum.MSG_CLAIM_LEVELING_ACTIVITY_REWARD).result);
                    Assert.Equal(Tuple.Create(12, 6200 + 1000 * times), Tuple.Create(r.Material(209001).count, r.Gold));

                    // Exploring a map the role does not stand on is refused: the answer stops the client's exploration.
                    r.SceneId = 16;
                    c.Send(MsgIdEnum.MSG_START_MAP_EXPLORATION, new StartMapExplorationRequest { map_config_id = 1 });
                    c.Read<CancelMapExplorationResponse>(MsgIdEnum.MSG_CANCEL_MAP_EXPLORATION);
                    Assert.Equal(0, r.ExploreMap);
                    // The time away claimed once, and three times over only for the diamonds it costs.
                    r.AwayFights = 2;
                    r.RedDiamond = r.BlueDiamond = 1;
                    Then(c, MsgIdEnum.MSG_CLAIM_OFFLINE_EXPLORATION_REWARD, new ClaimOfflineExplorationRewardRequest { claim_multiple = 3 });
                    Assert.Equal(2, r.AwayFights);
                    c.Send(MsgIdEnum.MSG_CLAIM_OFFLINE_EXPLORATION_REWARD, new ClaimOfflineExplorationRewardRequest { claim_multiple = 1 });
                    c.Read<ClaimOfflineExplorationRewardResponse>(MsgIdEnum.MSG_CLAIM_OFFLINE_EXPLORATION_REWARD);
                    Then(c, MsgIdEnum.MSG_CLAIM_OFFLINE_EXPLORATION_REWARD, new ClaimOfflineExplorationRewardRequest { claim_multiple = 1 });
                    Assert.Equal(0, r.AwayFights);
                }
            }
            finally { server.Stop(); }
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
