using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UIPanel to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UIPanelWrap
    {
        static Type classType = typeof(UIPanel);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUIPanel),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UIPanel", classType, regs, fields, typeof(UIRect));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUIPanel(IntPtr L)
        {
            // luaL_error raises the error; the return 0 only gives the method a value on every
            // path.
            LuaDLL.luaL_error(L, "UIPanel class does not have a constructor function");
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
