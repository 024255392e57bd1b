/*
 * Register gives RegisterLib the Lua name UITexture, the New and GetClassType callbacks and
 * UIBasicSprite as the base, which is the same base UISprite uses. It has to run before scripts
 * use UITexture. New only errors, and GetClassType returns the type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UITexture to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UITextureWrap
    {
        static Type classType = typeof(UITexture);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUITexture),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UITexture", classType, regs, fields, typeof(UIBasicSprite));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUITexture(IntPtr L)
        {
            LuaDLL.luaL_error(L, "UITexture class does not have a constructor function");
            // Zero results are pushed, and the script sees only the error.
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
