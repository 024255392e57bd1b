/*
 * Binds the Lua name to New, which only raises a Lua error, and GetClassType, which pushes the
 * cached Type; registration names Behaviour as the base.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.Camera to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class CameraWrap
    {
        static Type classType = typeof(UnityEngine.Camera);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateCamera),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // Behaviour as the base follows Camera's place in Unity's class chain.
            LuaScriptMgr.RegisterLib(L, "UnityEngine.Camera", classType, regs, fields, typeof(UnityEngine.Behaviour));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateCamera(IntPtr L)
        {
            // Raises a Lua error, so a script cannot build a Camera through New.
            LuaDLL.luaL_error(L, "UnityEngine.Camera class does not have a constructor function");
            // luaL_error does not return under standard Lua; this line only satisfies C#.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            // The count of pushed values, one Type.
            return 1;
        }
    }
}
