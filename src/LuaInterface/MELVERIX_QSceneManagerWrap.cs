/*
 * Binds MELVERIX.QSceneManager into a Lua state so scripts can construct it, read its Instance
 * property and call ChangeScene. Register builds the method and field tables that point Lua at the
 * static callbacks, so it must run before any of them can be reached. Each callback reads its
 * arguments from the Lua stack, calls the managed member, pushes any result and returns how many
 * values it pushed.
 */
using System;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QSceneManager to Lua scripts under that same dotted name.
    /// </summary>
    public class MELVERIX_QSceneManagerWrap
    {
        public MELVERIX_QSceneManagerWrap()
        {
        }

        static Type classType = typeof(MELVERIX.QSceneManager);

        public static void Register(IntPtr L)
        {
            // These are the names Lua sees; New is routed to the constructor wrapper rather than
            // to a method of the same name.
            LuaMethod[] regs = new LuaMethod[]{
			  new LuaMethod("ChangeScene", new LuaCSFunction(ChangeScene)),
			  new LuaMethod("New", new LuaCSFunction(_CreateMELVERIX_QSceneManager)),
			  new LuaMethod("GetClassType", new LuaCSFunction(GetClassType))
			};

            // Passing null as the setter makes Instance read-only from Lua.
            LuaField[] fields = new LuaField[]{
			  new LuaField("Instance", new LuaCSFunction(get_Instance), null)
			};

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QSceneManager", typeof(MELVERIX.QSceneManager), regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QSceneManager(IntPtr L)
        {
            // lua_gettop gives the number of values on the stack, which is the argument count for
            // this call.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.QSceneManager obj = new MELVERIX.QSceneManager();

                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QSceneManager.New");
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
        static int get_Instance(IntPtr L)
        {
            LuaScriptMgr.PushObject(L, MELVERIX.QSceneManager.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ChangeScene(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // The count includes the receiver at index 1, so a colon call such as
            // mgr:ChangeScene(3) arrives with count 2 and selects the one-argument overload;
            // counts 3 and 4 map to the two- and three-argument overloads.
            if (count == 2)
            {
                MELVERIX.QSceneManager obj = (MELVERIX.QSceneManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QSceneManager");
                // The Lua number is cast to int, so any fractional part is dropped; 2.9 becomes 2.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                obj.ChangeScene(arg0);
                return 0;
            }
            else if (count == 3)
            {
                MELVERIX.QSceneManager obj = (MELVERIX.QSceneManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QSceneManager");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                obj.ChangeScene(arg0, arg1);
                return 0;
            }
            else if (count == 4)
            {
                MELVERIX.QSceneManager obj = (MELVERIX.QSceneManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QSceneManager");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
                obj.ChangeScene(arg0, arg1, arg2);
                return 0;
            }
            else
            {
                // Any other count, including a call made without the receiver, is reported as a
                // Lua error naming this method.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QSceneManager.ChangeScene");
            }

            return 0;
        }
    }
}
