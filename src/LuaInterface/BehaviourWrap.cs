/*
 * Gives Lua a table for Behaviour whose base is Component; New fails with a Lua error and
 * GetClassType returns the cached Type for .NET calls made from scripts.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.Behaviour to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class BehaviourWrap
    {
        static Type classType = typeof(UnityEngine.Behaviour);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateBehaviour),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // Component as the base argument matches Unity's hierarchy, where Behaviour derives
            // from Component.
            LuaScriptMgr.RegisterLib(L, "UnityEngine.Behaviour", classType, regs, fields, typeof(UnityEngine.Component));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateBehaviour(IntPtr L)
        {
            // luaL_error raises the message as a Lua error; the script call stops here rather than
            // receiving an object.
            LuaDLL.luaL_error(L, "UnityEngine.Behaviour class does not have a constructor function");
            // Satisfies C#'s return requirement; under standard Lua execution does not reach it.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            // One pushed value, so 1 result.
            return 1;
        }
    }
}
