/*
 * Lets Lua scripts create and edit MELVERIX.PersonalZoneSkinCfg objects. Register installs a
 * constructor, a type query and three field accessors under the Lua name
 * "MELVERIX.PersonalZoneSkinCfg", passing MELVERIX.CfgBase as the base type. Each accessor takes
 * the object from Lua stack slot 1 and raises a Lua error when no wrapped object is found there;
 * otherwise it reads or writes one field. Getters push one value and return 1, and setters read
 * the new value from slot 3 and return 0. Register must run on a Lua state before scripts use the
 * name.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.PersonalZoneSkinCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_PersonalZoneSkinCfgWrap
    {
        /// <summary>
        /// Cached Type given both to RegisterLib and to GetClassType, so the two always report the
        /// same type.
        /// </summary>
        static Type classType = typeof(MELVERIX.PersonalZoneSkinCfg);

        /// <summary>
        /// Builds the method and field tables for the state L and hands them to RegisterLib; the
        /// tables are rebuilt on every call, and classType is the only shared value.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_PersonalZoneSkinCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each entry binds a script-visible name to the getter and setter defined below; the
            // error messages in those accessors repeat the name as literal text, so a rename
            // touches both places.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("RequirePopularity", get_RequirePopularity, set_RequirePopularity),
                new LuaField("Icon", get_Icon, set_Icon),
                new LuaField("ZoneSkin", get_ZoneSkin, set_ZoneSkin),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.PersonalZoneSkinCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// Implements New. lua_gettop counts the arguments, so New() builds one object and returns
        /// it as a single result, while New(1) or New(nil) counts as one argument and raises the
        /// error. luaL_error unwinds the Lua call instead of returning to this code.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_PersonalZoneSkinCfg(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.PersonalZoneSkinCfg obj = new MELVERIX.PersonalZoneSkinCfg();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.PersonalZoneSkinCfg.New");
            }

            return 0;
        }

        /// <summary>
        /// Pushes classType as one result without needing an instance on the stack.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// GetLuaObject gives null when slot 1 holds no wrapped object; a plain table then reports
        /// "unknown member name", and nil or any other value reports indexing a nil value. The
        /// checks run before the cast, so a missing receiver becomes a Lua error rather than a
        /// NullReferenceException.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RequirePopularity(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RequirePopularity");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RequirePopularity on a nil value");
            }

            MELVERIX.PersonalZoneSkinCfg obj = (MELVERIX.PersonalZoneSkinCfg)o;
            LuaScriptMgr.Push(L, obj.RequirePopularity);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RequirePopularity(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RequirePopularity");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RequirePopularity on a nil value");
            }

            MELVERIX.PersonalZoneSkinCfg obj = (MELVERIX.PersonalZoneSkinCfg)o;
            // GetNumber yields a double, and the int cast truncates toward zero: 12.9 is stored as
            // 12 and -12.9 as -12. The value must lie within int's range.
            obj.RequirePopularity = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Icon(IntPtr L)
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

            MELVERIX.PersonalZoneSkinCfg obj = (MELVERIX.PersonalZoneSkinCfg)o;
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

            MELVERIX.PersonalZoneSkinCfg obj = (MELVERIX.PersonalZoneSkinCfg)o;
            // Icon and ZoneSkin take slot 3 through GetLuaString, unlike RequirePopularity, which
            // goes through GetNumber.
            obj.Icon = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ZoneSkin(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ZoneSkin");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ZoneSkin on a nil value");
            }

            MELVERIX.PersonalZoneSkinCfg obj = (MELVERIX.PersonalZoneSkinCfg)o;
            // Pushes whatever set_ZoneSkin last stored.
            LuaScriptMgr.Push(L, obj.ZoneSkin);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ZoneSkin(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ZoneSkin");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ZoneSkin on a nil value");
            }

            MELVERIX.PersonalZoneSkinCfg obj = (MELVERIX.PersonalZoneSkinCfg)o;
            obj.ZoneSkin = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }
    }
}
