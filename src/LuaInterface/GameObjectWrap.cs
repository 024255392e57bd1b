/*
 * New takes either no argument or one string and builds a GameObject, pushing it back to Lua; any
 * other call raises a Lua error. GetClassType pushes the cached Type, and registration names
 * UnityEngine.Object as the base.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes UnityEngine.GameObject to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class GameObjectWrap
    {
        static Type classType = typeof(UnityEngine.GameObject);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateGameObject),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            LuaScriptMgr.RegisterLib(L, "UnityEngine.GameObject", classType, regs, fields, typeof(UnityEngine.Object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateGameObject(IntPtr L)
        {
            // The argument count decides the constructor, since only arguments are on the stack at
            // entry.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                // Unity places a new GameObject in the active scene at once, so calling New has an
                // effect even if the script drops the result.
                UnityEngine.GameObject obj = new UnityEngine.GameObject();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
            {
                // The single string becomes the object's name, so GameObject.New("Door") creates
                // an object named Door.
                string arg0 = LuaScriptMgr.GetLuaString(L, 1);
                UnityEngine.GameObject obj = new UnityEngine.GameObject(arg0);
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // A non-string argument, or more than one, ends here.
                LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.GameObject.New");
            }

            // Reached only if luaL_error returns, which it does not under standard Lua.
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
