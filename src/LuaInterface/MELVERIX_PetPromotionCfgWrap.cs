/*
 * Binds the PetPromotionCfg config class into a Lua state so scripts can create instances and read
 * or write its twelve data fields. Register builds one table of static callbacks for methods and
 * one for fields, then hands both to LuaScriptMgr.RegisterLib under the dotted class name, with
 * CfgBase as the base type. Lua then calls each callback with the native stack L. A getter takes
 * the wrapped object at stack index 1 and pushes one value. A setter takes the object at index 1
 * and the new value at index 3. All twenty-four accessors repeat the same null check and error
 * text, so a change to that pattern has to be copied to each of them.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.PetPromotionCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_PetPromotionCfgWrap
    {
        /// <summary>
        /// Register passes this Type to RegisterLib and GetClassType pushes it to Lua, so both hand
        /// out the same Type object.
        /// </summary>
        static Type classType = typeof(MELVERIX.PetPromotionCfg);

        /// <summary>
        /// Must run on a Lua state before scripts use MELVERIX.PetPromotionCfg. The callbacks below
        /// can only be reached through the two tables built here.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Functions called on the class table itself. New builds an instance and GetClassType
            // returns the .NET Type.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_PetPromotionCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each entry pairs the member name a script writes, such as cfg.MinPetId, with a
            // getter and a setter. The string decides what Lua sees, while the callbacks decide
            // which .NET member is touched. Every entry supplies a setter, so all twelve fields
            // are writable from Lua.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("QualificationLvl", get_QualificationLvl, set_QualificationLvl),
                new LuaField("MaxQualification", get_MaxQualification, set_MaxQualification),
                new LuaField("ItemCost1", get_ItemCost1, set_ItemCost1),
                new LuaField("ItemNum2", get_ItemNum2, set_ItemNum2),
                new LuaField("RequirePlayerLvl", get_RequirePlayerLvl, set_RequirePlayerLvl),
                new LuaField("MinPetId", get_MinPetId, set_MinPetId),
                new LuaField("MaxPetId", get_MaxPetId, set_MaxPetId),
                new LuaField("ItemNum1", get_ItemNum1, set_ItemNum1),
                new LuaField("ItemCost2", get_ItemCost2, set_ItemCost2),
                new LuaField("PetCostMinId", get_PetCostMinId, set_PetCostMinId),
                new LuaField("PetCostMaxId", get_PetCostMaxId, set_PetCostMaxId),
                new LuaField("ChallengeId", get_ChallengeId, set_ChallengeId),
            };

            // Scripts use the dotted string as the global name. The final argument gives
            // RegisterLib CfgBase as the base class for this registration.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.PetPromotionCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// MonoPInvokeCallback marks a static method that native Lua calls back into. Ahead-of-time
        /// Mono and IL2CPP builds need this mark to produce a callable entry point. Every callback
        /// in this class carries the attribute.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_PetPromotionCfg(IntPtr L)
        {
            // lua_gettop returns how many arguments Lua passed. Cfg.New() gives 0 and succeeds.
            // Cfg:New() passes the class table as an implicit first argument, so the count is 1
            // and the error branch runs.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.PetPromotionCfg obj = new MELVERIX.PetPromotionCfg();
                // PushObject places the new instance on the Lua stack as a wrapped .NET object, so
                // later field access on it reaches the accessors registered above. Returning 1
                // tells Lua that one result is on the stack.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error and does not return normally. The return 0 below
                // exists only to satisfy the C# compiler.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.PetPromotionCfg.New");
            }

            return 0;
        }

        /// <summary>
        /// Pushes the cached classType so Lua code can pass the Type to APIs that take one. Any
        /// arguments are ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Lua calls this getter with the indexed value at stack index 1 and the key at index 2.
        /// The key is never read because this callback serves a single field. GetLuaObject gives
        /// null when index 1 does not hold a wrapped .NET object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_QualificationLvl(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                // Picks the error wording from the Lua type at index 1. A plain table means the
                // script indexed a table that has no such member. Any other value, such as nil or
                // a number, is reported as indexing a nil value, in the style of Lua's own
                // message.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name QualificationLvl");
                else
                    return LuaDLL.luaL_error(L, "attempt to index QualificationLvl on a nil value");
            }

            // This is a direct cast rather than as. An object of an unrelated .NET type therefore
            // raises InvalidCastException instead of producing null.
            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // Push leaves the field's value on top of the stack, and return 1 reports that single
            // result.
            LuaScriptMgr.Push(L, obj.QualificationLvl);
            return 1;
        }

        /// <summary>
        /// A Lua assignment such as cfg.QualificationLvl = 5 reaches this setter with the object,
        /// key and value at stack indexes 1, 2 and 3. That is why the new value is read from index
        /// 3 and not index 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_QualificationLvl(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name QualificationLvl");
                else
                    return LuaDLL.luaL_error(L, "attempt to index QualificationLvl on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // GetNumber reads the Lua number at index 3 and the cast narrows it to short.
            // Conversion truncates toward zero, so 7.9 becomes 7 and -7.9 becomes -7. In the
            // default unchecked context, C# leaves the result unspecified for values outside
            // -32768..32767.
            obj.QualificationLvl = (short)LuaScriptMgr.GetNumber(L, 3);
            // Returning 0 means the assignment pushes nothing back to Lua.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_MaxQualification(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MaxQualification");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MaxQualification on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // Uses the same null check and single push as get_QualificationLvl.
            LuaScriptMgr.Push(L, obj.MaxQualification);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_MaxQualification(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MaxQualification");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MaxQualification on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // Narrowed to short like QualificationLvl, so the same truncation and -32768..32767
            // limit apply.
            obj.MaxQualification = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ItemCost1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ItemCost1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ItemCost1 on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // Reads ItemCost1 through the same pattern. Its setter below narrows to short, unlike
            // ItemCost2.
            LuaScriptMgr.Push(L, obj.ItemCost1);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ItemCost1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ItemCost1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ItemCost1 on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // The short cast here means a cost of 40000 does not fit, while ItemCost2 accepts it
            // through an int cast.
            obj.ItemCost1 = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ItemNum2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ItemNum2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ItemNum2 on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // ItemNum2 getter, using the same null check and push pattern as the other accessors.
            LuaScriptMgr.Push(L, obj.ItemNum2);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ItemNum2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ItemNum2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ItemNum2 on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // ItemNum2 is narrowed to short, whereas ItemNum1 further down uses int. Keep each
            // cast matched to its own field when editing either one.
            obj.ItemNum2 = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RequirePlayerLvl(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RequirePlayerLvl");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RequirePlayerLvl on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // Pushes RequirePlayerLvl as a Lua number.
            LuaScriptMgr.Push(L, obj.RequirePlayerLvl);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RequirePlayerLvl(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RequirePlayerLvl");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RequirePlayerLvl on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // The level is narrowed to short, so a value of 12.6 sent from Lua is stored as 12.
            obj.RequirePlayerLvl = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_MinPetId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MinPetId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MinPetId on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // MinPetId getter. From this field on, the setters cast to int rather than short.
            LuaScriptMgr.Push(L, obj.MinPetId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_MinPetId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MinPetId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MinPetId on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // The int cast widens the accepted range to about ±2.1 billion, and fractions still
            // truncate, so 12.5 becomes 12. Nothing here compares MinPetId with MaxPetId, so
            // setting them in either order is accepted.
            obj.MinPetId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_MaxPetId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MaxPetId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MaxPetId on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // MaxPetId getter, using the same pattern as MinPetId.
            LuaScriptMgr.Push(L, obj.MaxPetId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_MaxPetId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MaxPetId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MaxPetId on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // Set on its own, with no check against MinPetId. A script can leave MaxPetId below
            // MinPetId through these setters.
            obj.MaxPetId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ItemNum1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ItemNum1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ItemNum1 on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // ItemNum1 getter. Its value is pushed exactly as the short-typed fields are.
            LuaScriptMgr.Push(L, obj.ItemNum1);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ItemNum1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ItemNum1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ItemNum1 on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // Unlike ItemNum2, which is narrowed to short, ItemNum1 goes through an int cast. A
            // count of 40000 fits here but not in ItemNum2.
            obj.ItemNum1 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ItemCost2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ItemCost2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ItemCost2 on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // ItemCost2 getter, using the same null check and push pattern.
            LuaScriptMgr.Push(L, obj.ItemCost2);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ItemCost2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ItemCost2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ItemCost2 on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // Cast to int, while ItemCost1 is cast to short. The two cost fields accept different
            // ranges from Lua.
            obj.ItemCost2 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PetCostMinId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PetCostMinId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PetCostMinId on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // PetCostMinId getter.
            LuaScriptMgr.Push(L, obj.PetCostMinId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PetCostMinId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PetCostMinId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PetCostMinId on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // Stored through an int cast. No comparison with PetCostMaxId happens here.
            obj.PetCostMinId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PetCostMaxId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PetCostMaxId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PetCostMaxId on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // PetCostMaxId getter.
            LuaScriptMgr.Push(L, obj.PetCostMaxId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PetCostMaxId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PetCostMaxId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PetCostMaxId on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // Written independently of PetCostMinId, with int truncation of the Lua number.
            obj.PetCostMaxId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ChallengeId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ChallengeId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ChallengeId on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // ChallengeId getter, using the same pattern as the other int-typed fields.
            LuaScriptMgr.Push(L, obj.ChallengeId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ChallengeId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ChallengeId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ChallengeId on a nil value");
            }

            MELVERIX.PetPromotionCfg obj = (MELVERIX.PetPromotionCfg)o;
            // Last field setter. The cast truncates toward zero, so 3.99 is stored as 3.
            obj.ChallengeId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }
    }
}
