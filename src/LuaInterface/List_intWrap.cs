/*
 * Exposes List<int> as List_int, where New takes no argument for an empty list or one number for
 * its initial capacity, and raises a Lua error otherwise; GetClassType pushes the cached Type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes System.Collections.Generic.List<int> to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class List_intWrap
    {
        static Type classType = typeof(System.Collections.Generic.List<int>);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateList_int),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // List_int is the Lua-side name for List<int>.
            LuaScriptMgr.RegisterLib(L, "List_int", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateList_int(IntPtr L)
        {
            // At entry the stack holds just the arguments, so this is their count.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                System.Collections.Generic.List<int> obj = new System.Collections.Generic.List<int>();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
            {
                // The (int) cast drops fractions, so New(4.7) gives capacity 4; a negative value
                // throws ArgumentOutOfRangeException from the List constructor.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
                System.Collections.Generic.List<int> obj = new System.Collections.Generic.List<int>(arg0);
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Reached for two or more arguments, or one that fails the int check.
                LuaDLL.luaL_error(L, "invalid arguments to method: System.Collections.Generic.List<int>.New");
            }

            // luaL_error does not return under standard Lua, so this is for C# only.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            // One result, the Type.
            return 1;
        }
    }
}
