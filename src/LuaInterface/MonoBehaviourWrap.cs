/*
 * Registers UnityEngine.MonoBehaviour as a Lua library under that name, with Behaviour as its base
 * and two callbacks: New, which refuses construction, and GetClassType, which pushes the static
 * classType. Register must run before a script can reach either callback.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.MonoBehaviour to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class MonoBehaviourWrap
    {
        static Type classType = typeof(UnityEngine.MonoBehaviour);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMonoBehaviour),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // The last argument names the base type recorded for this library; Behaviour is
            // MonoBehaviour's direct Unity base class.
            LuaScriptMgr.RegisterLib(L, "UnityEngine.MonoBehaviour", classType, regs, fields, typeof(UnityEngine.Behaviour));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMonoBehaviour(IntPtr L)
        {
            // luaL_error raises a Lua error with this message, so a script calling New gets an
            // error instead of an object. The return 0 only gives the method a value on every
            // path.
            LuaDLL.luaL_error(L, "UnityEngine.MonoBehaviour class does not have a constructor function");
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
