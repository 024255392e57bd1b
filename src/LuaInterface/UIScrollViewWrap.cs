/*
 * Register sends RegisterLib the name UIScrollView, a table of two callbacks, an empty field list
 * and UnityEngine.MonoBehaviour as the base, and scripts can reach the name only after it has run
 * on their Lua state. New raises an error, and GetClassType pushes the type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UIScrollView to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UIScrollViewWrap
    {
        static Type classType = typeof(UIScrollView);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUIScrollView),
                new LuaMethod("GetClassType", GetClassType),
            };

            // This list is empty, so no field or property of UIScrollView gets a Lua accessor
            // here.
            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UIScrollView", classType, regs, fields, typeof(UnityEngine.MonoBehaviour));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUIScrollView(IntPtr L)
        {
            LuaDLL.luaL_error(L, "UIScrollView class does not have a constructor function");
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
