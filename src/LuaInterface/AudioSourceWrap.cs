/*
 * Registration passes Behaviour as the base type, following Unity's class chain; New raises a Lua
 * error instead of adding a component, and GetClassType pushes the cached Type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.AudioSource to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class AudioSourceWrap
    {
        static Type classType = typeof(UnityEngine.AudioSource);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateAudioSource),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // Behaviour as the base argument matches AudioSource's place under Behaviour in Unity.
            LuaScriptMgr.RegisterLib(L, "UnityEngine.AudioSource", classType, regs, fields, typeof(UnityEngine.Behaviour));
        }

        /// <summary>
        /// Lua calls this as AudioSource.New(); the error aborts the script call with the message
        /// below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateAudioSource(IntPtr L)
        {
            LuaDLL.luaL_error(L, "UnityEngine.AudioSource class does not have a constructor function");
            // Not reached under standard Lua, because luaL_error does not return; C# still needs a
            // value here.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the Type; returning 1 tells Lua one result is on the stack.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }
    }
}
