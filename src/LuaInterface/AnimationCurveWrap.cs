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
            int count = LuaDLL.lua_gettop(L);

            if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Keyframe[])))
            {
                UnityEngine.Keyframe[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.Keyframe>(L, 1);
                UnityEngine.AnimationCurve obj = new UnityEngine.AnimationCurve(arg0);
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else if (count == 0)
            {
                UnityEngine.AnimationCurve obj = new UnityEngine.AnimationCurve();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AnimationCurve.New");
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
