/*
 * Registers Component with UnityEngine.Object as its base; New aborts the Lua call with an error,
 * and GetClassType pushes the cached Type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.Component to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class ComponentWrap
    {
        static Type classType = typeof(UnityEngine.Component);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateComponent),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // UnityEngine.Object as the base matches Component's parent in Unity.
            LuaScriptMgr.RegisterLib(L, "UnityEngine.Component", classType, regs, fields, typeof(UnityEngine.Object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateComponent(IntPtr L)
        {
            // The error message reaches the script as a Lua error from Component.New().
            LuaDLL.luaL_error(L, "UnityEngine.Component class does not have a constructor function");
            // Unreached under standard Lua; required by C#.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            // One value pushed, so one result reported.
            return 1;
        }
    }
}
