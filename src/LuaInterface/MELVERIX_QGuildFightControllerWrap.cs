/*
 * Binds MELVERIX.QGuildFightController into Lua through LuaScriptMgr.RegisterLib, with
 * MELVERIX.QMapController given as its base type. Register builds a method table and a one-entry
 * field table. Each callback reads its arguments from the Lua stack by position, calls the
 * controller, pushes any result, and returns how many values it pushed. Scripts cannot create
 * instances: New only raises an error, so controllers have to come from the C# side.
 */
namespace LuaInterface
{
	using System;
	/// <summary>
	/// Exposes MELVERIX.QGuildFightController to Lua under that name; Register must run before any
	/// script touches the class.
	/// </summary>
	public class MELVERIX_QGuildFightControllerWrap
	{
		public MELVERIX_QGuildFightControllerWrap()
		{
		}

		/// <summary>
		/// Cached Type that GetClassType hands back to Lua.
		/// </summary>
		static Type classType = typeof(MELVERIX.QGuildFightController);

		public static void Register(IntPtr L)
		{
			LuaMethod[] methods = new LuaMethod[]
			{
				new LuaMethod("SetBoxTriggerState", SetBoxTriggerState),
				new LuaMethod("EnableMyGuildTrigger", EnableMyGuildTrigger),
				new LuaMethod("RequestChallengeGuildFight", RequestChallengeGuildFight),
                new LuaMethod("New", _CreateMELVERIX_QGuildFightController),
				new LuaMethod("GetClassType", GetClassType),
				new LuaMethod("__eq", Lua_Eq),
			};

			LuaField[] fields = new LuaField[]
			{
				new LuaField("mapCtrlerForLua", get_mapCtrlerForLua, set_mapCtrlerForLua),
			};

			// QMapController is named as the base type, passed with this class's own method and
			// field tables.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.QGuildFightController", typeof(MELVERIX.QGuildFightController), methods, fields, typeof(MELVERIX.QMapController));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QGuildFightController(IntPtr L)
		{
			// luaL_error raises a Lua error, so a script that calls New fails at that call.
			LuaDLL.luaL_error(L, "MELVERIX.QGuildFightController class does not have a constructor function");
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_mapCtrlerForLua(IntPtr L)
		{
			// Stack slot 1 holds the object being indexed and slot 2 the key.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildFightController obj = (MELVERIX.QGuildFightController)o;
			
			// A Lua table with no controller behind it is reported as an unknown member, and any
			// other value as indexing nil.
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name mapCtrlerForLua");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mapCtrlerForLua on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.mapCtrlerForLua);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_mapCtrlerForLua(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildFightController obj = (MELVERIX.QGuildFightController)o;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name mapCtrlerForLua");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mapCtrlerForLua on a nil value");
				}
			}

			// Slot 3 holds the value being assigned, read as a QMapController.
			obj.mapCtrlerForLua = (MELVERIX.QMapController)LuaScriptMgr.GetUnityObject(L, 3, typeof(MELVERIX.QMapController));
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int SetBoxTriggerState(IntPtr L)
		{
			// The count includes self, so this method takes no other arguments.
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QGuildFightController obj = (MELVERIX.QGuildFightController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGuildFightController");
			obj.SetBoxTriggerState();
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int EnableMyGuildTrigger(IntPtr L)
		{
			// Two slots: self, then the boolean passed on.
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QGuildFightController obj = (MELVERIX.QGuildFightController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGuildFightController");
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.EnableMyGuildTrigger(arg0);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int RequestChallengeGuildFight(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QGuildFightController obj = (MELVERIX.QGuildFightController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGuildFightController");
			// The cast drops any fractional part, so 3.9 becomes 3.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.RequestChallengeGuildFight(arg0);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int Lua_Eq(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// Values that are not UnityEngine.Object become null through the as cast.
			UnityEngine.Object o1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object o2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// Both operands are typed UnityEngine.Object, so this uses Unity's overloaded equality
			// operator rather than plain reference comparison.
			bool o = o1 == o2;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
	}
}
