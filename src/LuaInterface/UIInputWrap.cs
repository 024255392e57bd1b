using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UIInput to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UIInputWrap
    {
        static Type classType = typeof(UIInput);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUIInput),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UIInput", classType, regs, fields, typeof(UnityEngine.MonoBehaviour));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUIInput(IntPtr L)
        {
            // luaL_error raises the Lua error, so a script never gets a UIInput from New; the
            // return 0 only completes the method.
            LuaDLL.luaL_error(L, "UIInput class does not have a constructor function");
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
