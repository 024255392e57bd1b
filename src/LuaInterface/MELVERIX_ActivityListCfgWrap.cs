/*
 * Exposes one configuration class to Lua scripts as a library with a constructor, a type query and
 * nine read/write fields. Register must run first, once per Lua state, because it binds each
 * callback below to a Lua name. After that, every field read or write from Lua arrives as a call
 * holding the target object in stack slot 1. Each callback turns that slot back into the C#
 * object, checks it, and then moves one value between the Lua stack and the matching C# member.
 * Seven fields convert to int through GetNumber, and WorldLvl and OpenTime go through GetString.
 */
namespace LuaInterface
{
    using System;

    /// <summary>
    /// Bridges MELVERIX.ActivityListCfg to Lua. Every callback takes the Lua state and returns how many
    /// values it left on the stack for Lua: 1 for getters and New, 0 for setters.
    /// </summary>
    public class MELVERIX_ActivityListCfgWrap
    {
        /// <summary>
        /// Holds no state: Register and every callback are static, so no instance is needed to
        /// expose the class.
        /// </summary>
        public MELVERIX_ActivityListCfgWrap()
        {
        }

        /// <summary>
        /// Cached once so GetClassType can push the same Type object on every call without another
        /// typeof lookup.
        /// </summary>
        private static Type classType = typeof(MELVERIX.ActivityListCfg);

        /// <summary>
        /// Must run against a live Lua state before any script touches MELVERIX.ActivityListCfg,
        /// since none of the callbacks are reachable by name until then.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Static members on the Lua side: New builds an instance and GetClassType returns the
            // C# Type; neither reads a target object from slot 1.
            LuaMethod[] methods = new LuaMethod[]
            {   new LuaMethod("New", _CreateMELVERIX_ActivityListCfg),
                new LuaMethod("GetClassType", GetClassType)
            };

            // Each entry pairs a Lua-visible name with its getter and setter, so adding a member
            // to the C# class needs a new entry here plus both callbacks.
            LuaField[] fields = new LuaField[]
            {   new LuaField("Monday", get_Monday, set_Monday),
                new LuaField("Tuesday", get_Tuesday, set_Tuesday),
                new LuaField("Wednesday", get_Wednesday, set_Wednesday),
                new LuaField("Thursday", get_Thursday, set_Thursday),
                new LuaField("Friday", get_Friday, set_Friday),
                new LuaField("Saturday", get_Saturday, set_Saturday),
                new LuaField("Sunday", get_Sunday, set_Sunday),
                new LuaField("WorldLvl", get_WorldLvl, set_WorldLvl),
                new LuaField("OpenTime", get_OpenTime, set_OpenTime),
            };

