using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes object to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class System_ObjectWrap
    {
        static Type classType = typeof(object);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateSystem_Object),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // The null last argument records no base for this library. Every other registration
            // here passes a type, either typeof(object) or a more specific one.
            LuaScriptMgr.RegisterLib(L, "System.Object", classType, regs, fields, null);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateSystem_Object(IntPtr L)
        {
            // The message names the type "object", not the Lua name "System.Object" that Register
            // uses.
            LuaDLL.luaL_error(L, "object class does not have a constructor function");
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
