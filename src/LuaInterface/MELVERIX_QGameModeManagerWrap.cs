/*
 * Makes the game-mode manager usable from Lua. Register builds two tables and hands both to
 * LuaScriptMgr.RegisterLib under the name "MELVERIX.QGameModeManager". One table maps method names
 * to callbacks, and the other maps property names to getter and setter callbacks. Every callback
 * gets only the Lua state pointer and reads its arguments from the Lua stack, where slot 1 holds
 * the instance for instance members. It calls the matching C# member, pushes any result and
 * returns how many values it pushed. The property getters and setters share one guard that turns a
 * missing instance into a Lua error, choosing the message by the Lua type in slot 1. Register must
 * run on a state before Lua code there uses this type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QGameModeManager to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QGameModeManagerWrap
    {
        /// <summary>
        /// Cached once per type load and shared by Register, which passes it to RegisterLib, and
        /// GetClassType, which pushes it to Lua.
        /// </summary>
        static Type classType = typeof(MELVERIX.QGameModeManager);

        /// <summary>
        /// Builds the method and field tables and registers them in one call, so every name listed
        /// here becomes visible to Lua together. Adding a member to Lua means writing its callback
        /// below and adding an entry here. An unlisted callback is never reachable from Lua.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Each entry pairs the Lua-side name with the static callback that serves it. "New" is
            // served by the constructor wrapper, and "GetClassType" returns the cached System.Type
            // rather than calling anything on the manager.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("ChangeGameModeForLua", ChangeGameModeForLua),
                new LuaMethod("ExitCurrentGameMode", ExitCurrentGameMode),
                new LuaMethod("IsForbidden", IsForbidden),
                new LuaMethod("OpenUI", OpenUI),
                new LuaMethod("ShowForbiddenTips", ShowForbiddenTips),
                new LuaMethod("CanEnterMap", CanEnterMap),
                new LuaMethod("New", _CreateMELVERIX_QGameModeManager),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each entry is name, getter, setter. The eighteen Can... entries have both and are
            // read-write from Lua. Instance, gameMode and IsInAutoTreasureMapMode pass null as
            // setter, so no setter callback exists for them. The names here are the keys Lua code
            // indexes with, spelled exactly as written, including CanChallegeGuardian and
            // CanChallegeRefreshMonster.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("CanOpenExplore", get_CanOpenExplore, set_CanOpenExplore),
                new LuaField("CanTalkToNpc", get_CanTalkToNpc, set_CanTalkToNpc),
                new LuaField("CanCompareNotes", get_CanCompareNotes, set_CanCompareNotes),
                new LuaField("CanChallegeGuardian", get_CanChallegeGuardian, set_CanChallegeGuardian),
                new LuaField("CanChangeMapInRefreshMonster", get_CanChangeMapInRefreshMonster, set_CanChangeMapInRefreshMonster),
                new LuaField("CanChallegeRefreshMonster", get_CanChallegeRefreshMonster, set_CanChallegeRefreshMonster),
                new LuaField("CanOpenWorldMap", get_CanOpenWorldMap, set_CanOpenWorldMap),
                new LuaField("CanTouchNavigationBar", get_CanTouchNavigationBar, set_CanTouchNavigationBar),
                new LuaField("CanDoMainTask", get_CanDoMainTask, set_CanDoMainTask),
                new LuaField("CanDoHuntTask", get_CanDoHuntTask, set_CanDoHuntTask),
                new LuaField("CanDoGuildTask", get_CanDoGuildTask, set_CanDoGuildTask),
                new LuaField("CanTouchMap", get_CanTouchMap, set_CanTouchMap),
                new LuaField("CanTeamByManual", get_CanTeamByManual, set_CanTeamByManual),
                new LuaField("CanOpenQuickTeam", get_CanOpenQuickTeam, set_CanOpenQuickTeam),
                new LuaField("CanInviteOrApplyToTeam", get_CanInviteOrApplyToTeam, set_CanInviteOrApplyToTeam),
                new LuaField("CanUseTreasureMap", get_CanUseTreasureMap, set_CanUseTreasureMap),
                new LuaField("CanChallengeMonsterNian", get_CanChallengeMonsterNian, set_CanChallengeMonsterNian),
                new LuaField("CanEnterCityRuins", get_CanEnterCityRuins, set_CanEnterCityRuins),
                new LuaField("Instance", get_Instance, null),
                new LuaField("gameMode", get_gameMode, null),
                new LuaField("IsInAutoTreasureMapMode", get_IsInAutoTreasureMapMode, null),
            };

            // Registers under the full dotted name with classType and both tables, and passes
            // typeof(object) as the final type argument.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QGameModeManager", classType, regs, fields, typeof(object));
        }

        /// <summary>
        /// The attribute marks the method as called back from native code, which ahead-of-time
        /// compiled builds need for static methods handed to the Lua C library. The constructor
        /// wrapper accepts only a call with no arguments and pushes one new manager.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QGameModeManager(IntPtr L)
        {
            // lua_gettop gives the number of values on the stack, which is the number of arguments
            // passed. A call such as MELVERIX.QGameModeManager.New() gives 0. A colon call passes
            // its receiver as argument 1 and so gives 1.
            int count = LuaDLL.lua_gettop(L);

            // Only the parameterless constructor is exposed, so any argument at all, even nil,
            // falls to the error branch.
            if (count == 0)
            {
                MELVERIX.QGameModeManager obj = new MELVERIX.QGameModeManager();
                // Pushes the new object to Lua as userdata bound to the C# instance, so later
                // field and method calls on it find it again through slot 1.
                LuaScriptMgr.PushObject(L, obj);
                // One value was pushed, and returning 1 tells Lua there is exactly one result.
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error and does not return normally. The return 0 below
                // exists only because C# needs a return on every path.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QGameModeManager.New");
            }

            return 0;
        }

        /// <summary>
        /// Pushes the Type object itself so Lua code can hand it to C# APIs that take a
        /// System.Type. It reads no arguments, so it works whether called on the class table or on
        /// an instance.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Getter pattern shared by every instance property below. It finds the C# object bound to
        /// slot 1, raises a Lua error if there is none, and otherwise pushes the property's bool
        /// and returns 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanOpenExplore(IntPtr L)
        {
            // GetLuaObject resolves slot 1 to the C# object behind it. A null result means slot 1
            // carries no bound object, for example when the property is read through the class
            // table instead of an instance.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            // This guard runs before any cast, so a missing instance becomes a readable Lua error
            // instead of a C# exception inside a native callback.
            if (o == null)
            {
                // The Lua type of slot 1 only picks which message to raise. It does not change the
                // outcome, which is an error either way.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A table in slot 1 gets the "unknown member name" text. Every other type gets the
                // "nil value" text, even when slot 1 holds a number or a string.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanOpenExplore");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanOpenExplore on a nil value");
            }

            // A hard cast, so a bound object of any other C# type makes it throw
            // InvalidCastException rather than raising a Lua error.
            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            // Reads the live property on each access. Lua sees the current value, not a copy taken
            // at registration.
            LuaScriptMgr.Push(L, obj.CanOpenExplore);
            return 1;
        }

        /// <summary>
        /// Setter pattern shared by every writable property below. It uses the same instance guard
        /// as the getters, then stores a bool read from slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanOpenExplore(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            // The guard runs before the new value is read, so assigning to a property of a missing
            // instance fails with the same messages a read would give.
            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanOpenExplore");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanOpenExplore on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            // The value is read from slot 3 and slot 2 is never read, so the stack must hold the
            // instance in slot 1 and the value in slot 3.
            obj.CanOpenExplore = LuaScriptMgr.GetBoolean(L, 3);
            // Returns 0 because a setter pushes nothing back to Lua.
            return 0;
        }

        /// <summary>
        /// Same shape as get_CanOpenExplore. Only the property and the two error strings differ,
        /// and those strings must stay in step with the name registered in Register.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanTalkToNpc(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanTalkToNpc");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanTalkToNpc on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanTalkToNpc);
            return 1;
        }

        /// <summary>
        /// Mirror of set_CanOpenExplore: the instance must be bound to slot 1, and the bool is
        /// taken from slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanTalkToNpc(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanTalkToNpc");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanTalkToNpc on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanTalkToNpc = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads CanCompareNotes. The error texts are literal strings per accessor, so renaming the
        /// property means editing the Register entry and both strings here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanCompareNotes(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanCompareNotes");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanCompareNotes on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanCompareNotes);
            return 1;
        }

        /// <summary>
        /// Writes CanCompareNotes from slot 3 after the shared instance check.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanCompareNotes(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanCompareNotes");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanCompareNotes on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanCompareNotes = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// The Lua key CanChallegeGuardian matches the C# member name character for character, so
        /// Lua scripts must use this exact spelling.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanChallegeGuardian(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanChallegeGuardian");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanChallegeGuardian on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanChallegeGuardian);
            return 1;
        }

        /// <summary>
        /// Setter for CanChallegeGuardian. A read-back through the getter above returns whatever
        /// the C# property yields after this assignment.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanChallegeGuardian(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanChallegeGuardian");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanChallegeGuardian on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanChallegeGuardian = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanChangeMapInRefreshMonster, with the same slot-1 guard and one pushed bool.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanChangeMapInRefreshMonster(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanChangeMapInRefreshMonster");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanChangeMapInRefreshMonster on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanChangeMapInRefreshMonster);
            return 1;
        }

        /// <summary>
        /// Setter for CanChangeMapInRefreshMonster, with the value taken from slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanChangeMapInRefreshMonster(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanChangeMapInRefreshMonster");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanChangeMapInRefreshMonster on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanChangeMapInRefreshMonster = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanChallegeRefreshMonster, spelled as registered.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanChallegeRefreshMonster(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanChallegeRefreshMonster");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanChallegeRefreshMonster on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanChallegeRefreshMonster);
            return 1;
        }

        /// <summary>
        /// Setter for CanChallegeRefreshMonster, spelled as registered.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanChallegeRefreshMonster(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanChallegeRefreshMonster");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanChallegeRefreshMonster on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanChallegeRefreshMonster = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanOpenWorldMap. Returns 1 for the single pushed bool.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanOpenWorldMap(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanOpenWorldMap");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanOpenWorldMap on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanOpenWorldMap);
            return 1;
        }

        /// <summary>
        /// Setter for CanOpenWorldMap. Returns 0, as nothing is pushed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanOpenWorldMap(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanOpenWorldMap");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanOpenWorldMap on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanOpenWorldMap = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanTouchNavigationBar.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanTouchNavigationBar(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanTouchNavigationBar");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanTouchNavigationBar on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanTouchNavigationBar);
            return 1;
        }

        /// <summary>
        /// Setter for CanTouchNavigationBar.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanTouchNavigationBar(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanTouchNavigationBar");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanTouchNavigationBar on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanTouchNavigationBar = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanDoMainTask.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanDoMainTask(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanDoMainTask");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanDoMainTask on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanDoMainTask);
            return 1;
        }

        /// <summary>
        /// Setter for CanDoMainTask.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanDoMainTask(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanDoMainTask");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanDoMainTask on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanDoMainTask = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanDoHuntTask.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanDoHuntTask(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanDoHuntTask");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanDoHuntTask on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanDoHuntTask);
            return 1;
        }

        /// <summary>
        /// Setter for CanDoHuntTask.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanDoHuntTask(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanDoHuntTask");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanDoHuntTask on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanDoHuntTask = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanDoGuildTask.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanDoGuildTask(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanDoGuildTask");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanDoGuildTask on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanDoGuildTask);
            return 1;
        }

        /// <summary>
        /// Setter for CanDoGuildTask.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanDoGuildTask(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanDoGuildTask");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanDoGuildTask on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanDoGuildTask = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanTouchMap.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanTouchMap(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanTouchMap");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanTouchMap on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanTouchMap);
            return 1;
        }

        /// <summary>
        /// Setter for CanTouchMap.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanTouchMap(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanTouchMap");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanTouchMap on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanTouchMap = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanTeamByManual.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanTeamByManual(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanTeamByManual");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanTeamByManual on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanTeamByManual);
            return 1;
        }

        /// <summary>
        /// Setter for CanTeamByManual.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanTeamByManual(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanTeamByManual");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanTeamByManual on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanTeamByManual = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanOpenQuickTeam.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanOpenQuickTeam(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanOpenQuickTeam");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanOpenQuickTeam on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanOpenQuickTeam);
            return 1;
        }

        /// <summary>
        /// Setter for CanOpenQuickTeam.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanOpenQuickTeam(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanOpenQuickTeam");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanOpenQuickTeam on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanOpenQuickTeam = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanInviteOrApplyToTeam.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanInviteOrApplyToTeam(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanInviteOrApplyToTeam");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanInviteOrApplyToTeam on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanInviteOrApplyToTeam);
            return 1;
        }

        /// <summary>
        /// Setter for CanInviteOrApplyToTeam.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanInviteOrApplyToTeam(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanInviteOrApplyToTeam");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanInviteOrApplyToTeam on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanInviteOrApplyToTeam = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanUseTreasureMap.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanUseTreasureMap(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanUseTreasureMap");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanUseTreasureMap on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanUseTreasureMap);
            return 1;
        }

        /// <summary>
        /// Setter for CanUseTreasureMap.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanUseTreasureMap(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanUseTreasureMap");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanUseTreasureMap on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanUseTreasureMap = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanChallengeMonsterNian, which, unlike the two Challege entries above, is
        /// spelled with "Challenge".
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanChallengeMonsterNian(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanChallengeMonsterNian");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanChallengeMonsterNian on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanChallengeMonsterNian);
            return 1;
        }

        /// <summary>
        /// Setter for CanChallengeMonsterNian.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanChallengeMonsterNian(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanChallengeMonsterNian");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanChallengeMonsterNian on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanChallengeMonsterNian = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for CanEnterCityRuins, the last of the writable bool properties listed in
        /// Register.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CanEnterCityRuins(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanEnterCityRuins");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanEnterCityRuins on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.CanEnterCityRuins);
            return 1;
        }

        /// <summary>
        /// Setter for CanEnterCityRuins.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CanEnterCityRuins(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CanEnterCityRuins");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CanEnterCityRuins on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            obj.CanEnterCityRuins = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Static getter: it reads nothing from the stack and has no instance guard. It behaves the
        /// same whether indexed on the class table or on an instance, and pushes whatever the
        /// static Instance property returns at that moment.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Instance(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QGameModeManager.Instance);
            return 1;
        }

        /// <summary>
        /// Read-only from Lua, since Register gives it no setter. It uses the same slot-1 guard as
        /// the bool getters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_gameMode(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name gameMode");
                else
                    return LuaDLL.luaL_error(L, "attempt to index gameMode on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            // The Push overload is picked at compile time from the declared type of gameMode, so
            // changing that type can change how the value reaches Lua.
            LuaScriptMgr.Push(L, obj.gameMode);
            return 1;
        }

        /// <summary>
        /// Read-only from Lua, with no setter registered. It pushes the instance's current
        /// IsInAutoTreasureMapMode value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsInAutoTreasureMapMode(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsInAutoTreasureMapMode");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsInAutoTreasureMapMode on a nil value");
            }

            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)o;
            LuaScriptMgr.Push(L, obj.IsInAutoTreasureMapMode);
            return 1;
        }

        /// <summary>
        /// Dispatches between two C# overloads by argument count and types. Three arguments
        /// (instance, number, bool) call the two-parameter form, and two arguments (instance,
        /// number) call the one-parameter form. Any other shape raises a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ChangeGameModeForLua(IntPtr L)
        {
            // For mgr:ChangeGameModeForLua(2, true) the count is 3: slot 1 is mgr, slot 2 is 2,
            // slot 3 is true.
            int count = LuaDLL.lua_gettop(L);

            // The longer signature is tested first. Each branch also needs an exact count, so a
            // three-argument call never falls through to the two-argument form.
            if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QGameModeManager), typeof(int), typeof(bool)))
            {
                // GetNetObjectSelf fetches the instance from slot 1 and is given the type name,
                // which it can use when reporting a bad receiver.
                MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGameModeManager");
                // The (int) cast drops any fractional part of the number read from slot 2. If a
                // value such as 2.7 passes CheckTypes, the method receives 2.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                obj.ChangeGameModeForLua(arg0, arg1);
                return 0;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QGameModeManager), typeof(int)))
            {
                MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGameModeManager");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                // Calls the one-argument overload, so whatever the C# side uses for the omitted
                // second parameter applies.
                obj.ChangeGameModeForLua(arg0);
                return 0;
            }
            else
            {
                // Reached for any other count, or when a slot's type fails CheckTypes. For
                // example, mgr:ChangeGameModeForLua("2") has count 2 but a string in slot 2.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QGameModeManager.ChangeGameModeForLua");
            }

            return 0;
        }

        /// <summary>
        /// Needs exactly one argument, the instance, so it is called as mgr:ExitCurrentGameMode().
        /// Nothing is pushed, hence return 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ExitCurrentGameMode(IntPtr L)
        {
            // CheckArgsCount rejects any other number of stack values before the instance is read,
            // so a dot call without the receiver fails here.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGameModeManager");
            obj.ExitCurrentGameMode();
            return 0;
        }

        /// <summary>
        /// Takes the instance and one number, calls IsForbidden and returns its bool to Lua as the
        /// single result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int IsForbidden(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGameModeManager");
            // As in ChangeGameModeForLua, the number is cast to int, which drops any fraction.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            bool o = obj.IsForbidden(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        /// <summary>
        /// Overload dispatch like ChangeGameModeForLua: three arguments pass a FunctionId and an
        /// extra value of any type, and two pass only the FunctionId.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int OpenUI(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // typeof(object) for slot 3 lets the third argument be any Lua value, so this branch
            // is chosen whenever the count is 3 and slots 1 and 2 match.
            if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QGameModeManager), typeof(MELVERIX.FunctionId), typeof(object)))
            {
                MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGameModeManager");
                // The FunctionId comes through GetNetObject with its type and is then cast, so
                // slot 2 must carry a value that converts to that enum type.
                MELVERIX.FunctionId arg0 = (MELVERIX.FunctionId)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.FunctionId));
                // GetVarObject converts whatever Lua value is in slot 3 to a C# object before it
                // is forwarded as the second argument.
                object arg1 = LuaScriptMgr.GetVarObject(L, 3);
                obj.OpenUI(arg0, arg1);
                return 0;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QGameModeManager), typeof(MELVERIX.FunctionId)))
            {
                MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGameModeManager");
                MELVERIX.FunctionId arg0 = (MELVERIX.FunctionId)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.FunctionId));
                // The shorter overload leaves the extra argument to the C# method's own handling.
                obj.OpenUI(arg0);
                return 0;
            }
            else
            {
                // Any count other than 2 or 3, or a slot 2 that is not a FunctionId, ends here
                // with a Lua error.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QGameModeManager.OpenUI");
            }

            return 0;
        }

        /// <summary>
        /// Takes only the instance and calls ShowForbiddenTips. It pushes no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ShowForbiddenTips(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGameModeManager");
            obj.ShowForbiddenTips();
            return 0;
        }

        /// <summary>
        /// Takes the instance and a FunctionId, calls CanEnterMap and pushes its bool.
        /// CheckArgsCount fixes the count at 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CanEnterMap(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QGameModeManager obj = (MELVERIX.QGameModeManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGameModeManager");
            // The argument is read and cast the same way as in OpenUI, so the same FunctionId
            // values work for both methods.
            MELVERIX.FunctionId arg0 = (MELVERIX.FunctionId)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.FunctionId));
            bool o = obj.CanEnterMap(arg0);
            // The bool is the single result returned to the Lua caller.
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
