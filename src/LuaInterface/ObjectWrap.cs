using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.Object to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class ObjectWrap
    {
        static Type classType = typeof(UnityEngine.Object);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateObject),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UnityEngine.Object", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateObject(IntPtr L)
        {
            // lua_gettop gives the number of arguments on the Lua stack. New() gives 0 and takes
            // the constructing branch; New(x) gives 1 and goes to the error.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                UnityEngine.Object obj = new UnityEngine.Object();
                LuaScriptMgr.PushObject(L, obj);
                // Returning 1 tells Lua that the one pushed object is the call's single result.
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.Object.New");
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
