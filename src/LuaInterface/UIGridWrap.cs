using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UIGrid to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UIGridWrap
    {
        static Type classType = typeof(UIGrid);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUIGrid),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UIGrid", classType, regs, fields, typeof(UIWidgetContainer));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUIGrid(IntPtr L)
        {
            // Raises a Lua error with this message; the return 0 just completes the method.
            LuaDLL.luaL_error(L, "UIGrid class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }
    }
}
