/*
 * Register binds New and GetClassType to the Lua name UIWidgetContainer with
 * UnityEngine.MonoBehaviour as the base, and UITable and UIToggle name UIWidgetContainer as their
 * base. It must run on a Lua state before scripts use the name. New raises an error, and
 * GetClassType pushes the type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UIWidgetContainer to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UIWidgetContainerWrap
    {
        static Type classType = typeof(UIWidgetContainer);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUIWidgetContainer),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UIWidgetContainer", classType, regs, fields, typeof(UnityEngine.MonoBehaviour));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUIWidgetContainer(IntPtr L)
        {
            // The script that calls UIWidgetContainer.New gets this message as a Lua error.
            LuaDLL.luaL_error(L, "UIWidgetContainer class does not have a constructor function");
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
