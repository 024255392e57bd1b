/*
 * Binds the QAdTipsAutoData class to Lua. Register builds a method table and a field table and
 * hands both to RegisterLib, with QBaseData as the parent type. Scripts then create instances
 * through New, read the static Instance, and read or write the two string-list fields. The four
 * list accessors each first resolve the wrapped object from stack slot 1 and raise a Lua error
 * when none is found, using matching messages, so they stay parallel.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QAdTipsAutoData to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QAdTipsAutoDataWrap
    {
        static Type classType = typeof(MELVERIX.QAdTipsAutoData);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_QAdTipsAutoData),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each LuaField pairs a getter with a setter; Instance gets null for its setter, so
            // scripts can read it but are given no way to assign it.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("queueNotice", get_queueNotice, set_queueNotice),
                new LuaField("queueNoticeFly", get_queueNoticeFly, set_queueNoticeFly),
                new LuaField("Instance", get_Instance, null),
            };

            // QBaseData is passed as the parent type, so QAdTipsAutoData is registered as derived
            // from it.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QAdTipsAutoData", classType, regs, fields, typeof(MELVERIX.QBaseData));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QAdTipsAutoData(IntPtr L)
        {
            // lua_gettop gives the argument count; New accepts only none, so QAdTipsAutoData.New()
            // builds an instance and QAdTipsAutoData.New(1) raises an error.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.QAdTipsAutoData obj = new MELVERIX.QAdTipsAutoData();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error and does not return normally, so the return 0
                // below only gives the C# method a result on that path.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QAdTipsAutoData.New");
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
        static int get_queueNotice(IntPtr L)
        {
            // For an index access the target object sits in slot 1; a null result means slot 1
            // holds no wrapped object.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A plain table gets the unknown-member message, while nil or any other non-table
                // value gets the nil-index message.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name queueNotice");
                else
                    return LuaDLL.luaL_error(L, "attempt to index queueNotice on a nil value");
            }

            MELVERIX.QAdTipsAutoData obj = (MELVERIX.QAdTipsAutoData)o;
            LuaScriptMgr.Push(L, obj.queueNotice);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_queueNotice(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name queueNotice");
                else
                    return LuaDLL.luaL_error(L, "attempt to index queueNotice on a nil value");
            }

            MELVERIX.QAdTipsAutoData obj = (MELVERIX.QAdTipsAutoData)o;
            // Lua passes an assignment as object, key, value, so the new list is read from slot 3,
            // not slot 2.
            obj.queueNotice = (System.Collections.Generic.List<string>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<string>));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_queueNoticeFly(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name queueNoticeFly");
                else
                    return LuaDLL.luaL_error(L, "attempt to index queueNoticeFly on a nil value");
            }

            MELVERIX.QAdTipsAutoData obj = (MELVERIX.QAdTipsAutoData)o;
            LuaScriptMgr.Push(L, obj.queueNoticeFly);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_queueNoticeFly(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name queueNoticeFly");
                else
                    return LuaDLL.luaL_error(L, "attempt to index queueNoticeFly on a nil value");
            }

            MELVERIX.QAdTipsAutoData obj = (MELVERIX.QAdTipsAutoData)o;
            obj.queueNoticeFly = (System.Collections.Generic.List<string>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<string>));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Instance(IntPtr L)
        {
            // Reads the static Instance and takes nothing from the stack, so no object in slot 1
            // is needed.
            LuaScriptMgr.Push(L, MELVERIX.QAdTipsAutoData.Instance);
            return 1;
        }
    }
}
