/*
 * Binds the sound manager type into a Lua state so scripts can read and write its sound switches
 * and volume percentages, play and stop effects by number, and fetch the background music source.
 * Register builds one table of callable methods and one of fields. Each field has a getter and a
 * setter that find the object in stack slot 1. Each callback reads its arguments from the Lua
 * stack, calls the C# member, pushes any result and returns how many values it pushed. Apart from
 * the cached Type, no state is shared, and Lua can reach none of these members until Register has
 * run on that state.
 */
using System;
namespace LuaInterface
{
	/// <summary>
	/// Exposes MELVERIX.QSoundManager to Lua: sound switches, volume percentages, effect play/stop and
	/// the background music source.
	/// </summary>
	public class MELVERIX_QSoundManagerWrap
	{
		/// <summary>
		/// Cached once and handed back to Lua by GetClassType.
		/// </summary>
		private static Type classType = typeof(MELVERIX.QSoundManager);
		public static void Register(IntPtr L)
		{
			// The string on each entry is the key Lua scripts use, and the __eq entry makes Lua's
			// == operator on two wrapped objects run Lua_Eq.
			LuaMethod[] regs =
			{
				new LuaMethod("getBgmusicAudioSource", getBgmusicAudioSource),
				new LuaMethod("StopSfx", StopSfx),
				new LuaMethod("PlaySfx", PlaySfx),
				new LuaMethod("New", _CreateMELVERIX_QSoundManager),
				new LuaMethod("GetClassType", GetClassType),
				new LuaMethod("__eq", Lua_Eq),
			};
			// Instance is static and never reads the object slot, while the other five fields read
			// or write the object passed in slot 1.
			LuaField[] fields =
			{
				new LuaField("Instance", get_Instance, set_Instance),
				new LuaField("IsSoundOn", get_IsSoundOn, set_IsSoundOn),
				new LuaField("IsBgmOn", get_IsBgmOn, set_IsBgmOn),
				new LuaField("IsSfxOn", get_IsSfxOn, set_IsSfxOn),
				new LuaField("BgmVolumePercent", get_BgmVolumePercent, set_BgmVolumePercent),
				new LuaField("SfxVolumePercent", get_SfxVolumePercent, set_SfxVolumePercent),
			};

			// The base type is passed so that members of MELVERIX.QBaseController stay reachable from
			// Lua through the inheritance chain.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.QSoundManager", typeof(MELVERIX.QSoundManager), regs, fields, typeof(MELVERIX.QBaseController));
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_QSoundManager(IntPtr L)
		{
			// New always raises a Lua error, so a script cannot build a sound manager through this
			// library and can use the Instance field instead.
			LuaDLL.luaL_error(L, "MELVERIX.QSoundManager class does not have a constructor function");
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			// The return value tells Lua how many pushed values are results; each getter here
			// pushes exactly one.
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_Instance(IntPtr L)
		{
			// No stack slot is read, so the result does not depend on what Lua indexed.
			LuaScriptMgr.Push(L, MELVERIX.QSoundManager.Instance);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_IsSoundOn(IntPtr L)
		{
			// Slot 1 holds the value Lua indexed; the cast yields null when there is no object and
			// throws InvalidCastException if it maps to a C# object of another type.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)o;

			if (obj == null)
			{
				// A table in slot 1 gets the unknown-member message, and any other type gets the
				// nil-value message.
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name IsSoundOn");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index IsSoundOn on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.IsSoundOn);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_IsBgmOn(IntPtr L)
		{
			// Same lookup and error split as get_IsSoundOn; only the member name in the messages
			// and the property read differ.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name IsBgmOn");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index IsBgmOn on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.IsBgmOn);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_IsSfxOn(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name IsSfxOn");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index IsSfxOn on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.IsSfxOn);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_BgmVolumePercent(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name BgmVolumePercent");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index BgmVolumePercent on a nil value");
				}
			}

			// The value is pushed as a Lua number with no scaling, exactly as the property returns
			// it.
			LuaScriptMgr.Push(L, obj.BgmVolumePercent);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_SfxVolumePercent(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name SfxVolumePercent");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index SfxVolumePercent on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.SfxVolumePercent);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_Instance(IntPtr L)
		{
			// Static write: the new manager comes from slot 3 and is requested as the manager
			// type, while slots 1 and 2 are not read.
			MELVERIX.QSoundManager.Instance = (MELVERIX.QSoundManager)LuaScriptMgr.GetUnityObject(L, 3, typeof(MELVERIX.QSoundManager));
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_IsSoundOn(IntPtr L)
		{
			// Setters share the getters' slot-1 lookup and messages, so a failed write reports the
			// same text as a failed read.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name IsSoundOn");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index IsSoundOn on a nil value");
				}
			}

			// The new value sits in slot 3, following the object, key, value order of an
			// assignment; slot 2, the key, is not read because the setter already knows its
			// member.
			obj.IsSoundOn = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_IsBgmOn(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name IsBgmOn");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index IsBgmOn on a nil value");
				}
			}

			obj.IsBgmOn = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_IsSfxOn(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name IsSfxOn");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index IsSfxOn on a nil value");
				}
			}

			obj.IsSfxOn = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_BgmVolumePercent(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name BgmVolumePercent");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index BgmVolumePercent on a nil value");
				}
			}

