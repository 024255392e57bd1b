/*
 * Exposes MELVERIX.QFriendData to Lua: Register builds a table of named callbacks plus an Instance
 * field and hands them to LuaScriptMgr.RegisterLib under the dotted class name. Each instance
 * callback checks for an exact argument count, reads the receiver from stack slot 1, converts the
 * later numeric slots to int, calls the matching C# method and pushes any result back.
 * RefreshPrivateChatCount is the exception: it is static, so slot 1 holds a UILabel rather than a
 * receiver. Lua scripts can reach none of these names until Register has run on that state.
 */
using System;
using UnityEngine;

namespace LuaInterface
{
	/// <summary>
	/// Lua binding for MELVERIX.QFriendData. Every callback returns the number of values it pushed onto
	/// the Lua stack.
	/// </summary>
	public class MELVERIX_QFriendDataWrap
	{
		/// <summary>
		/// Cached once so that GetClassType pushes the same Type object on every call.
		/// </summary>
		static Type classType = typeof(MELVERIX.QFriendData);

		public static void Register(IntPtr L)
		{
			// The string in each entry is the name Lua scripts call, so renaming a string changes
			// the Lua API even though the C# method stays the same; "New" is routed to the
			// constructor wrapper.
			LuaMethod[] reg = new LuaMethod[]{
                new LuaMethod("RequestAddFriend", RequestAddFriend),
                new LuaMethod("RequestAddBlack", RequestAddBlack),
                new LuaMethod("RequestRemoveBlack", RequestRemoveBlack),
                new LuaMethod("IsInFriendList", IsInFriendList),
                new LuaMethod("IsInBlackList", IsInBlackList),
                new LuaMethod("IsTwoWayFriend", IsTwoWayFriend),
                new LuaMethod("GetFriendRelationById", GetFriendRelationById),
                new LuaMethod("SetFriendRelationById", SetFriendRelationById),
                new LuaMethod("GetFriendRelationCfgById", GetFriendRelationCfgById),
                new LuaMethod("GetFriendNameById", GetFriendNameById),
                new LuaMethod("AddPlayerToContract", AddPlayerToContract),
                new LuaMethod("RefreshPrivateChatCount", RefreshPrivateChatCount),
                new LuaMethod("New", _CreateMELVERIX_QFriendData),
                new LuaMethod("GetClassType", GetClassType),
			};

			// The setter slot is null, so no assignment callback is registered for Instance.
			LuaField[] fields = new LuaField[]
			{
                new LuaField("Instance", get_Instance, null),
			};

			// Passing MELVERIX.QBaseData as the base type lets Lua look up members missing here on the
			// base class.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.QFriendData", typeof(MELVERIX.QFriendData), reg, fields, typeof(MELVERIX.QBaseData));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QFriendData(IntPtr L)
		{
			// The stack top equals the number of arguments Lua passed, because nothing else has
			// been pushed yet.
			int count = LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is bound, so a call such as New(5) reaches the
			// error branch.
			if (count == 0)
			{
				MELVERIX.QFriendData obj = new MELVERIX.QFriendData();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QFriendData.New");
			}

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
			// Pushes the shared static instance rather than creating one, so every Lua read sees
			// the same object.
			LuaScriptMgr.PushObject(L, MELVERIX.QFriendData.Instance);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int RequestAddFriend(IntPtr L)
		{
			// The count includes the receiver: obj:RequestAddFriend(id) places obj in slot 1 and
			// id in slot 2, so calling it with dot syntax and no obj fails this check.
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QFriendData obj = (MELVERIX.QFriendData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFriendData");
			// GetNumber yields a Lua number, and the int cast truncates toward zero, so 12.9
			// arrives as 12 and -3.7 as -3.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.RequestAddFriend(arg0);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int RequestAddBlack(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QFriendData obj = (MELVERIX.QFriendData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFriendData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.RequestAddBlack(arg0);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int RequestRemoveBlack(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QFriendData obj = (MELVERIX.QFriendData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFriendData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.RequestRemoveBlack(arg0);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int IsInFriendList(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QFriendData obj = (MELVERIX.QFriendData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFriendData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// The C# bool is pushed as a Lua boolean, so Lua code can branch on it directly.
			bool o = obj.IsInFriendList(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int IsInBlackList(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QFriendData obj = (MELVERIX.QFriendData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFriendData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			bool o = obj.IsInBlackList(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int IsTwoWayFriend(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QFriendData obj = (MELVERIX.QFriendData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFriendData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			bool o = obj.IsTwoWayFriend(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetFriendRelationById(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QFriendData obj = (MELVERIX.QFriendData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFriendData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// The relation comes back as a plain integer.
			int o = obj.GetFriendRelationById(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int SetFriendRelationById(IntPtr L)
		{
			// Three slots here: the receiver, the id and the new relation value, each truncated to
			// int as above.
			LuaScriptMgr.CheckArgsCount(L, 3);
			MELVERIX.QFriendData obj = (MELVERIX.QFriendData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFriendData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.SetFriendRelationById(arg0, arg1);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetFriendRelationCfgById(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QFriendData obj = (MELVERIX.QFriendData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFriendData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// Pushed with PushObject because the result is a class reference that Lua holds as an
			// object, not a primitive value.
			MELVERIX.RelationScoreCfg o = obj.GetFriendRelationCfgById(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetFriendNameById(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QFriendData obj = (MELVERIX.QFriendData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFriendData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// The name is pushed as a Lua string.
			string o = obj.GetFriendNameById(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int AddPlayerToContract(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QFriendData obj = (MELVERIX.QFriendData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFriendData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// No value is returned to Lua, so callers cannot learn the outcome from this call.
			obj.AddPlayerToContract(arg0);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int RefreshPrivateChatCount(IntPtr L)
		{
			// Static method, so the only argument is the label and there is no receiver; Lua calls
			// it with dot syntax, such as MELVERIX.QFriendData.RefreshPrivateChatCount(label).
			LuaScriptMgr.CheckArgsCount(L, 1);
			// Slot 1 is read as a Unity object of type UILabel.
			UILabel arg0 = (UILabel)LuaScriptMgr.GetUnityObject(L, 1, typeof(UILabel));
			MELVERIX.QFriendData.RefreshPrivateChatCount(arg0);
			return 0;
		}
	}
}
