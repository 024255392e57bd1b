/*
 * Binds the material config type to a Lua state so scripts can create instances and read or write
 * fourteen of its fields. Register must run first: it gathers the New and GetClassType entries and
 * the field table that pairs each name with a getter and a setter, then passes them to
 * LuaScriptMgr.RegisterLib with CfgBase as the parent type. Every getter and setter first resolves
 * stack slot 1 to an instance and raises a Lua error if that fails; setters then read the new
 * value from slot 3. Nine fields (ItemType through ShowGainWay) are set as short, Para1, Para4 and
 * Para5 as int, and Para3 and GainWay as strings.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.MaterialCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_MaterialCfgWrap
    {
        /// <summary>
        /// Shared by Register and GetClassType so both report the same System.Type.
        /// </summary>
        static Type classType = typeof(MELVERIX.MaterialCfg);

        /// <summary>
        /// The names in the arrays below are what scripts write, so they must stay in step with
        /// existing Lua code that uses them.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Library-level callables: New creates an instance and GetClassType returns the
            // reflected type.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_MaterialCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each entry links a script-visible field name to its getter and setter; the order
            // here has no effect on lookup and a field left out cannot be reached through this
            // binding.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("ItemType", get_ItemType, set_ItemType),
                new LuaField("Quality", get_Quality, set_Quality),
                new LuaField("QualityIcon", get_QualityIcon, set_QualityIcon),
                new LuaField("Icon", get_Icon, set_Icon),
                new LuaField("RequiredPlayerLevel", get_RequiredPlayerLevel, set_RequiredPlayerLevel),
                new LuaField("SoldType", get_SoldType, set_SoldType),
                new LuaField("Price", get_Price, set_Price),
                new LuaField("BagSorting", get_BagSorting, set_BagSorting),
                new LuaField("ShowGainWay", get_ShowGainWay, set_ShowGainWay),
                new LuaField("Para1", get_Para1, set_Para1),
                new LuaField("Para4", get_Para4, set_Para4),
                new LuaField("Para5", get_Para5, set_Para5),
                new LuaField("Para3", get_Para3, set_Para3),
                new LuaField("GainWay", get_GainWay, set_GainWay),
            };

            // The dotted name is the path under which scripts reach this library, and CfgBase is
            // registered as the parent type.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.MaterialCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// Builds an instance only when called with no arguments: New() returns one object, while
        /// New(1) or New("x") raises an error naming the method.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_MaterialCfg(IntPtr L)
        {
            // The stack height at entry equals the number of arguments passed from Lua.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.MaterialCfg obj = new MELVERIX.MaterialCfg();
                // The new instance is pushed and 1 is returned so Lua receives it as the single
                // result.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error, so the script sees this message rather than a nil
                // value.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.MaterialCfg.New");
            }

            return 0;
        }

        /// <summary>
        /// Pushes the stored Type for scripts that need to pass it to C# APIs; it reads no
        /// arguments and returns 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Reads ItemType and pushes its short value as one Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ItemType(IntPtr L)
        {
            // Slot 1 holds the object whose field is read; a null from GetLuaObject sends control
            // to the error branch.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                // The Lua type of slot 1 chooses the message: a table that did not resolve to an
                // instance is reported as lacking the member, and any other value, such as nil, as
                // indexing a nil value.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ItemType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ItemType on a nil value");
            }

            // A direct cast, so an instance of another type in slot 1 throws InvalidCastException
            // instead of raising a Lua error.
            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            LuaScriptMgr.Push(L, obj.ItemType);
            return 1;
        }

        /// <summary>
        /// Writes ItemType; slot 1 is the target, slot 3 the new value, and slot 2 is not read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ItemType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ItemType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ItemType on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // The double from Lua is truncated toward zero before narrowing: 12.7 stores 12 and
            // -3.2 stores -3; only values within -32768 to 32767 convert to a predictable short.
            obj.ItemType = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads Quality with the same guard and pushes it as a number.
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

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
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

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // Same short conversion as ItemType: setting 5.99 stores 5.
            obj.Quality = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads QualityIcon, which is a number field here, not a string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_QualityIcon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name QualityIcon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index QualityIcon on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            LuaScriptMgr.Push(L, obj.QualityIcon);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_QualityIcon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name QualityIcon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index QualityIcon on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // QualityIcon is set through the same short cast, so a fractional value such as 2.5
            // becomes 2.
            obj.QualityIcon = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads Icon, which is likewise exposed as a number rather than a string.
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

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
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

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // Icon is narrowed to short; a value of 40000 lies outside the short range and does
            // not convert predictably.
            obj.Icon = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads RequiredPlayerLevel as a number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RequiredPlayerLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RequiredPlayerLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RequiredPlayerLevel on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            LuaScriptMgr.Push(L, obj.RequiredPlayerLevel);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RequiredPlayerLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RequiredPlayerLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RequiredPlayerLevel on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // Truncates and narrows to short, so a level of 30.9 stores 30.
            obj.RequiredPlayerLevel = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads SoldType as a number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_SoldType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name SoldType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index SoldType on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            LuaScriptMgr.Push(L, obj.SoldType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_SoldType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name SoldType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index SoldType on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // Stores SoldType through the short cast.
            obj.SoldType = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads Price as a number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Price(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Price");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Price on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            LuaScriptMgr.Push(L, obj.Price);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Price(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Price");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Price on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // Price is held as short, so it converts predictably only up to 32767; a script
            // setting 50000 gets an unspecified result.
            obj.Price = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads BagSorting as a number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_BagSorting(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BagSorting");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BagSorting on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            LuaScriptMgr.Push(L, obj.BagSorting);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_BagSorting(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BagSorting");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BagSorting on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // Stores BagSorting through the short cast.
            obj.BagSorting = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads ShowGainWay as a number; it is separate from the GainWay string field further
        /// down.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ShowGainWay(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ShowGainWay");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ShowGainWay on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            LuaScriptMgr.Push(L, obj.ShowGainWay);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ShowGainWay(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ShowGainWay");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ShowGainWay on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // Stores ShowGainWay through the short cast.
            obj.ShowGainWay = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads Para1, the first of three fields exposed as int.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Para1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para1 on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            LuaScriptMgr.Push(L, obj.Para1);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Para1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para1 on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // Truncates toward zero into int, which gives Para1 a far wider range than the short
            // fields: 100000.8 stores 100000.
            obj.Para1 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads Para4 as an int value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Para4(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para4");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para4 on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            LuaScriptMgr.Push(L, obj.Para4);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Para4(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para4");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para4 on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // Stores Para4 with the same int truncation as Para1.
            obj.Para4 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads Para5 as an int value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Para5(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para5");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para5 on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            LuaScriptMgr.Push(L, obj.Para5);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Para5(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para5");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para5 on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // Stores Para5 with the same int truncation.
            obj.Para5 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads Para3, which unlike Para1, Para4 and Para5 is a string field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Para3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para3 on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            LuaScriptMgr.Push(L, obj.Para3);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Para3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Para3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Para3 on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // GetLuaString is used here instead of GetNumber because the field is a string.
            obj.Para3 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads the GainWay string, the last field in the registration table.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GainWay(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GainWay");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GainWay on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            LuaScriptMgr.Push(L, obj.GainWay);
            return 1;
        }

        /// <summary>
        /// Writes GainWay after the shared slot-1 guard passes.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GainWay(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GainWay");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GainWay on a nil value");
            }

            MELVERIX.MaterialCfg obj = (MELVERIX.MaterialCfg)o;
            // Stores the slot-3 string as is and returns 0 because a setter pushes no results.
            obj.GainWay = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }
    }
}
