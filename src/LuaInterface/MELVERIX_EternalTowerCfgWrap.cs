/*
 * Binds the MELVERIX.EternalTowerCfg class into a Lua state so scripts can construct it, fetch its
 * Type, and read or write seven of its members. Register builds a table of two methods and a table
 * of seven getter/setter pairs. It hands both to LuaScriptMgr.RegisterLib under the dotted Lua
 * name, with MELVERIX.CfgBase given as the base type. Every callback is a static function taking
 * the raw Lua state: it reads arguments from fixed stack slots, pushes any result, and returns how
 * many values it pushed. Each accessor first resolves the C# object from slot 1 and raises a Lua
 * error if none is found.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.EternalTowerCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_EternalTowerCfgWrap
    {
        /// <summary>
        /// Cached once for the class; Register and GetClassType both use it, so the Type pushed to
        /// Lua is the same one that was registered.
        /// </summary>
        static Type classType = typeof(MELVERIX.EternalTowerCfg);

        /// <summary>
        /// Must run against a given Lua state before scripts there refer to
        /// MELVERIX.EternalTowerCfg, since none of the callbacks below are reachable from Lua until
        /// this registration exists.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Each method entry pairs a Lua-visible name with the callback invoked for it; New is
            // the only way shown here for Lua to create an instance.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_EternalTowerCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each field entry pairs a getter with a setter, so all seven members are both
            // readable and writable from Lua, under names that match the C# members exactly, case
            // included.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("IsBoss", get_IsBoss, set_IsBoss),
                new LuaField("TimeLimitReward", get_TimeLimitReward, set_TimeLimitReward),
                new LuaField("Reward1", get_Reward1, set_Reward1),
                new LuaField("Reward2", get_Reward2, set_Reward2),
                new LuaField("Reward3", get_Reward3, set_Reward3),
                new LuaField("ShowMonster", get_ShowMonster, set_ShowMonster),
                new LuaField("DescribeMonster", get_DescribeMonster, set_DescribeMonster),
            };

            // The dotted string is the name Lua scripts use for the class, and the last argument
            // names MELVERIX.CfgBase as the base type for this registration.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.EternalTowerCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// The attribute lets an ahead-of-time compiled Mono build hand this static method to
        /// native Lua as a function pointer; every callback here carries it for that reason.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_EternalTowerCfg(IntPtr L)
        {
            // lua_gettop gives the number of values on the stack, which for a freshly called
            // function is its argument count; for example, New() gives 0 and builds an object,
            // while New(5) gives 1 and takes the error branch.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.EternalTowerCfg obj = new MELVERIX.EternalTowerCfg();
                // The new object is handed to LuaScriptMgr to push, and returning 1 tells Lua that
                // one result is on the stack.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Any arguments at all are rejected, because only the parameterless constructor is
                // bound.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.EternalTowerCfg.New");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the cached Type so Lua can hold it or pass it back to C#; no argument is
            // read.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsBoss(IntPtr L)
        {
            // GetLuaObject maps the Lua value in slot 1 back to a C# object, and a null result
            // sends the getter into the error branch below.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                // The Lua type of slot 1 picks the message: a table gets the unknown-member error,
                // and any other type gets the index-on-nil error.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsBoss");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsBoss on a nil value");
            }

            // The cast has no type test before it, so a non-null object of another type raises
            // InvalidCastException here instead of a Lua error.
            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            // Returning 1 makes the single pushed value the result of the Lua read.
            LuaScriptMgr.Push(L, obj.IsBoss);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_IsBoss(IntPtr L)
        {
            // Setters resolve the target from slot 1 exactly as the getters do, with the same two
            // error messages.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsBoss");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsBoss on a nil value");
            }

            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            // The new value comes from slot 3, and slot 2 is not read. IsBoss is the only member
            // stored through a numeric cast to short; if GetNumber yields a fractional value such
            // as 1.9, the cast keeps 1.
            obj.IsBoss = (short)LuaScriptMgr.GetNumber(L, 3);
            // Returning 0 means the assignment gives Lua no results.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TimeLimitReward(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TimeLimitReward");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TimeLimitReward on a nil value");
            }

            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            // TimeLimitReward is pushed as the member's current value, with no conversion in this
            // wrapper.
            LuaScriptMgr.Push(L, obj.TimeLimitReward);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TimeLimitReward(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TimeLimitReward");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TimeLimitReward on a nil value");
            }

            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            // TimeLimitReward and the four members after it are all written from GetLuaString, so
            // Lua supplies them as strings rather than numbers.
            obj.TimeLimitReward = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Reward1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Reward1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Reward1 on a nil value");
            }

            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            LuaScriptMgr.Push(L, obj.Reward1);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Reward1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Reward1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Reward1 on a nil value");
            }

            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            // Reward1 is replaced wholesale by the string from slot 3, with no check on its
            // content.
            obj.Reward1 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Reward2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Reward2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Reward2 on a nil value");
            }

            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            // Reward2 is read the same way as Reward1, straight from the resolved object.
            LuaScriptMgr.Push(L, obj.Reward2);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Reward2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Reward2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Reward2 on a nil value");
            }

            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            obj.Reward2 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Reward3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Reward3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Reward3 on a nil value");
            }

            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            LuaScriptMgr.Push(L, obj.Reward3);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Reward3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Reward3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Reward3 on a nil value");
            }

            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            // Reward3 follows the same pattern as Reward1 and Reward2, with slot 3 supplying the
            // string.
            obj.Reward3 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ShowMonster(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ShowMonster");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ShowMonster on a nil value");
            }

            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            LuaScriptMgr.Push(L, obj.ShowMonster);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ShowMonster(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ShowMonster");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ShowMonster on a nil value");
            }

            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            // ShowMonster is only assigned once slot 1 has resolved to a non-null object.
            obj.ShowMonster = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_DescribeMonster(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name DescribeMonster");
                else
                    return LuaDLL.luaL_error(L, "attempt to index DescribeMonster on a nil value");
            }

            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            // DescribeMonster is the last of the seven registered fields, and its getter pushes
            // the current value as is.
            LuaScriptMgr.Push(L, obj.DescribeMonster);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_DescribeMonster(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name DescribeMonster");
                else
                    return LuaDLL.luaL_error(L, "attempt to index DescribeMonster on a nil value");
            }

            MELVERIX.EternalTowerCfg obj = (MELVERIX.EternalTowerCfg)o;
            // The string from slot 3 replaces DescribeMonster on the object from slot 1, and
            // returning 0 leaves no result for Lua, matching every other setter.
            obj.DescribeMonster = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }
    }
}
