/*
 * Exposes the MELVERIX.QGameManager component to Lua. Register binds static queries, instance
 * actions, an __eq metamethod and a read/write Instance field, with QBaseController passed as the
 * parent type. Lua cannot construct the manager, so scripts reach it through Instance and pass it
 * as self to the instance methods. Each callback first checks the exact Lua argument count, where
 * instance methods count self at index 1. It then converts the remaining arguments from the stack,
 * calls the C# member and returns the number of values it pushed.
 */
using System;

namespace LuaInterface
{
	public class MELVERIX_QGameManagerWrap
	{
		public MELVERIX_QGameManagerWrap()
		{
		}

		static Type classType = typeof(MELVERIX.QGameManager);

		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("GetChannelType", GetChannelType),
				new LuaMethod("GetChannel", GetChannel),
				new LuaMethod("GetFreeSpace", GetFreeSpace),
				new LuaMethod("CleanMemory", CleanMemory),
				new LuaMethod("ForceToLoginSceneDirectly", ForceToLoginSceneDirectly),
				new LuaMethod("ForceToLoginScene", ForceToLoginScene),
				new LuaMethod("Logout", Logout),
				new LuaMethod("ReturnToLogin", ReturnToLogin),
				new LuaMethod("ReturnToSelectRole", ReturnToSelectRole),
				new LuaMethod("New", _CreateMELVERIX_QGameManager),
				new LuaMethod("GetClassType", GetClassType),
				new LuaMethod("__eq", Lua_Eq),
			};

			LuaField[] fields = new LuaField[]
			{
				new LuaField("Instance", get_Instance, set_Instance),
			};

			LuaScriptMgr.RegisterLib(L, "MELVERIX.QGameManager", typeof(MELVERIX.QGameManager), regs, fields, typeof(MELVERIX.QBaseController));
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QGameManager(IntPtr L)
		{
			// New always raises a Lua error; the manager is a Unity object, so scripts reach it
			// through Instance instead.
			LuaDLL.luaL_error(L, "MELVERIX.QGameManager class does not have a constructor function");
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Instance(IntPtr L)
		{
			LuaScriptMgr.Push(L, MELVERIX.QGameManager.Instance);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_Instance(IntPtr L)
		{
			// Assignment from Lua replaces the shared static singleton; the value at index 3 must
			// convert to a QGameManager.
			MELVERIX.QGameManager.Instance = (MELVERIX.QGameManager)LuaScriptMgr.GetUnityObject(L, 3, typeof(MELVERIX.QGameManager));
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetChannelType(IntPtr L)
		{
			// Static queries expect zero arguments, so they must be called with a dot; colon
			// syntax adds self and fails the count check.
			LuaScriptMgr.CheckArgsCount(L, 0);
			MELVERIX.QGameManager.EChannelType o = MELVERIX.QGameManager.GetChannelType();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetChannel(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			int o = MELVERIX.QGameManager.GetChannel();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetFreeSpace(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			int o = MELVERIX.QGameManager.GetFreeSpace();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int CleanMemory(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// Self at index 1 must be a QGameManager, fetched by type name; both
			// QGameManager.CleanMemory(mgr) and mgr:CleanMemory() satisfy the count of 1.
			MELVERIX.QGameManager obj = (MELVERIX.QGameManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGameManager");
			obj.CleanMemory();
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int ForceToLoginSceneDirectly(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QGameManager obj = (MELVERIX.QGameManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGameManager");
			obj.ForceToLoginSceneDirectly();
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int ForceToLoginScene(IntPtr L)
		{
			// A count of 3 is self plus two strings, as in mgr:ForceToLoginScene(a, b); passing
			// only one string fails the check.
			LuaScriptMgr.CheckArgsCount(L, 3);
			MELVERIX.QGameManager obj = (MELVERIX.QGameManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGameManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			obj.ForceToLoginScene(arg0, arg1);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int Logout(IntPtr L)
		{
			// A count of 2 is self plus the single string passed to Logout.
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QGameManager obj = (MELVERIX.QGameManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGameManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.Logout(arg0);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int ReturnToLogin(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QGameManager obj = (MELVERIX.QGameManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGameManager");
			obj.ReturnToLogin();
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int ReturnToSelectRole(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QGameManager obj = (MELVERIX.QGameManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGameManager");
			obj.ReturnToSelectRole();
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int Lua_Eq(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// The as casts turn any non-Unity value into null, and Unity's == then decides. Two
			// such values compare equal, and a destroyed object compares equal to null.
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			bool o = obj1 == obj2;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
	}
}
