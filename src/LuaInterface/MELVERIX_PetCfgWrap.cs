/*
 * Lets Lua scripts create MELVERIX.PetCfg objects and read or assign 32 of their fields under the
 * Lua name "MELVERIX.PetCfg", with MELVERIX.CfgBase passed as the base type. Register pairs each
 * field name with a getter and a setter, and all 64 accessors share one shape. Each one fetches
 * the object from Lua stack slot 1 and raises a Lua error when none is wrapped there. A getter
 * then pushes the field and returns 1; a setter assigns it from slot 3 and returns 0. Setters
 * convert the incoming Lua number with a cast chosen per field: short for 14 fields, int for 9 and
 * float for 8, while Locate takes a string.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.PetCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_PetCfgWrap
    {
        /// <summary>
        /// Single Type instance shared by RegisterLib and GetClassType.
        /// </summary>
        static Type classType = typeof(MELVERIX.PetCfg);

        /// <summary>
        /// Builds the two tables afresh on each call and passes them with classType to RegisterLib
        /// for the state L.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Two static entries, New and GetClassType; no instance methods of PetCfg are wrapped
            // here.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_PetCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each of the 32 entries binds a script-visible name to a getter and setter below. The
            // accessors repeat the same name as literal text in their error strings, so a renamed
            // field needs the entry, both accessors and their messages changed together.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Icon", get_Icon, set_Icon),
                new LuaField("Quality", get_Quality, set_Quality),
                new LuaField("Type", get_Type, set_Type),
                new LuaField("Evolvable", get_Evolvable, set_Evolvable),
                new LuaField("QualificationList", get_QualificationList, set_QualificationList),
                new LuaField("BasicQualification", get_BasicQualification, set_BasicQualification),
                new LuaField("Model", get_Model, set_Model),
                new LuaField("Variety", get_Variety, set_Variety),
                new LuaField("PriceLimit", get_PriceLimit, set_PriceLimit),
                new LuaField("AttackDeviation", get_AttackDeviation, set_AttackDeviation),
                new LuaField("DefenseDeviation", get_DefenseDeviation, set_DefenseDeviation),
                new LuaField("HpDeviation", get_HpDeviation, set_HpDeviation),
                new LuaField("SpeedDeviation", get_SpeedDeviation, set_SpeedDeviation),
                new LuaField("PetDescId", get_PetDescId, set_PetDescId),
                new LuaField("Attack", get_Attack, set_Attack),
                new LuaField("Defense", get_Defense, set_Defense),
                new LuaField("Hp", get_Hp, set_Hp),
                new LuaField("Speed", get_Speed, set_Speed),
                new LuaField("AutoSkill", get_AutoSkill, set_AutoSkill),
                new LuaField("ImmediateSkill1", get_ImmediateSkill1, set_ImmediateSkill1),
                new LuaField("ImmediateSkill2", get_ImmediateSkill2, set_ImmediateSkill2),
                new LuaField("PassiveSkill", get_PassiveSkill, set_PassiveSkill),
                new LuaField("PassiveSkill2", get_PassiveSkill2, set_PassiveSkill2),
                new LuaField("Hit", get_Hit, set_Hit),
                new LuaField("Dodge", get_Dodge, set_Dodge),
                new LuaField("Critical", get_Critical, set_Critical),
                new LuaField("Toughness", get_Toughness, set_Toughness),
                new LuaField("CriticalDamage", get_CriticalDamage, set_CriticalDamage),
                new LuaField("Parry", get_Parry, set_Parry),
                new LuaField("Wreck", get_Wreck, set_Wreck),
                new LuaField("Scale", get_Scale, set_Scale),
                new LuaField("Locate", get_Locate, set_Locate),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.PetCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// New accepts no arguments. When lua_gettop returns 0, a fresh PetCfg is pushed as the
        /// single result. New(5), or even New(nil), counts as one argument and raises "invalid
        /// arguments". luaL_error unwinds the Lua call rather than returning here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_PetCfg(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.PetCfg obj = new MELVERIX.PetCfg();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.PetCfg.New");
            }

            return 0;
        }

        /// <summary>
        /// Pushes classType as one result; no PetCfg instance is needed on the stack.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Slot 1 is the receiver. GetLuaObject returns null when it wraps no object, and lua_type
        /// then tells a plain table, reported as an unknown member, apart from nil or any other
        /// value, reported as indexing a nil value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Icon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Icon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
            }

            // The cast expects slot 1 to wrap a PetCfg; an object of another wrapped class makes
            // it throw InvalidCastException.
            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Icon);
            return 1;
        }

        /// <summary>
        /// Reads the assigned value from slot 3; slot 2 is not read. GetNumber supplies a double,
        /// and the short cast truncates toward zero, so 4.8 is stored as 4. Inputs must fit short's
        /// range of -32768 to 32767.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Icon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Icon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Icon = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Returning 1 tells Lua that exactly one value, the current Quality, was pushed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Quality(IntPtr L)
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

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Quality);
            return 1;
        }

        /// <summary>
        /// Narrows as set_Icon does. Assigning -3.6 stores -3, because truncation goes toward zero
        /// rather than down.
        /// </summary>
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

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Quality = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Runs the same receiver checks; the error strings name Type, which shows which member
        /// access failed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Type(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Type");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Type);
            return 1;
        }

        /// <summary>
        /// Returns 0, so nothing is pushed back. The stored value, for example 2 after assigning
        /// 2.0, is visible only through a later read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Type(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Type");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Type = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes the value set_Evolvable last wrote, already narrowed; after assigning 0.5 this
        /// reads 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Evolvable(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Evolvable");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Evolvable on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Evolvable);
            return 1;
        }

        /// <summary>
        /// Goes through the same short cast: 1 stays 1 and 0.5 becomes 0, so any fraction is
        /// dropped toward zero.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Evolvable(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Evolvable");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Evolvable on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Evolvable = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes the field as stored; the matching setter fills it from a single number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_QualificationList(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name QualificationList");
                else
                    return LuaDLL.luaL_error(L, "attempt to index QualificationList on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.QualificationList);
            return 1;
        }

        /// <summary>
        /// Takes one number from slot 3, not a Lua table, and truncates it to short, so 12.3 is
        /// stored as 12.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_QualificationList(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name QualificationList");
                else
                    return LuaDLL.luaL_error(L, "attempt to index QualificationList on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.QualificationList = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// The null check precedes the cast. A missing receiver therefore raises a Lua error
        /// instead of reaching obj.BasicQualification with a null reference.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_BasicQualification(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BasicQualification");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BasicQualification on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.BasicQualification);
            return 1;
        }

        /// <summary>
        /// Truncates toward zero into short. 32767.9 becomes 32767, the largest value a short
        /// holds.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_BasicQualification(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BasicQualification");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BasicQualification on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.BasicQualification = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// A table that wraps no object, such as an empty {} in slot 1, takes the unknown-member
        /// branch rather than the nil-value one.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Model(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Model");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Model on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Model);
            return 1;
        }

        /// <summary>
        /// Narrows to short, so 150.2 is stored as 150.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Model(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Model");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Model on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Model = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Same receiver rules as get_Icon; one value is returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Variety(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Variety");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Variety on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Variety);
            return 1;
        }

        /// <summary>
        /// Truncation toward zero turns -0.9 into 0, not -1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Variety(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Variety");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Variety on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Variety = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// The pushed number is the stored field, so it reads 999 after set_PriceLimit received
        /// 999.99.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PriceLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PriceLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PriceLimit on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.PriceLimit);
            return 1;
        }

        /// <summary>
        /// Only short's range fits through this cast; a limit above 32767 cannot be represented by
        /// this setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PriceLimit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PriceLimit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PriceLimit on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.PriceLimit = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Short keeps the sign, so a stored -5 reads back as -5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_AttackDeviation(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name AttackDeviation");
                else
                    return LuaDLL.luaL_error(L, "attempt to index AttackDeviation on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.AttackDeviation);
            return 1;
        }

        /// <summary>
        /// Negative inputs keep their sign and lose their fraction, so -5.7 is stored as -5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_AttackDeviation(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name AttackDeviation");
                else
                    return LuaDLL.luaL_error(L, "attempt to index AttackDeviation on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.AttackDeviation = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes the narrowed value, not the setter's original input; 3.5 written reads back as 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_DefenseDeviation(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name DefenseDeviation");
                else
                    return LuaDLL.luaL_error(L, "attempt to index DefenseDeviation on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.DefenseDeviation);
            return 1;
        }

        /// <summary>
        /// GetNumber reads slot 3 as a number; 3 stays 3 and 3.5 becomes 3 once cast to short.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_DefenseDeviation(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name DefenseDeviation");
                else
                    return LuaDLL.luaL_error(L, "attempt to index DefenseDeviation on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.DefenseDeviation = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// The checks match set_HpDeviation exactly, so a bad receiver fails the same way for reads
        /// and writes.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_HpDeviation(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name HpDeviation");
                else
                    return LuaDLL.luaL_error(L, "attempt to index HpDeviation on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.HpDeviation);
            return 1;
        }

        /// <summary>
        /// Truncates into short: -20.4 is stored as -20 and 20.4 as 20.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_HpDeviation(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name HpDeviation");
                else
                    return LuaDLL.luaL_error(L, "attempt to index HpDeviation on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.HpDeviation = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Any non-table receiver that wraps no object, a number such as 5 included, gets the
        /// nil-value message.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_SpeedDeviation(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name SpeedDeviation");
                else
                    return LuaDLL.luaL_error(L, "attempt to index SpeedDeviation on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.SpeedDeviation);
            return 1;
        }

        /// <summary>
        /// The short cast applies here too; 7.999 is stored as 7, not rounded to 8.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_SpeedDeviation(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name SpeedDeviation");
                else
                    return LuaDLL.luaL_error(L, "attempt to index SpeedDeviation on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.SpeedDeviation = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads this one field and pushes it; no further lookup happens in this wrapper.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PetDescId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PetDescId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PetDescId on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.PetDescId);
            return 1;
        }

        /// <summary>
        /// Last of the fourteen short-narrowed fields; 1001.0 is stored as 1001.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PetDescId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PetDescId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PetDescId on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.PetDescId = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes the int-narrowed value, so 40000 survives a write and read here, though it would
        /// not fit the short fields above.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Attack(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Attack");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Attack on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Attack);
            return 1;
        }

        /// <summary>
        /// From here the casts widen to int. 40000.6 is stored as 40000, a value no short field
        /// could hold. int accepts -2147483648 to 2147483647.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Attack(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Attack");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Attack on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Attack = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Returns the stored Defense as one result after the usual receiver checks.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Defense(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Defense");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Defense on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Defense);
            return 1;
        }

        /// <summary>
        /// int truncation drops the fraction, so 250.99 becomes 250.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Defense(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Defense");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Defense on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Defense = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads back the stored Hp, for example 1200 after assigning 1200.7.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Hp(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Hp");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Hp on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Hp);
            return 1;
        }

        /// <summary>
        /// Truncates toward zero into int; -1.5 is stored as -1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Hp(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Hp");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Hp on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Hp = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Same receiver handling as every getter in this class; the message names Speed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Speed(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Speed");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Speed on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Speed);
            return 1;
        }

        /// <summary>
        /// Narrows to int, so 88.8 is stored as 88.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Speed(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Speed");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Speed on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Speed = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes the integer set_AutoSkill stored; a write of 30001.2 reads back as 30001.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_AutoSkill(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name AutoSkill");
                else
                    return LuaDLL.luaL_error(L, "attempt to index AutoSkill on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.AutoSkill);
            return 1;
        }

        /// <summary>
        /// Reads slot 3 as a number and truncates it to int; slot 2 is ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_AutoSkill(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name AutoSkill");
                else
                    return LuaDLL.luaL_error(L, "attempt to index AutoSkill on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.AutoSkill = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Error branch first, then cast and push. luaL_error unwinds, so the return in that branch
        /// ends nothing by itself.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ImmediateSkill1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ImmediateSkill1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ImmediateSkill1 on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.ImmediateSkill1);
            return 1;
        }

        /// <summary>
        /// Same int narrowing as set_AutoSkill: 501.9 is stored as 501.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ImmediateSkill1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ImmediateSkill1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ImmediateSkill1 on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.ImmediateSkill1 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Mirrors get_ImmediateSkill1 for the second field; the two are independent values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ImmediateSkill2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ImmediateSkill2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ImmediateSkill2 on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.ImmediateSkill2);
            return 1;
        }

        /// <summary>
        /// Writing ImmediateSkill2 leaves ImmediateSkill1 unchanged; each setter assigns a single
        /// field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ImmediateSkill2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ImmediateSkill2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ImmediateSkill2 on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.ImmediateSkill2 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes the current PassiveSkill after confirming slot 1 wraps an object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PassiveSkill(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveSkill");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveSkill on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.PassiveSkill);
            return 1;
        }

        /// <summary>
        /// int truncation applies, so 0.99 becomes 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PassiveSkill(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveSkill");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveSkill on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.PassiveSkill = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads PassiveSkill2, a separate field from PassiveSkill.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PassiveSkill2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveSkill2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveSkill2 on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.PassiveSkill2);
            return 1;
        }

        /// <summary>
        /// Last of the nine int-narrowed fields; 7.0 is stored as 7.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PassiveSkill2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveSkill2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveSkill2 on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.PassiveSkill2 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes the float field; fractions survive, unlike the integer fields above.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Hit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Hit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Hit on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Hit);
            return 1;
        }

        /// <summary>
        /// The cast here is float, so fractions are kept rather than truncated. 0.25 is stored
        /// exactly, while 0.1 becomes the nearest single-precision value, about 0.100000001.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Hit(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Hit");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Hit on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Hit = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Returns the float as stored; a write of 0.5 reads back as 0.5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Dodge(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Dodge");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Dodge on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Dodge);
            return 1;
        }

        /// <summary>
        /// Narrows the double to float. Values such as 0.125 that float represents exactly are
        /// unchanged, and others are rounded to the nearest float.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Dodge(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Dodge");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Dodge on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Dodge = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Same checks and a single pushed result, here the float Critical.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Critical(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Critical");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Critical);
            return 1;
        }

        /// <summary>
        /// Keeps fractions: 0.35 is stored as the float nearest to 0.35, not truncated to 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Critical(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Critical");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Critical on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Critical = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes Toughness as stored in single precision.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Toughness(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Toughness");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Toughness on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Toughness);
            return 1;
        }

        /// <summary>
        /// The float conversion rounds to nearest rather than toward zero, so 2.9 stays 2.9 in
        /// float precision.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Toughness(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Toughness");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Toughness on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Toughness = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads CriticalDamage, a float field set independently of Critical.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CriticalDamage(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CriticalDamage");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CriticalDamage on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.CriticalDamage);
            return 1;
        }

        /// <summary>
        /// Stores 1.5 exactly; doubles with more significant digits than float keeps, about seven,
        /// are rounded.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CriticalDamage(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CriticalDamage");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CriticalDamage on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.CriticalDamage = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Same receiver rules; the message names Parry.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Parry(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Parry");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Parry on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Parry);
            return 1;
        }

        /// <summary>
        /// Negative values pass through the float cast with their sign: -0.2 is stored as about
        /// -0.2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Parry(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Parry");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Parry on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Parry = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes the float Wreck.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Wreck(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Wreck");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Wreck on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Wreck);
            return 1;
        }

        /// <summary>
        /// Converts with the same float cast as set_Hit; 0.75 is stored exactly.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Wreck(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Wreck");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Wreck on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Wreck = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Returns the float Scale, for example 1.5 after assigning 1.5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Scale(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Scale");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Scale on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Scale);
            return 1;
        }

        /// <summary>
        /// 1.5 is stored exactly. A double larger than float's maximum of about 3.4e38 converts to
        /// infinity.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Scale(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Scale");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Scale on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Scale = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes Locate, the one string field among the 32 wrapped here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Locate(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Locate");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Locate on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            LuaScriptMgr.Push(L, obj.Locate);
            return 1;
        }

        /// <summary>
        /// The only PetCfg setter that reads slot 3 with GetLuaString instead of GetNumber.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Locate(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Locate");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Locate on a nil value");
            }

            MELVERIX.PetCfg obj = (MELVERIX.PetCfg)o;
            obj.Locate = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }
    }
}
