/*
 * Binds MELVERIX.StrengthenCfg into a Lua state so scripts can construct instances and read or
 * write Group, Star and ShortCut. Register passes the constructor and GetClassType plus one
 * getter/setter pair per field to LuaScriptMgr.RegisterLib. Lua then calls the static callbacks
 * with only the state pointer. Every accessor maps stack slot 1 to an instance and raises a Lua
 * error naming the field when none is found. Getters push one value, and setters store the number
 * from slot 3 truncated to int.
 */
using System;


namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.StrengthenCfg to Lua with a zero-argument constructor, GetClassType, and
    /// accessors for Group, Star and ShortCut.
    /// </summary>
    public class MELVERIX_StrengthenCfgWrap 
    {
        /// <summary>
        /// Static Type shared by all callbacks; GetClassType pushes it unchanged.
        /// </summary>
        private static Type classType = typeof(MELVERIX.StrengthenCfg);

        /// <summary>
        /// Must run on the Lua state before scripts use MELVERIX.StrengthenCfg; the arrays are
        /// rebuilt on each call.
        /// </summary>
        public static void Register(IntPtr L)
        {
			LuaMethod[] functions = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_StrengthenCfg),
				new LuaMethod("GetClassType", GetClassType),
			};

			// Field names here are what scripts write; each must stay in step with the member its
			// getter and setter access.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("Group", get_Group, set_Group),
				new LuaField("Star", get_Star, set_Star),
				new LuaField("ShortCut", get_ShortCut, set_ShortCut),
			};

			// Registered under its full dotted name with MELVERIX.CfgBase as base, so scripts reach it
			// as MELVERIX.StrengthenCfg.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.StrengthenCfg", typeof(MELVERIX.StrengthenCfg), functions, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// Accepts only zero arguments: StrengthenCfg.New() returns a new instance, while New(3) or
        /// the colon form StrengthenCfg:New() puts 1 value on the stack and reaches the error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_StrengthenCfg(IntPtr L)
        {
			// lua_gettop returns how many arguments Lua passed to this call.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.StrengthenCfg obj = new MELVERIX.StrengthenCfg();
				// Leaves the new instance on the stack; returning 1 tells Lua one result is
				// available.
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}

			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.StrengthenCfg.New");
			return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the cached Type and reports one result regardless of arguments.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Getter pattern shared by all three fields: map slot 1 to an instance, report an error if
        /// none was obtained, push the field, and return 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Group(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.StrengthenCfg obj = (MELVERIX.StrengthenCfg)o;

            if (obj == null)
            {
                // Slot 1's Lua type only chooses the message: an unmapped table gets the
                // unknown-member text, anything else the nil-index text.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Group");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Group on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.Group);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Star(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.StrengthenCfg obj = (MELVERIX.StrengthenCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Star");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Star on a nil value");
                }
            }

            // Star is pushed the same way as Group and ShortCut.
            LuaScriptMgr.Push(L, obj.Star);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_ShortCut(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.StrengthenCfg obj = (MELVERIX.StrengthenCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name ShortCut");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index ShortCut on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.ShortCut);
            return 1;
        }

        /// <summary>
        /// Setter pattern shared by all three fields: the same slot-1 check, then the value from
        /// slot 3 is stored and 0 is returned because nothing is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Group(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.StrengthenCfg obj = (MELVERIX.StrengthenCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Group");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Group on a nil value");
                }
            }

            // The double from GetNumber is truncated toward zero by the int cast, so assigning 3.6
            // stores 3 and -3.6 stores -3.
            obj.Group = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Star(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.StrengthenCfg obj = (MELVERIX.StrengthenCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Star");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Star on a nil value");
                }
            }

            // Star is stored through the same int cast, so 4.99 becomes 4.
            obj.Star = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_ShortCut(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.StrengthenCfg obj = (MELVERIX.StrengthenCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name ShortCut");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index ShortCut on a nil value");
                }
            }

            // Last setter; slot 2 is not read, only the object in slot 1 and the value in slot 3.
            obj.ShortCut = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }
    }
}
