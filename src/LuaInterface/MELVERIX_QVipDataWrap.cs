/*
 * Registers a Lua library whose callbacks forward VIP queries and requests to a MELVERIX.QVipData
 * object. New builds a fresh instance when it is called with no arguments, and the Instance field
 * returns the shared one. The plain field is read and written on the instance found in stack slot
 * 1. The remaining methods each check their argument count, read the receiver and any integer
 * arguments, and call the C# method. Where that method returns an int or a bool, the callback
 * pushes it.
 */
using System;

namespace LuaInterface
{
	/// <summary>
	/// Exposes MELVERIX.QVipData to Lua, with QBaseData passed as the base type at registration.
	/// </summary>
	public class MELVERIX_QVipDataWrap
	{
		public MELVERIX_QVipDataWrap()
		{
		}

		
		static Type classType = typeof(MELVERIX.QVipData);
		
		public static void Register(IntPtr L)
		{
            LuaMethod[] regs = new LuaMethod[]{
				new LuaMethod("RequestGetVipInfo", new LuaCSFunction(RequestGetVipInfo)),
				new LuaMethod("RequestClaimVipReward", new LuaCSFunction(RequestClaimVipReward)),
				new LuaMethod("VipLevelItemIsBuy", new LuaCSFunction(VipLevelItemIsBuy)),
				new LuaMethod("SetPlainCliamRewardById", new LuaCSFunction(SetPlainCliamRewardById)),
				new LuaMethod("GetNextLevelNeedMoney", new LuaCSFunction(GetNextLevelNeedMoney)),
				new LuaMethod("GetCurrentRechargeMoney", new LuaCSFunction(GetCurrentRechargeMoney)),
				new LuaMethod("GetNextNeedMoney", new LuaCSFunction(GetNextNeedMoney)),
				new LuaMethod("New", new LuaCSFunction(_CreateMELVERIX_QVipData)),
				new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
			};
			
			LuaField[] fields = new LuaField[]{
				new LuaField("Instance", new LuaCSFunction(get_Instance), null),
				new LuaField("plain", new LuaCSFunction(get_plain), new LuaCSFunction(set_plain)),
			};

			LuaScriptMgr.RegisterLib(L, "MELVERIX.QVipData", typeof(MELVERIX.QVipData), regs, fields, typeof(MELVERIX.QBaseData));
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QVipData(IntPtr L)
		{
			// Only a dot call, QVipData.New(), passes zero arguments; QVipData:New() pushes the
			// library table as slot 1, so count becomes 1 and the call fails.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.QVipData obj = new MELVERIX.QVipData();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}

			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QVipData.New");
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
            LuaScriptMgr.PushObject(L, MELVERIX.QVipData.Instance);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_plain(IntPtr L)
		{
			// When a field is read, slot 1 holds the object being indexed and slot 2 the key, so
			// the instance comes from slot 1.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QVipData obj = (MELVERIX.QVipData)o;

			// A null object means slot 1 is not a QVipData. A table there means plain was looked
			// up on a class or plain table rather than an instance, and anything else is reported
			// as indexing a nil value.
			if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name plain");
				else
					LuaDLL.luaL_error(L, "attempt to index plain on a nil value");
			}

			// This line is reached only when obj is non-null, because luaL_error above does not
			// return to the caller.
			LuaScriptMgr.PushObject(L, obj.plain);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_plain(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QVipData obj = (MELVERIX.QVipData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name plain");
				else
					LuaDLL.luaL_error(L, "attempt to index plain on a nil value");
			}

			// The new value comes from slot 3 of the (object, key, value) assignment, and the type
			// passed to GetNetObject is checked before the cast to GrowUpPlainDto.
			obj.plain = (ProtoBuf.GrowUpPlainDto)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtoBuf.GrowUpPlainDto));
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int RequestGetVipInfo(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QVipData obj = (MELVERIX.QVipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVipData");
			obj.RequestGetVipInfo();
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int RequestClaimVipReward(IntPtr L)
		{
			// Four slots are the receiver plus three ints, which pass in order as arg0, arg1 and
			// arg2.
			LuaScriptMgr.CheckArgsCount(L, 4);
			MELVERIX.QVipData obj = (MELVERIX.QVipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVipData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.RequestClaimVipReward(arg0, arg1, arg2);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int VipLevelItemIsBuy(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QVipData obj = (MELVERIX.QVipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVipData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// The bool result is pushed as a Lua boolean, giving the script one return value.
			bool o = obj.VipLevelItemIsBuy(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int SetPlainCliamRewardById(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QVipData obj = (MELVERIX.QVipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVipData");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.SetPlainCliamRewardById(arg0);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetNextLevelNeedMoney(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QVipData obj = (MELVERIX.QVipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVipData");
			// Each of the three money getters takes only the receiver and pushes a single int.
			int o = obj.GetNextLevelNeedMoney();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetCurrentRechargeMoney(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QVipData obj = (MELVERIX.QVipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVipData");
			int o = obj.GetCurrentRechargeMoney();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetNextNeedMoney(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QVipData obj = (MELVERIX.QVipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVipData");
			int o = obj.GetNextNeedMoney();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
	}
}
