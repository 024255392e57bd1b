/*
 * Binds MELVERIX.VipCfg into Lua. Register collects New, GetClassType and seventeen named fields,
 * each tied to a getter and a setter, and passes them with MELVERIX.CfgBase to
 * LuaScriptMgr.RegisterLib under the name MELVERIX.VipCfg. Every accessor first takes the C#
 * object from stack slot 1 and raises a Lua error if none is bound, telling a plain table apart
 * from other values. Getters push one value and return 1; setters read slot 3, assign it and
 * return 0. Thirteen setters cast a number to int, while FreeItem, BuyItem, VipDaycheck1 and
 * VipDaycheck2 take strings.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.VipCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_VipCfgWrap
    {
        /// <summary>
        /// Stored once and reused by Register and GetClassType, so both report the same
        /// System.Type.
        /// </summary>
        static Type classType = typeof(MELVERIX.VipCfg);

        public static void Register(IntPtr L)
        {
            // The Lua-callable statics of the class: a constructor and a Type lookup.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_VipCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Seventeen name and accessor pairs. The string is the field name Lua sees, and the
            // two callbacks handle reads and writes of it.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("VipLvl", get_VipLvl, set_VipLvl),
                new LuaField("NeedRmb", get_NeedRmb, set_NeedRmb),
                new LuaField("PhysicalPowerLimit", get_PhysicalPowerLimit, set_PhysicalPowerLimit),
                new LuaField("NormalLevelBuyLimit", get_NormalLevelBuyLimit, set_NormalLevelBuyLimit),
                new LuaField("HardLevelBuyLimit", get_HardLevelBuyLimit, set_HardLevelBuyLimit),
                new LuaField("PhysicalPowerBuyLimit", get_PhysicalPowerBuyLimit, set_PhysicalPowerBuyLimit),
                new LuaField("GoldBuyLimit", get_GoldBuyLimit, set_GoldBuyLimit),
                new LuaField("KeyBuyLimit", get_KeyBuyLimit, set_KeyBuyLimit),
                new LuaField("CityRuinsKeyBuyLimit", get_CityRuinsKeyBuyLimit, set_CityRuinsKeyBuyLimit),
                new LuaField("TokenBuyLimit", get_TokenBuyLimit, set_TokenBuyLimit),
                new LuaField("MaxCheckLv", get_MaxCheckLv, set_MaxCheckLv),
                new LuaField("PriceType", get_PriceType, set_PriceType),
                new LuaField("PriceNum", get_PriceNum, set_PriceNum),
                new LuaField("FreeItem", get_FreeItem, set_FreeItem),
                new LuaField("BuyItem", get_BuyItem, set_BuyItem),
                new LuaField("VipDaycheck1", get_VipDaycheck1, set_VipDaycheck1),
                new LuaField("VipDaycheck2", get_VipDaycheck2, set_VipDaycheck2),
            };

            // The name string is the Lua path of the class, and CfgBase is passed as the base type
            // for the registered library.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.VipCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_VipCfg(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Any argument makes the call fail. VipCfg.New() leaves zero values on the stack and
            // builds a default object, while VipCfg:New() passes the table as self and reaches the
            // error branch.
            if (count == 0)
            {
                MELVERIX.VipCfg obj = new MELVERIX.VipCfg();
                // PushObject gives the new instance to Lua, and returning 1 tells Lua that one
                // result is on the stack.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error and never returns, so the trailing return 0 is not
                // reached.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.VipCfg.New");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the Type held in classType as the single result.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_VipLvl(IntPtr L)
        {
            // Slot 1 is the receiver. GetLuaObject gives null when no C# object is bound there,
            // and that must be caught before the cast below.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A table receiver gets the unknown-member message; anything else, nil included,
                // gets the nil-index message.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name VipLvl");
                else
                    return LuaDLL.luaL_error(L, "attempt to index VipLvl on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // The result count of 1 matches the single value pushed here.
            LuaScriptMgr.Push(L, obj.VipLvl);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_VipLvl(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name VipLvl");
                else
                    return LuaDLL.luaL_error(L, "attempt to index VipLvl on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Slot 3 carries the new value, and the cast truncates toward zero, so assigning 3.7
            // from Lua stores 3.
            obj.VipLvl = (int)LuaScriptMgr.GetNumber(L, 3);
            // A setter pushes nothing, so it reports 0 results.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_NeedRmb(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name NeedRmb");
                else
                    return LuaDLL.luaL_error(L, "attempt to index NeedRmb on a nil value");
            }

            // The cast is reached only for a non-null object. An object of another type in slot 1
            // makes it throw InvalidCastException.
            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Push receives the property value directly, and the overload used follows the
            // property's declared type.
            LuaScriptMgr.Push(L, obj.NeedRmb);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_NeedRmb(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name NeedRmb");
                else
                    return LuaDLL.luaL_error(L, "attempt to index NeedRmb on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // A Lua value of 648 is stored as 648, while a fractional 99.9 is truncated and stores
            // 99.
            obj.NeedRmb = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PhysicalPowerLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // The table check separates a table with no instance behind it from indexing nil,
                // so the error text names the actual mistake.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PhysicalPowerLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PhysicalPowerLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Reads the current property value from the instance each time; nothing is cached in
            // this wrapper.
            LuaScriptMgr.Push(L, obj.PhysicalPowerLimit);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PhysicalPowerLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PhysicalPowerLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PhysicalPowerLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // No range check is made here, and negative numbers pass through apart from
            // truncation, so -2.9 becomes -2.
            obj.PhysicalPowerLimit = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_NormalLevelBuyLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // Both messages name NormalLevelBuyLimit, so the Lua error points at the member
                // that was read.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name NormalLevelBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index NormalLevelBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // The single pushed value becomes the result of the Lua expression that read the
            // field.
            LuaScriptMgr.Push(L, obj.NormalLevelBuyLimit);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_NormalLevelBuyLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name NormalLevelBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index NormalLevelBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Slot 2 is not read here. The target field is fixed by which setter runs, and only
            // slot 3 is converted.
            obj.NormalLevelBuyLimit = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_HardLevelBuyLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // Same split as the other accessors: a table means an unknown member, any other
                // value means indexing nil.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name HardLevelBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index HardLevelBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Returns the current value as the one result.
            LuaScriptMgr.Push(L, obj.HardLevelBuyLimit);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_HardLevelBuyLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name HardLevelBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index HardLevelBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Assigning 5 from Lua stores 5, and assigning 5.5 also stores 5 because the fraction
            // is dropped.
            obj.HardLevelBuyLimit = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PhysicalPowerBuyLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // Returning the luaL_error result keeps the int signature, although the error call
                // itself does not come back.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PhysicalPowerBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PhysicalPowerBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Pushes the value for Lua and returns a count of 1.
            LuaScriptMgr.Push(L, obj.PhysicalPowerBuyLimit);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PhysicalPowerBuyLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PhysicalPowerBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PhysicalPowerBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // The int cast applies here too: 10.0 becomes 10.
            obj.PhysicalPowerBuyLimit = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GoldBuyLimit(IntPtr L)
        {
            // The object is looked up again on every access; nothing from an earlier call is
            // reused.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GoldBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GoldBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // The getter pushes exactly one value, whatever the property holds.
            LuaScriptMgr.Push(L, obj.GoldBuyLimit);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GoldBuyLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GoldBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GoldBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // The value is truncated to an int before assignment, so 20.99 stores 20.
            obj.GoldBuyLimit = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_KeyBuyLimit(IntPtr L)
        {
            // Receiver lookup comes first, and all later steps run only after it has yielded an
            // object.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name KeyBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index KeyBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Pushes the property value; the count of 1 follows.
            LuaScriptMgr.Push(L, obj.KeyBuyLimit);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_KeyBuyLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name KeyBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index KeyBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Assignments go straight to the instance, with no check on the value beyond the int
            // cast.
            obj.KeyBuyLimit = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CityRuinsKeyBuyLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // The message names CityRuinsKeyBuyLimit, so a bad receiver is reported against
                // this field.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CityRuinsKeyBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CityRuinsKeyBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // One value goes back to Lua.
            LuaScriptMgr.Push(L, obj.CityRuinsKeyBuyLimit);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CityRuinsKeyBuyLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CityRuinsKeyBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CityRuinsKeyBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Example: 3.2 from Lua becomes 3 on the instance.
            obj.CityRuinsKeyBuyLimit = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TokenBuyLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A table with no bound object is treated as a missing member, not as nil.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TokenBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TokenBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Pushes the property value as the single result.
            LuaScriptMgr.Push(L, obj.TokenBuyLimit);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TokenBuyLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TokenBuyLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TokenBuyLimit on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // The int cast drops any fraction, so 1.5 stores 1.
            obj.TokenBuyLimit = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_MaxCheckLv(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // Either message ends the call through a Lua error, so the code after the if block
                // runs only when an object was found.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MaxCheckLv");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MaxCheckLv on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Returns one value to the reading Lua expression.
            LuaScriptMgr.Push(L, obj.MaxCheckLv);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_MaxCheckLv(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MaxCheckLv");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MaxCheckLv on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Truncation toward zero means -0.5 stores 0 and 60.9 stores 60.
            obj.MaxCheckLv = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PriceType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // Same receiver check as the other getters, with this field's name in each
                // message.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PriceType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PriceType on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Pushes the value for Lua, giving one result.
            LuaScriptMgr.Push(L, obj.PriceType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PriceType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PriceType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PriceType on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // The number in slot 3 is cast to int before storing, so 2.0 stores 2.
            obj.PriceType = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PriceNum(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // No C# object behind a table gives the unknown-member message, and any other type
                // gives the nil-index message.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PriceNum");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PriceNum on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // The single pushed value is the whole result of the getter.
            LuaScriptMgr.Push(L, obj.PriceNum);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PriceNum(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PriceNum");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PriceNum on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Truncation applies, so 128.75 stores 128.
            obj.PriceNum = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_FreeItem(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // This check comes before the cast, so a null receiver never reaches the property
                // read.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name FreeItem");
                else
                    return LuaDLL.luaL_error(L, "attempt to index FreeItem on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // The setter fills this field from GetLuaString, so values written from Lua arrive as
            // strings.
            LuaScriptMgr.Push(L, obj.FreeItem);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_FreeItem(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name FreeItem");
                else
                    return LuaDLL.luaL_error(L, "attempt to index FreeItem on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Unlike the numeric fields, slot 3 is read as a Lua string with no cast, and its
            // content is stored as given.
            obj.FreeItem = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_BuyItem(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BuyItem");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BuyItem on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Pushes the stored value back as one result.
            LuaScriptMgr.Push(L, obj.BuyItem);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_BuyItem(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BuyItem");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BuyItem on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Read from slot 3 as a string, like FreeItem; no conversion or parsing happens here.
            obj.BuyItem = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_VipDaycheck1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A failed lookup raises with this field's name in the message.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name VipDaycheck1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index VipDaycheck1 on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // One pushed value, so the getter returns 1.
            LuaScriptMgr.Push(L, obj.VipDaycheck1);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_VipDaycheck1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name VipDaycheck1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index VipDaycheck1 on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Taken from slot 3 through GetLuaString and assigned unchanged.
            obj.VipDaycheck1 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_VipDaycheck2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A table receiver is reported as an unknown member, and anything else as indexing
                // nil.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name VipDaycheck2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index VipDaycheck2 on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Gives the current value to Lua as the single result.
            LuaScriptMgr.Push(L, obj.VipDaycheck2);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_VipDaycheck2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name VipDaycheck2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index VipDaycheck2 on a nil value");
            }

            MELVERIX.VipCfg obj = (MELVERIX.VipCfg)o;
            // Reads slot 3 as a string and stores it, then returns 0 because nothing is pushed.
            obj.VipDaycheck2 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }
    }
}
