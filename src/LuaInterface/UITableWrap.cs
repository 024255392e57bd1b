/*
 * Register binds New and GetClassType to the Lua name UITable with UIWidgetContainer as the base,
 * so UITable has to be registered after a Lua state exists and before scripts touch it. New raises
 * an error, and GetClassType returns the type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UITable to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UITableWrap
    {
        static Type classType = typeof(UITable);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUITable),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UITable", classType, regs, fields, typeof(UIWidgetContainer));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUITable(IntPtr L)
        {
            LuaDLL.luaL_error(L, "UITable class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // One value is pushed, so the function reports 1 result to Lua.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }
    }
}
