/*
 * Register binds New and GetClassType to the Lua name UISprite with UIBasicSprite as the base, and
 * it must run on a Lua state first. New never builds a sprite and only raises an error, while
 * GetClassType pushes the type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UISprite to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UISpriteWrap
    {
        /// <summary>
        /// Both RegisterLib and GetClassType read this, and GetClassType pushes it unchanged.
        /// </summary>
        static Type classType = typeof(UISprite);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUISprite),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UISprite", classType, regs, fields, typeof(UIBasicSprite));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUISprite(IntPtr L)
        {
            // The script that called UISprite.New receives this text as its error.
            LuaDLL.luaL_error(L, "UISprite class does not have a constructor function");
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
