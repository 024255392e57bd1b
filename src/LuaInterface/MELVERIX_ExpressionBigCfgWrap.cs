/*
 * Binds MELVERIX.ExpressionBigCfg records to Lua in the same shape as the other configuration
 * wrappers: Register hands the callbacks to LuaScriptMgr.RegisterLib, New builds an empty record
 * only when called without arguments, and each field accessor finds the record in stack slot 1.
 * Setters take the new value from slot 3 and push nothing, getters push one value. Icon and Time
 * are written as 16-bit integers, while Effect is a string.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Binds MELVERIX.ExpressionBigCfg to Lua with New, GetClassType and the fields Icon, Time and
    /// Effect. The accessors use the same null checks as the other configuration wrappers.
    /// </summary>
    public class MELVERIX_ExpressionBigCfgWrap
    {
        /// <summary>
        /// Set once on first use of the class; GetClassType pushes this Type to scripts on every
        /// call.
        /// </summary>
        private static System.Type classType = typeof(MELVERIX.ExpressionBigCfg);

        /// <summary>
        /// No state; Register and all callbacks are static.
        /// </summary>
        public MELVERIX_ExpressionBigCfgWrap()
        {
        }

        public static void Register(System.IntPtr L)
        {
            // Only two class-level functions are bound; the three fields are reached through the
            // LuaField array below.
            LuaMethod[] regs = new LuaMethod[]{
                new LuaMethod("New", _CreateMELVERIX_ExpressionBigCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
                new LuaField("Icon", get_Icon, set_Icon),
                new LuaField("Time", get_Time, set_Time),
                new LuaField("Effect", get_Effect, set_Effect),
            };

            // The string name is what scripts index. MELVERIX.CfgBase is named as the base type, as
            // for the other records.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.ExpressionBigCfg", typeof(MELVERIX.ExpressionBigCfg), regs, fields, typeof(MELVERIX.CfgBase));
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_ExpressionBigCfg(System.IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Any argument makes count nonzero: New(0) or New({}) raises the error below instead
            // of building a record.
            if (count == 0)
            {
                MELVERIX.ExpressionBigCfg obj = new MELVERIX.ExpressionBigCfg();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.ExpressionBigCfg.New");
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int GetClassType(System.IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_Icon(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExpressionBigCfg obj = (MELVERIX.ExpressionBigCfg)o;
            // The null guard runs before the read below; luaL_error leaves the method, so obj.Icon
            // is read only on a real record.
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Icon");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.Icon);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_Time(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExpressionBigCfg obj = (MELVERIX.ExpressionBigCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Time");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Time on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.Time);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_Effect(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExpressionBigCfg obj = (MELVERIX.ExpressionBigCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Effect");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Effect on a nil value");
                }
            }

            // The three getters differ only in the property read and the name in the error text.
            LuaScriptMgr.Push(L, obj.Effect);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_Icon(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExpressionBigCfg obj = (MELVERIX.ExpressionBigCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Icon");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
                }
            }

            // The cast narrows the Lua number to Int16, which holds -32768 through 32767; a
            // fraction is truncated, so 12.8 stores 12.
            obj.Icon = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_Time(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExpressionBigCfg obj = (MELVERIX.ExpressionBigCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Time");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Time on a nil value");
                }
            }

            // Time takes the same Int16 conversion as Icon; a value such as 40000 lies past the
            // 16-bit range and does not keep its value.
            obj.Time = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_Effect(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExpressionBigCfg obj = (MELVERIX.ExpressionBigCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Effect");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Effect on a nil value");
                }
            }

            // Effect is the only string field of this record; it is read from slot 3 with
            // GetString and assigned directly.
            obj.Effect = LuaScriptMgr.GetString(L, 3);
            return 0;
        }
    }
}
