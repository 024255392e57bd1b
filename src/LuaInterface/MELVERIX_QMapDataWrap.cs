/*
 * Exposes MELVERIX.QMapData to Lua scripts: Register builds tables of method callbacks and a
 * read-only Instance field and hands them to LuaScriptMgr.RegisterLib under the name
 * MELVERIX.QMapData. Each callback reads its arguments from the Lua stack, with the target object
 * at index 1 for instance methods, calls the matching C# member, and pushes any result back.
 */
using System;
using Lua = LuaInterface;
using UnityEngine;

namespace LuaInterface
{
	/// <summary>
	/// Lua binding for MELVERIX.QMapData. Each callback returns the number of values it pushed onto the
	/// Lua stack.
	/// </summary>
	public class MELVERIX_QMapDataWrap
	{
		public MELVERIX_QMapDataWrap()
		{
		}
		private static System.Type classType = typeof(MELVERIX.QMapData);

		public static void Register(System.IntPtr L)
		{
		    LuaMethod[] methods = new LuaMethod[]
		    {
				new LuaMethod("RequestRoleMove", RequestRoleMove),
		new LuaMethod("New", _CreateMELVERIX_QMapData),
		new LuaMethod("GetClassType", GetClassType),
		    };

		    LuaField[] fields = new LuaField[]
		    {
				new LuaField("Instance", get_Instance, null),
		    };

		    // The last argument registers MELVERIX.QBaseData as the base type. "Instance" is given no
		    // setter.
		    LuaScriptMgr.RegisterLib(L, "MELVERIX.QMapData", typeof(MELVERIX.QMapData), methods, fields, typeof(MELVERIX.QBaseData));
		} 
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QMapData(System.IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			// New accepts no arguments, so a call with any stack value, such as QMapData.New(1),
			// takes the error branch instead of building an object.
			if (count == 0)
			{
				MELVERIX.QMapData obj = new MELVERIX.QMapData();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QMapData.New");
				return 0;
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(System.IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Instance(System.IntPtr L)
		{
			LuaScriptMgr.PushObject(L, MELVERIX.QMapData.Instance);
			return 1;
		}
        

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int RequestRoleMove(System.IntPtr L)
		{
			// A colon call such as map:RequestRoleMove(pos, flag) puts three values on the stack:
			// the object, a Vector3 and a boolean, read from indices 1 to 3.
			LuaScriptMgr.CheckArgsCount(L, 3);
			MELVERIX.QMapData obj = (MELVERIX.QMapData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QMapData");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.RequestRoleMove(arg0, arg1);
			return 0;
		}
	}
}
