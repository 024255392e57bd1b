/*
 * Exposes MELVERIX.CumulativeLoginCfg to Lua through static stack callbacks that Register passes
 * to LuaScriptMgr.RegisterLib, with CfgBase as the base type. The field table binds six members,
 * three Id and Num reward pairs, each to a getter that pushes the value and a setter that stores
 * it. Getters read the instance from stack slot 1 and return one result. Setters read the instance
 * from slot 1 and the new value from slot 3, and return none. Reward1Id is read with GetString,
 * while the other five are read as numbers and truncated to Int32.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Lua binding for MELVERIX.CumulativeLoginCfg, holding three reward slots that each have an Id and
    /// a Num. Reward1Id is a string while Reward2Id and Reward3Id are Int32, so scripts must treat
    /// slot 1 differently.
    /// </summary>
    public class MELVERIX_CumulativeLoginCfgWrap
    {
        public MELVERIX_CumulativeLoginCfgWrap()
        {
        }


        /// <summary>
        /// Pushed by GetClassType; it is the System.Type object, shared by every call and never an
        /// instance.
        /// </summary>
        static Type classType = typeof(MELVERIX.CumulativeLoginCfg);
        /// <summary>
        /// Registers under the name "MELVERIX.CumulativeLoginCfg". It must run on the Lua state
        /// before any script refers to that name, since the callbacks are reachable only through
        /// these tables.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_CumulativeLoginCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Reward1Id is listed last, after the other five; each entry binds one name to the
            // getter and setter of that same member.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Reward1Num", get_Reward1Num, set_Reward1Num),
                new LuaField("Reward2Id", get_Reward2Id, set_Reward2Id),
                new LuaField("Reward2Num", get_Reward2Num, set_Reward2Num),
                new LuaField("Reward3Id", get_Reward3Id, set_Reward3Id),
                new LuaField("Reward3Num", get_Reward3Num, set_Reward3Num),
                new LuaField("Reward1Id", get_Reward1Id, set_Reward1Id),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.CumulativeLoginCfg", typeof(MELVERIX.CumulativeLoginCfg), regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// Accepts only an empty argument list, because lua_gettop counts the arguments. New()
        /// yields one object and returns 1. New("a"), or a colon call that passes the class table,
        /// sees a count of 1 and raises an error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_CumulativeLoginCfg(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.CumulativeLoginCfg obj = new MELVERIX.CumulativeLoginCfg();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.CumulativeLoginCfg.New");
            }

            return 0;
        }

        /// <summary>
        /// Ignores any arguments and always pushes exactly one value, the cached classType.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Read callback for Reward1Num; the six getters in this class share these steps and differ
        /// only in the member name and value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Reward1Num(IntPtr L)
        {
            // Slot 1 holds the object being indexed; GetLuaObject maps it back to a C# object, and
            // a null result is handled below.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CumulativeLoginCfg obj = (MELVERIX.CumulativeLoginCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A Lua table in slot 1 gets the unknown-member message; nil or another non-object
                // value gets the nil-index message. Either call raises a Lua error and does not
                // return normally, so the push below never sees null.
                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Reward1Num");
                else
                    LuaDLL.luaL_error(L, "attempt to index Reward1Num on a nil value");
            }

            LuaScriptMgr.Push(L, obj.Reward1Num);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Reward2Id(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CumulativeLoginCfg obj = (MELVERIX.CumulativeLoginCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Reward2Id");
                else
                    LuaDLL.luaL_error(L, "attempt to index Reward2Id on a nil value");
            }

            // Reward2Id is numeric, unlike Reward1Id, so a script comparing slot ids gets a number
            // from this getter and a string from get_Reward1Id.
            LuaScriptMgr.Push(L, obj.Reward2Id);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Reward2Num(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CumulativeLoginCfg obj = (MELVERIX.CumulativeLoginCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Reward2Num");
                else
                    LuaDLL.luaL_error(L, "attempt to index Reward2Num on a nil value");
            }

            LuaScriptMgr.Push(L, obj.Reward2Num);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Reward3Id(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CumulativeLoginCfg obj = (MELVERIX.CumulativeLoginCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Reward3Id");
                else
                    LuaDLL.luaL_error(L, "attempt to index Reward3Id on a nil value");
            }

            LuaScriptMgr.Push(L, obj.Reward3Id);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Reward3Num(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CumulativeLoginCfg obj = (MELVERIX.CumulativeLoginCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Reward3Num");
                else
                    LuaDLL.luaL_error(L, "attempt to index Reward3Num on a nil value");
            }

            LuaScriptMgr.Push(L, obj.Reward3Num);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Reward1Id(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CumulativeLoginCfg obj = (MELVERIX.CumulativeLoginCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Reward1Id");
                else
                    LuaDLL.luaL_error(L, "attempt to index Reward1Id on a nil value");
            }

            // Pushes Reward1Id, the one string-valued field in this binding.
            LuaScriptMgr.Push(L, obj.Reward1Id);
            return 1;
        }

        /// <summary>
        /// Write callback for Reward1Num: the instance comes from slot 1 and the new value from
        /// slot 3, and slot 2 is not read. Every setter here returns 0 because it pushes nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Reward1Num(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CumulativeLoginCfg obj = (MELVERIX.CumulativeLoginCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Reward1Num");
                else
                    LuaDLL.luaL_error(L, "attempt to index Reward1Num on a nil value");
            }

            // The explicit Int32 cast drops any fraction toward zero: 10.9 is stored as 10 and
            // -1.5 as -1.
            obj.Reward1Num = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Reward2Id(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CumulativeLoginCfg obj = (MELVERIX.CumulativeLoginCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Reward2Id");
                else
                    LuaDLL.luaL_error(L, "attempt to index Reward2Id on a nil value");
            }

            // Reward2Id is set from a number with the same truncation, so 5001.7 becomes 5001.
            obj.Reward2Id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Reward2Num(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CumulativeLoginCfg obj = (MELVERIX.CumulativeLoginCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Reward2Num");
                else
                    LuaDLL.luaL_error(L, "attempt to index Reward2Num on a nil value");
            }

            obj.Reward2Num = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Reward3Id(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CumulativeLoginCfg obj = (MELVERIX.CumulativeLoginCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Reward3Id");
                else
                    LuaDLL.luaL_error(L, "attempt to index Reward3Id on a nil value");
            }

            // Reward3Id uses the same numeric path as Reward2Id, not the string path of Reward1Id.
            obj.Reward3Id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Reward3Num(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CumulativeLoginCfg obj = (MELVERIX.CumulativeLoginCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Reward3Num");
                else
                    LuaDLL.luaL_error(L, "attempt to index Reward3Num on a nil value");
            }

            // Reward3Num is truncated like the other counts; 3.2 is stored as 3.
            obj.Reward3Num = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Reward1Id(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CumulativeLoginCfg obj = (MELVERIX.CumulativeLoginCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Reward1Id");
                else
                    LuaDLL.luaL_error(L, "attempt to index Reward1Id on a nil value");
            }

            // Unlike the other five setters, this reads slot 3 with GetString and assigns the
            // result directly, with no numeric cast or truncation.
            obj.Reward1Id = LuaScriptMgr.GetString(L, 3);
            return 0;
        }
    }
}
