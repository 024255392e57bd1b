/*
 * Makes the add-item data class reachable from Lua with the same registration pattern as the other
 * data wrappers: two methods forwarded to the object, a zero-argument New, GetClassType and the
 * static Instance. Each forwarding method unpacks its Lua arguments by stack position, converts
 * them and calls the C# method. Neither forwarding method pushes anything back.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
/// <summary>
/// Lua binding for MELVERIX.QCommonAddItemData. The only field exposed is the shared Instance, and it
/// is read-only.
/// </summary>
public class MELVERIX_QCommonAddItemDataWrap
{
	public MELVERIX_QCommonAddItemDataWrap()
    {
    }

	private static Type classType = typeof(MELVERIX.QCommonAddItemData);

    public static void Register(IntPtr L)
    {
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("PlayDelayShowAddItem", PlayDelayShowAddItem),
			new LuaMethod("SetAddItemByCfgId", SetAddItemByCfgId),
			new LuaMethod("New", _CreateMELVERIX_QCommonAddItemData),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "MELVERIX.QCommonAddItemData", typeof(MELVERIX.QCommonAddItemData), methods, fields, typeof(MELVERIX.QBaseData));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateMELVERIX_QCommonAddItemData(IntPtr L)
	{
		// Any argument makes New raise an error, including the class table that a colon call
		// passes in slot 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			MELVERIX.QCommonAddItemData obj = new MELVERIX.QCommonAddItemData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QCommonAddItemData.New");
			return 0;
		}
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
		// Instance is static, so no self slot is read.
		LuaScriptMgr.PushObject(L, MELVERIX.QCommonAddItemData.Instance);
		return 1;
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int PlayDelayShowAddItem(IntPtr L)
    {
		// Three slots: self, an int and a bool, as in obj:PlayDelayShowAddItem(2, true).
		LuaScriptMgr.CheckArgsCount(L, 3);
		MELVERIX.QCommonAddItemData obj = (MELVERIX.QCommonAddItemData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QCommonAddItemData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.PlayDelayShowAddItem(arg0, arg1);
		return 0;
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int SetAddItemByCfgId(IntPtr L)
    {
		// Five slots counting self. The three numbers are each truncated to int before the call,
		// so 10.5 arrives as 10.
		LuaScriptMgr.CheckArgsCount(L, 5);
		MELVERIX.QCommonAddItemData obj = (MELVERIX.QCommonAddItemData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QCommonAddItemData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		obj.SetAddItemByCfgId(arg0, arg1, arg2, arg3);
		return 0;
	}
}
}
