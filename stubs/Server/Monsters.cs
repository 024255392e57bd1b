// Stand-in for the game's servers: the fights of map exploration, and the refreshed (rare) monsters. An exploring
// role's fight is the next of its map's exploration fights (Activity.cs), and a won one pays what the same fight pays
// while the role is away. Rare monsters come out at the refresh times of the RareMonsterTime rows (the group of Misc
// 720003), each node's StartId the RareMonster row that comes out on its map, and stay (Misc 220016 seconds) until
// one role beats it; every role on line is told which maps have one, the roles on that map see it come and go.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using ProtoBuf;

namespace StandInServer
{
    public partial class State
    {
        public partial class Role
        {
            /// <summary>The exploration's fights since it started (the next one is the map's fight after them).</summary>
            public int ExploreFights;
        }

        /// <summary>A rare monster that is out: its RareMonster row, its map, until when it stays, the role
        /// fighting it (0: none).</summary>
        public sealed class Rare
        {
            public int Id, Map, FightBy;
            public DateTime Until;
        }

        /// <summary>The rare monsters out, by row, and the refresh time they came out at.</summary>
        public readonly Dictionary<int, Rare> RareOut = new Dictionary<int, Rare>();
        public DateTime RareNode;

        /// <summary>The combat row of a rare monster's fight (the client's CombatDesc row matches).</summary>
        public const int RareCombat = 12001;

        /// <summary>The RareMonsterTime rows of the group the client counts down to (Misc 720003 Para3).</summary>
        private static IEnumerable<JsonElement> RareTimes
        {
            get
            {
                int group = int.Parse(ConfigRows.Str(ConfigRows.Row("Misc", 720003).Value, "Para3"));
                return ConfigRows.Table("RareMonsterTime").Values.Where(t => ConfigRows.Int(t, "Group") == group);
            }
        }

        private static DateTime At(DateTime day, int hhmm) { return day.Date.AddHours(hhmm / 100).AddMinutes(hhmm % 100); }

        /// <summary>Brings out the monsters of the last refresh time passed (today's, else yesterday's last) if it
        /// is newer than the one they came at, and takes away the ones whose time is over; says which came and
        /// which went.</summary>
        public void RareRefresh(DateTime now, List<Rare> came, List<Rare> went)
        {
            var times = RareTimes.ToList();
            DateTime node = times.SelectMany(t => new[] { At(now, ConfigRows.Int(t, "RefreshTime")), At(now.AddDays(-1), ConfigRows.Int(t, "RefreshTime")) })
                .Where(d => d <= now).DefaultIfEmpty(DateTime.MinValue).Max();
            if (node > RareNode)
            {
                RareNode = node;
                int stay = ConfigRows.Int(ConfigRows.Row("Misc", 220016).Value, "Para1");
                foreach (var t in times.Where(t => At(node, ConfigRows.Int(t, "RefreshTime")) == node))
                {
                    var rare = new Rare { Id = ConfigRows.Int(t, "StartId"), Map = ConfigRows.Int(t, "StartId") / 1000, Until = node.AddSeconds(stay) };
                    RareOut[rare.Id] = rare;
                    came.Add(rare);
                    Console.WriteLine("[game] rare monster {0} out on map {1} until {2:MM-dd HH:mm}", rare.Id, rare.Map, rare.Until);
                }
            }
            foreach (var rare in RareOut.Values.Where(x => x.Until <= now && x.FightBy == 0).ToList())
            {
                RareOut.Remove(rare.Id);
                came.Remove(rare);
                went.Add(rare);
                Console.WriteLine("[game] rare monster {0} gone from map {1}", rare.Id, rare.Map);
            }
        }
    }

    public partial class Handlers
    {
        /// <summary>An exploring role's next fight, against the monsters of the chapter level it is; a win pays that
        /// level's exp and gold as the away reward counts them.</summary>
        private State.Fight ExploreFight(Session s, ChallengeCombatResponse challenge)
        {
            State.Role r = s.Role;
            List<State.Level> levels = r.ExploreMap == 0 ? new List<State.Level>() : State.ExploreLevels(r.ExploreMap);
            if (levels.Count == 0 || r.SceneId != r.ExploreMap)
            {
                challenge.fail_type = CombatChallengeFailType.MAP_NOT_OPEN;
                Console.WriteLine("[game] {0} exploration fight: refused (not exploring here)", r.Name);
                return null;
            }
            State.Level level = levels[r.ExploreFights++ % levels.Count];
            State.Fight f = State.StartFight(r, CombatType.COMBAT_MAP_EXPLORATION, level.Combat, State.Side(r), State.Opponents(level.Monsters));
            f.Result = res =>
            {
                res.map_exploration_combat_result = new MapExplorationCombatResultDto { is_win = f.Won };
                if (!f.Won) return;
                Give(s, MsgIdEnum.MSG_GET_COMBAT_RESULT, "1," + level.Exp + ";" + State.Gold + "," + level.Gold);
                Console.WriteLine("[game] {0} won exploration fight {1} on map {2}: {3} exp, {4} gold, {5} gold now", r.Name, r.ExploreFights, r.ExploreMap, level.Exp, level.Gold, r.Gold);
            };
            Console.WriteLine("[game] {0} exploration fight {1} on map {2}: combat {3}", r.Name, r.ExploreFights, r.ExploreMap, level.Combat);
            return f;
        }

        // ---- refreshed (rare) monsters ----

