/*
 * Exposes QTaskDataNew to Lua. Register builds the method and field tables and passes them to
 * LuaScriptMgr.RegisterLib. Lua calls then reach the static callbacks below, and each one reads
 * its arguments from the Lua stack and returns the number of values it pushed back.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    public class MELVERIX_QTaskDataNewWrap
    {
        /// <summary>
        /// Cached Type that GetClassType pushes, so Lua can get hold of the .NET type object.
        /// </summary>
        private static Type classType = typeof(MELVERIX.QTaskDataNew);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
			    new LuaMethod("IsFunctionUnlock", IsFunctionUnlock),
                new LuaMethod("New", _CreateMELVERIX_QTaskDataNew),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
			    new LuaField("Instance", get_Instance, null),
            };

            // Exposed to Lua as MELVERIX.QTaskDataNew with QBaseData as its base type. Instance has no
            // setter, so Lua can only read it.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QTaskDataNew", typeof(MELVERIX.QTaskDataNew), regs, fields, typeof(MELVERIX.QBaseData));
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QTaskDataNew(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Only the form with no arguments is supported, and any arguments make New raise a Lua
            // error instead of building an object.
            if (count == 0)
            {
                MELVERIX.QTaskDataNew obj = new MELVERIX.QTaskDataNew();
                LuaScriptMgr.PushObject(L, obj);

                return 1;
            }

            LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QTaskDataNew.New");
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
            LuaScriptMgr.PushObject(L, MELVERIX.QTaskDataNew.Instance);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int IsFunctionUnlock(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            // The first three numbers are cast to int, which truncates toward zero, so a Lua value
            // of 12.7 arrives as 12.
            int _playerLevel = (int)LuaScriptMgr.GetNumber(L, 1);
            int _vipLevel = (int)LuaScriptMgr.GetNumber(L, 2);
            int _taskId = (int)LuaScriptMgr.GetNumber(L, 3);
            // The fourth argument is fetched as an UnlockType object and unboxed to int before the
            // enum cast. The method is static, so no self argument is read and the four arguments
            // are all parameters.
            MELVERIX.QTaskDataNew.UnlockType _type = (MELVERIX.QTaskDataNew.UnlockType)(int)LuaScriptMgr.GetNetObject(L, 4, typeof(MELVERIX.QTaskDataNew.UnlockType));
            bool o = MELVERIX.QTaskDataNew.IsFunctionUnlock(_playerLevel, _vipLevel, _taskId, _type);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
