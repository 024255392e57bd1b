/*
 * Binds a recharge configuration record into a Lua state. Register hands a constructor, a type
 * query and eleven getter/setter pairs to LuaScriptMgr.RegisterLib under the dotted name
 * MELVERIX.RechargeCfg, with MELVERIX.CfgBase given as the parent type. Each callback follows the
 * Lua C-function contract: it reads its arguments from the stack of state L and returns how many
 * results it pushed. Accessors take the wrapped instance from stack slot 1 and raise a Lua error
 * when that slot holds no wrapped object; then they either push the member value or overwrite it
 * from slot 3. Six members are numeric and are written through an int cast, and the other five are
 * strings.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.RechargeCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_RechargeCfgWrap
    {
        /// <summary>
        /// Cached once for the process and shared by Register and GetClassType, so both hand out
        /// the same Type object.
        /// </summary>
        static Type classType = typeof(MELVERIX.RechargeCfg);

        /// <summary>
        /// Builds the method table and the field table, then registers both in a single call; a
        /// callback that appears in neither table has no Lua binding even though it stays in the
        /// class.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Only two callable entries are bound: New for construction and GetClassType; every
            // other Lua-visible member comes from the field table below.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_RechargeCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each entry pairs a Lua-visible name with its getter and setter; the names match the
            // C# member names exactly, so Lua uses the same spelling and case, as in
            // cfg.ChargeMoney.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("ChargeType", get_ChargeType, set_ChargeType),
                new LuaField("LastType", get_LastType, set_LastType),
                new LuaField("ChargeMoney", get_ChargeMoney, set_ChargeMoney),
                new LuaField("BasicDiamond", get_BasicDiamond, set_BasicDiamond),
                new LuaField("ExtraDiamond", get_ExtraDiamond, set_ExtraDiamond),
                new LuaField("FirstChargeDiamond", get_FirstChargeDiamond, set_FirstChargeDiamond),
                new LuaField("Icon", get_Icon, set_Icon),
                new LuaField("ProductId", get_ProductId, set_ProductId),
                new LuaField("Percent", get_Percent, set_Percent),
                new LuaField("CurrencyCode", get_CurrencyCode, set_CurrencyCode),
                new LuaField("Symbol", get_Symbol, set_Symbol),
            };

            // The string is the name under which Lua code finds the class, and the last argument
            // names MELVERIX.CfgBase as its parent type, whereas the ResourceVersion wrapper
            // further down passes object there.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.RechargeCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_RechargeCfg(IntPtr L)
        {
            // lua_gettop returns the number of values on the stack, which on entry is the number
            // of arguments passed to New.
            int count = LuaDLL.lua_gettop(L);

            // Only the argument-free form exists: New() yields a fresh instance, while New(1) or
            // any other call with arguments takes the error branch.
            if (count == 0)
            {
                MELVERIX.RechargeCfg obj = new MELVERIX.RechargeCfg();
                // PushObject wraps the new instance for Lua, and the return of 1 tells Lua that
                // exactly one result, the object, is on the stack.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error and does not come back to this method, so the
                // return 0 below is reached only in form.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.RechargeCfg.New");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the cached System.Type as the single result.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ChargeType(IntPtr L)
        {
            // Slot 1 holds the receiver. A null result covers both a nil receiver and a plain Lua
            // table, and the branch below tells the two apart only to choose the error text.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                // A table in slot 1 means the name was looked up on something other than a wrapped
                // instance, so the message reports an unknown member; any other type is reported
                // as indexing nil.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ChargeType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ChargeType on a nil value");
            }

            // The hard cast relies on slot 1 holding a RechargeCfg; a wrapped object of another C#
            // type would throw InvalidCastException here.
            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // Exactly one value is pushed, matching the return of 1.
            LuaScriptMgr.Push(L, obj.ChargeType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ChargeType(IntPtr L)
        {
            // Setters repeat the getter's receiver check, so a write to a nil or table receiver
            // fails with the same messages as a read.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ChargeType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ChargeType on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // The new value is read from slot 3, with the receiver in slot 1. GetNumber yields a
            // double and the int cast drops the fraction toward zero, so assigning 2.9 stores 2
            // and -2.9 stores -2.
            obj.ChargeType = (int)LuaScriptMgr.GetNumber(L, 3);
            // Returning 0 pushes nothing, since an assignment gives no value back to Lua.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_LastType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name LastType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index LastType on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            LuaScriptMgr.Push(L, obj.LastType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_LastType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name LastType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index LastType on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // LastType uses the same truncating conversion, so 7.5 from Lua is stored as 7.
            obj.LastType = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ChargeMoney(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ChargeMoney");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ChargeMoney on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // The stored int comes back to Lua as a whole number; after assigning 599.99, this
            // getter returns 599.
            LuaScriptMgr.Push(L, obj.ChargeMoney);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ChargeMoney(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ChargeMoney");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ChargeMoney on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // ChargeMoney also passes through the int cast, so 4.99 is stored as 4, while whole
            // amounts such as 30 are kept unchanged.
            obj.ChargeMoney = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_BasicDiamond(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BasicDiamond");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BasicDiamond on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            LuaScriptMgr.Push(L, obj.BasicDiamond);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_BasicDiamond(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BasicDiamond");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BasicDiamond on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // Truncation toward zero applies here as well, so 100.9 stores 100.
            obj.BasicDiamond = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ExtraDiamond(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ExtraDiamond");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ExtraDiamond on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            LuaScriptMgr.Push(L, obj.ExtraDiamond);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ExtraDiamond(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ExtraDiamond");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ExtraDiamond on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // Same rule as the other numeric members: the value comes from slot 3 and the fraction
            // is dropped.
            obj.ExtraDiamond = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_FirstChargeDiamond(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name FirstChargeDiamond");
                else
                    return LuaDLL.luaL_error(L, "attempt to index FirstChargeDiamond on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            LuaScriptMgr.Push(L, obj.FirstChargeDiamond);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_FirstChargeDiamond(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name FirstChargeDiamond");
                else
                    return LuaDLL.luaL_error(L, "attempt to index FirstChargeDiamond on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // Last of the six numeric members written through GetNumber and an int cast.
            obj.FirstChargeDiamond = (int)LuaScriptMgr.GetNumber(L, 3);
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

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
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

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // String members read slot 3 with GetLuaString and no cast; this is the only step in
            // which the five string setters differ from the six numeric ones.
            obj.Icon = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ProductId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ProductId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ProductId on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            LuaScriptMgr.Push(L, obj.ProductId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ProductId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ProductId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ProductId on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // ProductId follows the same string path as Icon.
            obj.ProductId = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Percent(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Percent");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Percent on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            LuaScriptMgr.Push(L, obj.Percent);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Percent(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Percent");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Percent on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // Percent is written from a string read, unlike the numeric members, so Lua code that
            // assigns a number here goes through GetLuaString rather than GetNumber.
            obj.Percent = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CurrencyCode(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CurrencyCode");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CurrencyCode on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            LuaScriptMgr.Push(L, obj.CurrencyCode);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CurrencyCode(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CurrencyCode");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CurrencyCode on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // CurrencyCode is likewise taken as a string from slot 3.
            obj.CurrencyCode = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Symbol(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Symbol");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Symbol on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // Pushes the current Symbol as the single result.
            LuaScriptMgr.Push(L, obj.Symbol);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Symbol(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Symbol");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Symbol on a nil value");
            }

            MELVERIX.RechargeCfg obj = (MELVERIX.RechargeCfg)o;
            // The final string member, written from slot 3 in the same way as Icon.
            obj.Symbol = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }
    }
}
