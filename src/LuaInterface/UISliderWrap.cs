/*
 * Register ties New and GetClassType to the Lua name UISlider with UIProgressBar as the base, and
 * it must run on a Lua state before scripts call either one. New ends in a Lua error, and
 * GetClassType gives back the System.Type of UISlider.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UISlider to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UISliderWrap
    {
        static Type classType = typeof(UISlider);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUISlider),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UISlider", classType, regs, fields, typeof(UIProgressBar));
        }

        /// <summary>
        /// This is marked as a native callback so that Lua can invoke it as a LuaCSFunction through
        /// a function pointer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUISlider(IntPtr L)
        {
            LuaDLL.luaL_error(L, "UISlider class does not have a constructor function");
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
