/*
 * Register binds New and GetClassType to the Lua name UnityEngine.WWW with
 * UnityEngine.YieldInstruction as the base. Unlike the other class wrappers, New builds an object:
 * it accepts exactly one string argument and pushes a new WWW for it.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.WWW to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class WWWWrap
    {
        static Type classType = typeof(UnityEngine.WWW);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateWWW),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UnityEngine.WWW", classType, regs, fields, typeof(UnityEngine.YieldInstruction));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateWWW(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
            {
                string arg0 = LuaScriptMgr.GetLuaString(L, 1);
                // Constructing a WWW starts its request for the given URL.
                UnityEngine.WWW obj = new UnityEngine.WWW(arg0);
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.WWW.New");
            }

            // This is reached only after the error branch, and 0 means no results.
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
