// Stand-in for the game's servers: guilds shared between roles (found, apply, invite and agree, info, rename,
// merge), guild tasks, the campfire, red packets between members, the guild war's rivals, top guilds and tokens,
// and marriages between two roles, as parts of the handlers and of the state.
// Founding a guild, applying to one and offering a merge were requests of the Lua guild screen, which the code does
// not hold: their request classes are the stand-in's own (below), sent by a role that speaks the protocol.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace StandInServer
{
    [ProtoContract(Name = @"CreateGuildRequest")]
    public class CreateGuildRequest : Extensible
    {
        [ProtoMember(1, Name = @"name")] public string name { get; set; }
    }

    [ProtoContract(Name = @"ApplyJoinGuildRequest")]
    public class ApplyJoinGuildRequest : Extensible
    {
        [ProtoMember(1, Name = @"guild_id")] public int guild_id { get; set; }
    }

    /// <summary>The sender's guild offers to take in the guild guild_id.</summary>
    [ProtoContract(Name = @"MergeGuildRequest")]
    public class MergeGuildRequest : Extensible
    {
        [ProtoMember(1, Name = @"guild_id")] public int guild_id { get; set; }
    }

    public partial class State
    {
        public sealed class Guild
        {
            public int Id, Level = 1, CampfireLevel = 1;
            public string Name;
            public bool CanRename = true;
            /// <summary>Members in the order they joined, the founder first; roles that applied or were invited;
            /// guilds that offered to take this one in.</summary>
            public readonly List<Role> Members = new List<Role>(), Applicants = new List<Role>(), Invited = new List<Role>();
            public readonly List<Guild> MergeOffers = new List<Guild>();

            public Role President { get { return Members.FirstOrDefault(m => m.GuildPosition == (int)GuildPosition.GUILD_POSITION_PRESIDENT); } }
        }

        public partial class Role
        {
            public Guild Guild;
            public int GuildPosition, GuildJoinTime;
        }

        public readonly List<Guild> Guilds = new List<Guild>();
        private int nextGuild = 300;

        /// <summary>Below this level a role joins as a trainee (the client's Misc row 230004).</summary>
        public const int BecomeMemberLevel = 20;

        public Guild GuildById(int id) { return Guilds.FirstOrDefault(g => g.Id == id); }

        /// <summary>A new guild with its founder as president, or null when the role has a guild or the name is taken.</summary>
        public Guild Found(Role r, string name)
        {
            if (r.Guild != null || string.IsNullOrEmpty(name) || Guilds.Any(x => x.Name == name)) return null;
            var g = new Guild { Id = ++nextGuild, Name = name };
            Guilds.Add(g);
            Join(g, r, GuildPosition.GUILD_POSITION_PRESIDENT);
            return g;
        }

        public void Join(Guild g, Role r, GuildPosition position)
        {
            r.Guild = g;
            r.GuildPosition = (int)position;
            r.GuildJoinTime = Now();
            g.Members.Add(r);
            g.Invited.Remove(r);
            g.Applicants.Remove(r);
            foreach (var other in Guilds) other.Applicants.Remove(r);
        }

        /// <summary>A role that joins an existing guild: a trainee below BecomeMemberLevel.</summary>
        public GuildPosition Newcomer(Role r)
        {
            return r.Level < BecomeMemberLevel ? GuildPosition.GUILD_POSITION_TRAINEE_MEMBER : GuildPosition.GUILD_POSITION_MEMBER;
        }

        public static int Now() { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

        /// <summary>A guild task (the client's GuildTask rows): hand in Count of Item (or Count pets of the kinds
        /// PetMin..PetMax) for Gold and red diamonds (times the star's multiple) and Extra (config id, count, ...).</summary>
        public sealed class GuildTaskDef
        {
            public int Item, Count, Gold, Red, PetMin, PetMax;
            public int[] Extra = new int[0];
        }

        /// <summary>The tasks in the order a role gets them, over and over.</summary>
        public static readonly Dictionary<int, GuildTaskDef> GuildTasks = new Dictionary<int, GuildTaskDef>
        {
            { 101, new GuildTaskDef { Item = 209001, Count = 3, Gold = 200, Red = 10, Extra = new[] { 222001, 1 } } },
            { 102, new GuildTaskDef { Item = 216001, Count = 1, Gold = 300, Red = 10 } },
            { 103, new GuildTaskDef { Item = 204005, Count = 2, Gold = 400, Red = 20 } },
            { 104, new GuildTaskDef { PetMin = 10101, PetMax = 10102, Count = 1, Gold = 500, Red = 20 } },
        };

        /// <summary>The client's GuildTaskStar, GuildTaskStarQuickDown, GuildTaskRefresh and GuildTaskComboReward rows
        /// (difficulty 1): the reward's multiple at each star, a star's price in blue diamonds, a change of task's
        /// price in gold, the tasks a week holds and what each count box (the n-th at n tasks) gives.</summary>
        public static readonly int[] GuildTaskStarMultiple = { 1, 1, 2, 2, 3 };
        public const int GuildTaskStarPrice = 20, GuildTasksAWeek = 5, GuildTaskBox = 208001;
        public static int GuildTaskChangePrice(int changes) { return 100 * Math.Min(changes + 1, 5); }

        /// <summary>A red packet sent to a guild: its gold, for the first Shares members to grab it, until it
        /// expires (the client's Material row: RedPacketSeconds in Para3).</summary>
        public sealed class RedPacket
        {
            public string Uuid;
            public Guild Guild;
            public Role Sender;
            public int CfgId, Created, Gold = 100, Shares = 1;
            public readonly List<Role> Grabbed = new List<Role>();
        }

        public const int RedPacketItem = 222001, RedPacketSeconds = 60;
        public readonly Dictionary<string, RedPacket> RedPackets = new Dictionary<string, RedPacket>();

        /// <summary>The guild war's points and wins of each guild. A token costs TokenPrices[n] red diamonds as the n-th of the day (the client's QuickBuy rows), and VIP 0 buys
        /// TokensADay (its Vip row).</summary>
        public readonly Dictionary<int, int> FightPoints = new Dictionary<int, int>(), FightWins = new Dictionary<int, int>();
        public static readonly int[] TokenPrices = { 20, 40, 60 };
        public const int TokensADay = 3;

        /// <summary>The guilds in the war, two by two in the order they were founded: the first of each pair hosts.</summary>
        public List<Guild[]> FightPairs()
        {
            var pairs = new List<Guild[]>();
            for (int i = 0; i + 1 < Guilds.Count; i += 2) pairs.Add(new[] { Guilds[i], Guilds[i + 1] });
            return pairs;
        }

        /// <summary>The guilds by war points, then level.</summary>
        public List<Guild> TopGuilds()
        {
            return Guilds.OrderByDescending(g => FightPoints.GetValueOrDefault(g.Id)).ThenByDescending(g => g.Level).ToList();
        }

        /// <summary>A marriage of two roles (the first the main player) at a MarryCfg scope, its wedding order and
        /// the guests the main player invited.</summary>
        public sealed class Marriage
        {
            public int Id, Scope = 1, Engaged;
            public Role Main, Other;
            public readonly List<Role> Guests = new List<Role>();
        }

        public readonly List<Marriage> Marriages = new List<Marriage>();
        private int nextMarriage = 700;

        /// <summary>Two roles wed (the proposal was made on a Lua screen, whose request the code does not hold).</summary>
        public Marriage Wed(Role main, Role other, int scope)
        {
            if (main.Marriage != null || other.Marriage != null || main == other) return null;
            var m = new Marriage { Id = ++nextMarriage, Main = main, Other = other, Scope = scope, Engaged = Now() };
            Marriages.Add(m);
            main.Marriage = other.Marriage = m;
            return m;
        }

        /// <summary>How many guests each MarryCfg scope lets the main player invite.</summary>
        public static readonly int[] GuestsOfScope = { 0, 3, 6 };

        /// <summary>A role's guild task (its star, the tasks done this week, the changes of task and the boxes
        /// claimed), its guild war tokens (held and bought today) and its marriage.</summary>
        public partial class Role
        {
            public int GuildTask, GuildTaskStar = 1, GuildTasksDone, GuildTaskChanges, GuildFightTokens, TokensBought;
            public readonly List<int> GuildTaskBoxes = new List<int>();
            public Marriage Marriage;

            public void NextGuildTask()
            {
                var ids = GuildTasks.Keys.ToList();
                GuildTask = ids[(ids.IndexOf(GuildTask) + 1) % ids.Count];
            }
        }
    }

    public partial class Handlers
    {
        /// <summary>Tells a role (if online) which guild it is in now; its client fetches that guild's info.</summary>
        private void PushGuildStatus(State.Role r)
        {
            var s = OnlineRole("game", r.Id);
            if (s != null)
                Reply(s, MsgIdEnum.PUSH_GUILD_STATUS, new GuildStatusPush
                {
                    guild_id = r.Guild == null ? 0 : r.Guild.Id,
                    status = (int)(r.Guild == null ? GuildStatus.GUILD_STATUS_NO_GUILD : GuildStatus.GUILD_STATUS_FINISHED)
                });
        }

        /// <summary>The online members of a guild, but one.</summary>
        private List<Session> Members(State.Guild g, State.Role but = null)
        {
            return g.Members.Where(m => m != but).Select(m => OnlineRole("game", m.Id)).Where(s => s != null).ToList();
        }

        private static GuildBasicInfoDto Basic(State.Guild g)
        {
            var p = g.President;
            return new GuildBasicInfoDto
            {
                id = g.Id, name = g.Name, level = g.Level, member_num = g.Members.Count, manifesto = "",
                trainee_num = g.Members.Count(m => m.GuildPosition == (int)GuildPosition.GUILD_POSITION_TRAINEE_MEMBER),
                creator_name = g.Members[0].Name, president_name = p == null ? "" : p.Name,
                guild_status = (int)GuildStatus.GUILD_STATUS_FINISHED,
            };
        }

        private GuildMemberBasicDto Member(State.Role r)
        {
            return new GuildMemberBasicDto
            {
                player_id = r.Id, name = r.Name, level = r.Level, profession = r.Profession, position = r.GuildPosition,
                join_time = r.GuildJoinTime, online = OnlineRole("game", r.Id) != null,
            };
        }

        // Only a role with no guild founds one, under a name no guild has.
        [Answers(MsgIdEnum.MSG_CREATE_GUILD)]
        private void CreateGuild(Session s, CreateGuildRequest req)
        {
            State.Guild g;
            lock (state) g = state.Found(s.Role, req.name);
            if (g == null) { Console.WriteLine("[game] {0} founds {1}: refused", s.Role.Name, req.name); return; }
            Console.WriteLine("[game] {0} founds guild {1} ({2})", s.Role.Name, g.Name, g.Id);
            Reply(s, MsgIdEnum.MSG_CREATE_GUILD, new CreateGuildResponse());
            PushGuildStatus(s.Role);
        }

        // A role with no guild asks to join; the members who may approve hear of it.
        [Answers(MsgIdEnum.MSG_APPLY_JOIN_GUILD)]
        private void ApplyJoinGuild(Session s, ApplyJoinGuildRequest req)
        {
            State.Guild g;
            lock (state)
            {
                g = state.GuildById(req.guild_id);
                if (g == null || s.Role.Guild != null) { Console.WriteLine("[game] {0} applies to {1}: refused", s.Role.Name, req.guild_id); return; }
                if (!g.Applicants.Contains(s.Role)) g.Applicants.Add(s.Role);
            }
            Reply(s, MsgIdEnum.MSG_APPLY_JOIN_GUILD, new ApplyJoinGuildResponse());
            var push = new ApplyJoinGuildPush { apply_member = Applicant(s.Role) };
            foreach (var m in Members(g).Where(m => m.Role.GuildPosition <= (int)GuildPosition.GUILD_POSITION_VICE_PRESIDENT))
                Reply(m, MsgIdEnum.PUSH_APPLY_JOIN_GUILD, push);
        }

        private static GuildApplyMemberDto Applicant(State.Role r)
        {
            return new GuildApplyMemberDto { player_id = r.Id, name = r.Name, level = r.Level, profession = r.Profession, apply_time_stamp = State.Now() };
        }

        [Answers(MsgIdEnum.MSG_GET_GUILD_APPLY_MEMBER_INFO)]
        private void GetGuildApplyMemberInfo(Session s, GetGuildApplyMemberInfoRequest req)
        {
            var res = new GetGuildApplyMemberInfoResponse();
            lock (state) if (s.Role.Guild != null) res.apply_member.AddRange(s.Role.Guild.Applicants.Select(Applicant));
            Reply(s, MsgIdEnum.MSG_GET_GUILD_APPLY_MEMBER_INFO, res);
        }

        // President, vice president and elite invite a role that is online and has no guild.
        [Answers(MsgIdEnum.MSG_INVITE_JOIN_GUILD)]
        private void InviteJoinGuild(Session s, InviteJoinGuildRequest req)
        {
            var g = s.Role.Guild;
            var invitee = OnlineRole("game", req.invitee_id);
            lock (state)
            {
                if (g == null || g.Id != req.guild_id || s.Role.GuildPosition > (int)GuildPosition.GUILD_POSITION_ELITE
                    || invitee == null || invitee.Role.Guild != null)
                {
                    Console.WriteLine("[game] {0} invites {1}: refused", s.Role.Name, req.invitee_id);
                    return;
                }
                if (!g.Invited.Contains(invitee.Role)) g.Invited.Add(invitee.Role);
            }
            Reply(s, MsgIdEnum.MSG_INVITE_JOIN_GUILD, new InviteJoinGuildResponse());
            Reply(invitee, MsgIdEnum.PUSH_INVITE_JOIN_GUILD, new InviteJoinGuildPush { guild_id = g.Id, guild_name = g.Name, inviter_name = s.Role.Name });
        }

        // An invitation is taken once, by a role that has no guild yet (result 1 otherwise).
        [Answers(MsgIdEnum.MSG_AGREE_INVITE_JOIN_GUILD)]
        private void AgreeInviteJoinGuild(Session s, AgreeInviteJoinGuildRequest req)
        {
            State.Guild g;
            lock (state)
            {
                g = state.GuildById(req.guild_id);
                bool ok = g != null && g.Invited.Contains(s.Role) && s.Role.Guild == null;
                if (ok) state.Join(g, s.Role, state.Newcomer(s.Role));
                Reply(s, MsgIdEnum.MSG_AGREE_INVITE_JOIN_GUILD, new AgreeInviteJoinGuildResponse { result = ok ? 0 : 1 });
                if (!ok) return;
            }
            Console.WriteLine("[game] {0} joins guild {1}", s.Role.Name, g.Name);
            PushGuildStatus(s.Role);
            var joined = new GuildEventPush { guild_event = new GuildEventDto { event_type = (int)GuildEventType.NEW_MEMBER_JOIN, time = State.Now(), member_join = new GuildMemberJoinDto { new_member = Member(s.Role) } } };
            foreach (var m in Members(g, s.Role)) Reply(m, MsgIdEnum.PUSH_GUILD_EVENT, joined);
        }

        // The role's own guild in full.
        [Answers(MsgIdEnum.MSG_GET_GUILD_INFO)]
        private void GetGuildInfo(Session s, GetGuildInfoRequest req)
        {
            GuildDto dto;
            lock (state)
            {
                var g = s.Role.Guild;
                if (g == null || g.Id != req.guild_id) { Console.WriteLine("[game] guild {0}: not {1}'s", req.guild_id, s.Role.Name); return; }
                dto = new GuildDto
                {
                    basic_info = Basic(g), my_guild_info = new GuildMemberDto { member_basic_info = Member(s.Role) },
                    guild_title = new GuildTitleDto(), can_rename = g.CanRename, notice = "",
                };
            }
            Reply(s, MsgIdEnum.MSG_GET_GUILD_INFO, new GetGuildInfoResponse { guild = dto });
        }

        // Any guild's public face, with the position a role holds in it.
        [Answers(MsgIdEnum.MSG_GET_GUILD_BASIC_INFO)]
        private void GetGuildBasicInfo(Session s, GetGuildBasicInfoRequest req)
        {
            var res = new GetGuildBasicInfoResponse();
            lock (state)
            {
                var g = state.GuildById(req.guild_id);
                var who = state.RoleById(req.player_id);
                res.not_exist = g == null;
                if (g != null) res.guild = Basic(g);
                if (who != null && who.Guild == g) res.player_position = who.GuildPosition;
            }
            Reply(s, MsgIdEnum.MSG_GET_GUILD_BASIC_INFO, res);
        }

        // Once per guild, to a name no other guild has and of at most 8 characters (results 4, 2, 3); every online
        // member hears the new name.
        [Answers(MsgIdEnum.MSG_RENAME_GUILD)]
        private void RenameGuild(Session s, RenameGuildRequest req)
        {
            int result;
            State.Guild g;
            lock (state)
            {
                g = s.Role.Guild;
                if (g == null) return;
                string name = req.new_name ?? "";
                result = !g.CanRename ? 4 : state.Guilds.Any(x => x != g && x.Name == name) ? 2 : name.Length == 0 || name.Length > 8 ? 3 : 1;
                if (result == 1) { g.Name = name; g.CanRename = false; }
            }
            Console.WriteLine("[game] {0} renames guild {1} to {2}: {3}", s.Role.Name, g.Id, req.new_name, result);
            Reply(s, MsgIdEnum.MSG_RENAME_GUILD, new RenameGuildResponse { result = result });
            if (result == 1)
                foreach (var m in Members(g)) Reply(m, MsgIdEnum.PUSH_RENAME_GUILD, new RenameGuildPush { guild_id = g.Id, guild_new_name = g.Name });
        }

        // The president offers to take another guild in; its online members are asked.
        [Answers(MsgIdEnum.MSG_MERGE_GUILD)]
        private void MergeGuild(Session s, MergeGuildRequest req)
        {
            State.Guild g, into = s.Role.Guild;
            lock (state)
            {
                g = state.GuildById(req.guild_id);
                if (into == null || g == null || g == into || s.Role.GuildPosition != (int)GuildPosition.GUILD_POSITION_PRESIDENT)
                {
                    Console.WriteLine("[game] {0} offers to merge {1}: refused", s.Role.Name, req.guild_id);
                    return;
                }
                if (!g.MergeOffers.Contains(into)) g.MergeOffers.Add(into);
            }
            Reply(s, MsgIdEnum.MSG_MERGE_GUILD, new MergeGuildResponse());
            foreach (var m in Members(g)) Reply(m, MsgIdEnum.PUSH_MERGE_GUILD, new MergeGuildPush { guild_info = Basic(into) });
        }

        // Only the president answers an offer (result 1 otherwise); on yes every member moves to the other guild (the
        // president as its vice president) and this guild ends.
        [Answers(MsgIdEnum.MSG_RESPOND_MERGE_GUILD)]
        private void RespondMergeGuild(Session s, RespondMergeGuildRequest req)
        {
            State.Guild g = s.Role.Guild, into;
            List<State.Role> moved;
            lock (state)
            {
                into = state.GuildById(req.guild_id);
                if (g == null || into == null || !g.MergeOffers.Contains(into) || s.Role.GuildPosition != (int)GuildPosition.GUILD_POSITION_PRESIDENT)
                {
                    Console.WriteLine("[game] {0} answers the merge with {1}: refused", s.Role.Name, req.guild_id);
                    Reply(s, MsgIdEnum.MSG_RESPOND_MERGE_GUILD, new RespondMergeGuildResponse { result = 1 });
                    return;
                }
                g.MergeOffers.Remove(into);
                if (req.agree != 1)
                {
                    Reply(s, MsgIdEnum.MSG_RESPOND_MERGE_GUILD, new RespondMergeGuildResponse { result = 0, new_guild_id = g.Id });
                    return;
                }
                moved = g.Members.ToList();
                state.Guilds.Remove(g);
                foreach (var m in moved)
                    state.Join(into, m, m == s.Role ? GuildPosition.GUILD_POSITION_VICE_PRESIDENT : (GuildPosition)m.GuildPosition);
            }
            Console.WriteLine("[game] guild {0} merges into {1}", g.Name, into.Name);
            Reply(s, MsgIdEnum.MSG_RESPOND_MERGE_GUILD, new RespondMergeGuildResponse { result = 0, new_guild_id = into.Id });
            foreach (var m in moved.Where(m => m != s.Role)) PushGuildStatus(m);
        }
    
        // A member's task: the first one when it has none yet.
        [Answers(MsgIdEnum.MSG_GET_GUILD_TASK_INFO)]
        private void GetGuildTaskInfo(Session s, GetGuildTaskInfoRequest req)
        {
            var r = s.Role;
            var res = new GetGuildTaskInfoResponse();
            lock (state)
            {
                if (r.Guild == null) return;
                if (r.GuildTask == 0) r.NextGuildTask();
                res.guild_task_id = r.GuildTask;
                res.guild_status = (int)GuildTaskStatus.UNFINISHED_GUILD_TASK;
                res.guild_star = r.GuildTaskStar;
                res.task_difficult = 1;
                res.weekly_finished_count = r.GuildTasksDone;
                res.refresh_countdown = r.GuildTaskChanges;
                res.guild_count_reward.AddRange(r.GuildTaskBoxes);
            }
            Reply(s, MsgIdEnum.MSG_GET_GUILD_TASK_INFO, res);
        }

        // Another task for gold, dearer with each change.
        [Answers(MsgIdEnum.MSG_REFRESH_GUILD_TASK)]
        private void RefreshGuildTask(Session s, RefreshGuildTaskRequest req)
        {
            var r = s.Role;
            var change = new PlayerChangeDto();
            lock (state)
            {
                if (r.Guild == null || r.GuildTask == 0 || !r.Pay(State.Gold, State.GuildTaskChangePrice(r.GuildTaskChanges), change))
                {
                    Console.WriteLine("[game] {0} changes the guild task: refused", r.Name);
                    return;
                }
                r.GuildTaskChanges++;
                r.NextGuildTask();
            }
            Console.WriteLine("[game] {0} changes the guild task to {1}", r.Name, r.GuildTask);
            Reply(s, MsgIdEnum.MSG_REFRESH_GUILD_TASK, new RefreshGuildTaskResponse { guild_task_id = r.GuildTask, start = r.GuildTaskStar, guild_status = (int)GuildTaskStatus.UNFINISHED_GUILD_TASK });
            PushChange(s, MsgIdEnum.MSG_REFRESH_GUILD_TASK, change);
        }

        // The task's items are handed in for its reward (times the star's multiple); the next task starts at one star.
        // Handing in tasks has no quick way (the quick way is for fights).
        [Answers(MsgIdEnum.MSG_COMPLETE_GUILD_TASK)]
        private void CompleteGuildTask(Session s, CompleteGuildTaskRequest req)
        {
            var r = s.Role;
            var change = new PlayerChangeDto();
            lock (state)
            {
                State.GuildTaskDef task;
                if (r.Guild == null || req.guild_task_id != r.GuildTask || req.quick_complete || r.GuildTasksDone >= State.GuildTasksAWeek
                    || !State.GuildTasks.TryGetValue(r.GuildTask, out task) || !(task.Item != 0 ? r.TakeItem(task.Item, task.Count, change) : TakePets(r, task, req.pet_ids, change)))
                {
                    Console.WriteLine("[game] {0} hands in guild task {1}: refused", r.Name, req.guild_task_id);
                    return;
                }
                int times = State.GuildTaskStarMultiple[r.GuildTaskStar - 1];
                r.AddItem(State.Gold, task.Gold * times, change);
                r.AddItem(State.RedDiamond, task.Red * times, change);
                for (int i = 0; i < task.Extra.Length; i += 2) r.AddItem(task.Extra[i], task.Extra[i + 1], change);
                r.GuildTasksDone++;
                r.GuildTaskStar = 1;
                r.NextGuildTask();
            }
            Console.WriteLine("[game] {0} hands in guild task {1}: {2} this week", r.Name, req.guild_task_id, r.GuildTasksDone);
            Reply(s, MsgIdEnum.MSG_COMPLETE_GUILD_TASK, new CompleteGuildTaskResponse { guild_task_id = r.GuildTask, star = r.GuildTaskStar, guild_status = (int)GuildTaskStatus.UNFINISHED_GUILD_TASK });
            PushChange(s, MsgIdEnum.MSG_COMPLETE_GUILD_TASK, change);
        }

        // One more star for blue diamonds, up to five.
        [Answers(MsgIdEnum.MSG_LEVEL_UP_TASK_STAR)]
        private void LevelUpTaskStar(Session s, LevelUpTaskStarRequest req)
        {
            var r = s.Role;
            var change = new PlayerChangeDto();
            lock (state)
            {
                if (r.Guild == null || req.current_star != r.GuildTaskStar || r.GuildTaskStar >= State.GuildTaskStarMultiple.Length
                    || !r.Pay(State.BlueDiamond, State.GuildTaskStarPrice, change))
                {
                    Console.WriteLine("[game] {0} stars up the guild task: refused", r.Name);
                    return;
                }
                r.GuildTaskStar++;
            }
            Reply(s, MsgIdEnum.MSG_LEVEL_UP_TASK_STAR, new LevelUpTaskStarResponse { star = r.GuildTaskStar });
            PushChange(s, MsgIdEnum.MSG_LEVEL_UP_TASK_STAR, change);
        }

        // The n-th box, once, when n tasks are done this week.
        [Answers(MsgIdEnum.MSG_CLAIM_TASK_COUNT_REWARD)]
        private void ClaimTaskCountReward(Session s, ClaimTaskCountRewardRequest req)
        {
            var r = s.Role;
            var change = new PlayerChangeDto();
            lock (state)
            {
                if (r.Guild == null || req.index < 1 || req.index > State.GuildTasksAWeek || r.GuildTasksDone < req.index || r.GuildTaskBoxes.Contains(req.index))
                {
                    Console.WriteLine("[game] {0} claims guild task box {1}: refused", r.Name, req.index);
                    return;
                }
                r.GuildTaskBoxes.Add(req.index);
                r.AddItem(State.GuildTaskBox, 1, change);
            }
            Reply(s, MsgIdEnum.MSG_CLAIM_TASK_COUNT_REWARD, new ClaimTaskCountRewardResponse());
            PushChange(s, MsgIdEnum.MSG_CLAIM_TASK_COUNT_REWARD, change);
        }
    
        // A red packet used from the bag goes to the sender's guild: every online member is offered it.
        partial void Used(Session s, int cfgId, int num)
        {
            if (cfgId != State.RedPacketItem) return;
            var g = s.Role.Guild;
            if (g == null) { Console.WriteLine("[game] {0}'s red packet: no guild to send it to", s.Role.Name); return; }
            for (int i = 0; i < num; i++)
            {
                var p = new State.RedPacket { Uuid = Guid.NewGuid().ToString("N"), Guild = g, Sender = s.Role, CfgId = cfgId, Created = State.Now() };
                state.RedPackets[p.Uuid] = p;
                Console.WriteLine("[game] {0} sends a red packet to guild {1}", s.Role.Name, g.Name);
                foreach (var m in Members(g))
                    Reply(m, MsgIdEnum.PUSH_CREATE_GUILD_RED_PACKET, new CreateGuildRedPacketPush { uuid = p.Uuid, sender_name = s.Role.Name, red_packet_id = cfgId, create_time = p.Created });
            }
        }

        // A member of the packet's guild grabs a share once, while shares are left and the packet lives.
        [Answers(MsgIdEnum.MSG_GET_RED_PACKET)]
        private void GetRedPacket(Session s, GetRedPacketRequest req)
        {
            var r = s.Role;
            var change = new PlayerChangeDto();
            int result;
            lock (state)
            {
                State.RedPacket p;
                if (!state.RedPackets.TryGetValue(req.uuid ?? "", out p) || State.Now() - p.Created >= State.RedPacketSeconds) result = 1;
                else if (r.Guild != p.Guild) result = 3;
                else if (p.Grabbed.Contains(r) || p.Grabbed.Count >= p.Shares) result = 2;
                else
                {
                    p.Grabbed.Add(r);
                    r.AddItem(State.Gold, p.Gold / p.Shares, change);
                    result = 0;
                }
            }
            Console.WriteLine("[game] {0} grabs red packet {1}: {2}", r.Name, req.uuid, result);
            Reply(s, MsgIdEnum.MSG_GET_RED_PACKET, new GetRedPacketResponse { uuid = req.uuid, result = result });
            if (result == 0) PushChange(s, MsgIdEnum.MSG_GET_RED_PACKET, change);
        }

        [Answers(MsgIdEnum.MSG_GET_GUILD_ONLINE_NUM)]
        private void GetGuildOnlineNum(Session s, GetGuildOnlineNumRequest req)
        {
            var g = s.Role.Guild;
            Reply(s, MsgIdEnum.MSG_GET_GUILD_ONLINE_NUM, new GetGuildOnlineNumResponse { has_guild = g != null, online_num = g == null ? 0 : Members(g).Count });
        }

        // A guild's campfire burns all day, at the guild's campfire level; a role with no guild has none.
        [Answers(MsgIdEnum.MSG_GET_CAMPFIRE_INFO)]
        private void GetCampfireInfo(Session s, GetCampfireInfoRequest req)
        {
            var g = s.Role.Guild;
            var now = DateTime.Now;
            Reply(s, MsgIdEnum.MSG_GET_CAMPFIRE_INFO, new GetCampfireInfoResponse
            {
                is_daily_open = g != null, level = g == null ? 0 : g.CampfireLevel,
                left_time = g == null ? 0 : (int)(now.Date.AddDays(1) - now).TotalSeconds,
            });
        }
    
        [Answers(MsgIdEnum.MSG_GET_GUILD_FIGHT_RIVAL_INFO)]
        private void GetGuildFightRivalInfo(Session s, GetGuildFightRivalInfoRequest req)
        {
            var res = new GetGuildFightRivalInfoResponse();
            lock (state)
            {
                var pairs = state.FightPairs();
                for (int i = 0; i < pairs.Count; i++)
                    for (int j = 0; j < 2; j++)
                        res.rival.Add(new GuildFightRivalDto { group = i + 1, guild_id = pairs[i][j].Id, guild_name = pairs[i][j].Name, is_host = j == 0 });
            }
            Reply(s, MsgIdEnum.MSG_GET_GUILD_FIGHT_RIVAL_INFO, res);
        }

        [Answers(MsgIdEnum.MSG_GET_GUILD_FIGHT_TOP_GUILD_INFO)]
        private void GetGuildFightTopGuildInfo(Session s, GetGuildFightTopGuildInfoRequest req)
        {
            var res = new GetGuildFightTopGuildInfoResponse { type = req.type };
            lock (state)
                foreach (var g in state.TopGuilds())
                    res.guild_info.Add(new GuildFightTopGuildDto
                    {
                        guild_id = g.Id, guild_name = g.Name, guild_lv = g.Level,
                        win_count = state.FightWins.GetValueOrDefault(g.Id), total_point = state.FightPoints.GetValueOrDefault(g.Id),
                    });
            Reply(s, MsgIdEnum.MSG_GET_GUILD_FIGHT_TOP_GUILD_INFO, res);
        }

        // The guild with the most war points, once any has points.
        [Answers(MsgIdEnum.MSG_GET_GUILD_FIGHT_FIRST_GUILD_ID)]
        private void GetGuildFightFirstGuildId(Session s, GetGuildFightFirstGuildIdRequest req)
        {
            int first = 0;
            lock (state)
            {
                var top = state.TopGuilds().FirstOrDefault();
                if (top != null && state.FightPoints.GetValueOrDefault(top.Id) > 0) first = top.Id;
            }
            Reply(s, MsgIdEnum.MSG_GET_GUILD_FIGHT_FIRST_GUILD_ID, new GetGuildFightFirstGuildIdResponse { guildId = first });
        }

        // Quick buys of guild war tokens for red diamonds, dearer with each of the day (physical power, guardian keys:
        // Totem.cs; the depot's cells: Barrage.cs; other kinds are not sold here).
        [Answers(MsgIdEnum.MSG_QUICKLY_BUY)]
        private void QuicklyBuy(Session s, QuicklyBuyRequest req)
        {
            if (req.buy_type == (int)QuicklyBuyType.QUICKLY_BUY_PHYSICAL_POWER) { BuyPhysicalPower(s); return; }
            if (req.buy_type == (int)QuicklyBuyType.QUICKLY_BUY_NPC_BUG) { BuyDepotCell(s); return; }
            if (req.buy_type == (int)QuicklyBuyType.QUICKLY_BUY_SPECIALKEY) { BuyGuardianKey(s); return; }
            var r = s.Role;
            var change = new PlayerChangeDto();
            lock (state)
            {
                if (req.buy_type != (int)QuicklyBuyType.QUICKLY_BUY_GUILD_TOKEN || r.TokensBought >= State.TokensADay
                    || !r.Pay(State.RedDiamond, State.TokenPrices[r.TokensBought], change))
                {
                    Console.WriteLine("[game] {0} quick buy {1}: refused", r.Name, req.buy_type);
                    return;
                }
                r.TokensBought++;
                r.GuildFightTokens++;
            }
            Console.WriteLine("[game] {0} buys a guild war token: {1} held", r.Name, r.GuildFightTokens);
            Reply(s, MsgIdEnum.MSG_QUICKLY_BUY, new QuicklyBuyResponse { new_value = r.TokensBought });
            PushChange(s, MsgIdEnum.MSG_QUICKLY_BUY, change);
        }

        private static MarryPlayerDto Spouse(State.Role r)
        {
            return new MarryPlayerDto { player_id = r.Id, player_name = r.Name, profession = r.Profession };
        }

        private static MarryOrderDto Order(State.Marriage m)
        {
            var o = new MarryOrderDto { marry_id = m.Id, main_player_info = Spouse(m.Main), other_player_info = Spouse(m.Other), engage_time = m.Engaged, marry_scope = m.Scope };
            o.guest.AddRange(m.Guests.Select(Spouse));
            return o;
        }

        // The role's marriage: its spouse, state 2 (married), scope and guests; nothing for a single role.
        [Answers(MsgIdEnum.MSG_GET_MY_MARRY_INFO)]
        private void GetMyMarryInfo(Session s, GetMyMarryInfoRequest req)
        {
            var res = new GetMyMarryInfoResponse();
            lock (state)
            {
                var m = s.Role.Marriage;
                if (m != null)
                {
                    res.marry_id = m.Id;
                    res.marry_state = 2;
                    res.marry_scope = m.Scope;
                    res.is_main_player = m.Main == s.Role;
                    res.other_info = Spouse(m.Main == s.Role ? m.Other : m.Main);
                    res.invite_list.AddRange(m.Guests.Select(Spouse));
                }
            }
            Reply(s, MsgIdEnum.MSG_GET_MY_MARRY_INFO, res);
        }

        // The weddings the role is a guest of.
        [Answers(MsgIdEnum.MSG_GET_MY_MARRIAGE_INVITE_INFO)]
        private void GetMyMarriageInviteInfo(Session s, GetMyMarriageInviteInfoRequest req)
        {
            var res = new GetMyMarriageInviteInfoResponse();
            lock (state) res.invite_list.AddRange(state.Marriages.Where(m => m.Guests.Contains(s.Role)).Select(Order));
            Reply(s, MsgIdEnum.MSG_GET_MY_MARRIAGE_INVITE_INFO, res);
        }

        // The wedding to come: the role's own, or else the first it is a guest of.
        [Answers(MsgIdEnum.MSG_GET_WEDDING_INFO)]
        private void GetWeddingInfo(Session s, GetWeddingInfoRequest req)
        {
            var res = new GetWeddingInfoResponse();
            lock (state)
            {
                var m = s.Role.Marriage ?? state.Marriages.FirstOrDefault(x => x.Guests.Contains(s.Role));
                if (m != null) res.marry_order = Order(m);
            }
            Reply(s, MsgIdEnum.MSG_GET_WEDDING_INFO, res);
        }

        // The main player invites an online role other than the spouse, once, up to the scope's number of guests;
        // the guest is asked.
        [Answers(MsgIdEnum.MSG_INVITE_GUEST)]
        private void InviteGuest(Session s, InviteGuestRequest req)
        {
            var m = s.Role.Marriage;
            var guest = OnlineRole("game", req.be_invited_id);
            MarryOrderDto order;
            lock (state)
            {
                if (m == null || m.Main != s.Role || guest == null || guest.Role == m.Other || m.Guests.Contains(guest.Role)
                    || m.Guests.Count >= State.GuestsOfScope[m.Scope])
                {
                    Console.WriteLine("[game] {0} invites {1} to the wedding: refused", s.Role.Name, req.be_invited_id);
                    return;
                }
                m.Guests.Add(guest.Role);
                order = Order(m);
            }
            Console.WriteLine("[game] {0} invites {1} to the wedding", s.Role.Name, guest.Role.Name);
            Reply(s, MsgIdEnum.MSG_INVITE_GUEST, new InviteGuestResponse());
            Reply(guest, MsgIdEnum.PUSH_INVITE_GUEST, new InviteGuestPush { marry_info = order });
        }
    }
}
