using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UIAnchor to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UIAnchorWrap
    {
        static Type classType = typeof(UIAnchor);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUIAnchor),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UIAnchor", classType, regs, fields, typeof(UnityEngine.MonoBehaviour));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUIAnchor(IntPtr L)
        {
            // luaL_error raises a Lua error with this message; the return 0 gives the method a
            // value on every path.
            LuaDLL.luaL_error(L, "UIAnchor class does not have a constructor function");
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
