/*
 * Exposes QNewbieGuideData to Lua. Register binds the callbacks and a getter-only Instance field
 * under the type's name, with QBaseData passed as the base type. Each callback reads its arguments
 * from the Lua stack, calls the C# object, pushes any result, and returns the number of values
 * pushed.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
	public class MELVERIX_QNewbieGuideDataWrap
	{
		static Type classType = typeof(MELVERIX.QNewbieGuideData);

		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("IsGuideRunning", IsGuideRunning),
				new LuaMethod("InformEvent", InformEvent),
				new LuaMethod("New", _CreateMELVERIX_QNewbieGuideData),
				new LuaMethod("GetClassType", GetClassType),
			};

			LuaField[] fields = new LuaField[]
			{
				new LuaField("Instance", get_Instance, null),
			};

			LuaScriptMgr.RegisterLib(L, "MELVERIX.QNewbieGuideData", typeof(MELVERIX.QNewbieGuideData), regs, fields, typeof(MELVERIX.QBaseData));
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QNewbieGuideData(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			// New takes no arguments; calling it with any argument raises a Lua error.
			if (count == 0)
			{
				MELVERIX.QNewbieGuideData obj = new MELVERIX.QNewbieGuideData();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QNewbieGuideData.New");
			}

			// luaL_error does not return normally, so this line only satisfies the compiler.
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_Instance(IntPtr L)
		{
			LuaScriptMgr.PushObject(L, MELVERIX.QNewbieGuideData.Instance);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int IsGuideRunning(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// Slot 1 is self, as in guide:IsGuideRunning().
			MELVERIX.QNewbieGuideData obj = (MELVERIX.QNewbieGuideData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QNewbieGuideData");
			bool o = obj.IsGuideRunning();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int InformEvent(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QNewbieGuideData obj = (MELVERIX.QNewbieGuideData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QNewbieGuideData");
			// Slot 2 is the event name. Nothing is pushed, hence the return of 0.
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.InformEvent(arg0);
			return 0;
		}
	}
}
