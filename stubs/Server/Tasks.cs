// Stand-in for the game's servers: a role's main task line, its progress and the collecting from NPCs, its daily
// tasks, achievements and seven-day goals, its sign-in days, the newbie guides it has finished, as the server keeps
// them. The task rows are the game's own config (Assets/StreamingAssets/Config), read as the server
// would read its copy of the tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using ProtoBuf;

namespace StandInServer
{
    public partial class State
    {
        public partial class Role
        {
            /// <summary>The current task of the main line (0: the line is done) and its count so far.</summary>
            public int TaskId = ConfigRows.FirstTask();
            public int TaskProgress;
            // The role's exp and essence as rewards change them (its gold and items are the bag's).
            public int Exp, Essence;
            /// <summary>What the daily tasks, achievements and goals count: main tasks handed in, NPCs collected,
            /// the days the role was seen on line (from the day it was made).</summary>
            public int TasksDone, Collected;
            public readonly DateTime MadeOn = DateTime.Today;
            public readonly HashSet<DateTime> DaysOnline = new HashSet<DateTime>();
            public readonly HashSet<int> DailyClaimed = new HashSet<int>(), GoalsClaimed = new HashSet<int>();
            /// <summary>Per achievement, the stars whose rewards were claimed.</summary>
            public readonly Dictionary<int, int> AchievementStars = new Dictionary<int, int>();
            /// <summary>The days of the sign-in cycle the role has signed in on.</summary>
            public readonly HashSet<int> SignedDays = new HashSet<int>();
            /// <summary>The newbie guides the role has finished.</summary>
            public readonly HashSet<int> GuidesDone = new HashSet<int>();
        }
    }

    /// <summary>The game's config tables, one row per object, by id.</summary>
    public static class ConfigRows
    {
        static readonly Dictionary<string, Dictionary<int, JsonElement>> tables = new Dictionary<string, Dictionary<int, JsonElement>>();

        /// <summary>The Config folder: beside the program or above it (the repository's Assets).</summary>
        static string Folder()
        {
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    string f = Path.Combine(d.FullName, "Assets", "StreamingAssets", "Config");
                    if (Directory.Exists(f)) return f;
                }
            throw new DirectoryNotFoundException("no Assets/StreamingAssets/Config above " + AppContext.BaseDirectory);
        }

        public static Dictionary<int, JsonElement> Table(string name)
        {
            lock (tables)
            {
                Dictionary<int, JsonElement> t;
                if (!tables.TryGetValue(name, out t))
                {
                    t = new Dictionary<int, JsonElement>();
                    foreach (JsonElement row in JsonDocument.Parse(File.ReadAllText(Path.Combine(Folder(), name + ".json"))).RootElement.EnumerateArray())
                        t[row.GetProperty("Id").GetInt32()] = row;
                    tables[name] = t;
                }
                return t;
            }
        }

        public static JsonElement? Row(string table, int id)
        {
            JsonElement row;
            return Table(table).TryGetValue(id, out row) ? row : (JsonElement?)null;
        }

        public static int Int(JsonElement row, string field)
        {
            JsonElement v;
            if (!row.TryGetProperty(field, out v)) return 0;
            int n;
            return v.ValueKind == JsonValueKind.Number ? v.GetInt32() : int.TryParse(v.GetString(), out n) ? n : 0;
        }

        public static string Str(JsonElement row, string field)
        {
            JsonElement v;
            return row.TryGetProperty(field, out v) ? (v.ValueKind == JsonValueKind.String ? v.GetString() : v.ToString()) : "";
        }

        /// <summary>The numbers of a list such as "2;3" or "3,100;1,50" split at the separator.</summary>
        public static List<int[]> Pairs(string text)
        {
            return (text ?? "").Split(';').Where(p => p.Trim().Length > 0)
                .Select(p => p.Split(',').Select(x => { int n; int.TryParse(x, out n); return n; }).ToArray()).ToList();
        }

