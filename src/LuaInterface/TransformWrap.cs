using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.Transform to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class TransformWrap
    {
        static Type classType = typeof(UnityEngine.Transform);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateTransform),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UnityEngine.Transform", classType, regs, fields, typeof(UnityEngine.Component));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateTransform(IntPtr L)
        {
            LuaDLL.luaL_error(L, "UnityEngine.Transform class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Hands classType to Push, then returns 1 to report that single result to Lua.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }
    }
}
