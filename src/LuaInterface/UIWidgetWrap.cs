/*
 * Register binds New and GetClassType to the Lua name UIWidget with UIRect as the base, so the
 * registered chain runs UIWidget, UIRect, MonoBehaviour. It must run on a Lua state before scripts
 * use UIWidget. New raises an error, and GetClassType returns the type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UIWidget to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UIWidgetWrap
    {
        static Type classType = typeof(UIWidget);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUIWidget),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UIWidget", classType, regs, fields, typeof(UIRect));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUIWidget(IntPtr L)
        {
            // This raises a Lua error, and no widget is created.
            LuaDLL.luaL_error(L, "UIWidget class does not have a constructor function");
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
