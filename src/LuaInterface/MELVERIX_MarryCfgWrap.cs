/*
 * Lets Lua scripts create MELVERIX.MarryCfg objects and read or write ten of their fields, all
 * through static callbacks that share one pattern. Register builds a method table for New and
 * GetClassType, plus a field table that pairs each Lua-visible name with a get_ and a set_
 * callback, and passes both to LuaScriptMgr.RegisterLib. Each getter takes the object from stack
 * slot 1 and pushes one field. Each setter takes the object from slot 1 and the new value from
 * slot 3. CurrencyType, Price, SubscribeNotice, InvitationId and InvitationNum are written as
 * Int32 from Lua numbers; the other five fields are written as strings.
 */
using System;

namespace LuaInterface {
	/// <summary>
	/// Binds MELVERIX.MarryCfg to Lua under the name MELVERIX.MarryCfg, exposing a no-argument constructor,
	/// the class type and ten read/write fields.
	/// </summary>
	public class MELVERIX_MarryCfgWrap {
		/// <summary>
		/// Register and every callback in this class are static, and this constructor sets nothing.
		/// </summary>
		public MELVERIX_MarryCfgWrap () {
		}
		
		/// <summary>
		/// Computed once and pushed by GetClassType, so every script call receives the same
		/// System.Type instance.
		/// </summary>
		private static System.Type classType = typeof (MELVERIX.MarryCfg);
		
		
		/// <summary>
		/// Must run against the Lua state before any script touches MELVERIX.MarryCfg; CfgBase is
		/// passed as the base so members of the base type resolve through the same table.
		/// </summary>
		public static void Register(System.IntPtr L) {
			// Names here are the Lua-side names; a script call such as MELVERIX.MarryCfg.New() looks
			// up the first entry.
			LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("New", _CreateMELVERIX_MarryCfg),
			new LuaMethod("GetClassType", GetClassType)
			};
			
			// Each entry pairs the name scripts write, such as the Price in cfg.Price, with its
			// getter and setter. Lua sees only the string, so renaming a MarryCfg member means
			// changing only the obj.X lines in the callbacks, while changing a string changes the
			// script-facing API.
			LuaField[] fields = new LuaField[]{
			new LuaField("CurrencyType", get_CurrencyType, set_CurrencyType),
			new LuaField("Price", get_Price, set_Price),
			new LuaField("SubscribeNotice", get_SubscribeNotice, set_SubscribeNotice),
			new LuaField("InvitationId", get_InvitationId, set_InvitationId),
			new LuaField("InvitationNum", get_InvitationNum, set_InvitationNum),
			new LuaField("RingId", get_RingId, set_RingId),
			new LuaField("FashionId1", get_FashionId1, set_FashionId1),
			new LuaField("FashionId2", get_FashionId2, set_FashionId2),
			new LuaField("Title", get_Title, set_Title),
			new LuaField("TitleItem", get_TitleItem, set_TitleItem),
			};
			
			// The name string is the path scripts index. It also appears in the constructor's
			// error text, so keep the two in step when renaming.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.MarryCfg", typeof(MELVERIX.MarryCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}
		
		
		/// <summary>
		/// The attribute lets this static method be handed to native Lua code as a callback when
		/// the code is compiled ahead of time; every callback below carries it for the same reason.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_MarryCfg(System.IntPtr L) {
			// lua_gettop counts the arguments passed, so MELVERIX.MarryCfg.New() gives 0, while
			// MELVERIX.MarryCfg:New() passes the class table implicitly and gives 1.
			int count = LuaDLL.lua_gettop(L);
			
