// Stand-in for the game's servers: the PVP modes and teams. The ladder ranks every role the stand-in holds (the
// first made first), keeps each role's challenges (stamina), credits, fight log and credit rewards; the rules'
// numbers are the game's own Misc and Ladder rows. Until the battle rules a ladder fight, the stand-in decides it
// at once: the challenger wins when his level is at least the rival's, and the two swap ranks when the winner
// stood below.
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
        /// no such rival, is refused. The fight's end goes to both roles' logs.</summary>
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
                List<int> ranks = state.LadderOrder();
                int mine = ranks.IndexOf(me.Id), theirs = ranks.IndexOf(rival.Id);
                bool won = me.Level >= rival.Level;
                if (won && theirs < mine) { ranks[mine] = rival.Id; ranks[theirs] = me.Id; }
                int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                // A log entry names the other role and whether that role won.
                me.PkLogs.Add(new PkLogDto { id = rival.Id, level = rival.Level, name = rival.Name, profession = rival.Profession, won = !won, time_stamp = now, rank_before_pk = mine + 1, rank_after_pk = ranks.IndexOf(me.Id) + 1 });
                rival.PkLogs.Add(new PkLogDto { id = me.Id, level = me.Level, name = me.Name, profession = me.Profession, won = won, time_stamp = now, rank_before_pk = theirs + 1, rank_after_pk = ranks.IndexOf(rival.Id) + 1 });
                Console.WriteLine("[game] ladder: {0} {1} {2}; {0} rank {3}, {2} rank {4}", me.Name, won ? "beats" : "loses to", rival.Name, ranks.IndexOf(me.Id) + 1, ranks.IndexOf(rival.Id) + 1);
                PushChange(s, MsgIdEnum.MSG_PK_LADDER_RIVAL, new PlayerChangeDto { new_stamina = me.LadderStamina });
                Reply(s, MsgIdEnum.MSG_PK_LADDER_RIVAL, new PkLadderRivalResponse { ok = true });
            }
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
}
