/*
 * Gives Lua a System.Enum table with System.ValueType as its base; New errors out and GetClassType
 * pushes the cached Type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes System.Enum to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class EnumWrap
    {
        static Type classType = typeof(System.Enum);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateEnum),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // ValueType as the base mirrors .NET, where Enum derives from ValueType.
            LuaScriptMgr.RegisterLib(L, "System.Enum", classType, regs, fields, typeof(System.ValueType));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateEnum(IntPtr L)
        {
            // Enum is abstract in .NET, and this callback refuses construction with a Lua error.
            LuaDLL.luaL_error(L, "System.Enum class does not have a constructor function");
            // Unreached under standard Lua; present for C#.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            // One result: the Type.
            return 1;
        }
    }
}
