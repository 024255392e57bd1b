using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes TweenAlpha to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class TweenAlphaWrap
    {
        static Type classType = typeof(TweenAlpha);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateTweenAlpha),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // The Lua name has no namespace prefix, unlike the UnityEngine types registered by the
            // other wraps.
            LuaScriptMgr.RegisterLib(L, "TweenAlpha", classType, regs, fields, typeof(UITweener));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateTweenAlpha(IntPtr L)
        {
            // luaL_error raises the error; the return 0 just gives the method a value on every
            // path.
            LuaDLL.luaL_error(L, "TweenAlpha class does not have a constructor function");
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
