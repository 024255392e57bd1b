/*
 * Exposes MELVERIX.QCommonSellGoodsUIController to Lua as a QBaseController subclass with one
 * method, SetParamLua, and no fields. New only raises an error, so scripts work on an instance
 * they already hold.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QCommonSellGoodsUIController to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QCommonSellGoodsUIControllerWrap
    {
        static Type classType = typeof(MELVERIX.QCommonSellGoodsUIController);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("SetParamLua", SetParamLua),
                new LuaMethod("New", _CreateMELVERIX_QCommonSellGoodsUIController),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Empty: the class exposes no fields to Lua, but RegisterLib still receives an array.
            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QCommonSellGoodsUIController", classType, regs, fields, typeof(MELVERIX.QBaseController));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QCommonSellGoodsUIController(IntPtr L)
        {
            // Every New call, whatever its arguments, ends in this error.
            LuaDLL.luaL_error(L, "MELVERIX.QCommonSellGoodsUIController class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SetParamLua(IntPtr L)
        {
            // Six slots: the receiver, four numbers and one value of any type.
            LuaScriptMgr.CheckArgsCount(L, 6);
            MELVERIX.QCommonSellGoodsUIController obj = (MELVERIX.QCommonSellGoodsUIController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QCommonSellGoodsUIController");
            // Each of the four numbers is truncated to int, so 2.7 becomes 2.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
            int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
            // The last argument is passed on as object without a type check here.
            object arg4 = LuaScriptMgr.GetVarObject(L, 6);
            obj.SetParamLua(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }
    }
}
