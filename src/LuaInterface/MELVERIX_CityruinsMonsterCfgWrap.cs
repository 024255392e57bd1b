/*
 * Exposes MELVERIX.CityruinsMonsterCfg to Lua with a stack-based callback scheme. Register binds
 * New and GetClassType and a field table of three getter and setter pairs, then hands them to
 * LuaScriptMgr.RegisterLib. Getters take the instance from stack slot 1 and push one value.
 * Setters take the instance from slot 1 and the new value from slot 3, truncating that value to
 * Int32. A null instance makes any field callback raise a Lua error whose text depends on whether
 * slot 1 is a table.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Lua binding for MELVERIX.CityruinsMonsterCfg. Its three Int32 fields, Type, MonsterId and
    /// KeyNum, are each readable and writable from scripts.
    /// </summary>
    public class MELVERIX_CityruinsMonsterCfgWrap
    {
        public MELVERIX_CityruinsMonsterCfgWrap()
        {
        }


        /// <summary>
        /// Read only by GetClassType, so scripts can obtain the Type without first creating an
        /// instance.
        /// </summary>
        static Type classType = typeof(MELVERIX.CityruinsMonsterCfg);
        /// <summary>
        /// Registers under the name "MELVERIX.CityruinsMonsterCfg" with CfgBase as the base type. The
        /// field list covers only this class's own members.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_CityruinsMonsterCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // These names are the member names scripts index, and each must be paired with the
            // getter and setter of the same member.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Type", get_Type, set_Type),
                new LuaField("MonsterId", get_MonsterId, set_MonsterId),
                new LuaField("KeyNum", get_KeyNum, set_KeyNum),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.CityruinsMonsterCfg", typeof(MELVERIX.CityruinsMonsterCfg), regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// Accepts no arguments: lua_gettop reports the argument count, so New() returns one fresh
        /// object and New(1) raises an error. A colon call passes the class table as an argument
        /// and is rejected the same way.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_CityruinsMonsterCfg(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.CityruinsMonsterCfg obj = new MELVERIX.CityruinsMonsterCfg();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.CityruinsMonsterCfg.New");
            }

            return 0;
        }

        /// <summary>
        /// Pushes the cached System.Type for MELVERIX.CityruinsMonsterCfg, not an instance.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// The member named Type is an Int32 field of the config, unrelated to the System.Type that
        /// GetClassType returns.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Type(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsMonsterCfg obj = (MELVERIX.CityruinsMonsterCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A Lua table in slot 1 gets the unknown-member message; any other non-object
                // value, including nil, gets the nil-index message.
                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Type");
                else
                    LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
            }

            // Reached only for a non-null instance, since luaL_error does not return normally; one
            // value is pushed and 1 is returned.
            LuaScriptMgr.Push(L, obj.Type);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_MonsterId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsMonsterCfg obj = (MELVERIX.CityruinsMonsterCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name MonsterId");
                else
                    LuaDLL.luaL_error(L, "attempt to index MonsterId on a nil value");
            }

            LuaScriptMgr.Push(L, obj.MonsterId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_KeyNum(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsMonsterCfg obj = (MELVERIX.CityruinsMonsterCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name KeyNum");
                else
                    LuaDLL.luaL_error(L, "attempt to index KeyNum on a nil value");
            }

            LuaScriptMgr.Push(L, obj.KeyNum);
            return 1;
        }

        /// <summary>
        /// Write callback for Type: slot 1 holds the instance and slot 3 the new value, and slot 2
        /// is not read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Type(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsMonsterCfg obj = (MELVERIX.CityruinsMonsterCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Type");
                else
                    LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
            }

            // The explicit Int32 cast drops any fraction toward zero, so 4.8 is stored as 4 and
            // -4.8 as -4. Returning 0 pushes no result.
            obj.Type = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_MonsterId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsMonsterCfg obj = (MELVERIX.CityruinsMonsterCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name MonsterId");
                else
                    LuaDLL.luaL_error(L, "attempt to index MonsterId on a nil value");
            }

            // MonsterId is narrowed the same way, so a script passing 1001.5 stores 1001.
            obj.MonsterId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_KeyNum(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.CityruinsMonsterCfg obj = (MELVERIX.CityruinsMonsterCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name KeyNum");
                else
                    LuaDLL.luaL_error(L, "attempt to index KeyNum on a nil value");
            }

            // KeyNum follows the same Int32 truncation; a value of 2.99 is stored as 2.
            obj.KeyNum = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }
    }
}
