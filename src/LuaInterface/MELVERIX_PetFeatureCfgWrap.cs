/*
 * Binds MELVERIX.PetFeatureCfg into Lua. Register gathers a constructor, a class-type getter and
 * getter/setter pairs for Quality and PassiveSkillId, then hands them to LuaScriptMgr.RegisterLib
 * under the Lua name MELVERIX.PetFeatureCfg. Each callback takes its target object from Lua stack
 * slot 1. A getter pushes one field value, and a setter writes a number from slot 3 into the
 * field.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.PetFeatureCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_PetFeatureCfgWrap
    {
        /// <summary>
        /// Cached Type object, used both to register the library and as the value that GetClassType
        /// pushes to Lua.
        /// </summary>
        static Type classType = typeof(MELVERIX.PetFeatureCfg);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_PetFeatureCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
                new LuaField("Quality", get_Quality, set_Quality),
                new LuaField("PassiveSkillId", get_PassiveSkillId, set_PassiveSkillId),
            };

            // The last argument names MELVERIX.CfgBase as the parent type of the registered
            // library.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.PetFeatureCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_PetFeatureCfg(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // New accepts only a call with no arguments; a call such as New(5) raises a Lua error
            // instead of building an object.
            if (count == 0)
            {
                MELVERIX.PetFeatureCfg obj = new MELVERIX.PetFeatureCfg();
                LuaScriptMgr.PushObject(L, obj);
                // The return value tells Lua how many results were pushed, here the single new
                // object.
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.PetFeatureCfg.New");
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
        static int get_Quality(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            // When slot 1 yields no object, the error text depends on slot 1's Lua type: a table
            // gets "unknown member name", any other value gets a nil-index message.
            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Quality");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
            }

            MELVERIX.PetFeatureCfg obj = (MELVERIX.PetFeatureCfg)o;
            // Quality is a short, and it reaches Lua as a plain number.
            LuaScriptMgr.Push(L, obj.Quality);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Quality(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Quality");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
            }

            MELVERIX.PetFeatureCfg obj = (MELVERIX.PetFeatureCfg)o;
            // Slot 3 holds the assigned value, after the object and the key. The explicit cast to
            // short drops any fraction toward zero, so 3.9 is stored as 3.
            obj.Quality = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PassiveSkillId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveSkillId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveSkillId on a nil value");
            }

            MELVERIX.PetFeatureCfg obj = (MELVERIX.PetFeatureCfg)o;
            // PassiveSkillId is pushed as a Lua number.
            LuaScriptMgr.Push(L, obj.PassiveSkillId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PassiveSkillId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveSkillId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveSkillId on a nil value");
            }

            MELVERIX.PetFeatureCfg obj = (MELVERIX.PetFeatureCfg)o;
            // The cast truncates the Lua number, so 1001.7 is stored as 1001.
            obj.PassiveSkillId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }
    }
}
