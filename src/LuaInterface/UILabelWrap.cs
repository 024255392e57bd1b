using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UILabel to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UILabelWrap
    {
        static Type classType = typeof(UILabel);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUILabel),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UILabel", classType, regs, fields, typeof(UIWidget));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUILabel(IntPtr L)
        {
            LuaDLL.luaL_error(L, "UILabel class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Hands classType to Push, and the return of 1 reports that single result.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }
    }
}
