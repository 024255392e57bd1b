/*
 * Exposes MELVERIX.MonthlyCardCfg to Lua: Register hands New, GetClassType and four field
 * accessors to LuaScriptMgr.RegisterLib, with CfgBase as the base type. Every accessor looks up
 * the C# object in stack slot 1 and raises a Lua error naming the field if it cannot. Group and
 * Icon are converted between Lua numbers and Int32, while DailyItem and Para pass through as
 * strings.
 */
namespace LuaInterface
{
	using System;

	/// <summary>
	/// Lua binding for MELVERIX.MonthlyCardCfg. Group and Icon are Int32 numbers, while DailyItem
	/// and Para are strings.
	/// </summary>
	public class MELVERIX_MonthlyCardCfgWrap
	{
		public MELVERIX_MonthlyCardCfgWrap()
		{

		}

		/// <summary>
		/// Type returned to scripts by GetClassType.
		/// </summary>
		private static System.Type classType = typeof(MELVERIX.MonthlyCardCfg);

		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_MonthlyCardCfg),
				new LuaMethod("GetClassType", GetClassType),
			};

			// Only these four accessors are registered, so a MonthlyCardCfg member not listed here
			// cannot be reached from Lua through this wrapper.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("Group", get_Group, set_Group),
				new LuaField("Icon", get_Icon, set_Icon),
				new LuaField("DailyItem", get_DailyItem, set_DailyItem),
				new LuaField("Para", get_Para, set_Para),
			};

			// Registration must happen on the same Lua state that scripts run in, before they use
			// MELVERIX.MonthlyCardCfg.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.MonthlyCardCfg", typeof(MELVERIX.MonthlyCardCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_MonthlyCardCfg(IntPtr L)
		{
			// The argument count decides whether the call is accepted; only zero passes.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.MonthlyCardCfg obj = new MELVERIX.MonthlyCardCfg();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}

			// Raised for New called with any arguments, including colon-style calls that pass the
			// class table.
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.MonthlyCardCfg.New");
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Group(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonthlyCardCfg obj = (MELVERIX.MonthlyCardCfg)o;

			// A missing object is reported with the field name, so the Lua error identifies which
			// access failed.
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

			LuaScriptMgr.Push(L, obj.Group);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Icon(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonthlyCardCfg obj = (MELVERIX.MonthlyCardCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Icon");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Icon);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_DailyItem(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonthlyCardCfg obj = (MELVERIX.MonthlyCardCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name DailyItem");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index DailyItem on a nil value");
				}
			}

			// DailyItem is returned as its raw string; it is not split into items here.
			LuaScriptMgr.Push(L, obj.DailyItem);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Para(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonthlyCardCfg obj = (MELVERIX.MonthlyCardCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Para");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Para on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Para);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Group(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonthlyCardCfg obj = (MELVERIX.MonthlyCardCfg)o;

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

			// Group is cast from the double that GetNumber returns to Int32, truncating toward
			// zero: 101.7 becomes 101 and -3.2 becomes -3. Numbers beyond the Int32 range give an
			// unspecified value rather than an error.
			obj.Group = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Icon(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonthlyCardCfg obj = (MELVERIX.MonthlyCardCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Icon");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
				}
			}

			// Icon uses the same Int32 truncation, so 2.5 is stored as 2.
			obj.Icon = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_DailyItem(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonthlyCardCfg obj = (MELVERIX.MonthlyCardCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name DailyItem");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index DailyItem on a nil value");
				}
			}

			// DailyItem is replaced as a whole by the string in slot 3, with no merge into the old
			// value.
			obj.DailyItem = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Para(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonthlyCardCfg obj = (MELVERIX.MonthlyCardCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Para");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Para on a nil value");
				}
			}

			// Para is set the same way; both string setters return 0 because nothing is pushed
			// back to Lua.
			obj.Para = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
	}
}