            // Passing CfgBase as the base type lets the library fall back to members registered
            // for the base class; the string name is what Lua code indexes.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.ActivityListCfg", typeof(MELVERIX.ActivityListCfg), methods, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// Marks the method as a native callback target, which ahead-of-time compiled builds need
        /// before a static method can be handed to Lua as a function pointer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_ActivityListCfg(IntPtr L)
        {
            // lua_gettop returns how many arguments Lua passed, because the stack holds only this
            // call's values.
            int count = LuaDLL.lua_gettop(L);

            // Only the zero-argument form is accepted: New() gives count 0 and returns one fresh
            // object, while New(5) gives count 1 and ends in the error below.
            if (count == 0)
            {
                MELVERIX.ActivityListCfg obj = new MELVERIX.ActivityListCfg();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Lua's luaL_error raises a Lua error instead of returning normally, so the
                // caller's script sees this message as a runtime error.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.ActivityListCfg.New");
            }

            // Reached only if the error call above returns; a result of 0 means nothing was pushed
            // for Lua.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the cached Type rather than an instance, so Lua receives the class itself no
            // matter what arguments were passed.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Monday(IntPtr L)
        {
            // Slot 1 holds the value Lua indexed; GetLuaObject maps it back to the C# object it
            // wraps.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            // A null result stays null through the cast, but an object of any other C# type makes
            // the cast throw InvalidCastException before the null check runs.
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;
            if (obj == null)
            {
                // The Lua type of slot 1 picks the message: a plain table means an unregistered
                // member was looked up on a Lua table, while nil, numbers and other values get the
                // nil-index message.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Monday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Monday on a nil value");
                }
            }

            // Reached with a non-null obj because luaL_error does not return; the current value is
            // copied onto the stack as the single result.
            LuaScriptMgr.Push(L, obj.Monday);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Tuesday(IntPtr L)
        {
            // Same lookup and error split as get_Monday, for the Tuesday member.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Tuesday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Tuesday on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.Tuesday);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Wednesday(IntPtr L)
        {
            // Same lookup and error split as get_Monday, for the Wednesday member.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Wednesday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Wednesday on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.Wednesday);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Thursday(IntPtr L)
        {
            // Same lookup and error split as get_Monday, for the Thursday member.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Thursday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Thursday on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.Thursday);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Friday(IntPtr L)
        {
            // Same lookup and error split as get_Monday, for the Friday member.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Friday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Friday on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.Friday);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Saturday(IntPtr L)
        {
            // Same lookup and error split as get_Monday, for the Saturday member.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Saturday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Saturday on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.Saturday);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Sunday(IntPtr L)
        {
            // Same lookup and error split as get_Monday, for the Sunday member.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Sunday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Sunday on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.Sunday);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_WorldLvl(IntPtr L)
        {
            // Same lookup as the day getters; the value pushed is the one string setters store
            // through GetString.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name WorldLvl");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index WorldLvl on a nil value");
                }
            }

            // Push picks its overload from the member's static type, so a null string is handled
            // by that overload rather than here.
            LuaScriptMgr.Push(L, obj.WorldLvl);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_OpenTime(IntPtr L)
        {
            // Same lookup as get_WorldLvl, for the OpenTime member.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name OpenTime");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index OpenTime on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.OpenTime);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Monday(IntPtr L)
        {
            // A setter call carries three stack values: the target object in slot 1 and the new
            // value in slot 3; slot 2 is never read here.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;

            // The same null check as the getters must finish before the assignment below, since it
            // dereferences obj.
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Monday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Monday on a nil value");
                }
            }
            // When GetNumber yields a fractional number, the (int) cast truncates toward zero, so
            // 2.9 is stored as 2 and -2.9 as -2.
            obj.Monday = (int)LuaScriptMgr.GetNumber(L, 3);
            // Returns 0 because an assignment gives Lua nothing back.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Tuesday(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Tuesday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Tuesday on a nil value");
                }
            }
            // Same slot-3 read and truncating int conversion as set_Monday.
            obj.Tuesday = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Wednesday(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Wednesday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Wednesday on a nil value");
                }
            }
            // Same slot-3 read and truncating int conversion as set_Monday.
            obj.Wednesday = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Thursday(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Thursday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Thursday on a nil value");
                }
            }
            // Same slot-3 read and truncating int conversion as set_Monday.
            obj.Thursday = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Friday(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Friday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Friday on a nil value");
                }
            }
            // Same slot-3 read and truncating int conversion as set_Monday.
            obj.Friday = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Saturday(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Saturday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Saturday on a nil value");
                }
            }
            // Same slot-3 read and truncating int conversion as set_Monday.
            obj.Saturday = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Sunday(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Sunday");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Sunday on a nil value");
                }
            }
            // Same slot-3 read and truncating int conversion as set_Monday.
            obj.Sunday = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_WorldLvl(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name WorldLvl");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index WorldLvl on a nil value");
                }
            }
            // Unlike the day fields, this one is read as a string, so Lua must assign a value
            // GetString accepts rather than a number to be cast.
            obj.WorldLvl = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_OpenTime(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ActivityListCfg obj = (MELVERIX.ActivityListCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name OpenTime");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index OpenTime on a nil value");
                }
            }
            // Read as a string like WorldLvl; whatever GetString returns for slot 3 is stored
            // without further checks.
            obj.OpenTime = LuaScriptMgr.GetString(L, 3);
            return 0;
        }
    }
}
