/*
 * Makes the GuildBlessingCfg config type usable from Lua. Register sends a method table and a
 * four-entry field table to LuaScriptMgr.RegisterLib, with CfgBase as the last argument. Lua reads
 * a field through the matching get_ callback, which pushes the value and returns 1. Assignments go
 * through the set_ callback, which reads the value from stack slot 3 and returns 0. All four
 * fields are numeric, but the setters narrow them differently: CurrencyType goes through an Int16
 * cast, and the other three go through Int32 casts.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// Exposes GuildBlessingCfg to Lua as MELVERIX.GuildBlessingCfg. It covers a currency type, a
	/// currency count and two reward amounts.
	/// </summary>
	public class MELVERIX_GuildBlessingCfgWrap
	{
		public MELVERIX_GuildBlessingCfgWrap()
		{
		}

		/// <summary>
		/// Cached Type that GetClassType pushes, so Lua code can get the C# type without an
		/// instance.
		/// </summary>
		static System.Type classType = typeof(MELVERIX.GuildBlessingCfg);

		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_GuildBlessingCfg),
				new LuaMethod("GetClassType", GetClassType),
			};

			// Each entry here needs a matching get_ and set_ method below; a name listed here with
			// no callbacks would not compile.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("CurrencyType", get_CurrencyType, set_CurrencyType),
				new LuaField("CurrencyCount", get_CurrencyCount, set_CurrencyCount),
				new LuaField("ContributionReward", get_ContributionReward, set_ContributionReward),
				new LuaField("GuildGoldReward", get_GuildGoldReward, set_GuildGoldReward),
			};

			// The registered table name is the full dotted string, which is the name Lua scripts
			// use to reach New and GetClassType.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.GuildBlessingCfg", typeof(MELVERIX.GuildBlessingCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_GuildBlessingCfg(IntPtr L)
		{
			// With any argument present, the else branch raises a Lua error naming
			// MELVERIX.GuildBlessingCfg.New.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.GuildBlessingCfg obj = new MELVERIX.GuildBlessingCfg();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.GuildBlessingCfg.New");
				return 0;
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_CurrencyType(IntPtr L)
		{
			// Slot 1 is the object being indexed; a null here means it was nil or something
			// GetLuaObject does not map to an object.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildBlessingCfg obj = (MELVERIX.GuildBlessingCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				// A table in slot 1 gets the "unknown member name" message, and any other type
				// gets the nil wording.
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name CurrencyType");
				else
					LuaDLL.luaL_error(L, "attempt to index CurrencyType on a nil value");
			}

			// Pushes the current CurrencyType value; the getter never changes the object.
			LuaScriptMgr.Push(L, obj.CurrencyType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_CurrencyCount(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildBlessingCfg obj = (MELVERIX.GuildBlessingCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name CurrencyCount");
				else
					LuaDLL.luaL_error(L, "attempt to index CurrencyCount on a nil value");
			}

			LuaScriptMgr.Push(L, obj.CurrencyCount);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_ContributionReward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildBlessingCfg obj = (MELVERIX.GuildBlessingCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name ContributionReward");
				else
					LuaDLL.luaL_error(L, "attempt to index ContributionReward on a nil value");
			}

			LuaScriptMgr.Push(L, obj.ContributionReward);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_GuildGoldReward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildBlessingCfg obj = (MELVERIX.GuildBlessingCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name GuildGoldReward");
				else
					LuaDLL.luaL_error(L, "attempt to index GuildGoldReward on a nil value");
			}

			LuaScriptMgr.Push(L, obj.GuildGoldReward);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_CurrencyType(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildBlessingCfg obj = (MELVERIX.GuildBlessingCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name CurrencyType");
				else
					LuaDLL.luaL_error(L, "attempt to index CurrencyType on a nil value");
			}

			// Unlike the Int32 setters in this class, this one passes the number through Int16, so
			// only values from -32768 to 32767 survive the cast as given; if GetNumber yields a
			// double, a fraction such as 3.8 is dropped to 3.
			obj.CurrencyType = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_CurrencyCount(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildBlessingCfg obj = (MELVERIX.GuildBlessingCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name CurrencyCount");
				else
					LuaDLL.luaL_error(L, "attempt to index CurrencyCount on a nil value");
			}

			// Int32 cast: a double 1500.9 would be stored as 1500.
			obj.CurrencyCount = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_ContributionReward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildBlessingCfg obj = (MELVERIX.GuildBlessingCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name ContributionReward");
				else
					LuaDLL.luaL_error(L, "attempt to index ContributionReward on a nil value");
			}

			// Same Int32 narrowing as CurrencyCount, applied to the value in slot 3.
			obj.ContributionReward = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_GuildGoldReward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildBlessingCfg obj = (MELVERIX.GuildBlessingCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name GuildGoldReward");
				else
					LuaDLL.luaL_error(L, "attempt to index GuildGoldReward on a nil value");
			}

			obj.GuildGoldReward = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			// The setter leaves no values on the stack for Lua.
			return 0;
		}
	}
}
