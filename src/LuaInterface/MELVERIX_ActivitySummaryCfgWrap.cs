/*
 * Lets Lua scripts create, read and write one configuration record. Register hands LuaScriptMgr
 * three callable names and eighteen getter/setter pairs, with MELVERIX.CfgBase as the fallback
 * type. After that, the Lua runtime calls the static callbacks directly with a state pointer.
 * Every field accessor follows one pattern: fetch the wrapped object, raise a Lua error when it is
 * missing, then move one value across the stack. Numbers are converted to Int16 or Int32, text
 * goes through GetString, and lists go through GetNetObject. The only shared state is the cached
 * classType, which GetClassType hands back.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// This class binds MELVERIX.ActivitySummaryCfg to Lua. Every getter reads the instance from stack
	/// slot 1 and pushes one value. Every setter reads the instance from slot 1 and the new value
	/// from slot 3, and pushes nothing.
	/// </summary>
	public class MELVERIX_ActivitySummaryCfgWrap
	{
		#region Register LuaBinding
		/// <summary>
		/// The constructor holds nothing. Every binding member is static, so no wrapper instance is
		/// needed for Register or any callback to work.
		/// </summary>
		public  MELVERIX_ActivitySummaryCfgWrap()
		{
		}
		
		/// <summary>
		/// Cached once so that GetClassType pushes the same Type object on every call. No other
		/// member of this class reads or assigns it.
		/// </summary>
		private static System.Type classType = typeof(MELVERIX.ActivitySummaryCfg);
		
		/// <summary>
		/// Register must run against a live Lua state before any script touches
		/// MELVERIX.ActivitySummaryCfg, because the methods and fields listed here are the only ones
		/// scripts can reach.
		/// </summary>
		public static void Register(System.IntPtr L)
		{
			// These names are the keys Lua sees. "New" maps to _CreateMELVERIX_ActivitySummaryCfg,
			// so scripts write ActivitySummaryCfg.New() and never use the C# callback name.
			LuaMethod[] regs = new LuaMethod[]{
				new LuaMethod("ParseSelfClass", new LuaCSFunction(ParseSelfClass)),
				new LuaMethod("New", new LuaCSFunction(_CreateMELVERIX_ActivitySummaryCfg)),
				new LuaMethod("GetClassType", new LuaCSFunction(GetClassType))
			};
			
			// Each entry pairs the key Lua uses with its getter and setter. Adding a field to the
			// binding needs both callbacks and an entry here, or the key stays unreachable from
			// scripts.
			LuaField[] fields = new LuaField[]{
				new LuaField("DropExpMapList", new LuaCSFunction(get_DropExpMapList), new LuaCSFunction(set_DropExpMapList)),
				new LuaField("WorldLvAreaList", new LuaCSFunction(get_WorldLvAreaList), new LuaCSFunction(set_WorldLvAreaList)),
				new LuaField("Type", new LuaCSFunction(get_Type), new LuaCSFunction(set_Type)),
				new LuaField("Icon", new LuaCSFunction(get_Icon), new LuaCSFunction(set_Icon)),
				new LuaField("MiscId", new LuaCSFunction(get_MiscId), new LuaCSFunction(set_MiscId)),
				new LuaField("ClockSerial", new LuaCSFunction(get_ClockSerial), new LuaCSFunction(set_ClockSerial)),
				new LuaField("ShowType", new LuaCSFunction(get_ShowType), new LuaCSFunction(set_ShowType)),
				new LuaField("ShortCut", new LuaCSFunction(get_ShortCut), new LuaCSFunction(set_ShortCut)),
				new LuaField("TipsIcon", new LuaCSFunction(get_TipsIcon), new LuaCSFunction(set_TipsIcon)),
				new LuaField("TipsIcon1", new LuaCSFunction(get_TipsIcon1), new LuaCSFunction(set_TipsIcon1)),
				new LuaField("WorldLvl", new LuaCSFunction(get_WorldLvl), new LuaCSFunction(set_WorldLvl)),
				new LuaField("GainExp", new LuaCSFunction(get_GainExp), new LuaCSFunction(set_GainExp)),
				new LuaField("OpenType", new LuaCSFunction(get_OpenType), new LuaCSFunction(set_OpenType)),
				new LuaField("Start", new LuaCSFunction(get_Start), new LuaCSFunction(set_Start)),
				new LuaField("Finish", new LuaCSFunction(get_Finish), new LuaCSFunction(set_Finish)),
				new LuaField("OpenTimeWeek", new LuaCSFunction(get_OpenTimeWeek), new LuaCSFunction(set_OpenTimeWeek)),
				new LuaField("OpenTime", new LuaCSFunction(get_OpenTime), new LuaCSFunction(set_OpenTime)),
				new LuaField("ActivityReward", new LuaCSFunction(get_ActivityReward), new LuaCSFunction(set_ActivityReward)),
			};

			// MELVERIX.CfgBase is given as the base type so that lookups the wrapper does not list can
			// fall through to the base binding.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.ActivitySummaryCfg", typeof(MELVERIX.ActivitySummaryCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}

		/// <summary>
		/// The attribute marks the static method as a callback from native code, which
		/// ahead-of-time compiled platforms need before a managed function can be handed to the Lua
		/// runtime.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_ActivitySummaryCfg(IntPtr L)
		{
			// lua_gettop gives the number of arguments on the stack. ActivitySummaryCfg.New()
			// yields 0, while the colon form ActivitySummaryCfg:New() passes the table as an
			// argument, yields 1, and falls through to the error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.ActivitySummaryCfg obj = new MELVERIX.ActivitySummaryCfg();
				// The new instance goes back to Lua through PushObject, the same call the list
				// getters use, rather than the Push overloads used for numbers and text.
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			// In standard Lua, luaL_error raises the error and does not return, so the return 0
			// that follows only satisfies the compiler's need for an int.
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.ActivitySummaryCfg.New");
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			// No argument is read, so any arguments a script passes are ignored and the cached
			// Type is pushed as the single result.
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_DropExpMapList(IntPtr L)
        {
			// GetLuaObject yields null when slot 1 holds no wrapped object. The cast on the next
			// line lets null through but throws InvalidCastException if a different CLR type sits
			// there.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				// The Lua type of slot 1 chooses the message. A plain Lua table means the script
				// used this key on something that is not the record, so it gets "unknown member
				// name". Anything else, such as cfg.DropExpMapList where cfg is nil, gets "attempt
				// to index DropExpMapList on a nil value".
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name DropExpMapList");
				else
					LuaDLL.luaL_error(L, "attempt to index DropExpMapList on a nil value");
			}
		
			// The List<int> goes out through PushObject, like the instance in New, while the
			// scalar getters below use the Push overloads.
			LuaScriptMgr.PushObject(L, obj.DropExpMapList);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_WorldLvAreaList(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name WorldLvAreaList");
				else
					LuaDLL.luaL_error(L, "attempt to index WorldLvAreaList on a nil value");
			}
		
			// Same path as DropExpMapList. The setter of this list also converts slot 3 with
			// GetNetObject against List<int>.
			LuaScriptMgr.PushObject(L, obj.WorldLvAreaList);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Type(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name Type");
				else
					LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		
			// Type crosses as a Lua number. Values written from Lua pass through an Int16 cast in
			// set_Type, so the script sees the truncated value, not the one it assigned.
			LuaScriptMgr.Push(L, obj.Type);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Icon(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name Icon");
				else
					LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}
		
			// Icon shares Type's Int16 conversion on the write side. Reading back a value set from
			// 7.8 gives 7.
			LuaScriptMgr.Push(L, obj.Icon);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_MiscId(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name MiscId");
				else
					LuaDLL.luaL_error(L, "attempt to index MiscId on a nil value");
			}
		
			// MiscId and the next five getters push values their setters cast to Int32, so a
			// script reading back after an assignment sees whole numbers.
			LuaScriptMgr.Push(L, obj.MiscId);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ClockSerial(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name ClockSerial");
				else
					LuaDLL.luaL_error(L, "attempt to index ClockSerial on a nil value");
			}
		
			// Same Int32 read-back as MiscId.
			LuaScriptMgr.Push(L, obj.ClockSerial);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ShowType(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name ShowType");
				else
					LuaDLL.luaL_error(L, "attempt to index ShowType on a nil value");
			}
		
			// Same Int32 read-back as MiscId.
			LuaScriptMgr.Push(L, obj.ShowType);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ShortCut(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name ShortCut");
				else
					LuaDLL.luaL_error(L, "attempt to index ShortCut on a nil value");
			}
		
			// Same Int32 read-back as MiscId.
			LuaScriptMgr.Push(L, obj.ShortCut);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TipsIcon(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name TipsIcon");
				else
					LuaDLL.luaL_error(L, "attempt to index TipsIcon on a nil value");
			}
		
			// Same Int32 read-back as MiscId. TipsIcon1 below is a separate field with its own
			// pair of callbacks.
			LuaScriptMgr.Push(L, obj.TipsIcon);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TipsIcon1(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name TipsIcon1");
				else
					LuaDLL.luaL_error(L, "attempt to index TipsIcon1 on a nil value");
			}
		
			// Last of the Int32-backed getters.
			LuaScriptMgr.Push(L, obj.TipsIcon1);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_WorldLvl(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name WorldLvl");
				else
					LuaDLL.luaL_error(L, "attempt to index WorldLvl on a nil value");
			}
		
			// WorldLvl and the seven getters after it push values their setters take from
			// GetString, so text assigned in Lua comes back as the same text. This code does not
			// parse it.
			LuaScriptMgr.Push(L, obj.WorldLvl);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GainExp(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name GainExp");
				else
					LuaDLL.luaL_error(L, "attempt to index GainExp on a nil value");
			}
		
			// Same text read-back as WorldLvl.
			LuaScriptMgr.Push(L, obj.GainExp);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_OpenType(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name OpenType");
				else
					LuaDLL.luaL_error(L, "attempt to index OpenType on a nil value");
			}
		
			// Same text read-back as WorldLvl.
			LuaScriptMgr.Push(L, obj.OpenType);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Start(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name Start");
				else
					LuaDLL.luaL_error(L, "attempt to index Start on a nil value");
			}
		
			// Start and Finish travel as separate text values. Nothing in this binding compares or
			// orders them.
			LuaScriptMgr.Push(L, obj.Start);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Finish(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name Finish");
				else
					LuaDLL.luaL_error(L, "attempt to index Finish on a nil value");
			}
		
			// Same text read-back as Start.
			LuaScriptMgr.Push(L, obj.Finish);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_OpenTimeWeek(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name OpenTimeWeek");
				else
					LuaDLL.luaL_error(L, "attempt to index OpenTimeWeek on a nil value");
			}
		
			// Same text read-back as WorldLvl.
			LuaScriptMgr.Push(L, obj.OpenTimeWeek);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_OpenTime(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name OpenTime");
				else
					LuaDLL.luaL_error(L, "attempt to index OpenTime on a nil value");
			}
		
			// Same text read-back as WorldLvl. OpenTimeWeek above is an independent field.
			LuaScriptMgr.Push(L, obj.OpenTime);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ActivityReward(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name ActivityReward");
				else
					LuaDLL.luaL_error(L, "attempt to index ActivityReward on a nil value");
			}
		
			// Last text getter. It behaves like WorldLvl.
			LuaScriptMgr.Push(L, obj.ActivityReward);
        	return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_DropExpMapList(IntPtr L)
        {
			// Setters repeat the getter's slot-1 check. An assignment through nil or a plain table
			// raises a Lua error before slot 3 is read, so nothing is written.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name DropExpMapList");
				else
					LuaDLL.luaL_error(L, "attempt to index DropExpMapList on a nil value");
			}
		
			// Slot 2 is skipped because the value follows the instance and the member key, as in
			// Lua's object, key, value order for assignments. GetNetObject is asked for List<int>,
			// and the cast stores that result in the field.
			obj.DropExpMapList = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_WorldLvAreaList(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name WorldLvAreaList");
				else
					LuaDLL.luaL_error(L, "attempt to index WorldLvAreaList on a nil value");
			}
		
			// Same conversion as set_DropExpMapList. A value that does not come back as a
			// List<int> fails at the cast, not silently.
			obj.WorldLvAreaList = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Type(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name Type");
				else
					LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		
			// The cast to Int16 truncates a fractional Lua number toward zero. For example, 3.9 is
			// stored as 3 and -2.5 as -2, and only -32768..32767 fits the target type.
			obj.Type = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Icon(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name Icon");
				else
					LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}
		
			// Same Int16 narrowing as set_Type. Assigning 12.6 stores 12.
			obj.Icon = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_MiscId(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name MiscId");
				else
					LuaDLL.luaL_error(L, "attempt to index MiscId on a nil value");
			}
		
			// The cast to Int32 truncates toward zero: 41.99 is stored as 41. The same applies to
			// the five Int32 setters after this one.
			obj.MiscId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ClockSerial(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name ClockSerial");
				else
					LuaDLL.luaL_error(L, "attempt to index ClockSerial on a nil value");
			}
		
			// Same Int32 narrowing as set_MiscId.
			obj.ClockSerial = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ShowType(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name ShowType");
				else
					LuaDLL.luaL_error(L, "attempt to index ShowType on a nil value");
			}
		
			// Same Int32 narrowing as set_MiscId.
			obj.ShowType = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ShortCut(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name ShortCut");
				else
					LuaDLL.luaL_error(L, "attempt to index ShortCut on a nil value");
			}
		
			// Same Int32 narrowing as set_MiscId.
			obj.ShortCut = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TipsIcon(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name TipsIcon");
				else
					LuaDLL.luaL_error(L, "attempt to index TipsIcon on a nil value");
			}
		
			// Same Int32 narrowing as set_MiscId.
			obj.TipsIcon = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TipsIcon1(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name TipsIcon1");
				else
					LuaDLL.luaL_error(L, "attempt to index TipsIcon1 on a nil value");
			}
		
			// Same Int32 narrowing as set_MiscId. It writes TipsIcon1, not TipsIcon.
			obj.TipsIcon1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_WorldLvl(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name WorldLvl");
				else
					LuaDLL.luaL_error(L, "attempt to index WorldLvl on a nil value");
			}
		
			// The value is taken from slot 3 through GetString and stored as it comes. No
			// conversion or validation happens here, unlike the numeric setters.
			obj.WorldLvl = LuaScriptMgr.GetString(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GainExp(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name GainExp");
				else
					LuaDLL.luaL_error(L, "attempt to index GainExp on a nil value");
			}
		
			// Same GetString path as set_WorldLvl.
			obj.GainExp = LuaScriptMgr.GetString(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_OpenType(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name OpenType");
				else
					LuaDLL.luaL_error(L, "attempt to index OpenType on a nil value");
			}
		
			// Same GetString path as set_WorldLvl.
			obj.OpenType = LuaScriptMgr.GetString(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Start(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name Start");
				else
					LuaDLL.luaL_error(L, "attempt to index Start on a nil value");
			}
		
			// Same GetString path as set_WorldLvl. Start and Finish are written independently, so
			// a script can change one without the other.
			obj.Start = LuaScriptMgr.GetString(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Finish(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name Finish");
				else
					LuaDLL.luaL_error(L, "attempt to index Finish on a nil value");
			}
		
			// Same GetString path as set_WorldLvl.
			obj.Finish = LuaScriptMgr.GetString(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_OpenTimeWeek(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name OpenTimeWeek");
				else
					LuaDLL.luaL_error(L, "attempt to index OpenTimeWeek on a nil value");
			}
		
			// Same GetString path as set_WorldLvl.
			obj.OpenTimeWeek = LuaScriptMgr.GetString(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_OpenTime(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name OpenTime");
				else
					LuaDLL.luaL_error(L, "attempt to index OpenTime on a nil value");
			}
		
			// Same GetString path as set_WorldLvl.
			obj.OpenTime = LuaScriptMgr.GetString(L, 3);
        	return 0;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ActivityReward(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)o;
            if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if(types == LuaTypes.LUA_TTABLE) 
					LuaDLL.luaL_error(L, "unknown member name ActivityReward");
				else
					LuaDLL.luaL_error(L, "attempt to index ActivityReward on a nil value");
			}
		
			// Same GetString path as set_WorldLvl, for the last field in the table.
			obj.ActivityReward = LuaScriptMgr.GetString(L, 3);
        	return 0;
        }

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int ParseSelfClass(IntPtr L)
		{
			// The expected count is 1 because the colon call cfg:ParseSelfClass() puts only the
			// instance on the stack. Calling it with a dot and no argument, or with extra
			// arguments, does not match that count.
			LuaScriptMgr.CheckArgsCount(L, 1);
			// GetNetObjectSelf checks that slot 1 holds an MELVERIX.ActivitySummaryCfg and uses the
			// type name for its error message. This is why ParseSelfClass does not use the manual
			// null check that the field accessors repeat.
			MELVERIX.ActivitySummaryCfg obj = (MELVERIX.ActivitySummaryCfg)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.ActivitySummaryCfg");
			// The instance method does the work, and the callback returns 0, so Lua gets no
			// result. Any effect is visible only through the record's fields afterwards.
			obj.ParseSelfClass();
			return 0;
		}
		#endregion
	}
}
