/*
 * Gives Lua scripts access to MELVERIX.QPlayerInfoData: a no-argument constructor, its Type, a
 * read-only Instance field, and two request methods that take the instance as their first
 * argument. Register passes these to LuaScriptMgr.RegisterLib with QBaseData as the base type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QPlayerInfoData to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QPlayerInfoDataWrap
    {
        static Type classType = typeof(MELVERIX.QPlayerInfoData);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("RequestQueryOtherPlayerInfo", RequestQueryOtherPlayerInfo),
                new LuaMethod("RequestRefusedToBeQueriedByOthers", RequestRefusedToBeQueriedByOthers),
                new LuaMethod("New", _CreateMELVERIX_QPlayerInfoData),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
                new LuaField("Instance", get_Instance, null),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QPlayerInfoData", classType, regs, fields, typeof(MELVERIX.QBaseData));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QPlayerInfoData(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.QPlayerInfoData obj = new MELVERIX.QPlayerInfoData();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QPlayerInfoData.New");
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
            // Ignores whatever is on the stack and pushes the static Instance as the single
            // result.
            LuaScriptMgr.Push(L, MELVERIX.QPlayerInfoData.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestQueryOtherPlayerInfo(IntPtr L)
        {
            // The count includes the instance itself. obj:RequestQueryOtherPlayerInfo(7) puts obj
            // in slot 1 and 7 in slot 2, for a count of 2; any other count fails here.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPlayerInfoData obj = (MELVERIX.QPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPlayerInfoData");
            // Lua numbers arrive as double and are cast to int, which drops any fraction: 7.9
            // becomes 7 and -7.9 becomes -7.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.RequestQueryOtherPlayerInfo(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestRefusedToBeQueriedByOthers(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPlayerInfoData obj = (MELVERIX.QPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPlayerInfoData");
            // Slot 2 is read as a bool and passed straight to the request; nothing is pushed back.
            bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
            obj.RequestRefusedToBeQueriedByOthers(arg0);
            return 0;
        }
    }
}
