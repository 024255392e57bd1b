/*
 * Exposes MELVERIX.PetTargetCfg to Lua scripts. Register hands two tables to
 * LuaScriptMgr.RegisterLib: the class methods and nine field accessors. It also names CfgBase as
 * the base type. From Lua, New with no arguments builds an instance, and GetClassType returns the
 * cached Type. Reading or assigning a registered field calls the matching get_ or set_ callback,
 * which turns stack slot 1 back into the C# object and then pushes or writes one property. The
 * only shared state is the static classType field.
 */
using System;
namespace LuaInterface
{
    /// <summary>
    /// This is the Lua binding for MELVERIX.PetTargetCfg. Every callback reads its object from Lua
    /// stack slot 1 and reports errors through luaL_error.
    /// </summary>
    public class MELVERIX_PetTargetCfgWrap
    {
        /// <summary>
        /// The constructor does nothing; every other member is static, so an instance of this
        /// wrapper holds no state.
        /// </summary>
        public MELVERIX_PetTargetCfgWrap()
        {
        }
        /// <summary>
        /// Set once when the class is initialised; GetClassType pushes this same Type object on
        /// every call.
        /// </summary>
        static Type classType = typeof(MELVERIX.PetTargetCfg);

        /// <summary>
        /// Registration for the whole type happens in this one call, so it needs a live Lua state
        /// before scripts use MELVERIX.PetTargetCfg.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Class-level functions: New maps to the zero-argument constructor callback, and
            // GetClassType maps to the cached Type.
            LuaMethod[] regs = new LuaMethod[]
            {
            new LuaMethod("New", _CreateMELVERIX_PetTargetCfg),
            new LuaMethod("GetClassType", GetClassType),
            };

            // Each entry pairs the name Lua scripts write with its getter and setter. Renaming a
            // C# property therefore means changing both the string and the two accessor references
            // here.
            LuaField[] fields = new LuaField[]
            {
            new LuaField("TargetPara1", get_TargetPara1, set_TargetPara1),
            new LuaField("TargetPara2", get_TargetPara2, set_TargetPara2),
            new LuaField("Shortcut", get_Shortcut, set_Shortcut),
            new LuaField("RewardId1", get_RewardId1, set_RewardId1),
            new LuaField("RewardNum1", get_RewardNum1, set_RewardNum1),
            new LuaField("RewardId2", get_RewardId2, set_RewardId2),
            new LuaField("RewardNum2", get_RewardNum2, set_RewardNum2),
            new LuaField("RewardId3", get_RewardId3, set_RewardId3),
            new LuaField("RewardNum3", get_RewardNum3, set_RewardNum3),
            };

            // RegisterLib receives the Lua name, the C# type, both tables and CfgBase as the base
            // type, in that argument order.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.PetTargetCfg", typeof(MELVERIX.PetTargetCfg), regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// The attribute marks this static method as the target of a LuaCSFunction delegate called
        /// from native Lua code. Ahead-of-time compiled Mono builds need it for that reverse call.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_PetTargetCfg(IntPtr L)
        {
            // lua_gettop returns how many values are on the stack, which here is the number of
            // arguments passed. A call such as MELVERIX.PetTargetCfg.New() gives 0.
            int count = LuaDLL.lua_gettop(L);

            // Only the parameterless constructor is bound. Any argument goes to the error branch,
            // even nil, because New(nil) makes count 1.
            if (count == 0)
            {
                MELVERIX.PetTargetCfg obj = new MELVERIX.PetTargetCfg();
                // The new instance becomes the single result on the Lua stack, which matches the
                // return value of 1.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error with this message. In the Lua C API it does not
                // return to its caller.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.PetTargetCfg.New");
            }

            // Zero tells Lua that no results were pushed.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the C# Type cached in classType as one result, not a Lua table describing the
            // class.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Pushes TargetPara1 of the instance in slot 1 as one return value. The matching setter
        /// writes this property as an Int16.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TargetPara1(IntPtr L)
        {
            // GetLuaObject maps the Lua value in slot 1 back to its C# object. A null result means
            // no C# object was found for that value.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            // A non-null object of some other type makes this cast throw InvalidCastException, so
            // such a value never reaches the Lua error branch below.
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                // The Lua type of slot 1 is read here only to choose which error message to raise.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A plain Lua table with no C# object behind it is reported as an unknown member
                // lookup. Any other value, nil included, is reported as indexing a nil value.
                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name TargetPara1");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index TargetPara1 on a nil value");
                }
            }

