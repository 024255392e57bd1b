/*
 * Lets Lua scripts create a MELVERIX.QPetData.PetBase, get its System.Type, and read or replace
 * its petDto field. Register gathers two functions and one getter/setter pair and hands them, with
 * the cached Type and object as the base type, to LuaScriptMgr.RegisterLib under the full dotted
 * class name. Each callback reads its inputs from the Lua stack and returns how many values it
 * pushed back: 1 after a push, 0 otherwise.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QPetData.PetBase to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QPetData_PetBaseWrap
    {
        /// <summary>
        /// Held once in a static field so that Register and GetClassType both use the same Type
        /// object.
        /// </summary>
        static Type classType = typeof(MELVERIX.QPetData.PetBase);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_QPetData_PetBase),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
                new LuaField("petDto", get_petDto, set_petDto),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QPetData.PetBase", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QPetData_PetBase(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Only the argument-free form exists. New() with an empty stack builds one instance,
            // while New(x) finds a count of 1 and raises the Lua error below.
            if (count == 0)
            {
                MELVERIX.QPetData.PetBase obj = new MELVERIX.QPetData.PetBase();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QPetData.PetBase.New");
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
        static int get_petDto(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            // A null here means slot 1 held no wrapped instance. A table there, such as the class
            // table itself, gets the unknown-member error; any other value gets the nil-index
            // error.
            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name petDto");
                else
                    return LuaDLL.luaL_error(L, "attempt to index petDto on a nil value");
            }

            MELVERIX.QPetData.PetBase obj = (MELVERIX.QPetData.PetBase)o;
            LuaScriptMgr.Push(L, obj.petDto);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_petDto(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name petDto");
                else
                    return LuaDLL.luaL_error(L, "attempt to index petDto on a nil value");
            }

            MELVERIX.QPetData.PetBase obj = (MELVERIX.QPetData.PetBase)o;
            // The new value is read from stack slot 3, not slot 2. It is fetched as a
            // ProtoBuf.PetDto and cast before being stored on the instance.
            obj.petDto = (ProtoBuf.PetDto)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtoBuf.PetDto));
            return 0;
        }
    }
}
