/*
 * Binds ProfessionCfg into a Lua state. Register publishes a zero-argument constructor,
 * GetClassType, two forwarded instance methods and ten fields under the dotted class name, with
 * CfgBase as the base type. Every field accessor first checks that stack index 1 holds a wrapped
 * object. It then either pushes the member or stores the value found at index 3, converting it by
 * the member's kind: a short or int cast of a Lua number, GetLuaString for the text fields, or
 * GetNetObject for the SortedList in DicIcon. GetIconByEquip and ParseSelfClass instead run an
 * exact argument-count check, fetch self with GetNetObjectSelf and call the .NET method of the
 * same name.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.ProfessionCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_ProfessionCfgWrap
    {
        /// <summary>
        /// Shared by Register and GetClassType, so both use the same Type object.
        /// </summary>
        static Type classType = typeof(MELVERIX.ProfessionCfg);

        /// <summary>
        /// Must run on a Lua state before scripts reference MELVERIX.ProfessionCfg, because the
        /// callbacks are reachable only through the tables built here.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // GetIconByEquip and ParseSelfClass read self from index 1, so scripts must call them
            // with colon syntax, as in prof:ParseSelfClass(). New and GetClassType are called on
            // the class table.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("GetIconByEquip", GetIconByEquip),
                new LuaMethod("ParseSelfClass", ParseSelfClass),
                new LuaMethod("New", _CreateMELVERIX_ProfessionCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Ten name-to-accessor pairs. Every entry has a setter, including the string fields
            // and the DicIcon collection.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Model", get_Model, set_Model),
                new LuaField("RequireLevel", get_RequireLevel, set_RequireLevel),
                new LuaField("InitWeapon", get_InitWeapon, set_InitWeapon),
                new LuaField("MarryClothes", get_MarryClothes, set_MarryClothes),
                new LuaField("MarryTitle", get_MarryTitle, set_MarryTitle),
                new LuaField("MarryWeapon", get_MarryWeapon, set_MarryWeapon),
                new LuaField("Armour", get_Armour, set_Armour),
                new LuaField("Icon", get_Icon, set_Icon),
                new LuaField("AbilityDesc", get_AbilityDesc, set_AbilityDesc),
                new LuaField("DicIcon", get_DicIcon, set_DicIcon),
            };

            // Registers under the dotted name, with CfgBase given to RegisterLib as the base
            // class.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.ProfessionCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_ProfessionCfg(IntPtr L)
        {
            // Only a call with no arguments builds an object. ProfessionCfg:New() passes the class
            // table as one argument and is rejected.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.ProfessionCfg obj = new MELVERIX.ProfessionCfg();
                // Wraps the new instance for Lua and reports one result.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error does not return normally, so the return 0 below is never reached on
                // this path.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.ProfessionCfg.New");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the cached Type and ignores any arguments.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Model(IntPtr L)
        {
            // A null result means index 1 is not a wrapped .NET object, and the type test below
            // picks the error text.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Model");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Model on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // Model is read through the same pattern as every other getter here.
            LuaScriptMgr.Push(L, obj.Model);
            return 1;
        }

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

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // Model is narrowed to short. A Lua value of 5.8 is stored as 5, and values beyond
            // -32768..32767 do not fit.
            obj.Model = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RequireLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RequireLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RequireLevel on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            LuaScriptMgr.Push(L, obj.RequireLevel);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RequireLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RequireLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RequireLevel on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // RequireLevel is set through an int cast, unlike Model, so larger values fit and
            // fractions truncate toward zero.
            obj.RequireLevel = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_InitWeapon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name InitWeapon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index InitWeapon on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // InitWeapon getter.
            LuaScriptMgr.Push(L, obj.InitWeapon);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_InitWeapon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name InitWeapon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index InitWeapon on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // Stored as int from the Lua number at index 3.
            obj.InitWeapon = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_MarryClothes(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MarryClothes");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MarryClothes on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // MarryClothes getter.
            LuaScriptMgr.Push(L, obj.MarryClothes);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_MarryClothes(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MarryClothes");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MarryClothes on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // MarryClothes, MarryTitle and MarryWeapon all use int casts, and each is set
            // independently of the others.
            obj.MarryClothes = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_MarryTitle(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MarryTitle");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MarryTitle on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // MarryTitle getter.
            LuaScriptMgr.Push(L, obj.MarryTitle);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_MarryTitle(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MarryTitle");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MarryTitle on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // int cast of the value at index 3.
            obj.MarryTitle = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_MarryWeapon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MarryWeapon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MarryWeapon on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // MarryWeapon getter.
            LuaScriptMgr.Push(L, obj.MarryWeapon);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_MarryWeapon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MarryWeapon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MarryWeapon on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // Same int conversion as the other Marry fields.
            obj.MarryWeapon = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Armour(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Armour");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Armour on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // Armour is pushed to Lua as a string.
            LuaScriptMgr.Push(L, obj.Armour);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Armour(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Armour");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Armour on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // Read with GetLuaString instead of GetNumber, because this field holds text rather
            // than a number.
            obj.Armour = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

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

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            LuaScriptMgr.Push(L, obj.Icon);
            return 1;
        }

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

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // Icon is stored as a string, unlike the numeric ids above.
            obj.Icon = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_AbilityDesc(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name AbilityDesc");
                else
                    return LuaDLL.luaL_error(L, "attempt to index AbilityDesc on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            LuaScriptMgr.Push(L, obj.AbilityDesc);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_AbilityDesc(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name AbilityDesc");
                else
                    return LuaDLL.luaL_error(L, "attempt to index AbilityDesc on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // AbilityDesc takes the string at index 3 in the same way as Armour and Icon.
            obj.AbilityDesc = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_DicIcon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name DicIcon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index DicIcon on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // Hands the DicIcon collection object to Lua.
            LuaScriptMgr.Push(L, obj.DicIcon);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_DicIcon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name DicIcon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index DicIcon on a nil value");
            }

            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)o;
            // GetNetObject is given the expected type SortedList<int, short>, and the cast yields
            // that collection. The assignment replaces the whole DicIcon reference, so existing
            // entries are not merged with the new ones.
            obj.DicIcon = (System.Collections.Generic.SortedList<int, short>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.SortedList<int, short>));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetIconByEquip(IntPtr L)
        {
            // Exactly two values are required: self and the equip id. prof:GetIconByEquip(1001)
            // passes 2 and proceeds, while prof.GetIconByEquip(1001) passes 1 and fails the check.
            LuaScriptMgr.CheckArgsCount(L, 2);
            // Fetches the receiver from index 1, giving the class name MELVERIX.ProfessionCfg for
            // the lookup.
            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.ProfessionCfg");
            // The equip id is truncated to int, so 1001.6 is passed on as 1001.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            int o = obj.GetIconByEquip(arg0);
            // Pushes the int result back as a Lua number, and return 1 tells Lua to take that one
            // value.
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ParseSelfClass(IntPtr L)
        {
            // Only self is allowed, so prof:ParseSelfClass() passes one argument. Any extra
            // argument fails the count check.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.ProfessionCfg obj = (MELVERIX.ProfessionCfg)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.ProfessionCfg");
            // Returns nothing to Lua. The call's only effect is whatever ParseSelfClass changes on
            // obj.
            obj.ParseSelfClass();
            return 0;
        }
    }
}
