/*
 * Hands RegisterLib two callbacks for Debug with object as the base: New always errors, and
 * GetClassType returns the cached Type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.Debug to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class DebugWrap
    {
        static Type classType = typeof(UnityEngine.Debug);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateDebug),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // object as the base argument places Debug directly under System.Object.
            LuaScriptMgr.RegisterLib(L, "UnityEngine.Debug", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateDebug(IntPtr L)
        {
            // Any call to Debug.New from Lua stops here with this message.
            LuaDLL.luaL_error(L, "UnityEngine.Debug class does not have a constructor function");
            // luaL_error does not return under standard Lua, so this only meets C#'s rule.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            // Reports the single pushed Type.
            return 1;
        }
    }
}
