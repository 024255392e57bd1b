/*
 * Exposes MELVERIX.MapCfg to Lua scripts by binding a constructor, a type query, the
 * ParseSelfClass method and field accessors to a Lua state through LuaScriptMgr. Register builds
 * the method and field tables and hands them, together with the base type, to RegisterLib. After
 * that, each Lua read or write of a bound field lands in one getter or setter here. Every accessor
 * follows the same path: fetch the MapCfg at stack slot 1, raise a Lua error if none came back,
 * then either push the field value as one result or store a value converted from slot 3 with no
 * results. The only shared state is the static Type object used at registration and returned by
 * GetClassType.
 */
using System;
using UnityEngine;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// The class holds no instance state. Every member is static and takes only the raw Lua state
    /// pointer, so one set of bindings serves every MapCfg object that Lua scripts hold.
    /// </summary>
    public class MELVERIX_MapCfgWrap
    {
        /// <summary>
        /// The bindings never use an instance, and this constructor does no work.
        /// </summary>
        public MELVERIX_MapCfgWrap()
        {

        }

        /// <summary>
        /// Register reads this to bind the Lua library to the MapCfg type, and GetClassType reads
        /// it to hand the same Type object back to Lua, so both see one value.
        /// </summary>
        private static Type classType = typeof(MELVERIX.MapCfg);

        /// <summary>
        /// Must run on a Lua state before any script touches MELVERIX.MapCfg. It binds the three
        /// methods and the eighteen fields below, each field with its own getter and setter.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // The first string of each entry is the name Lua scripts call. A script therefore
            // creates an object with MELVERIX.MapCfg.New(), which runs _CreateMELVERIX_MapCfg, not
            // a method named New.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("ParseSelfClass", ParseSelfClass),
                new LuaMethod("New", _CreateMELVERIX_MapCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each entry ties a Lua-visible field name to the getter used when Lua reads it and
            // the setter used when Lua assigns it. Renaming a C# field means changing the string
            // here, the error texts and the accessor bodies below together.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("listFogId", get_listFogId, set_listFogId),
                new LuaField("listPlayerNumber", get_listPlayerNumber, set_listPlayerNumber),
                new LuaField("listRespawnPos", get_listRespawnPos, set_listRespawnPos),
                new LuaField("listRespawnId", get_listRespawnId, set_listRespawnId),
                new LuaField("MapGuardian", get_MapGuardian, set_MapGuardian),
                new LuaField("CompareNotesMap", get_CompareNotesMap, set_CompareNotesMap),
                new LuaField("GroupType", get_GroupType, set_GroupType),
                new LuaField("GroupParam", get_GroupParam, set_GroupParam),
                new LuaField("ExplorationSerial", get_ExplorationSerial, set_ExplorationSerial),
                new LuaField("RaremonsterRequieWorldLvl", get_RaremonsterRequieWorldLvl, set_RaremonsterRequieWorldLvl),
                new LuaField("MapRes", get_MapRes, set_MapRes),
                new LuaField("Respawn", get_Respawn, set_Respawn),
                new LuaField("RespawnPos", get_RespawnPos, set_RespawnPos),
                new LuaField("ExplorationCombatList", get_ExplorationCombatList, set_ExplorationCombatList),
                new LuaField("ExplorationGuide", get_ExplorationGuide, set_ExplorationGuide),
                new LuaField("Fog", get_Fog, set_Fog),
                new LuaField("PlayerNumber", get_PlayerNumber, set_PlayerNumber),
                new LuaField("Background", get_Background, set_Background),
            };

            // Registering CfgBase as the base type lets Lua scripts reach inherited members
            // through this table when a name is not in the lists above. The name "MELVERIX.MapCfg"
            // must match the one ParseSelfClass checks against.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.MapCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// The attribute marks this static method as a native callback of the LuaCSFunction
        /// delegate type, which ahead-of-time builds such as IL2CPP need for any method handed to
        /// Lua. Every Lua-callable method in this class carries it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_MapCfg(IntPtr L)
        {
            // lua_gettop gives the number of values on the stack. For a freshly called C function
            // that equals the number of arguments Lua passed.
            int count = LuaDLL.lua_gettop(L);

            // Only the parameterless form is supported. MELVERIX.MapCfg.New() gives a count of 0
            // and returns one new object, while New(1) gives a count of 1 and falls through to the
            // error below.
            if (count == 0)
            {
                MELVERIX.MapCfg obj = new MELVERIX.MapCfg();
                // The new object goes to Lua through PushObject. The return value of 1 tells Lua
                // that one result was left on the stack.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }

            // Under standard Lua semantics luaL_error raises an error and does not return, so the
            // return 0 after it only satisfies the C# compiler.
            LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.MapCfg.New");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int GetClassType(IntPtr L)
        {
            // Pushes the cached System.Type of MapCfg rather than an instance, and reports that
            // single value as the one result.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_listFogId(IntPtr L)
        {
            // Slot 1 holds the value Lua indexed. GetLuaObject maps it back to a C# object, and
            // the explicit cast throws InvalidCastException if that object is some other non-null
            // type.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            // When no MapCfg came back, a Lua error is raised. Because luaL_error unwinds instead
            // of returning, the field read after this block runs only with a non-null object.
            if (obj == null)
            {
                // The Lua type at slot 1 picks the message. A table means Lua looked up this name
                // on something that is not a bound MapCfg. Anything else, such as nil, means the
                // script indexed an empty value.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name listFogId");
                else
                    LuaDLL.luaL_error(L, "attempt to index listFogId on a nil value");
            }

            // The list fields are pushed with PushArray, while the scalar fields further down use
            // Push. The return of 1 counts the single pushed value.
            LuaScriptMgr.PushArray(L, obj.listFogId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_listPlayerNumber(IntPtr L)
        {
            // Same lookup and error path as get_listFogId. The list getters differ only in the
            // field they read and the name in their messages.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name listPlayerNumber");
                else
                    LuaDLL.luaL_error(L, "attempt to index listPlayerNumber on a nil value");
            }

            // Pushed with PushArray like the other list fields. Its setter fills it from a Lua
            // value with GetArrayNumber<int>.
            LuaScriptMgr.PushArray(L, obj.listPlayerNumber);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_listRespawnPos(IntPtr L)
        {
            // Target lookup at slot 1, as in every accessor in this class.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name listRespawnPos");
                else
                    LuaDLL.luaL_error(L, "attempt to index listRespawnPos on a nil value");
            }

            // Pushed with PushArray like the other lists. Its setter builds the array with
            // GetArrayObject<UnityEngine.Vector3> instead of the GetArrayNumber<int> used for the
            // integer lists.
            LuaScriptMgr.PushArray(L, obj.listRespawnPos);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_listRespawnId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name listRespawnId");
                else
                    LuaDLL.luaL_error(L, "attempt to index listRespawnId on a nil value");
            }

            // The last of the four array-valued getters. Its setter also uses GetArrayNumber<int>.
            LuaScriptMgr.PushArray(L, obj.listRespawnId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_MapGuardian(IntPtr L)
        {
            // From here on the getters serve scalar fields. The lookup and error handling stay
            // identical, and only the push call changes.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name MapGuardian");
                else
                    LuaDLL.luaL_error(L, "attempt to index MapGuardian on a nil value");
            }

            // Pushed with Push. On the way back in, set_MapGuardian narrows the Lua number to
            // Int16, so Lua only sees values that fit that range.
            LuaScriptMgr.Push(L, obj.MapGuardian);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_CompareNotesMap(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name CompareNotesMap");
                else
                    LuaDLL.luaL_error(L, "attempt to index CompareNotesMap on a nil value");
            }

            // Another field whose setter casts the incoming number to Int16. Reading it back after
            // an assignment of 4.8 from Lua yields 4.
            LuaScriptMgr.Push(L, obj.CompareNotesMap);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_GroupType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name GroupType");
                else
                    LuaDLL.luaL_error(L, "attempt to index GroupType on a nil value");
            }

            // GroupType is one of the four fields that set_GroupType stores as Int16.
            LuaScriptMgr.Push(L, obj.GroupType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_GroupParam(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name GroupParam");
                else
                    LuaDLL.luaL_error(L, "attempt to index GroupParam on a nil value");
            }

            // GroupParam is also stored through an Int16 cast in its setter.
            LuaScriptMgr.Push(L, obj.GroupParam);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_ExplorationSerial(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name ExplorationSerial");
                else
                    LuaDLL.luaL_error(L, "attempt to index ExplorationSerial on a nil value");
            }

            // ExplorationSerial is stored through an int cast rather than Int16, so its setter
            // accepts values up to int's range.
            LuaScriptMgr.Push(L, obj.ExplorationSerial);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_RaremonsterRequieWorldLvl(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name RaremonsterRequieWorldLvl");
                else
                    LuaDLL.luaL_error(L, "attempt to index RaremonsterRequieWorldLvl on a nil value");
            }

            // Paired with a setter that also casts to int.
            LuaScriptMgr.Push(L, obj.RaremonsterRequieWorldLvl);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_MapRes(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name MapRes");
                else
                    LuaDLL.luaL_error(L, "attempt to index MapRes on a nil value");
            }

            // From this getter on, the fields are written by their setters with GetString, so Lua
            // reads back whatever string was last stored.
            LuaScriptMgr.Push(L, obj.MapRes);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_Respawn(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Respawn");
                else
                    LuaDLL.luaL_error(L, "attempt to index Respawn on a nil value");
            }

            // String field, written by set_Respawn through GetString.
            LuaScriptMgr.Push(L, obj.Respawn);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_RespawnPos(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name RespawnPos");
                else
                    LuaDLL.luaL_error(L, "attempt to index RespawnPos on a nil value");
            }

            // RespawnPos is written as a string by its setter, separate from the Vector3 array in
            // listRespawnPos.
            LuaScriptMgr.Push(L, obj.RespawnPos);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_ExplorationCombatList(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name ExplorationCombatList");
                else
                    LuaDLL.luaL_error(L, "attempt to index ExplorationCombatList on a nil value");
            }

            // String field, written by set_ExplorationCombatList through GetString.
            LuaScriptMgr.Push(L, obj.ExplorationCombatList);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_ExplorationGuide(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name ExplorationGuide");
                else
                    LuaDLL.luaL_error(L, "attempt to index ExplorationGuide on a nil value");
            }

            // String field, written by set_ExplorationGuide through GetString.
            LuaScriptMgr.Push(L, obj.ExplorationGuide);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_Fog(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Fog");
                else
                    LuaDLL.luaL_error(L, "attempt to index Fog on a nil value");
            }

            // Fog is written as a string by its setter, separate from the integer array in
            // listFogId.
            LuaScriptMgr.Push(L, obj.Fog);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_PlayerNumber(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name PlayerNumber");
                else
                    LuaDLL.luaL_error(L, "attempt to index PlayerNumber on a nil value");
            }

            // PlayerNumber is written as a string by its setter, separate from the integer array
            // in listPlayerNumber.
            LuaScriptMgr.Push(L, obj.PlayerNumber);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_Background(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Background");
                else
                    LuaDLL.luaL_error(L, "attempt to index Background on a nil value");
            }

            // The last field getter. Its setter also uses GetString.
            LuaScriptMgr.Push(L, obj.Background);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_listFogId(IntPtr L)
        {
            // The setters find their target at slot 1 exactly as the getters do, so a bad target
            // produces the same two messages on assignment as on reading.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name listFogId");
                else
                    LuaDLL.luaL_error(L, "attempt to index listFogId on a nil value");
            }

            // The new value is read from slot 3, and slot 2 is not used by this code. The array
            // built by GetArrayNumber<int> replaces the field as a whole rather than element by
            // element. The return of 0 tells Lua that nothing was pushed.
            obj.listFogId = LuaScriptMgr.GetArrayNumber<int>(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_listPlayerNumber(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name listPlayerNumber");
                else
                    LuaDLL.luaL_error(L, "attempt to index listPlayerNumber on a nil value");
            }

            // Same shape as set_listFogId. The whole int array is replaced from the Lua value at
            // slot 3.
            obj.listPlayerNumber = LuaScriptMgr.GetArrayNumber<int>(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_listRespawnPos(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name listRespawnPos");
                else
                    LuaDLL.luaL_error(L, "attempt to index listRespawnPos on a nil value");
            }

            // The only array field whose elements are objects rather than numbers, so
            // GetArrayObject<UnityEngine.Vector3> builds the array from slot 3.
            obj.listRespawnPos = LuaScriptMgr.GetArrayObject<UnityEngine.Vector3>(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_listRespawnId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name listRespawnId");
                else
                    LuaDLL.luaL_error(L, "attempt to index listRespawnId on a nil value");
            }

            // The last integer-array setter. Like the others, it reads the value at slot 3 and
            // returns no results.
            obj.listRespawnId = LuaScriptMgr.GetArrayNumber<int>(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_MapGuardian(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name MapGuardian");
                else
                    LuaDLL.luaL_error(L, "attempt to index MapGuardian on a nil value");
            }

            // The Lua number arrives as a double, and the explicit cast to Int16 truncates toward
            // zero. For example, 7.9 becomes 7 and -2.5 becomes -2. Values outside -32768 to 32767
            // do not fit, and C# leaves the result of such a conversion unspecified in an
            // unchecked context.
            obj.MapGuardian = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_CompareNotesMap(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name CompareNotesMap");
                else
                    LuaDLL.luaL_error(L, "attempt to index CompareNotesMap on a nil value");
            }

            // Same narrowing as set_MapGuardian. An assignment of 12.6 from Lua stores 12.
            obj.CompareNotesMap = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_GroupType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name GroupType");
                else
                    LuaDLL.luaL_error(L, "attempt to index GroupType on a nil value");
            }

            // GroupType takes the same Int16 truncation from the double at slot 3.
            obj.GroupType = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_GroupParam(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name GroupParam");
                else
                    LuaDLL.luaL_error(L, "attempt to index GroupParam on a nil value");
            }

            // GroupParam takes the same Int16 truncation. For example, 300.99 is stored as 300.
            obj.GroupParam = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_ExplorationSerial(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name ExplorationSerial");
                else
                    LuaDLL.luaL_error(L, "attempt to index ExplorationSerial on a nil value");
            }

            // The cast here is to int, so the range widens to about plus or minus 2.1 billion.
            // Truncation still applies: 123.99 is stored as 123.
            obj.ExplorationSerial = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_RaremonsterRequieWorldLvl(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name RaremonsterRequieWorldLvl");
                else
                    LuaDLL.luaL_error(L, "attempt to index RaremonsterRequieWorldLvl on a nil value");
            }

            // Also cast to int. A world level of 45.5 assigned from Lua is stored as 45.
            obj.RaremonsterRequieWorldLvl = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_MapRes(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name MapRes");
                else
                    LuaDLL.luaL_error(L, "attempt to index MapRes on a nil value");
            }

            // String fields take the value at slot 3 through GetString and store it unchanged. No
            // other check runs before the assignment.
            obj.MapRes = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_Respawn(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Respawn");
                else
                    LuaDLL.luaL_error(L, "attempt to index Respawn on a nil value");
            }

            // Same string path as set_MapRes.
            obj.Respawn = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_RespawnPos(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name RespawnPos");
                else
                    LuaDLL.luaL_error(L, "attempt to index RespawnPos on a nil value");
            }

            // Stored as a string through GetString. This does not touch the Vector3 array in
            // listRespawnPos.
            obj.RespawnPos = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_ExplorationCombatList(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name ExplorationCombatList");
                else
                    LuaDLL.luaL_error(L, "attempt to index ExplorationCombatList on a nil value");
            }

            // String assignment from slot 3, as for the other string fields.
            obj.ExplorationCombatList = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_ExplorationGuide(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name ExplorationGuide");
                else
                    LuaDLL.luaL_error(L, "attempt to index ExplorationGuide on a nil value");
            }

            // String assignment from slot 3, as for the other string fields.
            obj.ExplorationGuide = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_Fog(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Fog");
                else
                    LuaDLL.luaL_error(L, "attempt to index Fog on a nil value");
            }

            // Stores a string and leaves the integer array in listFogId unchanged.
            obj.Fog = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_PlayerNumber(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name PlayerNumber");
                else
                    LuaDLL.luaL_error(L, "attempt to index PlayerNumber on a nil value");
            }

            // Stores a string and leaves the integer array in listPlayerNumber unchanged.
            obj.PlayerNumber = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_Background(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Background");
                else
                    LuaDLL.luaL_error(L, "attempt to index Background on a nil value");
            }

            // The last setter. It takes the same GetString path and returns no results to Lua.
            obj.Background = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int ParseSelfClass(IntPtr L)
        {
            // The argument count is checked against 1 before the object is read. Lua's colon
            // syntax, as in cfg:ParseSelfClass(), supplies exactly that one argument: the instance
            // itself.
            LuaScriptMgr.CheckArgsCount(L, 1);
            // GetNetObjectSelf checks that argument 1 is a MELVERIX.MapCfg under that registered name
            // before the cast is used.
            MELVERIX.MapCfg obj = (MELVERIX.MapCfg)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.MapCfg");
            // The work runs on the C# object itself. The return of 0 means Lua gets no result and
            // sees only the changes ParseSelfClass makes to the object's state.
            obj.ParseSelfClass();
            return 0;
        }
    }
}
