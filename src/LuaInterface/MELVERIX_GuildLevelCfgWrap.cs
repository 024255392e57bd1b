/*
 * Lets Lua scripts create MELVERIX.GuildLevelCfg objects, get their Type, and read or write five
 * of their fields through static callbacks. Register has to run first, because it is the only code
 * here that hands these callbacks to the Lua runtime. After that, each callback reads its
 * arguments from the Lua stack of the state it is given, with the target object in slot 1. Getters
 * push one field value and return 1. Setters read the new value from slot 3, cast it to the
 * field's integer width and return 0.
 */
using System;
using LuaInterface;

namespace LuaInterface 
{
    /// <summary>
    /// Lua binding for MELVERIX.GuildLevelCfg: registers a constructor, a type accessor and one
    /// getter/setter pair per field. Every callback takes the Lua state and returns how many values
    /// it left on the Lua stack.
    /// </summary>
    public class MELVERIX_GuildLevelCfgWrap 
    {
        public MELVERIX_GuildLevelCfgWrap()
        {
		}

	    
	    /// <summary>
	    /// GetClassType pushes this Type; it is kept in a static field, so every call pushes the
	    /// same Type value.
	    /// </summary>
	    private static System.Type classType = typeof(MELVERIX.GuildLevelCfg);
	    
		/// <summary>
		/// Must run before any script touches MELVERIX.GuildLevelCfg. The last argument names
		/// MELVERIX.CfgBase as the base type, so members registered for CfgBase are reachable through
		/// this table too.
		/// </summary>
		public static void Register(IntPtr L)
		{
			// These static entries go on the Lua table: "New" builds an instance and
			// "GetClassType" returns the Type.
			LuaMethod[] regs = new LuaMethod[] 
			{
				new LuaMethod("New", _CreateMELVERIX_GuildLevelCfg),
				new LuaMethod("GetClassType", GetClassType),
			};

			// Each entry pairs the exact name scripts must write with its getter and setter. A
			// field left out of this array cannot be reached from Lua through this binding.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("MemberLimit", get_MemberLimit, set_MemberLimit),
				new LuaField("TraineeLimit", get_TraineeLimit, set_TraineeLimit),
				new LuaField("ScienceLimit", get_ScienceLimit, set_ScienceLimit),
				new LuaField("LvlUpRequiredBuildDegree", get_LvlUpRequiredBuildDegree, set_LvlUpRequiredBuildDegree),
				new LuaField("ServiceCharge", get_ServiceCharge, set_ServiceCharge),
			};

			// The name string is the global path scripts use. The typeof argument must be the same
			// class that the callbacks below cast to.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.GuildLevelCfg", typeof(MELVERIX.GuildLevelCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}

