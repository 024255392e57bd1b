/*
 * Register hands RegisterLib the name UIScrollBar, two callbacks and UISlider as the base, so it
 * must run on a Lua state before scripts reach UIScrollBar. Calling New always raises an error,
 * and GetClassType returns the cached System.Type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UIScrollBar to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UIScrollBarWrap
    {
        static Type classType = typeof(UIScrollBar);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUIScrollBar),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UIScrollBar", classType, regs, fields, typeof(UISlider));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUIScrollBar(IntPtr L)
        {
            LuaDLL.luaL_error(L, "UIScrollBar class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Returns 1 because it pushes exactly one value, the cached System.Type.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }
    }
}
