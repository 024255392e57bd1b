/*
 * Binds MELVERIX.TitleStyleCfg into a Lua state so scripts can build instances and read or write
 * seven fields. Register hands a method table (New, GetClassType) and one getter/setter pair per
 * field to LuaScriptMgr.RegisterLib. Lua then calls the static callbacks with only the state
 * pointer. Every accessor takes the target from stack slot 1 and raises a Lua error naming the
 * field when no instance is obtained. Setters convert the value in slot 3 three ways: Weight,
 * ResId and Display go through a short cast, AchievementType and Order through an int cast, and
 * Effect and FontStyle are read as strings.
 */
using System;


namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.TitleStyleCfg to Lua: a zero-argument constructor, GetClassType, and accessors
    /// for five numeric and two string fields.
    /// </summary>
    public class MELVERIX_TitleStyleCfgWrap 
    {
        /// <summary>
        /// Static Type pushed unchanged by GetClassType; it is the only state the callbacks share.
        /// </summary>
        private static Type classType = typeof(MELVERIX.TitleStyleCfg);

        /// <summary>
        /// Must run on a Lua state before scripts use MELVERIX.TitleStyleCfg; both arrays are built
        /// fresh on every call.
        /// </summary>
        public static void Register(IntPtr L)
        {
			LuaMethod[] functions = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_TitleStyleCfg),
				new LuaMethod("GetClassType", GetClassType),
			};

			// Names scripts read and assign; Effect and FontStyle take strings when assigned, and
			// the other five take numbers.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("Weight", get_Weight, set_Weight),
				new LuaField("ResId", get_ResId, set_ResId),
				new LuaField("Display", get_Display, set_Display),
				new LuaField("AchievementType", get_AchievementType, set_AchievementType),
				new LuaField("Order", get_Order, set_Order),
				new LuaField("Effect", get_Effect, set_Effect),
				new LuaField("FontStyle", get_FontStyle, set_FontStyle),
			};

			// MELVERIX.CfgBase is given as base type, so members resolved on the base are reachable
			// through this name as well.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.TitleStyleCfg", typeof(MELVERIX.TitleStyleCfg), functions, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// Accepts only zero arguments: TitleStyleCfg.New() yields an instance, while New(1) or the
        /// colon form TitleStyleCfg:New() leaves 1 value on the stack and reaches the error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_TitleStyleCfg(IntPtr L)
        {
			// lua_gettop returns the number of arguments passed by Lua.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.TitleStyleCfg obj = new MELVERIX.TitleStyleCfg();
				// The return value 1 tells Lua that one result, the new instance, is on the stack.
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}

			// Any nonzero argument count ends here, and 0 results are reported.
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.TitleStyleCfg.New");
			return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the cached Type and reports one result; arguments are ignored.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Getter pattern used by all seven fields: map slot 1 to an instance, report an error if
        /// none was obtained, push the field, and return 1 for the single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Weight(IntPtr L)
        {
            // GetLuaObject maps slot 1 back to a CLR object; null flows through the cast and
            // selects the error branch.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                // The Lua type only chooses the message: an unmapped table gets the unknown-member
                // text, nil or anything else the nil-index text.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Weight");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Weight on a nil value");
                }
            }

            // Push converts the field value to a Lua value on top of the stack.
            LuaScriptMgr.Push(L, obj.Weight);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_ResId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name ResId");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index ResId on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.ResId);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Display(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Display");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Display on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.Display);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_AchievementType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name AchievementType");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index AchievementType on a nil value");
                }
            }

            // AchievementType is pushed the same way; its setter differs from Weight's by using an
            // int cast.
            LuaScriptMgr.Push(L, obj.AchievementType);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Order(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Order");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Order on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.Order);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Effect(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Effect");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Effect on a nil value");
                }
            }

            // Effect is pushed like the numeric fields, but its setter takes a string.
            LuaScriptMgr.Push(L, obj.Effect);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_FontStyle(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name FontStyle");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index FontStyle on a nil value");
                }
            }

            // Last getter; one value pushed, one reported.
            LuaScriptMgr.Push(L, obj.FontStyle);
            return 1;
        }

        /// <summary>
        /// Setter pattern used by all seven fields: the same slot-1 check, then the value from slot
        /// 3 is stored and 0 is returned because nothing is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Weight(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Weight");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Weight on a nil value");
                }
            }

            // The double from GetNumber is truncated toward zero by the short cast, so 12.8 stores
            // 12; only values within the short range of -32768 to 32767 are meant to be stored.
            obj.Weight = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_ResId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name ResId");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index ResId on a nil value");
                }
            }

            // ResId uses the same short cast as Weight, so -5.5 stores -5.
            obj.ResId = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Display(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Display");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Display on a nil value");
                }
            }

            // Display is also written through a short cast.
            obj.Display = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_AchievementType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name AchievementType");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index AchievementType on a nil value");
                }
            }

            // AchievementType uses an int cast, so it holds a wider range than the short fields
            // above; 9.9 still truncates to 9.
            obj.AchievementType = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Order(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Order");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Order on a nil value");
                }
            }

            // Order is truncated to int like AchievementType.
            obj.Order = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Effect(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name Effect");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index Effect on a nil value");
                }
            }

            // Effect reads slot 3 with GetString instead of GetNumber, and the result is assigned
            // with no further conversion.
            obj.Effect = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_FontStyle(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.TitleStyleCfg obj = (MELVERIX.TitleStyleCfg)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name FontStyle");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index FontStyle on a nil value");
                }
            }

            // FontStyle is set from a string in the same way as Effect; like every setter, this
            // one returns 0.
            obj.FontStyle = LuaScriptMgr.GetString(L, 3);
            return 0;
        }
    }
}
