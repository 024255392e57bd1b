/*
 * Exposes MELVERIX.QNewEventRemindManager to Lua with System.Object as its base type. IsRemindNew
 * reads an integer id and pushes the boolean result back. SetNewEventRemind takes an id and a
 * boolean and pushes nothing. Both expect the manager as their first stack value, and GetClassType
 * pushes the cached classType.
 */
using System;
using Lua = LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// Lua binding for MELVERIX.QNewEventRemindManager. New builds an object with no arguments, and
	/// Instance is read-only from this binding.
	/// </summary>
	public class MELVERIX_QNewEventRemindManagerWrap
	{
		public MELVERIX_QNewEventRemindManagerWrap()
		{
		}
		private static System.Type classType = typeof(MELVERIX.QNewEventRemindManager);

		public static void Register(System.IntPtr L)
		{
		    LuaMethod[] methods = new LuaMethod[]
		    {
				new LuaMethod("IsRemindNew", IsRemindNew),
				new LuaMethod("SetNewEventRemind", SetNewEventRemind),
		new LuaMethod("New", _CreateMELVERIX_QNewEventRemindManager),
		new LuaMethod("GetClassType", GetClassType),
		    };

		    LuaField[] fields = new LuaField[]
		    {
				new LuaField("Instance", get_Instance, null),
		    };

		    LuaScriptMgr.RegisterLib(L, "MELVERIX.QNewEventRemindManager", typeof(MELVERIX.QNewEventRemindManager), methods, fields, typeof(System.Object));
		} 
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QNewEventRemindManager(System.IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.QNewEventRemindManager obj = new MELVERIX.QNewEventRemindManager();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QNewEventRemindManager.New");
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
			LuaScriptMgr.PushObject(L, MELVERIX.QNewEventRemindManager.Instance);
			return 1;
		}
        

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int IsRemindNew(System.IntPtr L)
		{
			// Two stack values are expected: the manager at index 1 and the id at index 2, which a
			// colon call such as mgr:IsRemindNew(5) supplies.
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QNewEventRemindManager obj = (MELVERIX.QNewEventRemindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QNewEventRemindManager");
			// The double is cast to int, so a fractional id such as 3.5 is truncated to 3.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			bool o = obj.IsRemindNew(arg0);
			// This pushed boolean is the only value Lua receives, which matches the return count
			// of 1.
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int SetNewEventRemind(System.IntPtr L)
		{
			// Three stack values are expected: the manager, an integer id and a boolean, as in
			// mgr:SetNewEventRemind(5, true).
			LuaScriptMgr.CheckArgsCount(L, 3);
			MELVERIX.QNewEventRemindManager obj = (MELVERIX.QNewEventRemindManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QNewEventRemindManager");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.SetNewEventRemind(arg0, arg1);
			return 0;
		}
	}
}
