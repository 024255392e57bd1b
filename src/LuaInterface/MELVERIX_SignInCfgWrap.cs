/*
 * Exposes the MELVERIX.SignInCfg config type to Lua scripts through the LuaScriptMgr binding
 * layer. Register builds a method table and a field table of static callbacks and passes both to
 * LuaScriptMgr.RegisterLib, so it must run on a Lua state before scripts use that name. Each
 * callback receives the raw Lua state pointer, reads its arguments from the Lua stack, and returns
 * how many results it pushed back. The field accessors take the C# object from argument 1, report
 * a missing object as a Lua error, and otherwise read or write one int member directly.
 */
using System;
using MELVERIX;
using UnityEngine;
using LuaInterface;

namespace LuaInterface
{
/// <summary>
/// Lua binding for MELVERIX.SignInCfg: one constructor, a type accessor, and a getter/setter pair for
/// each of the ten item id and count fields. Every getter and setter follows the same shape, so a
/// change to one should be mirrored in all.
/// </summary>
public class MELVERIX_SignInCfgWrap
{
	public MELVERIX_SignInCfgWrap()
	{
	}
	/// <summary>
	/// The Type object is cached once, and GetClassType pushes this same instance on every call.
	/// </summary>
	static Type classType = typeof(SignInCfg);

	/// <summary>
	/// Must run on a Lua state before any script touches MELVERIX.SignInCfg. The strings given
	/// here, not the C# method names, are the names Lua code sees.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Any callable added here also needs a static method with the same int (IntPtr) shape and
		// the MonoPInvokeCallback attribute.
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("New", _CreateMELVERIX_SignInCfg),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua field name with its getter and setter, so reading cfg.ItemCount1
		// in a script routes to get_ItemCount1 and assigning it routes to set_ItemCount1. The
		// compiler does not check these strings, so a misspelling breaks only the Lua side.
		LuaField[] fields = new LuaField[] {
			new LuaField("ItemId1", get_ItemId1, set_ItemId1),
			new LuaField("ItemCount1", get_ItemCount1, set_ItemCount1),
			new LuaField("ItemId2", get_ItemId2, set_ItemId2),
			new LuaField("ItemCount2", get_ItemCount2, set_ItemCount2),
			new LuaField("SeniorItemId1", get_SeniorItemId1, set_SeniorItemId1),
			new LuaField("SeniorItemCount1", get_SeniorItemCount1, set_SeniorItemCount1),
			new LuaField("SeniorItemId2", get_SeniorItemId2, set_SeniorItemId2),
			new LuaField("SeniorItemCount2", get_SeniorItemCount2, set_SeniorItemCount2),
			new LuaField("SeniorItemId3", get_SeniorItemId3, set_SeniorItemId3),
			new LuaField("SeniorItemCount3", get_SeniorItemCount3, set_SeniorItemCount3),
		};

		// The Lua name here should stay the same as the one in the New error message, so that
		// message names the type the script actually used.
		LuaScriptMgr.RegisterLib(L, "MELVERIX.SignInCfg", typeof(SignInCfg), methods, fields, typeof(CfgBase));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as callable from native Lua code, which
	/// ahead-of-time compiled builds require for reverse P/Invoke.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMELVERIX_SignInCfg(IntPtr L)
	{
		// Only an empty argument list is accepted. SignInCfg.New() sees a stack top of 0 and
		// pushes a fresh default instance as its one result. SignInCfg.New(5) and the colon form
		// SignInCfg:New(), which passes the table itself, both see a top of 1 and raise the error
		// below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SignInCfg obj = new SignInCfg();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error. The return 0 after it is there because the C#
			// signature must yield an int.
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.SignInCfg.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// The return value of 1 is the count of values left on the stack for the Lua caller.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemId1(IntPtr L)
	{
		// Argument 1 is the indexed object. A null result falls through to the check below, while
		// a non-null value of another C# type fails at the cast instead.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			// The message depends on what argument 1 was: a Lua table gets "unknown member name",
			// and any other value gets the nil-value message.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemId1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemId1 on a nil value");
			}
		}

