/*
 * Register binds two callbacks, New and GetClassType, to the Lua name UIRect with
 * UnityEngine.MonoBehaviour as its base, and it has to run on a Lua state before any script uses
 * that name. New always fails, and GetClassType hands back the System.Type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UIRect to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UIRectWrap
    {
        static Type classType = typeof(UIRect);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUIRect),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UIRect", classType, regs, fields, typeof(UnityEngine.MonoBehaviour));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUIRect(IntPtr L)
        {
            // luaL_error raises a Lua error in the calling script, and the 0 means no results were
            // pushed.
            LuaDLL.luaL_error(L, "UIRect class does not have a constructor function");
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
