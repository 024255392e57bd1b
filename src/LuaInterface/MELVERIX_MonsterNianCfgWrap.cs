/*
 * Exposes MELVERIX.MonsterNianCfg to Lua with the same callback pattern: Register wires New,
 * GetClassType and five field accessors into LuaScriptMgr.RegisterLib, with CfgBase as the base
 * type. Accessors resolve the receiver from stack slot 1 and raise a Lua error naming the field
 * when it is missing. Numeric setters truncate the double from slot 3 to Int16. The three string
 * fields are copied from slot 3 through GetString, with no parsing here.
 */
namespace LuaInterface
{
	using System;

	/// <summary>
	/// Lua binding for MELVERIX.MonsterNianCfg. Map and Location are Int16 numbers, while
	/// StartTime, EndTime and Reward are stored as strings.
	/// </summary>
	public class MELVERIX_MonsterNianCfgWrap
	{
		public MELVERIX_MonsterNianCfgWrap()
		{

		}

		/// <summary>
		/// Type instance that GetClassType returns; because it is static, one value serves every
		/// registration.
		/// </summary>
		private static System.Type classType = typeof(MELVERIX.MonsterNianCfg);

		public static void Register(IntPtr L)
		{
			// These two names become static functions on the MELVERIX.MonsterNianCfg table and can
			// be called without an instance.
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_MonsterNianCfg),
				new LuaMethod("GetClassType", GetClassType),
			};

			LuaField[] fields = new LuaField[]
			{
				new LuaField("Map", get_Map, set_Map),
				new LuaField("Location", get_Location, set_Location),
				new LuaField("StartTime", get_StartTime, set_StartTime),
				new LuaField("EndTime", get_EndTime, set_EndTime),
				new LuaField("Reward", get_Reward, set_Reward),
			};

			// The name string must match the one scripts use; a different string would register
			// the same callbacks under another Lua name.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.MonsterNianCfg", typeof(MELVERIX.MonsterNianCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_MonsterNianCfg(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			// Zero arguments is the only accepted call shape; New() pushes one fresh
			// MonsterNianCfg.
			if (count == 0)
			{
				MELVERIX.MonsterNianCfg obj = new MELVERIX.MonsterNianCfg();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}

			// Reached whenever at least one argument was passed to New.
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.MonsterNianCfg.New");
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Map(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterNianCfg obj = (MELVERIX.MonsterNianCfg)o;

			// Null here covers nil and any value in slot 1 that is not a wrapped object; the table
			// check below only picks the error message.
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Map");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Map on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Map);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Location(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterNianCfg obj = (MELVERIX.MonsterNianCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Location");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Location on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Location);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_StartTime(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterNianCfg obj = (MELVERIX.MonsterNianCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name StartTime");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
				}
			}

			// StartTime is returned as the stored string, with no conversion to a date or a
			// number.
			LuaScriptMgr.Push(L, obj.StartTime);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_EndTime(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterNianCfg obj = (MELVERIX.MonsterNianCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name EndTime");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index EndTime on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.EndTime);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Reward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterNianCfg obj = (MELVERIX.MonsterNianCfg)o;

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
		private static int set_Map(IntPtr L)
		{
			// Slot 1 is the object being assigned to and slot 3 is the new value; slot 2 is not
			// read.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterNianCfg obj = (MELVERIX.MonsterNianCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Map");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Map on a nil value");
				}
			}

			// Map is cast from double to Int16, truncating toward zero: 12.8 becomes 12, and
			// numbers beyond -32768..32767 give an unspecified result instead of an error.
			obj.Map = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Location(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterNianCfg obj = (MELVERIX.MonsterNianCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Location");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Location on a nil value");
				}
			}

			// Location uses the same Int16 conversion, so 5.99 is stored as 5.
			obj.Location = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_StartTime(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterNianCfg obj = (MELVERIX.MonsterNianCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name StartTime");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
				}
			}

			// StartTime takes the string from slot 3 as GetString returns it; nothing here checks
			// its format or that it comes before EndTime.
			obj.StartTime = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_EndTime(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterNianCfg obj = (MELVERIX.MonsterNianCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name EndTime");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index EndTime on a nil value");
				}
			}

			// EndTime is stored independently of StartTime, so setting one neither updates nor
			// checks the other.
			obj.EndTime = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Reward(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterNianCfg obj = (MELVERIX.MonsterNianCfg)o;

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

			// Reward is stored as a string as well; any structure inside it is left for other code
			// to interpret.
			obj.Reward = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
	}
}
