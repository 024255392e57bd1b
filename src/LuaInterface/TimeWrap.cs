using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.Time to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class TimeWrap
    {
        static Type classType = typeof(UnityEngine.Time);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateTime),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UnityEngine.Time", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateTime(IntPtr L)
        {
            // luaL_error raises a Lua error with this message, so New never hands a Time instance
            // to a script. The return 0 only completes the method.
            LuaDLL.luaL_error(L, "UnityEngine.Time class does not have a constructor function");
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
