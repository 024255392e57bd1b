/*
 * Exposes MELVERIX.QGridLoopEx.CellInfo to Lua as a plain object library with a zero-argument New
 * and four read/write fields: index, transCell, param and widget. Each field has a getter and a
 * setter callback. Both look up the CellInfo from argument 1, raise a Lua error if there is none,
 * and then read or write a single member. Instances can be made from Lua or received from the grid
 * wrapper's GetUsedCell, and both kinds go through the same field callbacks.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

namespace LuaInterface {
    public class MELVERIX_QGridLoopEx_CellInfoWrap
    {
        public MELVERIX_QGridLoopEx_CellInfoWrap()
        {
        }
        private static Type classType = typeof(MELVERIX.QGridLoopEx.CellInfo);
        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]{
            new LuaMethod("New", _CreateMELVERIX_QGridLoopEx_CellInfo),
            new LuaMethod("GetClassType", GetClassType),
            };
            // Each entry pairs a Lua field name with its getter and setter. Reading cell.index in
            // Lua calls get_index, and assigning to it calls set_index.
            LuaField[] fields = new LuaField[]{
            new LuaField("index", get_index, set_index),
            new LuaField("transCell", get_transCell, set_transCell),
            new LuaField("param", get_param, set_param),
            new LuaField("widget", get_widget, set_widget),
            };

            // The parent named here is System.Object, unlike the grid wrappers, which name
            // MonoBehaviour.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QGridLoopEx.CellInfo", typeof(MELVERIX.QGridLoopEx.CellInfo), regs, fields, typeof(System.Object));
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QGridLoopEx_CellInfo(IntPtr L)
        {
            // lua_gettop gives the number of values on the stack, and only a call with none is
            // accepted. For example, CellInfo.New() succeeds while CellInfo.New(1) raises the
            // error below.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                // Lua fills in the fields afterwards through the setters registered above.
                MELVERIX.QGridLoopEx.CellInfo obj = new MELVERIX.QGridLoopEx.CellInfo();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QGridLoopEx.CellInfo.New");
                return 0;
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_index(IntPtr L)
        {
            // Argument 1 is the receiver of the field access, and GetLuaObject maps it back to its
            // managed object.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoopEx.CellInfo obj = (MELVERIX.QGridLoopEx.CellInfo)o;

            // A missing managed object means the receiver was not a wrapped CellInfo. A plain Lua
            // table gets the unknown-member message, and any other value gets the nil-index
            // message.
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name index");
                else
                    return LuaDLL.luaL_error(L, "attempt to index index on a nil value");
            }
            // The Int32 goes back as a Lua number, and the count of 1 tells Lua one value was
            // pushed.
            LuaScriptMgr.Push(L, obj.index);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_transCell(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoopEx.CellInfo obj = (MELVERIX.QGridLoopEx.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name transCell");
                else
                    return LuaDLL.luaL_error(L, "attempt to index transCell on a nil value");
            }
            LuaScriptMgr.Push(L, obj.transCell);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_param(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoopEx.CellInfo obj = (MELVERIX.QGridLoopEx.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name param");
                else
                    return LuaDLL.luaL_error(L, "attempt to index param on a nil value");
            }
            // param is pushed with PushVarObject, the untyped counterpart of the Push calls used
            // by the other getters; set_param pairs it with GetVarObject.
            LuaScriptMgr.PushVarObject(L, obj.param);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_widget(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoopEx.CellInfo obj = (MELVERIX.QGridLoopEx.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name widget");
                else
                    return LuaDLL.luaL_error(L, "attempt to index widget on a nil value");
            }
            LuaScriptMgr.Push(L, obj.widget);
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_index(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoopEx.CellInfo obj = (MELVERIX.QGridLoopEx.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name index");
                else
                    return LuaDLL.luaL_error(L, "attempt to index index on a nil value");
            }
            // Setters read the assigned value from position 3 of the stack. The double is
            // truncated to Int32, so assigning 4.8 stores 4.
            obj.index = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            // An assignment yields no Lua result, hence 0.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_transCell(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoopEx.CellInfo obj = (MELVERIX.QGridLoopEx.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name transCell");
                else
                    return LuaDLL.luaL_error(L, "attempt to index transCell on a nil value");
            }
            // The value is fetched as a Unity object of type Transform, matching what
            // get_transCell pushes back.
            obj.transCell = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_param(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoopEx.CellInfo obj = (MELVERIX.QGridLoopEx.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name param");
                else
                    return LuaDLL.luaL_error(L, "attempt to index param on a nil value");
            }
            // Whatever GetVarObject returns is stored as is, with no type check in this setter.
            obj.param = LuaScriptMgr.GetVarObject(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_widget(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoopEx.CellInfo obj = (MELVERIX.QGridLoopEx.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name widget");
                else
                    return LuaDLL.luaL_error(L, "attempt to index widget on a nil value");
            }
            // widget is fetched as a UIWidget, the same type the getter later pushes back.
            obj.widget = (UIWidget)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIWidget));
            return 0;
        }
    }
}
