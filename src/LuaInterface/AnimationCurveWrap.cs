/*
 * Register hands LuaScriptMgr.RegisterLib the Lua name, the Type and two callbacks: New only
 * raises a Lua error, and GetClassType pushes the stored Type back to Lua.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.AnimationCurve to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class AnimationCurveWrap
    {
        static Type classType = typeof(UnityEngine.AnimationCurve);

        public static void Register(IntPtr L)
        {
            // Each LuaMethod pairs the name a Lua script uses with the static callback below; the
            // empty fields array means no properties are registered.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateAnimationCurve),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UnityEngine.AnimationCurve", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateAnimationCurve(IntPtr L)
        {
            // Under standard Lua, luaL_error raises an error and does not return here, so the
            // return 0 only satisfies C#'s need for a return value.
            LuaDLL.luaL_error(L, "UnityEngine.AnimationCurve class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            // One value was pushed, so the callback reports 1 result to Lua.
            return 1;
        }
    }
}