        /// <summary>Looks each second for a refresh or a monster whose time is over, while roles are on line (from a
        /// role's entering a scene on).</summary>
        private Timer rareTimer;

        private void RareTick()
        {
            var came = new List<State.Rare>();
            var went = new List<State.Rare>();
            lock (state)
            {
                if (Online("game").Count == 0 && rareTimer != null) { rareTimer.Dispose(); rareTimer = null; return; }
                state.RareRefresh(DateTime.Now, came, went);
                if (came.Count + went.Count == 0) return;
                RareMaps();
                foreach (Session to in Online("game"))
                {
                    var push = new NewRareMonsterStatePush();
                    push.monsters.AddRange(came.Where(x => x.Map == to.Role.SceneId).Select(RareDto));
                    if (push.monsters.Count > 0) Reply(to, MsgIdEnum.PUSH_NEW_RARE_MONSTER_STATE, push);
                    foreach (var rare in went.Where(x => x.Map == to.Role.SceneId))
                        Reply(to, MsgIdEnum.PUSH_CHANGE_RARE_MONSTER_STATE, new ChangeRareMonsterStatePush { rare_monster_id = rare.Id, new_state = MonsterState.LM_STATE_DEAD });
                }
            }
        }

        private static RareMonsterDto RareDto(State.Rare rare)
        {
            return new RareMonsterDto
            {
                cfg_id = rare.Id, state = (int)(rare.FightBy == 0 ? MonsterState.LM_STATE_FREE : MonsterState.LM_STATE_COMBAT),
                expiration_time = (int)new DateTimeOffset(rare.Until).ToUnixTimeSeconds(),
            };
        }

        /// <summary>The maps that have rare monsters out, with how many.</summary>
        private List<RareMonsterCountDto> RareCounts()
        {
            return state.RareOut.Values.GroupBy(x => x.Map).Select(g => new RareMonsterCountDto { cfg_id = g.Key, rare_count = g.Count() }).ToList();
        }

        /// <summary>Tells every role on line which maps have rare monsters.</summary>
        private void RareMaps()
        {
            foreach (Session to in Online("game"))
            {
                var push = new HasRareMonsterMapPush();
                push.monster_count.AddRange(RareCounts());
                Reply(to, MsgIdEnum.PUSH_HAS_RARE_MONSTER_MAP, push);
            }
        }

        /// <summary>What a role entering a scene is told: the maps with rare monsters and the ones on this scene.</summary>
        private EnterSceneResponse SceneMonsters(int scene)
        {
            var res = new EnterSceneResponse();
            lock (state)
            {
                if (rareTimer == null) rareTimer = new Timer(_ => RareTick(), null, 1000, 1000);
                var none = new List<State.Rare>();
                state.RareRefresh(DateTime.Now, none, none);
                res.monster_count.AddRange(RareCounts());
                res.rare_monster.AddRange(state.RareOut.Values.Where(x => x.Map == scene).Select(RareDto));
            }
            return res;
        }

        /// <summary>A fight against a rare monster that is out on the role's map, free, and within the row's level
        /// limit; the monster fights no one else meanwhile, and a win takes it away for everyone.</summary>
        private State.Fight RareMonsterFight(Session s, ChallengeCombatRequest req, ChallengeCombatResponse res)
        {
            State.Role r = s.Role;
            State.Rare rare;
            JsonElement? row = ConfigRows.Row("RareMonster", req.challenge_cfg_id);
            if (!state.RareOut.TryGetValue(req.challenge_cfg_id, out rare) || rare.Map != r.SceneId || row == null)
                res.fail_type = CombatChallengeFailType.MONSTER_IS_MISS;
            else if (rare.FightBy != 0)
                res.fail_type = CombatChallengeFailType.MONSTER_IS_COMBAT;
            else if (r.Level < ConfigRows.Int(row.Value, "LevelLimit"))
                res.fail_type = CombatChallengeFailType.ACTIVITY_LEVEL_NOT_ENOUGH;
            Console.WriteLine("[game] {0} fights rare monster {1}: {2}", r.Name, req.challenge_cfg_id, res.fail_type);
            if (res.fail_type != CombatChallengeFailType.CHALLENGE_OK) return null;
            rare.FightBy = r.Id;
            RareState(rare, MonsterState.LM_STATE_COMBAT);
            State.Fight f = State.StartFight(r, CombatType.COMBAT_RARE_MONSTER, State.RareCombat, State.Side(r),
                State.Opponents(new[] { ConfigRows.Int(row.Value, "MonsterDescId") }));
            f.Ended = won =>
            {
                rare.FightBy = 0;
                if (won) state.RareOut.Remove(rare.Id);
                Console.WriteLine("[game] {0} {1} rare monster {2}", r.Name, won ? "beat" : "lost to", rare.Id);
                RareState(rare, won ? MonsterState.LM_STATE_DEAD : MonsterState.LM_STATE_FREE);
                if (won) RareMaps();
            };
            return f;
        }

        /// <summary>Tells the roles on the monster's map its new state.</summary>
        private void RareState(State.Rare rare, MonsterState now)
        {
            foreach (Session to in Online("game").Where(x => x.Role.SceneId == rare.Map))
                Reply(to, MsgIdEnum.PUSH_CHANGE_RARE_MONSTER_STATE, new ChangeRareMonsterStatePush { rare_monster_id = rare.Id, new_state = now });
        }
    }
}
