/*
 * Runs a scripted first combat by loading a Lua script into its own LuaState, building combat data
 * from that script's FirstCombat table and entering combat through QMapData. StartCombat creates
 * or reuses the single CombatInstance and calls Init, and DestroyInstance unregisters events and
 * closes the Lua state. Lua queues timed tasks through DoTask, and Update advances TotalTime and
 * runs at most one due task per call through DoLuaTask. DoLuaTask resets the per-task buffers and
 * calls the named Lua function, which fills taskType, the skill emitter, targets and dialogs
 * through the exported setters; the switch then acts on taskType. Pause and continue tasks, the
 * timer and the CONTINUE_COMBAT event toggle the UpdateProgress and UpdateCombat flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using LuaInterface;

namespace MELVERIX
{
    public class QFirstCombat : LuaScriptMgr
    {
        /// <summary>
        /// Number of first-wave slots: positions 0–5 form the host team and 6–11 the guest team.
        /// Later wave data starts at this index in the per-combatant arrays, six entries per wave.
        /// </summary>
        private const int ACTOR_NUM = 12;
        private LuaTable luaFirstCombat;
        private Transform sceneTrans;
        public readonly List<int> playerSkillIdList = new List<int>();
        /// <summary>
        /// Filled by DoTask and drained by Update in list order once TotalTime reaches each task's
        /// start_time.
        /// </summary>
        private readonly List<QFirstCombatTask> TaskList = new List<QFirstCombatTask>();
        /// <summary>
        /// Filled by CreateDialog while a Lua task function runs, and cleared by InitTask before
        /// the next one.
        /// </summary>
        private readonly List<QCombatDialogParam> dialogs = new List<QCombatDialogParam>();
        /// <summary>
        /// Set through SetType during the Lua task call and read by DoLuaTask's switch afterwards.
        /// InitTask does not reset it, so a task function that skips SetType reuses the previous
        /// type.
        /// </summary>
        private int taskType;
        private SkillEmitter skillEmitter;
        private List<SkillTarget> skillTargets;
        private CombatDto combatDto;

        /// <summary>
        /// Holds fileName + "_" + professionId; Init loads "battle/&lt;combatFileName&gt;.lua".
        /// </summary>
        public string combatFileName = null;
        [ExportToLua]
        public bool HasEnterGame = false;
        private string roleName;
        [ExportToLua]
        public static QFirstCombat CombatInstance;

        /// <summary>
        /// The integer values are what Lua passes to SetType, so they must stay in step with the
        /// scripts.
        /// </summary>
        private enum QFirstCombatTaskType
        {
            TYPE_EMIT_SKILL = 1,
            TYPE_DIALOG = 2,
            TYPE_GUIDE = 3,
            TYPE_END_COMBAT = 4,
            TYPE_PAUSE_PROGRESS = 5,
            TYPE_CONTINUE_PROGRESS = 6,
            TYPE_PAUSE_COMBAT = 7,
            TYPE_SELECT_MAIN_TARGET = 8,
            TYPE_SELECT_SKILL = 9,
            TYPE_SHOW_SKILL_ICON = 10,
            TYPE_CHANGE_WAVE = 11,
        }

        /// <summary>
        /// DoTask sets only lua_function and start_time, so duration stays 0 for queued tasks. A
        /// TYPE_PAUSE_COMBAT task from that queue therefore schedules no timed resume.
        /// </summary>
        private struct QFirstCombatTask
        {
            public string lua_function;
            public float start_time;
            public float duration;
        }

        /// <summary>
        /// Sent as the payload of EVENT_DIALOG_ADD once its own delay has passed.
        /// </summary>
        public struct QCombatDialogParam
        {
            public int position_id;
            public string content;
            public float delay;
            public float duration;
        }

        /// <summary>
        /// Counts the TYPE_CHANGE_WAVE tasks already run and picks which six-entry block after
        /// ACTOR_NUM the next wave reads.
        /// </summary>
        private int waveIndex;

        /// <summary>
        /// Private, so StartCombat is the only way to create an instance. UpdateCombat starts true,
        /// while UpdateProgress starts false.
        /// </summary>
        private QFirstCombat()
        {
            this.UpdateCombat = true;
        }

        public bool UpdateProgress { get; set; }

        public bool UpdateCombat { get; set; }

        public float TotalTime { get; set; }

        /// <summary>
        /// Unregisters the handlers first, then releases the table and metatable references that
        /// point into this state before collecting and closing it. Afterwards lua is null and the
        /// instance cannot run Lua again.
        /// </summary>
        private void Destroy()
        {
            this.UnregisterEvent();

            LuaScriptMgr.SafeRelease(ref this.luaFirstCombat);
            LuaScriptMgr.SafeUnRef(ref this.enumMetaRef);
            LuaScriptMgr.SafeUnRef(ref this.typeMetaRef);
            LuaScriptMgr.SafeUnRef(ref this.delegateMetaRef);
            LuaScriptMgr.SafeUnRef(ref this.iterMetaRef);
            LuaScriptMgr.SafeUnRef(ref this.arrayMetaRef);

            // A full collection runs pending __gc metamethods, including the array one registered
            // in Init, while the state is still open.
            LuaDLL.lua_gc(lua.L, LuaGCOptions.LUA_GCCOLLECT, 0);

            // remove all lua file cached info, otherwise the lua file will not be reloaded
            foreach (KeyValuePair<string, LuaBase> info in dict)
            {
                info.Value.Dispose();
            }

            dict.Clear();
            fileList.Clear();

            this.lua.Close();
            this.lua.Dispose();
            this.lua = null;
        }

        /// <summary>
        /// Creates the singleton only if none exists. The fields must be set before Init, because
        /// Init loads the file named by combatFileName and InitCombatData reads roleName. For
        /// example, "first" with professionId 3 loads "battle/first_3.lua".
        /// </summary>
        [ExportToLua]
        public static void StartCombat(string fileName, int professionId, bool hasEnterGame, string roleName)
        {
            if (CombatInstance == null)
            {
                CombatInstance = new QFirstCombat();
            }

            CombatInstance.combatFileName = fileName + "_" + professionId;
            CombatInstance.HasEnterGame = hasEnterGame;
            CombatInstance.roleName = roleName;
            CombatInstance.Init();

            QDebug.Log("Start First Combat: " + CombatInstance.combatFileName);
        }

        /// <summary>
        /// Does nothing when no instance exists. Otherwise it clears CombatInstance so the next
        /// StartCombat builds a new instance.
        /// </summary>
        [ExportToLua]
        public static void DestroyInstance()
        {
            if (CombatInstance != null)
            {
                CombatInstance.Destroy();
                CombatInstance = null;
            }
        }

        /// <summary>
        /// The order matters: events, loader, a new state with the ToLua helpers stored in its
        /// registry, the array metatable, the wrapper registration and the type metatable
        /// references all come before the script loads. The script must define FirstCombat, because
        /// InitCombatData and the CombatCfgId read depend on it.
        /// </summary>
        private void Init()
        {
            this.RegisterEvent();

            LuaStatic.Load = this.Loader;

            lua = new LuaState();

            // Each group pushes a key, runs a chunk that leaves its result on the stack, and
            // rawset then pops both to store the result under that key in the registry.
            LuaDLL.lua_pushstring(lua.L, "ToLua_Index");
            LuaDLL.luaL_dostring(lua.L, luaIndex);
            LuaDLL.lua_rawset(lua.L, LuaIndexes.LUA_REGISTRYINDEX);

            LuaDLL.lua_pushstring(lua.L, "ToLua_NewIndex");
            LuaDLL.luaL_dostring(lua.L, luaNewIndex);
            LuaDLL.lua_rawset(lua.L, LuaIndexes.LUA_REGISTRYINDEX);

            LuaDLL.lua_pushstring(lua.L, "ToLua_TableCall");
            LuaDLL.luaL_dostring(lua.L, luaTableCall);
            LuaDLL.lua_rawset(lua.L, LuaIndexes.LUA_REGISTRYINDEX);

            LuaDLL.lua_pushstring(lua.L, "ToLua_EnumIndex");
            LuaDLL.luaL_dostring(lua.L, luaEnumIndex);
            LuaDLL.lua_rawset(lua.L, LuaIndexes.LUA_REGISTRYINDEX);

            // luaL_newmetatable leaves the new table on top of the stack, so each key/value pair
            // is stored at -3. luaL_ref then pops the table and keeps a registry reference to it.
            LuaDLL.luaL_newmetatable(lua.L, "luaNet_array");
            LuaDLL.lua_pushstring(lua.L, "__index");
            LuaDLL.lua_pushstdcallcfunction(lua.L, IndexArray);
            LuaDLL.lua_rawset(lua.L, -3);
            LuaDLL.lua_pushstring(lua.L, "__gc");
            LuaDLL.lua_pushstdcallcfunction(lua.L, __gc);
            LuaDLL.lua_rawset(lua.L, -3);
            LuaDLL.lua_pushstring(lua.L, "__newindex");
            LuaDLL.lua_pushstdcallcfunction(lua.L, NewIndexArray);
            LuaDLL.lua_rawset(lua.L, -3);
            arrayMetaRef = LuaDLL.luaL_ref(lua.L, LuaIndexes.LUA_REGISTRYINDEX);

            // Clears anything left on the stack before the wrappers register.
            LuaDLL.lua_settop(lua.L, 0);

            MELVERIX_QFirstCombatWrap.Register(lua.L);

            enumMetaRef = GetTypeMetaRef(typeof(System.Enum));
            typeMetaRef = GetTypeMetaRef(typeof(System.Type));
            delegateMetaRef = GetTypeMetaRef(typeof(System.Delegate));
            iterMetaRef = GetTypeMetaRef(typeof(IEnumerator));

            // The global _LuaScriptMgr receives this manager's mgrPos value from before the
            // increment.
            mgrList.Add(this);

            LuaDLL.lua_pushnumber(lua.L, mgrPos);
            LuaDLL.lua_setglobal(lua.L, "_LuaScriptMgr");
            ++mgrPos;

            lua.DoFile("battle/"+ combatFileName + ".lua");

            this.luaFirstCombat = this.GetLuaTable("FirstCombat");

            this.InitCombatData();

            // Lua numbers arrive boxed as double, so they are unboxed to double before the cast to
            // int. A missing CombatCfgId is null and makes the unbox throw.
            int monsterGroupId = (int)(double)this.luaFirstCombat["CombatCfgId"];
            QMapData.Instance.EnterCombat(CombatType.COMBAT_TASK, this.combatDto, 1, monsterGroupId, true, 4, new Vector3());
        }

        private void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FIRST_COMBAT_START, (QEventCenter.Event_Handler)this.FirstCombatStart_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_ROUND_END_END, (QEventCenter.Event_Handler)this.FirstCombatRoundEnd_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_DIALOG_REMOVE, (QEventCenter.Event_Handler) FirstCombatRemoveDialog_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_ENTER_CUTSCENE, (QEventCenter.Event_Handler)this.EnterCutscene_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_EXIT_CUTSCENE, (QEventCenter.Event_Handler)this.ExitCutscene_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.CONTINUE_COMBAT, (QEventCenter.Event_Handler) ContinueCombat_Handler);
        }

        private void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FIRST_COMBAT_START, (QEventCenter.Event_Handler)this.FirstCombatStart_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_DIALOG_REMOVE, (QEventCenter.Event_Handler) this.FirstCombatRemoveDialog_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_ROUND_END_END, (QEventCenter.Event_Handler)this.FirstCombatRoundEnd_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_ENTER_CUTSCENE, (QEventCenter.Event_Handler)this.EnterCutscene_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_EXIT_CUTSCENE, (QEventCenter.Event_Handler)this.ExitCutscene_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.CONTINUE_COMBAT, (QEventCenter.Event_Handler) this.ContinueCombat_Handler);
        }

        /// <summary>
        /// Clean uses sceneTrans, so it needs this call first.
        /// </summary>
        public void SetFightController(QFightController fight)
        {
            this.sceneTrans = fight.transform;
        }

        /// <summary>
        /// Parallel arrays indexed by slot: 0–11 hold the first wave and 12 onward hold wave blocks
        /// of six.
        /// </summary>
        private double[] combaterIdList;
        private double[] combaterTypeList;
        private double[] combaterClothesList;
        private double[] combaterWeaponList;
        private double[] combaterHpList;
        private double[] combaterSpeedList;
        private double[] combaterInitProgressList;
        private double[] PlayerSkillList;
        private double[] PlayerEnergyList;

        /// <summary>
        /// Builds combatDto from the Lua arrays. For example, CombatersId[7] = 0 leaves guest slot
        /// 7 empty, while a nonzero id at slot 2 becomes a host combater with player_id and
        /// position_id 2.
        /// </summary>
        private void InitCombatData()
        {
            List<CombaterDto> host_list = new List<CombaterDto>();
            List<CombaterDto> guest_list = new List<CombaterDto>();

            // These tables are required: a missing key casts to null and ToArray then throws. Only
            // clothes and weapon fall back, through SetParam.
            this.combaterIdList = ((LuaTable)this.luaFirstCombat["CombatersId"]).ToArray<double>();
            this.combaterTypeList = ((LuaTable)this.luaFirstCombat["CombatersType"]).ToArray<double>();
            this.combaterHpList = ((LuaTable)this.luaFirstCombat["CombatersHp"]).ToArray<double>();
            this.combaterSpeedList = ((LuaTable)this.luaFirstCombat["CombatersSpeed"]).ToArray<double>();
            this.combaterInitProgressList = ((LuaTable)this.luaFirstCombat["CombatersInitProgress"]).ToArray<double>();
            // Selects the slot that gets roleName as its name, and becomes my_position.
            int playerPosition = (int)(double)(this.luaFirstCombat["PlayerPosition"]);
            this.PlayerSkillList = (this.luaFirstCombat["PlayerSkill"] as LuaTable).ToArray<double>();
            // Index 0 gives every combatant's starting energy and index 1 its max energy, so the
            // table needs at least two entries.
            this.PlayerEnergyList = (this.luaFirstCombat["PlayerEnergy"] as LuaTable).ToArray<double>();

            //衣服道具id  武器道具id
            SetParam(ref this.combaterClothesList, "CombatersClothes", combaterIdList.Length);
            SetParam(ref this.combaterWeaponList, "CombatersWeapon", combaterIdList.Length);

            // Reads exactly ACTOR_NUM entries, so every per-slot array must have at least 12
            // elements. A profession id of 0 marks an empty slot.
            for (int i = 0; i < ACTOR_NUM; i++)
            {
                int profession_id = (int)this.combaterIdList[i];
                if (profession_id == 0)
                    continue;

                int type = (int)this.combaterTypeList[i];
                // The slot index serves as both player_id and position_id.
                int player_id = i;
                int hp = (int)this.combaterHpList[i];
                int speed = (int)this.combaterSpeedList[i];
                int init_progress = (int)this.combaterInitProgressList[i];

                int clothes = (int)this.combaterClothesList[i];
                int weapon = (int)this.combaterWeaponList[i];

                var param = new ProtoBuf.CombaterDto
                {
                    type = type,
                    profession_id = profession_id,
                    player_id = player_id,
                    config_id = profession_id,
                    position_id = player_id,
                    hp = hp,
                    speed = speed,
                    energy = (int)this.PlayerEnergyList[0],
                    max_hp = hp,
                    max_energy = (int)this.PlayerEnergyList[1],
                    name = player_id == playerPosition ?  this.roleName : string.Empty,
                    initial_progress = init_progress,
                    clothes_cfg_id = clothes,
                    weapon_cfg_id = weapon,
                };

                // Slots 0–5 go to the host team and 6–11 to the guest team.
                if (player_id < 6)
                    host_list.Add(param);
                else
                    guest_list.Add(param);
            }

            var host_team = new ProtoBuf.CombatTeamDto();
            host_team.combater.AddRange(host_list);
            var guest_team = new ProtoBuf.CombatTeamDto();
            guest_team.combater.AddRange(guest_list);
            this.combatDto = new ProtoBuf.CombatDto
            {
                host_team = host_team,
                guest_team = guest_team,
                my_position = playerPosition,
                init_guest_anger = 100,
                init_host_anger = 100,
                host_beast_id = 0,
                guest_beast_id = 0,
            };

            // Keeps the script's order and drops zero ids, so {101, 0, 205} yields [101, 205].
            for (int i = 0; i < this.PlayerSkillList.Length; i++)
            {
                int skill_id = (int)this.PlayerSkillList[i];
                if (skill_id != 0)
                    this.playerSkillIdList.Add(skill_id);
            }
        }

        /// <summary>
        /// A missing key yields a zero-filled array of the given size, so absent clothes or weapon
        /// ids become 0. A table that is present must still cover the 12 slots that InitCombatData
        /// reads.
        /// </summary>
        private void SetParam(ref double[] data, string key, int size)
        {
            LuaTable table = (LuaTable)this.luaFirstCombat[key];
            if (table != null)
            {
                data = table.ToArray<double>();
            }
            else
            {
                data = new double[size];
            }
        }

        /// <summary>
        /// Replaces skillTargets with a new list instead of clearing it, so a list already sent
        /// with EVENT_ROUND_START_END stays intact. skillEmitter stays null unless the task calls
        /// CreateSkillEmitter.
        /// </summary>
        private void InitTask()
        {
            this.skillEmitter = null;
            this.skillTargets = new List<SkillTarget>();
            this.dialogs.Clear();
        }

        /// <summary>
        /// The Lua function runs synchronously and fills taskType, the emitter, targets and dialogs
        /// through the exported setters before the switch reads them.
        /// </summary>
        private void DoLuaTask(string lua_function, float duration)
        {
            this.InitTask();
            this.CallLuaFunction(lua_function, true);

            switch ((QFirstCombatTaskType)this.taskType)
            {
                case QFirstCombatTaskType.TYPE_PAUSE_PROGRESS:
                    {
                        this.UpdateProgress = false;
                        break;
                    }

                case QFirstCombatTaskType.TYPE_CONTINUE_PROGRESS:
                    {
                        this.UpdateProgress = true;
                        break;
                    }

                case QFirstCombatTaskType.TYPE_PAUSE_COMBAT:
                    {
                        this.PauseCombat();
                        // Schedules ContinueCombat after duration seconds. A duration at or below
                        // 0.01 leaves the combat paused until a CONTINUE_COMBAT event arrives.
                        if (duration > 0.01f)
                            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.ON_UI_TIMER, ContinueCombat, null, duration, 1);
                        break;
                    }

                case QFirstCombatTaskType.TYPE_EMIT_SKILL:
                    {
                        // Passes the lists themselves rather than copies. That is only safe
                        // because InitTask assigns a new skillTargets list before the next task.
                        var param = new QStartRoundData
                        {
                            skillEmitter = this.skillEmitter,
                            skillTargets = this.skillTargets,
                            buffTargets = new List<BuffTarget>(),
                            deathSummonCombaters = new List<DeathSummonCombaterDto>(),
                        };

                        QEventCenter.Instance.SendEvent(QEventType.EVENT_ROUND_START_END, param);

                        break;
                    }

                case QFirstCombatTaskType.TYPE_DIALOG:
                    {
                        // Each dialog is queued with its own delay. Because the items are struct
                        // copies, clearing dialogs later does not affect the queued events.
                        for (int i = 0; i < this.dialogs.Count; i++)
                        {
                            QCombatDialogParam data = this.dialogs[i];
                            QEventCenter.Instance.SendTimerEvent(QEventType.EVENT_DIALOG_ADD, data, data.delay, false);
                        }
                        break;
                    }

                case QFirstCombatTaskType.TYPE_END_COMBAT:
                    {
                        // EndCombat is skipped when a closing dialog or a cutscene is inserted.
                        // The cutscene check runs only when no dialog was inserted, and only if a
                        // fight scene controller exists.
                        if (QFightData.Instance.InsertCombatDialog(2, 0, null) ||
                            (null != QFightData.Instance.fightController.fightSceneController && QFightData.Instance.fightController.fightSceneController.InsertCutSceneWhenCombatEnd()))
                            break;
                        this.EndCombat();
                        break;
                    }

                case QFirstCombatTaskType.TYPE_GUIDE:
                    {
                        this.PauseCombat();
                        break;
                    }

                // These two types take no C# action beyond the Lua call itself.
                case QFirstCombatTaskType.TYPE_SELECT_SKILL:
                    {
                        break;
                    }

                case QFirstCombatTaskType.TYPE_SELECT_MAIN_TARGET:
                    {
                        break;
                    }

                case QFirstCombatTaskType.TYPE_SHOW_SKILL_ICON:
                    {
                        QEventCenter.Instance.SendEvent(QEventType.ON_OPEN_SKILL_EDIT_UI);
                        break;
                    }

                case QFirstCombatTaskType.TYPE_CHANGE_WAVE:
                {
                    List<ProtoBuf.CombaterDto> host_list = new List<CombaterDto>();
                    // Wave n reads slots 12 + 6n to 17 + 6n, so wave 0 uses 12–17 and wave 1 uses
                    // 18–23. The arrays must be long enough for every wave the script triggers.
                    int beginIndex = ACTOR_NUM + this.waveIndex * 6;
                    // j counts empty slots too, so positions keep their offset within the block.
                    // With ids {5, 0, 7} the combaters get player_id 6 and 8.
                    for (int i = beginIndex, j = 0; i < beginIndex + 6; i++)
                    {
                        int profession_id = (int)this.combaterIdList[i];
                        if (profession_id == 0)
                        {
                            j++;
                            continue;
                        }

                        int type = (int)this.combaterTypeList[i];
                        int player_id = 6 + j++;
                        int hp = (int)this.combaterHpList[i];
                        int speed = (int)this.combaterSpeedList[i];
                        int init_progress = (int)this.combaterInitProgressList[i];

                        ProtoBuf.CombaterDto param = new ProtoBuf.CombaterDto
                        {
                            type = type,
                            profession_id = profession_id,
                            player_id = player_id,
                            config_id = profession_id,
                            position_id = player_id,
                            hp = hp,
                            speed = speed,
                            energy = (int)this.PlayerEnergyList[0],
                            max_hp = hp,
                            max_energy = (int)this.PlayerEnergyList[1],
                            name = string.Empty,
                            initial_progress = init_progress,
                        };

                        host_list.Add(param);
                    }

                    var host_team = new ProtoBuf.CombatTeamDto();
                    host_team.combater.AddRange(host_list);

                    QEventCenter.Instance.SendEvent(QEventType.USER_CHANGE_COMBAT_WAVE_DATA, host_team);
                    // Advanced after the event is sent, so the next wave task reads the following
                    // block.
                    this.waveIndex++;
                    break;
                }
            }
        }

        /// <summary>
        /// HasEnterGame chooses between leaving the fight and requesting entry with the selected
        /// role. The instance is then destroyed, so CombatInstance is null after this returns.
        /// </summary>
        public void EndCombat()
        {
            if (this.HasEnterGame)
            {
                QFightData.Instance.ExitCombat();
            }
            else
            {
                QLoginData.Instance.RequestEnterGame(QLoginData.Instance.SelectedRoleId);
            }

            DestroyInstance();
        }

        /// <summary>
        /// Stops both the progress and the combat updates.
        /// </summary>
        private void PauseCombat()
        {
            this.UpdateProgress = false;
            this.UpdateCombat = false;
        }

        /// <summary>
        /// The object parameter lets this method serve as the timer callback.
        /// </summary>
        private void ContinueCombat(object param)
        {
            this.UpdateProgress = true;
            this.UpdateCombat = true;
        }

        /// <summary>
        /// TotalTime accumulates across calls, and task start times are absolute values on it. Only
        /// the first due task in list order runs, and the loop stops after Remove changes the list.
        /// Several tasks due at the same time therefore run on successive calls.
        /// </summary>
        public void Update(float delta_time)
        {
            this.TotalTime += delta_time;

            for (int i = 0; i < this.TaskList.Count; i++)
            {
                QFirstCombatTask task = this.TaskList[i];
                if (this.TotalTime >= task.start_time)
                {
                    this.DoLuaTask(task.lua_function, task.duration);
                    // Structs compare by value, so Remove deletes the first equal entry, which is
                    // the one found at index i.
                    this.TaskList.Remove(task);
                    break;
                }
            }
        }

        /// <summary>
        /// Turns combat updating back on and runs the Lua FirstCombat.Scheduler function in this
        /// state.
        /// </summary>
        private void FirstCombatStart_Handler(object param)
        {
            this.UpdateCombat = true;
            this.CallLuaFunction("FirstCombat.Scheduler", true);
        }

        private void FirstCombatRoundEnd_Handler(object param)
        {

        }

        private void FirstCombatRemoveDialog_Handler(object param)
        {

        }

        private void EnterCutscene_Handler(object param)
        {
        }

        private void ExitCutscene_Handler(object param)
        {
        }

        /// <summary>
        /// Resumes both flags, the same as the timed resume scheduled by TYPE_PAUSE_COMBAT.
        /// </summary>
        private void ContinueCombat_Handler(object param)
        {
            this.ContinueCombat(null);
        }

        [ExportToLua]
        public void DoTask(string _lua_function, float _start_time)
        {
            QFirstCombatTask cfg = new QFirstCombatTask
            {
                lua_function = _lua_function,
                start_time = _start_time,
            };
            this.TaskList.Add(cfg);
        }

        [ExportToLua]
        public void Clean(string str1, string str2, string str3)
        {
            var t1 = this.sceneTrans.Find(str1);
            if (null != t1)
                UnityEngine.Object.Destroy(t1.gameObject);

            var t2 = this.sceneTrans.Find(str2);
            if (null != t2)
                UnityEngine.Object.Destroy(t2.gameObject);

            var t3 = this.sceneTrans.Find(str3);
            if (null != t3)
                UnityEngine.Object.Destroy(t3.gameObject);

            QGameManager.Instance.CleanMemory();
        }

        [ExportToLua]
        public void SetType(int _type)
        {
            this.taskType = _type;
        }

        [ExportToLua]
        public void CreateSkillEmitter(int _skill_id, int _position_id, bool _is_beast, int _player_anger, int _energy_cost, int skillType = 12)
        {
            this.skillEmitter = new SkillEmitter
            {
                is_beast = _is_beast,
                host_anger = _player_anger,
                position_id = _position_id,
                skill_id = _skill_id,
                energy_cost = _energy_cost,
                skill_type = (SkillEmitPriorityType) skillType,
            };
        }

        [ExportToLua]
        public void CreateSkillTarget(int positionId, bool dodgeOk, bool critOk, bool parryOk, int _damage)
        {
            SkillTarget param = new SkillTarget
            {
                position_id = positionId,
                dodge_ok = dodgeOk,
                crit_ok = critOk,
                parry_ok = parryOk,
                damage = _damage,
            };

            this.skillTargets.Add(param);
        }

        /// <summary>
        /// Dialogs collect during a task call and are sent only if the task type is TYPE_DIALOG.
        /// </summary>
        [ExportToLua]
        public void CreateDialog(int _position_id, string _content, float _delay, float _duration)
        {
            QCombatDialogParam cfg = new QCombatDialogParam
            {
                position_id = _position_id,
                content = _content,
                delay = _delay,
                duration = _duration,
            };
            this.dialogs.Add(cfg);
        }

        [ExportToLua]
        public void SelectSkill(int skill_id)
        {
            QEventCenter.Instance.SendEvent(QEventType.USER_SELECT_SKILL, skill_id);
        }

        [ExportToLua]
        public void SelectMainTarget(int position_id)
        {
            QEventCenter.Instance.SendEvent(QEventType.USER_SELECT_TARGET, position_id);
        }

        /// <summary>
        /// Opens the newbie guide UI and shows the first-combat content for guide_id on it.
        /// </summary>
        [ExportToLua]
        public void ExecuteGuide(int guide_id)
        {
            QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_NewbieGuide");
            QNewbieGuideUIController ui_script = ui.objRoot.GetComponent<QNewbieGuideUIController>();
            ui_script.ShowFirstCombatContent(guide_id);
        }

        [ExportToLua]
        public void PlayCutscene(string cutscene_name)
        {
            CutsceneManager.Instance.PlayCutscene(0, cutscene_name, false);
        }
    }
}
