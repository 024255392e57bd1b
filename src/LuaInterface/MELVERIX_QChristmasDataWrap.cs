/*
 * Lets Lua create and use MELVERIX.QChristmasData. Register lists two instance methods plus New
 * and GetClassType, exposes the static Instance as read-only, and registers the class with
 * QBaseData as its base type. Each method callback checks the argument count, takes the receiver
 * from slot 1 and forwards the call.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QChristmasData to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QChristmasDataWrap
    {
        static Type classType = typeof(MELVERIX.QChristmasData);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("StartAutoPathfinding", StartAutoPathfinding),
                new LuaMethod("CountDownStrFromMinute", CountDownStrFromMinute),
                new LuaMethod("New", _CreateMELVERIX_QChristmasData),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
                new LuaField("Instance", get_Instance, null),
            };

            // Naming QBaseData here, instead of object, ties this registration to the base class.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QChristmasData", classType, regs, fields, typeof(MELVERIX.QBaseData));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QChristmasData(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                // Only a call with no arguments reaches this constructor; any argument makes New
                // raise an error instead.
                MELVERIX.QChristmasData obj = new MELVERIX.QChristmasData();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QChristmasData.New");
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
            // Instance is static, so the getter needs no receiver and reports one result.
            LuaScriptMgr.Push(L, MELVERIX.QChristmasData.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int StartAutoPathfinding(IntPtr L)
        {
            // The count includes the receiver, so 1 means obj:StartAutoPathfinding() takes no
            // other arguments. The callback returns 0 because it pushes nothing.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QChristmasData obj = (MELVERIX.QChristmasData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QChristmasData");
            obj.StartAutoPathfinding();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CountDownStrFromMinute(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            // Called as obj:CountDownStrFromMinute(), so the count of 1 is the receiver alone. The
            // returned string is pushed as the single result.
            MELVERIX.QChristmasData obj = (MELVERIX.QChristmasData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QChristmasData");
            string o = obj.CountDownStrFromMinute();
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
