/*
 * Binds MELVERIX.MiscCfg to Lua. Register builds one table of two static functions and one table
 * of four field accessors, then hands both to LuaScriptMgr.RegisterLib under the name
 * MELVERIX.MiscCfg, with MELVERIX.CfgBase given as the base type. Scripts call New to get a fresh
 * instance, then read or write Para1, Para2, Para3 and ClientPara1 through the get_ and set_
 * callbacks. Each accessor finds its target object in stack slot 1, and each setter reads the new
 * value from slot 3 as a string. Register must run on a Lua state before any of these names can be
 * used from scripts there.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.MiscCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_MiscCfgWrap
    {
        /// <summary>
        /// The Type handed to RegisterLib and returned to Lua by GetClassType. Both read this one
        /// static value, so it stays the same for every Lua state the class is registered on.
        /// </summary>
        static Type classType = typeof(MELVERIX.MiscCfg);

        /// <summary>
        /// Registers the class on the Lua state L. The names in regs and fields are the exact keys
        /// scripts use. A field missing from the fields array cannot be read or written from Lua,
        /// even though its callbacks exist below.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_MiscCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
                new LuaField("Para1", get_Para1, set_Para1),
                new LuaField("Para2", get_Para2, set_Para2),
                new LuaField("Para3", get_Para3, set_Para3),
                new LuaField("ClientPara1", get_ClientPara1, set_ClientPara1),
            };

            // Passes the dotted library name, the reflected type, both tables and CfgBase as the
            // parent type. Renaming the string changes the name scripts must use to reach the
            // class.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.MiscCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// Lua-callable constructor. The attribute lets native code call this static method
        /// directly, which matters on ahead-of-time compiled platforms. Only a call with no
        /// arguments succeeds: New() pushes one new MiscCfg and returns 1 to tell Lua one result is
        /// on the stack.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_MiscCfg(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.MiscCfg obj = new MELVERIX.MiscCfg();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Any argument count above zero ends here. For example, New(5) sees a count of 1
                // and raises a Lua error that names this method.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.MiscCfg.New");
            }

            return 0;
        }

        /// <summary>
        /// Pushes the reflected MiscCfg Type and returns 1, so scripts get one value back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Getter for Para1. Slot 1 holds the object being indexed. If it does not map to a C#
        /// object, the call fails instead of pushing a value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Para1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                // Picks the error text from the Lua type in slot 1. A plain table is reported as
                // having no member named Para1, and anything else is reported as indexing a nil
                // value.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para1 on a nil value");
            }

            // A direct cast, so an object of another class in slot 1 raises an
            // InvalidCastException instead of a Lua error.
            MELVERIX.MiscCfg obj = (MELVERIX.MiscCfg)o;
            LuaScriptMgr.Push(L, obj.Para1);
            return 1;
        }

        /// <summary>
        /// Setter for Para1. It follows the field-assignment stack layout, with the object in slot
        /// 1, the key in slot 2 and the value in slot 3. It returns 0 because nothing is pushed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Para1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para1 on a nil value");
            }

            MELVERIX.MiscCfg obj = (MELVERIX.MiscCfg)o;
            // Slot 3 holds the assigned value and is read as a string. Slot 2, the key, is never
            // read.
            obj.Para1 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Para2, with the same slot 1 checks and error texts as get_Para1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Para2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para2 on a nil value");
            }

            MELVERIX.MiscCfg obj = (MELVERIX.MiscCfg)o;
            LuaScriptMgr.Push(L, obj.Para2);
            return 1;
        }

        /// <summary>
        /// Setter for Para2. It stores the string in slot 3, as set_Para1 does.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Para2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para2 on a nil value");
            }

            MELVERIX.MiscCfg obj = (MELVERIX.MiscCfg)o;
            obj.Para2 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Para3, with the same checks as the other getters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Para3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para3 on a nil value");
            }

            MELVERIX.MiscCfg obj = (MELVERIX.MiscCfg)o;
            LuaScriptMgr.Push(L, obj.Para3);
            return 1;
        }

        /// <summary>
        /// Setter for Para3. It reads slot 3 as a string and returns 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Para3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para3 on a nil value");
            }

            MELVERIX.MiscCfg obj = (MELVERIX.MiscCfg)o;
            obj.Para3 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for ClientPara1. It pushes one value after the slot 1 check.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ClientPara1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ClientPara1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ClientPara1 on a nil value");
            }

            MELVERIX.MiscCfg obj = (MELVERIX.MiscCfg)o;
            LuaScriptMgr.Push(L, obj.ClientPara1);
            return 1;
        }

        /// <summary>
        /// Setter for ClientPara1, the last field registered. It stores the string in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ClientPara1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ClientPara1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ClientPara1 on a nil value");
            }

            MELVERIX.MiscCfg obj = (MELVERIX.MiscCfg)o;
            obj.ClientPara1 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }
    }
}
