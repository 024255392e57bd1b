using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes TweenPosition to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class TweenPositionWrap
    {
        static Type classType = typeof(TweenPosition);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateTweenPosition),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "TweenPosition", classType, regs, fields, typeof(UITweener));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateTweenPosition(IntPtr L)
        {
            // The return 0 follows luaL_error only so the C# method returns a value on every path;
            // no result is pushed.
            LuaDLL.luaL_error(L, "TweenPosition class does not have a constructor function");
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
