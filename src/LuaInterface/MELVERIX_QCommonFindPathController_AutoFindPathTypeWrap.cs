/*
 * Publishes the AutoFindPathType enum to Lua as a table of named getters plus IntToEnum. Register
 * passes only the enums table, so this binding has no fields, no constructor and no GetClassType.
 * Each getter pushes one fixed member, and IntToEnum turns a number into a member.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
public class MELVERIX_QCommonFindPathController_AutoFindPathTypeWrap
{
	public MELVERIX_QCommonFindPathController_AutoFindPathTypeWrap()
	{
	}

	/// <summary>
	/// A static table, built before the class is first used; each Lua name matches the enum member
	/// its getter pushes.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("NullType", GetNullType),
		new LuaMethod("GuildTaskType", GetGuildTaskType),
		new LuaMethod("GuildTaskNPCType", GetGuildTaskNPCType),
		new LuaMethod("TaskType", GetTaskType),
		new LuaMethod("HuntType", GetHuntType),
		new LuaMethod("MapGuardianType", GetMapGuardianType),
		new LuaMethod("CityRuins", GetCityRuins),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MELVERIX.QCommonFindPathController.AutoFindPathType", typeof(MELVERIX.QCommonFindPathController.AutoFindPathType), enums);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetNullType(IntPtr L)
	{
		LuaScriptMgr.Push(L, MELVERIX.QCommonFindPathController.AutoFindPathType.NullType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGuildTaskType(IntPtr L)
	{
		LuaScriptMgr.Push(L, MELVERIX.QCommonFindPathController.AutoFindPathType.GuildTaskType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGuildTaskNPCType(IntPtr L)
	{
		LuaScriptMgr.Push(L, MELVERIX.QCommonFindPathController.AutoFindPathType.GuildTaskNPCType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetTaskType(IntPtr L)
	{
		LuaScriptMgr.Push(L, MELVERIX.QCommonFindPathController.AutoFindPathType.TaskType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetHuntType(IntPtr L)
	{
		LuaScriptMgr.Push(L, MELVERIX.QCommonFindPathController.AutoFindPathType.HuntType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetMapGuardianType(IntPtr L)
	{
		LuaScriptMgr.Push(L, MELVERIX.QCommonFindPathController.AutoFindPathType.MapGuardianType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetCityRuins(IntPtr L)
	{
		LuaScriptMgr.Push(L, MELVERIX.QCommonFindPathController.AutoFindPathType.CityRuins);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// Reads slot 1, so call it as AutoFindPathType.IntToEnum(n), since the colon form would
		// put the table there. lua_tonumber yields 0 for a non-number, and 4.7 truncates to 4.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// The cast accepts any int, including one that matches no named member, and pushes it
		// unchanged.
		MELVERIX.QCommonFindPathController.AutoFindPathType o = (MELVERIX.QCommonFindPathController.AutoFindPathType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
}
