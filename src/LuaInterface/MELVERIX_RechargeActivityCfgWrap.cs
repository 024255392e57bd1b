/*
 * Lets Lua scripts create MELVERIX.RechargeActivityCfg objects and read and write its seven
 * members ActivityType, Group, Weight, Title, Icon, Start and Finish. Register lists New and
 * GetClassType as methods and pairs a getter with a setter for each member, then registers them
 * under MELVERIX.RechargeActivityCfg with MELVERIX.CfgBase as the base type. Every getter and
 * setter first takes the object from stack slot 1 and raises a Lua error when that yields null.
 * Getters push the member and return 1, while setters read the new value from slot 3 and return 0.
 * ActivityType, Group, Weight and Title are set from Lua numbers cast to int, and Icon, Start and
 * Finish are set from strings.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// This type exposes MELVERIX.RechargeActivityCfg to Lua as a record that scripts can create and
	/// whose seven fields they can read and write.
	/// </summary>
	public class MELVERIX_RechargeActivityCfgWrap
	{
		public MELVERIX_RechargeActivityCfgWrap()
		{
		}
		/// <summary>
		/// GetClassType pushes this cached Type, so scripts can get the System.Type of
		/// MELVERIX.RechargeActivityCfg.
		/// </summary>
		private static System.Type classType = typeof(MELVERIX.RechargeActivityCfg);
		public static void Register(IntPtr L)
		{
			// Only New and GetClassType are methods; all member access goes through the field
			// table below.
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_RechargeActivityCfg),
				new LuaMethod("GetClassType", GetClassType),
			};
			// Every entry here has a setter, unlike the key fields of the serialize-data wrapper,
			// so scripts can both read and assign each member.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("ActivityType", get_ActivityType, set_ActivityType),
				new LuaField("Group", get_Group, set_Group),
				new LuaField("Weight", get_Weight, set_Weight),
				new LuaField("Title", get_Title, set_Title),
				new LuaField("Icon", get_Icon, set_Icon),
				new LuaField("Start", get_Start, set_Start),
				new LuaField("Finish", get_Finish, set_Finish),
			};

			// MELVERIX.CfgBase is passed as the base type, while the serialize-data wrapper passes
			// System.Object.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.RechargeActivityCfg", typeof(MELVERIX.RechargeActivityCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_RechargeActivityCfg(IntPtr L)
		{
			// New accepts no arguments, so a script creates an empty object and assigns its
			// members one by one afterwards.
			int count = LuaDLL.lua_gettop(L);
			
			if (count == 0)
			{
				MELVERIX.RechargeActivityCfg obj = new MELVERIX.RechargeActivityCfg();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.RechargeActivityCfg.New");
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_ActivityType(IntPtr L)
		{
			// GetLuaObject turns the value in slot 1 back into a C# object, and the cast then
			// treats it as a RechargeActivityCfg.
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			// A null object means slot 1 did not hold a wrapped instance. The message tells a
			// plain Lua table apart from nil or any other value.
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				// A table in slot 1 means the script indexed a table that is not a wrapped
				// instance, so the member is reported as unknown; anything else is reported as
				// indexing nil.
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name ActivityType");
				else
					LuaDLL.luaL_error(L, "attempt to index ActivityType on a nil value");
			}
			
			// luaL_error raises a Lua error instead of returning, so this line runs only with a
			// non-null obj.
			LuaScriptMgr.Push(L, obj.ActivityType);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Group(IntPtr L)
		{
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Group");
				else
					LuaDLL.luaL_error(L, "attempt to index Group on a nil value");
			}
			
			// The guard above is the same as in get_ActivityType, with only the member name in the
			// messages changed.
			LuaScriptMgr.Push(L, obj.Group);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Weight(IntPtr L)
		{
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Weight");
				else
					LuaDLL.luaL_error(L, "attempt to index Weight on a nil value");
			}
			
			LuaScriptMgr.Push(L, obj.Weight);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Title(IntPtr L)
		{
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Title");
				else
					LuaDLL.luaL_error(L, "attempt to index Title on a nil value");
			}
			
			// Title is pushed as stored; its setter writes it from a Lua number cast to int.
			LuaScriptMgr.Push(L, obj.Title);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Icon(IntPtr L)
		{
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Icon");
				else
					LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}
			
			// Icon, Start and Finish are string members, because their setters assign the results
			// of LuaScriptMgr.GetString.
			LuaScriptMgr.Push(L, obj.Icon);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Start(IntPtr L)
		{
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Start");
				else
					LuaDLL.luaL_error(L, "attempt to index Start on a nil value");
			}
			
			LuaScriptMgr.Push(L, obj.Start);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Finish(IntPtr L)
		{
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Finish");
				else
					LuaDLL.luaL_error(L, "attempt to index Finish on a nil value");
			}
			
			LuaScriptMgr.Push(L, obj.Finish);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_ActivityType(IntPtr L)
		{
			// The setters use the same guard as the getters, so assigning a member on nil or on a
			// plain table raises the same messages.
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name ActivityType");
				else
					LuaDLL.luaL_error(L, "attempt to index ActivityType on a nil value");
			}
			
			// The new value comes from slot 3, with the object in slot 1. The cast to int
			// truncates toward zero, so assigning 3.7 stores 3 and -3.7 stores -3.
			obj.ActivityType = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_Group(IntPtr L)
		{
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Group");
				else
					LuaDLL.luaL_error(L, "attempt to index Group on a nil value");
			}
			
			obj.Group = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_Weight(IntPtr L)
		{
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Weight");
				else
					LuaDLL.luaL_error(L, "attempt to index Weight on a nil value");
			}
			
			// The same truncation applies to Weight, so a weight of 10.9 is stored as 10.
			obj.Weight = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_Title(IntPtr L)
		{
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Title");
				else
					LuaDLL.luaL_error(L, "attempt to index Title on a nil value");
			}
			
			// Title is written as an int from a Lua number, unlike Icon, Start and Finish, which
			// are written as strings.
			obj.Title = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_Icon(IntPtr L)
		{
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Icon");
				else
					LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}
			
			// Icon is read from slot 3 as a string and stored as given.
			obj.Icon = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_Start(IntPtr L)
		{
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Start");
				else
					LuaDLL.luaL_error(L, "attempt to index Start on a nil value");
			}
			
			// Start and Finish are stored as the strings given, with no parsing and no check of
			// how Start relates to Finish.
			obj.Start = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_Finish(IntPtr L)
		{
			object arg0 = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.RechargeActivityCfg obj = (MELVERIX.RechargeActivityCfg)arg0;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Finish");
				else
					LuaDLL.luaL_error(L, "attempt to index Finish on a nil value");
			}
			
			// Returns 0 because a setter pushes nothing back to the script.
			obj.Finish = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
	}
}
