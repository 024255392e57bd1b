// Stand-in for the game's servers: a role's main task line, its progress and the collecting from NPCs, as the
// server keeps them. The task rows are the game's own config (Assets/StreamingAssets/Config), read as the server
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
            // The role's gold, exp and essence as rewards change them (kept here until the bag group's state holds them).
            public int Gold, Exp, Essence;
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
                    List<int> next = ConfigRows.Pairs(ConfigRows.Str(row.Value, "NextTaskId")).Select(p => p[0]).ToList();
                    Give(s, MsgIdEnum.MSG_COMPLETE_TASK, ConfigRows.Str(row.Value, "RewardId"));
                    r.TaskId = next.Contains(req.next_task_id) ? req.next_task_id : next.FirstOrDefault();
                    r.TaskProgress = 0;
                }
                Reply(s, MsgIdEnum.MSG_COMPLETE_TASK, new CompleteTaskResponse { task_info = TaskInfo(r) });
            }
        }

        static bool TaskDone(State.Role r, JsonElement row)
        {
            var type = (TaskType)ConfigRows.Int(row, "TaskType");
            return OneStepTaskTypes.Contains(type) || r.TaskProgress >= Math.Max(1, ConfigRows.Int(row, "Para2"));
        }

        /// <summary>Adds a reward list ("configId,count;...": 1 exp, 2 essence, 3 gold) to the role and tells the
        /// client the new totals.</summary>
        private void Give(Session s, MsgIdEnum why, string reward)
        {
            State.Role r = s.Role;
            var change = new PlayerChangeDto();
            foreach (int[] p in ConfigRows.Pairs(reward).Where(p => p.Length > 1))
            {
                if (p[0] == 1) change.new_exp = r.Exp += p[1];
                else if (p[0] == 2) change.new_essence = r.Essence += p[1];
                else if (p[0] == 3) change.new_gold = r.Gold += p[1];
            }
            Reply(s, MsgIdEnum.PUSH_PLAYER_CHANGE, new PlayerChangePush { msg_id = (int)why, change = change });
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
                }
                Reply(s, MsgIdEnum.MSG_COLLECT_NPC, new CollectNpcResponse { ok = ok, npc = new CollectionNpcDto { cfg_id = req.cfg_id } });
            }
        }
    }
}
