using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.Texture2D to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class Texture2DWrap
    {
        static Type classType = typeof(UnityEngine.Texture2D);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateTexture2D),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UnityEngine.Texture2D", classType, regs, fields, typeof(UnityEngine.Texture));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateTexture2D(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Both the count and the types must match. New(256, 128) passes with a count of 2,
            // while New(256) has a count of 1 and falls to the error branch.
            if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(int)))
            {
                // Lua stack positions start at 1, so arguments 1 and 2 become the width and height
                // for Unity's Texture2D(width, height) constructor. New(256, 128) gives a 256 by
                // 128 texture.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
                UnityEngine.Texture2D obj = new UnityEngine.Texture2D(arg0, arg1);
                LuaScriptMgr.PushObject(L, obj);
                // A result count of 1 matches the single texture pushed just above.
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Texture2D.New");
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
