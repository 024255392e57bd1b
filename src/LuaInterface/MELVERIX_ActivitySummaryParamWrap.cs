/*
 * Makes MELVERIX.ActivitySummaryParam usable from Lua. Register hands LuaScriptMgr.RegisterLib two
 * library functions and eight getter/setter pairs under the type's full dotted name. Each callback
 * is static, gets only the raw Lua state pointer, and talks to Lua through stack slots. Getters
 * read the instance from slot 1 and push one value. Setters read the instance from slot 1 and the
 * new value from slot 3. The only shared state is the static classType, which GetClassType
 * returns.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// Exposes MELVERIX.ActivitySummaryParam to Lua as a library of the same name, with a no-argument
	/// constructor, a type accessor and eight read/write fields.
	/// </summary>
	public class MELVERIX_ActivitySummaryParamWrap
	{
		public MELVERIX_ActivitySummaryParamWrap()
		{
		}

		/// <summary>
		/// Cached Type handed back to Lua by GetClassType; it is the same type passed to
		/// RegisterLib below.
		/// </summary>
		private static Type classType = typeof(MELVERIX.ActivitySummaryParam);

		/// <summary>
		/// Must run before any Lua script touches MELVERIX.ActivitySummaryParam, since the library
		/// table and its field accessors only exist once this registers them.
		/// </summary>
		public static void Register(IntPtr L)
		{
			// Library-level functions keyed by the names Lua scripts call: New builds an instance
			// and GetClassType returns classType.
			var functions = new LuaMethod[]
			{
					new LuaMethod("New", _CreateMELVERIX_ActivitySummaryParam),
					new LuaMethod("GetClassType", GetClassType)
			};

			// Each entry binds one Lua-visible name to a getter and a setter callback; both must
			// match the LuaCSFunction shape and carry the callback attribute used below.
			var fields = new LuaField[]
			{
					new LuaField("Cfg", get_Cfg, set_Cfg),
					new LuaField("isUnlock", get_isUnlock, set_isUnlock),
					new LuaField("hasNewRemind", get_hasNewRemind, set_hasNewRemind),
					new LuaField("hasLeftCount", get_hasLeftCount, set_hasLeftCount),
					new LuaField("desc", get_desc, set_desc),
					new LuaField("desc1", get_desc1, set_desc1),
					new LuaField("leftOpenTime", get_leftOpenTime, set_leftOpenTime),
					new LuaField("isRealOpen", get_isRealOpen, set_isRealOpen),
			};

			// The final argument, typeof(object), is passed as the base type, and the library name
			// is the full dotted type name that Lua code indexes.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.ActivitySummaryParam", typeof(MELVERIX.ActivitySummaryParam), functions, fields, typeof(object));
		}

		/// <summary>
		/// Creates an instance only when Lua passes no arguments: lua_gettop returns 0, one object
		/// is pushed, and 1 tells Lua one result is on the stack. A call like New(5) makes count 1
		/// and falls through to the error.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_ActivitySummaryParam(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.ActivitySummaryParam obj = new MELVERIX.ActivitySummaryParam();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}

			// luaL_error raises a Lua error and does not return normally, so the return after it
			// only satisfies the C# compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.ActivitySummaryParam.New");
			return 0;
		}

		/// <summary>
		/// Takes no arguments, pushes the cached classType and reports one result.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Cfg(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			// When slot 1 yields no instance, the message depends on the Lua type in that slot: a
			// table gets "unknown member name", and anything else gets "attempt to index ... on a
			// nil value". Every accessor in this file repeats this branch with its own field name.
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Cfg");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Cfg on a nil value");
				}
			}

			// Cfg is pushed with PushObject, the only reference field here; the bool, string and
			// int fields below go through Push.
			LuaScriptMgr.PushObject(L, obj.Cfg);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_isUnlock(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name isUnlock");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index isUnlock on a nil value");
				}
			}

			// Same null handling as get_Cfg; the bool is pushed as the single result.
			LuaScriptMgr.Push(L, obj.isUnlock);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_hasNewRemind(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name hasNewRemind");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index hasNewRemind on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.hasNewRemind);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_hasLeftCount(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name hasLeftCount");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index hasLeftCount on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.hasLeftCount);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_desc(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name desc");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index desc on a nil value");
				}
			}

			// desc is pushed as a string through Push; desc1 below does the same.
			LuaScriptMgr.Push(L, obj.desc);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_desc1(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name desc1");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index desc1 on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.desc1);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_leftOpenTime(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name leftOpenTime");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index leftOpenTime on a nil value");
				}
			}

			// leftOpenTime is pushed through Push as its stored int.
			LuaScriptMgr.Push(L, obj.leftOpenTime);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_isRealOpen(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name isRealOpen");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index isRealOpen on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.isRealOpen);
			return 1;
		}

		/// <summary>
		/// Setter for Cfg: slot 1 is the instance and slot 3 the new value, while slot 2 is never
		/// read. It returns 0 because nothing is pushed back.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Cfg(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Cfg");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Cfg on a nil value");
				}
			}

			// The value is requested from GetNetObject as MELVERIX.ActivitySummaryCfg and then
			// cast to that type before assignment.
			obj.Cfg = (MELVERIX.ActivitySummaryCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.ActivitySummaryCfg));
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_isUnlock(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name isUnlock");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index isUnlock on a nil value");
				}
			}

			// GetBoolean reads slot 3; hasNewRemind, hasLeftCount and isRealOpen are set by the
			// same call in their own setters.
			obj.isUnlock = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_hasNewRemind(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name hasNewRemind");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index hasNewRemind on a nil value");
				}
			}

			obj.hasNewRemind = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_hasLeftCount(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name hasLeftCount");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index hasLeftCount on a nil value");
				}
			}

			obj.hasLeftCount = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_desc(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name desc");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index desc on a nil value");
				}
			}

			// desc and desc1 both take the slot 3 value through GetString.
			obj.desc = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_desc1(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name desc1");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index desc1 on a nil value");
				}
			}

			obj.desc1 = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_leftOpenTime(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name leftOpenTime");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index leftOpenTime on a nil value");
				}
			}

			// The number from slot 3 is cast to int, which drops any fraction toward zero: 12.9
			// stores 12 and -1.5 stores -1.
			obj.leftOpenTime = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_isRealOpen(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.ActivitySummaryParam obj = (MELVERIX.ActivitySummaryParam)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name isRealOpen");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index isRealOpen on a nil value");
				}
			}

			// Last setter; like the others it returns 0, so a Lua assignment gets no result back.
			obj.isRealOpen = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}
	}
}
