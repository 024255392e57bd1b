/*
 * Exposes MELVERIX.QDialogData to Lua. Register installs a library table holding a parameterless
 * constructor, a class-type getter, a read-only Instance field and the SetTargetNpcInfo method.
 * Each callback reads its arguments from the Lua stack and returns the number of values it pushed
 * back.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    public class MELVERIX_QDialogDataWrap
    {
        /// <summary>
        /// Cached Type that GetClassType pushes, so Lua can obtain the System.Type without naming
        /// it.
        /// </summary>
        private static System.Type classType = typeof(MELVERIX.QDialogData);
		
		public static void Register(IntPtr L)
		{
			LuaMethod[] methods = new LuaMethod[]
			{
		        new LuaMethod("SetTargetNpcInfo", SetTargetNpcInfo),
		        new LuaMethod("New", _CreateMELVERIX_QDialogData),
                new LuaMethod("GetClassType", GetClassType),
			};
			
	       // Instance gets a getter and a null setter, so Lua can read the field but cannot assign
	       // it.
	       LuaField[] fields = new LuaField[]
			{
				new LuaField("Instance", get_Instance, null),
			};

			// The base type lets Lua resolve inherited MELVERIX.QBaseData members through this table.
			// The name string must match the one GetNetObjectSelf checks.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.QDialogData", typeof(MELVERIX.QDialogData), methods, fields, typeof(MELVERIX.QBaseData));
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_QDialogData(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a bare New() is accepted; any argument at all reports an invalid-arguments
			// error.
			if (count == 0)
			{
				MELVERIX.QDialogData obj = new MELVERIX.QDialogData();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
		
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QDialogData.New");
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
            LuaScriptMgr.PushObject(L, MELVERIX.QDialogData.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int SetTargetNpcInfo(IntPtr L)
        {
			LuaScriptMgr.CheckArgsCount(L, 5);
			// Slot 1 holds the receiver, so Lua calls with colon syntax:
			// dialog:SetTargetNpcInfo(a, b, c, t) puts five values on the stack, which matches the
			// count check.
			MELVERIX.QDialogData obj = (MELVERIX.QDialogData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QDialogData");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            System.Int32 arg2 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
            // The fourth argument is read as a wrapped .NET object of type QActorType, not as a
            // number.
            MELVERIX.QActorType arg3 = (MELVERIX.QActorType)LuaScriptMgr.GetNetObject(L, 5, typeof(MELVERIX.QActorType));
            obj.SetTargetNpcInfo(arg0,arg1,arg2,arg3);
			return 0;
        }
	}
}
