/*
 * Binds MELVERIX.QFlowerData to Lua with QBaseData as its base type. New creates one with no
 * arguments, Instance returns the static instance read-only, and accpetFlowerPlayerId and
 * accpetPlayerName can be read and written. Each field accessor first resolves slot 1 to a
 * QFlowerData and raises a Lua error if that fails. Getters then push the field value as one
 * result, and setters read the new value from slot 3 and push nothing.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QFlowerData to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QFlowerDataWrap
    {
        /// <summary>
        /// GetClassType pushes this System.Type, and it is also passed to RegisterLib.
        /// </summary>
        static Type classType = typeof(MELVERIX.QFlowerData);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_QFlowerData),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Instance has no setter; the two accpet fields have both a getter and a setter.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Instance", get_Instance, null),
                new LuaField("accpetFlowerPlayerId", get_accpetFlowerPlayerId, set_accpetFlowerPlayerId),
                new LuaField("accpetPlayerName", get_accpetPlayerName, set_accpetPlayerName),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QFlowerData", classType, regs, fields, typeof(MELVERIX.QBaseData));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QFlowerData(IntPtr L)
        {
            // Only the no-argument call builds a QFlowerData; any argument raises the "invalid
            // arguments" error.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.QFlowerData obj = new MELVERIX.QFlowerData();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QFlowerData.New");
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
            // Instance is static, so this getter needs no receiver.
            LuaScriptMgr.Push(L, MELVERIX.QFlowerData.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_accpetFlowerPlayerId(IntPtr L)
        {
            // When slot 1 is not a wrapped object, a Lua table yields "unknown member name" and
            // any other value yields the nil-index message.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name accpetFlowerPlayerId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index accpetFlowerPlayerId on a nil value");
            }

            MELVERIX.QFlowerData obj = (MELVERIX.QFlowerData)o;
            // The int field goes to Lua as a number, the getter's one result.
            LuaScriptMgr.Push(L, obj.accpetFlowerPlayerId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_accpetFlowerPlayerId(IntPtr L)
        {
            // The setter repeats the getter's receiver check, so a failed assignment names
            // accpetFlowerPlayerId in its message.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name accpetFlowerPlayerId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index accpetFlowerPlayerId on a nil value");
            }

            MELVERIX.QFlowerData obj = (MELVERIX.QFlowerData)o;
            // Lua passes the object, the key and the value for an assignment, so the value is in
            // slot 3. It is truncated to int: 10023.0 stays 10023 and 7.8 becomes 7.
            obj.accpetFlowerPlayerId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_accpetPlayerName(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name accpetPlayerName");
                else
                    return LuaDLL.luaL_error(L, "attempt to index accpetPlayerName on a nil value");
            }

            MELVERIX.QFlowerData obj = (MELVERIX.QFlowerData)o;
            // The name is pushed as the single result.
            LuaScriptMgr.Push(L, obj.accpetPlayerName);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_accpetPlayerName(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name accpetPlayerName");
                else
                    return LuaDLL.luaL_error(L, "attempt to index accpetPlayerName on a nil value");
            }

            MELVERIX.QFlowerData obj = (MELVERIX.QFlowerData)o;
            // Slot 3 is read as a Lua string and stored as the new name.
            obj.accpetPlayerName = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }
    }
}
