/*
 * Exposes the city-ruins data object to Lua. Register builds one table of callable methods and one
 * of property accessors, then hands both to LuaScriptMgr.RegisterLib under the dotted class name,
 * with QBaseData named as the base type. Each instance getter and setter takes its target object
 * from stack slot 1, checks it, then reads or writes one member. The methods take self from slot 1
 * through GetNetObjectSelf and their arguments from the following slots. New constructs a fresh
 * object on each call, and the static Instance field has no setter.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
/// <summary>
/// Lua binding for MELVERIX.QCityRuinsData. Every callback returns how many values it left on the Lua
/// stack.
/// </summary>
public class MELVERIX_QCityRuinsDataWrap
{
	public MELVERIX_QCityRuinsDataWrap()
    {
    }

	/// <summary>
	/// Cached Type handed back to Lua by GetClassType; it is the data class itself, not this
	/// wrapper.
	/// </summary>
	private static Type classType = typeof(MELVERIX.QCityRuinsData);

    public static void Register(IntPtr L)
    {
		// The strings are the names scripts call; New and GetClassType sit beside the data class's
		// own two methods.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("AddCityRuinsRecord", AddCityRuinsRecord),
			new LuaMethod("ChangePlayerHeadStateToFree", ChangePlayerHeadStateToFree),
			new LuaMethod("New", _CreateMELVERIX_QCityRuinsData),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Each entry pairs a getter with a setter; the null setter on Instance leaves that field
		// readable only.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("isInExiting", get_isInExiting, set_isInExiting),
			new LuaField("KeyCount", get_KeyCount, set_KeyCount),
			new LuaField("RecordList", get_RecordList, set_RecordList),
			new LuaField("Instance", get_Instance, null),
			new LuaField("IsOpen", get_IsOpen, set_IsOpen),
		};

		LuaScriptMgr.RegisterLib(L, "MELVERIX.QCityRuinsData", typeof(MELVERIX.QCityRuinsData), methods, fields, typeof(MELVERIX.QBaseData));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateMELVERIX_QCityRuinsData(IntPtr L)
	{
		// New takes no arguments at all, so QCityRuinsData.New() succeeds, while
		// QCityRuinsData:New() fails because the colon puts the class table in slot 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			MELVERIX.QCityRuinsData obj = new MELVERIX.QCityRuinsData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QCityRuinsData.New");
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
	private static int get_isInExiting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MELVERIX.QCityRuinsData obj = (MELVERIX.QCityRuinsData)o;

		// A null result means slot 1 held no wrapped instance. A plain Lua table gets the
		// unknown-member message and anything else gets the nil-index message. Every instance
		// getter and setter below opens with this same check.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isInExiting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isInExiting on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isInExiting);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_KeyCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MELVERIX.QCityRuinsData obj = (MELVERIX.QCityRuinsData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name KeyCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index KeyCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.KeyCount);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_RecordList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MELVERIX.QCityRuinsData obj = (MELVERIX.QCityRuinsData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RecordList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RecordList on a nil value");
			}
		}

		// RecordList is a List<string>, a .NET reference type, so it goes through PushObject
		// rather than the primitive Push the other getters use.
		LuaScriptMgr.PushObject(L, obj.RecordList);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		// Instance is static, so no stack slot is read.
		LuaScriptMgr.PushObject(L, MELVERIX.QCityRuinsData.Instance);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_IsOpen(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MELVERIX.QCityRuinsData obj = (MELVERIX.QCityRuinsData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsOpen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsOpen on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsOpen);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_isInExiting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MELVERIX.QCityRuinsData obj = (MELVERIX.QCityRuinsData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isInExiting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isInExiting on a nil value");
			}
		}

		// The new value comes from slot 3; none of the setters here read slot 2.
		obj.isInExiting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_KeyCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MELVERIX.QCityRuinsData obj = (MELVERIX.QCityRuinsData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name KeyCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index KeyCount on a nil value");
			}
		}

		// Lua numbers arrive as doubles and the cast truncates toward zero, so assigning 3.9
		// stores 3 and -3.9 stores -3.
		obj.KeyCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_RecordList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MELVERIX.QCityRuinsData obj = (MELVERIX.QCityRuinsData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RecordList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RecordList on a nil value");
			}
		}

		// Slot 3 must hold a wrapped List<string>; GetNetObject is given that type to convert
		// against.
		obj.RecordList = (System.Collections.Generic.List<System.String>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.String>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_IsOpen(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MELVERIX.QCityRuinsData obj = (MELVERIX.QCityRuinsData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsOpen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsOpen on a nil value");
			}
		}

		obj.IsOpen = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int AddCityRuinsRecord(IntPtr L)
    {
		// The count includes self, so obj:AddCityRuinsRecord(s), which puts obj in slot 1 and s in
		// slot 2, matches.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MELVERIX.QCityRuinsData obj = (MELVERIX.QCityRuinsData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QCityRuinsData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.AddCityRuinsRecord(arg0);
		return 0;
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int ChangePlayerHeadStateToFree(IntPtr L)
    {
		// Only self is expected, so the Lua form is obj:ChangePlayerHeadStateToFree() with nothing
		// inside the parentheses.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MELVERIX.QCityRuinsData obj = (MELVERIX.QCityRuinsData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QCityRuinsData");
		obj.ChangePlayerHeadStateToFree();
		return 0;
	}
}
}
