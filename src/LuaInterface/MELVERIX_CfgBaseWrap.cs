/*
 * Registers the base record type. New makes a bare CfgBase, Id can be read and written, and
 * ParseSelfClass forwards to the record's own method. The record wrappers name CfgBase as their
 * base type when they register, while this library names object.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
/// <summary>
/// Binding for MELVERIX.CfgBase, the base type named by the record wrappers. Only this wrapper
/// registers Id and ParseSelfClass.
/// </summary>
public class MELVERIX_CfgBaseWrap
{
    public MELVERIX_CfgBaseWrap()
    {
    }

    /// <summary>
    /// GetClassType pushes this Type and nothing else.
    /// </summary>
    private static Type classType = typeof(MELVERIX.CfgBase);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("ParseSelfClass", ParseSelfClass),
			new LuaMethod("New", _CreateMELVERIX_CfgBase),
			new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
			new LuaField("Id", get_Id, set_Id),
		};
        // object is given as the base type here, unlike the record wrappers, which give CfgBase.
        LuaScriptMgr.RegisterLib(L, "MELVERIX.CfgBase", typeof(MELVERIX.CfgBase),regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateMELVERIX_CfgBase(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            MELVERIX.CfgBase obj = new MELVERIX.CfgBase();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.CfgBase.New");
            return 0;
        }        
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Reads Id from the record in slot 1 and pushes it. A null lookup reports either an unknown
    /// member, when slot 1 holds a table, or an index of nil, for anything else.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.CfgBase obj = (MELVERIX.CfgBase)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Id on a nil value");
			}
        }

        LuaScriptMgr.Push(L, obj.Id);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        MELVERIX.CfgBase obj = (MELVERIX.CfgBase)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Id on a nil value");
			}
        }

        // The int cast truncates, so setting Id to 12.9 stores 12.
        obj.Id = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ParseSelfClass(IntPtr L)
    {
        // The only argument is the record itself, so a script calls this with colon syntax as
        // cfg:ParseSelfClass().
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Slot 1 is read through GetNetObjectSelf with the library name, unlike the field
        // accessors, which use GetLuaObject.
        MELVERIX.CfgBase obj = (MELVERIX.CfgBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CfgBase");
        // Nothing is pushed, so the call returns no values to Lua.
        obj.ParseSelfClass();
        return 0;
    }  
}
}