			// Only the zero-argument form builds an object; any argument count above zero,
			// including the implicit one from a colon call, goes to the error below.
			if (count == 0) {
				MELVERIX.MarryCfg obj = new MELVERIX.MarryCfg();
				LuaScriptMgr.PushObject(L, obj);
				// Returning 1 tells Lua that one value, the new object, was pushed as the call's
				// result.
				return 1;
			}
			
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.MarryCfg.New");
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetClassType (System.IntPtr L) {
			LuaScriptMgr.Push (L, classType);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_CurrencyType (System.IntPtr L) {
			// Slot 1 holds the value being indexed, for example cfg in cfg.CurrencyType.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			// This is an explicit C# reference cast: a null slot gives null, while a non-null
			// object of some other type throws InvalidCastException here instead of reaching the
			// messages below.
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null)
			{
				// The Lua type of slot 1 picks the message. A table means a script indexed a plain
				// Lua table with this name; anything else, such as nil, is reported as indexing a
				// nil value.
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name CurrencyType");
				else
					LuaDLL.luaL_error(L, "attempt to index CurrencyType on a nil value");
			}
			
			// The field value goes onto the Lua stack, and the 1 returned next tells Lua to take
			// it as the single result.
			LuaScriptMgr.Push(L, obj.CurrencyType);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_Price (System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Price");
				else
					LuaDLL.luaL_error(L, "attempt to index Price on a nil value");
			}
			
			// Same shape as get_CurrencyType. Only three places differ: the two error strings and
			// the field read on this line. A getter for a new field can copy this method and
			// change those three.
			LuaScriptMgr.Push(L, obj.Price);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_SubscribeNotice (System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name SubscribeNotice");
				else
					LuaDLL.luaL_error(L, "attempt to index SubscribeNotice on a nil value");
			}
			
			LuaScriptMgr.Push(L, obj.SubscribeNotice);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_InvitationId (System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name InvitationId");
				else
					LuaDLL.luaL_error(L, "attempt to index InvitationId on a nil value");
			}
			
			LuaScriptMgr.Push(L, obj.InvitationId);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_InvitationNum (System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name InvitationNum");
				else
					LuaDLL.luaL_error(L, "attempt to index InvitationNum on a nil value");
			}
			
			LuaScriptMgr.Push(L, obj.InvitationNum);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_RingId (System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name RingId");
				else
					LuaDLL.luaL_error(L, "attempt to index RingId on a nil value");
			}
			
			// Read back as whatever set_RingId last stored from GetString, so scripts get the same
			// kind of value they wrote.
			LuaScriptMgr.Push(L, obj.RingId);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_FashionId1 (System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name FashionId1");
				else
					LuaDLL.luaL_error(L, "attempt to index FashionId1 on a nil value");
			}
			
			LuaScriptMgr.Push(L, obj.FashionId1);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_FashionId2 (System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name FashionId2");
				else
					LuaDLL.luaL_error(L, "attempt to index FashionId2 on a nil value");
			}
			
			LuaScriptMgr.Push(L, obj.FashionId2);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_Title (System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Title");
				else
					LuaDLL.luaL_error(L, "attempt to index Title on a nil value");
			}
			
			LuaScriptMgr.Push(L, obj.Title);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_TitleItem (System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name TitleItem");
				else
					LuaDLL.luaL_error(L, "attempt to index TitleItem on a nil value");
			}
			
			LuaScriptMgr.Push(L, obj.TitleItem);
			return 1;
		}
		
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_CurrencyType(System.IntPtr L) {
			// Same object lookup as the getters; slot 1 is the object being assigned to, for
			// example cfg in cfg.CurrencyType = 5.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				// Uses the same table-or-nil messages as the getter, so a failed read and a failed
				// write report the same text.
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name CurrencyType");
				else
					LuaDLL.luaL_error(L, "attempt to index CurrencyType on a nil value");
			}
			
			
			// The stack holds object, key and value, the order of Lua's __newindex arguments, so
			// the value is read from slot 3 and the name in slot 2 is skipped. If GetNumber yields
			// a double, the Int32 cast truncates toward zero, so 5.8 is stored as 5 and -5.8 as
			// -5.
			obj.CurrencyType = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			// Returning 0 means the assignment leaves no result on the Lua stack.
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_Price(System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Price");
				else
					LuaDLL.luaL_error(L, "attempt to index Price on a nil value");
			}
			
			
			obj.Price = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_SubscribeNotice(System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name SubscribeNotice");
				else
					LuaDLL.luaL_error(L, "attempt to index SubscribeNotice on a nil value");
			}
			
			
			// Same narrowing as set_CurrencyType: a fractional number from a script loses its
			// fraction before it reaches SubscribeNotice.
			obj.SubscribeNotice = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_InvitationId(System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name InvitationId");
				else
					LuaDLL.luaL_error(L, "attempt to index InvitationId on a nil value");
			}
			
			
			obj.InvitationId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_InvitationNum(System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name InvitationNum");
				else
					LuaDLL.luaL_error(L, "attempt to index InvitationNum on a nil value");
			}
			
			
			// InvitationNum is the last of the five Int32 fields; the string-valued fields start
			// with set_RingId below.
			obj.InvitationNum = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_RingId(System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name RingId");
				else
					LuaDLL.luaL_error(L, "attempt to index RingId on a nil value");
			}
			
			
			// RingId and the four fields after it are set with GetString rather than GetNumber, so
			// no Int32 cast or truncation applies to them.
			obj.RingId = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_FashionId1(System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name FashionId1");
				else
					LuaDLL.luaL_error(L, "attempt to index FashionId1 on a nil value");
			}
			
			
			// Mirrors set_RingId; only the field name and the two error strings change.
			obj.FashionId1 = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_FashionId2(System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name FashionId2");
				else
					LuaDLL.luaL_error(L, "attempt to index FashionId2 on a nil value");
			}
			
			
			obj.FashionId2 = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_Title(System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name Title");
				else
					LuaDLL.luaL_error(L, "attempt to index Title on a nil value");
			}
			
			
			// Title takes slot 3 as a string, the same way as the ID fields above it.
			obj.Title = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_TitleItem(System.IntPtr L) {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MarryCfg obj = (MELVERIX.MarryCfg)o;
			if (obj == null) 
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
					LuaDLL.luaL_error(L, "unknown member name TitleItem");
				else
					LuaDLL.luaL_error(L, "attempt to index TitleItem on a nil value");
			}
			
			
			// Mirrors set_RingId; it reads slot 3 the same way and returns 0 with nothing pushed.
			obj.TitleItem = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
		
	}
}
