/*
 * Register binds New and GetClassType to the Lua name UIToggledObjects with
 * UnityEngine.MonoBehaviour as the base, and it needs to run on the Lua state before a script uses
 * that name. New stops the caller with a Lua error, while GetClassType pushes the System.Type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UIToggledObjects to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class UIToggledObjectsWrap
    {
        static Type classType = typeof(UIToggledObjects);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateUIToggledObjects),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UIToggledObjects", classType, regs, fields, typeof(UnityEngine.MonoBehaviour));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateUIToggledObjects(IntPtr L)
        {
            LuaDLL.luaL_error(L, "UIToggledObjects class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // The one pushed value, the cached type, matches the return of 1.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }
    }
}
