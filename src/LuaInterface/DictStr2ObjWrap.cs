/*
 * New picks a Dictionary<string, object> constructor by argument count: zero arguments give an
 * empty dictionary, one number sets its initial capacity, and any other call raises a Lua error.
 * The Lua name is the short DictStr2Obj, while the error text uses the full .NET type name.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes System.Collections.Generic.Dictionary<string, object> to Lua: the type, its base and its constructor; the scripts call none of its members.
    /// </summary>
    public class DictStr2ObjWrap
    {
        static Type classType = typeof(System.Collections.Generic.Dictionary<string, object>);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateDictStr2Obj),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
            };

            // Lua scripts reach this type as DictStr2Obj, not by its generic .NET name, which Lua
            // identifiers cannot spell.
            LuaScriptMgr.RegisterLib(L, "DictStr2Obj", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateDictStr2Obj(IntPtr L)
        {
            // lua_gettop counts the arguments, since the stack holds only them when the callback
            // starts.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                System.Collections.Generic.Dictionary<string, object> obj = new System.Collections.Generic.Dictionary<string, object>();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
            {
                // The cast to int drops any fraction, so DictStr2Obj.New(16.5) asks for capacity
                // 16; a negative count makes the Dictionary constructor throw
                // ArgumentOutOfRangeException.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
                System.Collections.Generic.Dictionary<string, object> obj = new System.Collections.Generic.Dictionary<string, object>(arg0);
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Two or more arguments, or one that fails the int check, end here.
                LuaDLL.luaL_error(L, "invalid arguments to method: System.Collections.Generic.Dictionary<string, object>.New");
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
