/*
 * Makes the GrowUpPlanCfg config type usable from Lua. Register builds two tables: methods (New,
 * GetClassType) and fields, where each field name is paired with a getter and a setter. It passes
 * both tables to LuaScriptMgr.RegisterLib, and the private callbacks are reached only through
 * them. Each callback works on the stack of the Lua state L: getters and setters find the target
 * object in slot 1, setters read the new value from slot 3, and the returned int is the count of
 * values pushed.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// Exposes GrowUpPlanCfg to Lua as the table MELVERIX.GrowUpPlanCfg, with RequireLevel, Reward and
	/// RewardFashion as read-write fields.
	/// </summary>
	public class MELVERIX_GrowUpPlanCfgWrap
	{
		public MELVERIX_GrowUpPlanCfgWrap()
		{
		}

		/// <summary>
		/// Evaluated once per class, so GetClassType pushes the same Type object on every call.
		/// </summary>
		static System.Type classType = typeof(MELVERIX.GrowUpPlanCfg);

		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_GrowUpPlanCfg),
				new LuaMethod("GetClassType", GetClassType),
			};

			// These strings are the names Lua code uses; they reach C# members only through the
			// getter and setter listed beside each one.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("RequireLevel", get_RequireLevel, set_RequireLevel),
				new LuaField("Reward", get_Reward, set_Reward),
				new LuaField("RewardFashion", get_RewardFashion, set_RewardFashion),
			};

			// The last argument passes typeof(MELVERIX.CfgBase) alongside the wrapped type.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.GrowUpPlanCfg", typeof(MELVERIX.GrowUpPlanCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}

		/// <summary>
		/// MonoPInvokeCallbackAttribute marks a static method that native Lua code calls back into,
		/// which ahead-of-time compiled Mono targets need for such callbacks.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_GrowUpPlanCfg(IntPtr L)
		{
			// For a C function just called from Lua, the stack height equals the number of
			// arguments passed.
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments builds an object. MELVERIX.GrowUpPlanCfg.New(x) with any
			// argument raises a Lua error.
			if (count == 0)
			{
				MELVERIX.GrowUpPlanCfg obj = new MELVERIX.GrowUpPlanCfg();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.GrowUpPlanCfg.New");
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
		static int get_RequireLevel(IntPtr L)
		{
			// Slot 1 holds the receiver of obj.RequireLevel. A null o gives a null obj, while a
			// non-null object of another class makes the cast throw InvalidCastException.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GrowUpPlanCfg obj = (MELVERIX.GrowUpPlanCfg)o;

			if (obj == null)
			{
				// The Lua type of slot 1 only picks the message: a plain table gets "unknown
				// member name", anything else gets "on a nil value".
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name RequireLevel");
				else
					LuaDLL.luaL_error(L, "attempt to index RequireLevel on a nil value");
			}

			LuaScriptMgr.Push(L, obj.RequireLevel);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Reward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GrowUpPlanCfg obj = (MELVERIX.GrowUpPlanCfg)o;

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
		static int get_RewardFashion(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GrowUpPlanCfg obj = (MELVERIX.GrowUpPlanCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name RewardFashion");
				else
					LuaDLL.luaL_error(L, "attempt to index RewardFashion on a nil value");
			}

			LuaScriptMgr.Push(L, obj.RewardFashion);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_RequireLevel(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GrowUpPlanCfg obj = (MELVERIX.GrowUpPlanCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name RequireLevel");
				else
					LuaDLL.luaL_error(L, "attempt to index RequireLevel on a nil value");
			}

			// The explicit Int32 cast narrows the number read from slot 3; if GetNumber yields a
			// double, as Lua numbers are, 4.9 is stored as 4.
			obj.RequireLevel = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			// A setter leaves nothing for Lua, so it reports 0 results.
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_Reward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GrowUpPlanCfg obj = (MELVERIX.GrowUpPlanCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Reward");
				else
					LuaDLL.luaL_error(L, "attempt to index Reward on a nil value");
			}

			obj.Reward = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_RewardFashion(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GrowUpPlanCfg obj = (MELVERIX.GrowUpPlanCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name RewardFashion");
				else
					LuaDLL.luaL_error(L, "attempt to index RewardFashion on a nil value");
			}

			obj.RewardFashion = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
	}
}
