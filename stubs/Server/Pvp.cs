// Stand-in for the game's servers: the PVP modes and teams. The ladder ranks every role the stand-in holds (the
// first made first), keeps each role's challenges (stamina), credits, fight log and credit rewards; the rules'
// numbers are the game's own Misc and Ladder rows. A challenge is a fight through the battle against the rival (the
// stand-in plays his side); the two swap ranks when the winner stood below. Advanced PVP keeps its qualifying
// (see below). Teams are shared between roles: up to three members, the first the leader, made by an invitation
// or an application that the other side agrees to, or by a quick match that puts two roles waiting for the same
// kind of match together; a team's leader takes a hunt on for his team. Real-time PVP is open all day: each role
// has its matches for the day (Misc 290002), a pet and a place (in front or behind); the roles waiting to be
// matched are paired two by two and fight. The advanced PVP finals: Players.cs.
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
            // The ladder: challenges left and when the last one came back, credits and when they last grew.
            public int LadderStamina = Ladder.Misc(150002), LadderCredits = 100;
            public DateTime LadderStaminaAt = DateTime.Now, LadderCreditsAt = DateTime.Now;
            public readonly List<PkLogDto> PkLogs = new List<PkLogDto>();
            /// <summary>The best rank the role has fought its way to (0: none yet).</summary>
            public int LadderBest;
            /// <summary>Per credit reward (its LadderCreditsReward row), how many the role has taken.</summary>
            public readonly Dictionary<int, int> LadderBought = new Dictionary<int, int>();
        }

        /// <summary>The ladder: role ids, best rank first.</summary>
        public readonly List<int> LadderRanks = new List<int>();

        /// <summary>The ladder's ranks, every role of the stand-in in it (a role not yet ranked comes last).</summary>
        public List<int> LadderOrder()
        {
            foreach (var r in Accounts.Values.SelectMany(a => a.Roles).OrderBy(r => r.Id))
                if (!LadderRanks.Contains(r.Id)) LadderRanks.Add(r.Id);
            return LadderRanks;
        }

        public int LadderRank(Role r) { return LadderOrder().IndexOf(r.Id) + 1; }

        /// <summary>The ladder's and real-time PVP's fights (the client's default for them, CombatDesc row 11).</summary>
        public const int LadderCombat = 11;

        public static class Ladder
        {
            public static int Misc(int id)
            {
                JsonElement? row = ConfigRows.Row("Misc", id);
                return row == null ? 0 : ConfigRows.Int(row.Value, "Para1");
            }

            /// <summary>The credits a rank earns each interval (the LadderCredits row whose StartRank is the
            /// highest at or below it).</summary>
            public static int CreditsFor(int rank)
            {
                return ConfigRows.Table("LadderCredits").Values.Where(r => ConfigRows.Int(r, "StartRank") <= rank)
                    .OrderBy(r => ConfigRows.Int(r, "StartRank")).Select(r => ConfigRows.Int(r, "RewardCredits")).LastOrDefault();
            }

            /// <summary>Brings a role's challenges (one back each interval, up to the limit) and credits (its
            /// rank's amount each interval) up to now.</summary>
            public static void CatchUp(State state, Role r)
            {
                int every = Math.Max(1, Misc(150003)), limit = Misc(150002);
                int back = (int)((DateTime.Now - r.LadderStaminaAt).TotalSeconds / every);
                if (r.LadderStamina >= limit || back > 0) r.LadderStaminaAt = r.LadderStaminaAt.AddSeconds(back * every);
                if (r.LadderStamina < limit) r.LadderStamina = Math.Min(limit, r.LadderStamina + back);
                every = Math.Max(1, Misc(150005));
                int times = (int)((DateTime.Now - r.LadderCreditsAt).TotalSeconds / every);
                r.LadderCreditsAt = r.LadderCreditsAt.AddSeconds(times * every);
                r.LadderCredits += times * CreditsFor(state.LadderRank(r));
            }
        }
    }

    public partial class Handlers
    {
        LadderRivalDto Rival(State.Role r)
        {
            return new LadderRivalDto { id = r.Id, level = r.Level, name = r.Name, profession = r.Profession, credits = r.LadderCredits, rank = state.LadderRank(r), pkable = true };
        }

        /// <summary>The rivals: the five other roles nearest above the role on the ladder (those just below when
        /// fewer stand above), best first.</summary>
        [Answers(MsgIdEnum.MSG_GET_LADDER_RIVAL_LIST)]
        private void GetLadderRivalList(Session s, GetLadderRivalListRequest req)
        {
            lock (state)
            {
                State.Role me = s.Role;
                State.Ladder.CatchUp(state, me);
                List<int> ranks = state.LadderOrder();
                int at = ranks.IndexOf(me.Id);
                var near = ranks.Take(at).Reverse().Take(5).Concat(ranks.Skip(at + 1)).Take(5).OrderBy(ranks.IndexOf);
                var res = new GetLadderRivalListResponse { my_credits = me.LadderCredits, my_rank = at + 1, my_stamina = me.LadderStamina };
                res.rival.AddRange(near.Select(state.RoleById).Select(Rival));
                Reply(s, MsgIdEnum.MSG_GET_LADDER_RIVAL_LIST, res);
            }
        }

        /// <summary>A challenge (or a revenge) of another role: it costs the Misc 150004 challenges; none left, or
        /// no such rival, is refused. The role then fights the rival through the battle (the stand-in plays the
        /// rival's side); a win over a better rank swaps the two, and the end goes to both roles' logs.</summary>
        [Answers(MsgIdEnum.MSG_PK_LADDER_RIVAL)]
        private void PkLadderRival(Session s, PkLadderRivalRequest req)
        {
            lock (state)
            {
                State.Role me = s.Role, rival = state.RoleById(req.rival_id);
                State.Ladder.CatchUp(state, me);
                int cost = State.Ladder.Misc(150004);
                if (rival == null || rival == me || me.LadderStamina < cost)
                {
                    Reply(s, MsgIdEnum.MSG_PK_LADDER_RIVAL, new PkLadderRivalResponse { ok = false });
                    return;
                }
                if (me.LadderStamina >= State.Ladder.Misc(150002)) me.LadderStaminaAt = DateTime.Now;
                me.LadderStamina -= cost;
                PushChange(s, MsgIdEnum.MSG_PK_LADDER_RIVAL, new PlayerChangeDto { new_stamina = me.LadderStamina });
                Reply(s, MsgIdEnum.MSG_PK_LADDER_RIVAL, new PkLadderRivalResponse { ok = true });
                State.Fight f = State.StartFight(me, CombatType.COMBAT_LADDER, State.LadderCombat, new[] { State.Combatant.OfRole(me, 0) }, new[] { State.Combatant.OfRole(rival, 6) });
                f.Ended = won => LadderFought(me, rival, won);
                f.Result = res => res.ladder_combat_result = new LadderCombatResultDto { is_win = f.Won, new_rank = state.LadderRank(me), best_rank = me.LadderBest };
                Reply(s, MsgIdEnum.PUSH_CHALLENGE_COMBAT, new ChallengeCombatPush { combat_type = CombatType.COMBAT_LADDER, combat = f.Dto(), combat_cfg_id = State.LadderCombat, combat_stage_count = 1 });
            }
        }

        void LadderFought(State.Role me, State.Role rival, bool won)
        {
            List<int> ranks = state.LadderOrder();
            int mine = ranks.IndexOf(me.Id), theirs = ranks.IndexOf(rival.Id);
            if (won && theirs < mine) { ranks[mine] = rival.Id; ranks[theirs] = me.Id; }
            me.LadderBest = me.LadderBest == 0 ? state.LadderRank(me) : Math.Min(me.LadderBest, state.LadderRank(me));
            int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // A log entry names the other role and whether that role won.
            me.PkLogs.Add(new PkLogDto { id = rival.Id, level = rival.Level, name = rival.Name, profession = rival.Profession, won = !won, time_stamp = now, rank_before_pk = mine + 1, rank_after_pk = ranks.IndexOf(me.Id) + 1 });
            rival.PkLogs.Add(new PkLogDto { id = me.Id, level = me.Level, name = me.Name, profession = me.Profession, won = won, time_stamp = now, rank_before_pk = theirs + 1, rank_after_pk = ranks.IndexOf(rival.Id) + 1 });
            Console.WriteLine("[game] ladder: {0} {1} {2}; {0} rank {3}, {2} rank {4}", me.Name, won ? "beats" : "loses to", rival.Name, ranks.IndexOf(me.Id) + 1, ranks.IndexOf(rival.Id) + 1);
        }

        [Answers(MsgIdEnum.MSG_GET_PK_LOG_LIST)]
        private void GetPkLogList(Session s, GetPkLogListRequest req)
        {
            var res = new GetPkLogListResponse();
            lock (state) res.log.AddRange(s.Role.PkLogs);
            Reply(s, MsgIdEnum.MSG_GET_PK_LOG_LIST, res);
        }

        [Answers(MsgIdEnum.MSG_GET_LADDER_REWARD_INFO)]
        private void GetLadderRewardInfo(Session s, GetLadderRewardInfoRequest req)
        {
            var res = new GetLadderRewardInfoResponse();
            lock (state) res.reward.AddRange(s.Role.LadderBought.Select(b => new LadderRewardDto { item_cfg_id = b.Key, buy_count = b.Value }));
            Reply(s, MsgIdEnum.MSG_GET_LADDER_REWARD_INFO, res);
        }

        /// <summary>Takes a credit reward: its price is the row's Credits entry for the times already taken (the
        /// last one after that); a row past its Limit, or too few credits, gives nothing.</summary>
        [Answers(MsgIdEnum.MSG_CLAIM_LADDER_REWARD)]
        private void ClaimLadderReward(Session s, ClaimLadderRewardRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                State.Role r = s.Role;
                JsonElement? row = ConfigRows.Row("LadderCreditsReward", req.item_cfg_id);
                int bought;
                r.LadderBought.TryGetValue(req.item_cfg_id, out bought);
                List<int> prices = row == null ? new List<int>() : ConfigRows.Pairs(ConfigRows.Str(row.Value, "Credits")).Select(p => p[0]).ToList();
                int limit = row == null ? 0 : ConfigRows.Int(row.Value, "Limit");
                if (prices.Count == 0 || (limit > 0 && bought >= limit) || r.LadderCredits < prices[Math.Min(bought, prices.Count - 1)])
                {
                    Console.WriteLine("[game] ladder reward {0}: refused", req.item_cfg_id);
                    return;
                }
                r.LadderCredits -= prices[Math.Min(bought, prices.Count - 1)];
                r.LadderBought[req.item_cfg_id] = ++bought;
                r.AddItem(ConfigRows.Int(row.Value, "ItemId"), ConfigRows.Int(row.Value, "ItemNum"), change);
                change.new_ladder_credites = r.LadderCredits;
                Console.WriteLine("[game] ladder reward {0}: {1} credits left", req.item_cfg_id, r.LadderCredits);
                // The credits first: the client shows its own count when the reply comes.
                PushChange(s, MsgIdEnum.MSG_CLAIM_LADDER_REWARD, change);
                Reply(s, MsgIdEnum.MSG_CLAIM_LADDER_REWARD, new ClaimLadderRewardResponse { item_cfg_id = req.item_cfg_id, buy_count = bought });
            }
        }
    }

    public partial class State
    {
        /// <summary>A team: its members in order (rows), the leader among them, its hunt.</summary>
        public sealed class Team
        {
            public int Leader, HuntLibId;
            public readonly List<int> Members = new List<int>();
        }

        public const int TeamSize = 3;
        public readonly List<Team> Teams = new List<Team>();
        /// <summary>Invitations (invitee, from whom) and applications (leader, from whom) not yet answered.</summary>
        public readonly HashSet<(int, int)> Invitations = new HashSet<(int, int)>(), Applications = new HashSet<(int, int)>();
        /// <summary>The roles waiting for a quick match, with what they match for, first come first.</summary>
        public readonly List<(int Role, TeamMatchConditionType Type)> Matching = new List<(int, TeamMatchConditionType)>();

        public Team TeamOf(int roleId) { return Teams.FirstOrDefault(t => t.Members.Contains(roleId)); }

        /// <summary>Adds a role to a team (a new one led by the leader when he has none).</summary>
        public Team Join(int leader, int member)
        {
            Team t = TeamOf(leader);
            if (t == null) { t = new Team { Leader = leader }; t.Members.Add(leader); Teams.Add(t); }
            t.Members.Add(member);
            Invitations.RemoveWhere(x => x.Item1 == member);
            Applications.RemoveWhere(x => x.Item2 == member);
            Matching.RemoveAll(x => x.Role == member || x.Role == leader);
            return t;
        }

        /// <summary>Takes a role out of its team; a team left with one member is dismissed, a leader's place
        /// goes to the next member. Returns whether it was dismissed.</summary>
        public bool Leave(Team t, int roleId)
        {
            t.Members.Remove(roleId);
            if (t.Members.Count < 2) { Teams.Remove(t); return true; }
            if (t.Leader == roleId) t.Leader = t.Members[0];
            return false;
        }
    }

    public partial class Handlers
    {
        TeamOpPlayerDto Op(State.Role r)
        {
            return r == null ? null : new TeamOpPlayerDto { id = r.Id, name = r.Name, level = r.Level, profession = r.Profession };
        }

        TeamDto TeamDto(State.Team t)
        {
            if (t == null) return null;
            var dto = new TeamDto { leader_id = t.Leader, hunt_lib_id = t.HuntLibId };
            foreach (var r in t.Members.Select(state.RoleById))
                dto.row.Add(new TeamRowDto { cell1 = new TeamCellDto { player = new TeamPlayerDto { player_id = r.Id, name = r.Name, level = r.Level, profession = r.Profession, online = OnlineRole("game", r.Id) != null } } });
            return dto;
        }

        /// <summary>Sends a push to the online members of a team (but one).</summary>
        void ToTeam(IEnumerable<int> members, MsgIdEnum id, IExtensible push, int but = 0)
        {
            foreach (int m in members.Where(m => m != but).ToList())
            {
                Session to = OnlineRole("game", m);
                if (to != null) Reply(to, id, push);
            }
        }

        [Answers(MsgIdEnum.MSG_GET_MY_TEAM)]
        private void GetMyTeam(Session s, GetMyTeamRequest req)
        {
            lock (state) Reply(s, MsgIdEnum.MSG_GET_MY_TEAM, new GetMyTeamResponse { team = TeamDto(state.TeamOf(s.Role.Id)) });
        }

        /// <summary>Invites a role: one not on line, or already in a team, is refused; a member who is not the
        /// leader invites nobody.</summary>
        [Answers(MsgIdEnum.MSG_SEND_TEAM_INVITATION)]
        private void SendTeamInvitation(Session s, SendTeamInvitationRequest req)
        {
            lock (state)
            {
                Session to = OnlineRole("game", req.to_player_id);
                State.Team mine = state.TeamOf(s.Role.Id);
                var result = to == null || to.Role == s.Role ? SendTeamInvitationResponse.Result.OFF_LINE
                    : state.TeamOf(req.to_player_id) != null ? SendTeamInvitationResponse.Result.IN_TEAM
                    : mine != null && (mine.Leader != s.Role.Id || mine.Members.Count >= State.TeamSize) ? SendTeamInvitationResponse.Result.NOT_OPEN
                    : SendTeamInvitationResponse.Result.OK;
                Console.WriteLine("[game] team: {0} invites {1}: {2}", s.Role.Name, to?.Role.Name ?? req.to_player_id.ToString(), result);
                Reply(s, MsgIdEnum.MSG_SEND_TEAM_INVITATION, new SendTeamInvitationResponse { result = result });
                if (result != SendTeamInvitationResponse.Result.OK) return;
                state.Invitations.Add((req.to_player_id, s.Role.Id));
                Reply(to, MsgIdEnum.PUSH_SEND_TEAM_INVITATION, new SendTeamInvitationPush { sender = Op(s.Role) });
            }
        }

        /// <summary>Answers an invitation once: agreed, the role joins the inviter's team (made if he had none).</summary>
        [Answers(MsgIdEnum.MSG_REPLY_TO_TEAM_INVITATION)]
        private void ReplyToTeamInvitation(Session s, ReplyToTeamInvitationRequest req)
        {
            lock (state)
            {
                State.Role me = s.Role, inviter = state.RoleById(req.sender_id);
                State.Team theirs = state.TeamOf(req.sender_id);
                var result = !state.Invitations.Remove((me.Id, req.sender_id)) ? ReplyToTeamInvitationResponse.Result.EXPIRED
                    : OnlineRole("game", req.sender_id) == null ? ReplyToTeamInvitationResponse.Result.OFFLINE
                    : state.TeamOf(me.Id) != null ? ReplyToTeamInvitationResponse.Result.FAILED
                    : theirs != null && theirs.Members.Count >= State.TeamSize ? ReplyToTeamInvitationResponse.Result.TEAM_FULL
                    : theirs != null && theirs.Leader != req.sender_id ? ReplyToTeamInvitationResponse.Result.NOT_LEADER
                    : ReplyToTeamInvitationResponse.Result.OK;
                if (result == ReplyToTeamInvitationResponse.Result.OK && req.agreed)
                {
                    State.Team t = state.Join(req.sender_id, me.Id);
                    ToTeam(t.Members, MsgIdEnum.PUSH_NEW_MEMBER_JOIN_IN, new NewMemberJoinInPush { member = Op(me) }, me.Id);
                    Console.WriteLine("[game] team: {0} joins {1}'s team", me.Name, inviter.Name);
                }
                Reply(s, MsgIdEnum.MSG_REPLY_TO_TEAM_INVITATION, new ReplyToTeamInvitationResponse { result = result });
                if (result == ReplyToTeamInvitationResponse.Result.OK)
                    Reply(OnlineRole("game", req.sender_id), MsgIdEnum.PUSH_REPLY_TO_TEAM_INVITATION, new ReplyToTeamInvitationPush { agreed = req.agreed, player = Op(me) });
            }
        }

        /// <summary>Applies to join a role's team: he must be on line and lead a team that is not full.</summary>
        [Answers(MsgIdEnum.MSG_SEND_TEAM_APPLICATION)]
        private void SendTeamApplication(Session s, SendTeamApplicationRequest req)
        {
            lock (state)
            {
                Session to = OnlineRole("game", req.to_player_id);
                State.Team t = state.TeamOf(req.to_player_id);
                var result = to == null ? SendTeamApplicationResponse.Result.OFFLINE
                    : t == null ? SendTeamApplicationResponse.Result.NO_TEAM
                    : t.Leader != req.to_player_id ? SendTeamApplicationResponse.Result.NOT_LEADER
                    : t.Members.Count >= State.TeamSize ? SendTeamApplicationResponse.Result.TEAM_FULL
                    : SendTeamApplicationResponse.Result.OK;
                Console.WriteLine("[game] team: {0} applies to {1}: {2}", s.Role.Name, to?.Role.Name ?? req.to_player_id.ToString(), result);
                Reply(s, MsgIdEnum.MSG_SEND_TEAM_APPLICATION, new SendTeamApplicationResponse { result = result });
                if (result != SendTeamApplicationResponse.Result.OK) return;
                state.Applications.Add((req.to_player_id, s.Role.Id));
                Reply(to, MsgIdEnum.PUSH_SEND_TEAM_APPLICATION, new SendTeamApplicationPush { sender = Op(s.Role) });
            }
        }

        /// <summary>The leader answers an application once: agreed, the applicant joins.</summary>
        [Answers(MsgIdEnum.MSG_REPLY_TO_TEAM_APPLICATION)]
        private void ReplyToTeamApplication(Session s, ReplyToTeamApplicationRequest req)
        {
            lock (state)
            {
                State.Role me = s.Role, applicant = state.RoleById(req.applicant_id);
                State.Team t = state.TeamOf(me.Id);
                var result = !state.Applications.Remove((me.Id, req.applicant_id)) ? ReplyToTeamApplicationResponse.Result.EXPIRED
                    : t == null ? ReplyToTeamApplicationResponse.Result.NO_TEAM
                    : t.Leader != me.Id ? ReplyToTeamApplicationResponse.Result.NOT_LEADER
                    : OnlineRole("game", req.applicant_id) == null ? ReplyToTeamApplicationResponse.Result.OFFLINE
                    : state.TeamOf(req.applicant_id) != null ? ReplyToTeamApplicationResponse.Result.JOIN_OTHER_TEAM
                    : t.Members.Count >= State.TeamSize ? ReplyToTeamApplicationResponse.Result.TEAM_FULL
                    : ReplyToTeamApplicationResponse.Result.OK;
                if (result == ReplyToTeamApplicationResponse.Result.OK && req.agreed)
                {
                    state.Join(me.Id, applicant.Id);
                    ToTeam(t.Members, MsgIdEnum.PUSH_NEW_MEMBER_JOIN_IN, new NewMemberJoinInPush { member = Op(applicant) }, me.Id);
                    Console.WriteLine("[game] team: {0} joins {1}'s team", applicant.Name, me.Name);
                }
                Reply(s, MsgIdEnum.MSG_REPLY_TO_TEAM_APPLICATION, new ReplyToTeamApplicationResponse { result = result, member = Op(applicant) });
                if (result == ReplyToTeamApplicationResponse.Result.OK)
                    Reply(OnlineRole("game", req.applicant_id), MsgIdEnum.PUSH_REPLY_TO_TEAM_APPLICATION, new ReplyToTeamApplicationPush { agreed = req.agreed, leader = Op(me), leader_location = new MapLocationDto { map_id = me.SceneId, position = new PositionDto { x = me.X, y = me.Y, z = me.Z } } });
            }
        }

        [Answers(MsgIdEnum.MSG_QUIT_TEAM)]
        private void QuitTeam(Session s, QuitTeamRequest req)
        {
            lock (state)
            {
                State.Team t = state.TeamOf(s.Role.Id);
                if (t != null)
                {
                    bool wasLeader = t.Leader == s.Role.Id, dismissed = state.Leave(t, s.Role.Id);
                    Console.WriteLine("[game] team: {0} quits{1}", s.Role.Name, dismissed ? "; the team is dismissed" : "");
                    ToTeam(t.Members, MsgIdEnum.PUSH_QUIT_TEAM, new QuitTeamPush { quitter = Op(s.Role), is_dismissed = dismissed, new_leader = wasLeader && !dismissed ? Op(state.RoleById(t.Leader)) : null });
                }
                Reply(s, MsgIdEnum.MSG_QUIT_TEAM, new QuitTeamResponse());
            }
        }

        /// <summary>The leader puts a member out of the team.</summary>
        [Answers(MsgIdEnum.MSG_KICK_OUT_MEMBER)]
        private void KickOutMember(Session s, KickOutMemberRequest req)
        {
            lock (state)
            {
                State.Team t = state.TeamOf(s.Role.Id);
                bool ok = t != null && t.Leader == s.Role.Id && req.member_id != s.Role.Id && t.Members.Contains(req.member_id);
                Reply(s, MsgIdEnum.MSG_KICK_OUT_MEMBER, new KickOutMemberResponse { ok = ok });
                if (!ok) return;
                var before = t.Members.ToList();
                bool dismissed = state.Leave(t, req.member_id);
                Console.WriteLine("[game] team: {0} puts {1} out{2}", s.Role.Name, state.RoleById(req.member_id).Name, dismissed ? "; the team is dismissed" : "");
                ToTeam(before, MsgIdEnum.PUSH_KICK_OUT_MEMBER, new KickOutMemberPush { kicked_out = Op(state.RoleById(req.member_id)), is_dismissed = dismissed });
            }
        }

        [Answers(MsgIdEnum.MSG_TRANSFER_LEADER)]
        private void TransferLeader(Session s, TransferLeaderRequest req)
        {
            lock (state)
            {
                State.Team t = state.TeamOf(s.Role.Id);
                bool ok = t != null && t.Leader == s.Role.Id && req.to_player_id != s.Role.Id && t.Members.Contains(req.to_player_id);
                Reply(s, MsgIdEnum.MSG_TRANSFER_LEADER, new TransferLeaderResponse { ok = ok });
                if (!ok) return;
                t.Leader = req.to_player_id;
                Console.WriteLine("[game] team: {0} leads", state.RoleById(t.Leader).Name);
                ToTeam(t.Members, MsgIdEnum.PUSH_TRANSFER_LEADER, new TransferLeaderPush { new_leader = Op(state.RoleById(t.Leader)), old_leader = Op(s.Role) });
            }
        }

        /// <summary>Waits for a quick match: a role (or a team's leader, its team not full) waiting for the same
        /// kind of match makes a team with the first that waits (led by the one with a team, else the first).</summary>
        [Answers(MsgIdEnum.MSG_START_MATCH_TEAM)]
        private void StartMatchTeam(Session s, StartMatchTeamRequest req)
        {
            lock (state)
            {
                Reply(s, MsgIdEnum.MSG_START_MATCH_TEAM, new StartMatchTeamResponse());
                var type = req.match_condition == null ? 0 : req.match_condition.type;
                state.Matching.RemoveAll(x => x.Role == s.Role.Id);
                State.Team mine = state.TeamOf(s.Role.Id);
                var other = state.Matching.Where(x => x.Type == type && OnlineRole("game", x.Role) != null)
                    .Select(x => x.Role).FirstOrDefault(r => mine == null || state.TeamOf(r) == null);
                if (other == 0 || (mine != null && mine.Leader != s.Role.Id))
                {
                    state.Matching.Add((s.Role.Id, type));
                    Console.WriteLine("[game] team: {0} waits for a match", s.Role.Name);
                    return;
                }
                State.Team t = mine != null ? state.Join(s.Role.Id, other) : state.Join(other, s.Role.Id);
                Console.WriteLine("[game] team: {0} and {1} matched, {2} leads", state.RoleById(other).Name, s.Role.Name, state.RoleById(t.Leader).Name);
                ToTeam(t.Members, MsgIdEnum.PUSH_TEAM_MATCH_RESULT, new TeamMatchResultPush { result = TeamMatchResultType.TEAM_MATCH_RESULT_OK, team = TeamDto(t) });
            }
        }

        [Answers(MsgIdEnum.MSG_CANCEL_MATCH_TEAM)]
        private void CancelMatchTeam(Session s, CancelMatchTeamRequest req)
        {
            lock (state) state.Matching.RemoveAll(x => x.Role == s.Role.Id);
            Console.WriteLine("[game] team: {0} stops waiting", s.Role.Name);
            Reply(s, MsgIdEnum.MSG_CANCEL_MATCH_TEAM, new CancelMatchTeamResponse());
        }

        /// <summary>A leader calls for teammates: every role on line without a team hears it.</summary>
        [Answers(MsgIdEnum.MSG_SUMMON_TEAMMATE)]
        private void SummonTeammate(Session s, SummonTeammateRequest req)
        {
            Reply(s, MsgIdEnum.MSG_SUMMON_TEAMMATE, new SummonTeammateResponse());
            lock (state)
                foreach (Session to in Online("game").Where(x => x.Role != s.Role && state.TeamOf(x.Role.Id) == null))
                    Reply(to, MsgIdEnum.PUSH_SUMMON_TEAMMATE, new SummonTeammatePush { player_id = s.Role.Id, player_name = s.Role.Name, pro_id = s.Role.Profession, match_condition = req.match_condition });
        }

        /// <summary>A team's leader takes on a hunt for his team (the first HuntLib row): the team needs two members
        /// on line, each at the hunt's level (Misc 170022), and no hunt yet; the others are told. Refused, the
        /// reply names the hunt the role's team has (none without one).</summary>
        [Answers(MsgIdEnum.MSG_ACCEPT_HUNT_TASK)]
        private void AcceptHuntTask(Session s, AcceptHuntTaskRequest req)
        {
            lock (state)
            {
                State.Team t = state.TeamOf(s.Role.Id);
                JsonElement? misc = ConfigRows.Row("Misc", 170022);
                int level = misc == null ? 0 : int.Parse(ConfigRows.Str(misc.Value, "Para1"));
                bool ok = t != null && t.Leader == s.Role.Id && t.HuntLibId == 0 && t.Members.Count >= 2
                    && t.Members.All(m => state.RoleById(m).Level >= level && OnlineRole("game", m) != null);
                if (ok) t.HuntLibId = ConfigRows.Table("HuntLib").Keys.DefaultIfEmpty(0).Min();
                if (ok) HuntTarget(t.HuntLibId, true);
                Console.WriteLine("[game] team: {0} takes on hunt {1}", s.Role.Name, ok ? t.HuntLibId : 0);
                Reply(s, MsgIdEnum.MSG_ACCEPT_HUNT_TASK, new AcceptHuntTaskResponse { hunt_lib_id = t == null ? 0 : t.HuntLibId });
                if (ok) ToTeam(t.Members, MsgIdEnum.PUSH_ACCEPT_HUNT_TASK, new AcceptHuntTaskPush { hunt_lib_id = t.HuntLibId }, s.Role.Id);
            }
        }
    }

    public partial class State
    {
        public partial class Role
        {
            public int RealPvpPet;
            public bool RealPvpInFront = true;
            public int RealPvpMatchesLeft = Ladder.Misc(290002);
        }

        /// <summary>The roles waiting for a real-time match, first come first, and the pairs matched so far.</summary>
        public readonly List<int> RealPvpWaiting = new List<int>();
        public readonly List<int[]> RealPvpMatches = new List<int[]>();
    }

    public partial class Handlers
    {
        [Answers(MsgIdEnum.MSG_GET_REAL_PVP_STATE)]
        private void GetRealPvpState(Session s, GetRealPvpStateRequest req)
        {
            Reply(s, MsgIdEnum.MSG_GET_REAL_PVP_STATE, new GetRealPvpStateResponse { is_opened = true });
        }

        [Answers(MsgIdEnum.MSG_GET_REAL_PVP_INFO)]
        private void GetRealPvpInfo(Session s, GetRealPvpInfoRequest req)
        {
            lock (state)
                Reply(s, MsgIdEnum.MSG_GET_REAL_PVP_INFO, new GetRealPvpInfoResponse { info = new RealPvpInfoDto { is_in_front = s.Role.RealPvpInFront, left_match_count = s.Role.RealPvpMatchesLeft, pet_id = s.Role.RealPvpPet } });
        }

        // Only a pet of the role's own goes into the fight.
        [Answers(MsgIdEnum.MSG_CHANGE_REAL_PVP_PET)]
        private void ChangeRealPvpPet(Session s, ChangeRealPvpPetRequest req)
        {
            lock (state)
                if (s.Role.Pets.Any(p => p.pet_id == req.pet_id))
                {
                    s.Role.RealPvpPet = req.pet_id;
                    Console.WriteLine("[game] real-time PVP: {0} fights with pet {1}", s.Role.Name, req.pet_id);
                }
            Reply(s, MsgIdEnum.MSG_CHANGE_REAL_PVP_PET, new ChangeRealPvpPetResponse());
        }

        [Answers(MsgIdEnum.MSG_SWAP_REAL_PVP_POS)]
        private void SwapRealPvpPos(Session s, SwapRealPvpPosRequest req)
        {
            lock (state) s.Role.RealPvpInFront = !s.Role.RealPvpInFront;
            Console.WriteLine("[game] real-time PVP: {0} stands {1}", s.Role.Name, s.Role.RealPvpInFront ? "in front" : "behind");
            Reply(s, MsgIdEnum.MSG_SWAP_REAL_PVP_POS, new SwapRealPvpPosResponse());
        }

        /// <summary>Tells each waiting role how many wait.</summary>
        void RealPvpWaitingCount()
        {
            foreach (int id in state.RealPvpWaiting)
                Reply(OnlineRole("game", id), MsgIdEnum.PUSH_REAL_PVP_MATCH, new RealPvpMatchPush { matched_count = state.RealPvpWaiting.Count });
        }

        /// <summary>Waits for a match (a role with no matches left waits for none); the second waiting role makes a
        /// pair with the first, each pays one of its matches and fights the other through the battle (the stand-in
        /// plays the other side).</summary>
        [Answers(MsgIdEnum.MSG_START_REAL_PVP_MATCH)]
        private void StartRealPvpMatch(Session s, StartRealPvpMatchRequest req)
        {
            lock (state)
            {
                Reply(s, MsgIdEnum.MSG_START_REAL_PVP_MATCH, new StartRealPvpMatchResponse());
                state.RealPvpWaiting.RemoveAll(id => id == s.Role.Id || OnlineRole("game", id) == null);
                if (s.Role.RealPvpMatchesLeft <= 0) return;
                state.RealPvpWaiting.Add(s.Role.Id);
                if (state.RealPvpWaiting.Count < 2) { RealPvpWaitingCount(); return; }
                int[] pair = state.RealPvpWaiting.Take(2).ToArray();
                state.RealPvpWaiting.RemoveRange(0, 2);
                state.RealPvpMatches.Add(pair);
                Console.WriteLine("[game] real-time PVP: {0} and {1} matched", state.RoleById(pair[0]).Name, state.RoleById(pair[1]).Name);
                foreach (int id in pair)
                {
                    State.Role r = state.RoleById(id), rival = state.RoleById(pair[0] == id ? pair[1] : pair[0]);
                    r.RealPvpMatchesLeft--;
                    Reply(OnlineRole("game", id), MsgIdEnum.PUSH_REAL_PVP_MATCH, new RealPvpMatchPush { is_match_success = true, matched_count = 2 });
                    State.Fight f = State.StartFight(r, CombatType.COMBAT_REAL_PVP, State.LadderCombat, new[] { State.Combatant.OfRole(r, 0) }, new[] { State.Combatant.OfRole(rival, 6) });
                    f.Result = res => res.real_pvp_combat_result = new RealPVPCombatResultDto { is_win = f.Won };
                    Reply(OnlineRole("game", id), MsgIdEnum.PUSH_CHALLENGE_COMBAT, new ChallengeCombatPush { combat_type = CombatType.COMBAT_REAL_PVP, combat = f.Dto(), combat_cfg_id = State.LadderCombat, combat_stage_count = 1 });
                }
            }
        }

        [Answers(MsgIdEnum.MSG_CANCEL_REAL_PVP_MATCH)]
        private void CancelRealPvpMatch(Session s, CancelRealPvpMatchRequest req)
        {
            lock (state)
            {
                state.RealPvpWaiting.Remove(s.Role.Id);
                Reply(s, MsgIdEnum.MSG_CANCEL_REAL_PVP_MATCH, new CancelRealPvpMatchResponse());
                RealPvpWaitingCount();
            }
            Console.WriteLine("[game] real-time PVP: {0} stops waiting", s.Role.Name);
        }
    }
    public partial class State
    {
        public partial class Role
        {
            // Advanced PVP: the mode the role plays (pets a side; 0 until its first match), its record, its glory
            // (score) and the task rows it has done.
            public int AdvType, AdvWins, AdvLosses, AdvCombo, AdvBestCombo, AdvScore;
            public readonly List<int> AdvTasksDone = new List<int>();
        }

        /// <summary>Advanced PVP: the roles waiting for a qualifying match, first come first.</summary>
        public readonly List<int> AdvWaiting = new List<int>();
        public const int AdvLives = 3, AdvCombat = 12;

        /// <summary>The qualifying's order of a mode: most wins first, then fewest losses, then the first made.</summary>
        public List<Role> AdvRanks(int type)
        {
            return Accounts.Values.SelectMany(a => a.Roles).Where(r => type != 0 && r.AdvType == type)
                .OrderByDescending(r => r.AdvWins).ThenBy(r => r.AdvLosses).ThenBy(r => r.Id).ToList();
        }
    }

    public partial class Handlers
    {
        static AdvancedPvpDto Adv(State.Role r)
        {
            return new AdvancedPvpDto { id = r.Id, name = r.Name, lvl = r.Level, profession = r.Profession, win_count = r.AdvWins, lost_count = r.AdvLosses, max_win_combo = r.AdvBestCombo };
        }

        /// <summary>The role's record, rank in its mode and glory, and the season's stage (Players.cs).</summary>
        [Answers(MsgIdEnum.MSG_GET_ADVANCED_PVP_INFO)]
        private void GetAdvancedPvpInfo(Session s, GetAdvancedPvpInfoRequest req)
        {
            lock (state)
            {
                State.Role r = s.Role;
                SeasonStage(r, out FunctionStatePush bouts);
                Reply(s, MsgIdEnum.MSG_GET_ADVANCED_PVP_INFO, new GetAdvancedPvpInfoResponse
                {
                    my_info = Adv(r), my_rank = state.AdvRanks(r.AdvType).IndexOf(r) + 1, type = r.AdvType,
                    statue = bouts.sub_state, total_score = r.AdvScore, combat_1 = bouts.combat_1, combat_2 = bouts.combat_2,
                    combat_end_1 = bouts.combat_end_1, combat_end_2 = bouts.combat_end_2,
                });
            }
        }

        [Answers(MsgIdEnum.MSG_GET_ADVANCED_PVP_RANK)]
        private void GetAdvancedPvpRank(Session s, GetAdvancedPvpRankRequest req)
        {
            lock (state)
            {
                List<State.Role> ranks = state.AdvRanks(req.type);
                var res = new GetAdvancedPvpRankResponse { type = req.type, my_rank = ranks.IndexOf(s.Role) + 1 };
                res.ranks.AddRange(ranks.Select(Adv));
                Reply(s, MsgIdEnum.MSG_GET_ADVANCED_PVP_RANK, res);
            }
        }

        /// <summary>The finals' places: once drawn, the finals of the role's mode (Players.cs); before, the best four so far.</summary>
        [Answers(MsgIdEnum.MSG_GET_ADVANCED_PVP_WINNERS)]
        private void GetAdvancedPvpWinners(Session s, GetAdvancedPvpWinnersRequest req)
        {
            var res = new GetAdvancedPvpWinnersResponse();
            lock (state) if (!FinalsPlaces(s.Role, res)) res.ranks_4.AddRange(state.AdvRanks(s.Role.AdvType).Take(4).Select(Adv));
            Reply(s, MsgIdEnum.MSG_GET_ADVANCED_PVP_WINNERS, res);
        }

        /// <summary>Waits for a qualifying match while the qualifying lasts (the first one fixes the role's mode), or
        /// stops waiting. A role of the same mode already waiting makes a pair: each fights the other (the stand-in
        /// plays the other side). A role with no lives left (three losses) waits for none.</summary>
        [Answers(MsgIdEnum.MSG_MATCH_ADVANCED_PVP)]
        private void MatchAdvancedPvp(Session s, MatchAdvancedPvpRequest req)
        {
            lock (state)
            {
                State.Role me = s.Role;
                state.AdvWaiting.RemoveAll(id => id == me.Id || OnlineRole("game", id) == null);
                int type = (int)req.type;
                bool wait = req.is_match && state.Qualifying && me.AdvLosses < State.AdvLives && (type == 2 || type == 3 || type == 5) && (me.AdvType == 0 || me.AdvType == type);
                if (wait) me.AdvType = type;
                Reply(s, MsgIdEnum.MSG_MATCH_ADVANCED_PVP, new MatchAdvancedPvpResponse { is_match = wait });
                if (!wait) { Console.WriteLine("[game] advanced PVP: {0} does not wait", me.Name); return; }
                State.Role other = state.AdvWaiting.Select(state.RoleById).FirstOrDefault(r => r.AdvType == type);
                if (other == null) { state.AdvWaiting.Add(me.Id); Console.WriteLine("[game] advanced PVP: {0} waits ({1} a side)", me.Name, type); return; }
                state.AdvWaiting.Remove(other.Id);
                Console.WriteLine("[game] advanced PVP: {0} and {1} matched", other.Name, me.Name);
                foreach (var (r, rival) in new[] { (me, other), (other, me) })
                {
                    State.Fight f = State.StartFight(r, CombatType.COMBAT_ADVANCED_PVP, State.AdvCombat, new[] { State.Combatant.OfRole(r, 0) }, new[] { State.Combatant.OfRole(rival, 6) });
                    State.Role role = r;
                    f.Ended = won => AdvFought(role, won);
                    Reply(OnlineRole("game", r.Id), MsgIdEnum.PUSH_CHALLENGE_COMBAT, new ChallengeCombatPush { combat_type = CombatType.COMBAT_ADVANCED_PVP, combat = f.Dto(), combat_cfg_id = State.AdvCombat, combat_stage_count = 1 });
                }
            }
        }

        /// <summary>A qualifying fight's end: the record, the win streak, and the glory of each task row (AdvancePvpTask:
        /// 1 matches, 2 wins, 3 the best streak) reached for the first time.</summary>
        void AdvFought(State.Role r, bool won)
        {
            if (won) { r.AdvWins++; r.AdvBestCombo = Math.Max(r.AdvBestCombo, ++r.AdvCombo); }
            else { r.AdvLosses++; r.AdvCombo = 0; }
            foreach (var row in ConfigRows.Table("AdvancePvpTask"))
            {
                int type = ConfigRows.Int(row.Value, "TaskType"), para = ConfigRows.Int(row.Value, "TaskPara");
                int progress = type == 1 ? r.AdvWins + r.AdvLosses : type == 2 ? r.AdvWins : r.AdvBestCombo;
                if (progress < para || r.AdvTasksDone.Contains(row.Key)) continue;
                r.AdvTasksDone.Add(row.Key);
                r.AdvScore += ConfigRows.Int(row.Value, "TaskScore");
            }
            Console.WriteLine("[game] advanced PVP: {0} {1}; {2} won, {3} lost, glory {4}", r.Name, won ? "wins" : "loses", r.AdvWins, r.AdvLosses, r.AdvScore);
        }

        /// <summary>Buys a CreditShop row's item with glory: its price times the count; too little glory buys nothing.</summary>
        [Answers(MsgIdEnum.MSG_BUY_CREDIT_ITEM)]
        private void BuyCreditItem(Session s, BuyCreditItemRequest req)
        {
            lock (state)
            {
                State.Role r = s.Role;
                JsonElement? row = ConfigRows.Row("CreditShop", req.credit_id);
                int price = row == null || req.count <= 0 ? -1 : ConfigRows.Int(row.Value, "CurrencyNum") * req.count;
                if (price < 0 || r.AdvScore < price) { Console.WriteLine("[game] advanced PVP shop {0}: refused", req.credit_id); return; }
                r.AdvScore -= price;
                var change = new PlayerChangeDto();
                r.AddItem(req.credit_id, req.count, change);
                Console.WriteLine("[game] advanced PVP shop {0}: glory {1} left", req.credit_id, r.AdvScore);
                PushChange(s, MsgIdEnum.MSG_BUY_CREDIT_ITEM, change);
                Reply(s, MsgIdEnum.MSG_BUY_CREDIT_ITEM, new BuyCreditItemResponse { score = r.AdvScore });
            }
        }
    }
}
