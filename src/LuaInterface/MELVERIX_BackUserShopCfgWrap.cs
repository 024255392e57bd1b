/*
 * Exposes the BackUserShopCfg record to Lua. Register builds a method table and a field table and
 * hands both to LuaScriptMgr.RegisterLib under the name MELVERIX.BackUserShopCfg. After that,
 * every script access runs one of the static callbacks. Each callback reads its inputs from the
 * Lua stack, reads or writes the record, and returns how many values it pushed. The only state the
 * callbacks share is the cached Type, and the names exist in Lua only once Register has run on
 * that state.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
/// <summary>
/// Lua binding for MELVERIX.BackUserShopCfg: a constructor taking no arguments, the class type, and
/// seven fields that scripts can read and write. All accessors share one shape. Slot 1 holds the
/// record, and setters read the new value from slot 3.
/// </summary>
public class MELVERIX_BackUserShopCfgWrap
{
    /// <summary>
    /// Nothing here is per instance, because every member that Lua reaches is static.
    /// </summary>
    public MELVERIX_BackUserShopCfgWrap()
    {
    }

    /// <summary>
    /// Cached once. GetClassType hands this Type to scripts, which can pass it to the
    /// MELVERIX.CfgManager lookups that take a Type as their first argument.
    /// </summary>
    private static Type classType = typeof(MELVERIX.BackUserShopCfg);

    /// <summary>
    /// L is the Lua state that receives the library. The name strings in both tables are the keys
    /// scripts use, so renaming one changes the API that scripts see.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Each method entry pairs a script-visible name with the callback it runs.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("New", _CreateMELVERIX_BackUserShopCfg),
			new LuaMethod("GetClassType", GetClassType),
        };

        // Each field entry pairs a name with its getter and setter. All setters convert the new
        // value to int, except MaxTime, which takes a string.
        LuaField[] fields = new LuaField[]
        {
			new LuaField("ItemId", get_ItemId, set_ItemId),
			new LuaField("ItemNum", get_ItemNum, set_ItemNum),
			new LuaField("CurrencyType", get_CurrencyType, set_CurrencyType),
			new LuaField("CurrencyCost", get_CurrencyCost, set_CurrencyCost),
			new LuaField("BuyLimit", get_BuyLimit, set_BuyLimit),
			new LuaField("OpenLevel", get_OpenLevel, set_OpenLevel),
			new LuaField("MaxTime", get_MaxTime, set_MaxTime),
		};
        // CfgBase is given as the base type, matching the library registered in MELVERIX_CfgBaseWrap.
        LuaScriptMgr.RegisterLib(L, "MELVERIX.BackUserShopCfg", typeof(MELVERIX.BackUserShopCfg),regs, fields, typeof(MELVERIX.CfgBase));
    }

    /// <summary>
    /// Builds an empty record for New, and only a call with no arguments is accepted. New() pushes
    /// one new record and returns 1. New(5) sees a stack top of 1 and raises the invalid-arguments
    /// error instead.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateMELVERIX_BackUserShopCfg(IntPtr L)
    {
        // On entry the stack holds only the arguments, so its top index equals the argument count.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            MELVERIX.BackUserShopCfg obj = new MELVERIX.BackUserShopCfg();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.BackUserShopCfg.New");
            // No result is pushed on the error path, so the count returned is 0.
            return 0;
        }        
    }

    /// <summary>
    /// Takes no arguments and pushes exactly one value, the Type stored in classType.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Every getter here has this shape. It fetches the record from slot 1, pushes one property
    /// value and returns 1. When the lookup yields null, slot 1 held no record, and the error text
    /// depends on what was there.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_ItemId(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        // This is a reference cast, so a non-null object of another class throws
        // InvalidCastException here and never reaches the null check.
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 is reported as an unknown member name. Any other type, nil
			// included, is reported as indexing a nil value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemId on a nil value");
			}
        }

        LuaScriptMgr.Push(L, obj.ItemId);
        return 1;
    }

    /// <summary>
    /// Same shape as get_ItemId, applied to ItemNum.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_ItemNum(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemNum on a nil value");
			}
        }

        LuaScriptMgr.Push(L, obj.ItemNum);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_CurrencyType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrencyType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrencyType on a nil value");
			}
        }

        LuaScriptMgr.Push(L, obj.CurrencyType);
        return 1;
    }

    /// <summary>
    /// Same shape as get_ItemId, applied to CurrencyCost.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_CurrencyCost(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrencyCost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrencyCost on a nil value");
			}
        }

        LuaScriptMgr.Push(L, obj.CurrencyCost);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_BuyLimit(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyLimit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyLimit on a nil value");
			}
        }

        LuaScriptMgr.Push(L, obj.BuyLimit);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_OpenLevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OpenLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OpenLevel on a nil value");
			}
        }

        LuaScriptMgr.Push(L, obj.OpenLevel);
        return 1;
    }

    /// <summary>
    /// Same shape as the other getters. MaxTime is the one field that set_MaxTime stores as a
    /// string.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_MaxTime(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxTime on a nil value");
			}
        }

        LuaScriptMgr.Push(L, obj.MaxTime);
        return 1;
    }

    /// <summary>
    /// Every setter has this shape. It does the same slot-1 lookup and raises the same errors as
    /// the getters, then reads the new value from slot 3, so slot 2 is never read.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_ItemId(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemId on a nil value");
			}
        }

        // The number is cast to int, which truncates toward zero, so assigning 2.9 stores 2 and
        // assigning -2.9 stores -2.
        obj.ItemId = (int)LuaScriptMgr.GetNumber(L, 3);
        // Nothing is pushed, so the setter returns 0.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_ItemNum(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemNum on a nil value");
			}
        }

        obj.ItemNum = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_CurrencyType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrencyType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrencyType on a nil value");
			}
        }

        obj.CurrencyType = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_CurrencyCost(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrencyCost");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrencyCost on a nil value");
			}
        }

        // The same truncating int cast applies to CurrencyCost, so 10.99 stores 10.
        obj.CurrencyCost = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_BuyLimit(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuyLimit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuyLimit on a nil value");
			}
        }

        // BuyLimit gets the same int cast as every other numeric field.
        obj.BuyLimit = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_OpenLevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OpenLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OpenLevel on a nil value");
			}
        }

        obj.OpenLevel = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_MaxTime(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.BackUserShopCfg obj = (MELVERIX.BackUserShopCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxTime on a nil value");
			}
        }

        // Only this setter reads slot 3 with GetString, so MaxTime is stored as text with no int
        // conversion.
        obj.MaxTime = LuaScriptMgr.GetString(L, 3);
        return 0;
    }
}
}
