// Stand-in for the game's servers: the fights of map exploration, and the refreshed (rare) monsters. An exploring
// role's fight is the next of its map's exploration fights (Activity.cs), and a won one pays what the same fight pays
// while the role is away. Rare monsters come out at the refresh times of the RareMonsterTime rows (the group of Misc
// 720003), each node's StartId the RareMonster row that comes out on its map, and stay (Misc 220016 seconds) until
// one role beats it; every role on line is told which maps have one, the roles on that map see it come and go.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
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
    }
}
