/*
 * Connects MELVERIX.FallenWelfareCfg records to Lua: Register publishes the constructor, the type
 * query and the field accessors under the name "MELVERIX.FallenWelfareCfg" with MELVERIX.CfgBase
 * as base type. A script creates a record with New(), and each later field read or write runs one
 * of the static callbacks, which take the record from stack slot 1 and, on a write, the value from
 * slot 3. When slot 1 yields no record, the callback stops with a Lua error whose text depends on
 * whether slot 1 is a table.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Binds MELVERIX.FallenWelfareCfg to Lua with New, GetClassType and six fields. NpcId, MapId,
    /// TotalLimit and EachLimit are numbers truncated to int. PositionRange and OpenFx are strings.
    /// </summary>
    public class MELVERIX_FallenWelfareCfgWrap
    {
        /// <summary>
        /// Set once; GetClassType pushes this Type to scripts on every call.
        /// </summary>
        private static System.Type classType = typeof(MELVERIX.FallenWelfareCfg);

        /// <summary>
        /// Holds no state; all members are static, so no instance is needed.
        /// </summary>
        public MELVERIX_FallenWelfareCfgWrap()
        {
        }

        public static void Register(System.IntPtr L)
        {
            // Only two class-level functions are bound; scripts reach the fields through the array
            // below, not through methods.
            LuaMethod[] regs = new LuaMethod[]{
                new LuaMethod("New", _CreateMELVERIX_FallenWelfareCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Adding a field needs a getter, a setter and a line here, since this array is where
            // the accessors are handed to RegisterLib.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("NpcId", get_NpcId, set_NpcId),
                new LuaField("MapId", get_MapId, set_MapId),
                new LuaField("TotalLimit", get_TotalLimit, set_TotalLimit),
                new LuaField("EachLimit", get_EachLimit, set_EachLimit),
                new LuaField("PositionRange", get_PositionRange, set_PositionRange),
                new LuaField("OpenFx", get_OpenFx, set_OpenFx),
            };

            // Register must run on the state L before scripts index "MELVERIX.FallenWelfareCfg";
            // the name string here is what they index.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.FallenWelfareCfg", typeof(MELVERIX.FallenWelfareCfg), regs, fields, typeof(MELVERIX.CfgBase));
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_FallenWelfareCfg(System.IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Example: New() has count 0 and returns one record; New(3) has count 1 and goes to
            // the error branch.
            if (count == 0)
            {
                MELVERIX.FallenWelfareCfg obj = new MELVERIX.FallenWelfareCfg();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // The message names the method, so the script error shows which call got the wrong
                // arguments.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.FallenWelfareCfg.New");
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
        private static int get_NpcId(System.IntPtr L)
        {
            // Slot 1 is the record the script indexed; a null result takes the error path below.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.FallenWelfareCfg obj = (MELVERIX.FallenWelfareCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                // A Lua table in slot 1 is a value but not a bound record, so the message reports
                // an unknown member instead of a nil index.
                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name NpcId");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index NpcId on a nil value");
                }
            }

            // Only a non-null record reaches this read, because luaL_error leaves the callback.
            LuaScriptMgr.Push(L, obj.NpcId);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_MapId(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.FallenWelfareCfg obj = (MELVERIX.FallenWelfareCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name MapId");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index MapId on a nil value");
                }
            }

            // MapId is pushed as stored; the getter does no lookup on it.
            LuaScriptMgr.Push(L, obj.MapId);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_TotalLimit(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.FallenWelfareCfg obj = (MELVERIX.FallenWelfareCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name TotalLimit");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index TotalLimit on a nil value");
                }
            }

            // TotalLimit and EachLimit are returned as stored; no relation between the two is
            // checked in this wrapper.
            LuaScriptMgr.Push(L, obj.TotalLimit);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_EachLimit(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.FallenWelfareCfg obj = (MELVERIX.FallenWelfareCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name EachLimit");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index EachLimit on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.EachLimit);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_PositionRange(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.FallenWelfareCfg obj = (MELVERIX.FallenWelfareCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name PositionRange");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index PositionRange on a nil value");
                }
            }

            // PositionRange is returned as the stored string; any structure inside it is not
            // parsed here.
            LuaScriptMgr.Push(L, obj.PositionRange);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_OpenFx(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.FallenWelfareCfg obj = (MELVERIX.FallenWelfareCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name OpenFx");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index OpenFx on a nil value");
                }
            }

            // The last getter; the setters below repeat the same slot 1 guard.
            LuaScriptMgr.Push(L, obj.OpenFx);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_NpcId(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.FallenWelfareCfg obj = (MELVERIX.FallenWelfareCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name NpcId");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index NpcId on a nil value");
                }
            }

            // The number in slot 3 is cast to int, truncating toward zero: 1001.6 stores 1001 and
            // -3.5 stores -3.
            obj.NpcId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_MapId(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.FallenWelfareCfg obj = (MELVERIX.FallenWelfareCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name MapId");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index MapId on a nil value");
                }
            }

            // MapId uses the same truncating cast; slot 2 is not read by any setter in this class.
            obj.MapId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_TotalLimit(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.FallenWelfareCfg obj = (MELVERIX.FallenWelfareCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name TotalLimit");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index TotalLimit on a nil value");
                }
            }

            // TotalLimit is set on its own, independent of EachLimit.
            obj.TotalLimit = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_EachLimit(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.FallenWelfareCfg obj = (MELVERIX.FallenWelfareCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name EachLimit");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index EachLimit on a nil value");
                }
            }

            // Zero results are reported; the script gets nothing back from an assignment.
            obj.EachLimit = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_PositionRange(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.FallenWelfareCfg obj = (MELVERIX.FallenWelfareCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name PositionRange");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index PositionRange on a nil value");
                }
            }

            // PositionRange is stored as the string GetString reads from slot 3; no parsing
            // happens in this method.
            obj.PositionRange = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_OpenFx(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.FallenWelfareCfg obj = (MELVERIX.FallenWelfareCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name OpenFx");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index OpenFx on a nil value");
                }
            }

            // OpenFx is the last string field; the callback returns 0 because a write pushes
            // nothing.
            obj.OpenFx = LuaScriptMgr.GetString(L, 3);
            return 0;
        }
    }
}
