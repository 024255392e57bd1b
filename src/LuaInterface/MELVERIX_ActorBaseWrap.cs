/*
 * Makes MELVERIX.ActorBase usable from Lua, with a constructor, a type accessor, four field
 * accessor pairs and two instance methods. All of these are registered in one RegisterLib call.
 * Field callbacks follow the same slot layout as other wrappers: the instance is in slot 1, and a
 * setter's value is in slot 3. The two visibility methods instead expect exactly the instance and
 * one boolean. They forward the boolean to the matching ActorBase method and push nothing back.
 * The static classType is the only shared state.
 */
using System;
using LuaInterface;
using UnityEngine;

namespace LuaInterface
{
	/// <summary>
	/// Exposes MELVERIX.ActorBase to Lua with a no-argument constructor, four fields and two visibility
	/// methods.
	/// </summary>
	public class MELVERIX_ActorBaseWrap
	{
		public MELVERIX_ActorBaseWrap()
		{
		}

		/// <summary>
		/// Cached Type returned by GetClassType and matching the type given to RegisterLib.
		/// </summary>
		private static Type classType = typeof(MELVERIX.ActorBase);

		public static void Register(IntPtr L)
		{
			// The two visibility functions take the instance as their first argument, as Lua's
			// colon syntax supplies it, e.g. actor:SetWeaponVisible(true). New and GetClassType
			// take no instance.
			var functions = new LuaMethod[]
			{
					new LuaMethod("SetWeaponVisible", SetWeaponVisible),
					new LuaMethod("SetShadowVisible", SetShadowVisible),
					new LuaMethod("New", _CreateMELVERIX_ActorBase),
					new LuaMethod("GetClassType", GetClassType)
			};

			// ActorType is an int, Config a CfgBase, AnimConfig an AnimationCfg and Instance a
			// GameObject; each setter converts the slot 3 value to that type.
			var fields = new LuaField[]
			{
					new LuaField("ActorType", get_ActorType, set_ActorType),
					new LuaField("Config", get_Config, set_Config),
					new LuaField("AnimConfig", get_AnimConfig, set_AnimConfig),
					new LuaField("Instance", get_Instance, set_Instance),
			};

			// Registers under the full dotted name with typeof(object) as the base type argument.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.ActorBase", typeof(MELVERIX.ActorBase), functions, fields, typeof(object));
		}

		/// <summary>
		/// Only a zero-argument call constructs; any argument count above 0 reaches luaL_error,
		/// which raises instead of returning.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_ActorBase(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.ActorBase obj = new MELVERIX.ActorBase();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}

			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.ActorBase.New");
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_ActorType(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActorBase obj = (MELVERIX.ActorBase)o;

			// A table in slot 1 reports an unknown member and any other value a nil index; the
			// other accessors repeat this branch.
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ActorType");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ActorType on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.ActorType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Config(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActorBase obj = (MELVERIX.ActorBase)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Config");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Config on a nil value");
				}
			}

			// Config and AnimConfig are pushed with PushObject, while ActorType and Instance go
			// through Push.
			LuaScriptMgr.PushObject(L, obj.Config);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_AnimConfig(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActorBase obj = (MELVERIX.ActorBase)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name AnimConfig");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index AnimConfig on a nil value");
				}
			}

			LuaScriptMgr.PushObject(L, obj.AnimConfig);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Instance(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActorBase obj = (MELVERIX.ActorBase)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Instance");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Instance on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Instance);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_ActorType(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActorBase obj = (MELVERIX.ActorBase)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ActorType");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ActorType on a nil value");
				}
			}

			// The slot 3 number is cast to int, so a fractional value such as 7.8 stores 7.
			obj.ActorType = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Config(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActorBase obj = (MELVERIX.ActorBase)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Config");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Config on a nil value");
				}
			}

			// The slot 3 value is fetched through GetNetObject as MELVERIX.CfgBase and then cast
			// to that type.
			obj.Config = (MELVERIX.CfgBase)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.CfgBase));
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_AnimConfig(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActorBase obj = (MELVERIX.ActorBase)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name AnimConfig");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index AnimConfig on a nil value");
				}
			}

			obj.AnimConfig = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Instance(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActorBase obj = (MELVERIX.ActorBase)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Instance");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Instance on a nil value");
				}
			}

			// Instance is read with GetUnityObject rather than GetNetObject, asking for a
			// GameObject.
			obj.Instance = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int SetWeaponVisible(IntPtr L)
		{
			// The stack must hold exactly two values before anything is read: the instance and the
			// flag. A call like actor:SetWeaponVisible() has only one.
			LuaScriptMgr.CheckArgsCount(L, 2);
			// GetNetObjectSelf checks that slot 1 is an MELVERIX.ActorBase, and the name string
			// appears in its error message.
			MELVERIX.ActorBase obj = (MELVERIX.ActorBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.ActorBase");
			// The flag comes from slot 2, unlike the field setters, which read their value from
			// slot 3.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.SetWeaponVisible(arg0);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int SetShadowVisible(IntPtr L)
		{
			// Same two-value check and self lookup as SetWeaponVisible.
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.ActorBase obj = (MELVERIX.ActorBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.ActorBase");
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			// Nothing is pushed, so 0 results are reported to Lua.
			obj.SetShadowVisible(arg0);
			return 0;
		}
	}
}
