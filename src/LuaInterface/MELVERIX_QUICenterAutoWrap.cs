/*
 * Binds the QUICenterAuto type into Lua so scripts can trigger its CenterAuto call and read or
 * write its springStrength value. Register sets up a method table and one field whose getter and
 * setter find the object in stack slot 1. It registers UnityEngine.MonoBehaviour as the base type
 * so inherited members stay reachable through that chain. Apart from the cached Type returned by
 * GetClassType, no state is kept between calls.
 */
using System;
namespace LuaInterface
{
	/// <summary>
	/// Exposes MELVERIX.QUICenterAuto to Lua: the CenterAuto call and the springStrength field.
	/// </summary>
	public class MELVERIX_QUICenterAutoWrap
	{
		private static Type classType = typeof(MELVERIX.QUICenterAuto);
		public static void Register(IntPtr L)
		{
			LuaMethod[] regs =
			{
				new LuaMethod("CenterAuto", CenterAuto),
				new LuaMethod("New", _CreateMELVERIX_QUICenterAuto),
				new LuaMethod("GetClassType", GetClassType),
				new LuaMethod("__eq", Lua_Eq),
			};
			LuaField[] fields =
			{
				new LuaField("springStrength", get_springStrength, set_springStrength),
			};

			LuaScriptMgr.RegisterLib(L, "MELVERIX.QUICenterAuto", typeof(MELVERIX.QUICenterAuto), regs, fields, typeof(UnityEngine.MonoBehaviour));
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_QUICenterAuto(IntPtr L)
		{
			// New always raises a Lua error, so Lua cannot create an instance through this
			// library.
			LuaDLL.luaL_error(L, "MELVERIX.QUICenterAuto class does not have a constructor function");
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_springStrength(IntPtr L)
		{
			// Same slot-1 lookup as the sound manager wrappers: a table there gives the
			// unknown-member message, and anything else gives the nil-value message.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QUICenterAuto obj = (MELVERIX.QUICenterAuto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name springStrength");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index springStrength on a nil value");
				}
			}

			// The float is pushed as a Lua number exactly as the field holds it.
			LuaScriptMgr.Push(L, obj.springStrength);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_springStrength(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QUICenterAuto obj = (MELVERIX.QUICenterAuto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name springStrength");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index springStrength on a nil value");
				}
			}

			// The new strength is read from slot 3 and narrowed from double to float, so 2.5 stays
			// exactly 2.5 while 0.1 becomes about 0.100000001; any sign or size is passed through.
			obj.springStrength = (float)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CenterAuto(IntPtr L)
		{
			// Only the object itself is expected, so CenterAuto takes no arguments from Lua beyond
			// the object it is called on.
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QUICenterAuto obj = (MELVERIX.QUICenterAuto)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QUICenterAuto");
			obj.CenterAuto();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int Lua_Eq(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// UnityEngine.Object's == operator is used, so a destroyed component compares equal to
			// null.
			bool o = obj1 == obj2;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
	}
}
