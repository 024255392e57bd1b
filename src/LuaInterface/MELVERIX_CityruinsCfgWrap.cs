/*
 * Exposes MELVERIX.CityruinsCfg to Lua scripts through static callbacks that take only the Lua
 * state pointer and work on its stack. Register pairs New and GetClassType with their callbacks
 * and pairs each of five field names with a getter and a setter. It then hands both tables to
 * LuaScriptMgr.RegisterLib. Getters read the instance from stack slot 1 and push one value.
 * Setters read the instance from slot 1 and the new value from slot 3, and push nothing. Every
 * field callback raises a Lua error instead of touching a null instance, and the cached classType
 * is the only shared state.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Lua binding for MELVERIX.CityruinsCfg. It exposes a no-argument constructor, the class type, and
    /// five numeric fields as get/set pairs.
    /// </summary>
    public class MELVERIX_CityruinsCfgWrap
    {
        public MELVERIX_CityruinsCfgWrap()
        {
        }


        /// <summary>
        /// Cached once and pushed by GetClassType; it is the System.Type object itself, never an
        /// instance of the config class.
        /// </summary>
        static Type classType = typeof(MELVERIX.CityruinsCfg);
        /// <summary>
        /// Must run on a live Lua state before scripts use the "MELVERIX.CityruinsCfg" name. CfgBase is
        /// passed as the base type, so only this class's own fields are listed below.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Each entry pairs the name scripts call with a static callback; callbacks must keep
            // the LuaCSFunction shape and return how many results they pushed.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_CityruinsCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each LuaField binds one member name to its getter and setter, and both must belong
            // to that same member, or a script would read one field and write another.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("AccessKeyNum", get_AccessKeyNum, set_AccessKeyNum),
                new LuaField("IsPvp", get_IsPvp, set_IsPvp),
                new LuaField("Map", get_Map, set_Map),
                new LuaField("PositionToFormerStory", get_PositionToFormerStory, set_PositionToFormerStory),
                new LuaField("PositionToNextStory", get_PositionToNextStory, set_PositionToNextStory),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.CityruinsCfg", typeof(MELVERIX.CityruinsCfg), regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// Builds an instance only when called with no arguments. lua_gettop gives the argument
        /// count: CityruinsCfg.New() sees 0 and gets one new object back. New(5), or a colon call
        /// such as CityruinsCfg:New() that passes the class table as an argument, sees 1 and raises
        /// an error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_CityruinsCfg(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.CityruinsCfg obj = new MELVERIX.CityruinsCfg();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.CityruinsCfg.New");
            }

            // Reached only after luaL_error, which raises a Lua error and does not return
            // normally; the line exists because C# needs every path to return a value.
            return 0;
        }

        /// <summary>
        /// Ignores the stack contents and always pushes exactly one value, the cached classType.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Read callback for AccessKeyNum; the other four getters follow the same steps and differ
        /// only in the member name and the value pushed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_AccessKeyNum(IntPtr L)
        {
            // GetLuaObject maps stack slot 1, the object being indexed, back to a C# object; the
            // null check below covers the case where it yields none.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsCfg obj = (MELVERIX.CityruinsCfg)o;

            // luaL_error does not return normally, so the push below runs only for a non-null
            // instance.
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A Lua table in slot 1 gets the unknown-member message; nil or any other
                // non-object value gets the nil-index message.
                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name AccessKeyNum");
                else
                    LuaDLL.luaL_error(L, "attempt to index AccessKeyNum on a nil value");
            }

            LuaScriptMgr.Push(L, obj.AccessKeyNum);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsPvp(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsCfg obj = (MELVERIX.CityruinsCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name IsPvp");
                else
                    LuaDLL.luaL_error(L, "attempt to index IsPvp on a nil value");
            }

            // The setter stores IsPvp through an Int16 cast, so scripts exchange it as a number
            // rather than a Lua boolean.
            LuaScriptMgr.Push(L, obj.IsPvp);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Map(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsCfg obj = (MELVERIX.CityruinsCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Map");
                else
                    LuaDLL.luaL_error(L, "attempt to index Map on a nil value");
            }

            LuaScriptMgr.Push(L, obj.Map);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PositionToFormerStory(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsCfg obj = (MELVERIX.CityruinsCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name PositionToFormerStory");
                else
                    LuaDLL.luaL_error(L, "attempt to index PositionToFormerStory on a nil value");
            }

            LuaScriptMgr.Push(L, obj.PositionToFormerStory);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PositionToNextStory(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsCfg obj = (MELVERIX.CityruinsCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name PositionToNextStory");
                else
                    LuaDLL.luaL_error(L, "attempt to index PositionToNextStory on a nil value");
            }

            LuaScriptMgr.Push(L, obj.PositionToNextStory);
            return 1;
        }

        /// <summary>
        /// Write callback for AccessKeyNum: the instance is read from slot 1 and the new value from
        /// slot 3, while slot 2 is left unread.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_AccessKeyNum(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsCfg obj = (MELVERIX.CityruinsCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name AccessKeyNum");
                else
                    LuaDLL.luaL_error(L, "attempt to index AccessKeyNum on a nil value");
            }

            // The number is narrowed with an explicit Int16 cast, which drops any fraction: 7.9 is
            // stored as 7 and -2.5 as -2. Returning 0 means the assignment pushes no result.
            obj.AccessKeyNum = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_IsPvp(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsCfg obj = (MELVERIX.CityruinsCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name IsPvp");
                else
                    LuaDLL.luaL_error(L, "attempt to index IsPvp on a nil value");
            }

            // IsPvp is also narrowed to Int16, so it takes numbers such as 0 or 1, with any
            // fraction dropped.
            obj.IsPvp = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Map(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsCfg obj = (MELVERIX.CityruinsCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Map");
                else
                    LuaDLL.luaL_error(L, "attempt to index Map on a nil value");
            }

            // Map and the two Position fields use an Int32 cast instead, with the same truncation
            // toward zero: 12.7 is stored as 12.
            obj.Map = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PositionToFormerStory(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsCfg obj = (MELVERIX.CityruinsCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name PositionToFormerStory");
                else
                    LuaDLL.luaL_error(L, "attempt to index PositionToFormerStory on a nil value");
            }

            obj.PositionToFormerStory = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PositionToNextStory(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsCfg obj = (MELVERIX.CityruinsCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name PositionToNextStory");
                else
                    LuaDLL.luaL_error(L, "attempt to index PositionToNextStory on a nil value");
            }

            // Same Int32 narrowing as set_Map; like every setter here it returns 0 because nothing
            // is pushed.
            obj.PositionToNextStory = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }
    }
}
