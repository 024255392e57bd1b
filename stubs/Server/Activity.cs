// Stand-in for the game's servers: the activities and welfare a role takes part in, the rank lists, and VIP and
// recharge as the server keeps them. Not a billing server: a recharge is paid only when the store tells the game
// server so, and no store is here; the client's payment goes to the platform's Android call, which answers nothing,
// so every recharge stays unpaid and nothing is credited. Paid() is that notice; nothing in this program calls it
// (a test may). The activities' rows are the game's own config (Assets/StreamingAssets/Config).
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
            /// <summary>What the role has paid (in the money the Recharge rows name) and each recharge paid.</summary>
            public int Recharged, RechargedToday;
            public readonly List<RechargeDto> Recharges = new List<RechargeDto>();
            /// <summary>Per VIP level, whether its free pack and its pack for sale were taken.</summary>
            public readonly Dictionary<int, VipDetailDto> VipClaims = new Dictionary<int, VipDetailDto>();
            public bool FirstRechargeClaimed;

            /// <summary>The VIP level that what the role paid reaches (the Vip rows' NeedRmb, row id = level + 1).</summary>
            public int VipLevel
            {
                get
                {
                    return ConfigRows.Table("Vip").Values.Where(v => ConfigRows.Int(v, "NeedRmb") <= Recharged)
                        .Select(v => ConfigRows.Int(v, "VipLvl")).DefaultIfEmpty(0).Max();
                }
            }
        }

        /// <summary>The store's notice that a recharge (its Recharge row) was paid: the role's diamonds, its VIP and
        /// its first purchase follow. No part of this program calls it.</summary>
        public void Paid(Role role, int rechargeId)
        {
            JsonElement row = ConfigRows.Row("Recharge", rechargeId).Value;
            lock (this)
            {
                int money = ConfigRows.Int(row, "ChargeMoney"), type = ConfigRows.Int(row, "LastType");
                bool first = !role.Recharges.Any(r => r.addRMB == money && r.type == type);
                role.BlueDiamond += ConfigRows.Int(row, "BasicDiamond") + ConfigRows.Int(row, "ExtraDiamond")
                    + (first ? ConfigRows.Int(row, "FirstChargeDiamond") : 0);
                role.Recharged += money;
                role.RechargedToday += money;
                role.Recharges.Add(new RechargeDto { addRMB = money, type = type });
            }
        }
    }

    public partial class Handlers
    {
        /// <summary>The role's VIP part of the VIP reply (Bag.cs answers it with the diamonds).</summary>
        private static void VipInfo(State.Role r, VipInfoDto info)
        {
            info.vip_level = r.VipLevel;
            info.total_recharge = r.Recharged;
            info.today_recharge = r.RechargedToday;
            info.recharged_rmbs.AddRange(r.Recharges);
            info.claim_frist_recharge = r.FirstRechargeClaimed;
            info.detail.AddRange(r.VipClaims.Values);
        }

        // A VIP level's free pack, or its pack for sale at its Vip row's price, once each, for a level the role has
        // reached.
        [Answers(MsgIdEnum.MSG_CLAIM_VIP_REWARD)]
        private void ClaimVipReward(Session s, ClaimVipRewardRequest req)
        {
            State.Role r = s.Role;
            var change = new PlayerChangeDto();
            lock (state)
            {
                JsonElement? row = ConfigRows.Row("Vip", req.vip_level + 1);
                VipDetailDto taken;
                if (!r.VipClaims.TryGetValue(req.vip_level, out taken)) taken = new VipDetailDto { vip_level = req.vip_level };
                bool free = req.spend_type == SpendType.SPEND_FREE;
                int[] pack = row == null ? null : ConfigRows.Pairs(ConfigRows.Str(row.Value, free ? "FreeItem" : "BuyItem").Replace(';', ',')).FirstOrDefault();
                if (row == null || req.vip_level < 1 || req.vip_level > r.VipLevel || pack == null || pack.Length < 2 || (free ? taken.free_item : taken.buy_item)
                    || (!free && ((int)req.spend_type != ConfigRows.Int(row.Value, "PriceType") || !r.Pay((int)req.spend_type, ConfigRows.Int(row.Value, "PriceNum"), change))))
                {
                    Console.WriteLine("[game] {0} VIP {1} pack ({2}): refused", r.Name, req.vip_level, req.spend_type);
                    return;
                }
                if (free) taken.free_item = true;
                else taken.buy_item = true;
                r.VipClaims[req.vip_level] = taken;
                r.AddItem(pack[0], pack[1], change);
            }
            Console.WriteLine("[game] {0} takes the VIP {1} pack ({2})", r.Name, req.vip_level, req.spend_type);
            Reply(s, MsgIdEnum.MSG_CLAIM_VIP_REWARD, new ClaimVipRewardResponse { spend_type = req.spend_type, vip_level = req.vip_level });
            PushChange(s, MsgIdEnum.MSG_CLAIM_VIP_REWARD, change);
        }

        // The first purchase's reward (its Misc row 370001) goes once to a role that has paid a recharge.
        [Answers(MsgIdEnum.MSG_CLAIM_FIRST_RECHARGE_REWARD)]
        private void ClaimFirstRechargeReward(Session s, ClaimFirstRechargeRewardRequest req)
        {
            State.Role r = s.Role;
            lock (state)
            {
                if (r.Recharged <= 0 || r.FirstRechargeClaimed)
                {
                    Console.WriteLine("[game] {0} first purchase reward: {1}", r.Name, r.Recharged <= 0 ? "nothing paid" : "already taken");
                    return;
                }
                r.FirstRechargeClaimed = true;
                var pairs = ConfigRows.Str(ConfigRows.Row("Misc", 370001).Value, "Para1").Split(';');
                Give(s, MsgIdEnum.MSG_CLAIM_FIRST_RECHARGE_REWARD, string.Join(";", Enumerable.Range(0, pairs.Length / 2).Select(i => pairs[2 * i] + "," + pairs[2 * i + 1])));
            }
            Reply(s, MsgIdEnum.MSG_CLAIM_FIRST_RECHARGE_REWARD, new ClaimFirstRechargeRewardResponse());
        }

        // The closed beta's recharges are given back here; no role of this server paid one.
        [Answers(MsgIdEnum.MSG_CLAIM_RECHARGE_REBATE)]
        private void ClaimRechargeRebate(Session s, ClaimRechargeRebateRequest req)
        {
            Reply(s, MsgIdEnum.MSG_CLAIM_RECHARGE_REBATE, new ClaimRechargeRebateResponse { result = ClaimRechargeRebateResponse.Result.NOT_AVALIABLE });
        }
    }

    // The rank lists: every role the server holds, by level or by power.
    public partial class State
    {
        public partial class Role
        {
            /// <summary>The role's power as the client counts it (QYPlayerInfoData.CalulateCombatEffect plus
            /// QYPetData.CalculatePetCombatEffect for the formation's pets, by Misc 960101's factors), which it does not
            /// report: the combat properties with the beast's soul level, the learned passive skills and the signets'
            /// properties; what the stand-in holds none of (guild trees, pierce, guardians from level 30) adds nothing.</summary>
            public int Power
            {
                get
                {
                    JsonElement misc = ConfigRows.Row("Misc", 960101).Value;
                    float value = 0, rate = 0;
                    foreach (JsonElement? passive in Skills.learned_skills.Select(id => ConfigRows.Row("PassiveSkill", id)).Where(x => x != null))
                    {
                        value += Number(passive.Value, "ForceIndexValue");
                        rate += Number(passive.Value, "ForceIndexRatio");
                    }
                    CombatPropertiesDto p = Properties();
                    float signets = (p.kill_fly + p.damage_kill + p.clean_buff + p.remedy_adjust + p.reduce_cd + p.damage_reduce) / 6f;
                    float pets = Pets.Where(x => x.formation_slot >= 0).Sum(x => Prep(x.combat_props) * Number(misc, "Para2"));
                    return (int)((int)((Prep(p) + value) * (1 + rate + signets) * Number(misc, "Para1")) + pets);
                }
            }

            /// <summary>The client's value of combat properties before skills (odds in per mille, speed 1% a 20).</summary>
            private float Prep(CombatPropertiesDto p)
            {
                float soul = 1 + Beast.soul_level / 100f;
                float hit = p.hit_odds / 1000f + p.wreck_odds / 1000f * 0.5f + p.critical_odds / 1000f * (0.5f + p.criti_damage_factor / 1000f);
                float guard = p.dodge_odds / 1000f + p.parry_odds / 1000f * 0.5f + p.toughness_odds / 1000f;
                return (p.attack * (1 + p.speed / 20f * 0.01f) * (1 + hit) + hit * 1000f) * soul + ((p.defense + p.hp / 8f) * (1 + guard) + guard * 1000f) * soul;
            }

            private static float Number(JsonElement row, string field) { return float.Parse(ConfigRows.Str(row, field), System.Globalization.CultureInfo.InvariantCulture); }
        }

        public List<Role> AllRoles() { lock (this) return Accounts.Values.SelectMany(a => a.Roles).ToList(); }
    }

    public partial class Handlers
    {
        /// <summary>The best first (ties: the older role first), at most 50.</summary>
        private static List<State.Role> Ranked(IEnumerable<State.Role> roles, Func<State.Role, int> by)
        {
            return roles.OrderByDescending(by).ThenBy(r => r.Id).Take(50).ToList();
        }

        // By level and by power; the role's own place (1-based, -1 when not listed) comes with each list. The other
        // kinds (chapter stars, glamour, guilds, ...) have no entries here.
        [Answers(MsgIdEnum.MSG_GET_RANK_INFO)]
        private void GetRankInfo(Session s, GetRankInfoRequest req)
        {
            var res = new GetRankInfoResponse { my_rank = new MyRankDto { player_id = s.Role.Id, player_level = s.Role.Level } };
            List<State.Role> list = null;
            lock (state)
            {
                if (req.rank_type == RankType.RANK_PLAYER_LEVEL)
                {
                    list = Ranked(state.AllRoles(), r => r.Level);
                    res.rank_by_level.AddRange(list.Select(r => new RankByLevelDto { player_id = r.Id, player_name = r.Name, level = r.Level, profession = r.Profession }));
                }
                else if (req.rank_type == RankType.RANK_PLAYER_COMBAT_VALUE)
                {
                    list = Ranked(state.AllRoles(), r => r.Power);
                    res.rank_by_combat_value.AddRange(list.Select(r => new RankBySumCombatPropertyDto { player_id = r.Id, player_name = r.Name, profession = r.Profession, sum_combat_value = r.Power }));
                    res.my_rank.combat_value = s.Role.Power;
                }
                res.my_rank.my_rank = list == null || !list.Contains(s.Role) ? -1 : list.IndexOf(s.Role) + 1;
            }
            Reply(s, MsgIdEnum.MSG_GET_RANK_INFO, res);
        }
    }

    // Golden touch: blue diamonds for gold (the BuyGold rows, one row a buy of the day), a number of times a day
    // that the role's VIP row sets; some buys hit critically and pay the gold several times, and every role sees the
    // critical hits of others.
    public partial class State
    {
        public partial class Role
        {
            /// <summary>The golden touches of the day (GoldDay) so far.</summary>
            public int GoldTouches;
            public DateTime GoldDay;

            public int GoldTouchesToday { get { return GoldDay == DateTime.Today ? GoldTouches : 0; } }
        }

        /// <summary>The critical hits of every role, the newest last (id, name, times).</summary>
        public readonly List<OtherGoldenTouchCriticalInfoDto> CriticalHits = new List<OtherGoldenTouchCriticalInfoDto>();
        private readonly Random goldLuck = new Random();

        /// <summary>How many times a golden touch pays: mostly once, sometimes twice, five or ten times.</summary>
        public int CriticalTimes() { lock (goldLuck) { int n = goldLuck.Next(100); return n < 70 ? 1 : n < 90 ? 2 : n < 98 ? 5 : 10; } }
    }

    public partial class Handlers
    {
        [Answers(MsgIdEnum.MSG_GET_OTHER_GOLDEN_TOUCH_CRITICAL_INFO)]
        private void GetOtherGoldenTouchCriticalInfo(Session s, GetOtherGoldenTouchCriticalInfoRequest req)
        {
            var res = new GetOtherGoldenTouchCriticalInfoResponse();
            lock (state) res.other_critical_info.AddRange(state.CriticalHits.Skip(Math.Max(0, state.CriticalHits.Count - 10)));
            Reply(s, MsgIdEnum.MSG_GET_OTHER_GOLDEN_TOUCH_CRITICAL_INFO, res);
        }

        [Answers(MsgIdEnum.MSG_GOLDEN_TOUCH)]
        private void GoldenTouch(Session s, GoldenTouchRequest req)
        {
            State.Role r = s.Role;
            var change = new PlayerChangeDto();
            int times;
            lock (state)
            {
                int done = r.GoldTouchesToday;
                JsonElement? row = ConfigRows.Row("BuyGold", done + 1);
                JsonElement? vip = ConfigRows.Row("Vip", r.VipLevel + 1);
                if (row == null || vip == null || done >= ConfigRows.Int(vip.Value, "GoldBuyLimit") || !r.Pay(State.BlueDiamond, ConfigRows.Int(row.Value, "NeedMoney"), change))
                {
                    Console.WriteLine("[game] {0} golden touch {1}: refused", r.Name, done + 1);
                    return;
                }
                r.GoldDay = DateTime.Today;
                r.GoldTouches = done + 1;
                times = state.CriticalTimes();
                r.AddItem(State.Gold, ConfigRows.Int(row.Value, "Gold") * times, change);
                if (times > 1) state.CriticalHits.Add(new OtherGoldenTouchCriticalInfoDto { id = state.CriticalHits.Count + 1, player_name = r.Name, critical_times = times });
            }
            Console.WriteLine("[game] {0} golden touch {1}: gold x{2}, {3} gold now", r.Name, r.GoldTouches, times, r.Gold);
            Reply(s, MsgIdEnum.MSG_GOLDEN_TOUCH, new GoldenTouchResponse { critical_times = times });
            PushChange(s, MsgIdEnum.MSG_GOLDEN_TOUCH, change);
        }
    }

    // The timed activities the server runs: their ActivitySummary rows (the client reads the times from the same
    // rows); an activity is open while the time of day is inside one of its row's windows on a day the row names.
    // The welfare activity gives the roles on its map exp every so often while it is open.
    public partial class State
    {
        /// <summary>The ActivitySummary rows of the activities this server runs (the others stay closed).</summary>
        public static readonly int[] Schedule = { 310059 };

        /// <summary>Whether the activity of a function runs now, by its scheduled row.</summary>
        public static bool IsOpen(int functionId, DateTime now)
        {
            foreach (int id in Schedule)
            {
                JsonElement row = ConfigRows.Row("ActivitySummary", id).Value;
                if (ConfigRows.Int(row, "MiscId") != functionId) continue;
                int day = now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)now.DayOfWeek, hhmm = now.Hour * 100 + now.Minute;
                if (!ConfigRows.Pairs(ConfigRows.Str(row, "OpenTimeWeek")).Any(d => d[0] == day)) continue;
                var times = ConfigRows.Pairs(ConfigRows.Str(row, "OpenTime")).Select(t => t[0]).ToList();
                for (int i = 0; i + 1 < times.Count; i += 2)
                    if (hhmm >= times[i] && hhmm < times[i + 1]) return true;
            }
            return false;
        }

        /// <summary>The map the welfare activity takes place on (its Misc row 620001).</summary>
        public static int WelfareMap { get { return ConfigRows.Int(ConfigRows.Row("Misc", 620001).Value, "Para1"); } }

        public partial class Role
        {
            /// <summary>When the role last got the welfare's exp.</summary>
            public DateTime WelfareExpAt;
        }
    }

    public partial class Handlers
    {
        [Answers(MsgIdEnum.MSG_GET_TIMING_ACTIVITY_OPEN_INFO)]
        private void GetTimingActivityOpenInfo(Session s, GetTimingActivityOpenInfoRequest req)
        {
            var res = new GetTimingActivityOpenInfoResponse();
            res.activity_cfg_id.AddRange(State.Schedule);
            Reply(s, MsgIdEnum.MSG_GET_TIMING_ACTIVITY_OPEN_INFO, res);
        }

        [Answers(MsgIdEnum.MSG_GET_FALLEN_WELFARE_ACTIVITY_STATE)]
        private void GetFallenWelfareActivityState(Session s, GetFallenWelfareActivityStateRequest req)
        {
            Reply(s, MsgIdEnum.MSG_GET_FALLEN_WELFARE_ACTIVITY_STATE, new GetFallenWelfareActivityStateResponse { is_opened = State.IsOpen(210059, state.Clock) });
        }

        [Answers(MsgIdEnum.MSG_GET_CITY_RUINS_STATE)]
        private void GetCityRuinsState(Session s, GetCityRuinsStateRequest req)
        {
            Reply(s, MsgIdEnum.MSG_GET_CITY_RUINS_STATE, new GetCityRuinsStateResponse { is_open = State.IsOpen(210054, state.Clock) });
        }

        // While the welfare runs, a role on its map gets exp by its level, at most once in the row's frequency (the
        // AutoGainExp row of the welfare's map); elsewhere, or closed, nothing. Each request is answered with the
        // welfare's state too: the client's exp timer runs once, and an open state sets it again on the map.
        [Answers(MsgIdEnum.MSG_GET_FALLEN_WELFARE_EXP)]
        private void GetFallenWelfareExp(Session s, GetFallenWelfareExpRequest req)
        {
            State.Role r = s.Role;
            Reply(s, MsgIdEnum.PUSH_FALLEN_WELFARE_ACTIVITY_STATE, new FallenWelfareActivityStatePush { open = State.IsOpen(210059, state.Clock) });
            var res = new GetFallenWelfareExpResponse();
            var change = new PlayerChangeDto();
            lock (state)
            {
                var gain = ConfigRows.Table("AutoGainExp").Values.FirstOrDefault(g => ConfigRows.Int(g, "MapId") == State.WelfareMap);
                int every = gain.ValueKind == JsonValueKind.Undefined ? 0 : ConfigRows.Int(gain, "Frequency");
                if (!State.IsOpen(210059, state.Clock) || r.SceneId != State.WelfareMap || (DateTime.Now - r.WelfareExpAt).TotalSeconds < every - 1)
                {
                    Console.WriteLine("[game] {0} welfare exp: none (not open, not on its map, or too soon)", r.Name);
                    return;
                }
                r.WelfareExpAt = DateTime.Now;
                int exp = 10 * r.Level;
                r.GainExp(exp, change);
                res.drop.Add(new FallenWelfareDropDto { typeid = 1, num = exp, everynum = exp });
            }
            Console.WriteLine("[game] {0} welfare exp +{1}: {2}", r.Name, res.drop[0].num, r.Exp);
            Reply(s, MsgIdEnum.MSG_GET_FALLEN_WELFARE_EXP, res);
            PushChange(s, MsgIdEnum.MSG_GET_FALLEN_WELFARE_EXP, change);
        }
    }

    // The recharge activities the server opens (a GM's, kept here as the server's own data): a cumulative one whose
    // tiers give rewards once the role has paid their amount during it, and a ranked one that pays a share back by
    // place. What a role has paid only grows through Paid(), so both show every role at nothing paid.
    public partial class State
    {
        public readonly DateTime RechargeActivityEnd = DateTime.Today.AddDays(7);

        /// <summary>The activities as the client sees them (ids 1001 cumulative, 1002 ranked).</summary>
        public List<RechargeActivityDto> RechargeActivities()
        {
            int end = (int)new DateTimeOffset(RechargeActivityEnd).ToUnixTimeSeconds();
            var cumulative = new RechargeActivityDto { activity_id = 1001, type = 20, activity_name = "累計充值", activity_icon = "icon_leichong", weight = 20, end_time = end };
            cumulative.accumulative.Add(Tier(1, 6, 209001, 10));
            cumulative.accumulative.Add(Tier(2, 30, 204005, 2));
            var ranked = new RechargeActivityDto { activity_id = 1002, type = 2, activity_name = "充值排行", activity_icon = "icon_paihang", weight = 10, end_time = end };
            ranked.rank.Add(new RechargeActivityRankDto { rank = 0, desc = "返還", reward_percent = 5 });
            for (int place = 1; place <= 3; place++)
            {
                var tier = new RechargeActivityRankDto { rank = place, desc = "返還", reward_percent = 20 - 5 * place };
                tier.reward.Add(new ItemDto { cfg_id = 204006, count = 4 - place });
                ranked.rank.Add(tier);
            }
            return new List<RechargeActivityDto> { cumulative, ranked };
        }

        private static RechargeActivityAccumulativeDto Tier(int id, int amount, int item, int count)
        {
            var t = new RechargeActivityAccumulativeDto { id = id, recharge_amount = amount, title_icon = "tier" + id };
            t.reward.Add(new ItemDto { cfg_id = item, count = count });
            return t;
        }

        public partial class Role
        {
            /// <summary>Per recharge activity, the tiers whose rewards were taken.</summary>
            public readonly Dictionary<int, List<int>> RechargeTiersTaken = new Dictionary<int, List<int>>();
        }
    }

    public partial class Handlers
    {
        [Answers(MsgIdEnum.MSG_GET_OPEN_RECHARGE_ACTIVITIES)]
        private void GetOpenRechargeActivities(Session s, GetOpenRechargeActivitiesRequest req)
        {
            var res = new GetOpenRechargeActivitiesResponse();
            if (DateTime.Now < state.RechargeActivityEnd) res.acitivity.AddRange(state.RechargeActivities());
            Reply(s, MsgIdEnum.MSG_GET_OPEN_RECHARGE_ACTIVITIES, res);
        }

        [Answers(MsgIdEnum.MSG_GET_WEEKLY_RECHARGE_ACTIVITY_INFO)]
        private void GetWeeklyRechargeActivityInfo(Session s, GetWeeklyRechargeActivityInfoRequest req)
        {
            var res = new GetWeeklyRechargeActivityInfoResponse();
            lock (state)
                foreach (var a in state.RechargeActivities())
                {
                    var status = new RechargeActivityWeekyRewardStatusDto { activity_cfg_id = a.activity_id, recharge_amount = s.Role.Recharged };
                    List<int> taken;
                    if (s.Role.RechargeTiersTaken.TryGetValue(a.activity_id, out taken)) status.reward_cfg_id.AddRange(taken);
                    res.reward.Add(status);
                }
            Reply(s, MsgIdEnum.MSG_GET_WEEKLY_RECHARGE_ACTIVITY_INFO, res);
        }

        [Answers(MsgIdEnum.MSG_ASK_RECHARGE_ACTIVITY_IS_OPEN)]
        private void AskRechargeActivityIsOpen(Session s, AskRechargeActivityIsOpenRequest req)
        {
            bool open = DateTime.Now < state.RechargeActivityEnd && state.RechargeActivities().Any(a => a.activity_id == req.activity_cfg_id);
            Reply(s, MsgIdEnum.MSG_ASK_RECHARGE_ACTIVITY_IS_OPEN, new AskRechargeActivityIsOpenResponse { is_open = open });
        }

        // A cumulative tier's reward, once, when what the role has paid reaches it.
        [Answers(MsgIdEnum.MSG_CLAIM_RECHARGE_ACTIVITY_REWARD)]
        private void ClaimRechargeActivityReward(Session s, ClaimRechargeActivityRewardRequest req)
        {
            State.Role r = s.Role;
            var res = new ClaimRechargeActivityRewardResponse { activity_cfg_id = req.activity_cfg_id, reward_cfg_id = req.reward_cfg_id };
            var change = new PlayerChangeDto();
            lock (state)
            {
                var activity = state.RechargeActivities().FirstOrDefault(a => a.activity_id == req.activity_cfg_id);
                var tier = activity == null ? null : activity.accumulative.FirstOrDefault(t => t.id == req.reward_cfg_id);
                List<int> taken;
                if (!r.RechargeTiersTaken.TryGetValue(req.activity_cfg_id, out taken)) r.RechargeTiersTaken[req.activity_cfg_id] = taken = new List<int>();
                if (activity == null || DateTime.Now >= state.RechargeActivityEnd) res.result = MELVERIX.ERechargeActivityRewardResultType.ACTIVITY_TO_OVERDUE;
                else if (tier == null || r.Recharged < tier.recharge_amount) res.result = MELVERIX.ERechargeActivityRewardResultType.CONDITIONS_ARE_NOT_NATISFIED;
                else if (taken.Contains(tier.id)) res.result = MELVERIX.ERechargeActivityRewardResultType.HAVE_TO_RECEIVE;
                else
                {
                    taken.Add(tier.id);
                    foreach (var item in tier.reward) r.AddItem(item.cfg_id, item.count, change);
                    res.result = MELVERIX.ERechargeActivityRewardResultType.SUCCEED;
                }
            }
            Console.WriteLine("[game] {0} recharge tier {1}/{2}: {3}", r.Name, req.activity_cfg_id, req.reward_cfg_id, res.result);
            Reply(s, MsgIdEnum.MSG_CLAIM_RECHARGE_ACTIVITY_REWARD, res);
            if (res.result == MELVERIX.ERechargeActivityRewardResultType.SUCCEED) PushChange(s, MsgIdEnum.MSG_CLAIM_RECHARGE_ACTIVITY_REWARD, change);
        }

        // The ranked activity's places: the roles that paid anything, the most first.
        [Answers(MsgIdEnum.MSG_GET_RECHARGE_ACTIVITY_RANK_INFO)]
        private void GetRechargeActivityRankInfo(Session s, GetRechargeActivityRankInfoRequest req)
        {
            var res = new GetRechargeActivityRankInfoResponse();
            var paid = Ranked(state.AllRoles().Where(r => r.Recharged > 0), r => r.Recharged);
            for (int i = 0; i < paid.Count; i++)
                res.recharge_player.Add(new RechargeActivityPlayerRankDto { rank = i + 1, player_id = paid[i].Id, player_name = paid[i].Name, amount = paid[i].Recharged });
            Reply(s, MsgIdEnum.MSG_GET_RECHARGE_ACTIVITY_RANK_INFO, res);
        }
    }

    // The daily challenge: a ladder of warriors, one a DailyChallenge row (1 the strongest), taken on from the last
    // upward, one a day each; they are the server's other roles, the strongest first, and where it holds too few,
    // its guards. A won fight marks the warrior and pays its row's rewards when the role next looks at the ladder.
    public partial class State
    {
        /// <summary>The guards that stand where no other role does (name, profession, level), strongest first.</summary>
        public static readonly Tuple<string, int, int>[] DailyGuards =
        {
            Tuple.Create("阿林", 2, 5), Tuple.Create("貝卡", 3, 3), Tuple.Create("柯沃", 4, 1),
        };

        public partial class Role
        {
            /// <summary>The day's ladder positions beaten, and the ladder's fight under way (its position).</summary>
            public readonly HashSet<int> DailyBeaten = new HashSet<int>();
            /// <summary>The day's ladder, as the role's first look of the day made it.</summary>
            public List<Role> DailyWarriors;
            public DateTime DailyDay;
            public Fight DailyFight;
            public int DailyFightPosition;
        }

        /// <summary>The day's ladder for a role: position (1-based) to its warrior (a role, or a guard made up as one
        /// with a negative id); made at the day's first look and kept for the day, as levels change.</summary>
        public List<Role> DailyLadder(Role me)
        {
            if (me.DailyWarriors != null) return me.DailyWarriors;
            int rows = ConfigRows.Table("DailyChallenge").Count;
            var others = AllRoles().Where(r => r != me).OrderByDescending(r => r.Level).ThenBy(r => r.Id).Take(rows).ToList();
            for (int i = 0; others.Count < rows && i < DailyGuards.Length; i++)
                others.Add(new Role { Id = -(i + 1), Name = DailyGuards[i].Item1, Profession = DailyGuards[i].Item2, Level = DailyGuards[i].Item3 });
            return me.DailyWarriors = others;
        }
    }

    public partial class Handlers
    {
        /// <summary>A new day clears the ladder; a won ladder fight is marked and paid once.</summary>
        private void SettleDaily(Session s, State.Role r)
        {
            if (r.DailyDay != DateTime.Today) { r.DailyDay = DateTime.Today; r.DailyBeaten.Clear(); r.DailyWarriors = null; }
            State.Fight f = r.DailyFight;
            if (f == null || !f.Over) return;
            r.DailyFight = null;
            if (!f.Won || !r.DailyBeaten.Add(r.DailyFightPosition)) return;
            JsonElement row = ConfigRows.Row("DailyChallenge", r.DailyFightPosition).Value;
            Give(s, MsgIdEnum.MSG_GET_DAILY_CHALLENGE_INFO, string.Join(";", Enumerable.Range(1, 3).Select(i => ConfigRows.Int(row, "RewardId" + i) + "," + ConfigRows.Int(row, "RewardNum" + i))));
            Console.WriteLine("[game] {0} beats daily challenger {1}", r.Name, r.DailyFightPosition);
        }

        [Answers(MsgIdEnum.MSG_GET_DAILY_CHALLENGE_INFO)]
        private void GetDailyChallengeInfo(Session s, GetDailyChallengeInfoRequest req)
        {
            State.Role r = s.Role;
            var res = new GetDailyChallengeInfoResponse();
            lock (state)
            {
                SettleDaily(s, r);
                var ladder = state.DailyLadder(r);
                for (int i = 0; i < ladder.Count; i++)
                    res.daily_challenge.Add(new DailyChallengeDto
                    {
                        player_id = ladder[i].Id < 0 ? -ladder[i].Id : ladder[i].Id, player_name = ladder[i].Name, player_level = ladder[i].Level,
                        profession = ladder[i].Profession, combat_effectiveness = ladder[i].Power, is_challenged = r.DailyBeaten.Contains(i + 1),
                    });
            }
            Reply(s, MsgIdEnum.MSG_GET_DAILY_CHALLENGE_INFO, res);
        }

        // Only the next warrior (the one below the lowest beaten, the last at first) may be fought.
        [Answers(MsgIdEnum.MSG_PK_DAILY_CHALLENGE)]
        private void PkDailyChallenge(Session s, PkDailyChallengeRequest req)
        {
            State.Role r = s.Role;
            State.Fight f;
            lock (state)
            {
                SettleDaily(s, r);
                var ladder = state.DailyLadder(r);
                int next = (r.DailyBeaten.Count == 0 ? ladder.Count + 1 : r.DailyBeaten.Min()) - 1;
                State.Role foe = next >= 1 ? ladder[next - 1] : null;
                if (foe == null || Math.Abs(foe.Id) != req.player_id)
                {
                    Console.WriteLine("[game] {0} daily challenge of {1}: not the next warrior", r.Name, req.player_id);
                    return;
                }
                f = State.StartFight(r, CombatType.COMBAT_DAILY_CHALLENGE, State.LadderCombat, new[] { State.Combatant.OfRole(r, 0) }, new[] { State.Combatant.OfRole(foe, 6) });
                r.DailyFight = f;
                r.DailyFightPosition = next;
            }
            Reply(s, MsgIdEnum.MSG_PK_DAILY_CHALLENGE, new PkDailyChallengeResponse { combat = f.Dto() });
            // The reply names no combat row; the push that starts the fight does (the ladder's, as the client takes it).
            Reply(s, MsgIdEnum.PUSH_CHALLENGE_COMBAT, new ChallengeCombatPush { combat_type = CombatType.COMBAT_DAILY_CHALLENGE, combat = f.Dto(), combat_cfg_id = State.LadderCombat, combat_stage_count = 1 });
        }
    }

    // The level-up gifts: each LvUpActive row's rewards, once, for a role of its level.
    public partial class State
    {
        public partial class Role
        {
            public readonly List<int> LevelRewardsTaken = new List<int>();
        }
    }

    public partial class Handlers
    {
        [Answers(MsgIdEnum.MSG_CLAIM_LEVELING_ACTIVITY_REWARD)]
        private void ClaimLevelingActivityReward(Session s, ClaimLevelingActivityRewardRequest req)
        {
            State.Role r = s.Role;
            var res = new ClaimLevelingActivityRewardResponse();
            lock (state)
            {
                JsonElement? row = ConfigRows.Row("LvUpActive", req.cfg_id);
                if (row == null || r.Level < ConfigRows.Int(row.Value, "NeedLv")) res.result = (int)ClaimLevelingActivityRewardResponse.Result.LEVEL_ERROR;
                else if (r.LevelRewardsTaken.Contains(req.cfg_id)) res.result = (int)ClaimLevelingActivityRewardResponse.Result.REPEAT_ERROR;
                else
                {
                    r.LevelRewardsTaken.Add(req.cfg_id);
                    Give(s, MsgIdEnum.MSG_CLAIM_LEVELING_ACTIVITY_REWARD, string.Join(";", new[] { "", "2", "3", "4", "5", "6" }
                        .Select(n => ConfigRows.Str(row.Value, "RewardId" + n).Split(';')[0] + "," + ConfigRows.Int(row.Value, "RewardNum" + n))));
                    res.result = (int)ClaimLevelingActivityRewardResponse.Result.OK;
                }
            }
            Console.WriteLine("[game] {0} level-up gift {1}: {2}", r.Name, req.cfg_id, (ClaimLevelingActivityRewardResponse.Result)res.result);
            Reply(s, MsgIdEnum.MSG_CLAIM_LEVELING_ACTIVITY_REWARD, res);
        }
    }

    // Map exploration: a role explores the map it stands on, when that map's row names exploration fights; it goes
    // on until the role stops it; its fights (asked for through the fight request) are in Monsters.cs.
    // One left running when the role goes ends at its next login: a fight each cycle (Misc 380003) of the time away,
    // the map's exploration fights in turn, each paying the exp and gold of the chapter level that fight is; claimed
    // once, plainly or several times over for red diamonds a fight (Misc 380001, 380002: times, price).
    public partial class State
    {
        public partial class Role
        {
            /// <summary>The map the role explores (0: none), since when.</summary>
            public int ExploreMap;
            public DateTime ExploreSince;
            /// <summary>What an exploration left running while the role was away brought (its fights, their exp
            /// and gold as one fight pays them, the time), until claimed.</summary>
            public int AwayFights, AwayExp, AwayGold;
            public float AwaySeconds;
        }

        /// <summary>A map's exploration fights in turn, as the chapter levels they are (what each one pays).</summary>
        public static List<Level> ExploreLevels(int map)
        {
            return ConfigRows.Pairs(ConfigRows.Str(ConfigRows.Row("Map", map).Value, "ExplorationCombatList"))
                .Select(p => Levels.Values.FirstOrDefault(l => l.Combat == p[0])).Where(l => l != null).ToList();
        }
    }

    public partial class Handlers
    {
        [Answers(MsgIdEnum.MSG_START_MAP_EXPLORATION)]
        private void StartMapExploration(Session s, StartMapExplorationRequest req)
        {
            State.Role r = s.Role;
            JsonElement? row = ConfigRows.Row("Map", req.map_config_id);
            bool ok;
            lock (state)
            {
                ok = row != null && ConfigRows.Str(row.Value, "ExplorationCombatList") != "" && r.SceneId == req.map_config_id;
                if (ok) { r.ExploreMap = req.map_config_id; r.ExploreSince = DateTime.Now; r.ExploreFights = 0; }
            }
            Console.WriteLine("[game] {0} explores map {1}: {2}", r.Name, req.map_config_id, ok ? "started" : "refused (not explorable, or not there)");
            if (ok) Reply(s, MsgIdEnum.MSG_START_MAP_EXPLORATION, new StartMapExplorationResponse());
            else Reply(s, MsgIdEnum.MSG_CANCEL_MAP_EXPLORATION, new CancelMapExplorationResponse());
        }

        [Answers(MsgIdEnum.MSG_CANCEL_MAP_EXPLORATION)]
        private void CancelMapExploration(Session s, CancelMapExplorationRequest req)
        {
            State.Role r = s.Role;
            int map;
            double seconds;
            lock (state)
            {
                map = r.ExploreMap;
                seconds = (DateTime.Now - r.ExploreSince).TotalSeconds;
                r.ExploreMap = 0;
            }
            if (map != 0) Console.WriteLine("[game] {0} stops exploring map {1} after {2:0} s", r.Name, map, seconds);
            Reply(s, MsgIdEnum.MSG_CANCEL_MAP_EXPLORATION, new CancelMapExplorationResponse());
        }

        [Answers(MsgIdEnum.MSG_GET_OFFLINE_EXPLORATION_REWARD)]
        private void GetOfflineExplorationReward(Session s, GetOfflineExplorationRewardRequest req)
        {
            State.Role r = s.Role;
            var res = new GetOfflineExplorationRewardResponse();
            lock (state)
            {
                if (r.ExploreMap != 0)
                {
                    var fights = State.ExploreLevels(r.ExploreMap);
                    int cycle = Math.Max(1, ConfigRows.Int(ConfigRows.Row("Misc", 380003).Value, "Para1"));
                    r.AwaySeconds = (float)(DateTime.Now - r.ExploreSince).TotalSeconds;
                    r.AwayFights = fights.Count == 0 ? 0 : (int)(r.AwaySeconds / cycle);
                    r.AwayExp = Enumerable.Range(0, r.AwayFights).Sum(i => fights[i % fights.Count].Exp);
                    r.AwayGold = Enumerable.Range(0, r.AwayFights).Sum(i => fights[i % fights.Count].Gold);
                    Console.WriteLine("[game] {0} explored map {1} away for {2:0} s: {3} fights, {4} exp, {5} gold", r.Name, r.ExploreMap, r.AwaySeconds, r.AwayFights, r.AwayExp, r.AwayGold);
                    r.ExploreMap = 0;
                }
                res.combat_counts = r.AwayFights;
                res.offline_exploration_time = r.AwaySeconds;
                if (r.AwayFights > 0)
                {
                    res.drop.Add(new ItemDto { cfg_id = 1, count = r.AwayExp });
                    res.drop.Add(new ItemDto { cfg_id = State.Gold, count = r.AwayGold });
                }
            }
            Reply(s, MsgIdEnum.MSG_GET_OFFLINE_EXPLORATION_REWARD, res);
        }

        [Answers(MsgIdEnum.MSG_CLAIM_OFFLINE_EXPLORATION_REWARD)]
        private void ClaimOfflineExplorationReward(Session s, ClaimOfflineExplorationRewardRequest req)
        {
            State.Role r = s.Role;
            bool ok;
            lock (state)
            {
                var change = new PlayerChangeDto();
                JsonElement? row = new[] { 380001, 380002 }.Select(id => ConfigRows.Row("Misc", id))
                    .FirstOrDefault(m => m != null && ConfigRows.Int(m.Value, "Para1") == req.claim_multiple);
                int price = row == null ? 0 : (int)Math.Ceiling(double.Parse(ConfigRows.Str(row.Value, "Para2"), System.Globalization.CultureInfo.InvariantCulture) * r.AwayFights);
                ok = r.AwayFights > 0 && (req.claim_multiple == 1 || row != null) && r.Pay(State.RedDiamond, price, change);
                if (ok)
                {
                    PushChange(s, MsgIdEnum.MSG_CLAIM_OFFLINE_EXPLORATION_REWARD, change);
                    Give(s, MsgIdEnum.MSG_CLAIM_OFFLINE_EXPLORATION_REWARD, "1," + r.AwayExp * req.claim_multiple + ";" + State.Gold + "," + r.AwayGold * req.claim_multiple);
                    r.AwayFights = r.AwayExp = r.AwayGold = 0;
                    r.AwaySeconds = 0;
                }
                Console.WriteLine("[game] {0} claims the exploration x{1}: {2}, {3} gold now", r.Name, req.claim_multiple, ok ? "paid" : "refused", r.Gold);
            }
            if (ok) Reply(s, MsgIdEnum.MSG_CLAIM_OFFLINE_EXPLORATION_REWARD, new ClaimOfflineExplorationRewardResponse());
        }
    }
}
