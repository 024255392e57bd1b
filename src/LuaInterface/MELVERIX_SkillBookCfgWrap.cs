/*
 * Bridges MELVERIX.SkillBookCfg objects into Lua. Register builds two tables and hands both to
 * LuaScriptMgr.RegisterLib under the dotted name MELVERIX.SkillBookCfg: one holds callable
 * functions (a constructor and a type query), the other pairs each field name with a getter and a
 * setter. Every accessor has the same shape. It resolves Lua stack slot 1 to the wrapped object
 * and raises a Lua error if there is none, then either pushes the member's value and reports one
 * result, or reads slot 3, converts it, stores it and reports none. Numeric setters narrow the Lua
 * number with a cast to short, int or float, while the eight PassiveskilId setters take Lua
 * strings.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.SkillBookCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_SkillBookCfgWrap
    {
        /// <summary>
        /// Cached Type shared by Register, which passes it to RegisterLib, and GetClassType, which
        /// pushes it to Lua, so both hand out the same Type object.
        /// </summary>
        static Type classType = typeof(MELVERIX.SkillBookCfg);

        /// <summary>
        /// Must run against a live Lua state before any script uses MELVERIX.SkillBookCfg, because
        /// the constructor and every accessor below are reachable from Lua only through the tables
        /// registered here.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Callable entries: New maps to the zero-argument constructor wrapper, and
            // GetClassType maps to the function that returns the cached Type.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_SkillBookCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each LuaField ties a Lua-visible name to a getter and a setter. The same name is
            // repeated in both accessors' error strings, so a rename has to touch this entry and
            // both messages to stay consistent.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Icon", get_Icon, set_Icon),
                new LuaField("Quality", get_Quality, set_Quality),
                new LuaField("BookType", get_BookType, set_BookType),
                new LuaField("Serial", get_Serial, set_Serial),
                new LuaField("MaxLevel", get_MaxLevel, set_MaxLevel),
                new LuaField("Para1", get_Para1, set_Para1),
                new LuaField("Price", get_Price, set_Price),
                new LuaField("ComposeId", get_ComposeId, set_ComposeId),
                new LuaField("Max", get_Max, set_Max),
                new LuaField("TipsId1", get_TipsId1, set_TipsId1),
                new LuaField("TipsId2", get_TipsId2, set_TipsId2),
                new LuaField("TipsId3", get_TipsId3, set_TipsId3),
                new LuaField("TipsId4", get_TipsId4, set_TipsId4),
                new LuaField("TipsId5", get_TipsId5, set_TipsId5),
                new LuaField("TipsId6", get_TipsId6, set_TipsId6),
                new LuaField("TipsId7", get_TipsId7, set_TipsId7),
                new LuaField("TipsId8", get_TipsId8, set_TipsId8),
                new LuaField("PassiveskilId1", get_PassiveskilId1, set_PassiveskilId1),
                new LuaField("PassiveskilId2", get_PassiveskilId2, set_PassiveskilId2),
                new LuaField("PassiveskilId3", get_PassiveskilId3, set_PassiveskilId3),
                new LuaField("PassiveskilId4", get_PassiveskilId4, set_PassiveskilId4),
                new LuaField("PassiveskilId5", get_PassiveskilId5, set_PassiveskilId5),
                new LuaField("PassiveskilId6", get_PassiveskilId6, set_PassiveskilId6),
                new LuaField("PassiveskilId7", get_PassiveskilId7, set_PassiveskilId7),
                new LuaField("PassiveskilId8", get_PassiveskilId8, set_PassiveskilId8),
            };

            // Registers both tables under the dotted name, passing classType and the CfgBase type
            // as the last two arguments; how they are used is decided inside LuaScriptMgr.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.SkillBookCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// Lua-callable constructor that accepts only an empty argument list. New() yields one
        /// fresh object, while New(5) raises an error. A colon call such as
        /// MELVERIX.SkillBookCfg:New() also raises an error, because Lua passes the table as a
        /// first argument.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_SkillBookCfg(IntPtr L)
        {
            // For a C function called from Lua, the stack height at entry equals the number of
            // arguments passed.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                // Uses the parameterless constructor, so every member starts at whatever defaults
                // SkillBookCfg itself gives it.
                MELVERIX.SkillBookCfg obj = new MELVERIX.SkillBookCfg();
                LuaScriptMgr.PushObject(L, obj);
                // Tells Lua that exactly one result, the pushed object, is on the stack.
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error and does not return normally, so for any argument
                // count above zero the caller receives the message instead of a value.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.SkillBookCfg.New");
            }

            // Reports no results if control ever gets past the error call.
            return 0;
        }

        /// <summary>
        /// Lets Lua obtain the System.Type for SkillBookCfg. It ignores any arguments passed and
        /// always reports one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the cached classType rather than computing typeof again.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Getter for Icon and the template for every getter below. Slot 1 holds the instance being
        /// indexed, the member's current value is pushed, and 1 is returned as the result count.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Icon(IntPtr L)
        {
            // Resolves slot 1 to the C# object it wraps; null means the slot holds no wrapped
            // object.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            // Without this guard the cast below would succeed on null, and reading obj.Icon would
            // then throw a NullReferenceException instead of raising a Lua error.
            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A table in slot 1 that yields no object gets the unknown-member message, and any
                // other Lua type, nil included, gets the nil-index message.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Icon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
            }

            // A plain cast: if slot 1 wraps an object of an unrelated C# type, this throws
            // InvalidCastException rather than raising a Lua error.
            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Reads the member at the time of the call, so Lua sees any change made on the C# side
            // at its next access.
            LuaScriptMgr.Push(L, obj.Icon);
            return 1;
        }

        /// <summary>
        /// Setter for Icon and the template for every setter below. Slot 1 is the instance and slot
        /// 3 the new value; slot 2 is never read, and 0 is returned because nothing is pushed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Icon(IntPtr L)
        {
            // Uses the same lookup and the same error split as the getter, so writing through nil
            // fails with the same text as reading through nil.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Icon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // The Lua number is cast to short, which drops the fraction toward zero: 7.9 stores 7
            // and -7.9 stores -7. No range check is made, so values outside -32768 to 32767 are
            // not clamped here.
            obj.Icon = (short)LuaScriptMgr.GetNumber(L, 3);
            // Returns zero results, so a Lua assignment statement expects nothing back.
            return 0;
        }

        /// <summary>
        /// Same shape as get_Icon for Quality. A value set from 2.6 reads back as 2, because
        /// set_Quality truncated it on the way in.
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

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.Quality);
            return 1;
        }

        /// <summary>
        /// Writes Quality through the common setter pattern: instance in slot 1, value in slot 3.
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

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Narrowed to short like Icon, so 12.5 from Lua stores 12.
            obj.Quality = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for BookType following the get_Icon template; it returns one result or raises a
        /// Lua error when slot 1 holds no wrapped object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_BookType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BookType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BookType on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.BookType);
            return 1;
        }

        /// <summary>
        /// Setter for BookType following the set_Icon template.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_BookType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BookType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BookType on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // The short cast truncates, so 3.99 becomes 3, and -0.5 becomes 0 because truncation
            // goes toward zero.
            obj.BookType = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Serial; it pushes whatever the setter last stored after narrowing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Serial(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Serial");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Serial on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.Serial);
            return 1;
        }

        /// <summary>
        /// Setter for Serial; slot 2 is skipped and the value is read from slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Serial(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Serial");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Serial on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Cast to short with no clamping: a Lua value such as 40000 lies above 32767 and
            // cannot be represented as a short.
            obj.Serial = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for MaxLevel, the last of the five short-narrowed members.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_MaxLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MaxLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MaxLevel on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.MaxLevel);
            return 1;
        }

        /// <summary>
        /// Setter for MaxLevel following the set_Icon template.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_MaxLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MaxLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MaxLevel on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Truncating cast to short, so 9.7 stores 9; any limit on allowed levels is not
            // enforced here.
            obj.MaxLevel = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Para1, the first of four members whose setters cast to int instead of short.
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

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.Para1);
            return 1;
        }

        /// <summary>
        /// Setter for Para1; the shared null check runs before any conversion, so a bad slot 1
        /// fails before slot 3 is looked at.
        /// </summary>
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

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Cast to int rather than short, which widens the accepted whole-number range to about
            // plus or minus 2.1 billion. Fractions are still dropped, so 99.99 stores 99.
            obj.Para1 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Price; it pushes the stored integer, so any fraction given to the setter is
        /// already gone.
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

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.Price);
            return 1;
        }

        /// <summary>
        /// Setter for Price following the set_Icon template.
        /// </summary>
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

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Truncation to int means a Lua price of 19.99 stores 19, so fractional amounts are
            // lost on the C# side.
            obj.Price = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for ComposeId; it returns one result, or raises a Lua error when slot 1 does not
        /// resolve to an object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ComposeId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ComposeId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ComposeId on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.ComposeId);
            return 1;
        }

        /// <summary>
        /// Setter for ComposeId following the set_Icon template.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ComposeId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ComposeId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ComposeId on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Cast to int, so 1001.0 stores 1001 and 1001.6 also stores 1001.
            obj.ComposeId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Max, the last of the int-narrowed members.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Max(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Max");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Max on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.Max);
            return 1;
        }

        /// <summary>
        /// Setter for Max; the instance must come first in slot 1 and the value third in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Max(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Max");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Max on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Truncating cast to int, with no range check against any other member.
            obj.Max = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for TipsId1, the first of eight members whose setters cast to float. Pushing the
        /// stored float hands Lua its widened value back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TipsId1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId1 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.TipsId1);
            return 1;
        }

        /// <summary>
        /// Setter for TipsId1 following the set_Icon template.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TipsId1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId1 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Cast to float, not an integer type, so fractions survive: 1.5 stays 1.5. A value
            // such as 0.1 is kept as the nearest float and reads back as about 0.1000000015.
            obj.TipsId1 = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for TipsId2, identical in shape to get_TipsId1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TipsId2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId2 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.TipsId2);
            return 1;
        }

        /// <summary>
        /// Setter for TipsId2; it raises the same two error messages as the getter when slot 1
        /// resolves to nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TipsId2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId2 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Float cast as for TipsId1; whole numbers up to 16777216 convert exactly, and larger
            // ones may be rounded.
            obj.TipsId2 = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for TipsId3, following the get_Icon template.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TipsId3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId3 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.TipsId3);
            return 1;
        }

        /// <summary>
        /// Setter for TipsId3, following the set_Icon template.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TipsId3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId3 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Narrowed to float, so precision beyond about seven significant digits is lost:
            // 123456789 stores 123456792.
            obj.TipsId3 = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for TipsId4; it pushes one value and returns 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TipsId4(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId4");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId4 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.TipsId4);
            return 1;
        }

        /// <summary>
        /// Setter for TipsId4; slot 2 is not read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TipsId4(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId4");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId4 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Float cast, as for the other TipsId members.
            obj.TipsId4 = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for TipsId5, following the same lookup-then-push pattern.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TipsId5(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId5");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId5 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.TipsId5);
            return 1;
        }

        /// <summary>
        /// Setter for TipsId5, following the same lookup-then-store pattern.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TipsId5(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId5");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId5 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Stored as float, so 2.25 is kept exactly because it is a sum of powers of two.
            obj.TipsId5 = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for TipsId6; a table in slot 1 that yields no object produces the unknown-member
        /// error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TipsId6(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId6");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId6 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.TipsId6);
            return 1;
        }

        /// <summary>
        /// Setter for TipsId6; a non-table value in slot 1 that yields no object produces the
        /// nil-index error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TipsId6(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId6");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId6 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Float cast, matching TipsId1 through TipsId5.
            obj.TipsId6 = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for TipsId7, following the get_Icon template.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TipsId7(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId7");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId7 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.TipsId7);
            return 1;
        }

        /// <summary>
        /// Setter for TipsId7, following the set_Icon template.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TipsId7(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId7");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId7 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Float cast; negative values such as -0.75 are stored as given.
            obj.TipsId7 = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for TipsId8, the last float-valued member.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TipsId8(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId8");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId8 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.TipsId8);
            return 1;
        }

        /// <summary>
        /// Setter for TipsId8; it reports zero results after storing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TipsId8(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TipsId8");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TipsId8 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Float cast, the same conversion as the other seven TipsId setters.
            obj.TipsId8 = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for PassiveskilId1, the first of eight string members; it pushes the stored
        /// string as is.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PassiveskilId1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId1 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.PassiveskilId1);
            return 1;
        }

        /// <summary>
        /// Setter for PassiveskilId1. The string members are the only ones read with GetLuaString
        /// rather than GetNumber.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PassiveskilId1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId1 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // No numeric narrowing happens here; whatever GetLuaString returns for slot 3 is
            // assigned directly.
            obj.PassiveskilId1 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for PassiveskilId2, following the same pattern as PassiveskilId1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PassiveskilId2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId2 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.PassiveskilId2);
            return 1;
        }

        /// <summary>
        /// Setter for PassiveskilId2, following the set_Icon template.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PassiveskilId2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId2 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Assigned from GetLuaString, like the other PassiveskilId setters.
            obj.PassiveskilId2 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for PassiveskilId3; it returns one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PassiveskilId3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId3 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.PassiveskilId3);
            return 1;
        }

        /// <summary>
        /// Setter for PassiveskilId3; the instance comes from slot 1 and the string from slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PassiveskilId3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId3 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // String assignment with no conversion or length handling in this wrapper.
            obj.PassiveskilId3 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for PassiveskilId4, following the get_Icon template.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PassiveskilId4(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId4");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId4 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.PassiveskilId4);
            return 1;
        }

        /// <summary>
        /// Setter for PassiveskilId4, following the set_Icon template.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PassiveskilId4(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId4");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId4 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Assigned from GetLuaString.
            obj.PassiveskilId4 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for PassiveskilId5; it raises the same two error messages as every other accessor
        /// when slot 1 resolves to nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PassiveskilId5(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId5");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId5 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.PassiveskilId5);
            return 1;
        }

        /// <summary>
        /// Setter for PassiveskilId5, returning zero results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PassiveskilId5(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId5");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId5 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // String taken from slot 3 via GetLuaString.
            obj.PassiveskilId5 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for PassiveskilId6, following the get_Icon template.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PassiveskilId6(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId6");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId6 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.PassiveskilId6);
            return 1;
        }

        /// <summary>
        /// Setter for PassiveskilId6, following the set_Icon template.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PassiveskilId6(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId6");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId6 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Assigned from GetLuaString, as for the other string members.
            obj.PassiveskilId6 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for PassiveskilId7; it pushes the current string value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PassiveskilId7(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId7");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId7 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.PassiveskilId7);
            return 1;
        }

        /// <summary>
        /// Setter for PassiveskilId7; slot 2 is skipped.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PassiveskilId7(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId7");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId7 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // String read from slot 3 and stored directly.
            obj.PassiveskilId7 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for PassiveskilId8, the last field registered in Register.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PassiveskilId8(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId8");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId8 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            LuaScriptMgr.Push(L, obj.PassiveskilId8);
            return 1;
        }

        /// <summary>
        /// Setter for PassiveskilId8, the last accessor; it follows the same null check, cast and
        /// store as all the others.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PassiveskilId8(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PassiveskilId8");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PassiveskilId8 on a nil value");
            }

            MELVERIX.SkillBookCfg obj = (MELVERIX.SkillBookCfg)o;
            // Assigned from GetLuaString, completing the eight string members.
            obj.PassiveskilId8 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }
    }
}
