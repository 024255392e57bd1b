/*
 * Lets scripts create, read and update CampFireCfg records. Register publishes New, GetClassType
 * and three integer fields under MELVERIX.CampFireCfg, with CfgBase named as the base type. Each
 * callback runs when a script calls New or reads or writes CurrencyType, CurrencyNum or FireExp,
 * and it returns the number of values it pushed.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
/// <summary>
/// Lua binding for MELVERIX.CampFireCfg. It uses the same accessor pattern as the BackUserShopCfg
/// wrapper: three integer fields, slot 1 the record, and slot 3 the new value for setters.
/// </summary>
public class MELVERIX_CampFireCfgWrap
{
    /// <summary>
    /// Instances carry nothing, because every callback is static.
    /// </summary>
    public MELVERIX_CampFireCfgWrap()
    {
    }

    /// <summary>
    /// GetClassType pushes this Type, which scripts can pass to the CfgManager lookups that take a
    /// Type in slot 1.
    /// </summary>
    private static Type classType = typeof(MELVERIX.CampFireCfg);

    /// <summary>
    /// The name strings in both tables are what scripts write, so editing one breaks any script
    /// that uses the old name.
    /// </summary>
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("New", _CreateMELVERIX_CampFireCfg),
			new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
			new LuaField("CurrencyType", get_CurrencyType, set_CurrencyType),
			new LuaField("CurrencyNum", get_CurrencyNum, set_CurrencyNum),
			new LuaField("FireExp", get_FireExp, set_FireExp),
		};
        // CfgBase is the base type, so Id stays in MELVERIX_CfgBaseWrap and is not repeated in the
        // field list above.
        LuaScriptMgr.RegisterLib(L, "MELVERIX.CampFireCfg", typeof(MELVERIX.CampFireCfg),regs, fields, typeof(MELVERIX.CfgBase));
    }

    /// <summary>
    /// Accepts only a call with no arguments. New() returns one fresh record, and any extra
    /// argument raises the invalid-arguments error and returns 0.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateMELVERIX_CampFireCfg(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            MELVERIX.CampFireCfg obj = new MELVERIX.CampFireCfg();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.CampFireCfg.New");
            return 0;
        }        
    }

    /// <summary>
    /// Takes no arguments and pushes one value, the cached Type.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// If the record lookup in slot 1 gives null, a table there is reported as an unknown member
    /// and anything else as indexing nil. Otherwise CurrencyType is pushed and 1 is returned.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_CurrencyType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.CampFireCfg obj = (MELVERIX.CampFireCfg)o;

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
    /// Same shape as get_CurrencyType, applied to CurrencyNum.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_CurrencyNum(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.CampFireCfg obj = (MELVERIX.CampFireCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrencyNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrencyNum on a nil value");
			}
        }

        LuaScriptMgr.Push(L, obj.CurrencyNum);
        return 1;
    }

    /// <summary>
    /// Same shape as get_CurrencyType, applied to FireExp.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_FireExp(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.CampFireCfg obj = (MELVERIX.CampFireCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FireExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FireExp on a nil value");
			}
        }

        LuaScriptMgr.Push(L, obj.FireExp);
        return 1;
    }

    /// <summary>
    /// Uses the same slot-1 checks as the getters, then stores the number found in slot 3 and
    /// pushes nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_CurrencyType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.CampFireCfg obj = (MELVERIX.CampFireCfg)o;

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

        // The int cast truncates toward zero, so 3.7 stores 3.
        obj.CurrencyType = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_CurrencyNum(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.CampFireCfg obj = (MELVERIX.CampFireCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrencyNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrencyNum on a nil value");
			}
        }

        // Same truncating cast as above, so -1.5 stores -1.
        obj.CurrencyNum = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_FireExp(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.CampFireCfg obj = (MELVERIX.CampFireCfg)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FireExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FireExp on a nil value");
			}
        }

        // FireExp is read from slot 3 like the other fields, and the setter returns 0 because it
        // pushes no value.
        obj.FireExp = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
}
}
