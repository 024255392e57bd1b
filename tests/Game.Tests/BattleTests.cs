using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    /// <summary>The battle, the chapters and the world boss: from the map's HUD as the README runs them, and the
    /// server stand-in's rules through the protocol, as another program would speak it.</summary>
    public class BattleTests
    {
        const string Level = "Scene_SelectLevel/UI_SelectLevel/Root/Panel/";
        const string Fight = "UI/UI_Battle/Root/";
        const string Result = "UI/UI_Result/Root/Panel/";
        const string Tip = "UI/UI_CommonTipsAuto/Root/Panel/Content";

        static StandInServer.State.Role Role(Play play) { return play.Server.State.Accounts["alice"].Roles[0]; }

        /// <summary>From the map to the chapter screen, then into the fight of the chosen level.</summary>
        static void EnterLevel(Play play, int index)
        {
            if (!play.Shown(Level + "Info/Detail/Btn2"))
            {
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Normal/Btns/Btn_210012");
                play.WaitFor(Level + "Info/Detail/Btn2");
            }
            play.Do("click " + Level + "Info/List/ScrollViewNormal/UIGrid/" + index);
            play.Do("click " + Level + "Info/Detail/Btn2");
            play.WaitFor(Fight + "Panel/Anchor_BR/SkillGrid/Skill_1011");
        }

        /// <summary>Presses a skill until the server has played the role's round with it and the opponents' after.</summary>
        static void UseSkill(Play play, int skillId)
        {
            var role = Role(play);
            int rounds = role.Fight.RoundId;
            play.Until(() =>
            {
                if (role.Fight == null || role.Fight.RoundId > rounds) return true;
                play.Command("click " + Fight + "Panel/Anchor_BR/SkillGrid/Skill_" + skillId);
                play.Command("wait 0.5");
                return false;
            });
            play.Until(() => role.Fight == null || role.Fight.Over || (!role.Fight.InRound && role.Fight.Turns.Count == 0));
        }

        [Fact]
        public void FightTakesHpByTheRuleEachRoundAndSurrenderLosesWithoutReward()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = Role(play);
                EnterLevel(play, 0);
                var fight = role.Fight;

                // A fire bomb from the bag on the wolf: its blast, the role's attack 50 * 200% - defence 5 = 95 of
                // the wolf's 120, is the role's round; the wolf bites back 45 - 25 = 20 of the role's 450 (its place
                // in the formation is 1). The head infos' bars show what the server computed.
                int rounds = fight.RoundId;
                play.Do("click " + Fight + "Panel/Anchor_BR/CombatItemGrid/110001");
                play.WaitFor("UI/UI_SelectCombatItemTarget/Root/Panel/Anchor_BR/PosRight/6");
                play.Do("click UI/UI_SelectCombatItemTarget/Root/Panel/Anchor_BR/PosRight/6");
                play.Until(() => fight.RoundId > rounds && !fight.InRound && fight.Turns.Count == 0);
                Assert.Equal(25, fight.Guest[0].Hp);
                Assert.Equal(430, fight.Me.Hp);
                Assert.Equal(2, role.Bag.combat_item[0].count);
                play.Until(() => play.Label(Fight + "HeadInfo/HeadInfo_6/Basic/HpBar") == "0.21");
                Assert.Equal("0.96", play.Label(Fight + "HeadInfo/HeadInfo_1/Basic/HpBar"));
                Assert.Equal("2", play.Label(Fight + "Panel/Anchor_BR/CombatItemGrid/110001/Count"));

                // Speed-up is the code's: below level 15 it only tips.
                play.Do("click " + Fight + "Panel/Anchor_TL/BgTL/Grid/BtnSpeedUp");
                play.WaitFor(Tip);
                Assert.Equal("15級開啟加速", play.Label(Tip));

                // Surrender: the popup, then the loss; no stars, no gold, no power spent.
                play.Do("click " + Fight + "Panel/Anchor_TR/Escape");
                play.WaitFor("UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.WaitFor(Result + "Lose");
                Assert.True(fight.Over && !fight.Won);
                Assert.Null(role.Fight);
                Assert.False(role.Stars.ContainsKey(10001));
                Assert.Equal(5000, role.Gold);
                Assert.Equal(100, role.PhysicalPower);
            }
        }

        [Fact]
        public void ChapterLevelWonGivesStarsThenSweepStarBoxAndBuyingChallengesBack()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = Role(play);

                // Level 1 in two rounds: its stars, gold, exp and physical power reach the role.
                EnterLevel(play, 0);
                UseSkill(play, 1011);
                UseSkill(play, 1021);
                play.WaitFor(Result + "Win/Basic/Gold");
                play.Until(() => play.Label(Result + "Win/Basic/Gold") == "100" && play.Label(Result + "Win/Basic/Exp") == "60");
                Assert.Equal(3, role.Stars[10001]);
                Assert.Equal(5100, role.Gold);
                play.WaitFor(Result + "Common/BtnOK");
                play.Until(() => { play.Command("click " + Result + "Common/BtnOK"); play.Command("wait 0.5"); return play.Shown(Level + "Info/Detail/Btn1"); });
                play.Until(() => play.Label(Level + "Anchor_Bottom/Star/stars/starNum") == "3/9");

                // Sweeping the cleared level spends its last challenge and power, and pays again.
                play.Do("click " + Level + "Info/Detail/Btn1");
                play.WaitFor(Result + "Common/BtnOK");
                Assert.Equal(0, role.ChallengesLeft(10001));
                Assert.Equal(90, role.PhysicalPower);
                Assert.Equal(5200, role.Gold);
                // Its 60 exp on the fight's 60 make the 100 that level 2 takes (LevelXp): 20 count on.
                Assert.Equal(2, role.Level);
                Assert.Equal(20, role.Exp);
                play.Until(() => { play.Command("click " + Result + "Common/BtnOK"); play.Command("wait 0.5"); return !play.Shown(Result + "Common/BtnOK"); });

                // The three-star box: its rewards go into the role.
                play.Do("click " + Level + "Anchor_Bottom/Star/rate/StarPanel/4");
                play.WaitFor("UI/UI_SelectLevelTips/Root/Panel/BtnReceive");
                play.Do("click UI/UI_SelectLevelTips/Root/Panel/BtnReceive");
                play.Until(() => role.Claimed.Contains(103));
                Assert.Equal(5400, role.Gold);

                // No challenge left: fighting asks to buy them back for red diamonds.
                play.Do("click " + Level + "Info/Detail/Btn2");
                play.WaitFor("UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.Until(() => role.ChallengesLeft(10001) == 2);
                Assert.Equal(300 + 5 - 20, role.RedDiamond);

                // Sweeping a level not cleared with three stars is the code's tip, and nothing is sent.
                play.Do("click " + Level + "Info/List/ScrollViewNormal/UIGrid/1");
                play.Do("click " + Level + "Info/Detail/Btn1");
                play.WaitFor(Tip);
                Assert.Equal("三星通關後才能掃蕩", play.Label(Tip));
                Assert.Equal(2, role.ChallengesLeft(10002));

                // Level 2's two wolves: a tap on the right one (its feet at 692,410 on the screen) makes it the
                // target, and the strike (level 2: attack 60 * 150% - 5 = 85) takes its HP, not the other's.
                play.Do("click " + Level + "Info/Detail/Btn2");
                play.WaitFor(Fight + "Panel/Anchor_BR/SkillGrid/Skill_1011");
                var fight = role.Fight;
                play.Until(() => fight.Target == 6);
                play.Until(() => { play.Command("touch 692 415"); play.Command("wait 0.5"); return fight.Target == 7; });
                UseSkill(play, 1011);
                Assert.Equal(35, fight.Guest.First(g => g.Position == 7).Hp);
                Assert.Equal(120, fight.Guest.First(g => g.Position == 6).Hp);
            }
        }

        [Fact]
        public void WorldBossIsInspiredFoughtAndKilledThenClosedUntilItsNextDay()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = Role(play);
                var state = play.Server.State;
                const string Enter = "UI/UI_WorldBossEnter/Root/Panel_Top/";
                const string Tips = "UI/UI_Map/Root/WorldBoss/UI_WorldBossTips/";
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Normal/Btns/Btn_210033");
                play.WaitFor(Enter + "Button_Enter");
                Assert.Equal("首領已出現", play.Label(Enter + "TipsPanel/tipsLabel"));
                play.Do("click " + Enter + "Button_Enter");
                play.WaitFor(Tips + "Bottom/BtnGo");

                // The basic inspire: 10 blue diamonds for 10% more attack (55: 82 - 10 = 72 a strike).
                int blue = role.BlueDiamond;
                play.Do("click " + Tips + "Left/nerve/basic");
                play.WaitFor("UI/UI_WorldBossInspire/Root/Panel/Inspire/basic/BtnActive");
                play.Do("click UI/UI_WorldBossInspire/Root/Panel/Inspire/basic/BtnActive");
                play.Until(() => role.BlueDiamond == blue - 10);
                Assert.Equal(10, state.Inspired[role.Id]);

                // Another role has left the boss 200 HP: the role walks up, fights and kills it in three rounds.
                lock (state) state.BossHp = 200;
                play.Do("click " + Tips + "Bottom/BtnGo");
                play.WaitFor(Fight + "Panel/Anchor_BR/SkillGrid/Skill_1011");
                UseSkill(play, 1011);
                Assert.Equal(128, state.BossHp);
                UseSkill(play, 1021);
                UseSkill(play, 1011);
                play.WaitFor("UI/UI_WorldBossDead/Root/Panel/attack/count");
                Assert.Equal("200", play.Label("UI/UI_WorldBossDead/Root/Panel/attack/count"));
                Assert.Equal("Hero1", state.BossKiller);
                Assert.Equal(DateTime.Today.AddDays(1), state.BossDay);

                // Back in the boss's map, the reward of the first rank (the killer's gold twice) and of the damage.
                play.WaitFor("UI/UI_WorldBossReward/Root/Panel/infoBg/exitButton", 40);
                Assert.Equal("排名第1", play.Label("UI/UI_WorldBossReward/Root/Panel/infoBg/LabelrankReward"));
                Assert.Equal(5000 + 200 * 110 / 200 + 1000, role.Gold);

                // Entering again: the code's tip that it has gone, and the enter button does nothing.
                play.Do("click UI/UI_WorldBossReward/Root/Panel/infoBg/exitButton");
                play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_TR/Normal/Btns/Btn_210033", 40);
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Normal/Btns/Btn_210033");
                play.WaitFor(Enter + "Button_Enter");
                play.Until(() => play.Label(Enter + "TipsPanel/tipsLabel") == "首領已離開，每天00:00開啟");
                play.Command("click " + Enter + "Button_Enter");
                play.Command("wait 2");
                Assert.True(play.Shown(Enter + "Button_Enter"));
                Assert.Null(role.Fight);
            }
        }

        // ---- the server's rules, through the protocol ----

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        sealed class Server : IDisposable
        {
            public readonly StandInServer.GameServer Game = new StandInServer.GameServer(FreePort(), FreePort(), FreePort(), FreePort());
            public Server() { Game.Start(); }
            public void Dispose() { Game.Stop(); }
        }

        static ChallengeCombatResponse Challenge(Play.Client c, int level)
        {
            c.Send(MsgIdEnum.MSG_CHALLENGE_COMBAT, new ChallengeCombatRequest { combat_type = CombatType.COMBAT_CHAPTER_LEVEL, challenge_cfg_id = level / 10000, chapter_level_cfg_id = level });
            return c.Read<ChallengeCombatResponse>(MsgIdEnum.MSG_CHALLENGE_COMBAT);
        }

        [Fact]
        public void LevelsOpenInOrderAndSkillsKeepTheirCoolDownAndEnergy()
        {
            using (var server = new Server())
            using (var c = new Play.Client(server.Game, "bob", "Hero2"))
            {
                Assert.Equal(CombatChallengeFailType.MAP_NOT_OPEN, Challenge(c, 10002).fail_type);
                var res = Challenge(c, 10001);
                Assert.Equal(CombatChallengeFailType.CHALLENGE_OK, res.fail_type);
                Assert.Equal(1001, res.combat_cfg_id);
                Assert.Equal(3001, res.combat.guest_team.combater[0].config_id);
                c.Send(MsgIdEnum.MSG_START_COMBAT, new StartCombatRequest());
                c.Read<StartRunPush>(MsgIdEnum.PUSH_START_RUN);

                // The burst costs 40 of 50 energy and hits every opponent: 50 * 120% - 5 = 55.
                c.Send(MsgIdEnum.MSG_USE_SKILL, new UseSkillRequest { position_id = 1, skill_id = 1021, main_target_position = 6 });
                Assert.Equal(0, c.Read<UseSkillResponse>(MsgIdEnum.MSG_USE_SKILL).result);
                var round = c.Read<StartRoundPush>(MsgIdEnum.PUSH_START_ROUND);
                Assert.Equal(55, round.skill_target[0].damage);
                Assert.Equal(65, round.sync_combater.First(x => x.position == 6).hp);
                Assert.Equal(10, round.sync_combater.First(x => x.position == 1).energy);

                // Still cooling down: refused with the seconds left; a skill of another profession: refused.
                c.Send(MsgIdEnum.MSG_USE_SKILL, new UseSkillRequest { position_id = 1, skill_id = 1021 });
                var cd = c.Read<UseSkillResponse>(MsgIdEnum.MSG_USE_SKILL);
                Assert.Equal(2, cd.result);
                Assert.InRange(cd.skill_cd, 1, 8);
                c.Send(MsgIdEnum.MSG_USE_SKILL, new UseSkillRequest { position_id = 1, skill_id = 2011 });
                Assert.Equal(1, c.Read<UseSkillResponse>(MsgIdEnum.MSG_USE_SKILL).result);

                // The round ends; the wolf bites back (45 - 25 = 20).
                c.Send(MsgIdEnum.MSG_END_ROUND, new EndRoundRequest { round_id = round.round_id });
                Assert.True(c.Read<EndRoundResponse>(MsgIdEnum.MSG_END_ROUND).running);
                var bite = c.Read<StartRoundPush>(MsgIdEnum.PUSH_START_ROUND);
                Assert.Equal(6, bite.skill_emitter.position_id);
                Assert.Equal(20, bite.skill_target[0].damage);
                Assert.Equal(430, bite.sync_combater.First(x => x.position == 1).hp);

                // Auto: once the bite ends, the server plays the role's strongest ready skill (the burst cools
                // down; the strike's 150% before the learned skill's 130%) and tells the client so.
                c.Send(MsgIdEnum.MSG_ENABLE_AI, new EnableAiRequest { enabled = true });
                c.Read<EnableAiResponse>(MsgIdEnum.MSG_ENABLE_AI);
                c.Send(MsgIdEnum.MSG_END_ROUND, new EndRoundRequest { round_id = bite.round_id });
                Assert.Equal(1011, c.Read<UseSkillPush>(MsgIdEnum.PUSH_USE_SKILL).skill_id);
                Assert.Equal(0, c.Read<StartRoundPush>(MsgIdEnum.PUSH_START_ROUND).sync_combater.First(x => x.position == 6).hp);
            }
        }

        [Fact]
        public void CombatItemsComeFromTheBagAndTheFormationsPetsTakeTheirTurns()
        {
            using (var server = new Server())
            using (var c = new Play.Client(server.Game, "bob", "Hero2"))
            {
                var role = server.Game.State.RoleById(c.RoleId);
                role.Stars[10001] = 3;
                role.Pets[0].formation_slot = 0;
                role.Bag.combat_item[0].count = 1;
                var res = Challenge(c, 10002);
                Assert.Equal(new[] { 1, 0 }, res.combat.host_team.combater.Select(x => x.position_id));
                c.Send(MsgIdEnum.MSG_START_COMBAT, new StartCombatRequest());
                c.Read<StartRunPush>(MsgIdEnum.PUSH_START_RUN);

                // The last fire bomb leaves the bag; its blast (50 * 200% - 5 = 95) is the role's round.
                c.Send(MsgIdEnum.MSG_USE_COMBAT_ITEM, new UseCombatItemRequest { position_id = 1, item_cfg_id = 110001, main_target_position = 7 });
                Assert.Equal(0, c.Read<UseCombatItemResponse>(MsgIdEnum.MSG_USE_COMBAT_ITEM).result);
                var blast = c.Read<StartRoundPush>(MsgIdEnum.PUSH_START_ROUND);
                Assert.Equal(95, blast.skill_target.Single(t => t.position_id == 7).damage);
                Assert.Empty(role.Bag.combat_item);

                // The pet (attack 110) finishes the role's target; the other wolf bites the front of the side, the
                // pet, whose defence 88 leaves it the least hit, 1.
                c.Send(MsgIdEnum.MSG_END_ROUND, new EndRoundRequest { round_id = blast.round_id });
                var pet = c.Read<StartRoundPush>(MsgIdEnum.PUSH_START_ROUND);
                Assert.Equal(0, pet.skill_emitter.position_id);
                Assert.True(pet.skill_target.Single(t => t.position_id == 7).kill_ok);
                c.Send(MsgIdEnum.MSG_END_ROUND, new EndRoundRequest { round_id = pet.round_id });
                var bite = c.Read<StartRoundPush>(MsgIdEnum.PUSH_START_ROUND);
                Assert.Equal(6, bite.skill_emitter.position_id);
                Assert.Equal(1, bite.skill_target.Single(t => t.position_id == 0).damage);

                // None left: refused, and nothing is played.
                c.Send(MsgIdEnum.MSG_END_ROUND, new EndRoundRequest { round_id = bite.round_id });
                c.Send(MsgIdEnum.MSG_USE_COMBAT_ITEM, new UseCombatItemRequest { position_id = 1, item_cfg_id = 110001, main_target_position = 6 });
                Assert.Equal(2, c.Read<UseCombatItemResponse>(MsgIdEnum.MSG_USE_COMBAT_ITEM).result);
                Assert.Equal(bite.round_id, role.Fight.RoundId);
            }
        }

        [Fact]
        public void SweepNeedsThreeStarsAndChallengesAreBoughtBackThreeTimesAtRisingPrices()
        {
            using (var server = new Server())
            using (var c = new Play.Client(server.Game, "bob", "Hero2"))
            {
                var role = server.Game.State.RoleById(c.RoleId);
                c.Send(MsgIdEnum.MSG_SWEEP_CHAPTER_LEVEL, new SweepChapterLevelRequest { chapter_cfg_id = 1, level_cfg_id = 10001, count = 1 });
                Assert.Equal(SweepChapterLevelResponse.SweepResultType.SWEEP_RESULT_NOT_ENOUGH_CHALLENGE_COUNT, c.Read<SweepChapterLevelResponse>(MsgIdEnum.MSG_SWEEP_CHAPTER_LEVEL).result);

                role.Stars[10001] = 3;
                c.Send(MsgIdEnum.MSG_SWEEP_CHAPTER_LEVEL, new SweepChapterLevelRequest { chapter_cfg_id = 1, level_cfg_id = 10001, count = 2 });
                Assert.Equal(SweepChapterLevelResponse.SweepResultType.SWEEP_RESULT_OK, c.Read<SweepChapterLevelResponse>(MsgIdEnum.MSG_SWEEP_CHAPTER_LEVEL).result);
                Assert.Equal(0, role.ChallengesLeft(10001));
                Assert.Equal(5200, role.Gold);
                Assert.Equal(90, role.PhysicalPower);
                Assert.Equal(2, role.Level);
                Assert.Equal(20, role.Exp);

                foreach (int price in new[] { 20, 40, 60 })
                {
                    int red = role.RedDiamond;
                    c.Send(MsgIdEnum.MSG_RESET_CHALLENGE_COUNT, new ResetChallengeCountRequest { chapter_cfg_id = 1, level_cfg_id = 10001 });
                    c.Read<ResetChallengeCountResponse>(MsgIdEnum.MSG_RESET_CHALLENGE_COUNT);
                    Assert.Equal(red - price, role.RedDiamond);
                    Assert.Equal(2, role.ChallengesLeft(10001));
                }
                c.Send(MsgIdEnum.MSG_RESET_CHALLENGE_COUNT, new ResetChallengeCountRequest { chapter_cfg_id = 1, level_cfg_id = 10001 });
                c.Send(MsgIdEnum.MSG_GET_CHAPTER_LIST, new GetChapterListRequest());
                var chapters = c.Read<GetChapterListResponse>(MsgIdEnum.MSG_GET_CHAPTER_LIST);
                Assert.Equal(3, chapters.chapter[0].easy_level[0].buy_count);
                Assert.Equal(180, role.RedDiamond);
            }
        }

        static ChallengeCombatResponse ChallengeBoss(Play.Client c)
        {
            c.Send(MsgIdEnum.MSG_CHALLENGE_COMBAT, new ChallengeCombatRequest { combat_type = CombatType.COMBAT_WORLD_BOSS });
            return c.Read<ChallengeCombatResponse>(MsgIdEnum.MSG_CHALLENGE_COMBAT);
        }

        [Fact]
        public void WorldBossHpIsSharedAndItsKillRanksAndPaysEveryRoleThatHitIt()
        {
            using (var server = new Server())
            using (var a = new Play.Client(server.Game, "bob", "Hero2"))
            using (var b = new Play.Client(server.Game, "carol", "Hero3"))
            {
                var state = server.Game.State;
                foreach (var c in new[] { a, b })
                {
                    Assert.Equal(CombatChallengeFailType.CHALLENGE_OK, ChallengeBoss(c).fail_type);
                    c.Send(MsgIdEnum.MSG_START_COMBAT, new StartCombatRequest());
                    c.Read<StartRunPush>(MsgIdEnum.PUSH_START_RUN);
                }
                // Each strike (50 * 150% - 10 = 65) takes from the one HP both fights show.
                a.Send(MsgIdEnum.MSG_USE_SKILL, new UseSkillRequest { position_id = 1, skill_id = 1011 });
                Assert.Equal(435, a.Read<StartRoundPush>(MsgIdEnum.PUSH_START_ROUND).sync_combater.First(x => x.position == 6).hp);
                b.Send(MsgIdEnum.MSG_USE_SKILL, new UseSkillRequest { position_id = 1, skill_id = 1011 });
                Assert.Equal(370, b.Read<StartRoundPush>(MsgIdEnum.PUSH_START_ROUND).sync_combater.First(x => x.position == 6).hp);

                // Carol gives up: her damage stays hers, the fight pays her 65 exp and 32 gold.
                int gold = state.RoleById(b.RoleId).Gold;
                b.Send(MsgIdEnum.MSG_SURRENDER, new SurrenderRequest());
                b.Read<EndCombatPush>(MsgIdEnum.PUSH_END_COMBAT);
                b.Send(MsgIdEnum.MSG_GET_COMBAT_RESULT, new GetCombatResultRequest { combat_type = CombatType.COMBAT_WORLD_BOSS });
                var result = b.Read<GetCombatResultResponse>(MsgIdEnum.MSG_GET_COMBAT_RESULT).world_boss_combat_result;
                Assert.False(result.is_win);
                Assert.Equal(65, result.combat_total_damage);
                Assert.Equal(gold + 32, state.RoleById(b.RoleId).Gold);

                // Bob finishes it: both are told, ranked by damage, and paid by rank (the killer's gold twice); the
                // boss is gone until tomorrow.
                int bobGold = state.RoleById(a.RoleId).Gold;
                lock (state) state.BossHp = 50;
                int round = 1;
                a.Send(MsgIdEnum.MSG_END_ROUND, new EndRoundRequest { round_id = round });
                a.Read<StartRoundPush>(MsgIdEnum.PUSH_START_ROUND);
                a.Send(MsgIdEnum.MSG_END_ROUND, new EndRoundRequest { round_id = round + 1 });
                a.Send(MsgIdEnum.MSG_USE_SKILL, new UseSkillRequest { position_id = 1, skill_id = 1011 });
                a.Read<StartRoundPush>(MsgIdEnum.PUSH_START_ROUND);
                a.Send(MsgIdEnum.MSG_END_ROUND, new EndRoundRequest { round_id = round + 2 });
                var mine = a.Read<EndBossCombatPush>(MsgIdEnum.PUSH_END_BOSS_COMBAT);
                var hers = b.Read<EndBossCombatPush>(MsgIdEnum.PUSH_END_BOSS_COMBAT);
                Assert.Equal(new[] { 1, 2 }, new[] { mine.rank, hers.rank });
                Assert.Equal("Hero2", hers.terminator_name);
                Assert.Equal(bobGold + 500 * 2, mine.change.new_gold);
                Assert.Equal(gold + 32 + 300, hers.change.new_gold);
                Assert.Equal(CombatChallengeFailType.ACTIVITY_NOT_OPEN, ChallengeBoss(b).fail_type);
                Assert.Equal(500, state.BossHp);
            }
        }
    }
}
