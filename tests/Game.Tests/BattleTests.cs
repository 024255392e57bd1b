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
                // The boss is out all day, its countdown to the next day runs in the day's last 25 minutes (the
                // client's): the stand-in's clock is at noon.
                play.Server.State.Shift = DateTime.Today.AddHours(12) - DateTime.Now;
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
                Assert.Equal(state.Clock.Date.AddDays(1), state.BossDay);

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

        [Fact]
        public void AfterTheBossHasGoneTheEnterButtonTakesTheRoleToTheNextOne()
        {
            using (var play = new Play())
            {
                play.Server.State.Shift = DateTime.Today.AddHours(12) - DateTime.Now;
                play.ToMap();
                var state = play.Server.State;
                const string Enter = "UI/UI_WorldBossEnter/Root/Panel_Top/";
                const string Tips = "UI/UI_Map/Root/WorldBoss/UI_WorldBossTips/";
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Normal/Btns/Btn_210033");
                play.WaitFor(Enter + "Button_Enter");
                play.Do("click " + Enter + "Button_Enter");
                play.WaitFor(Tips + "Bottom/BtnGo");
                // Another role's last strike leaves the boss no HP: the role's next look at it says it has gone.
                lock (state) state.BossHp = 0;
                play.Do("wait 11");
                // Out of the boss's map, a new boss is out: the screen, opened on the boss gone (its button off), asks
                // again and shows the new one, and its button takes the role in.
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Info/BtnExitScience");
                play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_TR/Normal/Btns/Btn_210033", 40);
                lock (state) state.BossHp = StandInServer.State.Monsters[StandInServer.State.BossMonster][0];
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TR/Normal/Btns/Btn_210033");
                play.WaitFor(Enter + "Button_Enter");
                play.Until(() => play.Label(Enter + "TipsPanel/tipsLabel") == "首領已出現");
                play.Do("click " + Enter + "Button_Enter");
                play.WaitFor(Tips + "Bottom/BtnGo", 40);
                Assert.False(play.Shown(Enter + "Button_Enter"));
            }
        }
    }
}
