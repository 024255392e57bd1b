/*
 * Lets Lua scripts create MELVERIX.GuildPermissionCfg objects and get or set their eight
 * permission fields through static callbacks that talk to Lua only through the stack. Register
 * installs the callbacks, so it must run before any script uses the type. Each field callback
 * finds the object in stack slot 1. A getter pushes the field's current value and reports one
 * result. A setter converts slot 3 and assigns it, reporting none. The setters split by field
 * type: five cast a number to Int16, and three store text read as a string.
 */
using System;
using LuaInterface;

namespace LuaInterface 
{
    /// <summary>
    /// Lua binding for MELVERIX.GuildPermissionCfg: constructor, type accessor and one getter/setter
    /// pair per permission field.
    /// </summary>
    public class MELVERIX_GuildPermissionCfgWrap 
    {
        public MELVERIX_GuildPermissionCfgWrap()
        {
		}

	    
	    /// <summary>
	    /// GetClassType pushes this Type, which is held in a static field so each call pushes the
	    /// same Type value.
	    /// </summary>
	    private static System.Type classType = typeof(MELVERIX.GuildPermissionCfg);
	    
		/// <summary>
		/// Registers under the global name "MELVERIX.GuildPermissionCfg" with MELVERIX.CfgBase as base.
		/// Call this before scripts use the type.
		/// </summary>
		public static void Register(IntPtr L)
		{
			// The constructor and the Type accessor are the only callable entries; everything else
			// is reached through the field table.
			LuaMethod[] regs = new LuaMethod[] 
			{
				new LuaMethod("New", _CreateMELVERIX_GuildPermissionCfg),
				new LuaMethod("GetClassType", GetClassType),
			};

			// Each name string must match exactly what scripts write. The first five fields are
			// written as numbers and the last three as strings, according to the setters below.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("Invite", get_Invite, set_Invite),
				new LuaField("Approve", get_Approve, set_Approve),
				new LuaField("GuildLvlUp", get_GuildLvlUp, set_GuildLvlUp),
				new LuaField("ScienceLvlUp", get_ScienceLvlUp, set_ScienceLvlUp),
				new LuaField("ChangeManifesto", get_ChangeManifesto, set_ChangeManifesto),
				new LuaField("MakeFormal", get_MakeFormal, set_MakeFormal),
				new LuaField("ChangePosition", get_ChangePosition, set_ChangePosition),
				new LuaField("KickOut", get_KickOut, set_KickOut),
			};

			// The last argument names MELVERIX.CfgBase as the base type. The typeof argument must
			// be the same class the callbacks cast to, or every getter and setter would fail its
			// cast.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.GuildPermissionCfg", typeof(MELVERIX.GuildPermissionCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}

		/// <summary>
		/// This callback builds an instance only when no arguments are given, so
		/// GuildPermissionCfg.New() succeeds. Colon syntax, GuildPermissionCfg:New(), passes the
		/// table as an argument and raises the error below.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_GuildPermissionCfg(IntPtr L)
		{
			// lua_gettop counts the values on the stack, which here are the arguments given to
			// New.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.GuildPermissionCfg obj = new MELVERIX.GuildPermissionCfg();
				LuaScriptMgr.PushObject(L, obj);
				// The single pushed object is the one result Lua receives.
				return 1;
			}
			else
			{
				// luaL_error raises a Lua error carrying this message instead of returning a
				// normal result.
				return LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.GuildPermissionCfg.New");
			}
		}

		/// <summary>
		/// Pushes the cached Type so scripts can get the C# Type of this class; returns 1 for that
		/// one result.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

