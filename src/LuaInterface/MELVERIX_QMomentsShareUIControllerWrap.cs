/*
 * Binds MELVERIX.QMomentsShareUIController to Lua with one callable method, SetParams, plus New
 * and GetClassType, and exposes no fields. New raises an error on every call, so Lua only uses
 * instances that C# has already created.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QMomentsShareUIController to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QMomentsShareUIControllerWrap
    {
        /// <summary>
        /// Reflected type reused by Register and by GetClassType.
        /// </summary>
        static Type classType = typeof(MELVERIX.QMomentsShareUIController);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("SetParams", SetParams),
                new LuaMethod("New", _CreateMELVERIX_QMomentsShareUIController),
                new LuaMethod("GetClassType", GetClassType),
            };

            // No accessors: Lua sees methods only for this class.
            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QMomentsShareUIController", classType, regs, fields, typeof(MELVERIX.QBaseController));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QMomentsShareUIController(IntPtr L)
        {
            LuaDLL.luaL_error(L, "MELVERIX.QMomentsShareUIController class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SetParams(IntPtr L)
        {
            // Three slots: the controller, fetched as a Unity object, then two numbers cast to int
            // by truncation, so -1.5 becomes -1. The callback pushes nothing.
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QMomentsShareUIController obj = (MELVERIX.QMomentsShareUIController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QMomentsShareUIController");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            obj.SetParams(arg0, arg1);
            return 0;
        }
    }
}
