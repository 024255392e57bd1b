using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes TweenScale to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class TweenScaleWrap
    {
        static Type classType = typeof(TweenScale);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateTweenScale),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "TweenScale", classType, regs, fields, typeof(UITweener));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateTweenScale(IntPtr L)
        {
            // luaL_error raises the error, so a script never gets a TweenScale from New; the
            // return 0 only completes the method.
            LuaDLL.luaL_error(L, "TweenScale class does not have a constructor function");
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
