/*
 * Makes the GuildActivityCfg config type usable from Lua, following the same pattern as the other
 * config wrappers. Register pairs the Lua-side names with static callbacks and hands them to
 * LuaScriptMgr.RegisterLib under the name "MELVERIX.GuildActivityCfg", passing CfgBase as the last
 * argument. New builds an empty instance, and GetClassType returns the cached Type. FunctionId is
 * exchanged as a number cast to Int32, and Icon and Reward as strings. Every accessor expects the
 * target object in stack slot 1.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// Exposes GuildActivityCfg to Lua as the table MELVERIX.GuildActivityCfg, with FunctionId, Icon
	/// and Reward as read-write fields.
	/// </summary>
	public class MELVERIX_GuildActivityCfgWrap
	{
		public MELVERIX_GuildActivityCfgWrap()
		{
		}

		/// <summary>
		/// Cached so that GetClassType hands back the same Type each time.
		/// </summary>
		static System.Type classType = typeof(MELVERIX.GuildActivityCfg);

		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_GuildActivityCfg),
				new LuaMethod("GetClassType", GetClassType),
			};

			LuaField[] fields = new LuaField[]
			{
				new LuaField("FunctionId", get_FunctionId, set_FunctionId),
				new LuaField("Icon", get_Icon, set_Icon),
				new LuaField("Reward", get_Reward, set_Reward),
			};

			LuaScriptMgr.RegisterLib(L, "MELVERIX.GuildActivityCfg", typeof(MELVERIX.GuildActivityCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_GuildActivityCfg(IntPtr L)
		{
			// Only the argument count is checked; New reads no values from the stack, so every
			// object starts with the constructor's defaults.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.GuildActivityCfg obj = new MELVERIX.GuildActivityCfg();
				// PushObject places the new instance on the Lua stack, and returning 1 makes it
				// the result of New().
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.GuildActivityCfg.New");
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
		static int get_FunctionId(IntPtr L)
		{
			// A wrong-class object in slot 1 fails at the cast with InvalidCastException, before
			// the null check is reached.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildActivityCfg obj = (MELVERIX.GuildActivityCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				// A table in slot 1 means Lua indexed a plain table rather than a wrapped object,
				// hence the "unknown member" wording.
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name FunctionId");
				else
					LuaDLL.luaL_error(L, "attempt to index FunctionId on a nil value");
			}

			// Push picks the Lua representation from the static type of FunctionId.
			LuaScriptMgr.Push(L, obj.FunctionId);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Icon(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildActivityCfg obj = (MELVERIX.GuildActivityCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Icon");
				else
					LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}

			LuaScriptMgr.Push(L, obj.Icon);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Reward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildActivityCfg obj = (MELVERIX.GuildActivityCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Reward");
				else
					LuaDLL.luaL_error(L, "attempt to index Reward on a nil value");
			}

			LuaScriptMgr.Push(L, obj.Reward);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_FunctionId(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildActivityCfg obj = (MELVERIX.GuildActivityCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name FunctionId");
				else
					LuaDLL.luaL_error(L, "attempt to index FunctionId on a nil value");
			}

			// Any fractional part is dropped by the Int32 cast; a double 12.6 becomes 12.
			obj.FunctionId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_Icon(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildActivityCfg obj = (MELVERIX.GuildActivityCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Icon");
				else
					LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}

			// Icon takes whatever GetString returns for slot 3, with no check or trimming here.
			obj.Icon = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_Reward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildActivityCfg obj = (MELVERIX.GuildActivityCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Reward");
				else
					LuaDLL.luaL_error(L, "attempt to index Reward on a nil value");
			}

			obj.Reward = LuaScriptMgr.GetString(L, 3);
			// Returning 0 means the assignment produces no Lua values.
			return 0;
		}
	}
}
