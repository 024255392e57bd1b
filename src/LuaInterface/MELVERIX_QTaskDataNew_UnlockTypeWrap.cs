/*
 * Publishes the unlock-type enum to Lua as a library of named entries, each pushing one fixed enum
 * value, plus a converter from a number to that enum. The entries table is built once when the
 * class is first used. Register hands that table to the bridge and must run before Lua can look up
 * any entry.
 */
using System;

namespace LuaInterface
{
	/// <summary>
	/// Exposes each UnityType member to Lua as a read-only value under
	/// MELVERIX.QTaskDataNew.UnlockType, plus IntToEnum for converting numbers.
	/// </summary>
	public class MELVERIX_QTaskDataNew_UnlockTypeWrap
	{
		/// <summary>
		/// Each string is the key Lua uses, and IntToEnum sits beside the named values in the same
		/// table.
		/// </summary>
		static LuaMethod[] enums = new LuaMethod[]
		{
			new LuaMethod("OnlyId", GetOnlyId),
			new LuaMethod("OnlyPlayerLv", GetOnlyPlayerLv),
			new LuaMethod("OnlyWorldLv", GetOnlyWorldLv),
			new LuaMethod("IdAndPlayerLv", GetIdAndPlayerLv),
			new LuaMethod("IdAndWorldLv", GetIdAndWorldLv),
			new LuaMethod("PlayerLvAndWorldLv", GetPlayerLvAndWorldLv),
			new LuaMethod("All", GetAll),
			new LuaMethod("IntToEnum", IntToEnum),	
		};

		public static void Register(IntPtr L)
		{
			// Only the method table is registered, with no fields and no base type.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.QTaskDataNew.UnlockType", typeof(MELVERIX.QTaskDataNew.UnlockType), enums);
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetOnlyId(IntPtr L)
		{
			LuaScriptMgr.Push(L, MELVERIX.QTaskDataNew.UnlockType.OnlyId);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetOnlyPlayerLv(IntPtr L)
		{
			LuaScriptMgr.Push(L, MELVERIX.QTaskDataNew.UnlockType.OnlyPlayerLv);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetOnlyWorldLv(IntPtr L)
		{
			LuaScriptMgr.Push(L, MELVERIX.QTaskDataNew.UnlockType.OnlyWorldLv);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetIdAndPlayerLv(IntPtr L)
		{
			LuaScriptMgr.Push(L, MELVERIX.QTaskDataNew.UnlockType.IdAndPlayerLv);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetIdAndWorldLv(IntPtr L)
		{
			LuaScriptMgr.Push(L, MELVERIX.QTaskDataNew.UnlockType.IdAndWorldLv);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetPlayerLvAndWorldLv(IntPtr L)
		{
			LuaScriptMgr.Push(L, MELVERIX.QTaskDataNew.UnlockType.PlayerLvAndWorldLv);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetAll(IntPtr L)
		{
			LuaScriptMgr.Push(L, MELVERIX.QTaskDataNew.UnlockType.All);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int IntToEnum(IntPtr L)
		{
			// lua_tonumber gives 0 for a non-number and the int cast truncates, so IntToEnum(2.7)
			// yields the enum value whose underlying number is 2; no check is made that the result
			// matches a named member.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
			MELVERIX.QTaskDataNew.UnlockType o = (MELVERIX.QTaskDataNew.UnlockType)arg0;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
	}
}
