// Stand-in for the game's servers: the activity screens' fights (each wave of an ActivityDetail row's Combat list is
// one of its monsters; the waves beaten are the progress kept per difficulty), their sweep, the team's launch and its
// members' answers, and the eternal tower (an EternalTower row per floor, tower * 10000 + floor; its ShowMonster
// list is the floor's monsters; each of its three stars pays its reward once). Not a game server: the fights are
// Battle.cs's, the rows are the client's own config (Assets/StreamingAssets/Config).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using ProtoBuf;

namespace StandInServer
{
    public partial class State
    {
        /// <summary>The combat rows of the activities' fights and the tower's (the client's CombatDesc rows match), and
        /// what a wave beaten pays (exp and gold, times the difficulty).</summary>
        public const int ActivityCombat = 5001, TowerCombat = 5101, WaveExp = 20, WaveGold = 50;

        /// <summary>A team's launch of an activity: its leader, the activity (or tower floor) and kind, the members who
        /// agreed.</summary>
        public sealed class Launch
        {
            public int Activity, Difficulty, Type;
            public readonly List<int> Agreed = new List<int>();
        }

        /// <summary>The launches waiting for answers, by leader.</summary>
        public readonly Dictionary<int, Launch> Launches = new Dictionary<int, Launch>();

        public partial class Role
        {
            /// <summary>Activity tries today (by Activity row) and the waves beaten at best (by row * 10 + difficulty).</summary>
            public readonly Dictionary<int, int> ActivityTries = new Dictionary<int, int>(), Waves = new Dictionary<int, int>();
            public DateTime ActivityDay = DateTime.Today;
            /// <summary>The tower's floors cleared (by EternalTower row), with the stars won on each (bits 0-2).</summary>
            public readonly Dictionary<int, int> TowerStars = new Dictionary<int, int>();

            /// <summary>Tries of an activity today (they start again each day).</summary>
            public int Tries(int activity)
            {
                if (ActivityDay != DateTime.Today) { ActivityDay = DateTime.Today; ActivityTries.Clear(); }
                int n;
                return ActivityTries.TryGetValue(activity, out n) ? n : 0;
            }

            public int BestWaves(int activity, int difficulty)
            {
                int n;
                return Waves.TryGetValue(activity * 10 + difficulty, out n) ? n : 0;
            }

            /// <summary>The highest tower the role's level opens (EternalTowerResource rows), 0 for none.</summary>
            public int Tower
            {
                get
                {
                    return ConfigRows.Table("EternalTowerResource").Where(t => ConfigRows.Int(t.Value, "RequireLevel") <= Level)
                        .Select(t => t.Key).DefaultIfEmpty(0).Max();
                }
            }

            /// <summary>The next floor of a tower the role may try: the one after the last cleared.</summary>
            public int NextFloor(int tower)
            {
                return TowerStars.Keys.Where(k => k / 10000 == tower).Select(k => k % 10000).DefaultIfEmpty(0).Max() + 1;
            }
        }

        /// <summary>An activity's detail row for a mode (1 alone, 2 in a team) and difficulty, or null.</summary>
        public static JsonElement? ActivityDetail(int activity, int mode, int difficulty)
        {
            JsonElement? row = ConfigRows.Row("Activity", activity);
            if (row == null || difficulty < 1 || difficulty > 3) return null;
            return ConfigRows.Row("ActivityDetail", ConfigRows.Int(row.Value, (mode == 2 ? "TeamDetail" : "SingleDetail") + difficulty));
        }

