/*
 * Register binds New and GetClassType to the Lua name UITweener with UnityEngine.MonoBehaviour as
 * the base, while UITweener.Style is registered by its own wrapper. It must run on a Lua state
 * before scripts use UITweener. New raises an error, and GetClassType returns the type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UITweener to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UITweenerWrap
    {
        static Type classType = typeof(UITweener);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUITweener),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UITweener", classType, regs, fields, typeof(UnityEngine.MonoBehaviour));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUITweener(IntPtr L)
        {
            // Any call to UITweener.New, with any arguments, ends in this Lua error.
            LuaDLL.luaL_error(L, "UITweener class does not have a constructor function");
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