            // Push converts the property according to its C# type and places exactly one value on
            // the stack, hence return 1.
            LuaScriptMgr.Push(L, obj.TargetPara1);
            return 1;
        }

        /// <summary>
        /// Reads TargetPara2, which set_TargetPara2 also stores as an Int16. The null and table
        /// checks match get_TargetPara1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TargetPara2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name TargetPara2");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index TargetPara2 on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.TargetPara2);
            return 1;
        }

        /// <summary>
        /// Reads Shortcut, the third Int16 property. Its setter narrows Lua numbers to that type as
        /// well.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Shortcut(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Shortcut");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Shortcut on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.Shortcut);
            return 1;
        }

        /// <summary>
        /// RewardId1 and RewardNum1 form the first of three id and number pairs. Both setters store
        /// the value as int.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RewardId1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name RewardId1");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index RewardId1 on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.RewardId1);
            return 1;
        }

        /// <summary>
        /// Reads the count half of the first reward pair.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RewardNum1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name RewardNum1");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index RewardNum1 on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.RewardNum1);
            return 1;
        }

        /// <summary>
        /// Reads the id of the second reward pair. The error messages differ from get_RewardId1
        /// only in the member name.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RewardId2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name RewardId2");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index RewardId2 on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.RewardId2);
            return 1;
        }

        /// <summary>
        /// Reads the count of the second reward pair.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RewardNum2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name RewardNum2");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index RewardNum2 on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.RewardNum2);
            return 1;
        }

        /// <summary>
        /// Reads the id of the third and last reward pair.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RewardId3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name RewardId3");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index RewardId3 on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.RewardId3);
            return 1;
        }

        /// <summary>
        /// Reads the count of the third reward pair. It is the last getter listed in the Register
        /// fields table.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RewardNum3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name RewardNum3");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index RewardNum3 on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.RewardNum3);
            return 1;
        }

        /// <summary>
        /// Runs when Lua assigns to TargetPara1. The object is taken from slot 1 and the new value
        /// from slot 3, and slot 2 is never read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TargetPara1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name TargetPara1");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index TargetPara1 on a nil value");
                }
            }

            // The number from slot 3 is narrowed to Int16, whose range is -32768 to 32767. A
            // fractional value is cut toward zero, so 12.9 is stored as 12 and -12.9 as -12.
            obj.TargetPara1 = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
            // Returns 0 because an assignment gives no result back to Lua.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TargetPara2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name TargetPara2");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index TargetPara2 on a nil value");
                }
            }

            // Same narrowing as TargetPara1: a Lua value of 40.5 is stored as 40.
            obj.TargetPara2 = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Shortcut(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Shortcut");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Shortcut on a nil value");
                }
            }

            // Shortcut is narrowed to Int16 like the two target parameters, so the same range
            // applies.
            obj.Shortcut = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RewardId1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name RewardId1");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index RewardId1 on a nil value");
                }
            }

            // Reward ids are cast to int, whose range is -2147483648 to 2147483647. A fractional
            // number loses its fraction, so 1001.7 is stored as 1001.
            obj.RewardId1 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RewardNum1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name RewardNum1");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index RewardNum1 on a nil value");
                }
            }

            // The first reward count is also an int, so assigning 3.99 from Lua stores 3.
            obj.RewardNum1 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RewardId2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name RewardId2");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index RewardId2 on a nil value");
                }
            }

            // The second reward id follows the same int cast as RewardId1.
            obj.RewardId2 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RewardNum2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name RewardNum2");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index RewardNum2 on a nil value");
                }
            }

            // The second reward count follows the same int cast as RewardNum1.
            obj.RewardNum2 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RewardId3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name RewardId3");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index RewardId3 on a nil value");
                }
            }

            // The third reward id follows the same int cast. Assigning nothing else on the object
            // changes it.
            obj.RewardId3 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RewardNum3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PetTargetCfg obj = (MELVERIX.PetTargetCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name RewardNum3");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index RewardNum3 on a nil value");
                }
            }

            // The last setter in the fields table. It writes the third reward count as an int and,
            // like every setter here, returns no values.
            obj.RewardNum3 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }
    }
}
