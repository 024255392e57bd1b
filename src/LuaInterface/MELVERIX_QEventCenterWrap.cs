/*
 * Exposes MELVERIX.QEventCenter to Lua. Register builds a library table whose methods forward
 * event sending, timed events and Lua listener registration to a QEventCenter object, plus a
 * read-only Instance field. Lua cannot construct the class, because New always reports an error,
 * so scripts reach it through Instance. Each method wrapper expects the receiver in stack slot 1,
 * reads the remaining slots in order, calls the C# method and returns 0 because nothing is pushed
 * back. The overloaded wrappers pick a branch by argument count and types, and fill omitted
 * trailing parameters with fixed defaults.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    public class MELVERIX_QEventCenterWrap
    {
        /// <summary>
        /// Cached Type that GetClassType pushes to Lua.
        /// </summary>
        private static System.Type classType = typeof(MELVERIX.QEventCenter);
		
		public static void Register(IntPtr L)
		{
			LuaMethod[] methods = new LuaMethod[]
			{
		        new LuaMethod("SendEvent", SendEvent),
		        new LuaMethod("SendTimerEvent", SendTimerEvent),
		        new LuaMethod("SendTimerHandlerEvent", SendTimerHandlerEvent),
		        new LuaMethod("RemoveTimerEvent", RemoveTimerEvent),
		        new LuaMethod("RegisterLuaEvent", RegisterLuaEvent),
		        new LuaMethod("UnregisterLuaEvent", UnregisterLuaEvent),
		        new LuaMethod("New", _CreateMELVERIX_QEventCenter),
                new LuaMethod("GetClassType", GetClassType),
			};
			
	       // Instance has no setter, so Lua can read it but cannot assign it.
	       LuaField[] fields = new LuaField[]
			{
				new LuaField("Instance", get_Instance, null),
			};

			// System.Object is passed as the base type, so no game base class is linked for
			// inherited lookups.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.QEventCenter", typeof(MELVERIX.QEventCenter), methods, fields, typeof(System.Object));
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_QEventCenter(IntPtr L)
		{
			// Raises the error regardless of the arguments given.
			LuaDLL.luaL_error(L, "MELVERIX.QEventCenter class does not have a constructor function");
			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
    		return 1;
        }
		
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_Instance(IntPtr L)
        {
            // Reads the static Instance on every access rather than caching it, so Lua sees its
            // current value.
            LuaScriptMgr.PushObject(L, MELVERIX.QEventCenter.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int SendEvent(IntPtr L)
        {
			// Three slots are required: the receiver, an integer, and a payload that GetVarObject
			// reads as a plain object with no type check.
			LuaScriptMgr.CheckArgsCount(L, 3);
			MELVERIX.QEventCenter obj = (MELVERIX.QEventCenter)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QEventCenter");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
            obj.SendEvent(arg0,arg1);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int SendTimerEvent(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

            // Four slots is the short form. For example, center:SendTimerEvent(7, data, 2.5) gives
            // a count of 4 and becomes SendTimerEvent(7, data, 2.5f, false, 1).
            if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QEventCenter), typeof(System.Int32), typeof(System.Object), typeof(System.Single)))
            {
                MELVERIX.QEventCenter obj = (MELVERIX.QEventCenter)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QEventCenter");
                System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
                object arg1 = LuaScriptMgr.GetVarObject(L, 3);
                System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
                obj.SendTimerEvent(arg0, arg1, arg2, false, 1);
                return 0;
            }
            else if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QEventCenter), typeof(System.Int32), typeof(System.Object), typeof(System.Single), typeof(System.Boolean), typeof(System.Int32)))
            {
                MELVERIX.QEventCenter obj = (MELVERIX.QEventCenter)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QEventCenter");
                System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
                object arg1 = LuaScriptMgr.GetVarObject(L, 3);
                System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
                bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
                System.Int32 arg4 = (System.Int32)LuaScriptMgr.GetNumber(L, 6);
                obj.SendTimerEvent(arg0, arg1, arg2, arg3, arg4);
                return 0;
            }

			// Any other count, or a type mismatch in either branch, reaches here. Nothing is
			// called, no value is returned to Lua and no error is raised.
			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int SendTimerHandlerEvent(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Six slots hold the receiver, an int, three objects and a float, and the C# call gets
            // 1 and true for its last two parameters. For example, center:SendTimerHandlerEvent(3,
            // a, b, c, 0.5) becomes SendTimerHandlerEvent(3, a, b, c, 0.5f, 1, true).
            if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QEventCenter), typeof(System.Int32), typeof(System.Object), typeof(System.Object), typeof(System.Object), typeof(System.Single)))
            {
                MELVERIX.QEventCenter obj = (MELVERIX.QEventCenter)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QEventCenter");
                System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
                System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
                System.Object arg2 = LuaScriptMgr.GetVarObject(L, 4);
                System.Object arg3 = LuaScriptMgr.GetVarObject(L, 5);
                float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
                obj.SendTimerHandlerEvent(arg0, arg1, arg2, arg3, arg4, 1, true);
                return 0;
            }
            else if (count == 8 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QEventCenter), typeof(System.Int32), typeof(System.Object), typeof(System.Object), typeof(System.Object), typeof(System.Single), typeof(System.Int32), typeof(System.Boolean)))
            {
                MELVERIX.QEventCenter obj = (MELVERIX.QEventCenter)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QEventCenter");
                System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
                System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
                System.Object arg2 = LuaScriptMgr.GetVarObject(L, 4);
                System.Object arg3 = LuaScriptMgr.GetVarObject(L, 5);
                float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
                System.Int32 arg5 = (System.Int32)LuaScriptMgr.GetNumber(L, 7);
                bool arg6 = LuaScriptMgr.GetBoolean(L, 8);
                obj.SendTimerHandlerEvent(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
                return 0;
            }

            // Unmatched counts or types fall through without calling anything, as in
            // SendTimerEvent.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int RemoveTimerEvent(IntPtr L)
        {
			// Takes the receiver plus one integer, and the C# method is handed only that integer.
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QEventCenter obj = (MELVERIX.QEventCenter)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QEventCenter");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            obj.RemoveTimerEvent(arg0);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int RegisterLuaEvent(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

            // With three slots the third C# parameter is filled with null. The four-slot form
            // passes slot 4 through as an untyped object.
            if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QEventCenter), typeof(System.Int32), typeof(System.Object)))
            {
                MELVERIX.QEventCenter obj = (MELVERIX.QEventCenter)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QEventCenter");
                System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
                object arg1 = LuaScriptMgr.GetVarObject(L, 3);
                obj.RegisterLuaEvent(arg0, arg1, null);
                return 0;
            }
            else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QEventCenter), typeof(System.Int32), typeof(System.Object), typeof(System.Object)))
            {
                MELVERIX.QEventCenter obj = (MELVERIX.QEventCenter)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QEventCenter");
                System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
                object arg1 = LuaScriptMgr.GetVarObject(L, 3);
                object arg2 = LuaScriptMgr.GetVarObject(L, 4);
                obj.RegisterLuaEvent(arg0, arg1, arg2);
                return 0;
            }

			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int UnregisterLuaEvent(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

            // Uses the same two shapes as RegisterLuaEvent, with null standing in for an absent
            // fourth slot.
            if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QEventCenter), typeof(System.Int32), typeof(System.Object)))
            {
                MELVERIX.QEventCenter obj = (MELVERIX.QEventCenter)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QEventCenter");
                System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
                object arg1 = LuaScriptMgr.GetVarObject(L, 3);
                obj.UnregisterLuaEvent(arg0, arg1, null);
                return 0;
            }
            else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QEventCenter), typeof(System.Int32), typeof(System.Object), typeof(System.Object)))
            {
                MELVERIX.QEventCenter obj = (MELVERIX.QEventCenter)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QEventCenter");
                System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
                object arg1 = LuaScriptMgr.GetVarObject(L, 3);
                object arg2 = LuaScriptMgr.GetVarObject(L, 4);
                obj.UnregisterLuaEvent(arg0, arg1, arg2);
                return 0;
            }

			// Other shapes return without calling anything or reporting an error.
			return 0;
		}
	}
}
