/*
 * Exposes the ChatBlock component to Lua through a uLua-style binding. Register publishes a method
 * table, the maxLines property accessors and ChatBlock's base type MonoBehaviour, all under the
 * Lua name "ChatBlock". Each callback reads its arguments from the Lua stack by position, calls
 * the matching ChatBlock member, and returns how many results it pushed. Scripts cannot construct
 * a ChatBlock because New raises an error.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    public class ChatBlockWrap
    {
        /// <summary>
        /// Cached type handed back to scripts by GetClassType.
        /// </summary>
        private static Type classType = typeof(ChatBlock);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs =
            {
                new LuaMethod("CleanUp", CleanUp),
                new LuaMethod("AddPlainText", AddPlainText),
                new LuaMethod("New", _CreateChatBlock),
                new LuaMethod("GetClassType", GetClassType),
                new LuaMethod("__eq", Lua_Eq),
            };

            LuaField[] fields =
            {
                new LuaField("maxLines", get_maxLines, set_maxLines),
            };

            // Passing MonoBehaviour as the base type lets scripts reach members inherited from the
            // Unity base classes as well.
            LuaScriptMgr.RegisterLib(L, "ChatBlock", typeof(ChatBlock), regs, fields, typeof(UnityEngine.MonoBehaviour));
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _CreateChatBlock(IntPtr L)
        {
            LuaDLL.luaL_error(L, "ChatBlock class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_maxLines(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            ChatBlock obj = (ChatBlock)o;

            // The error text depends on slot 1: a table means the name is unknown there, while
            // anything else is reported as a nil index.
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name maxLines");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index maxLines on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.maxLines);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_maxLines(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            ChatBlock obj = (ChatBlock)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name maxLines");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index maxLines on a nil value");
                }
            }

            // The new value is read from slot 3 because a Lua field assignment passes the object,
            // the key and then the value.
            obj.maxLines = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int CleanUp(IntPtr L)
        {
            // Only the self argument is accepted, so a call with extra arguments fails the check.
            LuaScriptMgr.CheckArgsCount(L, 1);
            ChatBlock obj = (ChatBlock)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ChatBlock");
            obj.CleanUp();
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int AddPlainText(IntPtr L)
        {
            // Self plus two strings; the two strings are passed to AddPlainText in stack order.
            LuaScriptMgr.CheckArgsCount(L, 3);
            ChatBlock obj = (ChatBlock)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ChatBlock");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            obj.AddPlainText(arg0, arg1);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Lua_Eq(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            // The `as` casts turn any non-Unity value into null, so two such values compare equal.
            // Unity's overloaded == also treats a destroyed object as equal to null.
            UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
            UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
            bool o = obj1 == obj2;
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
