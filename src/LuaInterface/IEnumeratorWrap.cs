/*
 * Registers the IEnumerator interface with a null base, since an interface has no base class; New
 * raises a Lua error and GetClassType pushes the cached Type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes System.Collections.IEnumerator to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class IEnumeratorWrap
    {
        static Type classType = typeof(System.Collections.IEnumerator);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateIEnumerator),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // null is passed as the base because IEnumerator is an interface.
            LuaScriptMgr.RegisterLib(L, "System.Collections.IEnumerator", classType, regs, fields, null);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateIEnumerator(IntPtr L)
        {
            // An interface cannot be instantiated, and New reports that as a Lua error.
            LuaDLL.luaL_error(L, "System.Collections.IEnumerator class does not have a constructor function");
            // luaL_error does not return under standard Lua; C# needs this line.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            // Reports the one pushed Type.
            return 1;
        }
    }
}
