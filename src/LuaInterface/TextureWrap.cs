using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.Texture to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class TextureWrap
    {
        static Type classType = typeof(UnityEngine.Texture);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateTexture),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // The Texture2D registration names this type as its own base.
            LuaScriptMgr.RegisterLib(L, "UnityEngine.Texture", classType, regs, fields, typeof(UnityEngine.Object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateTexture(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Any argument count other than zero, such as New(64), goes to the error branch
            // instead.
            if (count == 0)
            {
                UnityEngine.Texture obj = new UnityEngine.Texture();
                LuaScriptMgr.PushObject(L, obj);
                // The result count of 1 matches the single object pushed above.
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Texture.New");
            }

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