        /// <summary>Whether an activity is open now: one of its days (1 Monday .. 7 Sunday) and within one of its
        /// "open,close" times (hhmm).</summary>
        public static bool ActivityOpen(int activity, DateTime now)
        {
            JsonElement? row = ConfigRows.Row("Activity", activity);
            if (row == null) return false;
            int day = now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)now.DayOfWeek, hhmm = now.Hour * 100 + now.Minute;
            return ConfigRows.Pairs(ConfigRows.Str(row.Value, "OpenDay")).Any(d => d[0] == day)
                && ConfigRows.Pairs(ConfigRows.Str(row.Value, "OpenTime")).Any(t => t.Length == 2 && t[0] <= hhmm && hhmm < t[1]);
        }
    }

    public partial class Handlers
    {
        /// <summary>The role's tries and best waves per difficulty (the client reads the history by difficulty).</summary>
        [Answers(MsgIdEnum.MSG_GET_ACTIVITY_INFO)]
        private void GetActivityInfo(Session s, GetActivityInfoRequest req)
        {
            var res = new GetActivityInfoResponse { activity_info = new ActivityInfoDto() };
            lock (state)
                foreach (int id in ConfigRows.Table("Activity").Keys)
                {
                    var dto = new ActivityDto { cfg_id = id, challenged_count = s.Role.Tries(id) };
                    for (int d = 1; d <= 3; d++) dto.combat_logs.Add(new ActivityCombatLogDto { difficult = d, progress = s.Role.BestWaves(id, d) });
                    res.activity_info.activity.Add(dto);
                }
            Reply(s, MsgIdEnum.MSG_GET_ACTIVITY_INFO, res);
        }

        /// <summary>Pays an activity's waves beaten (exp and gold) and counts a try, for each role that took part.</summary>
        private void PayWaves(State.Role r, int activity, int difficulty, int waves, PlayerChangeDto change)
        {
            r.ActivityTries[activity] = r.Tries(activity) + 1;
            r.GainExp(State.WaveExp * difficulty * waves, change);
            r.AddItem(State.Gold, State.WaveGold * difficulty * waves, change);
        }

        /// <summary>The activity's fight (from Battle.cs's challenge): refused when closed, above the role's level, or
        /// when the day's tries are spent; in a team, the leader fights for the members who agreed to the launch, and
        /// each is paid and counted at the end.</summary>
        private State.Fight ActivityFight(State.Role r, ChallengeCombatRequest req, ChallengeCombatResponse res)
        {
            State.Team team = state.TeamOf(r.Id);
            JsonElement? detail = State.ActivityDetail(req.challenge_cfg_id, team == null ? 1 : 2, req.activity_difficulty);
            if (detail == null || !State.ActivityOpen(req.challenge_cfg_id, state.Clock)) res.fail_type = CombatChallengeFailType.ACTIVITY_NOT_OPEN;
            else if (r.Level < ConfigRows.Int(detail.Value, "RequiredLvl")) res.fail_type = CombatChallengeFailType.ACTIVITY_LEVEL_NOT_ENOUGH;
            else if (r.Tries(req.challenge_cfg_id) >= ConfigRows.Int(ConfigRows.Row("Activity", req.challenge_cfg_id).Value, "Limit"))
                res.fail_type = CombatChallengeFailType.ACTIVITY_TIME_LIMIT;
            if (res.fail_type != CombatChallengeFailType.CHALLENGE_OK) return null;
            State.Launch launch;
            var with = new List<State.Role> { r };
            if (team != null && state.Launches.TryGetValue(r.Id, out launch) && launch.Activity == req.challenge_cfg_id)
            {
                with.AddRange(launch.Agreed.Select(state.RoleById));
                state.Launches.Remove(r.Id);
            }
            int activity = req.challenge_cfg_id, difficulty = req.activity_difficulty;
            var waves = ConfigRows.Pairs(ConfigRows.Str(detail.Value, "Combat")).Select(p => p[0]).ToList();
            State.Fight f = State.StartFight(r, CombatType.COMBAT_ACTIVITY, State.ActivityCombat, State.Side(r), State.Opponents(waves));
            f.Result = result =>
            {
                int beaten = f.Guest.Count(c => !c.Alive);
                result.activity_combat_result = new ActivityCombatResultDto { is_win = f.Won, win_count = beaten };
                foreach (State.Role m in with)
                {
                    var change = m == r ? f.Change : new PlayerChangeDto();
                    PayWaves(m, activity, difficulty, beaten, change);
                    m.Waves[activity * 10 + difficulty] = Math.Max(m.BestWaves(activity, difficulty), beaten);
                    Console.WriteLine("[game] {0} activity {1} ({2}): {3} waves, {4} gold", m.Name, activity, difficulty, beaten, State.WaveGold * difficulty * beaten);
                    if (m != r) PushChange(OnlineRole("game", m.Id), MsgIdEnum.MSG_GET_COMBAT_RESULT, change);
                }
            };
            return f;
        }

        /// <summary>A sweep pays the waves the role has beaten at best on that difficulty and spends a try: refused in a
        /// team, for a difficulty never fought, or when the day's tries are spent.</summary>
        [Answers(MsgIdEnum.MSG_SWEEP_ACTIVITY_COMBAT)]
        private void SweepActivityCombat(Session s, SweepActivityCombatRequest req)
        {
            var res = new SweepActivityCombatResponse { result = SweepActivityCombatResponse.SweepActivityCombatResult.SWEEP_OK };
            lock (state)
            {
                State.Role r = s.Role;
                JsonElement? row = ConfigRows.Row("Activity", req.activityId);
                int waves = r.BestWaves(req.activityId, req.difficulty);
                int least = Math.Max(1, ConfigRows.Int(ConfigRows.Row("Misc", 880001) ?? default(JsonElement), "Para1"));
                if (state.TeamOf(r.Id) != null) res.result = SweepActivityCombatResponse.SweepActivityCombatResult.SWEEP_IN_TEAM;
                else if (row == null || waves < least) res.result = SweepActivityCombatResponse.SweepActivityCombatResult.SWEEP_ROUND_NOT_ENOUGH;
                else if (r.Tries(req.activityId) >= ConfigRows.Int(row.Value, "Limit")) res.result = SweepActivityCombatResponse.SweepActivityCombatResult.SWEEP_TIME_NOT_ENOUGH;
                else
                {
                    var change = new PlayerChangeDto();
                    PayWaves(r, req.activityId, req.difficulty, waves, change);
                    Console.WriteLine("[game] {0} sweeps activity {1} ({2}): {3} waves, {4} gold", r.Name, req.activityId, req.difficulty, waves, State.WaveGold * req.difficulty * waves);
                    // Sent as a fight's result pays: the sweep's result screen lists it.
                    PushChange(s, MsgIdEnum.MSG_GET_COMBAT_RESULT, change);
                }
                if (res.result != SweepActivityCombatResponse.SweepActivityCombatResult.SWEEP_OK)
                    Console.WriteLine("[game] {0} sweep of activity {1}: {2}", r.Name, req.activityId, res.result);
            }
            Reply(s, MsgIdEnum.MSG_SWEEP_ACTIVITY_COMBAT, res);
        }

        /// <summary>The other members' tries today (the client counts them against the day's limit) for the team screen.</summary>
        [Answers(MsgIdEnum.MSG_GET_ACTIVITY_TEAM_INFO)]
        private void GetActivityTeamInfo(Session s, GetActivityTeamInfoRequest req)
        {
            var res = new GetActivityTeamInfoResponse();
            lock (state)
            {
                State.Team t = state.TeamOf(s.Role.Id);
                if (t != null)
                    res.activity_info.AddRange(t.Members.Where(m => m != s.Role.Id).Select(state.RoleById).Select(m => new ActivityTeamInfoDto { player_id = m.Id, left_count = m.Tries(req.activity_id) }));
            }
            Reply(s, MsgIdEnum.MSG_GET_ACTIVITY_TEAM_INFO, res);
        }

        /// <summary>A team's leader launches an activity (or a tower floor, kind 2): the other members are asked; a role
        /// that leads no team launches nothing.</summary>
        [Answers(MsgIdEnum.MSG_LAUNCH_CHALLENGE_ACTIVITY)]
        private void LaunchChallengeActivity(Session s, LaunchChallengeActivityRequest req)
        {
            lock (state)
            {
                State.Team t = state.TeamOf(s.Role.Id);
                if (t == null || t.Leader != s.Role.Id)
                {
                    Console.WriteLine("[game] {0} launches activity {1}: not a team's leader", s.Role.Name, req.activity_id);
                    return;
                }
                state.Launches[s.Role.Id] = new State.Launch { Activity = req.activity_id, Difficulty = req.difficulty, Type = req.challeng_type };
                Console.WriteLine("[game] {0} launches activity {1} ({2}) for the team", s.Role.Name, req.activity_id, req.difficulty);
                Reply(s, MsgIdEnum.MSG_LAUNCH_CHALLENGE_ACTIVITY, new LaunchChallengeActivityResponse());
                ToTeam(t.Members, MsgIdEnum.PUSH_LAUNCH_CHALLENGE_ACTIVITY,
                    new LaunchChallengeActivityPush { activity_id = req.activity_id, difficulty = req.difficulty, challeng_type = req.challeng_type }, s.Role.Id);
            }
        }

        /// <summary>A member's answer to the leader's launch goes to the team; a refusal ends the launch.</summary>
        [Answers(MsgIdEnum.MSG_RESPONSE_CHALLENGE_ACTIVITY)]
        private void ResponseChallengeActivity(Session s, ResponseChallengeActivityRequest req)
        {
            lock (state)
            {
                State.Team t = state.TeamOf(s.Role.Id);
                State.Launch launch;
                if (t == null || !state.Launches.TryGetValue(t.Leader, out launch) || launch.Agreed.Contains(s.Role.Id)) return;
                bool agreed = req.response == ResponseChallengeActivityType.AGREE;
                if (agreed) launch.Agreed.Add(s.Role.Id);
                else state.Launches.Remove(t.Leader);
                Console.WriteLine("[game] {0} {1} the launch of activity {2}", s.Role.Name, agreed ? "agrees to" : "refuses", launch.Activity);
                Reply(s, MsgIdEnum.MSG_RESPONSE_CHALLENGE_ACTIVITY, new ResponseChallengeActivityResponse());
                ToTeam(t.Members, MsgIdEnum.PUSH_RESPONSE_CHALLENGE_ACTIVITY, new ResponseChallengeActivityPush { player_id = s.Role.Id, response = req.response }, s.Role.Id);
            }
        }

        // ---- the eternal tower ----

        [Answers(MsgIdEnum.MSG_GET_CURRENT_TOWER)]
        private void GetCurrentTower(Session s, GetCurrentTowerRequest req)
        {
            var res = new GetCurrentTowerResponse();
            lock (state)
            {
                int tower = s.Role.Tower;
                res.current_tower = tower;
                res.max_floor = Math.Min(s.Role.NextFloor(tower), Floors(tower));
                res.step_max_floor = Floors(tower);
            }
            Reply(s, MsgIdEnum.MSG_GET_CURRENT_TOWER, res);
        }

        private static int Floors(int tower)
        {
            return ConfigRows.Table("EternalTower").Keys.Where(k => k / 10000 == tower).Select(k => k % 10000).DefaultIfEmpty(0).Max();
        }

        /// <summary>A tower floor's fight (from Battle.cs's challenge): only a floor of a tower the role's level opens,
        /// up to the one after the last cleared. Its stars: the win, then the role keeping 40% and 70% of its HP; each
        /// star's reward (the row's Reward1-3) is paid the first time it is won.</summary>
        private State.Fight TowerFight(State.Role r, ChallengeCombatRequest req, ChallengeCombatResponse res)
        {
            JsonElement? row = ConfigRows.Row("EternalTower", req.challenge_cfg_id);
            int tower = req.challenge_cfg_id / 10000, floor = req.challenge_cfg_id % 10000;
            if (row == null || tower > r.Tower || floor > r.NextFloor(tower))
            {
                res.fail_type = CombatChallengeFailType.MAP_NOT_OPEN;
                Console.WriteLine("[game] {0} tower floor {1}: not open", r.Name, req.challenge_cfg_id);
                return null;
            }
            var monsters = ConfigRows.Pairs(ConfigRows.Str(row.Value, "ShowMonster")).Select(p => p[0]);
            State.Fight f = State.StartFight(r, CombatType.COMBAT_AION_BATTLE, State.TowerCombat, State.Side(r), State.Opponents(monsters));
            f.Result = result =>
            {
                int had, won = !f.Won ? 0 : 1 | (f.Me.Hp * 10 >= f.Me.MaxHp * 4 ? 2 : 0) | (f.Me.Hp * 10 >= f.Me.MaxHp * 7 ? 4 : 0);
                r.TowerStars.TryGetValue(req.challenge_cfg_id, out had);
                var dto = new EternalCombatResultDto { is_Win = f.Won, physical_power = r.PhysicalPower, max_floor = Floors(tower) };
                var change = f.Change;
                for (int i = 0; i < 3; i++)
                {
                    int bit = 1 << i;
                    dto.stars.Add((had & bit) != 0 ? 1 : (won & bit) != 0 ? 2 : 0);
                    if ((had & bit) == 0 && (won & bit) != 0)
                    {
                        var reward = ConfigRows.Pairs(ConfigRows.Str(row.Value, "Reward" + (i + 1)).Replace(';', ',')).FirstOrDefault();
                        for (int k = 0; reward != null && k + 1 < reward.Length; k += 2) r.AddItem(reward[k], reward[k + 1], change);
                    }
                }
                if (f.Won) r.TowerStars[req.challenge_cfg_id] = had | won;
                result.eternal_combat_result = dto;
                Console.WriteLine("[game] {0} tower floor {1}: {2}, stars {3}", r.Name, req.challenge_cfg_id, f.Won ? "won" : "lost", string.Join(",", dto.stars));
            };
            return f;
        }
    }
}
