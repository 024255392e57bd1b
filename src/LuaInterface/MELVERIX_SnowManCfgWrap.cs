/*
 * Binds MELVERIX.SnowManCfg into a Lua state so scripts can create instances and read or write
 * their fields. Register hands a method table (New, GetClassType) and a name-to-callback field
 * table to LuaScriptMgr.RegisterLib. Afterwards Lua invokes the static callbacks with only the
 * state pointer, and every argument is read from the Lua stack. Each accessor takes the target
 * object from stack slot 1 and raises a Lua error naming the field when no instance is obtained. A
 * getter then pushes the field value, and a setter stores the number from slot 3 truncated to int.
 * Register must run on a state before scripts use the name; the cached Type is the only shared
 * state.
 */
using System;


namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.SnowManCfg to Lua: a zero-argument constructor, GetClassType, and a
    /// getter/setter pair for each of seven fields.
    /// </summary>
    public class MELVERIX_SnowManCfgWrap 
    {
        /// <summary>
        /// Stored in a static field so GetClassType pushes the same Type object on every call; no
        /// callback writes to it.
        /// </summary>
        private static Type classType = typeof(MELVERIX.SnowManCfg);

        /// <summary>
        /// Call this on a live Lua state before any script refers to MELVERIX.SnowManCfg; both
        /// arrays are built fresh on each call and handed to RegisterLib.
        /// </summary>
        public static void Register(IntPtr L)
        {
			// Entries callable on the class table itself: New builds an instance and GetClassType
			// returns the CLR type.
			LuaMethod[] functions = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_SnowManCfg),
				new LuaMethod("GetClassType", GetClassType),
			};

			// Each LuaField pairs the name scripts use with the callbacks run when that name is
			// read or assigned; nothing checks that the string matches the member the callbacks
			// touch, so renaming one side alone breaks the binding.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("LevelExp", get_LevelExp, set_LevelExp),
				new LuaField("AutoExpId", get_AutoExpId, set_AutoExpId),
				new LuaField("ExpPromote", get_ExpPromote, set_ExpPromote),
				new LuaField("FallenwelfareGroupId", get_FallenwelfareGroupId, set_FallenwelfareGroupId),
				new LuaField("TreasurePromote", get_TreasurePromote, set_TreasurePromote),
				new LuaField("SnowmanModels", get_SnowmanModels, set_SnowmanModels),
				new LuaField("SnowmanNpc", get_SnowmanNpc, set_SnowmanNpc),
			};

			// The last argument registers MELVERIX.CfgBase as the base type, so members resolved on
			// the base are reachable from Lua as well.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.SnowManCfg", typeof(MELVERIX.SnowManCfg), functions, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// Lua-side constructor that accepts an empty argument list only: SnowManCfg.New() has 0
        /// stack values and gets an instance, while SnowManCfg.New(1) or the colon form
        /// SnowManCfg:New(), which passes the class table as an argument, has 1 and reaches the
        /// error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_SnowManCfg(IntPtr L)
        {
			// lua_gettop gives the number of values on this call's stack, which is the argument
			// count.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.SnowManCfg obj = new MELVERIX.SnowManCfg();
				// The return value 1 tells Lua that one result, the pushed instance, is on the
				// stack.
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}

			// Every nonzero argument count ends here; the 0 below reports that no results were
			// pushed.
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.SnowManCfg.New");
			return 0;
        }

        /// <summary>
        /// Pushes the cached Type and reports one result; any arguments passed from Lua are
        /// ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Getter for LevelExp. Every getter below repeats these steps for its own field: map slot
        /// 1 to an instance, report a Lua error if none was obtained, push the field, and return 1
        /// for the single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_LevelExp(IntPtr L)
        {
            // Slot 1 holds the value being indexed; when GetLuaObject yields null, the cast also
            // yields null and the error branch below is taken.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                // The Lua type of slot 1 only picks the wording: a table that did not map to an
                // instance is reported as lacking this member, while nil or any other type gets
                // the nil-index message.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name LevelExp");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index LevelExp on a nil value");
                }
            }

            // Push converts the field value to a Lua value on top of the stack.
            LuaScriptMgr.Push(L, obj.LevelExp);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_AutoExpId(IntPtr L)
        {
            // Same lookup and error handling as get_LevelExp, for AutoExpId.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name AutoExpId");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index AutoExpId on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.AutoExpId);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_ExpPromote(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name ExpPromote");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index ExpPromote on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.ExpPromote);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_FallenwelfareGroupId(IntPtr L)
        {
            // Scripts must spell the field FallenwelfareGroupId exactly as registered; the error
            // texts use the same spelling.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name FallenwelfareGroupId");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index FallenwelfareGroupId on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.FallenwelfareGroupId);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_TreasurePromote(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name TreasurePromote");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index TreasurePromote on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.TreasurePromote);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_SnowmanModels(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name SnowmanModels");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index SnowmanModels on a nil value");
                }
            }

            // SnowmanModels is pushed like the other fields; its setter stores an int.
            LuaScriptMgr.Push(L, obj.SnowmanModels);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_SnowmanNpc(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name SnowmanNpc");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index SnowmanNpc on a nil value");
                }
            }

            // Last getter; as in the rest, the return value 1 matches the single pushed value.
            LuaScriptMgr.Push(L, obj.SnowmanNpc);
            return 1;
        }

        /// <summary>
        /// Setter for LevelExp. Every setter below checks slot 1 exactly as the getters do, then
        /// stores the value from slot 3 and returns 0 because nothing is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_LevelExp(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name LevelExp");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index LevelExp on a nil value");
                }
            }

            // GetNumber yields a double, and the int cast truncates toward zero, so assigning 7.9
            // stores 7 and -7.9 stores -7; slot 2 is never read here.
            obj.LevelExp = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_AutoExpId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name AutoExpId");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index AutoExpId on a nil value");
                }
            }

            // Same truncation as LevelExp: assigning 12.5 to AutoExpId stores 12.
            obj.AutoExpId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_ExpPromote(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name ExpPromote");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index ExpPromote on a nil value");
                }
            }

            // ExpPromote takes the truncated int as well, so a fractional value from Lua loses its
            // fraction.
            obj.ExpPromote = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_FallenwelfareGroupId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name FallenwelfareGroupId");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index FallenwelfareGroupId on a nil value");
                }
            }

            // Stores the truncated number from slot 3 into FallenwelfareGroupId.
            obj.FallenwelfareGroupId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_TreasurePromote(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name TreasurePromote");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index TreasurePromote on a nil value");
                }
            }

            // TreasurePromote follows the same int truncation, so 0.99 becomes 0.
            obj.TreasurePromote = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_SnowmanModels(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name SnowmanModels");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index SnowmanModels on a nil value");
                }
            }

            // SnowmanModels is written as an int like the other six fields.
            obj.SnowmanModels = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_SnowmanNpc(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.SnowManCfg obj = (MELVERIX.SnowManCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name SnowmanNpc");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index SnowmanNpc on a nil value");
                }
            }

            // Last setter; like the others it returns 0, since a Lua assignment produces no
            // result.
            obj.SnowmanNpc = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }
    }
}
