/*
 * Exposes the UI_Instance class to Lua scripts: Register publishes a constructor, a type query and
 * a readable, writable objRoot field under the class's full name. Each callback reads its
 * arguments from the Lua stack L and returns how many values it pushed back.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
	public class MELVERIX_QUIManager_UI_InstanceWrap
	{
		public MELVERIX_QUIManager_UI_InstanceWrap()
		{
		}

		/// <summary>
		/// Cached Type object that GetClassType hands to Lua.
		/// </summary>
		private static Type classType = typeof(MELVERIX.QUIManager.UI_Instance);

		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_QUIManager_UI_Instance),
				new LuaMethod("GetClassType", GetClassType),
			};

			LuaField[] fields = new LuaField[]
			{
				new LuaField("objRoot", get_objRoot, set_objRoot),
			};

			LuaScriptMgr.RegisterLib(L, "MELVERIX.QUIManager.UI_Instance", typeof(MELVERIX.QUIManager.UI_Instance), regs, fields, typeof(object));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QUIManager_UI_Instance(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments creates an instance; New(x) gives a count of 1 and
			// raises the error instead.
			if (count == 0)
			{
				MELVERIX.QUIManager.UI_Instance obj = new MELVERIX.QUIManager.UI_Instance();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QUIManager.UI_Instance.New");
			}

			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_objRoot(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QUIManager.UI_Instance obj = (MELVERIX.QUIManager.UI_Instance)o;

			if (obj == null)
			{
				// If slot 1 is not a UI_Instance, the message depends on its Lua type: a table
				// gets "unknown member", and anything else is reported as nil.
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name objRoot");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index objRoot on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.objRoot);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_objRoot(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QUIManager.UI_Instance obj = (MELVERIX.QUIManager.UI_Instance)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name objRoot");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index objRoot on a nil value");
				}
			}

			// The assigned value sits in slot 3, after the object in slot 1 and the key in slot 2.
			obj.objRoot = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
			// Assignment pushes nothing back, so zero results.
			return 0;
		}
	}
}
