/*
 * Exposes MELVERIX.HelpLibCfg to Lua through the same callback pattern: a zero-argument
 * constructor, a type query, and one getter/setter pair for HelpId. The pair resolves the object
 * from stack slot 1 and raises a Lua error when that slot holds no instance.
 */
using System;
using LuaInterface;
using UnityEngine;

namespace LuaInterface
{
	public class MELVERIX_HelpLibCfgWrap
	{
		public MELVERIX_HelpLibCfgWrap()
		{
		}
		/// <summary>
		/// Computed once, so GetClassType pushes the same Type on every call.
		/// </summary>
		static Type classType = typeof(MELVERIX.HelpLibCfg);


		/// <summary>
		/// Registers "MELVERIX.HelpLibCfg" with MELVERIX.CfgBase as its base type. HelpId is the only field
		/// exposed directly here.
		/// </summary>
		public static void Register(System.IntPtr L)
		{
			LuaMethod[] members = new LuaMethod[]{
				new LuaMethod("New", _CreateMELVERIX_HelpLibCfg),
				new LuaMethod("GetClassType", GetClassType),
			};
			
			
			LuaField[] fields = new LuaField[]{
				new LuaField("HelpId", get_HelpId, set_HelpId),
			};

			LuaScriptMgr.RegisterLib(L, "MELVERIX.HelpLibCfg", typeof(MELVERIX.HelpLibCfg), members, fields, typeof(MELVERIX.CfgBase));
		}

		/// <summary>
		/// Only a call with zero arguments creates and pushes an object, and any other count raises
		/// a Lua error naming HelpLibCfg.New.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_HelpLibCfg(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.HelpLibCfg obj = new MELVERIX.HelpLibCfg();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.HelpLibCfg.New");
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_HelpId(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.HelpLibCfg obj = (MELVERIX.HelpLibCfg)o;
			
			// A plain table reports an unknown member and other values report indexing nil, and
			// the error is raised before obj is dereferenced.
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name HelpId");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index HelpId on a nil value");
				}
			}
			
			LuaScriptMgr.Push(L, obj.HelpId);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_HelpId(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.HelpLibCfg obj = (MELVERIX.HelpLibCfg)o;
			
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name HelpId");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index HelpId on a nil value");
				}
			}
			
			// Slot 3 holds the assigned value, and the Int32 cast truncates toward zero if it
			// arrives as a double, so 7.9 stores 7.
			obj.HelpId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
	}
}
