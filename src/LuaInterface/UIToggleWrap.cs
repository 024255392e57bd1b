/*
 * Register ties New and GetClassType to the Lua name UIToggle with UIWidgetContainer as the base,
 * as UITable does, and it must run on a Lua state before scripts use it. New raises an error, and
 * GetClassType pushes the System.Type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UIToggle to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UIToggleWrap
    {
        static Type classType = typeof(UIToggle);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUIToggle),
                new LuaMethod("GetClassType", GetClassType),
            };

            // There are no fields, so scripts get no UIToggle property through this registration.
            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UIToggle", classType, regs, fields, typeof(UIWidgetContainer));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUIToggle(IntPtr L)
        {
            LuaDLL.luaL_error(L, "UIToggle class does not have a constructor function");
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
