/*
 * Exposes MELVERIX.GuildShopCfg to Lua scripts. Register hands a constructor, a type query and six
 * getter/setter pairs to LuaScriptMgr.RegisterLib, and Lua then calls these static callbacks with
 * their arguments on the Lua stack. Every accessor resolves the C# object from stack slot 1 and
 * raises a Lua error when that slot holds no wrapped instance; otherwise it reads or writes one
 * member. Getters leave one value on the stack and return 1, while setters read the new value from
 * slot 3 and return 0. The class keeps no state beyond the cached Type.
 */
using System;
using LuaInterface;
using UnityEngine;

namespace LuaInterface
{
	public class MELVERIX_GuildShopCfgWrap
	{
		public MELVERIX_GuildShopCfgWrap()
		{
		}
		/// <summary>
		/// Computed once for the class, so GetClassType pushes the same Type object on every call.
		/// </summary>
		static Type classType = typeof(MELVERIX.GuildShopCfg);


		public static void Register(System.IntPtr L)
		{
			// Only these two methods are registered here, and each entry pairs the name scripts
			// call with its callback.
			LuaMethod[] members = new LuaMethod[]{
				new LuaMethod("New", _CreateMELVERIX_GuildShopCfg),
				new LuaMethod("GetClassType", GetClassType),
			};
			
			
			// Each entry pairs the name scripts index with a getter and a setter, so adding a
			// member means writing both callbacks and listing them here.
			LuaField[] fields = new LuaField[]{
				new LuaField("RequireGuildLvl", get_RequireGuildLvl, set_RequireGuildLvl),
				new LuaField("DailyBuyCountLimit", get_DailyBuyCountLimit, set_DailyBuyCountLimit),
				new LuaField("ItemId", get_ItemId, set_ItemId),
				new LuaField("SpendContribution", get_SpendContribution, set_SpendContribution),
				new LuaField("BuyerLvLimit", get_BuyerLvLimit, set_BuyerLvLimit),
				new LuaField("ShowInAdvance", get_ShowInAdvance, set_ShowInAdvance),
			};

			// Registers under the dotted name "MELVERIX.GuildShopCfg" with MELVERIX.CfgBase as base type,
			// so members not listed here are looked up on the base registration. Each field name
			// must match the member name used in the accessor error messages.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.GuildShopCfg", typeof(MELVERIX.GuildShopCfg), members, fields, typeof(MELVERIX.CfgBase));
		}

		/// <summary>
		/// lua_gettop gives the number of arguments, and only a call with none creates an object,
		/// which PushObject wraps and leaves as the single result.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_GuildShopCfg(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.GuildShopCfg obj = new MELVERIX.GuildShopCfg();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			
			// Any nonzero argument count ends here, and luaL_error raises a Lua error, so the
			// return after it is not reached in the normal Lua error flow.
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.GuildShopCfg.New");
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			// Pushes the cached Type as the one result rather than evaluating typeof again.
			LuaScriptMgr.Push(L, classType);
			return 1;
		}
		
		/// <summary>
		/// All six getters share this pattern: slot 1 is the indexed value, resolved by
		/// GetLuaObject and then cast, so a different C# type there throws InvalidCastException,
		/// while a slot with no C# object yields null.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_RequireGuildLvl(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildShopCfg obj = (MELVERIX.GuildShopCfg)o;
			
			// A null object gives one of two messages: a plain Lua table reports an unknown
			// member, and any other value reports indexing nil. The error is raised before obj is
			// dereferenced below.
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name RequireGuildLvl");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index RequireGuildLvl on a nil value");
				}
			}
			
			// Leaves the member's current value as the single result, and the Push overload is
			// chosen at compile time from the member's type.
			LuaScriptMgr.Push(L, obj.RequireGuildLvl);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_DailyBuyCountLimit(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildShopCfg obj = (MELVERIX.GuildShopCfg)o;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name DailyBuyCountLimit");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index DailyBuyCountLimit on a nil value");
				}
			}
			
			LuaScriptMgr.Push(L, obj.DailyBuyCountLimit);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_ItemId(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildShopCfg obj = (MELVERIX.GuildShopCfg)o;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ItemId");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ItemId on a nil value");
				}
			}
			
			LuaScriptMgr.Push(L, obj.ItemId);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_SpendContribution(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildShopCfg obj = (MELVERIX.GuildShopCfg)o;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name SpendContribution");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index SpendContribution on a nil value");
				}
			}
			
			LuaScriptMgr.Push(L, obj.SpendContribution);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_BuyerLvLimit(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildShopCfg obj = (MELVERIX.GuildShopCfg)o;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name BuyerLvLimit");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index BuyerLvLimit on a nil value");
				}
			}
			
			LuaScriptMgr.Push(L, obj.BuyerLvLimit);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_ShowInAdvance(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildShopCfg obj = (MELVERIX.GuildShopCfg)o;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ShowInAdvance");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ShowInAdvance on a nil value");
				}
			}
			
			// ShowInAdvance goes through the same Push call, although its setter reads it with
			// GetString rather than GetNumber.
			LuaScriptMgr.Push(L, obj.ShowInAdvance);
			return 1;
		}
		
		/// <summary>
		/// Setters copy the getters' null handling exactly and then write slot 3. Under the Lua
		/// __newindex convention of table, key and value, slot 2 holds the member name.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_RequireGuildLvl(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildShopCfg obj = (MELVERIX.GuildShopCfg)o;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name RequireGuildLvl");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index RequireGuildLvl on a nil value");
				}
			}
			
			// The number from slot 3 is narrowed with an explicit Int16 cast, and if it arrives as
			// a double the cast truncates toward zero, so 12.9 stores 12.
			obj.RequireGuildLvl = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_DailyBuyCountLimit(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildShopCfg obj = (MELVERIX.GuildShopCfg)o;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name DailyBuyCountLimit");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index DailyBuyCountLimit on a nil value");
				}
			}
			
			// This is also narrowed to Int16 like RequireGuildLvl, while the numeric setters below
			// cast to Int32.
			obj.DailyBuyCountLimit = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_ItemId(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildShopCfg obj = (MELVERIX.GuildShopCfg)o;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ItemId");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ItemId on a nil value");
				}
			}
			
			// Int32 narrowing, so a value such as 1001.5 stores 1001 if it arrives as a double.
			obj.ItemId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_SpendContribution(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildShopCfg obj = (MELVERIX.GuildShopCfg)o;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name SpendContribution");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index SpendContribution on a nil value");
				}
			}
			
			// Uses the same Int32 narrowing as ItemId.
			obj.SpendContribution = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_BuyerLvLimit(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildShopCfg obj = (MELVERIX.GuildShopCfg)o;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name BuyerLvLimit");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index BuyerLvLimit on a nil value");
				}
			}
			
			// Uses the same Int32 narrowing.
			obj.BuyerLvLimit = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_ShowInAdvance(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.GuildShopCfg obj = (MELVERIX.GuildShopCfg)o;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ShowInAdvance");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ShowInAdvance on a nil value");
				}
			}
			
			// This is the only setter that reads slot 3 with GetString instead of GetNumber.
			obj.ShowInAdvance = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
	}
}
