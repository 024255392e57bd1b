using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes TweenRotation to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class TweenRotationWrap
    {
        static Type classType = typeof(TweenRotation);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateTweenRotation),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "TweenRotation", classType, regs, fields, typeof(UITweener));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateTweenRotation(IntPtr L)
        {
            // Raises a Lua error with this message; the return 0 only completes the method.
            LuaDLL.luaL_error(L, "TweenRotation class does not have a constructor function");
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
