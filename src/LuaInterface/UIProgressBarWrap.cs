using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UIProgressBar to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UIProgressBarWrap
    {
        static Type classType = typeof(UIProgressBar);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUIProgressBar),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UIProgressBar", classType, regs, fields, typeof(UIWidgetContainer));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUIProgressBar(IntPtr L)
        {
            // Raises a Lua error with this message, so no UIProgressBar is returned to the script;
            // the return 0 only completes the method.
            LuaDLL.luaL_error(L, "UIProgressBar class does not have a constructor function");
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
