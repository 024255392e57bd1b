/*
 * Makes MELVERIX.QChatService reachable from Lua. Register builds a method table with New and
 * GetClassType, and a field table that pairs each Lua-visible name with getter and setter
 * callbacks, then passes both to LuaScriptMgr.RegisterLib under the dotted class name. Each
 * callback is a Lua C function: it reads its arguments from the Lua stack L, pushes any results
 * and returns how many it pushed. From Lua, Instance can only be read, while localControl can be
 * read and written on an object.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QChatService to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QChatServiceWrap
    {
        /// <summary>
        /// Shared by Register and GetClassType, so both hand Lua the same System.Type.
        /// </summary>
        static Type classType = typeof(MELVERIX.QChatService);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_QChatService),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each LuaField pairs the Lua-visible name with a getter and a setter; a null setter
            // makes the member read-only from Lua.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("localControl", get_localControl, set_localControl),
                new LuaField("Instance", get_Instance, null),
            };

            // typeof(object) is passed as the base type, so no other game class is named as
            // parent.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QChatService", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QChatService(IntPtr L)
        {
            // lua_gettop is the number of arguments Lua passed. Only the zero-argument form is
            // accepted, so QChatService.New() builds an object and QChatService.New(x) raises an
            // error.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.QChatService obj = new MELVERIX.QChatService();
                LuaScriptMgr.PushObject(L, obj);
                // One value, the new object, was pushed, so one result is reported to Lua.
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QChatService.New");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_localControl(IntPtr L)
        {
            // Slot 1 is the object being indexed. A null result means it is not a wrapped object,
            // and the Lua type of that slot picks the error text: a plain table gets "unknown
            // member name", anything else the nil-index message.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name localControl");
                else
                    return LuaDLL.luaL_error(L, "attempt to index localControl on a nil value");
            }

            MELVERIX.QChatService obj = (MELVERIX.QChatService)o;
            LuaScriptMgr.Push(L, obj.localControl);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_localControl(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name localControl");
                else
                    return LuaDLL.luaL_error(L, "attempt to index localControl on a nil value");
            }

            MELVERIX.QChatService obj = (MELVERIX.QChatService)o;
            // For an assignment obj.localControl = v, Lua passes the object, the key and the
            // value, so the new value sits in slot 3, not slot 2.
            obj.localControl = (MELVERIX.QChatLogic)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QChatLogic));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Instance(IntPtr L)
        {
            // Static member: slot 1 is never read, so no instance check is made.
            LuaScriptMgr.Push(L, MELVERIX.QChatService.Instance);
            return 1;
        }
    }
}