		/// <summary>
		/// The attribute lets native Lua code call this static method, which ahead-of-time compiled
		/// Mono builds require.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_GuildLevelCfg(IntPtr L)
		{
			// lua_gettop is the number of values on the stack, which here is the number of
			// arguments passed to New.
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments is accepted. GuildLevelCfg.New() has count 0 and
			// returns one new object, but GuildLevelCfg:New() passes the table itself, so count is
			// 1 and the error branch runs.
			if (count == 0)
			{
				MELVERIX.GuildLevelCfg obj = new MELVERIX.GuildLevelCfg();
				LuaScriptMgr.PushObject(L, obj);
				// Returning 1 tells Lua that one result, the new object, is on top of the stack.
				return 1;
			}
			else
			{
				// luaL_error raises a Lua error with this message, so the script sees the failure
				// at its New call.
				return LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.GuildLevelCfg.New");
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

        /// <summary>
        /// Every get_ callback follows these steps: resolve slot 1 to the C# object, raise a Lua
        /// error if that gives null, and otherwise push the field and report 1 result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_MemberLimit(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			// If slot 1 maps to a C# object of some other type, this cast throws
			// InvalidCastException before the null check is reached.
			MELVERIX.GuildLevelCfg obj = (MELVERIX.GuildLevelCfg)o;

			if (obj == null)
			{
				// The message depends on what was indexed. A Lua table that maps to no object gets
				// "unknown member name", and anything else, such as nil, gets the nil-index
				// message.
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name MemberLimit");
				else
					return LuaDLL.luaL_error(L, "attempt to index MemberLimit on a nil value");
			}

			LuaScriptMgr.Push(L, obj.MemberLimit);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_TraineeLimit(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildLevelCfg obj = (MELVERIX.GuildLevelCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name TraineeLimit");
				else
					return LuaDLL.luaL_error(L, "attempt to index TraineeLimit on a nil value");
			}

			LuaScriptMgr.Push(L, obj.TraineeLimit);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_ScienceLimit(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildLevelCfg obj = (MELVERIX.GuildLevelCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name ScienceLimit");
				else
					return LuaDLL.luaL_error(L, "attempt to index ScienceLimit on a nil value");
			}

			LuaScriptMgr.Push(L, obj.ScienceLimit);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_LvlUpRequiredBuildDegree(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildLevelCfg obj = (MELVERIX.GuildLevelCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name LvlUpRequiredBuildDegree");
				else
					return LuaDLL.luaL_error(L, "attempt to index LvlUpRequiredBuildDegree on a nil value");
			}

			LuaScriptMgr.Push(L, obj.LvlUpRequiredBuildDegree);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_ServiceCharge(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildLevelCfg obj = (MELVERIX.GuildLevelCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name ServiceCharge");
				else
					return LuaDLL.luaL_error(L, "attempt to index ServiceCharge on a nil value");
			}

			LuaScriptMgr.Push(L, obj.ServiceCharge);
			return 1;
        }

        /// <summary>
        /// Every set_ callback looks up the object and handles errors exactly as the getters do. It
        /// then takes the value from slot 3, leaves slot 2 unread, pushes nothing and returns 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_MemberLimit(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildLevelCfg obj = (MELVERIX.GuildLevelCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name MemberLimit");
				else
					return LuaDLL.luaL_error(L, "attempt to index MemberLimit on a nil value");
			}

			// GetNumber returns a number that the explicit cast truncates toward zero: 42.9 stores
			// 42 and -3.5 stores -3. Under C#'s default unchecked conversion, values outside
			// -32768..32767 give an unspecified result.
			obj.MemberLimit = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_TraineeLimit(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildLevelCfg obj = (MELVERIX.GuildLevelCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name TraineeLimit");
				else
					return LuaDLL.luaL_error(L, "attempt to index TraineeLimit on a nil value");
			}

			// This uses the same Int16 truncation as MemberLimit, so 10.6 stores 10.
			obj.TraineeLimit = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_ScienceLimit(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildLevelCfg obj = (MELVERIX.GuildLevelCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name ScienceLimit");
				else
					return LuaDLL.luaL_error(L, "attempt to index ScienceLimit on a nil value");
			}

			// This uses the same Int16 truncation, so -0.4 stores 0.
			obj.ScienceLimit = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_LvlUpRequiredBuildDegree(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildLevelCfg obj = (MELVERIX.GuildLevelCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name LvlUpRequiredBuildDegree");
				else
					return LuaDLL.luaL_error(L, "attempt to index LvlUpRequiredBuildDegree on a nil value");
			}

			// Unlike the three limit fields, this value is cast to Int32, so it can go up to
			// 2147483647. Truncation still applies, so 1500.7 stores 1500.
			obj.LvlUpRequiredBuildDegree = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_ServiceCharge(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildLevelCfg obj = (MELVERIX.GuildLevelCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name ServiceCharge");
				else
					return LuaDLL.luaL_error(L, "attempt to index ServiceCharge on a nil value");
			}

			// This is an Int32 cast, as with LvlUpRequiredBuildDegree, so 99.99 stores 99.
			obj.ServiceCharge = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

    }
}
