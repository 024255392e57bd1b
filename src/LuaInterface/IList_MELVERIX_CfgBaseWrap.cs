/*
 * Registers IList<MELVERIX.CfgBase> under the Lua name IList_MELVERIX_CfgBase, with a null base
 * since it is an interface; New raises a Lua error and GetClassType pushes the cached Type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes System.Collections.Generic.IList<MELVERIX.CfgBase> to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class IList_MELVERIX_CfgBaseWrap
    {
        static Type classType = typeof(System.Collections.Generic.IList<MELVERIX.CfgBase>);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateIList_MELVERIX_CfgBase),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // The underscored Lua name stands for the generic type, which a Lua identifier cannot
            // spell; null marks no base class.
            LuaScriptMgr.RegisterLib(L, "IList_MELVERIX_CfgBase", classType, regs, fields, null);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateIList_MELVERIX_CfgBase(IntPtr L)
        {
            // Lua's New on this interface always stops with this error.
            LuaDLL.luaL_error(L, "System.Collections.Generic.IList<MELVERIX.CfgBase> class does not have a constructor function");
            // Unreached under standard Lua; required by C#.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            // One pushed value, so one result.
            return 1;
        }
    }
}
