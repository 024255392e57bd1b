/*
 * Registers System.Delegate with two callbacks: New raises a Lua error, since Delegate is abstract
 * in .NET, and GetClassType pushes the cached Type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes System.Delegate to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class DelegateWrap
    {
        static Type classType = typeof(System.Delegate);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateDelegate),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // object is passed as the base type for Delegate.
            LuaScriptMgr.RegisterLib(L, "System.Delegate", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateDelegate(IntPtr L)
        {
            // Raises the Lua error; no delegate can be built from Lua through New.
            LuaDLL.luaL_error(L, "System.Delegate class does not have a constructor function");
            // Not reached under standard Lua; needed by C#.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            // One pushed value, one result.
            return 1;
        }
    }
}
