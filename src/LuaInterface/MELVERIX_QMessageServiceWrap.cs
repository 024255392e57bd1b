/*
 * Exposes MELVERIX.QMessageService to Lua, registered with System.Object as its base type.
 * Register binds three message calls, New, GetClassType and a getter-only Instance field.
 * SendMsgLua forwards two integers. RegisterLuaMsg and UnregisterLuaMsg choose a form by stack
 * size and pass null for the optional last argument when a script gives only three values.
 */
using System;
using Lua = LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// Lua binding for MELVERIX.QMessageService. New always raises an error, so scripts reach the
	/// service only through Instance.
	/// </summary>
	public class MELVERIX_QMessageServiceWrap
	{
		public MELVERIX_QMessageServiceWrap()
		{
		}
		private static System.Type classType = typeof(MELVERIX.QMessageService);

		public static void Register(System.IntPtr L)
		{
		    LuaMethod[] methods = new LuaMethod[]
		    {
				new LuaMethod("SendMsgLua", SendMsgLua),
				new LuaMethod("RegisterLuaMsg", RegisterLuaMsg),
				new LuaMethod("UnregisterLuaMsg", UnregisterLuaMsg),
		new LuaMethod("New", _CreateMELVERIX_QMessageService),
		new LuaMethod("GetClassType", GetClassType),
		    };

		    LuaField[] fields = new LuaField[]
		    {
				new LuaField("Instance", get_Instance, null),
		    };

		    LuaScriptMgr.RegisterLib(L, "MELVERIX.QMessageService", typeof(MELVERIX.QMessageService), methods, fields, typeof(System.Object));
		} 
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QMessageService(System.IntPtr L)
		{
			LuaDLL.luaL_error(L, "MELVERIX.QMessageService class does not have a constructor function");
			return 0;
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
			LuaScriptMgr.PushObject(L, MELVERIX.QMessageService.Instance);
			return 1;
		}
        

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int SendMsgLua(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			MELVERIX.QMessageService obj = (MELVERIX.QMessageService)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QMessageService");
			// Lua numbers arrive as doubles, and the int cast truncates toward zero, so 7.9
			// becomes 7.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.SendMsgLua(arg0, arg1);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int RegisterLuaMsg(System.IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			// Three stack values (service, id, handler) select the short form. The values from
			// index 1 are checked against the listed types, and the id is then converted with a
			// ushort cast.
			if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QMessageService), typeof(ushort), typeof(System.Object)))
			{
				MELVERIX.QMessageService obj = (MELVERIX.QMessageService)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QMessageService");
				ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 2);
				object arg1 = LuaScriptMgr.GetVarObject(L, 3);
				// The missing fourth argument is passed as null, so both forms reach the same
				// three-parameter RegisterLuaMsg.
				obj.RegisterLuaMsg(arg0, arg1, null);
				return 0;
			}
			else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QMessageService), typeof(ushort), typeof(System.Object), typeof(System.Object)))
			{
				MELVERIX.QMessageService obj = (MELVERIX.QMessageService)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QMessageService");
				ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 2);
				object arg1 = LuaScriptMgr.GetVarObject(L, 3);
				object arg2 = LuaScriptMgr.GetVarObject(L, 4);
				obj.RegisterLuaMsg(arg0, arg1, arg2);
				return 0;
			}
            
			// Any other stack size, or a type mismatch, skips both branches: nothing is called and
			// no value is returned to Lua.
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int UnregisterLuaMsg(System.IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			// Takes the same argument shapes as RegisterLuaMsg, with null standing in for an
			// omitted fourth value.
			if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QMessageService), typeof(ushort), typeof(System.Object)))
			{
				MELVERIX.QMessageService obj = (MELVERIX.QMessageService)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QMessageService");
				ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 2);
				object arg1 = LuaScriptMgr.GetVarObject(L, 3);
				obj.UnregisterLuaMsg(arg0, arg1, null);
				return 0;
			}
			else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QMessageService), typeof(ushort), typeof(System.Object), typeof(System.Object)))
			{
				MELVERIX.QMessageService obj = (MELVERIX.QMessageService)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QMessageService");
				ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 2);
				object arg1 = LuaScriptMgr.GetVarObject(L, 3);
				object arg2 = LuaScriptMgr.GetVarObject(L, 4);
				obj.UnregisterLuaMsg(arg0, arg1, arg2);
				return 0;
			}
            
			// As in RegisterLuaMsg, an unmatched argument count or type falls through here without
			// calling the service.
			return 0;
		}
	}
}
