// Stand-in for the game's servers: the login queue (a player limit given on the command line; a login past it
// waits in line and moves on when a role logs out), and a role's totem, guardians, signets, wing, titles, profile
// numbers and stamina, as parts of the handlers and of the state.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace StandInServer
{
    // The login queue.
    public partial class State
    {
        /// <summary>How many accounts may be in the game at once (0: no limit).</summary>
        public int PlayerLimit;
        /// <summary>The accounts let in: from their login until their game connection closes.</summary>
        public readonly HashSet<int> InGame = new HashSet<int>();
        /// <summary>The login connections waiting in line, first first, each with its account.</summary>
        public readonly List<KeyValuePair<Session, Account>> Line = new List<KeyValuePair<Session, Account>>();
    }

    public partial class Handlers
    {
        /// <summary>Lets an account in, or puts its login in line when the game is full (the reply says its place);
        /// true when it waits.</summary>
        private bool WaitsInLine(Session s, State.Account a)
        {
            int total, place;
            lock (state)
            {
                if (state.PlayerLimit <= 0 || state.InGame.Contains(a.Id) || state.InGame.Count < state.PlayerLimit)
                {
                    state.InGame.Add(a.Id);
                    return false;
                }
                state.Line.Add(new KeyValuePair<Session, State.Account>(s, a));
                total = state.Line.Count;
                place = total;
            }
            Console.WriteLine("[login] {0} waits in line: {1} of {2}", a.Name, place, total);
            Reply(s, MsgIdEnum.PUSH_LOGIN_LS_RESULT, new LoginLsResultPush
            {
                result = LoginLsResultPush.Result.WAIT_QUEUE, total_num_in_queue = total, my_pos_in_queue = place
            });
            return true;
        }

        /// <summary>A closed connection: a login leaves the line; a role's game connection logs its account out,
        /// which lets the first in line in.</summary>
        private void LeftLine(Session s)
        {
            bool moved;
            List<Session> open;
            lock (sessions) open = sessions.Where(x => x.Kind == "game" && x.Account != null && x.Account == s.Account).ToList();
            lock (state)
            {
                if (s.Kind == "login") moved = state.Line.RemoveAll(x => x.Key == s) > 0;
                else moved = s.Kind == "game" && s.Account != null && open.Count == 0 && state.InGame.Remove(s.Account.Id);
            }
            if (moved) MoveLine();
        }

        /// <summary>Lets the first in line in while there is room, and tells the others their place.</summary>
        private void MoveLine()
        {
            var admitted = new List<KeyValuePair<Session, State.Account>>();
            List<Session> waiting;
            lock (state)
            {
                while (state.Line.Count > 0 && (state.PlayerLimit <= 0 || state.InGame.Count < state.PlayerLimit))
                {
                    var first = state.Line[0];
                    state.Line.RemoveAt(0);
                    state.InGame.Add(first.Value.Id);
                    admitted.Add(first);
                }
                waiting = state.Line.Select(x => x.Key).ToList();
            }
            // A login that closes meanwhile is told nothing (this runs on the thread of the connection that closed).
            foreach (var a in admitted)
            {
                Console.WriteLine("[login] {0} leaves the line", a.Value.Name);
                try
                {
                    Reply(a.Key, MsgIdEnum.PUSH_LOGIN_LS_RESULT, new LoginLsResultPush
                    {
                        result = LoginLsResultPush.Result.OK, account_id = a.Value.Id, identifying_code = a.Value.Code.ToString()
                    });
                }
                catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException) { }
            }
            for (int i = 0; i < waiting.Count; i++)
                try { Reply(waiting[i], MsgIdEnum.PUSH_LOGIN_UPDATE_QUEUE_WAIT_NUM, new LoginUpdateQueueWaitNumPush { total_num_in_queue = waiting.Count, my_pos_in_queue = i + 1 }); }
                catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException) { }
        }

        // The role leaves the game: its account's place goes to the first in line.
        [Answers(MsgIdEnum.MSG_EXIT)]
        private void Exit(Session s, ExitRequest req)
        {
            if (s.Account == null) return;
            lock (state) state.InGame.Remove(s.Account.Id);
            Console.WriteLine("[game] {0} exits", s.Account.Name);
            Reply(s, MsgIdEnum.MSG_EXIT, new ExitResponse());
            MoveLine();
        }
    }

    // The totem: layers of ten loops (the MagicLoop rows in id order, ten a layer), each loop ten nodes lit one after
    // another for essence; every fifth node is free, the others cost the row's EssenceCostN and light with its
    // SucceedRateN (percent), N counting the paid nodes. A cleared layer gives way to the next when the client asks.
    public partial class State
    {
        public const int LoopNodes = 10, LayerLoops = 10, FreeEvery = 5;

        public partial class Role
        {
            /// <summary>The totem's layer and how many nodes of each of its loops are lit (the nodes cost the role's
            /// Essence, which the guardians' daily essence adds to).</summary>
            public int TotemLayer;
            public readonly int[] TotemLit = new int[LayerLoops];
        }

        /// <summary>The MagicLoop rows of a layer, in id order (fewer than ten past the last layer).</summary>
        public static List<System.Text.Json.JsonElement> LayerRows(int layer)
        {
            return ConfigRows.Table("MagicLoop").OrderBy(r => r.Key).Skip(layer * LayerLoops).Take(LayerLoops).Select(r => r.Value).ToList();
        }
    }

    public partial class Handlers
    {
        private static readonly Random luck = new Random();

        private static MagicLevelDto MagicLevel(State.Role r)
        {
            var level = new MagicLevelDto();
            var rows = State.LayerRows(r.TotemLayer);
            for (int i = 0; i < rows.Count; i++)
                level.loop.Add(new MagicLoopDto { cfg_id = ConfigRows.Int(rows[i], "Id"), lighted_node_id = r.TotemLit[i] });
            return level;
        }

        // The layer's loops; a cleared layer moves on to the next one, with nothing lit.
        [Answers(MsgIdEnum.MSG_GET_MAGIC_LEVEL)]
        private void GetMagicLevel(Session s, GetMagicLevelRequest req)
        {
            var r = s.Role;
            lock (state)
            {
                if (r.TotemLit.All(n => n >= State.LoopNodes) && State.LayerRows(r.TotemLayer + 1).Count == State.LayerLoops)
                {
                    r.TotemLayer++;
                    Array.Clear(r.TotemLit, 0, r.TotemLit.Length);
                    Console.WriteLine("[game] {0}'s totem: layer {1}", r.Name, r.TotemLayer + 1);
                }
                Reply(s, MsgIdEnum.MSG_GET_MAGIC_LEVEL, new GetMagicLevelResponse { magic_level = MagicLevel(r) });
            }
        }

        // Lights the next node of a loop of the layer: a free node always lights; a paid one takes its essence and
        // lights with its chance (the essence is spent either way).
        [Answers(MsgIdEnum.MSG_LIGHT_MAGIC_NODE)]
        private void LightMagicNode(Session s, LightMagicNodeRequest req)
        {
            var r = s.Role;
            var change = new PlayerChangeDto();
            bool success;
            MagicLevelDto level;
            lock (state)
            {
                var rows = State.LayerRows(r.TotemLayer);
                int loop = rows.FindIndex(x => ConfigRows.Int(x, "Id") == req.loop_cfg_id);
                int node = loop < 0 ? State.LoopNodes : r.TotemLit[loop];
                bool free = node % State.FreeEvery == State.FreeEvery - 1;
                int paid = node - node / State.FreeEvery + 1;
                int cost = free ? 0 : ConfigRows.Int(rows[Math.Max(loop, 0)], "EssenceCost" + paid);
                if (node >= State.LoopNodes || r.Essence < cost)
                {
                    Console.WriteLine("[game] {0}'s totem: loop {1} not lit", r.Name, req.loop_cfg_id);
                    return;
                }
                if (cost > 0) change.new_essence = r.Essence -= cost;
                lock (luck) success = free || luck.Next(100) < ConfigRows.Int(rows[loop], "SucceedRate" + paid);
                if (success) r.TotemLit[loop]++;
                level = MagicLevel(r);
                Console.WriteLine("[game] {0}'s totem: loop {1} node {2} {3}, {4} essence left", r.Name, req.loop_cfg_id, node + 1, success ? "lit" : "failed", r.Essence);
            }
            if (change.new_essenceSpecified) PushChange(s, MsgIdEnum.MSG_LIGHT_MAGIC_NODE, change);
            Reply(s, MsgIdEnum.MSG_LIGHT_MAGIC_NODE, new LightMagicNodeResponse { success = success, magic_level = level });
        }
    }

    // The map guardians (the MapGuardian rows): those whose opening level the role has reached are open; the last of
    // them gives its daily essence, claimed once a day.
    public partial class State
    {
        public partial class Role
        {
            /// <summary>The day (days since 1970) the guardians' daily essence was last claimed.</summary>
            public int GuardianEssenceDay = -1;
        }

        public static int Today() { return (int)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400); }

        /// <summary>The guardians open to the role, in id order.</summary>
        public static List<System.Text.Json.JsonElement> OpenGuardians(Role r)
        {
            return ConfigRows.Table("MapGuardian").OrderBy(x => x.Key).Select(x => x.Value).Where(x => ConfigRows.Int(x, "OpenLv") <= r.Level).ToList();
        }

        /// <summary>Today's essence: the last open guardian's daily essence.</summary>
        public static int DailyEssence(Role r)
        {
            var open = OpenGuardians(r);
            return open.Count == 0 ? 0 : ConfigRows.Int(open[open.Count - 1], "DailyEssenceReward");
        }
    }

    public partial class Handlers
    {
        [Answers(MsgIdEnum.MSG_GET_MAP_GUARDIAN_INFO)]
        private void GetMapGuardianInfo(Session s, GetMapGuardianInfoRequest req)
        {
            var res = new GetMapGuardianInfoResponse();
            lock (state)
            {
                res.map_guardians.AddRange(State.OpenGuardians(s.Role).Select(x => s.Role.Guardian(ConfigRows.Int(x, "Id"))));
                res.assist_count = s.Role.AssistsToday();
            }
            Reply(s, MsgIdEnum.MSG_GET_MAP_GUARDIAN_INFO, res);
        }

        // A guardian open to the role, with its completion; a team's leader asking opens the team's window on it.
        [Answers(MsgIdEnum.MSG_GET_SPECIFIC_GUARDIAN_INFO)]
        private void GetSpecificGuardianInfo(Session s, GetSpecificGuardianInfoRequest req)
        {
            MapGuardianDto guardian = null;
            State.Team t;
            lock (state)
            {
                if (State.IsOpenGuardian(s.Role, req.cfg_id)) guardian = s.Role.Guardian(req.cfg_id);
                t = state.TeamOf(s.Role.Id);
                if (guardian != null && t != null && t.Leader == s.Role.Id) OpenRoom(t, req.cfg_id);
            }
            Reply(s, MsgIdEnum.MSG_GET_SPECIFIC_GUARDIAN_INFO, new GetSpecificGuardianInfoResponse { map_guardian = guardian });
            if (guardian != null && t != null) SyncRoom(t);
        }

        [Answers(MsgIdEnum.MSG_GET_MAP_GUARDIAN_DAILY_REWARD_INFO)]
        private void GetMapGuardianDailyRewardInfo(Session s, GetMapGuardianDailyRewardInfoRequest req)
        {
            var res = new GetMapGuardianDailyRewardInfoResponse();
            lock (state)
            {
                res.daily_reward = State.DailyEssence(s.Role);
                res.is_claimed = s.Role.GuardianEssenceDay == State.Today();
            }
            Reply(s, MsgIdEnum.MSG_GET_MAP_GUARDIAN_DAILY_REWARD_INFO, res);
        }

        // Today's essence, once a day.
        [Answers(MsgIdEnum.MSG_CLAIM_GUARDIAN_DAILY_ESSENCE)]
        private void ClaimGuardianDailyEssence(Session s, ClaimGuardianDailyEssenceRequest req)
        {
            var r = s.Role;
            var change = new PlayerChangeDto();
            lock (state)
            {
                int essence = State.DailyEssence(r);
                if (essence <= 0 || r.GuardianEssenceDay == State.Today())
                {
                    Console.WriteLine("[game] {0}: no guardian essence to claim", r.Name);
                    return;
                }
                r.GuardianEssenceDay = State.Today();
                change.new_essence = r.Essence += essence;
                Console.WriteLine("[game] {0} claims {1} guardian essence: {2}", r.Name, essence, r.Essence);
            }
            PushChange(s, MsgIdEnum.MSG_CLAIM_GUARDIAN_DAILY_ESSENCE, change);
            Reply(s, MsgIdEnum.MSG_CLAIM_GUARDIAN_DAILY_ESSENCE, new ClaimGuardianDailyEssenceResponse());
        }
    }

    // The guardians' challenge, at normal difficulty (the rows give no guardian a hard or daemon fight): the role fights
    // the guardian's monster (GuardianMonsters; Battle.cs has its numbers) in the guardians' combat row, for the keys
    // that Misc 990014 ("key;count") names, the guardian's own key (SpecialKeys + its id) taken before the common one.
    // A win pays each of the row's drops once and raises the guardian's completion by ten a star (stars as the
    // chapters count them), up to 100. In a team, the leader fights for the team: every other member must be ready or
    // assisting; the ready ones pay their keys and gain as the leader does, the assisting ones gain the assist reward
    // (Misc 300102 Para2) instead, three times a day. Keys are bought for red diamonds (QuickBuy's GuardKey), as many a
    // day as the role's Vip row's KeyBuyLimit.
    public partial class State
    {
        public const int GuardianCombat = 1100, CommonKey = 201999, SpecialKeys = 202000, AssistLimit = 3;

        /// <summary>The monster each guardian fights as.</summary>
        public static readonly Dictionary<int, int> GuardianMonsters = new Dictionary<int, int> { { 101, 3101 }, { 102, 3002 } };

        public partial class Role
        {
            /// <summary>Each guardian's completion (percent), by its id.</summary>
            public readonly Dictionary<int, int> GuardianProgress = new Dictionary<int, int>();
            /// <summary>Assists given on AssistDay, keys bought on KeysDay (days since 1970).</summary>
            public int Assists, AssistDay, KeysBought, KeysDay;

            public int AssistsToday() { return AssistDay == Today() ? Assists : 0; }
            public int KeysBoughtToday() { return KeysDay == Today() ? KeysBought : 0; }

            public MapGuardianDto Guardian(int id) { return new MapGuardianDto { cfg_id = id, normal_progress = GuardianProgress.GetValueOrDefault(id) }; }

            /// <summary>The keys that count for a guardian: its own and the common ones.</summary>
            public int Keys(int guardian) { return (Material(SpecialKeys + guardian)?.count ?? 0) + (Material(CommonKey)?.count ?? 0); }

            /// <summary>Takes a fight's keys (the role has them), the guardian's own first.</summary>
            public void TakeKeys(int guardian, PlayerChangeDto change)
            {
                int cost = KeyCost, own = Math.Min(cost, Material(SpecialKeys + guardian)?.count ?? 0);
                if (own > 0) TakeItem(SpecialKeys + guardian, own, change);
                if (cost > own) TakeItem(CommonKey, cost - own, change);
            }
        }

        public static int KeyCost { get { return int.Parse(ConfigRows.Str(ConfigRows.Row("Misc", 990014).Value, "Para1").Split(';')[1]); } }

        public static bool IsOpenGuardian(Role r, int id) { return OpenGuardians(r).Any(x => ConfigRows.Int(x, "Id") == id); }

        /// <summary>A team's guardian window: the guardian it is open on, and the members marked ready or assisting.</summary>
        public sealed class GuardianRoom
        {
            public int Guardian;
            public readonly Dictionary<int, TeamGuardianStateType> Marks = new Dictionary<int, TeamGuardianStateType>();
        }

        public readonly Dictionary<Team, GuardianRoom> GuardianRooms = new Dictionary<Team, GuardianRoom>();
    }

    public partial class Handlers
    {
        /// <summary>Opens the team's window on a guardian (another guardian clears the marks).</summary>
        private void OpenRoom(State.Team t, int guardian)
        {
            State.GuardianRoom room;
            if (!state.GuardianRooms.TryGetValue(t, out room)) state.GuardianRooms[t] = room = new State.GuardianRoom();
            if (room.Guardian != guardian) room.Marks.Clear();
            room.Guardian = guardian;
        }

        /// <summary>A member's state in the window: off line, the guardian not open to him, his mark, too few keys, or none.</summary>
        private TeamGuardianStateType Mark(State.GuardianRoom room, int member)
        {
            State.Role m = state.RoleById(member);
            TeamGuardianStateType mark;
            if (OnlineRole("game", member) == null) return TeamGuardianStateType.OFFLINE;
            if (!State.IsOpenGuardian(m, room.Guardian)) return TeamGuardianStateType.NOT_OPEN_GUARDIAN;
            if (room.Marks.TryGetValue(member, out mark)) return mark;
            return m.Keys(room.Guardian) < State.KeyCost ? TeamGuardianStateType.NOT_ENOUGH_KEYS : TeamGuardianStateType.NOT_READY_OR_ASSISTANT;
        }

        /// <summary>Tells each member of the team every member's state in its window (none once it is closed) and his assists.</summary>
        private void SyncRoom(State.Team t)
        {
            var push = new List<KeyValuePair<Session, SyncOperateTeamGuardianPush>>();
            lock (state)
            {
                State.GuardianRoom room;
                state.GuardianRooms.TryGetValue(t, out room);
                var states = room == null ? new List<TeamGuardianStateDto>() : t.Members.Select(id => state.RoleById(id))
                    .Select(m => new TeamGuardianStateDto { player_id = m.Id, name = m.Name, profession = m.Profession, state = Mark(room, m.Id) }).ToList();
                foreach (int id in t.Members)
                {
                    Session to = OnlineRole("game", id);
                    var p = new SyncOperateTeamGuardianPush { assist_count = state.RoleById(id).AssistsToday() };
                    p.team_guardian_states.AddRange(states);
                    if (to != null) push.Add(new KeyValuePair<Session, SyncOperateTeamGuardianPush>(to, p));
                }
            }
            foreach (var p in push) Reply(p.Key, MsgIdEnum.PUSH_SYNC_OPERATE_TEAM_GUARDIAN, p.Value);
        }

        // The team's window: the leader opens it on a guardian (a refresh names it again) and closes it; a member gets
        // ready (with the keys), assists (within the day's three) or cancels either, or leaves it. Every member is told.
        [Answers(MsgIdEnum.MSG_OPERATE_TEAM_GUARDIAN)]
        private void OperateTeamGuardian(Session s, OperateTeamGuardianRequest req)
        {
            var r = s.Role;
            State.Team t;
            lock (state)
            {
                t = state.TeamOf(r.Id);
                State.GuardianRoom room = null;
                if (t != null && t.Leader == r.Id && req.cfg_id > 0 && State.IsOpenGuardian(r, req.cfg_id)
                    && (req.operation_type == TeamGuardianOperationType.OPEN || req.operation_type == TeamGuardianOperationType.REFRESH_UI))
                    OpenRoom(t, req.cfg_id);
                if (t != null) state.GuardianRooms.TryGetValue(t, out room);
                if (room != null)
                {
                    var now = Mark(room, r.Id);
                    switch (req.operation_type)
                    {
                        case TeamGuardianOperationType.CLOSE:
                            if (t.Leader == r.Id) state.GuardianRooms.Remove(t);
                            else room.Marks.Remove(r.Id);
                            break;
                        case TeamGuardianOperationType.GET_READY:
                            if (now == TeamGuardianStateType.NOT_READY_OR_ASSISTANT) room.Marks[r.Id] = TeamGuardianStateType.READY;
                            break;
                        case TeamGuardianOperationType.ASSIST:
                            if ((now == TeamGuardianStateType.NOT_READY_OR_ASSISTANT || now == TeamGuardianStateType.NOT_ENOUGH_KEYS) && r.AssistsToday() < State.AssistLimit)
                                room.Marks[r.Id] = TeamGuardianStateType.ASSISTED;
                            break;
                        case TeamGuardianOperationType.CANCEL_PREPARATION:
                            if (now == TeamGuardianStateType.READY) room.Marks.Remove(r.Id);
                            break;
                        case TeamGuardianOperationType.CANCEL_ASSISTANT:
                            if (now == TeamGuardianStateType.ASSISTED) room.Marks.Remove(r.Id);
                            break;
                    }
                    Console.WriteLine("[game] {0}'s team guardian {1}: {2}, {3}", r.Name, room.Guardian, req.operation_type,
                        state.GuardianRooms.ContainsKey(t) ? Mark(room, r.Id).ToString() : "closed");
                }
            }
            Reply(s, MsgIdEnum.MSG_OPERATE_TEAM_GUARDIAN, new OperateTeamGuardianResponse());
            if (t != null) SyncRoom(t);
        }

        /// <summary>The guardian's fight (ChallengeCombat, Battle.cs), started by its push; null with the reason when
        /// refused: the guardian not open or not at normal difficulty, in a team not led by the role or with a member
        /// neither ready nor assisting (off line), or too few keys (the role's or a ready member's).</summary>
        private State.Fight GuardianFight(Session s, ChallengeCombatRequest req, ChallengeCombatResponse res)
        {
            State.Role r = s.Role;
            int guardian = req.challenge_cfg_id, monster = 0;
            State.Team t = state.TeamOf(r.Id);
            State.GuardianRoom room = null;
            if (t != null) state.GuardianRooms.TryGetValue(t, out room);
            var others = t == null ? new List<int>() : t.Members.Where(id => id != r.Id).ToList();
            var marks = others.ToDictionary(id => id, id => room == null || room.Guardian != guardian ? TeamGuardianStateType.NOT_READY_OR_ASSISTANT : Mark(room, id));
            var ready = marks.Where(x => x.Value == TeamGuardianStateType.READY).Select(x => state.RoleById(x.Key)).ToList();
            var assisting = marks.Where(x => x.Value == TeamGuardianStateType.ASSISTED).Select(x => state.RoleById(x.Key)).ToList();
            if (!State.IsOpenGuardian(r, guardian) || req.activity_difficulty != 0 || !State.GuardianMonsters.TryGetValue(guardian, out monster))
                res.fail_type = CombatChallengeFailType.MAP_NOT_OPEN;
            else if (marks.Values.Any(m => m == TeamGuardianStateType.OFFLINE)) res.fail_type = CombatChallengeFailType.GUARDIAN_OFFLINE;
            else if ((t != null && t.Leader != r.Id) || ready.Count + assisting.Count < others.Count) res.fail_type = CombatChallengeFailType.GURADIAN_NOT_READY;
            else if (ready.Prepend(r).Any(m => m.Keys(guardian) < State.KeyCost)) res.fail_type = CombatChallengeFailType.GURADIAN_KEYS_NOT_ENOUGH;
            Console.WriteLine("[game] {0} challenges guardian {1}: {2}", r.Name, guardian, res.fail_type);
            if (res.fail_type != CombatChallengeFailType.CHALLENGE_OK) return null;

            var fighters = ready.Prepend(r).ToList();
            var paid = fighters.ToDictionary(m => m, m => new PlayerChangeDto());
            foreach (var m in fighters) m.TakeKeys(guardian, paid[m]);
            State.Fight f = State.StartFight(r, CombatType.COMBAT_MAP_GUARDIAN, State.GuardianCombat, State.Side(r), State.Opponents(new[] { monster }));
            PushChange(s, MsgIdEnum.MSG_CHALLENGE_COMBAT, paid[r]);
            foreach (var m in ready) PushChange(OnlineRole("game", m.Id), MsgIdEnum.MSG_CHALLENGE_COMBAT, paid[m]);
            f.Result = result =>
            {
                int stars = !f.Won ? 0 : f.Me.Hp * 10 >= f.Me.MaxHp * 7 ? 3 : f.Me.Hp * 10 >= f.Me.MaxHp * 4 ? 2 : 1;
                var row = ConfigRows.Row("MapGuardian", guardian).Value;
                foreach (var m in f.Won ? fighters.Concat(assisting) : Enumerable.Empty<State.Role>())
                {
                    var change = m == r ? f.Change : new PlayerChangeDto();
                    if (assisting.Contains(m))
                    {
                        if (m.AssistDay != State.Today()) m.Assists = 0;
                        m.AssistDay = State.Today();
                        m.Assists++;
                        foreach (var item in ConfigRows.Pairs(ConfigRows.Str(ConfigRows.Row("Misc", 300102).Value, "Para2"))) m.AddItem(item[0], item[1], change);
                    }
                    else
                    {
                        m.GuardianProgress[guardian] = Math.Min(100, m.GuardianProgress.GetValueOrDefault(guardian) + 10 * stars);
                        foreach (string drop in new[] { "DropDisplay1", "DropDisplay2", "DropDisplay3" }.Select(d => ConfigRows.Str(row, d)).Where(d => d.Length > 0))
                            m.AddItem(int.Parse(drop), 1, change);
                    }
                    Console.WriteLine("[game] {0}: guardian {1} at {2}%, {3} assists today", m.Name, guardian, m.GuardianProgress.GetValueOrDefault(guardian), m.AssistsToday());
                    if (m != r) PushChange(OnlineRole("game", m.Id), MsgIdEnum.MSG_GET_COMBAT_RESULT, change);
                }
                result.map_guardian_combat_result = new MapGuardianCombatResultDto { is_win = f.Won, star = stars, process = r.GuardianProgress.GetValueOrDefault(guardian) };
                if (room == null) return;
                room.Marks.Clear();
                SyncRoom(t);
            };
            Reply(s, MsgIdEnum.PUSH_CHALLENGE_COMBAT, new ChallengeCombatPush { combat_type = CombatType.COMBAT_MAP_GUARDIAN, combat = f.Dto(), combat_cfg_id = f.Combat, combat_stage_count = 1 });
            return f;
        }

        /// <summary>A key for red diamonds (blue ones make up what red ones lack), at the day's QuickBuy row's GuardKey,
        /// within the role's Vip row's KeyBuyLimit; a refusal is the error push that the client takes for this request.</summary>
        private void BuyGuardianKey(Session s)
        {
            var r = s.Role;
            var change = new PlayerChangeDto();
            int bought;
            lock (state)
            {
                bought = r.KeysBoughtToday();
                var row = ConfigRows.Row("QuickBuy", bought + 1);
                if (bought >= ConfigRows.Int(ConfigRows.Row("Vip", r.VipLevel + 1).Value, "KeyBuyLimit") || row == null
                    || !r.Pay(State.RedDiamond, ConfigRows.Int(row.Value, "GuardKey"), change))
                {
                    Console.WriteLine("[game] {0} buys a guardian key: refused", r.Name);
                    Reply(s, MsgIdEnum.PUSH_ERROR, new ErrorPush { error_id = (int)ErrorCodeEnum.CLIENT_ERROR, msg_id = (uint)MsgIdEnum.MSG_QUICKLY_BUY, err_info = "無法購買" });
                    return;
                }
                r.KeysDay = State.Today();
                r.KeysBought = ++bought;
                r.AddItem(State.CommonKey, 1, change);
                Console.WriteLine("[game] {0} buys a guardian key: {1} held, bought {2} today", r.Name, r.Material(State.CommonKey).count, bought);
            }
            Reply(s, MsgIdEnum.MSG_QUICKLY_BUY, new QuicklyBuyResponse { new_value = bought });
            PushChange(s, MsgIdEnum.MSG_QUICKLY_BUY, change);
        }
    }

    // Signets: bag items (SignetMain rows: type, load, the experience one gives) worn by type within the load the
    // signet level allows (SignetLevelUp rows: LoadMax, LevelupExp, LevelLimit, LevelupPrice); one not worn and not
    // kept is eaten for its experience at the level's price in gold, and enough experience raises the level.
    public partial class State
    {
        public partial class Role
        {
            public readonly SignetLvInfoDto SignetLevel = new SignetLvInfoDto { lv = 1, exp = 0 };
            private bool outfitted;

            /// <summary>Puts what a new role has for these screens into its bag once: five signets (three of fire, one of
            /// wind, one of water), two wings and a title item. The player info that entering the game asks for first (before the bag)
            /// calls it.</summary>
            public void Outfit()
            {
                if (outfitted) return;
                outfitted = true;
                foreach (var s in new[] { new[] { 80001, 1, 30 }, new[] { 80001, 2, 20 }, new[] { 80002, 1, 50 }, new[] { 80003, 3, 20 }, new[] { 80004, 2, 20 } })
                    Bag.signet.Add(new SignetDto { id = NewItemId(), cfgId = s[0], signet_property = { new SignetPropertyDto { signetAttribute = s[1], signetQuality = 2, signetValue = s[2] } } });
                foreach (int wing in new[] { 70001, 70002 }) Bag.wing.Add(new WingDto { id = NewItemId(), cfg_id = wing });
                Bag.material.Add(new MaterialDto { id = NewItemId(), config_id = TitleItem, count = 1 });
            }
        }

        /// <summary>A title item (of the Material rows), giving title 102.</summary>
        public const int TitleItem = 221001;

        public static System.Text.Json.JsonElement SignetRow(int cfgId) { return ConfigRows.Row("SignetMain", cfgId).Value; }
    }

    public partial class Handlers
    {
        /// <summary>What the role's PlayerDto carries of this part: its essence; the signets and wing go into its bag.</summary>
        private static void TotemPlayer(State.Role r, PlayerDto player)
        {
            r.Outfit();
            player.essence = r.Essence;
            player.daily_buy_physical_power_count = r.PowerBoughtToday();
            player.daily_buy_specia_key_count = r.KeysBoughtToday();
            player.equip_wing_id = r.WingId;
            player.share_state_type = r.ShareState;
            player.public_info.wing_cfg = r.Bag.wing.Where(x => x.id == r.WingId).Select(x => x.cfg_id).FirstOrDefault();
        }

        [Answers(MsgIdEnum.MSG_GET_SIGNET_LV)]
        private void GetSignetLv(Session s, GetSignetLvRequest req)
        {
            lock (state) Reply(s, MsgIdEnum.MSG_GET_SIGNET_LV, new GetSignetLvResponse { signet_lv_info = s.Role.SignetLevel });
        }

        // Wears a signet while its type's worn load stays within the level's, or takes it off.
        [Answers(MsgIdEnum.MSG_EQUIP_SIGNET)]
        private void EquipSignet(Session s, EquipSignetRequest req)
        {
            var r = s.Role;
            lock (state)
            {
                var signet = r.Bag.signet.FirstOrDefault(x => x.id == req.signetId);
                if (signet == null || signet.equiped == req.equip) { Console.WriteLine("[game] signet {0}: not in the bag", req.signetId); return; }
                int type = ConfigRows.Int(State.SignetRow(signet.cfgId), "Type");
                int worn = r.Bag.signet.Where(x => x.equiped && ConfigRows.Int(State.SignetRow(x.cfgId), "Type") == type).Sum(x => ConfigRows.Int(State.SignetRow(x.cfgId), "Load"));
                int max = ConfigRows.Int(ConfigRows.Row("SignetLevelUp", r.SignetLevel.lv).Value, "LoadMax");
                if (req.equip && worn + ConfigRows.Int(State.SignetRow(signet.cfgId), "Load") > max) { Console.WriteLine("[game] signet {0}: too heavy", req.signetId); return; }
                signet.equiped = req.equip;
                Console.WriteLine("[game] {0} {1} signet {2}", r.Name, req.equip ? "wears" : "takes off", signet.cfgId);
            }
            Reply(s, MsgIdEnum.MSG_EQUIP_SIGNET, new EquipSignetResponse());
        }

        [Answers(MsgIdEnum.MSG_SAVE_SIGNET)]
        private void SaveSignet(Session s, SaveSignetRequest req)
        {
            lock (state)
            {
                var signet = s.Role.Bag.signet.FirstOrDefault(x => x.id == req.signetId);
                if (signet == null) return;
                signet.save = req.save;
            }
            Reply(s, MsgIdEnum.MSG_SAVE_SIGNET, new SaveSignetResponse());
        }

        // Eats signets neither worn nor kept, for the level's price in gold each; their experience raises the level
        // while it reaches the level's need and the role's level allows (the experience past the top level stays).
        [Answers(MsgIdEnum.MSG_EAT_SIGNET)]
        private void EatSignet(Session s, EatSignetRequest req)
        {
            var r = s.Role;
            var change = new PlayerChangeDto();
            lock (state)
            {
                var eaten = r.Bag.signet.Where(x => req.signetId.Contains(x.id) && !x.equiped && !x.save).ToList();
                int price = ConfigRows.Int(ConfigRows.Row("SignetLevelUp", r.SignetLevel.lv).Value, "LevelupPrice") * eaten.Count;
                if (eaten.Count == 0 || eaten.Count != req.signetId.Count || !r.Pay(State.Gold, price, change))
                {
                    Console.WriteLine("[game] {0} eats signets: refused", r.Name);
                    return;
                }
                foreach (var x in eaten)
                {
                    r.Bag.signet.Remove(x);
                    change.removed_item.Add(new RemovedItemDto { item_id = x.id, cfg_id = x.cfgId });
                    r.SignetLevel.exp += ConfigRows.Int(State.SignetRow(x.cfgId), "Exp");
                }
                int top = int.Parse(ConfigRows.Str(ConfigRows.Row("Misc", 650001).Value, "Para1"));
                for (var row = ConfigRows.Row("SignetLevelUp", r.SignetLevel.lv); row != null && r.SignetLevel.lv < top
                    && r.SignetLevel.exp >= ConfigRows.Int(row.Value, "LevelupExp") && r.Level >= ConfigRows.Int(row.Value, "LevelLimit");
                    row = ConfigRows.Row("SignetLevelUp", r.SignetLevel.lv))
                {
                    r.SignetLevel.exp -= ConfigRows.Int(row.Value, "LevelupExp");
                    r.SignetLevel.lv++;
                }
                Console.WriteLine("[game] {0} eats {1} signets: level {2}, {3} experience", r.Name, eaten.Count, r.SignetLevel.lv, r.SignetLevel.exp);
            }
            // The bag first: the reply makes the screen list the signets again.
            PushChange(s, MsgIdEnum.MSG_EAT_SIGNET, change);
            Reply(s, MsgIdEnum.MSG_EAT_SIGNET, new EatSignetResponse { signet_lv_info = r.SignetLevel });
        }
    }

    // The merge notice: the servers this one was merged from, when, and what every role of them gets for it.
    public partial class State
    {
        public string MergedFrom = "Local 1, Local 2";
        public int[] MergeGifts = { 209001, 5 }, MergeExtraGifts = { 216001, 1 };
    }

    public partial class Handlers
    {
        private static List<ItemDto> Items(int[] list)
        {
            var items = new List<ItemDto>();
            for (int i = 0; i < list.Length; i += 2) items.Add(new ItemDto { cfg_id = list[i], count = list[i + 1] });
            return items;
        }

        // Nothing to tell on a server never merged.
        [Answers(MsgIdEnum.MSG_GET_MERGE_SERVER_INFO)]
        private void GetMergeServerInfo(Session s, GetMergeServerInfoRequest req)
        {
            var res = new GetMergeServerInfoResponse();
            if (!string.IsNullOrEmpty(state.MergedFrom))
            {
                res.merge_info = new MergeGiftInfoDto { merge_server = state.MergedFrom, merge_time = state.OpenTime.ToString("yyyy-MM-dd HH:mm") };
                res.merge_info.item_info.AddRange(Items(state.MergeGifts));
                res.merge_info.extra_item_info.AddRange(Items(state.MergeExtraGifts));
            }
            Reply(s, MsgIdEnum.MSG_GET_MERGE_SERVER_INFO, res);
        }
    }

    // Physical power bought for red diamonds (blue ones make up what red ones lack), dearer with each of the day (the
    // QuickBuy rows: how much for how many diamonds), a few times a day (the role's Vip row's PhysicalPowerBuyLimit), and
    // only below the power's limit (its PhysicalPowerLimit); the power itself is kept with the bag (Bag.cs).
    public partial class State
    {
        public partial class Role
        {
            /// <summary>How many times physical power was bought on PowerBoughtDay (days since 1970).</summary>
            public int PowerBought, PowerBoughtDay;

            public int PowerBoughtToday() { return PowerBoughtDay == Today() ? PowerBought : 0; }
        }
    }

    public partial class Handlers
    {
        private void BuyPhysicalPower(Session s)
        {
            var r = s.Role;
            var change = new PlayerChangeDto();
            int bought;
            lock (state)
            {
                var vip = ConfigRows.Row("Vip", r.VipLevel + 1).Value;
                bought = r.PowerBoughtToday();
                var row = ConfigRows.Row("QuickBuy", bought + 1);
                if (bought >= ConfigRows.Int(vip, "PhysicalPowerBuyLimit") || row == null || r.PhysicalPower >= ConfigRows.Int(vip, "PhysicalPowerLimit")
                    || !r.Pay(State.RedDiamond, ConfigRows.Int(row.Value, "PhysicalPowerPrice"), change))
                {
                    Console.WriteLine("[game] {0} buys physical power: refused", r.Name);
                    return;
                }
                r.PowerBoughtDay = State.Today();
                r.PowerBought = ++bought;
                change.new_physical_power = r.PhysicalPower += ConfigRows.Int(row.Value, "PhysicalPowerNum");
                Console.WriteLine("[game] {0} buys physical power: {1}, bought {2} today", r.Name, r.PhysicalPower, bought);
            }
            Reply(s, MsgIdEnum.MSG_QUICKLY_BUY, new QuicklyBuyResponse { new_value = bought });
            PushChange(s, MsgIdEnum.MSG_QUICKLY_BUY, change);
        }
    }

    // Sharing: the share itself is the platform SDK's (not rebuilt); the client tells the server of a share it made
    // (share state 1), and the share's reward (this stand-in's: a few red diamonds) is claimed once after it (state 2).
    public partial class State
    {
        public const int ShareReward = 20;

        public partial class Role
        {
            /// <summary>0: not shared, 1: shared, 2: the share's reward claimed.</summary>
            public int ShareState;
        }
    }

    public partial class Handlers
    {
        [Answers(MsgIdEnum.MSG_NOTICE_SHARE_SUCCESS)]
        private void NoticeShareSuccess(Session s, NoticeShareSuccessRequest req)
        {
            lock (state) if (s.Role.ShareState == 0) s.Role.ShareState = 1;
            Reply(s, MsgIdEnum.MSG_NOTICE_SHARE_SUCCESS, new NoticeShareSuccessResponse());
        }

        [Answers(MsgIdEnum.MSG_CLAIM_SHARE_REWARD)]
        private void ClaimShareReward(Session s, ClaimShareRewardRequest req)
        {
            var r = s.Role;
            var change = new PlayerChangeDto();
            lock (state)
            {
                if (r.ShareState != 1)
                {
                    Console.WriteLine("[game] {0} claims the share's reward: refused", r.Name);
                    return;
                }
                r.ShareState = 2;
                r.AddItem(State.RedDiamond, State.ShareReward, change);
                Console.WriteLine("[game] {0} claims the share's reward: {1} red diamonds", r.Name, State.ShareReward);
            }
            Reply(s, MsgIdEnum.MSG_CLAIM_SHARE_REWARD, new ClaimShareRewardResponse());
            PushChange(s, MsgIdEnum.MSG_CLAIM_SHARE_REWARD, change);
        }
    }

    // The wing worn (one of the bag's wings, from its Wing row's level on; 0: none) and the titles gained (TitleStyle rows;
    // a title item of the bag gives the title its Material row names).
    public partial class State
    {
        public partial class Role
        {
            /// <summary>The wing worn (its item id; 0: none).</summary>
            public int WingId;
            public readonly List<TitleInfoDto> Titles = new List<TitleInfoDto>();
        }
    }

    public partial class Handlers
    {
        [Answers(MsgIdEnum.MSG_EQUIP_WING)]
        private void EquipWing(Session s, EquipWingRequest req)
        {
            var r = s.Role;
            WingDto wing;
            lock (state)
            {
                wing = r.Bag.wing.FirstOrDefault(x => x.id == req.wing_id);
                if (req.wing_id != 0 && (wing == null || r.Level < ConfigRows.Int(ConfigRows.Row("Wing", wing.cfg_id).Value, "EquipLvl")))
                {
                    Console.WriteLine("[game] {0} wears wing {1}: refused", r.Name, req.wing_id);
                    return;
                }
                r.WingId = req.wing_id;
                // A wing worn is in use from then on (a wing for a time starts counting it).
                if (wing != null) wing.useState = 1;
                Console.WriteLine("[game] {0} {1}", r.Name, wing != null ? "wears wing " + wing.cfg_id : "takes the wing off");
            }
            Reply(s, MsgIdEnum.MSG_EQUIP_WING, new EquipWingResponse { wing_id = req.wing_id, wing_cfg_id = wing != null ? wing.cfg_id : 0 });
            if (wing != null) PushChange(s, MsgIdEnum.MSG_EQUIP_WING, new PlayerChangeDto { modified_wing = { wing } });
        }

        [Answers(MsgIdEnum.MSG_GET_SELF_TITLE_INFO)]
        private void GetSelfTitleInfo(Session s, GetSelfTitleInfoRequest req)
        {
            var res = new GetSelfTitleInfoResponse { self_title = new SelfTitleDto() };
            lock (state) res.self_title.title_info.AddRange(s.Role.Titles);
            Reply(s, MsgIdEnum.MSG_GET_SELF_TITLE_INFO, res);
        }

        /// <summary>Uses a title item (its Material row's ItemType is the title's, its Para1 the title): the item goes, the
        /// title comes once. False for any other item.</summary>
        private bool UseTitleItem(Session s, UseMaterialRequest req)
        {
            var r = s.Role;
            var change = new PlayerChangeDto();
            int title;
            lock (state)
            {
                var m = r.Bag.material.FirstOrDefault(x => x.id == req.id);
                var row = m == null ? null : ConfigRows.Row("Material", m.config_id);
                if (row == null || ConfigRows.Int(row.Value, "ItemType") != TitleItemType) return false;
                title = ConfigRows.Int(row.Value, "Para1");
                if (r.Titles.Any(t => t.title_id == title) || !r.TakeItem(m.config_id, 1, change))
                {
                    Console.WriteLine("[game] {0} has title {1} already", r.Name, title);
                    return true;
                }
                r.Titles.Add(new TitleInfoDto { title_id = title });
                Console.WriteLine("[game] {0} gains title {1}", r.Name, title);
            }
            Reply(s, MsgIdEnum.MSG_USE_MATERIAL, new UseMaterialResponse());
            PushChange(s, MsgIdEnum.MSG_USE_MATERIAL, change);
            Reply(s, MsgIdEnum.PUSH_ADD_TITLE, new AddTitlePush { title_id = title });
            return true;
        }

        /// <summary>The client's QMaterialType.TITLE.</summary>
        private const int TitleItemType = 21;
    }
}
