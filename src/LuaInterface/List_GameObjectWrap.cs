/*
 * New builds a List<GameObject> from the Lua arguments: none gives an empty list, one number sets
 * the initial capacity, and anything else raises a Lua error. The list is registered under the Lua
 * name List_GameObject, and GetClassType pushes the cached Type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes System.Collections.Generic.List<UnityEngine.GameObject> to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class List_GameObjectWrap
    {
        static Type classType = typeof(System.Collections.Generic.List<UnityEngine.GameObject>);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateList_GameObject),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // Scripts use the underscored name List_GameObject; the generic .NET name is not a
            // valid Lua identifier.
            LuaScriptMgr.RegisterLib(L, "List_GameObject", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateList_GameObject(IntPtr L)
        {
            // lua_gettop returns the argument count, as the stack holds only arguments at entry.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                System.Collections.Generic.List<UnityEngine.GameObject> obj = new System.Collections.Generic.List<UnityEngine.GameObject>();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
            {
                // Casting to int drops any fraction, so List_GameObject.New(8.9) gives capacity 8;
                // a negative number makes the List constructor throw ArgumentOutOfRangeException.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
                // Capacity only reserves room; the new list still has Count 0 and holds no
                // GameObjects.
                System.Collections.Generic.List<UnityEngine.GameObject> obj = new System.Collections.Generic.List<UnityEngine.GameObject>(arg0);
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Two or more arguments, or one that fails the int check, raise this error.
                LuaDLL.luaL_error(L, "invalid arguments to method: System.Collections.Generic.List<UnityEngine.GameObject>.New");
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
