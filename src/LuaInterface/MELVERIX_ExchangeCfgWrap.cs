/*
 * Exposes MELVERIX.ExchangeCfg records to Lua through static callbacks that Register hands to
 * LuaScriptMgr.RegisterLib under the name "MELVERIX.ExchangeCfg". New builds an empty record and
 * pushes it, GetClassType pushes the cached Type, and each field has a getter and a setter. When
 * no ExchangeCfg is found, an accessor raises a Lua error instead of touching a field. Getters
 * push one value, while setters read the new value from slot 3 and push nothing. Seven numeric
 * fields are cast to int on write; CostItem and GetItem are stored as strings.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Binds MELVERIX.ExchangeCfg to Lua. Scripts build records with New and read or write the nine
    /// fields listed in Register. Every accessor expects the record in stack slot 1.
    /// </summary>
    public class MELVERIX_ExchangeCfgWrap
    {
        /// <summary>
        /// Initialized once, before the class is first used; GetClassType pushes this same Type
        /// object on every call.
        /// </summary>
        private static System.Type classType = typeof(MELVERIX.ExchangeCfg);

        /// <summary>
        /// Holds no state; Register and every callback are static, so no instance is needed to bind
        /// the type.
        /// </summary>
        public MELVERIX_ExchangeCfgWrap()
        {
        }

        /// <summary>
        /// Must run against the Lua state before any script touches MELVERIX.ExchangeCfg. MELVERIX.CfgBase
        /// is named as the base type.
        /// </summary>
        public static void Register(System.IntPtr L)
        {
            // These are class-level functions: scripts call MELVERIX.ExchangeCfg.New() and
            // GetClassType() by these string names, so renaming a string changes the Lua-facing
            // name while the C# method stays the same.
            LuaMethod[] regs = new LuaMethod[]{
                new LuaMethod("New", _CreateMELVERIX_ExchangeCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each LuaField pairs the name scripts index with its getter and setter; the string,
            // not the C# property name, is what a script writes after the dot.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Group", get_Group, set_Group),
                new LuaField("StartLv", get_StartLv, set_StartLv),
                new LuaField("EndLv", get_EndLv, set_EndLv),
                new LuaField("LimitType", get_LimitType, set_LimitType),
                new LuaField("LimitNum", get_LimitNum, set_LimitNum),
                new LuaField("Serial", get_Serial, set_Serial),
                new LuaField("Confirm", get_Confirm, set_Confirm),
                new LuaField("CostItem", get_CostItem, set_CostItem),
                new LuaField("GetItem", get_GetItem, set_GetItem),
            };

            // Both arrays are built fresh on each Register call and handed over here together with
            // the Lua name in the second argument.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.ExchangeCfg", typeof(MELVERIX.ExchangeCfg), regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// The attribute marks this static method as a callback that native Lua code calls through
        /// the LuaCSFunction delegate shape, which ahead-of-time Mono targets need in order to call
        /// back into managed code.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_ExchangeCfg(System.IntPtr L)
        {
            // lua_gettop gives the number of values on this call's stack, which is the argument
            // count; New accepts none, so the record starts with its default field values.
            int count = LuaDLL.lua_gettop(L);

            // Example: MELVERIX.ExchangeCfg.New() gives count 0 and returns a record, while New(1)
            // gives count 1 and reaches the error branch.
            if (count == 0)
            {
                MELVERIX.ExchangeCfg obj = new MELVERIX.ExchangeCfg();
                // PushObject leaves the new record on top of the stack as the single result,
                // matching the return count of 1.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error and, under normal Lua semantics, does not return
                // here, so the script sees this message instead of a result.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.ExchangeCfg.New");
                // Reports zero results; C# still needs a return value after the error call.
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int GetClassType(System.IntPtr L)
        {
            // Pushes the Type held in classType and reports one result; no stack arguments are
            // read.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// The getters from here on share one shape: fetch slot 1, reject a missing record, push
        /// the field, report one result; only the property read and the name in the messages
        /// differ.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_Group(System.IntPtr L)
        {
            // Slot 1 holds the object being indexed; GetLuaObject maps it back to a C# object, and
            // a null result is treated below as no record.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            // A null o casts to null without throwing; a non-null object of another C# type would
            // throw InvalidCastException here, before the null check runs.
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                // The Lua type of slot 1 only picks the message: a plain table gets "unknown
                // member name", anything else gets "attempt to index ... on a nil value".
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Group");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Group on a nil value");
                }
            }

            // Reached only with a non-null obj, because both error branches leave through
            // luaL_error.
            LuaScriptMgr.Push(L, obj.Group);
            // One result: the field value pushed above.
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_StartLv(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name StartLv");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index StartLv on a nil value");
                }
            }

            // StartLv and EndLv are read and written independently; nothing in this wrapper
            // compares one with the other.
            LuaScriptMgr.Push(L, obj.StartLv);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_EndLv(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name EndLv");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index EndLv on a nil value");
                }
            }

            // The message text names EndLv, so a script error points at the field the script
            // touched.
            LuaScriptMgr.Push(L, obj.EndLv);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_LimitType(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name LimitType");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index LimitType on a nil value");
                }
            }

            // LimitType is returned as stored; no mapping of its value happens in the wrapper.
            LuaScriptMgr.Push(L, obj.LimitType);
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_LimitNum(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name LimitNum");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index LimitNum on a nil value");
                }
            }

            // LimitNum is pushed as stored, with no clamping on the way out.
            LuaScriptMgr.Push(L, obj.LimitNum);
            return 1;
        }
                          
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_Serial(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Serial");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Serial on a nil value");
                }
            }

            // Serial goes through the same guard and push as every other getter in this class.
            LuaScriptMgr.Push(L, obj.Serial);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_Confirm(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Confirm");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Confirm on a nil value");
                }
            }

            // Confirm is stored as a number, so scripts read a number here rather than a Lua
            // boolean.
            LuaScriptMgr.Push(L, obj.Confirm);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_CostItem(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name CostItem");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index CostItem on a nil value");
                }
            }

            // CostItem is a string property and is pushed as that string.
            LuaScriptMgr.Push(L, obj.CostItem);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_GetItem(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name GetItem");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index GetItem on a nil value");
                }
            }

            // GetItem is the last of the getters; the setters below repeat the same slot 1 guard.
            LuaScriptMgr.Push(L, obj.GetItem);
            return 1;
        }

        /// <summary>
        /// Setters share the getters' null guard on slot 1, then write the value from slot 3 and
        /// report zero results; slot 2 is not read by any setter here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_Group(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Group");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Group on a nil value");
                }
            }

            // The number in slot 3 is converted with a C# int cast, which truncates toward zero:
            // 2.7 stores 2 and -2.7 stores -2.
            obj.Group = (int)LuaScriptMgr.GetNumber(L, 3);
            // Zero results: an assignment returns nothing to the script.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_StartLv(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name StartLv");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index StartLv on a nil value");
                }
            }

            // Same truncating conversion as Group: writing 10.9 stores 10.
            obj.StartLv = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_EndLv(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name EndLv");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index EndLv on a nil value");
                }
            }

            // EndLv is set on its own; setting it below StartLv is not rejected here.
            obj.EndLv = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_LimitType(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name LimitType");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index LimitType on a nil value");
                }
            }

            // LimitType is stored as a plain int; no list of allowed values is checked in this
            // method.
            obj.LimitType = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_LimitNum(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name LimitNum");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index LimitNum on a nil value");
                }
            }

            // LimitNum takes whatever the int cast yields, including 0 and negative values; no
            // bounds are applied.
            obj.LimitNum = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_Serial(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Serial");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Serial on a nil value");
                }
            }

            // Serial uses the same int cast as the other numeric fields.
            obj.Serial = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_Confirm(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Confirm");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Confirm on a nil value");
                }
            }

            // Confirm goes through the same numeric read as the other int fields, so scripts set
            // it with a number.
            obj.Confirm = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_CostItem(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name CostItem");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index CostItem on a nil value");
                }
            }

            // CostItem is taken as a string from slot 3 and stored without any parsing in this
            // method.
            obj.CostItem = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_GetItem(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.ExchangeCfg obj = (MELVERIX.ExchangeCfg)o;
            if (obj == null)
            {
                LuaTypes type = LuaDLL.lua_type(L, 1);

                if (type == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name GetItem");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index GetItem on a nil value");
                }
            }

            // Like CostItem, GetItem is stored as a string; this is the last of the nine fields
            // listed in Register.
            obj.GetItem = LuaScriptMgr.GetString(L, 3);
            return 0;
        }
    }
}
