/*
 * Exposes MELVERIX.QFxManager.FxInfo to Lua scripts. Register gives LuaScriptMgr.RegisterLib a
 * method table (New, GetClassType) and a field table (fxObject, fxPath). Each entry is a static
 * callback that reads its arguments from the Lua stack and returns how many results it pushed. The
 * getters and setters follow one pattern: fetch the target from stack index 1, raise a Lua error
 * if it resolves to null, then read or write the field.
 */
using System;

namespace LuaInterface
{
	public class MELVERIX_QFxManager_FxInfoWrap
	{
		public MELVERIX_QFxManager_FxInfoWrap()
		{
		}

		/// <summary>
		/// Cached Type handed back to Lua by GetClassType.
		/// </summary>
		static Type classType = typeof(MELVERIX.QFxManager.FxInfo);

		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_QFxManager_FxInfo),
				new LuaMethod("GetClassType", GetClassType),
			};

			LuaField[] fields = new LuaField[]
			{
				new LuaField("fxObject", get_fxObject, set_fxObject),
				new LuaField("fxPath", get_fxPath, set_fxPath),
			};

			// Registers under the full dotted name and passes object as the last type argument,
			// where the QGameManager wrapper passes its controller base type.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.QFxManager.FxInfo", typeof(MELVERIX.QFxManager.FxInfo), regs, fields, typeof(object));
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QFxManager_FxInfo(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			// Only the argument-free form is supported: New() builds a default FxInfo, while
			// New(x) with any argument raises a Lua error.
			if (count == 0)
			{
				MELVERIX.QFxManager.FxInfo obj = new MELVERIX.QFxManager.FxInfo();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QFxManager.FxInfo.New");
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
		static int get_fxObject(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QFxManager.FxInfo obj = (MELVERIX.QFxManager.FxInfo)o;

			// A null target means Lua indexed something that is not a live FxInfo. A table gets
			// the unknown-member message and anything else, such as nil or a number, gets the
			// nil-index message, so the error is raised in Lua before obj is dereferenced.
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name fxObject");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index fxObject on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.fxObject);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_fxPath(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QFxManager.FxInfo obj = (MELVERIX.QFxManager.FxInfo)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name fxPath");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index fxPath on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.fxPath);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_fxObject(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QFxManager.FxInfo obj = (MELVERIX.QFxManager.FxInfo)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name fxObject");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index fxObject on a nil value");
				}
			}

			// The new value sits at stack index 3, after the target at 1 and, as in a __newindex
			// call, the field name at 2; it must convert to a GameObject.
			obj.fxObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_fxPath(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QFxManager.FxInfo obj = (MELVERIX.QFxManager.FxInfo)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name fxPath");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index fxPath on a nil value");
				}
			}

			obj.fxPath = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
	}
}
