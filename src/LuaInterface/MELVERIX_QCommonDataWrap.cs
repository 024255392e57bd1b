/*
 * Binds the common data class for Lua, giving scripts the settable WorldLevel field, the static
 * Instance and two forwarded methods. GetWorldLevelInfo is the only callback here that returns a
 * value to Lua; the others change state or construct. Getters and setters find their target in
 * stack slot 1. When no wrapped object is found there, they raise a Lua error whose message
 * depends on whether slot 1 is a table.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
/// <summary>
/// Lua binding for MELVERIX.QCommonData. It is registered with QBaseData as its base, so inherited
/// members resolve through it.
/// </summary>
public class MELVERIX_QCommonDataWrap
{
	public MELVERIX_QCommonDataWrap()
    {
    }

	private static Type classType = typeof(MELVERIX.QCommonData);

    public static void Register(IntPtr L)
    {
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("GetWorldLevelInfo", GetWorldLevelInfo),
			new LuaMethod("RequestCloseCompareNotes", RequestCloseCompareNotes),
			new LuaMethod("New", _CreateMELVERIX_QCommonData),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		LuaField[] fields = new LuaField[]
		{
			new LuaField("WorldLevel", get_WorldLevel, set_WorldLevel),
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "MELVERIX.QCommonData", typeof(MELVERIX.QCommonData), methods, fields, typeof(MELVERIX.QBaseData));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateMELVERIX_QCommonData(IntPtr L)
	{
		// No slots are allowed, so QCommonData:New() fails because the colon puts the class table
		// in slot 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			MELVERIX.QCommonData obj = new MELVERIX.QCommonData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QCommonData.New");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_WorldLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MELVERIX.QCommonData obj = (MELVERIX.QCommonData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WorldLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WorldLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.WorldLevel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MELVERIX.QCommonData.Instance);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_WorldLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MELVERIX.QCommonData obj = (MELVERIX.QCommonData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name WorldLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index WorldLevel on a nil value");
			}
		}

		// The new level is read from slot 3 and truncated toward zero, so 7.8 becomes 7.
		obj.WorldLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int GetWorldLevelInfo(IntPtr L)
    {
		// Only self is on the stack. The WorldLevelInfo returned by the C# call is wrapped with
		// PushObject, which gives the script one result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MELVERIX.QCommonData obj = (MELVERIX.QCommonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QCommonData");
		MELVERIX.WorldLevelInfo o = obj.GetWorldLevelInfo();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int RequestCloseCompareNotes(IntPtr L)
    {
		// Two slots: self and the bool flag, which is passed straight to RequestCloseCompareNotes.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MELVERIX.QCommonData obj = (MELVERIX.QCommonData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QCommonData");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.RequestCloseCompareNotes(arg0);
		return 0;
	}
}
}
