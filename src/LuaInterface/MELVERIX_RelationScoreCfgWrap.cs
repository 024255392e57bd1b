/*
 * Binds a two-member configuration record into a Lua state, registered as
 * MELVERIX.RelationScoreCfg with MELVERIX.CfgBase as its parent type. New builds an instance only
 * when it is called without arguments, and GetClassType returns the cached Type. The Level and
 * NeedScore accessors read the receiver from stack slot 1 and raise a Lua error when it is nil or
 * a plain table. Both members are integers written from slot 3 through an int cast.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.RelationScoreCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_RelationScoreCfgWrap
    {
        /// <summary>
        /// Shared by Register and GetClassType, so both report the same Type object.
        /// </summary>
        static Type classType = typeof(MELVERIX.RelationScoreCfg);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_RelationScoreCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
                new LuaField("Level", get_Level, set_Level),
                new LuaField("NeedScore", get_NeedScore, set_NeedScore),
            };

            // CfgBase is named as the parent type, as in the recharge wrapper, and the string is
            // the name Lua uses to reach the class.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.RelationScoreCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_RelationScoreCfg(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Any argument count other than zero goes to the error branch, so New(5) fails instead
            // of setting a level.
            if (count == 0)
            {
                MELVERIX.RelationScoreCfg obj = new MELVERIX.RelationScoreCfg();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error does not return normally, so the return 0 after it is reached only in
                // form.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.RelationScoreCfg.New");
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
        static int get_Level(IntPtr L)
        {
            // GetLuaObject gives null for both a nil receiver and a plain table, and the branch
            // below separates the two for the message.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Level");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
            }

            MELVERIX.RelationScoreCfg obj = (MELVERIX.RelationScoreCfg)o;
            LuaScriptMgr.Push(L, obj.Level);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Level(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Level");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
            }

            MELVERIX.RelationScoreCfg obj = (MELVERIX.RelationScoreCfg)o;
            // The value in slot 3 is truncated toward zero, so a level of 3.8 is stored as 3.
            obj.Level = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_NeedScore(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name NeedScore");
                else
                    return LuaDLL.luaL_error(L, "attempt to index NeedScore on a nil value");
            }

            MELVERIX.RelationScoreCfg obj = (MELVERIX.RelationScoreCfg)o;
            // Pushes the stored integer as the single result, matching the return of 1.
            LuaScriptMgr.Push(L, obj.NeedScore);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_NeedScore(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name NeedScore");
                else
                    return LuaDLL.luaL_error(L, "attempt to index NeedScore on a nil value");
            }

            MELVERIX.RelationScoreCfg obj = (MELVERIX.RelationScoreCfg)o;
            // Same truncating conversion as Level, so a required score of 1500.5 is stored as
            // 1500.
            obj.NeedScore = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }
    }
}
