/*
 * Runs cutscene scripts in a Lua state and gives those scripts methods that fill a
 * CutsceneTimeLine. Init builds the state, installs the array metatable and the exported wrapper,
 * and registers the manager globally. RunScript then loads a script from the "cutscene" folder,
 * stores this object in the script's table as csObj, and calls its Init, Body and The_End
 * functions in that order. After that it loads a matching "_sub" script and calls its Subtitle
 * function. curStep and curStepMask record the running phase, which lets the init-only methods
 * refuse calls made at any other time. Destroy tears the state down, and CutsceneTempMessage pairs
 * an integer type with an untyped payload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

using LuaInterface;

namespace MELVERIX
{
    /// <summary>
    /// Extends LuaScriptMgr, so it reuses that class's Lua state, its dict and fileList caches, its
    /// metatable references and its helpers. The attribute exposes the class and its marked members
    /// to Lua through the generated MELVERIX_CutsceneScriptWrap.
    /// </summary>
    [ExportToLua]
    public class CutsceneScript : LuaInterface.LuaScriptMgr
    {
        /// <summary>
        /// RunScript prefixes every script name with this folder. For example, "intro.lua" is
        /// loaded from "cutscene/intro.lua".
        /// </summary>
        const string baseScriptPath = "cutscene";

        /// <summary>
        /// These are the Lua function names looked up on the script's global table. Init, Body and
        /// The_End come from the main script, and Subtitle comes from the separate "_sub" script.
        /// </summary>
        const string CUTSCENESCRIPT_INIT = "Init";
        const string CUTSCENESCRIPT_RUN = "Body";
        const string CUTSCENESCRIPT_END = "The_End";
        const string CUTSCENESCRIPT_SUB = "Subtitle";

        /// <summary>
        /// Each phase has its own bit, so masks can be ORed together. For example, 2|4 = 6 means
        /// "Body or The_End".
        /// </summary>
        public const int CUTSCENESCRIPT_INIT_MASK = 1;
        public const int CUTSCENESCRIPT_RUN_MASK = 2;
        public const int CUTSCENESCRIPT_END_MASK = 4;
        public const int CUTSCENESCRIPT_SUB_MASK = 8;

        /// <summary>
        /// RunScript sets this, and it stays set after RunScript returns. All exported methods
        /// write into whatever timeline it holds.
        /// </summary>
        CutsceneTimeLine m_timeLine;
        /// <summary>
        /// RunScript sets this to "#0" before the file loads and to a phase name before each Lua
        /// call. The catch block uses "#0" to tell a load failure from a failure inside a phase.
        /// </summary>
        public string curStep = string.Empty;
        /// <summary>
        /// Holds the single bit matching curStep, or 0 while loading.
        /// </summary>
        public int curStepMask;
        public CutsceneScript()
        {
        }
        /// <summary>
        /// Must run before RunScript because it creates the lua field that RunScript uses. Every
        /// registration below works on the raw stack of lua.L.
        /// </summary>
        public void Init()
        {
            // Points LuaStatic.Load at this manager's Loader before the state is created.
            LuaStatic.Load = Loader;
            lua = new LuaState();

            // Each of these four blocks follows the same pattern. It pushes a key, runs a Lua
            // chunk whose returned value lands on the stack above the key, and then rawset pops
            // both and stores key → value in the registry.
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

            // luaL_newmetatable leaves the new table on the stack. In each rawset below, the key
            // sits at -2, the function at -1 and the table at -3, so all three metamethods go into
            // that table.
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

            // luaL_ref pops the metatable and keeps it alive through a registry reference.
            // settop(0) then clears anything left on the stack.
            arrayMetaRef = LuaDLL.luaL_ref(lua.L, LuaIndexes.LUA_REGISTRYINDEX);
            LuaDLL.lua_settop(lua.L, 0);

            // Registers the exported members first. The four type metatable references are fetched
            // only after that.
            MELVERIX_CutsceneScriptWrap.Register(lua.L);
            enumMetaRef = GetTypeMetaRef(typeof(System.Enum));
            typeMetaRef = GetTypeMetaRef(typeof(System.Type));
            delegateMetaRef = GetTypeMetaRef(typeof(Delegate));
            iterMetaRef = GetTypeMetaRef(typeof(IEnumerator));

            // The global _LuaScriptMgr gets the value mgrPos has at this call. The increment
            // afterwards gives the next manager the next number.
            mgrList.Add(this);
            LuaDLL.lua_pushnumber(lua.L, mgrPos);
            LuaDLL.lua_setglobal(lua.L, "_LuaScriptMgr");
            ++mgrPos;
        }

        /// <summary>
        /// Releases the five metatable references before the full garbage collection, so the
        /// collection can free them. Cached LuaBase objects are disposed while the state is still
        /// open, and the state is closed last. Afterwards lua is null, so Init must run again
        /// before another RunScript.
        /// </summary>
        public void Destroy()
        {
            SafeUnRef(ref enumMetaRef);
            SafeUnRef(ref typeMetaRef);
            SafeUnRef(ref delegateMetaRef);
            SafeUnRef(ref iterMetaRef);
            SafeUnRef(ref arrayMetaRef);
            LuaDLL.lua_gc(lua.L, LuaGCOptions.LUA_GCCOLLECT, 0);

            foreach (KeyValuePair<string, LuaBase> v in dict)
            {
                v.Value.Dispose();
            }

            dict.Clear();
            fileList.Clear();
            lua.Close();
            lua.Dispose();
            lua = null;
        }

        /// <summary>
        /// Returns true only when all four phases finish without an exception. A null timeline
        /// returns false at once, before any Lua work. Any exception is caught, reported through
        /// CutsceneManager.ShowError, and turned into false.
        /// </summary>
        public bool RunScript(CutsceneTimeLine tl, string scriptName)
        {
            if (tl == null)
            {
                UnityEngine.Debug.LogError("There's no script TimeLine!");
                return false;
            }
            m_timeLine = tl;
            try
            {
                curStep = "#0";
                curStepMask = 0;
                // Splits the path into a table name and an extension. For example, "a/b/intro.lua"
                // gives startIndex 4, end 9, objName "intro" and ext ".lua". Plain "intro" gives
                // end = 5, objName "intro" and ext "".
                int startIndex = scriptName.LastIndexOf('/');
                startIndex = startIndex < 0 ? 0 : startIndex + 1;
                int end = scriptName.LastIndexOf('.');
                if (end <= 0)
                {
                    end = scriptName.Length;
                }
                var objName = scriptName.Substring(startIndex, end - startIndex);
                string ext = scriptName.Substring(end, scriptName.Length - end);
                // Loads the full path including folders. The file must define a global table named
                // objName, or GetTable's result cannot be indexed.
                lua.DoFile(baseScriptPath + "/" + scriptName);

                var tbl = lua.GetTable(objName);
                // Gives the script a handle to this instance so it can call the exported methods
                // below.
                tbl["csObj"] = this;
                // curStep is set before each call. This lets the init-only methods accept calls
                // during Init, and if a phase throws, the catch block can name it.
                curStep = CUTSCENESCRIPT_INIT;
                curStepMask = CUTSCENESCRIPT_INIT_MASK;
                CallLuaFunction(objName + "." + CUTSCENESCRIPT_INIT, false);
                curStep = CUTSCENESCRIPT_RUN;
                curStepMask = CUTSCENESCRIPT_RUN_MASK;
                CallLuaFunction(objName + "." + CUTSCENESCRIPT_RUN, false);
                curStep = CUTSCENESCRIPT_END;
                curStepMask = CUTSCENESCRIPT_END_MASK;
                CallLuaFunction(objName + "." + CUTSCENESCRIPT_END, false);
                // The main table is released once The_End has run. Only its own functions are
                // called.
                SafeRelease(ref tbl);
                curStep = CUTSCENESCRIPT_SUB;
                curStepMask = CUTSCENESCRIPT_SUB_MASK;
                // The subtitle file is built from objName and ext only, so the folder part is
                // dropped. For example, "a/b/intro.lua" leads to "cutscene/intro_sub.lua".
                var sub = objName + "_sub";
                lua.DoFile(baseScriptPath + "/" + sub + ext);
                var tbl1 = lua.GetTable(sub);
                tbl1["csObj"] = this;
                CallLuaFunction(sub + "." + CUTSCENESCRIPT_SUB, false);
                SafeRelease(ref tbl1);

                return true;
            }
            catch (Exception e)
            {
                // "#0" means the failure happened while loading the file, reading its table or
                // setting csObj. Later failures add the phase name and the timeline's last
                // recorded command.
                if (curStep == "#0")
                {
                    CutsceneManager.ShowError("Cutscene [" + scriptName + "] couldn't be loaded.\nException : " + e);
                }
                else
                {
                    CutsceneManager.ShowError("Cutscene [" + scriptName + "]" + curStep + ".\nLast command : " + tl.debug_lastCommand + ";\nException : " + e);
                }
            }

            return false;
        }

#region 以下是主剧情lua文件可访问的函数


        /// <summary>
        /// Compares the phase by string equality with curStep.
        /// </summary>
        [ExportToLua]
        bool IsAtStep(string step)
        {
            return curStep == step;
        }
        /// <summary>
        /// Only records the name as the last debug command. No timeline field is set.
        /// </summary>
        [ExportToLua]
        //在初始化阶段的函数
        public void Name(string n)
        {
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
                m_timeLine.debug_lastCommand = "Name " + n;
        }
        /// <summary>
        /// Sets the total length of the timeline. Like the other init setters, it does nothing
        /// outside Init or without a timeline.
        /// </summary>
        [ExportToLua]
        public void LengthOfTime(float time)
        {
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
            {
                m_timeLine.debug_lastCommand = "LengthOfTime " + time;
                m_timeLine.lengthOfTime = time;
            }
        }
        /// <summary>
        /// Decides whether the timeline may be skipped. The command is recorded for error reports
        /// before the value is set.
        /// </summary>
        [ExportToLua]
        public void CanSkip(bool flag)
        {
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
            {
                m_timeLine.debug_lastCommand = "CanSkip " + flag;
                m_timeLine.canSkip = flag;
            }
        }

        /// <summary>
        /// Init-only, passed straight to the timeline. No debug command is recorded, so an error
        /// report shows the previous one.
        /// </summary>
        [ExportToLua]
        public void ReRoot(string root)
        {
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
            {
                m_timeLine.ReRoot(root);
            }
        }
        [ExportToLua]
        public void CacheObject(string uniqueName, string scenePath)
        {
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
            {
                m_timeLine.CacheObject(uniqueName, scenePath);

            }
        }

        [ExportToLua]
        public void CreateObject(string uniqueName, string prefab, string scenePath)
        {
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
            {
                m_timeLine.CreateObject(uniqueName, prefab, scenePath);
            }
        }

		/// <summary>
		/// Passes all character settings through unchanged, during Init only.
		/// </summary>
		[ExportToLua]
        public void CreateMainCharacter(string uniqueName, string scenePath, int professionID, int clothesID, int isBattle, int weaponID, int hasShadow, float scale)
        {
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
            {
                m_timeLine.CreateMainCharacter(uniqueName, scenePath, professionID, clothesID, isBattle, weaponID, hasShadow, scale);
            }
        }

        /// <summary>
        /// 步骤0扩展，创建剧情中的副将，非主角玩家的武将，非当前玩家，modelid为db中cg的id
        /// 可创建两次，用于一场戏中，两个副将的出现
        /// </summary>
        [ExportToLua]
        public void CreateCoCharacter(string uniqueName, string scenePath, int modelID, float scale)
        {
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
            {
                m_timeLine.CreateCoCharacter(uniqueName, scenePath, modelID, scale);
            }
        }

        /// <summary>
        /// 婚礼婚宴新增: 步骤0扩展， 直接创建剧情中的婚宴相关的人物(包含新郎新娘)， 以游戏中婚宴数据的职业配置要求
        /// </summary>
        /// <param name="uniqueName">人物角色id</param>
        /// <param name="scenePath">场景中人物角色的path</param>
        /// <param name="isBattle">武器值， 1为战争形态(大部分要求，剧情中新郎新娘需要修改装备)， 0位日常形态(加载剑)</param>
        /// <param name="hasShadow">是否需要阴影： 1为有阴影， 0为无阴影</param>
        /// <param name="scale">人物scale</param>

        [ExportToLua]
        public void CreateMarryGroomCharacter(string uniqueName, string scenePath, int isBattle, int hasShadow, float scale)
        {
            // Player type 1 selects the groom in CreateMarryMainCharactetr.
            CreateMarryMainCharactetr(uniqueName, scenePath, isBattle, hasShadow, scale, 1);
        }

        [ExportToLua]
        public void CreateMarryBrideCharacter(string uniqueName, string scenePath, int isBattle, int hasShadow, float scale)
        {
            // Player type 2 selects the bride.
            CreateMarryMainCharactetr(uniqueName, scenePath, isBattle, hasShadow, scale, 2);
        }

        /// <summary>
        /// Picks one of the two players in the marriage order by profession. Type 1 takes a player
        /// with profession below 10, and type 2 takes one above 10; the main player is checked
        /// first. For example, with main 12, other 3 and type 1, the main check fails and the other
        /// player is chosen. A profession of exactly 10 matches neither, so no character is
        /// created. Clothes come from that profession's MarryClothes config, and the weapon id is
        /// always 0.
        /// </summary>
        public void CreateMarryMainCharactetr(string uniqueName, string scenePath, int isBattle, int hasShadow, float scale, int player_type)
        {
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
            {
                MarryOrderDto marry_order;
                // Replaying a wedding video uses the player's own order. Otherwise the upcoming
                // order is used.
                if(QYGlobalData.Instance.IsReviewWeddingVideo)
                {
                    marry_order = QYGlobalData.Instance.My_Marry_Order;
                }

                else
                {
                    marry_order = QYGlobalData.Instance.ComingMarryOrder;
                }
                
                MarryPlayerDto player = null;
                // && binds tighter than ||, so each side of the || is one complete
                // type-and-profession test.
                if (player_type == 1 && marry_order.main_player_info.profession < 10 || player_type == 2 && marry_order.main_player_info.profession > 10)
                {
                    player = marry_order.main_player_info;
                }

                else if(player_type == 1 && marry_order.other_player_info.profession < 10 || player_type == 2 && marry_order.other_player_info.profession > 10)
                {
                    player = marry_order.other_player_info;
                }

                if (player != null)
                {
                    int professionID = player.profession;
                    ProfessionCfg player_cfg = CfgManager.GetConfigById<ProfessionCfg>(player.profession);
                    int clothesID = player_cfg.MarryClothes;
                    m_timeLine.CreateMarryCharacter(uniqueName, scenePath, professionID, clothesID, isBattle, 0, hasShadow, scale, player.player_name);
                }
            }

        }

        /// <summary>
        /// Creates one character per guest in list order, giving each name and scene path a 1-based
        /// suffix. For example, "guest" and "Root/G" become "guest1"/"Root/G1", "guest2"/"Root/G2",
        /// and so on. An empty guest list creates nothing. Unlike the couple, guests use their own
        /// cloth and weapon ids.
        /// </summary>
        [ExportToLua]
        public void CreateMarryGuestCharacter(string uniqueName, string scenePath, int isBattle, int hasShadow, float scale)
        {
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
            {
                MarryOrderDto marry_order;
                if (QYGlobalData.Instance.IsReviewWeddingVideo)
                {
                    marry_order = QYGlobalData.Instance.My_Marry_Order;
                }

                else
                {
                    marry_order = QYGlobalData.Instance.ComingMarryOrder;
                }

                for(int i = 0; i < marry_order.guest.Count; i++)
                {
                    MarryPlayerDto guest = marry_order.guest[i];
                    int professionID = guest.profession;
                    int clothesID = guest.cloth_id;
                    int weaponID = guest.weapon_id;
                    m_timeLine.CreateMarryCharacter(uniqueName + (i + 1).ToString(), scenePath + (i + 1).ToString(), professionID, clothesID, isBattle, weaponID, hasShadow, scale, guest.player_name);
                }
            }
        }


        //第0步扩展，直接创建打斗剧情动画特效
        [ExportToLua]
        public void CreateFX(string uniqueName, string fxName, int fxType, string scenePath)
        {
            // 只能在step0中调用
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
            {
                // Init-only, passed straight to the timeline.
                m_timeLine.CreateFX(uniqueName, fxName, fxType, scenePath);
            }
        }


        // 步骤0扩展，直接创建影子在目标的底部
        [ExportToLua]
        public void AttachShadow(string uniqueName, float height, float size)
        {
            // 只能在step0中调用
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
            {
                // Init-only. Attaches a shadow to an object already named in the timeline.
                m_timeLine.AttachShadow(uniqueName, height, size);
            }
        }

        // 在初始化阶段调用的函数
        [ExportToLua]
        public void CacheChildObject(string uniqueName, string target, string childName)
        {
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
            {
                // Init-only. Caches a child of an already cached target under a new unique name.
                m_timeLine.CacheChildObject(uniqueName, target, childName);
            }
        }
        [ExportToLua]
        public void CacheActorBone(string uniqueName, string target, string childName)
        {
            if (m_timeLine != null && IsAtStep(CUTSCENESCRIPT_INIT))
            {
                // Init-only, the same pattern as CacheChildObject, with the lookup done by the
                // timeline's actor-bone method.
                m_timeLine.CacheActorBone(uniqueName, target, childName);
            }
        }
        /// <summary>
        /// Checks only the phase, not m_timeline. The setting goes to the global CutsceneManager
        /// instance, not to the timeline.
        /// </summary>
        [ExportToLua]
        public void ShowOtherCharacter(bool show)
        {
            if (IsAtStep(CUTSCENESCRIPT_INIT))
            {
                CutsceneManager.Instance.SetShowOtherCharacter(show);
            }
        }


        // 在动画执行阶段调用的函数
        [ExportToLua]
        public void Object_WarpTo(float startTime, string objectThis, string objectTo, float duration)
        {
            // Task methods from here on don't check curStep. They hand m_timeLine and the script's
            // start time to static builders in the task classes.
            CutsceneObjectTask.TaskWarpTo(m_timeLine, startTime, objectThis, objectTo, duration);
        }
        [ExportToLua]
        public void Object_Toggle(float startTime, string objectThis, bool tgl)
        {
            // Schedules a toggle of the object at startTime.
            CutsceneObjectTask.TaskToggle(m_timeLine, startTime, objectThis, tgl);
        }
        [ExportToLua]
        public void Object_LookAt(float startTime, string objectThis, string objectTo, bool lockX, bool lockY, bool lockZ, float speed, float duration)
        {
            // The three lock flags, speed and duration are passed through unchanged.
            CutsceneObjectTask.TaskLookAt(m_timeLine, startTime, objectThis, objectTo, lockX, lockY, lockZ, speed, duration);
        }
        [ExportToLua]
        public void Object_Shake(float startTime, string objectThis, float x, float y, float z, float duration)
        {
            // The x, y and z shake amounts are passed through with the duration.
            CutsceneObjectTask.TaskShake(m_timeLine, startTime, objectThis, x, y, z, duration);
        }
        [ExportToLua]
        public void Object_Reparent0(float startTime, string objectThis, string obj_to, float duration)
        {
            // Schedules reparenting onto obj_to over the given duration.
            CutsceneObjectTask.TaskReParent0(m_timeLine, startTime, objectThis, obj_to, duration);
        }


        [ExportToLua]
        public void Camera_SwitchTo(float startTime, string objectCam)
        {
            // Switches to the named camera object at startTime.
            CutsceneCameraTask.TaskSwitchTo(m_timeLine, startTime, objectCam);
        }
        [ExportToLua]
        public void Camera_DoPath(float startTime, string objectPath, float duration)
        {
            // Moves the camera along the named path object over duration.
            CutsceneCameraTask.TaskCameraPath(m_timeLine, startTime, objectPath, duration);
        }


        [ExportToLua]
        public void Character_PlayAnim(float startTime, string objectThis, string clipName, float speed, bool loop)
        {
            // Plays a clip through the character task, separate from the Animation and Animator
            // variants below.
            CutsceneCharacterTask.TaskPlayAnim(m_timeLine, startTime, objectThis, clipName, speed, loop);
        }
        [ExportToLua]
        public void Animation_Play(float startTime, string objectThis, string clipName, float speed, bool loop)
        {
            // Uses the Animation-component task builder.
            CutsceneAnimationTask.TaskPlay(m_timeLine, startTime, objectThis, clipName, speed, loop);
        }
        [ExportToLua]
        public void Animation_CrossFade(float startTime, string objectThis, string clipName, float speed, bool loop)
        {
            // Same arguments as Animation_Play, but built as a cross-fade.
            CutsceneAnimationTask.TaskCrossFade(m_timeLine, startTime, objectThis, clipName, speed, loop);
        }
        [ExportToLua]
        public void Animation_Stop(float startTime, string objectThis)
        {
            // Schedules stopping the object's Animation at startTime.
            CutsceneAnimationTask.TaskStop(m_timeLine, startTime, objectThis);

        }

        [ExportToLua]
        public void Animator_Play(float startTime, string objectThis, string clipName, float speed, bool loop)
        {
            // The Animator builder receives the clip name and speed only.
            CutsceneAnimatorTask.TaskPlay(m_timeLine, startTime, objectThis, clipName, speed);
        }
        [ExportToLua]
        public void Animator_CrossFade(float startTime, string objectThis, string clipName, float speed, bool loop)
        {
            // Cross-fade variant of Animator_Play, taking the same arguments.
            CutsceneAnimatorTask.TaskCrossFade(m_timeLine, startTime, objectThis, clipName, speed);
        }
        [ExportToLua]
        public void Animator_Stop(float startTime, string objectThis)
        {
            // Schedules stopping the object's Animator at startTime.
            CutsceneAnimatorTask.TaskStop(m_timeLine, startTime, objectThis);
        }
        [ExportToLua]
        public void Animator_Active(float startTime, string objectThis)
        {
            // Schedules activating the object's Animator at startTime.
            CutsceneAnimatorTask.TaskActive(m_timeLine, startTime, objectThis);
        }

        [ExportToLua]
        public void Actor_RouteTo(float startTime, string obj_this, string obj_p)
        {
            // Actor commands go through CutsceneEventTask, with the actor and target given by
            // name.
            CutsceneEventTask.ActorRouteTo(m_timeLine, startTime, obj_this, obj_p);
        }
        [ExportToLua]
        public void Actor_Stop(float startTime, string obj_this)
        {
            // Schedules the named actor to stop at startTime.
            CutsceneEventTask.ActorStop(m_timeLine, startTime, obj_this);
        }
        [ExportToLua]
        public void Actor_WarpTo(float startTime, string obj_this, string obj_to)
        {
            // Schedules warping the actor to obj_to.
            CutsceneEventTask.ActorWarpTo(m_timeLine, startTime, obj_this, obj_to);
        }
        [ExportToLua]
        public void Actor_WarpToNM(float startTime, string obj_this, string obj_to)
        {
            // Same arguments as Actor_WarpTo, built through ActorWarpToNM.
            CutsceneEventTask.ActorWarpToNM(m_timeLine, startTime, obj_this, obj_to);
        }
        [ExportToLua]
        public void Actor_ShowWeapon(float startTime, string obj_this, bool show)
        {
            // Shows or hides the actor's weapon at startTime.
            CutsceneEventTask.ActorSetWeaponVisible(m_timeLine, startTime, obj_this, show);
        }
		[ExportToLua]
        public void Actor_PlayAction(float startTime, string obj_this, string action)
        {
            // Plays the named action on the actor.
            CutsceneEventTask.ActorPlayAction(m_timeLine, startTime, obj_this, action);
        }

        [ExportToLua]
        public void Audio_PlayPerMake(float startTime, string obj_this, string clip_name, float volume, bool isLoop, bool is2D)
        {
            // Plays a sound clip by name on obj_this, passing volume, loop and 2D flags through.
            CutsceneAudioTask.TaskPerMake(m_timeLine, startTime, obj_this, clip_name, volume, isLoop, is2D);
        }
        [ExportToLua]
        public void Audio_StopPerMake(float startTime, string obj_this)
        {
            // Stops the sound started on obj_this by Audio_PlayPerMake.
            CutsceneAudioTask.TaskStopPerMake(m_timeLine, startTime, obj_this);
        }
        [ExportToLua]
        public void Audio_PlaySFX(float startTime, int clipID, float vol, bool isLoop, bool is2D)
        {
            // Sound effects are addressed by numeric clip id rather than by object.
            CutsceneAudioTask.TaskSFX(m_timeLine, startTime, clipID, vol, isLoop, is2D);
        }
        [ExportToLua]
        public void Audio_StopSFX(float startTime, int clipID)
        {
            // Stops the effect with that clip id.
            CutsceneAudioTask.TaskStopSFX(m_timeLine, startTime, clipID);
        }
        [ExportToLua]
        public void Audio_PlayBGM(float startTime, string bgmName)
        {
            // Background music is chosen by name at startTime.
            CutsceneAudioTask.TaskBGM(m_timeLine, startTime, bgmName);
        }
        [ExportToLua]
        public void Audio_StopBGM(float startTime)
        {
            // Stops the background music at startTime.
            CutsceneAudioTask.TaskStopBGM(m_timeLine, startTime);
        }

        [ExportToLua]
        public void Event_Subtitle(float startTime, int txt_ID, float duration)
        {
            // Lua passes a numeric text id, which is converted to its decimal string before
            // reaching the builder.
            CutsceneSubTitleTask.TaskLine(m_timeLine, startTime, txt_ID.ToString(), duration);
        }
        [ExportToLua]
        public void Event_FadeScreen(float startTime, float from, float to, float duration)
        {
            // Fades the screen from one value to another over duration.
            CutsceneSubTitleTask.TaskFade(m_timeLine, startTime, from, to, duration);
        }
        [ExportToLua]
        public void Event_PopDlg(float startTime, string obj_ref, int txt_ID, float x, float y, int depth, int bg, float duration)
        {
            // The text id is converted to a string here too. Position, depth, background and
            // duration are passed through.
            CutsceneSubTitleTask.TaskDlg(m_timeLine, startTime, obj_ref, txt_ID.ToString(), x, y, depth, bg, duration);
        }
        [ExportToLua]
        public void Time_SetTimeScale(float startTime, float scale, float duration)
        {
            // Changes the time scale to the given value for duration.
            CutsceneTimeTask.TaskSetTimeScale(m_timeLine, startTime, scale, duration);
        }

        // 绝技戏中加入特效模型(自动播放动画/自动隐藏/自动销毁/相对绝技杀伤角色的y轴位置)
        [ExportToLua]
        public void ShowOneShotFX(float startTime, string fxName, int fxType, string scenePath, float duration)
        {
            // Passes the effect name, type, scene path and duration to the one-shot effect
            // builder.
            CutsceneFXTask.ShowOneShotFx(m_timeLine, startTime, fxName, fxType, scenePath, duration);
        }

        [ExportToLua]
        public void ShowDialog(float startTime, string param)
        {
            // Passes a single parameter string to the dialog task unchanged.
            CutsceneDialogTask.ShowDialog(m_timeLine, startTime, param);
        }

        [ExportToLua]
        public void ChangeSkybox(float startTime, string skyboxName)
        {
            // Changes the skybox to the named one at startTime.
            CutsceneChangeSkyboxTask.ChangeSkybox(m_timeLine, startTime, skyboxName);
        }
#endregion
    }

    /// <summary>
    /// A small carrier that pairs a message type with an untyped payload.
    /// </summary>
    public class CutsceneTempMessage
    {
        /// <summary>
        /// MissionID is 0 and SingleObject is 1. The comments name the payload expected in data for
        /// each.
        /// </summary>
        public enum MessageType
        {
            MissionID,      // data = missionID
            SingleObject,   // data = SingleObjectData
        }
        /// <summary>
        /// Stored as an int, not as MessageType, so callers cast the enum value when setting or
        /// comparing it.
        /// </summary>
        public int msgType;
        /// <summary>
        /// Typed as object, so readers must cast it to the payload that msgType implies.
        /// </summary>
        public object data;
        public CutsceneTempMessage()
        {

        }
    }
}
