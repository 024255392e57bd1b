/*
 * Exposes the CellInfo type to Lua scripts by registering a constructor, a type query and four
 * read/write fields under the name "MELVERIX.QGridLoop.CellInfo". Register must run on a Lua state
 * before scripts can use any of this, since it binds every static callback below into the library
 * built by LuaScriptMgr.RegisterLib. Each callback receives only the Lua state pointer, reads its
 * arguments from the Lua stack and returns how many values it pushed. The getters and setters
 * share one pattern: take the object at stack slot 1, raise a Lua error when it is null, then read
 * or write a single member.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    public class MELVERIX_QGridLoop_CellInfoWrap
    {
        public MELVERIX_QGridLoop_CellInfoWrap() { }
        /// <summary>
        /// Computed once for the class and handed back unchanged by GetClassType.
        /// </summary>
        private static System.Type classType = typeof(MELVERIX.QGridLoop.CellInfo);
        public static void Register(IntPtr L)
        {
            // Only these two functions are exposed as methods; member access goes through the
            // fields array instead.
            LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("New", _CreateMELVERIX_QGridLoop_CellInfo),
			new LuaMethod("GetClassType", GetClassType),
			};

            // The size of 4 matches the four assignments below, one getter/setter pair per exposed
            // member.
            LuaField[] fields = new LuaField[4];
            fields[0] = new LuaField("index", get_index, set_index);
            fields[1] = new LuaField("transCell", get_transCell, set_transCell);
            fields[2] = new LuaField("param", get_param, set_param);

            fields[3] = new LuaField("widget", get_widget, set_widget);

            // The final argument registers object as the base type of the exposed type.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QGridLoop.CellInfo", typeof(MELVERIX.QGridLoop.CellInfo), regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_QGridLoop_CellInfo(IntPtr L)
        {
            // lua_gettop gives the number of arguments passed to New.
            int count = LuaDLL.lua_gettop(L);

            // Only the parameterless form is accepted: New() has count 0, pushes one new object
            // and returns 1, while New(5) has count 1 and reaches the error below.
            if (count == 0)
            {
                MELVERIX.QGridLoop.CellInfo obj = new MELVERIX.QGridLoop.CellInfo();
                LuaScriptMgr.PushObject(L, obj);

                return 1;
            }

            LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QGridLoop.CellInfo.New");
            return 0;
        }


        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_index(IntPtr L)
        {
            // For a field access, slot 1 holds the value being indexed.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            if (obj == null)
            {
                // The error text depends on the value at slot 1: a table gets "unknown member
                // name", and any other type is reported as indexing a nil value.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name index");
                else
                    LuaDLL.luaL_error(L, "attempt to index index on a nil value");
            }

            LuaScriptMgr.Push(L, obj.index);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_transCell(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name transCell");
                else
                    LuaDLL.luaL_error(L, "attempt to index transCell on a nil value");
            }

            // The cast to UnityEngine.Object selects the Push overload for Unity objects.
            LuaScriptMgr.Push(L, (UnityEngine.Object)obj.transCell);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_param(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name param");
                else
                    LuaDLL.luaL_error(L, "attempt to index param on a nil value");
            }

            // param is pushed here and read back in set_param with the Var variants, which handle
            // a value whose type is decided at run time.
            LuaScriptMgr.PushVarObject(L, obj.param);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_widget(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name widget");
                else
                    LuaDLL.luaL_error(L, "attempt to index widget on a nil value");
            }

            LuaScriptMgr.Push(L, (UnityEngine.Object)obj.widget);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_index(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name index");
                else
                    LuaDLL.luaL_error(L, "attempt to index index on a nil value");
            }

            // A setter call has the object, the key and the new value on the stack, so the value
            // sits at slot 3. The Lua number is converted to int by a cast, which truncates toward
            // zero, so 2.9 becomes 2 and -2.9 becomes -2.
            obj.index = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_transCell(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name transCell");
                else
                    LuaDLL.luaL_error(L, "attempt to index transCell on a nil value");
            }

            // GetUnityObject is given the expected type Transform, and its result is cast to that
            // type before the assignment.
            obj.transCell = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_param(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name param");
                else
                    LuaDLL.luaL_error(L, "attempt to index param on a nil value");
            }

            obj.param = LuaScriptMgr.GetVarObject(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_widget(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGridLoop.CellInfo obj = (MELVERIX.QGridLoop.CellInfo)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name widget");
                else
                    LuaDLL.luaL_error(L, "attempt to index widget on a nil value");
            }

            // Same as set_transCell, with UIWidget as the expected type for the value at slot 3.
            obj.widget = (UIWidget)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIWidget));
            return 0;
        }
    }
}
