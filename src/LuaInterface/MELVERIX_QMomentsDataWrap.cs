/*
 * Exposes MELVERIX.QMomentsData to Lua. Register publishes CreateInternalData,
 * DestroyInternalData, a no-argument New, GetClassType and a getter-only Instance field through
 * LuaScriptMgr.RegisterLib. The two data calls take only the object itself and return nothing to
 * Lua, so scripts call them with a colon, as in moments:CreateInternalData().
 */
using System;
using Lua = LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// Lua binding for MELVERIX.QMomentsData, registered with MELVERIX.QBaseData as its base type.
	/// </summary>
	public class MELVERIX_QMomentsDataWrap
	{
		public MELVERIX_QMomentsDataWrap()
		{
		}
		private static System.Type classType = typeof(MELVERIX.QMomentsData);

		public static void Register(System.IntPtr L)
		{
		    LuaMethod[] methods = new LuaMethod[]
		    {
				new LuaMethod("CreateInternalData", CreateInternalData),
				new LuaMethod("DestroyInternalData", DestroyInternalData),
		new LuaMethod("New", _CreateMELVERIX_QMomentsData),
		new LuaMethod("GetClassType", GetClassType),
		    };

		    LuaField[] fields = new LuaField[]
		    {
				new LuaField("Instance", get_Instance, null),
		    };

		    LuaScriptMgr.RegisterLib(L, "MELVERIX.QMomentsData", typeof(MELVERIX.QMomentsData), methods, fields, typeof(MELVERIX.QBaseData));
		} 
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QMomentsData(System.IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			// Only an empty stack builds a new object, and QMomentsData.New(x) with any argument
			// raises a Lua error instead.
			if (count == 0)
			{
				MELVERIX.QMomentsData obj = new MELVERIX.QMomentsData();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QMomentsData.New");
				return 0;
			}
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
			// Pushes whatever the static Instance holds at call time, so each read from Lua sees
			// the current value.
			LuaScriptMgr.PushObject(L, MELVERIX.QMomentsData.Instance);
			return 1;
		}
        

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int CreateInternalData(System.IntPtr L)
		{
			// Exactly one stack value is expected, the object at index 1, because
			// CreateInternalData takes no parameters.
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QMomentsData obj = (MELVERIX.QMomentsData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QMomentsData");
			obj.CreateInternalData();
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int DestroyInternalData(System.IntPtr L)
		{
			// Same shape as CreateInternalData: one value, the object, and no result is pushed.
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QMomentsData obj = (MELVERIX.QMomentsData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QMomentsData");
			obj.DestroyInternalData();
			return 0;
		}
	}
}