        public static int FirstTask() { return Table("Task").Keys.DefaultIfEmpty(0).Min(); }
    }

    public partial class Handlers
    {
        /// <summary>The task types done in one step (dialog, option dialog, battle, cutscene, simulated battle);
        /// every other type counts up to its Para2.</summary>
        static readonly TaskType[] OneStepTaskTypes = { TaskType.TASK_DIALOG, TaskType.TASK_OPTION_DIALOG, TaskType.TASK_COMBAT, TaskType.TASK_CUT_SCENES, TaskType.TASK_CLIENT_SIMULATE_COMBAT };

        TaskInfoDto TaskInfo(State.Role r)
        {
            return new TaskInfoDto { cfg_id = r.TaskId, progress = r.TaskProgress };
        }

        [Answers(MsgIdEnum.MSG_GET_TASK_INFO)]
        private void GetTaskInfo(Session s, GetTaskInfoRequest req)
        {
            lock (state) Reply(s, MsgIdEnum.MSG_GET_TASK_INFO, new GetTaskInfoResponse { task = TaskInfo(s.Role) });
        }

        /// <summary>Hands the current task in when it is done: its reward goes to the role and the next task
        /// (the branch asked for, when the row lists it, else its first) becomes current. A task not done yet
        /// stays as it is.</summary>
        [Answers(MsgIdEnum.MSG_COMPLETE_TASK)]
        private void CompleteTask(Session s, CompleteTaskRequest req)
        {
            State.Role r = s.Role;
            lock (state)
            {
                JsonElement? row = r.TaskId > 0 ? ConfigRows.Row("Task", r.TaskId) : null;
                if (row != null && TaskDone(r, row.Value))
                {
                    var before = Stars(r);
                    r.TasksDone++;
                    List<int> next = ConfigRows.Pairs(ConfigRows.Str(row.Value, "NextTaskId")).Select(p => p[0]).ToList();
                    Give(s, MsgIdEnum.MSG_COMPLETE_TASK, ConfigRows.Str(row.Value, "RewardId"));
                    r.TaskId = next.Contains(req.next_task_id) ? req.next_task_id : next.FirstOrDefault();
                    r.TaskProgress = 0;
                    Counted(s, before);
                }
                Reply(s, MsgIdEnum.MSG_COMPLETE_TASK, new CompleteTaskResponse { task_info = TaskInfo(r) });
            }
        }

        static bool TaskDone(State.Role r, JsonElement row)
        {
            var type = (TaskType)ConfigRows.Int(row, "TaskType");
            return OneStepTaskTypes.Contains(type) || r.TaskProgress >= Math.Max(1, ConfigRows.Int(row, "Para2"));
        }

        /// <summary>Adds a reward list ("configId,count;...": 1 exp, 2 essence, else money or items into the bag)
        /// to the role and tells the client the new totals.</summary>
        private void Give(Session s, MsgIdEnum why, string reward)
        {
            State.Role r = s.Role;
            var change = new PlayerChangeDto();
            foreach (int[] p in ConfigRows.Pairs(reward).Where(p => p.Length > 1 && p[0] > 0 && p[1] > 0))
            {
                if (p[0] == 1) r.GainExp(p[1], change);
                else if (p[0] == 2) change.new_essence = r.Essence += p[1];
                else r.AddItem(p[0], p[1], change);
            }
            PushChange(s, why, change);
        }

        [Answers(MsgIdEnum.MSG_GET_COLLECTION_NPC_LIST)]
        private void GetCollectionNpcList(Session s, GetCollectionNpcListRequest req)
        {
            var res = new GetCollectionNpcListResponse();
            lock (state)
                foreach (var row in ConfigRows.Table("CollectionNpc"))
                    if (ConfigRows.Int(row.Value, "MapId") == req.map_id) res.npc.Add(new CollectionNpcDto { cfg_id = row.Key });
            Reply(s, MsgIdEnum.MSG_GET_COLLECTION_NPC_LIST, res);
        }

        /// <summary>Collects a point (each stands at the first of its places): a role whose main task is not
        /// among the point's tasks (when it asks for one) is refused; otherwise a collect task that counts this
        /// point goes up by one.</summary>
        [Answers(MsgIdEnum.MSG_COLLECT_NPC)]
        private void CollectNpc(Session s, CollectNpcRequest req)
        {
            State.Role r = s.Role;
            lock (state)
            {
                JsonElement? cfg = ConfigRows.Row("CollectionNpc", req.cfg_id);
                bool ok = cfg != null && (ConfigRows.Int(cfg.Value, "RequiredTaskType") != 1
                    || ConfigRows.Pairs(ConfigRows.Str(cfg.Value, "TaskId")).Any(p => p[0] == r.TaskId));
                if (ok)
                {
                    JsonElement? task = r.TaskId > 0 ? ConfigRows.Row("Task", r.TaskId) : null;
                    if (task != null && ConfigRows.Int(task.Value, "TaskType") == (int)TaskType.TASK_COLLECT_NPC && ConfigRows.Int(task.Value, "Para1") == req.cfg_id)
                        r.TaskProgress++;
                    var before = Stars(r);
                    r.Collected++;
                    Counted(s, before);
                }
                Reply(s, MsgIdEnum.MSG_COLLECT_NPC, new CollectNpcResponse { ok = ok, npc = new CollectionNpcDto { cfg_id = req.cfg_id } });
            }
        }

        // What each daily task and achievement counts, as the server's own table of them (the rows do not say).
        static readonly Dictionary<int, Func<State.Role, int>> DailyCounts = new Dictionary<int, Func<State.Role, int>>
        {
            { 1, r => r.DaysOnline.Count }, { 2, r => r.TasksDone }, { 3, r => r.Collected },
        };
        static readonly Dictionary<int, Func<State.Role, int>> AchievementCounts = new Dictionary<int, Func<State.Role, int>>
        {
            { 1, r => r.Level }, { 2, r => r.DaysOnline.Count }, { 3, r => r.TasksDone }, { 4, r => r.Gold },
        };

        static int Count(Dictionary<int, Func<State.Role, int>> counts, int id, State.Role r)
        {
            Func<State.Role, int> count;
            return counts.TryGetValue(id, out count) ? count(r) : 0;
        }

        /// <summary>The stars an achievement's progress reaches (thresholds rising, or falling where lower is better).</summary>
        static int Star(JsonElement row, int progress)
        {
            int[] at = { ConfigRows.Int(row, "Star1Progress"), ConfigRows.Int(row, "Star2Progress"), ConfigRows.Int(row, "Star3Progress") };
            bool rising = at[0] < at[1];
            return at.Count(t => rising ? progress >= t : progress > 0 && progress <= t);
        }

        static Dictionary<int, int> Stars(State.Role r)
        {
            return ConfigRows.Table("Achievement").ToDictionary(a => a.Key, a => Star(a.Value, Count(AchievementCounts, a.Key, r)));
        }

        /// <summary>After something the daily tasks and achievements count: the daily progress and every star
        /// newly reached go to the client.</summary>
        private void Counted(Session s, Dictionary<int, int> before)
        {
            State.Role r = s.Role;
            var push = new DailyTaskInfoPush();
            push.Task_info.AddRange(DailyEvents(r));
            Reply(s, MsgIdEnum.PUSH_DAILY_TASK_INFO, push);
            foreach (var now in Stars(r).Where(a => a.Value > before[a.Key]))
                Reply(s, MsgIdEnum.PUSH_REACH_ACHIEVEMENT, new ReachAchievementPush { id = now.Key, star = now.Value, progress = Count(AchievementCounts, now.Key, r) });
        }

        /// <summary>The role is on line today (the daily and achievement lists are asked for at login).</summary>
        static void SeenToday(State.Role r) { r.DaysOnline.Add(DateTime.Today); }

        IEnumerable<MELVERIX.DailyTaskEvent> DailyEvents(State.Role r)
        {
            return ConfigRows.Table("DailyTask").Keys.Select(id => new MELVERIX.DailyTaskEvent { id = id, progress = Count(DailyCounts, id, r), is_claimed = r.DailyClaimed.Contains(id) });
        }

        [Answers(MsgIdEnum.MSG_GET_DAILY_TASK_INFO)]
        private void GetDailyTaskInfo(Session s, GetDailyTaskInfoRequest req)
        {
            var res = new GetDailyTaskInfoResponse();
            lock (state)
            {
                SeenToday(s.Role);
                res.Task_info.AddRange(DailyEvents(s.Role));
            }
            Reply(s, MsgIdEnum.MSG_GET_DAILY_TASK_INFO, res);
        }

        /// <summary>A daily task's two rewards, once, when its count is reached; otherwise no reply.</summary>
        [Answers(MsgIdEnum.MSG_CLAIM_DAILY_TASK_PRIZE)]
        private void ClaimDailyTaskPrize(Session s, ClaimDailyTaskPrizeRequest req)
        {
            State.Role r = s.Role;
            lock (state)
            {
                JsonElement? row = ConfigRows.Row("DailyTask", req.cfg_id);
                if (row == null || r.DailyClaimed.Contains(req.cfg_id) || Count(DailyCounts, req.cfg_id, r) < ConfigRows.Int(row.Value, "RequireProgress"))
                {
                    Console.WriteLine("[{0}] daily task {1} not done or claimed: no reward", s.Kind, req.cfg_id);
                    return;
                }
                r.DailyClaimed.Add(req.cfg_id);
                Give(s, MsgIdEnum.MSG_CLAIM_DAILY_TASK_PRIZE, ConfigRows.Str(row.Value, "Reward1") + "," + ConfigRows.Str(row.Value, "Reward1Num")
                    + ";" + ConfigRows.Str(row.Value, "Reward2") + "," + ConfigRows.Str(row.Value, "Reward2Num"));
                Reply(s, MsgIdEnum.MSG_CLAIM_DAILY_TASK_PRIZE, new ClaimDailyTaskPrizeResponse { cfg_id = req.cfg_id });
            }
        }

        [Answers(MsgIdEnum.MSG_GET_ACHIEVEMENT_INFO)]
        private void GetAchievementInfo(Session s, GetAchievementInfoRequest req)
        {
            State.Role r = s.Role;
            var res = new GetAchievementInfoResponse();
            lock (state)
            {
                SeenToday(r);
                foreach (int id in ConfigRows.Table("Achievement").Keys)
                {
                    int claimed;
                    r.AchievementStars.TryGetValue(id, out claimed);
                    res.achievement.Add(new AchievementDto { id = id, progress = Count(AchievementCounts, id, r), reward_star = claimed });
                }
            }
            Reply(s, MsgIdEnum.MSG_GET_ACHIEVEMENT_INFO, res);
        }

        /// <summary>Claims the rewards of every star reached and not claimed yet; none such is result 1.</summary>
        [Answers(MsgIdEnum.MSG_CLAIM_ACHIEVEMENT_REWARD)]
        private void ClaimAchievementReward(Session s, ClaimAchievementRewardRequest req)
        {
            State.Role r = s.Role;
            lock (state)
            {
                JsonElement? row = ConfigRows.Row("Achievement", req.id);
                int claimed, star = row == null ? 0 : Star(row.Value, Count(AchievementCounts, req.id, r));
                r.AchievementStars.TryGetValue(req.id, out claimed);
                if (star <= claimed)
                {
                    Reply(s, MsgIdEnum.MSG_CLAIM_ACHIEVEMENT_REWARD, new ClaimAchievementRewardResponse { result = 1 });
                    return;
                }
                var reward = new List<string>();
                for (int i = claimed + 1; i <= star; i++)
                    reward.Add(ConfigRows.Str(row.Value, "Star" + i + "Reward") + "," + ConfigRows.Str(row.Value, "Star" + i + "RewardNum"));
                r.AchievementStars[req.id] = star;
                Give(s, MsgIdEnum.MSG_CLAIM_ACHIEVEMENT_REWARD, string.Join(";", reward));
                Reply(s, MsgIdEnum.MSG_CLAIM_ACHIEVEMENT_REWARD, new ClaimAchievementRewardResponse { result = 0 });
            }
        }

        /// <summary>The day of the seven days the role is on (its first day is 1).</summary>
        static int GoalDay(State.Role r) { return (DateTime.Today - r.MadeOn).Days + 1; }

        /// <summary>A goal's count; of the goal kinds only the days on line are kept by this stand-in.</summary>
        static int GoalCount(JsonElement row, State.Role r)
        {
            return ConfigRows.Int(row, "TargetType") == (int)MELVERIX.QSevenGoalData.SevenGoalType.LOGIN ? r.DaysOnline.Count : 0;
        }

        [Answers(MsgIdEnum.MSG_GET_SEVEN_TARGET)]
        private void GetSevenTarget(Session s, GetSevenTargetRequest req)
        {
            State.Role r = s.Role;
            var res = new GetSevenTargetResponse();
            lock (state)
            {
                SeenToday(r);
                res.open_days = GoalDay(r);
                res.close_time = (int)new DateTimeOffset(r.MadeOn.AddDays(7)).ToUnixTimeSeconds();
                foreach (var goal in ConfigRows.Table("SevenTarget"))
                    res.one_target.Add(new OneTargetDto { seven_cfg_id = goal.Key, progress = GoalCount(goal.Value, r),
                        status = (int)(r.GoalsClaimed.Contains(goal.Key) ? MELVERIX.QSevenGoalData.SevenGoalRewardState.HAS_REWARD : MELVERIX.QSevenGoalData.SevenGoalRewardState.NOT_REWARD) });
            }
            Reply(s, MsgIdEnum.MSG_GET_SEVEN_TARGET, res);
        }

        /// <summary>A goal's rewards, once, when its day has come and its count is reached; otherwise no reply.</summary>
        [Answers(MsgIdEnum.MSG_CLAIM_SEVEN_TARGET)]
        private void ClaimSevenTarget(Session s, ClaimSevenTargetRequest req)
        {
            State.Role r = s.Role;
            lock (state)
            {
                JsonElement? row = ConfigRows.Row("SevenTarget", req.cfg_id);
                if (row == null || r.GoalsClaimed.Contains(req.cfg_id) || ConfigRows.Int(row.Value, "StageType") > GoalDay(r)
                    || GoalCount(row.Value, r) < ConfigRows.Int(row.Value, "TargetPara1"))
                {
                    Console.WriteLine("[{0}] goal {1} not reached or claimed: no reward", s.Kind, req.cfg_id);
                    return;
                }
                r.GoalsClaimed.Add(req.cfg_id);
                Give(s, MsgIdEnum.MSG_CLAIM_SEVEN_TARGET, string.Join(";", new[] { 1, 2, 3 }.Select(i =>
                    ConfigRows.Str(row.Value, "RewardId" + i) + "," + ConfigRows.Str(row.Value, "RewardNum" + i))));
                Reply(s, MsgIdEnum.MSG_CLAIM_SEVEN_TARGET, new ClaimSevenTargetResponse());
            }
        }

        /// <summary>The guides the role has not finished (every guide row for a new role).</summary>
        [Answers(MsgIdEnum.MSG_GET_NEWBIE_GUIDE_INFO)]
        private void GetNewbieGuideInfo(Session s, GetNewbieGuideInfoRequest req)
        {
            var res = new GetNewbieGuideInfoResponse();
            lock (state) res.no_complete_cfg_id.AddRange(ConfigRows.Table("NewbieGuide").Keys.Where(id => !s.Role.GuidesDone.Contains(id)));
            Reply(s, MsgIdEnum.MSG_GET_NEWBIE_GUIDE_INFO, res);
        }

        [Answers(MsgIdEnum.MSG_COMPLETE_NEWBIE_GUIDE)]
        private void CompleteNewbieGuide(Session s, CompleteNewbieGuideRequest req)
        {
            lock (state) if (ConfigRows.Row("NewbieGuide", req.guide_id) != null) s.Role.GuidesDone.Add(req.guide_id);
            Reply(s, MsgIdEnum.MSG_COMPLETE_NEWBIE_GUIDE, new CompleteNewbieGuideResponse());
        }

        /// <summary>The day of the sign-in cycle (the SignIn rows, one a day from the role's first day).</summary>
        static int SignInDay(State.Role r)
        {
            int days = Math.Max(1, ConfigRows.Table("SignIn").Count);
            return (DateTime.Today - r.MadeOn).Days % days + 1;
        }

        [Answers(MsgIdEnum.MSG_GET_SIGN_IN_INFO)]
        private void GetSignInInfo(Session s, GetSignInInfoRequest req)
        {
            State.Role r = s.Role;
            var res = new GetSignInInfoResponse();
            lock (state)
            {
                res.activity_day = SignInDay(r);
                for (int day = 1; day <= res.activity_day; day++)
                    res.day_signs.Add(new SignInDto { day = day, status = r.SignedDays.Contains(day) ? SignInStatus.SIGN_IN_STATUS_SIGN : SignInStatus.SIGN_IN_STATUS_NO });
                // No VIP reward is owed to a role without VIP: it counts as taken.
                res.reward = true;
            }
            Reply(s, MsgIdEnum.MSG_GET_SIGN_IN_INFO, res);
        }

        /// <summary>Signs today in once and gives the day's two rewards; the paid sign-in needs a recharge, which
        /// stays unpaid, and is refused, as is a second sign-in (the status stays, nothing is given).</summary>
        [Answers(MsgIdEnum.MSG_SIGN_IN)]
        private void SignIn(Session s, SignInRequest req)
        {
            State.Role r = s.Role;
            lock (state)
            {
                int day = SignInDay(r);
                JsonElement? row = ConfigRows.Row("SignIn", day);
                if (req.is_nomal && row != null && r.SignedDays.Add(day))
                    Give(s, MsgIdEnum.MSG_SIGN_IN, ConfigRows.Str(row.Value, "ItemId1") + "," + ConfigRows.Str(row.Value, "ItemCount1")
                        + ";" + ConfigRows.Str(row.Value, "ItemId2") + "," + ConfigRows.Str(row.Value, "ItemCount2"));
                Reply(s, MsgIdEnum.MSG_SIGN_IN, new SignInResponse { status = r.SignedDays.Contains(day) ? SignInStatus.SIGN_IN_STATUS_SIGN : SignInStatus.SIGN_IN_STATUS_NO });
            }
        }

        /// <summary>The VIP sign-in reward: a role without VIP has none owed, so nothing is given or answered.</summary>
        [Answers(MsgIdEnum.MSG_CLAIM_SIGN_IN_REWARD)]
        private void ClaimSignInReward(Session s, ClaimSignInRewardRequest req)
        {
            Console.WriteLine("[{0}] sign-in day {1}: no VIP reward owed", s.Kind, req.day);
        }
    }
}