			// Lua numbers arrive as double and are narrowed to float, so 0.1 becomes about
			// 0.100000001; no range check is made here, so 150 or -5 reach the property unchanged.
			obj.BgmVolumePercent = (float)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_SfxVolumePercent(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name SfxVolumePercent");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index SfxVolumePercent on a nil value");
				}
			}

			// Same double-to-float narrowing and unchecked range as BgmVolumePercent.
			obj.SfxVolumePercent = (float)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int getBgmusicAudioSource(IntPtr L)
		{
			// The argument count is checked against 1, the manager alone, before anything is read.
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QSoundManager");
			UnityEngine.AudioSource o = obj.getBgmusicAudioSource();
			// The cast makes Push take its UnityEngine.Object form, so the source reaches Lua as a
			// Unity object reference.
			LuaScriptMgr.Push(L, (UnityEngine.Object)o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int StopSfx(IntPtr L)
		{
			// The two expected arguments are the manager and the effect number.
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QSoundManager");
			// The int cast truncates toward zero, so StopSfx(3.9) passes 3 and -1.5 passes -1.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.StopSfx(arg0);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int PlaySfx(IntPtr L)
		{
			// Overloads are chosen first by how many values are on the stack, counting the manager
			// in slot 1, and then by the types in each slot. For example, mgr:PlaySfx(7, 0.5)
			// gives count 3 and calls the int, float form with 7 and 0.5f.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QSoundManager), typeof(int)))
			{
				MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QSoundManager");
				int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
				obj.PlaySfx(arg0);
				return 0;
			}
			else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QSoundManager), typeof(int), typeof(float)))
			{
				MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QSoundManager");
				int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
				float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
				obj.PlaySfx(arg0, arg1);
				return 0;
			}
			else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QSoundManager), typeof(int), typeof(float), typeof(bool)))
			{
				MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QSoundManager");
				int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
				float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
				bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
				obj.PlaySfx(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QSoundManager), typeof(int), typeof(float), typeof(bool), typeof(bool)))
			{
				MELVERIX.QSoundManager obj = (MELVERIX.QSoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QSoundManager");
				int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
				float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
				bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
				bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
				obj.PlaySfx(arg0, arg1, arg2, arg3);
				return 0;
			}
			// Any other count, or a count whose types do not match, ends here: no overload runs,
			// nothing is pushed and this path raises no error itself.
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int Lua_Eq(IntPtr L)
		{
			// Runs for Lua's == on wrapped values, with the two operands in slots 1 and 2.
			LuaScriptMgr.CheckArgsCount(L, 2);
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// UnityEngine.Object's == operator is used, so a destroyed Unity object also compares
			// equal to null.
			bool o = obj1 == obj2;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
	}
}
