// Stand-in for the game's servers: what roles do with one another. Another role's info, figured from that role's state
// by the rules its own screens get it by; the roles on one scene seeing each other come, go, walk and fight; comparing
// notes (an invitation the other role answers; agreed, each fights the other, the stand-in playing the other side);
// watching a role's fight; a trade listing broadcast to every role on the chat server; the advanced PVP finals, whose
// bouts the finalists join; and a team leader's cancel of an activity launch, told to the members. Not a game server:
// the fights are Battle.cs's.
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
            /// <summary>Whether the role lets others look at its info (its settings, a Lua screen, set it).</summary>
            public bool RefusesQueries;
            /// <summary>What the role's head shows to the others on its scene (fighting, exploring, ...).</summary>
            public PlayerState PlayerState;
            /// <summary>When the role last broadcast a trade listing.</summary>
            public DateTime BroadcastAt = DateTime.MinValue;
        }

        /// <summary>How far the stand-in's clock is from the real one (a start setting); the time it tells the
        /// clients, the advanced PVP season, the world boss, the welfare and the activities' hours go by it.</summary>
        public TimeSpan Shift;
        public DateTime Clock { get { return DateTime.Now + Shift; } }

        /// <summary>Invitations to compare notes not yet answered: (invited role, inviting role).</summary>
        public readonly HashSet<(int, int)> CompareInvitations = new HashSet<(int, int)>();

        /// <summary>One bout of the advanced PVP finals: its two sides (role ids, 0 for none), its start (hhmm), the
        /// sides that joined it (before it starts too), its winner once decided.</summary>
        public sealed class Bout
        {
            public int A, B, Start, Winner;
            public bool Started, Fought, Ended;
            public readonly HashSet<int> Joined = new HashSet<int>();
        }

        /// <summary>A mode's finals: the best four of its qualifying (seeds 1-4), the semi-finals (1 against 4, 2
        /// against 3) and the final between their winners.</summary>
        public sealed class Finals
        {
            public readonly List<int> Four = new List<int>();
            public readonly Bout[] Bouts = { new Bout(), new Bout(), new Bout() };
            public IEnumerable<int> Two { get { return Bouts.Take(2).Where(b => b.Winner != 0).Select(b => b.Winner); } }
        }

        /// <summary>The season's day, and its finals by mode once its qualifying has ended.</summary>
        public DateTime AdvDay;
        public bool AdvDrawn;
        public readonly Dictionary<int, Finals> AdvFinals = new Dictionary<int, Finals>();

        /// <summary>The season's times of day (hhmm): the qualifying's end (the second of ActivitySummary 210044's
        /// OpenTime), the semi-finals' and the final's starts (Misc 990030-990032), as the client shows them.</summary>
        public static int[] SeasonTimes()
        {
            string open = ConfigRows.Str(ConfigRows.Row("ActivitySummary", 210044).Value, "OpenTime");
            return new[] { int.Parse(open.Split(';')[1]), Ladder.Misc(990030), Ladder.Misc(990031), Ladder.Misc(990032) };
        }

        public int Hhmm { get { return Clock.Hour * 100 + Clock.Minute; } }
        public bool Qualifying { get { return Hhmm < SeasonTimes()[0]; } }

        /// <summary>A trade listing's broadcast: free once in this many seconds, else it costs BroadcastCost blue
        /// diamonds (the client's Trade_BroadcastDesc row says so).</summary>
        public const int BroadcastCooldown = 600, BroadcastCost = 10;
    }

    public partial class Handlers
    {
        // ---- another role's info ----

        /// <summary>Another role's info: its properties, slots, worn equipment and fashion, formation pets, beast,
        /// skill node, totem and power, as that role's own screens figure them; refused when it lets nobody look.</summary>
        [Answers(MsgIdEnum.MSG_QUERY_OTHER_PLAYER_INFO)]
        private void QueryOtherPlayerInfo(Session s, QueryOtherPlayerInfoRequest req)
        {
            var r = state.RoleById(req.player_id);
            if (r == null) return;
            var res = new QueryOtherPlayerInfoResponse();
            lock (state)
            {
                if (r.RefusesQueries && r != s.Role) res.is_refused = true;
                else res.other_player_info = OtherInfo(r);
            }
            Console.WriteLine("[game] {0} looks at {1}: {2}", s.Role.Name, r.Name, res.is_refused ? "refused"
                : string.Format("attack {0}, power {1}, {2} pets in the formation", res.other_player_info.properties_dto.attack,
                    res.other_player_info.combat_effectiveness, res.other_player_info.formation_pet.Count));
            Reply(s, MsgIdEnum.MSG_QUERY_OTHER_PLAYER_INFO, res);
        }

        private OtherPlayerInfoDto OtherInfo(State.Role r)
        {
            PlayerDto own = PlayerDto(r);
            var info = new OtherPlayerInfoDto
            {
                public_info = own.public_info, properties_dto = own.properties_dto, talent = r.Talent, combat_effectiveness = r.Power,
                beast_cfg_id = r.Beast.front_beast_id, beast_mood_level = r.Beast.mood_level, beast_tongling_level = r.Beast.soul_level,
                skill_node = r.Skills.learned_skill_node_id, totem = r.TotemLayer * State.LayerLoops * State.LoopNodes + r.TotemLit.Sum(),
                clothes_cfg_id = FashionItem(r, r.FashionClothes), weapon_cfg_id = FashionItem(r, r.FashionWeapon),
            };
            info.slot_info.AddRange(own.slot_info);
            info.equipment.AddRange(r.Bag.equipment.Where(e => e.equipped));
            info.formation_pet.AddRange(r.Pets.Where(p => p.formation_slot >= 0));
            return info;
        }

        /// <summary>The equipment row a worn fashion item shows as (its Fashion row's ItemId), 0 for none.</summary>
        private static int FashionItem(State.Role r, int fashionId)
        {
            var f = r.Bag.fashion.FirstOrDefault(x => x.fashion_id == fashionId);
            State.FashionPrice price;
            if (f == null || !State.FashionPrices.TryGetValue(f.fashion_cfg, out price)) return 0;
            JsonElement? row = ConfigRows.Row("Fashion", price.Fashion);
            return row == null ? 0 : ConfigRows.Int(row.Value, "ItemId");
        }

        /// <summary>Lets others look at the role's info, or not (the reply carries nothing: the client flips its flag).</summary>
        [Answers(MsgIdEnum.MSG_REFUSED_TO_BE_QUERIED_BY_OTHERS)]
        private void RefusedToBeQueriedByOthers(Session s, RefusedToBeQueriedByOthersRequest req)
        {
            lock (state) s.Role.RefusesQueries = req.is_refused;
            Console.WriteLine("[game] {0} {1} others look at its info", s.Role.Name, req.is_refused ? "lets no" : "lets");
            Reply(s, MsgIdEnum.MSG_REFUSED_TO_BE_QUERIED_BY_OTHERS, new RefusedToBeQueriedByOthersResponse());
        }

        // ---- the roles on a scene ----

        /// <summary>The other roles logged in on a scene.</summary>
        private List<Session> OnScene(int scene, State.Role but)
        {
            return Online("game").Where(x => x.Role != but && x.Role.SceneId == scene).ToList();
        }

        /// <summary>Sends a push to the other roles on the role's scene.</summary>
        private void ToScene(Session s, MsgIdEnum id, IExtensible push)
        {
            foreach (Session to in OnScene(s.Role.SceneId, s.Role)) Reply(to, id, push);
        }

        /// <summary>A role as the others on its scene see it: where it stands, what it wears and does.</summary>
        private OtherPlayerDto Other(State.Role r)
        {
            PublicPlayerInfo info = PlayerDto(r).public_info;
            info.x = r.X; info.y = r.Y; info.z = r.Z;
            info.is_ride_mount = r.Riding;
            return new OtherPlayerDto
            {
                public_info = info, state = r.PlayerState,
                clothes_cfg_id = FashionItem(r, r.FashionClothes), weapon_cfg_id = FashionItem(r, r.FashionWeapon),
            };
        }

        /// <summary>A role enters a scene: it is shown the roles there, they are shown it, and those of the scene it
        /// left see it go.</summary>
        private void Meet(Session s, int from, EnterSceneResponse res)
        {
            StartSeason();
            lock (state)
            {
                res.player.AddRange(OnScene(s.Role.SceneId, s.Role).Select(x => Other(x.Role)));
                if (from != s.Role.SceneId)
                    foreach (Session to in OnScene(from, s.Role)) Reply(to, MsgIdEnum.PUSH_OTHER_PLAYER_EXIT_SCENE, new OtherPlayerExitScenePush { player_id = s.Role.Id });
                var push = new OtherPlayerEnterScenePush { scene_id = s.Role.SceneId };
                push.player.Add(Other(s.Role));
                ToScene(s, MsgIdEnum.PUSH_OTHER_PLAYER_ENTER_SCENE, push);
            }
        }

        /// <summary>A role's game connection closes: the others on its scene see it go, and the fights it watched
        /// stop sending to it.</summary>
        private void LeftScene(Session s)
        {
            if (s.Kind != "game" || s.Role == null) return;
            lock (state)
            {
                foreach (var r in state.AllRoles()) r.Fight?.Watchers.Remove(s);
                if (OnlineRole("game", s.Role.Id) == null)
                    foreach (Session to in OnScene(s.Role.SceneId, s.Role))
                        try { Reply(to, MsgIdEnum.PUSH_OTHER_PLAYER_EXIT_SCENE, new OtherPlayerExitScenePush { player_id = s.Role.Id }); }
                        catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException) { } // closing too (a stopping server)
            }
        }

        /// <summary>What the role does now (its client says so as it enters or leaves a fight): the others on its
        /// scene see it over its head.</summary>
        [Answers(MsgIdEnum.MSG_CHANGE_PLAYER_STATE)]
        private void ChangePlayerState(Session s, ChangePlayerStateRequest req)
        {
            lock (state) s.Role.PlayerState = req.state;
            Reply(s, MsgIdEnum.MSG_CHANGE_PLAYER_STATE, new ChangePlayerStateResponse());
            ToScene(s, MsgIdEnum.PUSH_CHANGE_PLAYER_STATE, new ChangePlayerStatePush { player_id = s.Role.Id, state = req.state });
        }

        // ---- comparing notes ----

        private static CompareNotesPlayerDto NotesPlayer(State.Role r)
        {
            return new CompareNotesPlayerDto { id = r.Id, detail_profession = r.Profession, level = r.Level, name = r.Name, map_id = r.SceneId, x = r.X, y = r.Y, z = r.Z };
        }

        private static bool Fighting(State.Role r) { return r.Fight != null && !r.Fight.Over; }

        /// <summary>Invites another role on line to compare notes: it is asked (the reply carries no result; a role
        /// not on line, or oneself, is asked nothing).</summary>
        [Answers(MsgIdEnum.MSG_COMPARE_NOTES)]
        private void CompareNotes(Session s, CompareNotesRequest req)
        {
            Session to = OnlineRole("game", req.to_player_id);
            Reply(s, MsgIdEnum.MSG_COMPARE_NOTES, new CompareNotesResponse());
            if (to == null || to.Role == s.Role) { Console.WriteLine("[game] {0} compares notes with {1}: not on line", s.Role.Name, req.to_player_id); return; }
            lock (state) state.CompareInvitations.Add((to.Role.Id, s.Role.Id));
            Console.WriteLine("[game] {0} asks {1} to compare notes", s.Role.Name, to.Role.Name);
            Reply(to, MsgIdEnum.PUSH_COMPARE_NOTES, new CompareNotesPush { player = NotesPlayer(s.Role) });
        }

        /// <summary>The invited role's answer, once: a refusal goes to the inviter; an agreement starts a fight for
        /// each against the other (the stand-in plays the other side). Refused: no invitation (EXPIRED), the inviter
        /// gone (OFFLINE), one of them fighting (COMBATTING) or exploring (EXPLORING).</summary>
        [Answers(MsgIdEnum.MSG_REPLY_TO_COMPARE_NOTES)]
        private void ReplyToCompareNotes(Session s, ReplyToCompareNotesRequest req)
        {
            lock (state)
            {
                State.Role me = s.Role, inviter = state.RoleById(req.player_id);
                Session from = OnlineRole("game", req.player_id);
                var result = !state.CompareInvitations.Remove((me.Id, req.player_id)) ? ReplyToCompareNotesResponse.Result.EXPIRED
                    : from == null ? ReplyToCompareNotesResponse.Result.OFFLINE
                    : Fighting(me) || Fighting(inviter) ? ReplyToCompareNotesResponse.Result.COMBATTING
                    : me.ExploreMap != 0 || inviter.ExploreMap != 0 ? ReplyToCompareNotesResponse.Result.EXPLORING
                    : ReplyToCompareNotesResponse.Result.OK;
                Console.WriteLine("[game] {0} {1} comparing notes with {2}{3}", me.Name, req.agreed ? "agrees to" : "refuses", inviter?.Name,
                    result == ReplyToCompareNotesResponse.Result.OK ? "" : ": " + result);
                Reply(s, MsgIdEnum.MSG_REPLY_TO_COMPARE_NOTES, new ReplyToCompareNotesResponse { result = result });
                if (result != ReplyToCompareNotesResponse.Result.OK) return;
                if (!req.agreed) { Reply(from, MsgIdEnum.PUSH_REPLY_TO_COMPARE_NOTES, new ReplyToCompareNotesPush { player = NotesPlayer(me) }); return; }
                foreach (var (r, rival) in new[] { (inviter, me), (me, inviter) })
                {
                    State.Fight f = State.StartFight(r, CombatType.COMBAT_COMPARE_NOTES, State.LadderCombat, new[] { State.Combatant.OfRole(r, 0) }, new[] { State.Combatant.OfRole(rival, 6) });
                    State.Role role = r, other = rival;
                    f.Ended = won => NotesFought(role, other, won);
                    Reply(OnlineRole("game", r.Id), MsgIdEnum.PUSH_CHALLENGE_COMBAT, new ChallengeCombatPush { combat_type = CombatType.COMBAT_COMPARE_NOTES, combat = f.Dto(), combat_cfg_id = State.LadderCombat, combat_stage_count = 1 });
                }
            }
        }

        /// <summary>A role's fight in comparing notes ends: the roles on its scene and the other role are told who won
        /// it (the client shows it over the winner's head).</summary>
        void NotesFought(State.Role r, State.Role rival, bool won)
        {
            Console.WriteLine("[game] compare notes: {0} {1} {2}", r.Name, won ? "beats" : "loses to", rival.Name);
            var push = new SyncCompareNotesResultPush();
            (won ? push.win_player : push.lose_player).Add(r.Id);
            var to = Online("game").Where(x => x.Role == r || x.Role == rival || x.Role.SceneId == r.SceneId);
            foreach (Session x in to.ToList()) Reply(x, MsgIdEnum.PUSH_SYNC_COMPARE_NOTES_RESULT, push);
        }

        // ---- watching a fight ----

        /// <summary>Watches another role's fight while it runs: the watcher is shown the fight as it stands, then its
        /// rounds and its end (Battle.cs). No fight, or one's own, is refused (watch_success false).</summary>
        [Answers(MsgIdEnum.MSG_WATCH_COMBAT)]
        private void WatchCombat(Session s, WatchCombatRequest req)
        {
            lock (state)
            {
                State.Role r = state.RoleById(req.player_id);
                State.Fight f = r == null || r == s.Role ? null : r.Fight;
                bool ok = f != null && !f.Over && !Fighting(s.Role);
                Console.WriteLine("[game] {0} watches {1}'s fight: {2}", s.Role.Name, r?.Name ?? req.player_id.ToString(), ok ? "on" : "none");
                Reply(s, MsgIdEnum.MSG_WATCH_COMBAT, new WatchCombatResponse { watch_success = ok });
                if (!ok) return;
                if (!f.Watchers.Contains(s)) f.Watchers.Add(s);
                Reply(s, MsgIdEnum.PUSH_CHALLENGE_COMBAT, new ChallengeCombatPush { combat_type = f.Type, combat = f.Dto(), combat_cfg_id = f.Combat, combat_stage_count = 1, join_combat_type = (int)JoinCombatType.WATCH });
            }
        }

        /// <summary>A client that comes (back) into a fight asks where it stands: the fight the role watches, or its
        /// own, as it stands now; none is over (the client shows the watched role gone).</summary>
        [Answers(MsgIdEnum.MSG_RESUME_COMBAT)]
        private void ResumeCombat(Session s, ResumeCombatRequest req)
        {
            lock (state)
            {
                State.Fight f = state.AllRoles().Select(r => r.Fight).FirstOrDefault(x => x != null && x.Watchers.Contains(s)) ?? s.Role.Fight;
                var res = new ResumeCombatResponse { result = f == null || f.Over ? ResumeCombatResultType.RESUME_COMBAT_TIME_OUT : ResumeCombatResultType.RESUME_COMBAT_SYNC_STATE };
                if (f != null && !f.Over)
                {
                    res.combat_cfg_id = f.Combat;
                    res.countdown_time = 300;
                    res.combater_state.AddRange(f.All.Select(c => new CombaterStateDto { combater = c.Dto() }));
                }
                Reply(s, MsgIdEnum.MSG_RESUME_COMBAT, res);
            }
        }

        // ---- a trade listing's broadcast ----

        /// <summary>Broadcasts one's listing on sale: every role on the chat server gets a world line from the seller
        /// with a link to it. Free once in the cooldown (asked for free), else for the cost in blue diamonds; a
        /// listing not one's own or not on sale, a free one within the cooldown or too few diamonds get no reply.</summary>
        [Answers(MsgIdEnum.MSG_BROADCAST_TRADE_ITEM)]
        private void BroadcastTradeItem(Session s, BroadcastTradeItemRequest req)
        {
            var change = new PlayerChangeDto();
            State.Listing l;
            lock (state)
            {
                State.Role r = s.Role;
                l = state.Listings.FirstOrDefault(x => x.Item.id == req.item_id && x.Seller == r.Id && x.Item.status == TradeItemStatus.TRADE_ITEM_SELLING);
                bool cooling = BroadcastCd(r) > 0;
                if (l == null || (req.free && cooling) || (!req.free && !r.Pay(State.BlueDiamond, State.BroadcastCost, change)))
                {
                    Console.WriteLine("[game] {0} broadcasts listing {1}: refused", r.Name, req.item_id);
                    return;
                }
                r.BroadcastAt = DateTime.Now;
                Console.WriteLine("[game] {0} broadcasts listing {1}{2}", r.Name, l.Item.id, req.free ? "" : " for " + State.BroadcastCost + " blue diamonds");
            }
            if (!req.free) PushChange(s, MsgIdEnum.MSG_BROADCAST_TRADE_ITEM, change);
            Reply(s, MsgIdEnum.MSG_BROADCAST_TRADE_ITEM, new BroadcastTradeItemResponse());
            const string text = "【交易行】";
            var line = new ChatDto { channel = ChannelType.CHANNEL_WORLD, msg = text, player_id = s.Role.Id, player_name = s.Role.Name, pro_id = s.Role.Profession };
            line.hyper_link.Add(new ChatHyperlinkDto { hyperlink_type = ChatHyperlinkType.CHAT_HYPERLINK_TRADE, start_index = 0, length = text.Length, trade_item_id = l.Item.id });
            foreach (Session to in Online("chat")) Reply(to, MsgIdEnum.PUSH_RECEIVE_CHAT, new ReceiveChatPush { chat = line });
        }

        /// <summary>Seconds until the role's next free broadcast.</summary>
        private static int BroadcastCd(State.Role r)
        {
            return Math.Max(0, (int)Math.Ceiling((r.BroadcastAt.AddSeconds(State.BroadcastCooldown) - DateTime.Now).TotalSeconds));
        }

        // ---- the advanced PVP finals ----

        private Timer seasonTimer;
        /// <summary>What each role on line was last told of the season (stage and bout flags).</summary>
        private readonly Dictionary<int, string> seasonTold = new Dictionary<int, string>();

        private void StartSeason()
        {
            lock (state) if (seasonTimer == null) seasonTimer = new Timer(_ => SeasonTick(), null, 1000, 1000);
        }

        /// <summary>The season by the stand-in's clock: the qualifying until its end; then each mode's best four go to
        /// the finals, each bout starts at its time (a side with no rival goes on at once; two sides that joined
        /// fight); a semi-final still undecided when the final starts goes to the side that joined, else the better
        /// seed. Each role on line is told when its mode's stage or bouts change.</summary>
        private void SeasonTick()
        {
            try { SeasonTurn(); }
            catch (Exception e) { Console.WriteLine("[game] advanced PVP season: {0}", e.Message); }
        }

        private void SeasonTurn()
        {
            lock (state)
            {
                if (state.AdvDay != state.Clock.Date) { state.AdvDay = state.Clock.Date; state.AdvDrawn = false; state.AdvFinals.Clear(); }
                int[] times = State.SeasonTimes();
                if (!state.Qualifying && !state.AdvDrawn)
                {
                    state.AdvDrawn = true;
                    foreach (int mode in state.AllRoles().Select(r => r.AdvType).Where(m => m != 0).Distinct())
                    {
                        var fin = new State.Finals();
                        fin.Four.AddRange(state.AdvRanks(mode).Take(4).Select(r => r.Id));
                        int seed(int i) => i < fin.Four.Count ? fin.Four[i] : 0;
                        fin.Bouts[0].A = seed(0); fin.Bouts[0].B = seed(3); fin.Bouts[1].A = seed(1); fin.Bouts[1].B = seed(2);
                        for (int i = 0; i < 3; i++) fin.Bouts[i].Start = times[i + 1];
                        state.AdvFinals[mode] = fin;
                        Console.WriteLine("[game] advanced PVP finals ({0} a side): {1}", mode, string.Join(", ", fin.Four.Select(id => state.RoleById(id).Name)));
                    }
                }
                foreach (State.Finals fin in state.AdvFinals.Values)
                {
                    State.Bout final = fin.Bouts[2];
                    for (int i = 0; i < 2; i++)
                    {
                        State.Bout b = fin.Bouts[i];
                        if (!b.Started && state.Hhmm >= b.Start) StartBout(b);
                        if (!b.Ended && state.Hhmm >= final.Start) Decide(b, b.Joined.Contains(b.B) && !b.Joined.Contains(b.A) ? b.B : b.A);
                    }
                    if (fin.Bouts[0].Ended && fin.Bouts[1].Ended && final.A == 0 && final.B == 0)
                    {
                        final.A = fin.Bouts[0].Winner; final.B = fin.Bouts[1].Winner;
                    }
                    if (!final.Started && fin.Bouts[0].Ended && fin.Bouts[1].Ended && state.Hhmm >= final.Start) StartBout(final);
                }
                foreach (Session s in Online("game"))
                {
                    SeasonStage(s.Role, out FunctionStatePush push);
                    string now = push.sub_state + "," + push.combat_1 + push.combat_2 + push.combat_end_1 + push.combat_end_2, told;
                    if (seasonTold.TryGetValue(s.Role.Id, out told) && told != now) Reply(s, MsgIdEnum.PUSH_FUNCTION_STATE, push);
                    seasonTold[s.Role.Id] = now;
                }
            }
        }

        private void StartBout(State.Bout b)
        {
            b.Started = true;
            if (b.A == 0 || b.B == 0) Decide(b, b.A != 0 ? b.A : b.B);
            else if (b.Joined.Contains(b.A) && b.Joined.Contains(b.B)) FightBout(b);
        }

        private void Decide(State.Bout b, int winner)
        {
            if (b.Ended) return;
            b.Ended = true;
            b.Winner = winner;
            Console.WriteLine("[game] advanced PVP bout at {0:00}:{1:00}: {2} wins{3}", b.Start / 100, b.Start % 100, winner == 0 ? "nobody" : state.RoleById(winner).Name,
                b.A == 0 || b.B == 0 ? " (no rival)" : "");
        }

        /// <summary>Both sides of a running bout have joined: each fights the other (the stand-in plays the other
        /// side); the first fight to end decides the bout.</summary>
        private void FightBout(State.Bout b)
        {
            b.Fought = true;
            State.Role a = state.RoleById(b.A), c = state.RoleById(b.B);
            foreach (var (r, rival) in new[] { (a, c), (c, a) })
            {
                State.Fight f = State.StartFight(r, CombatType.COMBAT_ADVANCED_PVP, State.AdvCombat, new[] { State.Combatant.OfRole(r, 0) }, new[] { State.Combatant.OfRole(rival, 6) });
                State.Role role = r, other = rival;
                f.Ended = won => Decide(b, won ? role.Id : other.Id);
                Reply(OnlineRole("game", r.Id), MsgIdEnum.PUSH_CHALLENGE_COMBAT, new ChallengeCombatPush { combat_type = CombatType.COMBAT_ADVANCED_PVP, combat = f.Dto(), combat_cfg_id = State.AdvCombat, combat_stage_count = 1 });
            }
            Console.WriteLine("[game] advanced PVP bout at {0:00}:{1:00}: {2} and {3} fight", b.Start / 100, b.Start % 100, a.Name, c.Name);
        }

        /// <summary>The season's stage for a role's mode, with its bouts' flags (in the final, the first pair is the
        /// final's), as the client reads them.</summary>
        private AdvancedPvpStatue SeasonStage(State.Role r, out FunctionStatePush flags)
        {
            flags = new FunctionStatePush { function_state = FunctionStateEnum.FUNCTION_STATE_ADVANCED_PVP_BASE };
            State.Finals fin;
            AdvancedPvpStatue stage;
            if (state.Qualifying) stage = AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1;
            else if (!state.AdvFinals.TryGetValue(r.AdvType, out fin) || fin.Bouts[2].Ended)
            {
                stage = AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT;
                flags.combat_1 = flags.combat_end_1 = fin != null;
            }
            else if (!fin.Bouts[0].Ended || !fin.Bouts[1].Ended)
            {
                stage = fin.Bouts[0].Started || fin.Bouts[1].Started ? AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_2 : AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_2;
                flags.combat_1 = fin.Bouts[0].Started; flags.combat_end_1 = fin.Bouts[0].Ended;
                flags.combat_2 = fin.Bouts[1].Started; flags.combat_end_2 = fin.Bouts[1].Ended;
            }
            else
            {
                stage = fin.Bouts[2].Started ? AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_3 : AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_3;
                flags.combat_1 = fin.Bouts[2].Started;
            }
            flags.sub_state = (int)stage;
            return stage;
        }

        /// <summary>The finals' places of a role's mode once drawn: the best four, the finalists, the winner.</summary>
        private bool FinalsPlaces(State.Role r, GetAdvancedPvpWinnersResponse res)
        {
            State.Finals fin;
            if (!state.AdvFinals.TryGetValue(r.AdvType, out fin)) return false;
            res.ranks_4.AddRange(fin.Four.Select(state.RoleById).Select(Adv));
            res.ranks_2.AddRange(fin.Two.Select(state.RoleById).Select(Adv));
            if (fin.Bouts[2].Winner != 0) res.winner = Adv(state.RoleById(fin.Bouts[2].Winner));
            return true;
        }

        /// <summary>A finalist joins its bout (before it starts too: it then joins at its start), or stops; when both
        /// sides of a running bout have joined, they fight. A role with no bout ahead joins nothing (no reply).</summary>
        [Answers(MsgIdEnum.MSG_JOIN_ADVANCED_PVP_COMBAT)]
        private void JoinAdvancedPvpCombat(Session s, JoinAdvancedPvpCombatRequest req)
        {
            lock (state)
            {
                State.Role r = s.Role;
                State.Finals fin;
                State.Bout b = state.AdvFinals.TryGetValue(r.AdvType, out fin) ? fin.Bouts.FirstOrDefault(x => !x.Ended && (x.A == r.Id || x.B == r.Id)) : null;
                if (b == null) { Console.WriteLine("[game] advanced PVP: {0} has no bout to join", r.Name); return; }
                if (req.combat) b.Joined.Add(r.Id); else b.Joined.Remove(r.Id);
                Console.WriteLine("[game] advanced PVP: {0} {1} the bout at {2:00}:{3:00}", r.Name, req.combat ? "joins" : "leaves", b.Start / 100, b.Start % 100);
                Reply(s, MsgIdEnum.MSG_JOIN_ADVANCED_PVP_COMBAT, new JoinAdvancedPvpCombatResponse());
                if (b.Started && !b.Fought && b.Joined.Contains(b.A) && b.Joined.Contains(b.B)) FightBout(b);
            }
        }

        // ---- an activity launch cancelled ----

        /// <summary>A team's leader cancels the launch its members are asked about: the launch ends, and the leader and
        /// the members are told (the client closes the launch on this reply). A role with no launch cancels nothing.</summary>
        [Answers(MsgIdEnum.MSG_CLOSE_ACTIVITY_UI)]
        private void CloseActivityUi(Session s, CloseActivityUiRequest req)
        {
            lock (state)
            {
                State.Team t = state.TeamOf(s.Role.Id);
                if (t == null || !state.Launches.Remove(s.Role.Id))
                {
                    Console.WriteLine("[game] {0} cancels an activity launch: none", s.Role.Name);
                    return;
                }
                Console.WriteLine("[game] {0} cancels the activity launch; {1} told", s.Role.Name, string.Join(", ", t.Members.Where(m => m != s.Role.Id).Select(m => state.RoleById(m).Name)));
                ToTeam(t.Members, MsgIdEnum.MSG_CLOSE_ACTIVITY_UI, new CloseActivityUiResponse());
            }
        }
    }
}
