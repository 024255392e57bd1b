/*
 * Exposes MELVERIX.PokedexRisingStarCfg to Lua using the same pattern as the PokedexCfg binding.
 * Register lists a constructor, a type lookup and four field accessor pairs, then passes them to
 * LuaScriptMgr.RegisterLib with CfgBase as the base type. Each accessor takes the record from
 * stack slot 1 and raises a Lua error when none is there. Getters push one value, and setters cast
 * the number in slot 3 to Int32. All four fields are integers, so this binding has no string
 * accessors.
 */
using System;
namespace LuaInterface
{
    /// <summary>
    /// Binds MELVERIX.PokedexRisingStarCfg to Lua. It exposes the costs of one star upgrade: creatures,
    /// gold, and a single item ID with its count.
    /// </summary>
    public class MELVERIX_PokedexRisingStarCfgWrap
    {
        public MELVERIX_PokedexRisingStarCfgWrap()
        {
        }
        
        /// <summary>
        /// Returned by GetClassType; it is set once when the class loads.
        /// </summary>
        private static Type classType = typeof(MELVERIX.PokedexRisingStarCfg);
        /// <summary>
        /// Run this once per Lua state before scripts use the name; the CfgBase binding supplies
        /// the inherited members.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
			    new LuaMethod("New", _CreateMELVERIX_PokedexRisingStarCfg),
			    new LuaMethod("GetClassType", GetClassType),
            };
            
            LuaField[] fields = new LuaField[]
            {
			    new LuaField("PetCost", get_PetCost, set_PetCost),
			    new LuaField("GoldCost", get_GoldCost, set_GoldCost),
			    new LuaField("Item1Id", get_Item1Id, set_Item1Id),
			    new LuaField("Item1Num", get_Item1Num, set_Item1Num),
            };

            // The dotted name is the one scripts index, and the CfgBase argument links this table
            // to the base binding.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.PokedexRisingStarCfg", typeof(MELVERIX.PokedexRisingStarCfg), regs, fields, typeof(MELVERIX.CfgBase));
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_PokedexRisingStarCfg(IntPtr L)
        {
            // Only an argument-free call builds a record. PokedexRisingStarCfg.New() has a count
            // of 0, while New(5) or the colon form has a count of 1 and raises the error below.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.PokedexRisingStarCfg obj = new MELVERIX.PokedexRisingStarCfg();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error does not return normally; the return 0 exists because C# requires a
                // value on every path.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.PokedexRisingStarCfg.New");
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_PetCost(IntPtr L)
        {
            // This is the same receiver lookup as in every accessor. Slot 1 must give a
            // PokedexRisingStarCfg: a null leads to the error branch, and another C# type fails at
            // the cast.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexRisingStarCfg obj = (MELVERIX.PokedexRisingStarCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name PetCost");
                else
                    LuaDLL.luaL_error(L, "attempt to index PetCost on a nil value");
            }

            // Returning 1 makes the pushed PetCost the single result of the read.
            LuaScriptMgr.Push(L, obj.PetCost);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_GoldCost(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexRisingStarCfg obj = (MELVERIX.PokedexRisingStarCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name GoldCost");
                else
                    LuaDLL.luaL_error(L, "attempt to index GoldCost on a nil value");
            }

            LuaScriptMgr.Push(L, obj.GoldCost);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Item1Id(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexRisingStarCfg obj = (MELVERIX.PokedexRisingStarCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Item1Id");
                else
                    LuaDLL.luaL_error(L, "attempt to index Item1Id on a nil value");
            }

            // Item1Id and Item1Num are read and written independently; no accessor here links one
            // to the other.
            LuaScriptMgr.Push(L, obj.Item1Id);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Item1Num(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexRisingStarCfg obj = (MELVERIX.PokedexRisingStarCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Item1Num");
                else
                    LuaDLL.luaL_error(L, "attempt to index Item1Num on a nil value");
            }

            LuaScriptMgr.Push(L, obj.Item1Num);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_PetCost(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexRisingStarCfg obj = (MELVERIX.PokedexRisingStarCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name PetCost");
                else
                    LuaDLL.luaL_error(L, "attempt to index PetCost on a nil value");
            }

            // The value in slot 3 is truncated toward zero by the Int32 cast, so 150.8 stores 150
            // and -1.5 stores -1. No sign or range check is made, so a negative cost is stored as
            // given.
            obj.PetCost = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_GoldCost(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexRisingStarCfg obj = (MELVERIX.PokedexRisingStarCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name GoldCost");
                else
                    LuaDLL.luaL_error(L, "attempt to index GoldCost on a nil value");
            }

            // GoldCost uses the same truncation; values beyond Int32's range, about plus or minus
            // 2.1 billion, do not convert reliably.
            obj.GoldCost = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Item1Id(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexRisingStarCfg obj = (MELVERIX.PokedexRisingStarCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Item1Id");
                else
                    LuaDLL.luaL_error(L, "attempt to index Item1Id on a nil value");
            }

            obj.Item1Id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Item1Num(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexRisingStarCfg obj = (MELVERIX.PokedexRisingStarCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Item1Num");
                else
                    LuaDLL.luaL_error(L, "attempt to index Item1Num on a nil value");
            }

            obj.Item1Num = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            // Setters return 0 because an assignment produces no Lua results.
            return 0;
        }
    }
}
