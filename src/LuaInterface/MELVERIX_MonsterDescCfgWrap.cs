/*
 * Exposes MELVERIX.MonsterDescCfg to Lua scripts through static callbacks that Register hands to
 * LuaScriptMgr.RegisterLib, along with the type and its base, MELVERIX.CfgBase. Register has to
 * run on a Lua state before scripts on that state can call New or GetClassType, or read and write
 * the six listed fields. Each field accessor first recovers the C# object from stack slot 1 and
 * raises a Lua error with a field-specific message when none is found. Getters push one value and
 * return 1. Setters convert the value in stack slot 3 to the field's C# type, store it and return
 * 0.
 */
namespace LuaInterface
{
	using System;

	/// <summary>
	/// Lua binding for MELVERIX.MonsterDescCfg: a no-argument constructor, the class type, and a
	/// getter/setter pair per field. Every callback follows the uLua C function contract: read
	/// arguments from the Lua stack, push results, and return how many values were pushed.
	/// </summary>
	public class MELVERIX_MonsterDescCfgWrap
	{
		/// <summary>
		/// All bindings are static, so constructing this wrapper sets nothing up, and Register can
		/// be called without an instance.
		/// </summary>
		public MELVERIX_MonsterDescCfgWrap()
		{

		}

		/// <summary>
		/// Cached Type object that GetClassType pushes back to Lua; being static, it is shared by
		/// every Lua state this wrapper is registered on.
		/// </summary>
		private static System.Type classType = typeof(MELVERIX.MonsterDescCfg);

		public static void Register(IntPtr L)
		{
			// Static functions reachable from Lua as MELVERIX.MonsterDescCfg.New() and
			// MELVERIX.MonsterDescCfg.GetClassType().
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("New", _CreateMELVERIX_MonsterDescCfg),
				new LuaMethod("GetClassType", GetClassType),
			};

			// Each entry pairs the name Lua code uses after the dot with a getter and a setter;
			// scripts see only this string, so renaming it changes the script-facing API even if
			// the C# member stays the same.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("Quality", get_Quality, set_Quality),
				new LuaField("Model", get_Model, set_Model),
				new LuaField("IsBoss", get_IsBoss, set_IsBoss),
				new LuaField("DeadDropEffect", get_DeadDropEffect, set_DeadDropEffect),
				new LuaField("Scale", get_Scale, set_Scale),
				new LuaField("ProloguePara", get_ProloguePara, set_ProloguePara),
			};

			// Registration uses the dotted string as the library name and passes CfgBase as the
			// base type; the regs and fields arrays built above are the members this call
			// receives.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.MonsterDescCfg", typeof(MELVERIX.MonsterDescCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_MonsterDescCfg(IntPtr L)
		{
			// lua_gettop gives the number of values on the stack, which here is the number of
			// arguments passed to New.
			int count = LuaDLL.lua_gettop(L);

			// Only the zero-argument form is supported: New() creates a default MonsterDescCfg and
			// pushes it as the single return value.
			if (count == 0)
			{
				MELVERIX.MonsterDescCfg obj = new MELVERIX.MonsterDescCfg();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}

			// Any argument, even an explicit nil, makes count nonzero and lands here; a
			// colon-style call passes the class table as an argument and fails the same way.
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.MonsterDescCfg.New");
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Quality(IntPtr L)
		{
			// Slot 1 holds the receiver of the field access, and GetLuaObject maps it back to a C#
			// object; an object of another C# type would make the cast throw rather than yield
			// null.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterDescCfg obj = (MELVERIX.MonsterDescCfg)o;

			// A null result means slot 1 did not resolve to an object, for example a field read on
			// nil.
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				// A table in slot 1 that is not a wrapped instance gets the unknown-member
				// message, while nil and every other non-table type get the nil-index message.
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Quality");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Quality);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Model(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterDescCfg obj = (MELVERIX.MonsterDescCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Model");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Model on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Model);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_IsBoss(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterDescCfg obj = (MELVERIX.MonsterDescCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name IsBoss");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index IsBoss on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.IsBoss);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_DeadDropEffect(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterDescCfg obj = (MELVERIX.MonsterDescCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name DeadDropEffect");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index DeadDropEffect on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.DeadDropEffect);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Scale(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterDescCfg obj = (MELVERIX.MonsterDescCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Scale");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Scale on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Scale);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_ProloguePara(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterDescCfg obj = (MELVERIX.MonsterDescCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ProloguePara");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ProloguePara on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.ProloguePara);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Quality(IntPtr L)
		{
			// Setters use the same receiver check as getters; slot 2 is not read, and the new
			// value is taken from slot 3.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterDescCfg obj = (MELVERIX.MonsterDescCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Quality");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
				}
			}

			// GetNumber returns a double, which the cast truncates toward zero: 3.9 becomes 3 and
			// -2.7 becomes -2. Values outside -32768..32767, such as 40000, are not clamped and
			// give an unspecified result in an unchecked context.
			obj.Quality = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Model(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterDescCfg obj = (MELVERIX.MonsterDescCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Model");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Model on a nil value");
				}
			}

			// Model uses the same Int16 truncation as Quality, so 7.5 is stored as 7.
			obj.Model = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_IsBoss(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterDescCfg obj = (MELVERIX.MonsterDescCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name IsBoss");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index IsBoss on a nil value");
				}
			}

			// IsBoss is stored as Int16, so scripts set it with a number such as 0 or 1 rather
			// than a boolean; 1.0 is stored as 1.
			obj.IsBoss = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_DeadDropEffect(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterDescCfg obj = (MELVERIX.MonsterDescCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name DeadDropEffect");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index DeadDropEffect on a nil value");
				}
			}

			// DeadDropEffect follows the same Int16 conversion; -0.5 truncates to 0.
			obj.DeadDropEffect = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Scale(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterDescCfg obj = (MELVERIX.MonsterDescCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Scale");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Scale on a nil value");
				}
			}

			// The Lua number is a double narrowed to float, so 0.1 is stored as the nearest float,
			// about 0.100000001, and magnitudes beyond float range become infinity.
			obj.Scale = (float)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_ProloguePara(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.MonsterDescCfg obj = (MELVERIX.MonsterDescCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ProloguePara");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ProloguePara on a nil value");
				}
			}

			// ProloguePara takes the string in slot 3 through GetString; unlike the numeric
			// setters, it applies no narrowing cast.
			obj.ProloguePara = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
	}
}
