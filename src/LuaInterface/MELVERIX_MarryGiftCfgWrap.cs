/*
 * Lets Lua scripts create MELVERIX.MarryGiftCfg objects and read or write four of their fields. It
 * uses the same callback shape as the MarryCfg binding in this document, with CfgBase again passed
 * as the base type. Getters take the object from stack slot 1 and push one field; setters take the
 * object from slot 1 and the value from slot 3. Icon, CostType and Price are written as Int32 from
 * Lua numbers, and RewardForNewlyweds as a string.
 */
using System;

namespace LuaInterface {
	/// <summary>
	/// Binds MELVERIX.MarryGiftCfg to Lua under the name MELVERIX.MarryGiftCfg, with the same New and
	/// GetClassType entries and four read/write fields.
	/// </summary>
	public class MELVERIX_MarryGiftCfgWrap {
		public MELVERIX_MarryGiftCfgWrap () {
		}
		
		/// <summary>
		/// Computed once and pushed by GetClassType, so scripts always receive the same System.Type
		/// instance.
		/// </summary>
		private static System.Type classType = typeof (MELVERIX.MarryGiftCfg);
		
		
		/// <summary>
		/// Must run on the Lua state before any script indexes MELVERIX.MarryGiftCfg; the last
		/// RegisterLib argument makes CfgBase the base type.
		/// </summary>
		public static void Register(System.IntPtr L) {
			LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("New", _CreateMELVERIX_MarryGiftCfg),
			new LuaMethod("GetClassType", GetClassType)
			};
			
			// These strings are the names scripts index, as in gift.CostType, and each is paired
			// with the getter and setter that read or write it.
			LuaField[] fields = new LuaField[]{
			new LuaField("Icon", get_Icon, set_Icon),
			new LuaField("CostType", get_CostType, set_CostType),
			new LuaField("Price", get_Price, set_Price),
			new LuaField("RewardForNewlyweds", get_RewardForNewlyweds, set_RewardForNewlyweds),
			};
			
			LuaScriptMgr.RegisterLib(L, "MELVERIX.MarryGiftCfg", typeof(MELVERIX.MarryGiftCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_MarryGiftCfg(System.IntPtr L) {
			// MELVERIX.MarryGiftCfg.New() gives a count of 0 and builds an object; the colon form
			// New passes the class table, gives 1 and takes the error path.
			int count = LuaDLL.lua_gettop(L);
			
			if (count == 0) {
				MELVERIX.MarryGiftCfg obj = new MELVERIX.MarryGiftCfg();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.MarryGiftCfg.New");
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetClassType (System.IntPtr L) {
			LuaScriptMgr.Push (L, classType);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_Icon (System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			// A null slot gives null here, while a non-null object of another type throws
			// InvalidCastException at this cast.
			MELVERIX.MarryGiftCfg obj = (MELVERIX.MarryGiftCfg)o;
			if (obj == null)
			{
				// A table in slot 1 is reported as an unknown member; nil or any other type is
				// reported as indexing nil.
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Icon");
				else
					LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}
			
			// Returning 1 after this push makes the field value the single result of the index.
			LuaScriptMgr.Push(L, obj.Icon);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_CostType (System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryGiftCfg obj = (MELVERIX.MarryGiftCfg)o;
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name CostType");
				else
					LuaDLL.luaL_error(L, "attempt to index CostType on a nil value");
			}
			
			LuaScriptMgr.Push(L, obj.CostType);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_Price (System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryGiftCfg obj = (MELVERIX.MarryGiftCfg)o;
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Price");
				else
					LuaDLL.luaL_error(L, "attempt to index Price on a nil value");
			}
			
			LuaScriptMgr.Push(L, obj.Price);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_RewardForNewlyweds (System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryGiftCfg obj = (MELVERIX.MarryGiftCfg)o;
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name RewardForNewlyweds");
				else
					LuaDLL.luaL_error(L, "attempt to index RewardForNewlyweds on a nil value");
			}
			
			LuaScriptMgr.Push(L, obj.RewardForNewlyweds);
			return 1;
		}
		
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_Icon(System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryGiftCfg obj = (MELVERIX.MarryGiftCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Icon");
				else
					LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
			}
			
			
			// The value comes from slot 3, after the object and the key. If GetNumber yields a
			// double, the Int32 cast truncates, so 12.7 is stored as 12.
			obj.Icon = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_CostType(System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryGiftCfg obj = (MELVERIX.MarryGiftCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name CostType");
				else
					LuaDLL.luaL_error(L, "attempt to index CostType on a nil value");
			}
			
			
			obj.CostType = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_Price(System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryGiftCfg obj = (MELVERIX.MarryGiftCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Price");
				else
					LuaDLL.luaL_error(L, "attempt to index Price on a nil value");
			}
			
			
			// This set_Price is a private static of this class, separate from the MarryCfg
			// wrapper's set_Price; each Register passes its own methods.
			obj.Price = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_RewardForNewlyweds(System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryGiftCfg obj = (MELVERIX.MarryGiftCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name RewardForNewlyweds");
				else
					LuaDLL.luaL_error(L, "attempt to index RewardForNewlyweds on a nil value");
			}
			
			
			// RewardForNewlyweds is the only string field in this class, read with GetString, so
			// no numeric cast applies.
			obj.RewardForNewlyweds = LuaScriptMgr.GetString(L, 3);
			// Returning 0 means nothing is left on the Lua stack as a result of the assignment.
			return 0;
		}
		
	}
}
