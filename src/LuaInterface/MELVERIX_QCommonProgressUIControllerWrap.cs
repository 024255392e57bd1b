/*
 * Exposes MELVERIX.QCommonProgressUIController to Lua as a subclass of QBaseController, offering
 * the static UI_NAME as read-only and the SetParam method; New only raises an error. SetParam
 * accepts its callback either as a Lua function, which it wraps in a C# delegate, or as an
 * existing delegate object.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QCommonProgressUIController to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_QCommonProgressUIControllerWrap
    {
        static Type classType = typeof(MELVERIX.QCommonProgressUIController);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("SetParam", SetParam),
                new LuaMethod("New", _CreateMELVERIX_QCommonProgressUIController),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
                new LuaField("UI_NAME", get_UI_NAME, null),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QCommonProgressUIController", classType, regs, fields, typeof(MELVERIX.QBaseController));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QCommonProgressUIController(IntPtr L)
        {
            // Lua cannot create this controller; every New call fails here.
            LuaDLL.luaL_error(L, "MELVERIX.QCommonProgressUIController class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_UI_NAME(IntPtr L)
        {
            // UI_NAME is static, so no object is read from the stack.
            LuaScriptMgr.Push(L, MELVERIX.QCommonProgressUIController.UI_NAME);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SetParam(IntPtr L)
        {
            // Six slots: the receiver followed by five arguments in the order SetParam takes them.
            LuaScriptMgr.CheckArgsCount(L, 6);
            MELVERIX.QCommonProgressUIController obj = (MELVERIX.QCommonProgressUIController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QCommonProgressUIController");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            MELVERIX.QCommonProgressUIController.ProgressFinishCallBack arg1 = null;
            // A Lua function in slot 3 is turned into a ProgressFinishCallBack below; any other
            // value is read as a delegate object that already exists.
            if (LuaDLL.lua_type(L, 3) != LuaTypes.LUA_TFUNCTION)
            {
                arg1 = (MELVERIX.QCommonProgressUIController.ProgressFinishCallBack)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QCommonProgressUIController.ProgressFinishCallBack));
            }
            else
            {
                LuaFunction funcarg1 = LuaScriptMgr.GetLuaFunction(L, 3);
                // The lambda captures funcarg1, so the Lua function is held for as long as the
                // delegate is. When the controller invokes the callback, its single argument is
                // passed on to the Lua function.
                arg1 = (param0) => { funcarg1.Call(param0); };
            }
            // Slot 4 may hold any Lua value; it is passed through as object.
            object arg2 = LuaScriptMgr.GetVarObject(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            // Slot 6 becomes the bool argument, and slot 5 above the float.
            bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
            obj.SetParam(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }
    }
}
