/*
 * Makes the GuildDonationCfg config type usable from Lua. Register maps the Lua-visible names
 * ItemNum, ContributionReward and BuildDegreeReward to static get_ and set_ callbacks and
 * registers them with LuaScriptMgr.RegisterLib, passing CfgBase as the last argument. New takes no
 * arguments and pushes a fresh instance, and GetClassType pushes the cached Type. Getters find the
 * object in stack slot 1 and push one value. Setters read the new number from slot 3 and cast it
 * to Int16 before storing it.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// Exposes GuildDonationCfg to Lua as MELVERIX.GuildDonationCfg. All three of its fields are set
	/// through Int16 casts.
	/// </summary>
	public class MELVERIX_GuildDonationCfgWrap
	{
		public MELVERIX_GuildDonationCfgWrap()
		{
		}

		/// <summary>
		/// Held in a static field so GetClassType reuses one Type value.
		/// </summary>
		static System.Type classType = typeof(MELVERIX.GuildDonationCfg);

		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_GuildDonationCfg),
				new LuaMethod("GetClassType", GetClassType),
			};

			LuaField[] fields = new LuaField[]
			{
				new LuaField("ItemNum", get_ItemNum, set_ItemNum),
				new LuaField("ContributionReward", get_ContributionReward, set_ContributionReward),
				new LuaField("BuildDegreeReward", get_BuildDegreeReward, set_BuildDegreeReward),
			};

			LuaScriptMgr.RegisterLib(L, "MELVERIX.GuildDonationCfg", typeof(MELVERIX.GuildDonationCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_GuildDonationCfg(IntPtr L)
		{
			// A call such as MELVERIX.GuildDonationCfg.New() leaves 0 values on the stack and
			// takes the creating branch; New(5) leaves 1 and raises the error below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.GuildDonationCfg obj = new MELVERIX.GuildDonationCfg();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.GuildDonationCfg.New");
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
		static int get_ItemNum(IntPtr L)
		{
			// GetLuaObject maps slot 1 back to a C# object; the cast then requires it to be a
			// GuildDonationCfg or null.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildDonationCfg obj = (MELVERIX.GuildDonationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				// The message depends only on the Lua type in slot 1: table or otherwise.
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name ItemNum");
				else
					LuaDLL.luaL_error(L, "attempt to index ItemNum on a nil value");
			}

			// Push converts ItemNum to a Lua value based on its C# type; this callback returns
			// exactly one value.
			LuaScriptMgr.Push(L, obj.ItemNum);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_ContributionReward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildDonationCfg obj = (MELVERIX.GuildDonationCfg)o;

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
		static int get_BuildDegreeReward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildDonationCfg obj = (MELVERIX.GuildDonationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name BuildDegreeReward");
				else
					LuaDLL.luaL_error(L, "attempt to index BuildDegreeReward on a nil value");
			}

			LuaScriptMgr.Push(L, obj.BuildDegreeReward);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_ItemNum(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildDonationCfg obj = (MELVERIX.GuildDonationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name ItemNum");
				else
					LuaDLL.luaL_error(L, "attempt to index ItemNum on a nil value");
			}

			// The Int16 cast limits what survives as given to -32768 through 32767; if GetNumber
			// yields a double, 40.5 becomes 40.
			obj.ItemNum = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_ContributionReward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildDonationCfg obj = (MELVERIX.GuildDonationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name ContributionReward");
				else
					LuaDLL.luaL_error(L, "attempt to index ContributionReward on a nil value");
			}

			// Same Int16 narrowing as ItemNum.
			obj.ContributionReward = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_BuildDegreeReward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildDonationCfg obj = (MELVERIX.GuildDonationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name BuildDegreeReward");
				else
					LuaDLL.luaL_error(L, "attempt to index BuildDegreeReward on a nil value");
			}

			// The Int16 cast applies here as well; the setter does no range check of its own, and
			// returning 0 leaves nothing for Lua.
			obj.BuildDegreeReward = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
	}
}
