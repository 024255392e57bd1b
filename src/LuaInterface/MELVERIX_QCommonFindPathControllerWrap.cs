/*
 * Exposes the path-finding controller to Lua without any way to construct it, so scripts reach it
 * through the static Instance and drive it with StartMove. Its base type is registered as object
 * rather than QBaseData.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
public class MELVERIX_QCommonFindPathControllerWrap
{
	public MELVERIX_QCommonFindPathControllerWrap()
    {
    }

	private static Type classType = typeof(MELVERIX.QCommonFindPathController);

    public static void Register(IntPtr L)
    {
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("StartMove", StartMove),
			new LuaMethod("New", _CreateMELVERIX_QCommonFindPathController),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "MELVERIX.QCommonFindPathController", typeof(MELVERIX.QCommonFindPathController), methods, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateMELVERIX_QCommonFindPathController(IntPtr L)
	{
		// Every New call ends in this Lua error, whatever the arguments.
		LuaDLL.luaL_error(L, "MELVERIX.QCommonFindPathController class does not have a constructor function");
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
		LuaScriptMgr.PushObject(L, MELVERIX.QCommonFindPathController.Instance);
		return 1;
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int StartMove(IntPtr L)
    {
		// Four slots: self, two integers and the path type. The numbers are truncated, so 12.6
		// becomes 12.
		LuaScriptMgr.CheckArgsCount(L, 4);
		MELVERIX.QCommonFindPathController obj = (MELVERIX.QCommonFindPathController)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QCommonFindPathController");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The path type has the enum type whose values the AutoFindPathType binding's getters and
		// IntToEnum push.
		MELVERIX.QCommonFindPathController.AutoFindPathType arg2 = (MELVERIX.QCommonFindPathController.AutoFindPathType)LuaScriptMgr.GetNetObject(L, 4, typeof(MELVERIX.QCommonFindPathController.AutoFindPathType));
		obj.StartMove(arg0, arg1, arg2);
		return 0;
	}
}
}
