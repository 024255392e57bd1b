/*
 * Plays two fights from the map and checks the server's role record after each: one that exploring
 * a map brings, and one against a refreshed monster shown on the village. Read takes the lock on
 * play.Server.State around every getter, so a tuple of fields comes from one locked read and not
 * from a record caught between updates. FirstTask runs before exploring because it unlocks the map
 * that is explored. Each fight is won by clicking two skills once a second until the server clears
 * the role's Fight.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    /// <summary>Map exploration's fights and the refreshed monsters, from the map as the README runs them, against the
    /// server stand-in.</summary>
    public class MonstersTests
    {
        const string Tl = "UI/UI_Map/Root/Panel/M_Anchor_TL/Normal/Btns/";
        /// <summary>
        /// The battle screen's skill buttons; the two skills under it are clicked in turns to win
        /// each fight.
        /// </summary>
        const string Skills = "UI/UI_Battle/Root/Panel/Anchor_BR/SkillGrid/";

        static StandInServer.State.Role Role(Play play) { return play.Server.State.Accounts["alice"].Roles[0]; }

        /// <summary>
        /// Locking the same State object that the monster test locks keeps each read atomic with
        /// the server's changes.
        /// </summary>
        static T Read<T>(Play play, Func<StandInServer.State.Role, T> what) { lock (play.Server.State) return what(Role(play)); }

        /// <summary>The first task, which unlocks the village (map 16) for exploring.</summary>
        static void FirstTask(Play play)
        {
            // The first task's tip on the map starts the task; its dialog and reward screens are
            // then dismissed in order.
            play.Do("click UI/UI_Map/Root/Panel/M_Anchor_TL/Normal/Dummy_Navigation/TaskTips/Grid/item(Clone)");
            foreach (string path in new[] { "UI/UI_Dialog/Root/Panel/M_Anchor_BR/BtnContinue", "UI/UI_TaskReward/Root/Panel/Task/BtnExit" })
            {
                play.WaitFor(path);
                // A click can land before the button reacts, so each screen's button is clicked
                // again every 0.3 until it hides.
                play.Until(() => { play.Command("click " + path); play.Command("wait 0.3"); return !play.Shown(path); });
            }
        }

        [Fact]
        public void AnExplorationFightComesEachCycleAndAWinPaysItsChapterLevel()
        {
            const string Board = "UI/UI_Map/Root/Panel/M_Anchor_R/MapExplore/Board/";
            using (var play = new Play())
            {
                play.ToMap();
                FirstTask(play);
                play.Do("click " + Tl + "Btn_210041");
                play.WaitFor("UI/UI_MapExplore/Root/Panel/MapTab/ScrollView/Grid/MapCard(Clone)/Btn_16");
                // Card Btn_16 is the village map that the first task unlocked; exploring starts
                // once the board's stop button shows.
                play.Do("click UI/UI_MapExplore/Root/Panel/MapTab/ScrollView/Grid/MapCard(Clone)/Btn_16");
                play.WaitFor(Board + "BtnStop");
                // Gold before the fight, the base for the +100 check after it.
                int gold = Read(play, r => r.Gold);

                // Misc 380003: a fight within 30-36 s, the map's first (level 10001: a wolf, 60 exp and 100 gold).
                play.WaitFor(Skills + "Skill_1011", 60);
                // The fight must be an exploration fight with combat 1001, not some other fight.
                Assert.Equal(Tuple.Create(CombatType.COMBAT_MAP_EXPLORATION, 1001), Read(play, r => Tuple.Create(r.Fight.Type, r.Fight.Combat)));
                // The loop ends when the server has no fight for the role, however many rounds the
                // win takes.
                play.Until(() => { play.Command("click " + Skills + "Skill_1011"); play.Command("click " + Skills + "Skill_1021"); play.Command("wait 1"); return Read(play, r => r.Fight == null); });
                play.WaitFor(Board + "BtnStop");
                // Gold +100, level 2, map 16 and one counted fight, all read in one locked call.
                Assert.Equal(Tuple.Create(gold + 100, 2, 16, 1), Read(play, r => Tuple.Create(r.Gold, r.Level, r.ExploreMap, r.ExploreFights)));
                Assert.Equal("5200", play.Label("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/Coin/Label"));
                // Exploring hosts the fight below the level that shows the hosting button, too.
                Assert.DoesNotContain("Exception", play.Log());
            }
        }
        [Fact]
        public void RefreshedMonstersAreOutOnTheVillageAndAWonFightTakesOneAwayForEveryone()
        {
            const string Heads = "UI/UI_Map/Root/HeadInfo/Panel3/", Dialog = "UI/UI_Dialog/Root/Panel/M_Anchor_BR/BtnChallengeRareMonster";
            using (var play = new Play())
            {
                play.ToMap();
                play.Command("wait 3");
                // The last refresh (RareMonsterTime 12:00, a day's stay by Misc 220016) put the wolf and the bear out.
                Assert.Equal(new[] { "灰狼", "黑熊" }, new[] { "3001", "3003" }.Select(m => play.Label(Heads + m + "/Basic/Name")));
                play.Do("click " + Tl + "Btn_210034");
                play.WaitFor("UI/UI_RandomBattles/Root/Panel/LabelTip");
                Assert.Equal("怪物已出現", play.Label("UI/UI_RandomBattles/Root/Panel/LabelTip"));
                // While monsters are out, the next-refresh time is hidden.
                Assert.False(play.Shown("UI/UI_RandomBattles/Root/Panel/NextFefreshTime"));
                play.Do("click UI/UI_RandomBattles/Root/Panel/BtnClose");

                // The wolf, right of the role: its dialog's challenge, then the fight (70 + 55 of its 120 HP).
                play.Do("touch 1004 300");
                play.WaitFor(Dialog);
                play.Do("click " + Dialog);
                play.WaitFor(Skills + "Skill_1011", 60);
                // The fight started from the monster dialog must use the server's rare-monster
                // combat.
                Assert.Equal(StandInServer.State.RareCombat, Read(play, r => r.Fight.Combat));
                play.Until(() => { play.Command("click " + Skills + "Skill_1011"); play.Command("click " + Skills + "Skill_1021"); play.Command("wait 1"); return Read(play, r => r.Fight == null); });
                // After the win only one monster, 16002, is still out on the server, so the beaten
                // one is gone for every role.
                lock (play.Server.State) Assert.Equal(new[] { 16002 }, play.Server.State.RareOut.Keys.ToArray());
                // The result screen is dismissed with retries until the map panel shows again.
                play.Until(() => { play.Command("click UI/UI_Result/Root/Panel/Common/BtnOK"); play.Command("wait 1"); return play.Shown("UI/UI_Map/Root/Panel"); });
                // The client's heads match the server: head 3001 is gone and 3003 is still shown.
                play.Until(() => !play.Shown(Heads + "3001") && play.Shown(Heads + "3003"));
            }
        }
    }
}
