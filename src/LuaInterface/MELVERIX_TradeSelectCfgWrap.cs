/*
 * Binds MELVERIX.TradeSelectCfg into Lua. Register builds a method list and a field list and
 * passes both to LuaScriptMgr.RegisterLib, with MELVERIX.CfgBase as the base type. Every callback
 * works on the Lua stack of state L, expects the target object in slot 1, and returns the number
 * of values it pushed.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.TradeSelectCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_TradeSelectCfgWrap
    {
        /// <summary>
        /// Shared by Register, which hands it to RegisterLib, and by GetClassType, which pushes it
        /// back to Lua, so both report the same Type.
        /// </summary>
        static Type classType = typeof(MELVERIX.TradeSelectCfg);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_TradeSelectCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each Lua field name is paired with its read callback and its write callback, defined
            // below.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Icon", get_Icon, set_Icon),
                new LuaField("Group", get_Group, set_Group),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.TradeSelectCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_TradeSelectCfg(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Only a bare call works. TradeSelectCfg.New() has count 0 and gets a new object,
            // while TradeSelectCfg:New() passes the table as self, which makes count 1 and raises
            // the error.
            if (count == 0)
            {
                MELVERIX.TradeSelectCfg obj = new MELVERIX.TradeSelectCfg();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error and never returns, so the return 0 below is not
                // reached.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.TradeSelectCfg.New");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Icon(IntPtr L)
        {
            // A null result means no C# object is bound to slot 1. It is checked before the cast
            // so the cast never sees null.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A table with no bound object gets the unknown-member message; any other value,
                // nil included, gets the nil-index message.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Icon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
            }

            MELVERIX.TradeSelectCfg obj = (MELVERIX.TradeSelectCfg)o;
            LuaScriptMgr.Push(L, obj.Icon);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Icon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Icon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
            }

            MELVERIX.TradeSelectCfg obj = (MELVERIX.TradeSelectCfg)o;
            // Slot 3 holds the assigned value, and the cast truncates toward zero, so 4.9 stores 4
            // and -1.5 stores -1.
            obj.Icon = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Group(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Group");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Group on a nil value");
            }

            MELVERIX.TradeSelectCfg obj = (MELVERIX.TradeSelectCfg)o;
            LuaScriptMgr.Push(L, obj.Group);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Group(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Group");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Group on a nil value");
            }

            MELVERIX.TradeSelectCfg obj = (MELVERIX.TradeSelectCfg)o;
            obj.Group = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }
    }
}
