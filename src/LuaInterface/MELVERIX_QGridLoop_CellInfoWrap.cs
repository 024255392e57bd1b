/*
 * Gives Lua scripts access to MELVERIX.QGridLoop.CellInfo: New builds an empty instance, and four
 * registered fields map Lua reads and writes onto index, transCell, param and widget. Every field
 * access runs a small callback. It resolves argument 1 to the CellInfo, stops with a Lua error
 * when that fails, and otherwise moves one value between the object and the Lua stack. Objects
 * returned by the grid wrapper's GetCurrentCell and GetUsedCell are read through these same
 * callbacks.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

namespace LuaInterface {
    public class MELVERIX_QGridLoop_CellInfoWrap
    {
        public MELVERIX_QGridLoop_CellInfoWrap()
        {
        }
        private static Type classType = typeof(MELVERIX.QGridLoop.CellInfo);
        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]{
            new LuaMethod("New", _CreateMELVERIX_QGridLoop_CellInfo),
            new LuaMethod("GetClassType", GetClassType),
            };
            // A field name maps to a getter for reads and a setter for writes; for example,
            // cell.widget = w in Lua runs set_widget.
            LuaField[] fields = new LuaField[]{
            new LuaField("index", get_index, set_index),
            new LuaField("transCell", get_transCell, set_transCell),
            new LuaField("param", get_param, set_param),
            new LuaField("widget", get_widget, set_widget),
            };

            // With System.Object as the parent, no Unity base library sits behind these objects.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QGridLoop.CellInfo", typeof(MELVERIX.QGridLoop.CellInfo), regs, fields, typeof(System.Object));
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QGridLoop_CellInfo(IntPtr L)
        {
            // Only an argument count of zero builds a new CellInfo; any other count reaches the
            // error branch.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                // The fresh object starts from its parameterless constructor, and scripts then
                // assign its fields one by one.
                MELVERIX.QGridLoop.CellInfo obj = new MELVERIX.QGridLoop.CellInfo();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QGridLoop.CellInfo.New");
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
            // GetLuaObject resolves the Lua receiver in argument 1 to the managed CellInfo.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            // When no CellInfo is found, the error text depends on the receiver: a Lua table gets
            // unknown member, and any other value gets the nil-index message.
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name index");
                else
                    return LuaDLL.luaL_error(L, "attempt to index index on a nil value");
            }
            // The integer index goes back to Lua as a number.
            LuaScriptMgr.Push(L, obj.index);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_transCell(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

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
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name param");
                else
                    return LuaDLL.luaL_error(L, "attempt to index param on a nil value");
            }
            // Only param is pushed with the Var variant; the other getters use typed Push calls.
            LuaScriptMgr.PushVarObject(L, obj.param);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_widget(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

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
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name index");
                else
                    return LuaDLL.luaL_error(L, "attempt to index index on a nil value");
            }
            // The new value sits at stack position 3 in a field write. Its double value is cut to
            // an integer, so 7.99 is stored as 7.
            obj.index = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            // Field writes push nothing back to Lua.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_transCell(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name transCell");
                else
                    return LuaDLL.luaL_error(L, "attempt to index transCell on a nil value");
            }
            // The assigned value is read as a Unity Transform object, the same type get_transCell
            // pushes.
            obj.transCell = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_param(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name param");
                else
                    return LuaDLL.luaL_error(L, "attempt to index param on a nil value");
            }
            // GetVarObject produces the stored value, matching the PushVarObject used when reading
            // param.
            obj.param = LuaScriptMgr.GetVarObject(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_widget(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name widget");
                else
                    return LuaDLL.luaL_error(L, "attempt to index widget on a nil value");
            }
            // The value is fetched as a UIWidget before it is stored on the cell.
            obj.widget = (UIWidget)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIWidget));
            return 0;
        }
    }
}