        /// <summary>
        /// Every getter in this file works this way: resolve slot 1 to a GuildPermissionCfg, raise
        /// a Lua error if that gives null, and otherwise push the field and return 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_Invite(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			// A C# object of another type in slot 1 makes this cast throw InvalidCastException
			// instead of reaching the null check.
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				// The error message is chosen from the Lua type of slot 1: a table that is not a
				// wrapped object gets "unknown member name", and nil or any other value gets the
				// nil-index message.
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name Invite");
				else
					return LuaDLL.luaL_error(L, "attempt to index Invite on a nil value");
			}

			// Push is given the field's own C# type, so the Lua value's kind follows whatever type
			// Invite is declared with.
			LuaScriptMgr.Push(L, obj.Invite);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_Approve(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name Approve");
				else
					return LuaDLL.luaL_error(L, "attempt to index Approve on a nil value");
			}

			LuaScriptMgr.Push(L, obj.Approve);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_GuildLvlUp(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name GuildLvlUp");
				else
					return LuaDLL.luaL_error(L, "attempt to index GuildLvlUp on a nil value");
			}

			LuaScriptMgr.Push(L, obj.GuildLvlUp);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_ScienceLvlUp(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name ScienceLvlUp");
				else
					return LuaDLL.luaL_error(L, "attempt to index ScienceLvlUp on a nil value");
			}

			LuaScriptMgr.Push(L, obj.ScienceLvlUp);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_ChangeManifesto(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name ChangeManifesto");
				else
					return LuaDLL.luaL_error(L, "attempt to index ChangeManifesto on a nil value");
			}

			LuaScriptMgr.Push(L, obj.ChangeManifesto);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_MakeFormal(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name MakeFormal");
				else
					return LuaDLL.luaL_error(L, "attempt to index MakeFormal on a nil value");
			}

			// This getter is unchanged even though MakeFormal's setter takes a string; Push
			// receives whatever MakeFormal holds.
			LuaScriptMgr.Push(L, obj.MakeFormal);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_ChangePosition(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name ChangePosition");
				else
					return LuaDLL.luaL_error(L, "attempt to index ChangePosition on a nil value");
			}

			LuaScriptMgr.Push(L, obj.ChangePosition);
			return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_KickOut(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name KickOut");
				else
					return LuaDLL.luaL_error(L, "attempt to index KickOut on a nil value");
			}

			LuaScriptMgr.Push(L, obj.KickOut);
			return 1;
        }

        /// <summary>
        /// Every setter in this file looks up the object and handles errors exactly as the getters
        /// do. It then reads the new value from slot 3, leaves slot 2 untouched and returns 0
        /// because it pushes nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_Invite(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name Invite");
				else
					return LuaDLL.luaL_error(L, "attempt to index Invite on a nil value");
			}

			// The number from slot 3 is truncated toward zero into Int16: 3.8 stores 3 and -1.2
			// stores -1. Under C#'s unchecked conversion, values outside -32768..32767 give an
			// unspecified result.
			obj.Invite = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_Approve(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name Approve");
				else
					return LuaDLL.luaL_error(L, "attempt to index Approve on a nil value");
			}

			// This uses the same Int16 truncation as Invite, so 2.99 stores 2.
			obj.Approve = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_GuildLvlUp(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name GuildLvlUp");
				else
					return LuaDLL.luaL_error(L, "attempt to index GuildLvlUp on a nil value");
			}

			// This uses the same Int16 truncation, so 7.5 stores 7.
			obj.GuildLvlUp = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_ScienceLvlUp(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name ScienceLvlUp");
				else
					return LuaDLL.luaL_error(L, "attempt to index ScienceLvlUp on a nil value");
			}

			// This uses the same Int16 truncation, so 0.9 stores 0.
			obj.ScienceLvlUp = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_ChangeManifesto(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name ChangeManifesto");
				else
					return LuaDLL.luaL_error(L, "attempt to index ChangeManifesto on a nil value");
			}

			// ChangeManifesto is the last of the five Int16 fields; 12.4 stores 12.
			obj.ChangeManifesto = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_MakeFormal(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name MakeFormal");
				else
					return LuaDLL.luaL_error(L, "attempt to index MakeFormal on a nil value");
			}

			// From here on the setters read slot 3 with GetString instead of GetNumber, so these
			// three fields take text instead of an integer.
			obj.MakeFormal = LuaScriptMgr.GetString(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_ChangePosition(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name ChangePosition");
				else
					return LuaDLL.luaL_error(L, "attempt to index ChangePosition on a nil value");
			}

			// Slot 3 is read as a string, the same way as MakeFormal.
			obj.ChangePosition = LuaScriptMgr.GetString(L, 3);
			return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_KickOut(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildPermissionCfg obj = (MELVERIX.GuildPermissionCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
					return LuaDLL.luaL_error(L, "unknown member name KickOut");
				else
					return LuaDLL.luaL_error(L, "attempt to index KickOut on a nil value");
			}

			// Slot 3 is read as a string, the same as the other two string fields.
			obj.KickOut = LuaScriptMgr.GetString(L, 3);
			return 0;
        }

    }
}
