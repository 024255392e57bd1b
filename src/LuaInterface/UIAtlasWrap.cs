using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UIAtlas to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UIAtlasWrap
    {
        static Type classType = typeof(UIAtlas);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUIAtlas),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UIAtlas", classType, regs, fields, typeof(UnityEngine.MonoBehaviour));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUIAtlas(IntPtr L)
        {
            LuaDLL.luaL_error(L, "UIAtlas class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Hands classType to Push and reports one result to Lua.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }
    }
}