		// The int field is pushed as a single Lua number, and returning 1 hands exactly that one
		// value to the script.
		LuaScriptMgr.Push(L, obj.ItemId1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemCount1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemCount1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemCount1 on a nil value");
			}
		}

		// This getter has the same shape as get_ItemId1. The member read here and the name in both
		// messages must refer to the same field.
		LuaScriptMgr.Push(L, obj.ItemCount1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemId2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemId2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemId2 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ItemId2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemCount2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemCount2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemCount2 on a nil value");
			}
		}

		// When editing this error handling, change it in every accessor so all ten fields report
		// errors the same way.
		LuaScriptMgr.Push(L, obj.ItemCount2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SeniorItemId1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeniorItemId1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeniorItemId1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SeniorItemId1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SeniorItemCount1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeniorItemCount1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeniorItemCount1 on a nil value");
			}
		}

		// Each field is read fresh from the object on every access, so values set earlier from Lua
		// or C# are visible here.
		LuaScriptMgr.Push(L, obj.SeniorItemCount1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SeniorItemId2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeniorItemId2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeniorItemId2 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SeniorItemId2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SeniorItemCount2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeniorItemCount2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeniorItemCount2 on a nil value");
			}
		}

		// This getter follows the same null check and push pattern as the other nine.
		LuaScriptMgr.Push(L, obj.SeniorItemCount2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SeniorItemId3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeniorItemId3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeniorItemId3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SeniorItemId3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SeniorItemCount3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeniorItemCount3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeniorItemCount3 on a nil value");
			}
		}

		// SeniorItemCount3 is the last entry registered in the field table, and this is its
		// getter.
		LuaScriptMgr.Push(L, obj.SeniorItemCount3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ItemId1(IntPtr L)
	{
		// For a Lua assignment, the stack holds the object at index 1, the field name at index 2
		// and the new value at index 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemId1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemId1 on a nil value");
			}
		}

		// The Lua number is converted to int by truncating toward zero, so assigning 2.9 stores 2
		// and -2.9 stores -2. Returning 0 tells Lua that nothing was pushed.
		obj.ItemId1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ItemCount1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemCount1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemCount1 on a nil value");
			}
		}

		// This setter has the same shape as set_ItemId1: the value is read from index 3, truncated
		// to int, and zero results are returned.
		obj.ItemCount1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ItemId2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemId2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemId2 on a nil value");
			}
		}

		obj.ItemId2 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ItemCount2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemCount2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemCount2 on a nil value");
			}
		}

		// The write goes straight to the shared C# object, so every Lua reference to that object
		// sees the new count.
		obj.ItemCount2 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SeniorItemId1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeniorItemId1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeniorItemId1 on a nil value");
			}
		}

		obj.SeniorItemId1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SeniorItemCount1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeniorItemCount1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeniorItemCount1 on a nil value");
			}
		}

		// Index 3 must stay the value slot, because reading index 2 would fetch the field name
		// instead.
		obj.SeniorItemCount1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SeniorItemId2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeniorItemId2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeniorItemId2 on a nil value");
			}
		}

		obj.SeniorItemId2 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SeniorItemCount2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeniorItemCount2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeniorItemCount2 on a nil value");
			}
		}

		// This setter differs from the others only in the member assigned and the name used in its
		// error messages.
		obj.SeniorItemCount2 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SeniorItemId3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeniorItemId3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeniorItemId3 on a nil value");
			}
		}

		obj.SeniorItemId3 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SeniorItemCount3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SignInCfg obj = (SignInCfg)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SeniorItemCount3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SeniorItemCount3 on a nil value");
			}
		}

		// This is the setter for SeniorItemCount3, the last field registered. Like every setter,
		// it returns 0 results after storing the truncated int.
		obj.SeniorItemCount3 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
}
