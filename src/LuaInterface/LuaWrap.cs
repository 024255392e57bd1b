/*
 * Exposes three MELVERIX classes to Lua scripts. Each wrapper's Register builds a table of
 * name-to-callback pairs and passes it, with an empty field list, to LuaScriptMgr.RegisterLib
 * under the class's dotted name. Lua then invokes those callbacks by name. Every callback reads
 * its arguments from the Lua stack L, pushes any result and returns how many values it pushed, as
 * the Lua C function convention requires. Register must run on a state before scripts can reach
 * any of these names.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Lua binding for MELVERIX.QBaseController: scripts can only get its type and compare instances;
    /// construction is rejected.
    /// </summary>
    public class MELVERIX_QBaseControllerWrap
	{
		public MELVERIX_QBaseControllerWrap()
		{
		}

		/// <summary>
		/// Pushed by GetClassType, so scripts receive the System.Type of the wrapped class rather
		/// than of the wrapper.
		/// </summary>
		private static Type classType = typeof(MELVERIX.QBaseController);

		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("New", _CreateMELVERIX_QBaseController),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
		};

			LuaField[] fields = new LuaField[] {
		};

			// The controller passes MonoBehaviour as the last type argument, while both chat
			// wrappers pass System.Object there.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.QBaseController", typeof(MELVERIX.QBaseController), regs, fields, typeof(MonoBehaviour));
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_QBaseController(IntPtr L)
		{
			// luaL_error raises a Lua error, so a script calling New fails with this message; the
			// return below only satisfies the C# compiler.
			LuaDLL.luaL_error(L, "MELVERIX.QBaseController class does not have a constructor function");
			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Lua_Eq(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);

            // The as cast yields null for any value that is not a UnityEngine.Object. Two such
            // values therefore compare equal: for example, two plain Lua tables give null == null,
            // which pushes true.
            Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as Object;
            Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as Object;
            // Because both variables are typed Object, this uses UnityEngine.Object's overloaded
            // == rather than plain reference equality.
            bool o = obj1 == obj2;
            LuaScriptMgr.Push(L, o);
            return 1;
        }
     }

    /// <summary>
    /// Lua binding for MELVERIX.QChatLogic: construction plus two chat operations.
    /// </summary>
    public class MELVERIX_QChatLogicWrap
	{
		public MELVERIX_QChatLogicWrap()
		{
		}

		private static Type classType = typeof(MELVERIX.QChatLogic);

		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("SetDefaultChannelChatWindow", SetDefaultChannelChatWindow),
            new LuaMethod("OpenPPChannel", OpenPPChannel),
            new LuaMethod("New", _CreateMELVERIX_QChatLogic),
            new LuaMethod("GetClassType", GetClassType),
		};

			LuaField[] fields = new LuaField[] {
		};

			LuaScriptMgr.RegisterLib(L, "MELVERIX.QChatLogic", typeof(MELVERIX.QChatLogic), regs, fields, typeof(System.Object));
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_QChatLogic(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments builds an instance; New(1) sees a count of 1 and
			// errors.
			if (count == 0)
			{
				MELVERIX.QChatLogic obj = new MELVERIX.QChatLogic();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QChatLogic.New");
				return 0;
			}
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SetDefaultChannelChatWindow(IntPtr L)
        {
            // The count includes self. Slot 1 is the instance from a colon call such as
            // logic:SetDefaultChannelChatWindow(n), and slot 2 is the channel value.
            LuaScriptMgr.CheckArgsCount(L, 2);
            // Resolves slot 1 to the C# object, checked against the named type, before any
            // argument is read.
            MELVERIX.QChatLogic obj = (MELVERIX.QChatLogic)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QChatLogic");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            obj.SetDefaultChannelChatWindow(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int OpenPPChannel(IntPtr L)
        {
            // Five slots are required: self plus four arguments, mapped in order to
            // OpenPPChannel's int, string, int and int parameters.
            LuaScriptMgr.CheckArgsCount(L, 5);
            MELVERIX.QChatLogic obj = (MELVERIX.QChatLogic)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QChatLogic");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
            System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
            System.Int32 arg3 = (System.Int32)LuaScriptMgr.GetNumber(L, 5);
            obj.OpenPPChannel(arg0, arg1, arg2, arg3);
            return 0;
        }
    }

    /// <summary>
    /// Lua binding for MELVERIX.QChatLuaBridge, whose only exposed operation is static.
    /// </summary>
    public class MELVERIX_QChatLuaBridgeWrap
	{
		public MELVERIX_QChatLuaBridgeWrap()
		{
		}

		private static Type classType = typeof(MELVERIX.QChatLuaBridge);

		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("ChangeAutoVoiceSetting", ChangeAutoVoiceSetting),
            new LuaMethod("New", _CreateMELVERIX_QChatLuaBridge),
            new LuaMethod("GetClassType", GetClassType),
		};

			LuaField[] fields = new LuaField[] {
		};

			LuaScriptMgr.RegisterLib(L, "MELVERIX.QChatLuaBridge", typeof(MELVERIX.QChatLuaBridge), regs, fields, typeof(System.Object));
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_QChatLuaBridge(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.QChatLuaBridge obj = new MELVERIX.QChatLuaBridge();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QChatLuaBridge.New");
				return 0;
			}
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ChangeAutoVoiceSetting(IntPtr L)
        {
            // The wrapped method is static, so no self is expected. Calling it with a colon would
            // push the table as an argument, making the count 1 instead of the required 0.
            LuaScriptMgr.CheckArgsCount(L, 0);
            MELVERIX.QChatLuaBridge.ChangeAutoVoiceSetting();
            return 0;
        }
    }
}
