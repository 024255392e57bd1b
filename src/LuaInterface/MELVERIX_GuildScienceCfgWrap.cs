/*
 * Lets Lua scripts create MELVERIX.GuildScienceCfg objects and read or write four of their fields
 * through static callbacks. Register must be called first, since it is what gives the callbacks to
 * the Lua runtime. Every field callback takes its object from Lua stack slot 1. Getters push the
 * value and return 1. Setters cast the number in slot 3 to Int16 or Int32 and return 0.
 */
using System;
using LuaInterface;

namespace LuaInterface 
{
    /// <summary>
    /// Lua binding for MELVERIX.GuildScienceCfg: constructor, type accessor and one getter/setter pair
    /// per field.
    /// </summary>
    public class MELVERIX_GuildScienceCfgWrap 
    {
        public MELVERIX_GuildScienceCfgWrap()
        {
		}

	    
	    /// <summary>
	    /// GetClassType pushes this static Type, so every call pushes the same value.
	    /// </summary>
	    private static System.Type classType = typeof(MELVERIX.GuildScienceCfg);
	    
		/// <summary>
		/// Registers "MELVERIX.GuildScienceCfg" with MELVERIX.CfgBase as base type. Call this before
		/// scripts use the type.
		/// </summary>
		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[] 
			{
				new LuaMethod("New", _CreateMELVERIX_GuildScienceCfg),
				new LuaMethod("GetClassType", GetClassType),
			};

			// Scripts must use these four exact names. Level and AddPropertyValue are set as Int16
			// values, while SpendGuildGold and SpendContribution are set as Int32 values.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("Level", get_Level, set_Level),
				new LuaField("AddPropertyValue", get_AddPropertyValue, set_AddPropertyValue),
				new LuaField("SpendGuildGold", get_SpendGuildGold, set_SpendGuildGold),
				new LuaField("SpendContribution", get_SpendContribution, set_SpendContribution),
			};

			// The name string is the Lua global path, and MELVERIX.CfgBase is given as the base
			// type.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.GuildScienceCfg", typeof(MELVERIX.GuildScienceCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}

		/// <summary>
		/// This callback succeeds only with an empty stack. GuildScienceCfg.New() returns one new
		/// object, while GuildScienceCfg.New(1) or the colon form raises the "invalid arguments"
		/// Lua error.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_GuildScienceCfg(IntPtr L)
		{
			// lua_gettop is the argument count for this call.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.GuildScienceCfg obj = new MELVERIX.GuildScienceCfg();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.GuildScienceCfg.New");
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

        /// <summary>
        /// Every getter here resolves slot 1 to a GuildScienceCfg, raises a Lua error on null, and
        /// otherwise pushes the field as its single result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_Level(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildScienceCfg obj = (MELVERIX.GuildScienceCfg)o;

			if (obj == null)
			{
				// A table that maps to no object gets "unknown member name", and any other value,
				// such as nil, gets the nil-index message.
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name Level");
				else
					return LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}

			LuaScriptMgr.Push(L, obj.Level);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_AddPropertyValue(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildScienceCfg obj = (MELVERIX.GuildScienceCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name AddPropertyValue");
				else
					return LuaDLL.luaL_error(L, "attempt to index AddPropertyValue on a nil value");
			}

			LuaScriptMgr.Push(L, obj.AddPropertyValue);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_SpendGuildGold(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildScienceCfg obj = (MELVERIX.GuildScienceCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name SpendGuildGold");
				else
					return LuaDLL.luaL_error(L, "attempt to index SpendGuildGold on a nil value");
			}

			LuaScriptMgr.Push(L, obj.SpendGuildGold);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_SpendContribution(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildScienceCfg obj = (MELVERIX.GuildScienceCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name SpendContribution");
				else
					return LuaDLL.luaL_error(L, "attempt to index SpendContribution on a nil value");
			}

			LuaScriptMgr.Push(L, obj.SpendContribution);
			return 1;
        }

        /// <summary>
        /// Every setter here handles lookup and errors like the getters, then assigns the value
        /// from slot 3 and returns 0, leaving slot 2 unread.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_Level(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildScienceCfg obj = (MELVERIX.GuildScienceCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name Level");
				else
					return LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}

			// The number is truncated toward zero into Int16, so 5.7 stores 5. Outside
			// -32768..32767, the unchecked cast gives an unspecified result.
			obj.Level = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_AddPropertyValue(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildScienceCfg obj = (MELVERIX.GuildScienceCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name AddPropertyValue");
				else
					return LuaDLL.luaL_error(L, "attempt to index AddPropertyValue on a nil value");
			}

			// This uses the same Int16 truncation as Level, so -8.9 stores -8.
			obj.AddPropertyValue = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_SpendGuildGold(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildScienceCfg obj = (MELVERIX.GuildScienceCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name SpendGuildGold");
				else
					return LuaDLL.luaL_error(L, "attempt to index SpendGuildGold on a nil value");
			}

			// The wider Int32 cast holds values up to 2147483647, and truncation still applies:
			// 2500.5 stores 2500.
			obj.SpendGuildGold = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_SpendContribution(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildScienceCfg obj = (MELVERIX.GuildScienceCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name SpendContribution");
				else
					return LuaDLL.luaL_error(L, "attempt to index SpendContribution on a nil value");
			}

			// This is an Int32 cast, as with SpendGuildGold, so 300.99 stores 300.
			obj.SpendContribution = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

    }
}
