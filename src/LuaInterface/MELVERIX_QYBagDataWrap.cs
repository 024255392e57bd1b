/*
 * Exposes MELVERIX.QYBagData to Lua in the same shape as the other wrappers. Register lists the
 * method callbacks and a single read-only Instance field, then registers them with QBaseData as
 * the base type. GetGoodsCountInBag takes the instance and a numeric id and pushes an int count,
 * and IsAnyBagFull takes only the instance and pushes a boolean.
 */
using System;
namespace LuaInterface
{
	/// <summary>
	/// Lua binding for MELVERIX.QYBagData. It exposes two queries, construction and the read-only
	/// Instance.
	/// </summary>
	public class MELVERIX_QYBagDataWrap
	{
		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("GetGoodsCountInBag", new LuaCSFunction(MELVERIX_QYBagDataWrap.GetGoodsCountInBag)),
				new LuaMethod("IsAnyBagFull", new LuaCSFunction(MELVERIX_QYBagDataWrap.IsAnyBagFull)),
				new LuaMethod("New", new LuaCSFunction(MELVERIX_QYBagDataWrap._CreateMELVERIX_QYBagData)),
				new LuaMethod("GetClassType", new LuaCSFunction(MELVERIX_QYBagDataWrap.GetClassType))
			};
			LuaField[] fields = new LuaField[]
			{
				new LuaField("Instance", new LuaCSFunction(MELVERIX_QYBagDataWrap.get_Instance), null)
			};
			LuaScriptMgr.RegisterLib(L, "MELVERIX.QYBagData", typeof(MELVERIX.QYBagData), regs, fields, typeof(MELVERIX.QBaseData));
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_QYBagData(IntPtr L)
		{
			// Any value on the stack makes the count nonzero and leads to the error below,
			// including the class table that the colon form QYBagData:New() passes.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				MELVERIX.QYBagData qyBagData = new MELVERIX.QYBagData();
				LuaScriptMgr.PushObject(L, qyBagData);
				return 1;
			}
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QYBagData.New");
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, MELVERIX_QYBagDataWrap.classType);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_Instance(IntPtr L)
		{
			LuaScriptMgr.PushObject(L, MELVERIX.QYBagData.Instance);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetGoodsCountInBag(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QYBagData qyBagData = (MELVERIX.QYBagData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYBagData");
			// The id is cast to int, which truncates toward zero, so a Lua 12.5 looks up goods 12;
			// the count then goes back as the one result.
			int tid = (int)LuaScriptMgr.GetNumber(L, 2);
			int goodsCountInBag = qyBagData.GetGoodsCountInBag(tid);
			LuaScriptMgr.Push(L, goodsCountInBag);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int IsAnyBagFull(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QYBagData qyBagData = (MELVERIX.QYBagData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYBagData");
			bool b = qyBagData.IsAnyBagFull();
			LuaScriptMgr.Push(L, b);
			return 1;
		}

		/// <summary>
		/// GetClassType pushes this Type without reading the stack.
		/// </summary>
		private static Type classType = typeof(MELVERIX.QYBagData);
	}
}
