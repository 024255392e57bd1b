/*
 * Connects MELVERIX.BackUserRewardCfg to Lua in the same way as the animation wrapper. Register
 * passes a two-method table and a two-field table to LuaScriptMgr.RegisterLib, and each callback
 * then works on the Lua stack. Field callbacks take the object from slot 1 and raise a Lua error
 * when no object is found there. Getters push the field, and setters store the value from slot 3.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// Exposes MELVERIX.BackUserRewardCfg to Lua scripts with a constructor, the class type and two
	/// read-write fields.
	/// </summary>
	public class MELVERIX_BackUserRewardCfgWrap
	{
		public MELVERIX_BackUserRewardCfgWrap()
		{
		}

		/// <summary>
		/// Set once and pushed unchanged by GetClassType.
		/// </summary>
		private static Type classType = typeof(MELVERIX.BackUserRewardCfg);

		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_BackUserRewardCfg),
				new LuaMethod("GetClassType", GetClassType),
			};
			LuaField[] fields = new LuaField[]
			{
				new LuaField("CreditCost", get_CreditCost, set_CreditCost),
				new LuaField("Reward", get_Reward, set_Reward),
			};

			// Registered under "MELVERIX.BackUserRewardCfg" with MELVERIX.CfgBase as its base, the same as
			// the animation record.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.BackUserRewardCfg", typeof(MELVERIX.BackUserRewardCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_BackUserRewardCfg(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			// New accepts no arguments. New(5), or a call with any other argument, raises the
			// error below, which does not return normally.
			if (count == 0)
			{
				MELVERIX.BackUserRewardCfg obj = new MELVERIX.BackUserRewardCfg();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.BackUserRewardCfg.New");
				return 0;
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_CreditCost(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.BackUserRewardCfg obj = (MELVERIX.BackUserRewardCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				// A table in slot 1 produces the unknown-member message, and any other type, nil
				// included, produces the nil-index message.
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name CreditCost");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index CreditCost on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.CreditCost);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Reward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.BackUserRewardCfg obj = (MELVERIX.BackUserRewardCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Reward");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Reward on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Reward);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_CreditCost(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.BackUserRewardCfg obj = (MELVERIX.BackUserRewardCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name CreditCost");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index CreditCost on a nil value");
				}
			}

			// The cast to Int32 truncates toward zero, so a Lua value of 12.9 stores 12 and -0.5
			// stores 0.
			obj.CreditCost = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Reward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.BackUserRewardCfg obj = (MELVERIX.BackUserRewardCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Reward");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Reward on a nil value");
				}
			}

			// Reward is a string field read from slot 3 with GetString, while CreditCost above
			// goes through GetNumber.
			obj.Reward = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
	}
}
