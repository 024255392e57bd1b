/*
 * Binds the config type to a Lua state so scripts can create instances and read or write ten of
 * its fields. Register must run before any script touches the type: it builds a method table (New,
 * GetClassType) and a field table that pairs each field name with a getter and a setter callback,
 * then passes both to LuaScriptMgr.RegisterLib with CfgBase as the parent type. Each callback
 * receives only the Lua state pointer, works on the Lua stack, and returns how many values it
 * pushed. The getters and setters all use the same guard on stack slot 1 before they touch the
 * object. Next and RequireLevel are set from Lua numbers truncated to int, and the other eight
 * fields are set from Lua strings.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.EternalTowerResourceCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_EternalTowerResourceCfgWrap
    {
        /// <summary>
        /// Shared by Register, which hands it to RegisterLib, and GetClassType, which pushes it
        /// back to Lua, so both report the same System.Type.
        /// </summary>
        static Type classType = typeof(MELVERIX.EternalTowerResourceCfg);

        /// <summary>
        /// Takes the raw Lua state handle; the names given here are what scripts use, so renaming
        /// an entry changes the script-visible API even if the C# member keeps its name.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Callable entries on the library table: New builds an instance and GetClassType
            // returns the reflected type.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_EternalTowerResourceCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each LuaField ties a script-side field name to a getter and setter pair; a field
            // left out of this array cannot be reached through this binding.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Next", get_Next, set_Next),
                new LuaField("RequireLevel", get_RequireLevel, set_RequireLevel),
                new LuaField("TowerTop", get_TowerTop, set_TowerTop),
                new LuaField("TowerMiddle", get_TowerMiddle, set_TowerMiddle),
                new LuaField("TowerBase", get_TowerBase, set_TowerBase),
                new LuaField("Background", get_Background, set_Background),
                new LuaField("GateOpen", get_GateOpen, set_GateOpen),
                new LuaField("GateClose", get_GateClose, set_GateClose),
                new LuaField("BossgateOpen", get_BossgateOpen, set_BossgateOpen),
                new LuaField("BossgateClose", get_BossgateClose, set_BossgateClose),
            };

            // The library name string is the path scripts use to reach New and GetClassType, and
            // CfgBase is registered as the parent type of this binding.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.EternalTowerResourceCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// Accepts only an empty argument list: New() pushes one fresh instance and returns 1,
        /// while New(x) or any other argument count raises a Lua error naming the method.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_EternalTowerResourceCfg(IntPtr L)
        {
            // lua_gettop gives the number of values on the stack, which at entry equals the number
            // of arguments passed from Lua.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.EternalTowerResourceCfg obj = new MELVERIX.EternalTowerResourceCfg();
                // PushObject places the new instance on the stack, and the return value of 1 tells
                // Lua that one result is there.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error with this message, so the script sees the failure
                // instead of a nil result.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.EternalTowerResourceCfg.New");
            }

            return 0;
        }

        /// <summary>
        /// Pushes the stored System.Type so scripts can pass it to C# APIs that take a Type; it
        /// reads no arguments and always returns 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Reads Next: stack slot 1 must resolve to an instance, whose int value is then pushed as
        /// one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Next(IntPtr L)
        {
            // Slot 1 holds the object the field is read from; GetLuaObject turns it into the C#
            // instance, and a null result triggers the error branch below.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                // The Lua type of slot 1 picks the message: a table that did not resolve to an
                // instance is reported as lacking the member, and anything else, such as nil, as
                // indexing a nil value.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Next");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Next on a nil value");
            }

            // A direct cast, so an object of another type in slot 1 throws InvalidCastException
            // rather than producing a Lua error message.
            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            LuaScriptMgr.Push(L, obj.Next);
            return 1;
        }

        /// <summary>
        /// Writes Next from a Lua number; slot 1 is the target instance and slot 3 the new value,
        /// while slot 2 is never read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Next(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Next");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Next on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // The cast truncates toward zero, so 7.9 stores 7 and -2.5 stores -2; returning 0
            // tells Lua nothing was pushed.
            obj.Next = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads RequireLevel with the same slot-1 guard as the other getters and pushes its int
        /// value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RequireLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RequireLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RequireLevel on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            LuaScriptMgr.Push(L, obj.RequireLevel);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RequireLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RequireLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RequireLevel on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // Same truncation as Next: a script that sets 10.6 ends up with 10.
            obj.RequireLevel = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads the string field TowerTop; the getters for TowerMiddle, TowerBase, Background,
        /// GateOpen, GateClose, BossgateOpen and BossgateClose follow the same pattern.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TowerTop(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TowerTop");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TowerTop on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            LuaScriptMgr.Push(L, obj.TowerTop);
            return 1;
        }

        /// <summary>
        /// Writes TowerTop from slot 3 using GetLuaString, the conversion every string setter in
        /// this binding shares.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TowerTop(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TowerTop");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TowerTop on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // The value is taken as is; no length or content checks happen before it is stored.
            obj.TowerTop = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes the TowerMiddle string of the instance in slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TowerMiddle(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TowerMiddle");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TowerMiddle on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            LuaScriptMgr.Push(L, obj.TowerMiddle);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TowerMiddle(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TowerMiddle");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TowerMiddle on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // Stores slot 3 into TowerMiddle after the shared slot-1 guard passes.
            obj.TowerMiddle = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TowerBase(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TowerBase");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TowerBase on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // Pushes the TowerBase string.
            LuaScriptMgr.Push(L, obj.TowerBase);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TowerBase(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TowerBase");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TowerBase on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // Stores slot 3 into TowerBase.
            obj.TowerBase = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Background(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Background");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Background on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // Pushes the Background string.
            LuaScriptMgr.Push(L, obj.Background);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Background(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Background");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Background on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // Stores slot 3 into Background.
            obj.Background = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GateOpen(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GateOpen");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GateOpen on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // Pushes the GateOpen string; GateClose below mirrors it for the paired field.
            LuaScriptMgr.Push(L, obj.GateOpen);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GateOpen(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GateOpen");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GateOpen on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // Stores slot 3 into GateOpen.
            obj.GateOpen = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GateClose(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GateClose");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GateClose on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            LuaScriptMgr.Push(L, obj.GateClose);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GateClose(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GateClose");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GateClose on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // Stores slot 3 into GateClose.
            obj.GateClose = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads BossgateOpen; its setter and the BossgateClose pair below use the same guard and
        /// string conversion as the other gate fields.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_BossgateOpen(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BossgateOpen");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BossgateOpen on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            LuaScriptMgr.Push(L, obj.BossgateOpen);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_BossgateOpen(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BossgateOpen");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BossgateOpen on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // Stores slot 3 into BossgateOpen.
            obj.BossgateOpen = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_BossgateClose(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BossgateClose");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BossgateClose on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // Pushes the BossgateClose string, the last field in the registration table.
            LuaScriptMgr.Push(L, obj.BossgateClose);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_BossgateClose(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BossgateClose");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BossgateClose on a nil value");
            }

            MELVERIX.EternalTowerResourceCfg obj = (MELVERIX.EternalTowerResourceCfg)o;
            // Stores slot 3 into BossgateClose and returns 0, since a setter leaves no results.
            obj.BossgateClose = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }
    }
}
