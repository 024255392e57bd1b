/*
 * Connects MELVERIX.AnimationCfg to Lua. Register builds tables that pair Lua names with static
 * callbacks and passes them to LuaScriptMgr.RegisterLib. After that, every script access lands in
 * one of these callbacks. Each callback reads its inputs from numbered stack slots, reads or
 * changes the object, pushes any result and returns how many values it pushed. Field callbacks
 * take the object from slot 1, turn a null lookup into a Lua error, and setters take the new value
 * from slot 3. Method callbacks check the argument count before they resolve self through
 * GetNetObjectSelf. The only shared state is the cached classType.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// Exposes MELVERIX.AnimationCfg to Lua scripts: a constructor, the class type, four helper methods
	/// and fourteen fields. Every entry point follows the Lua C function convention, taking the
	/// state and returning how many results it pushed.
	/// </summary>
	public class MELVERIX_AnimationCfgWrap
	{
		/// <summary>
		/// The constructor has no body and nothing in the class uses an instance, since every
		/// callback and Register are static.
		/// </summary>
		public MELVERIX_AnimationCfgWrap()
		{
		}

		/// <summary>
		/// Set once when the type loads. GetClassType pushes this same Type object on every call,
		/// so the class is not looked up again each time.
		/// </summary>
		private static Type classType = typeof(MELVERIX.AnimationCfg);

		/// <summary>
		/// Builds the method and field tables and registers them under the name "MELVERIX.AnimationCfg"
		/// with MELVERIX.CfgBase as the base type. The Lua-visible names are the strings here, so
		/// renaming a C# member does not change what scripts call unless the string changes too.
		/// </summary>
		public static void Register(IntPtr L)
		{
			// Each entry pairs the name a script calls with the callback that runs. "New" maps to
			// the creation callback below, not to a member of MELVERIX.AnimationCfg.
			// InitAnimationFx is listed beside the instance methods although it is called without
			// self.
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("ParseSelfClass", ParseSelfClass),
				new LuaMethod("GetAnimationAnim", GetAnimationAnim),
				new LuaMethod("GetBonePath", GetBonePath),
				new LuaMethod("InitAnimationFx", InitAnimationFx),
				new LuaMethod("New", _CreateMELVERIX_AnimationCfg),
				new LuaMethod("GetClassType", GetClassType),
			};
			// Each field names a getter and a setter callback. listFx has null in the setter
			// position, so no callback here handles an assignment to it, and scripts only read it.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("DicAnimation", get_DicAnimation, set_DicAnimation),
				new LuaField("DicBones", get_DicBones, set_DicBones),
				new LuaField("InitDegree", get_InitDegree, set_InitDegree),
				new LuaField("Width", get_Width, set_Width),
				new LuaField("Height", get_Height, set_Height),
				new LuaField("Collider", get_Collider, set_Collider),
				new LuaField("Shadow", get_Shadow, set_Shadow),
				new LuaField("HeightOffset", get_HeightOffset, set_HeightOffset),
				new LuaField("Fx", get_Fx, set_Fx),
				new LuaField("RootBone", get_RootBone, set_RootBone),
				new LuaField("OtherBone", get_OtherBone, set_OtherBone),
				new LuaField("Model", get_Model, set_Model),
				new LuaField("Animation", get_Animation, set_Animation),
				new LuaField("listFx", get_listFx, null),
			};

			// The private callbacks can be reached from Lua only through the tables passed here,
			// so scripts can use the class only after Register has run on this state.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.AnimationCfg", typeof(MELVERIX.AnimationCfg), regs, fields, typeof(MELVERIX.CfgBase));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_AnimationCfg(IntPtr L)
		{
			// lua_gettop counts the values on the stack, and here that is the number of arguments
			// given to New.
			int count = LuaDLL.lua_gettop(L);

			// Only the empty call is accepted. New() pushes a fresh object and reports one result,
			// and New with any argument goes to the error branch.
			if (count == 0)
			{
				MELVERIX.AnimationCfg obj = new MELVERIX.AnimationCfg();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_error raises a Lua error and does not return normally, so the script sees
				// the error and not a zero-result call.
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.AnimationCfg.New");
				return 0;
			}
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_DicAnimation(IntPtr L)
		{
			// Slot 1 holds the object being indexed. A null result here is handled below as a
			// failed lookup, not as a value to push.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				// The Lua type of slot 1 picks the message, so a script author can tell a missing
				// member apart from indexing nothing.
				LuaTypes types = LuaDLL.lua_type(L, 1);

				// A plain table in slot 1 means the script indexed a table that has no such
				// member. For example, t.DicAnimation on a table t reports an unknown member name,
				// and nil.DicAnimation gets the nil-index message.
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name DicAnimation");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index DicAnimation on a nil value");
				}
			}

			// This is reached only with a real object, because luaL_error does not return. The
			// dictionary is pushed with PushObject, while the array field listFx below uses
			// PushArray.
			LuaScriptMgr.PushObject(L, obj.DicAnimation);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_DicBones(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name DicBones");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index DicBones on a nil value");
				}
			}

			LuaScriptMgr.PushObject(L, obj.DicBones);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_InitDegree(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name InitDegree");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index InitDegree on a nil value");
				}
			}

			// The Int16 value goes out through Push, like the float and string fields after it.
			// Only the two dictionaries use PushObject.
			LuaScriptMgr.Push(L, obj.InitDegree);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Width(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Width");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Width on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Width);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Height(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Height");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Height);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Collider(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Collider");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Collider on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Collider);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Shadow(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Shadow");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Shadow on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Shadow);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_HeightOffset(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name HeightOffset");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index HeightOffset on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.HeightOffset);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Fx(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Fx");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Fx on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Fx);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_RootBone(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name RootBone");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index RootBone on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.RootBone);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_OtherBone(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name OtherBone");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index OtherBone on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.OtherBone);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_Model(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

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
		private static int get_Animation(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Animation");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Animation on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.Animation);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int get_listFx(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name listFx");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index listFx on a nil value");
				}
			}

			// listFx is the only array field, and it goes out through PushArray. InitAnimationFx
			// sends its array result back the same way.
			LuaScriptMgr.PushArray(L, obj.listFx);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_DicAnimation(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			// Setters repeat the getter's null check. An assignment to a field of nil or of a
			// plain table therefore fails with the same two messages and never reaches the store
			// below.
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name DicAnimation");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index DicAnimation on a nil value");
				}
			}

			// The new value is read from slot 3, and slot 2 is not read here. GetNetObject is
			// given the exact dictionary type, keyed by string and holding
			// MELVERIX.AnimationAnimStruct, that the field is declared with.
			obj.DicAnimation = (System.Collections.Generic.Dictionary<string, MELVERIX.AnimationAnimStruct>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string, MELVERIX.AnimationAnimStruct>));
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_DicBones(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name DicBones");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index DicBones on a nil value");
				}
			}

			// This works like DicAnimation, but the value must be a dictionary that maps strings
			// to strings.
			obj.DicBones = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string, string>));
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_InitDegree(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name InitDegree");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index InitDegree on a nil value");
				}
			}

			// The Lua number is cast to Int16, which drops the fraction toward zero: 90.7 stores
			// 90 and -3.9 stores -3. Values should stay within -32768 to 32767.
			obj.InitDegree = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Width(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Width");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Width on a nil value");
				}
			}

			// The number is narrowed to float, which keeps about seven significant digits. Height,
			// Collider, Shadow and HeightOffset are stored the same way.
			obj.Width = (float)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Height(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Height");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
				}
			}

			obj.Height = (float)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Collider(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Collider");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Collider on a nil value");
				}
			}

			obj.Collider = (float)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Shadow(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Shadow");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Shadow on a nil value");
				}
			}

			obj.Shadow = (float)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_HeightOffset(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name HeightOffset");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index HeightOffset on a nil value");
				}
			}

			obj.HeightOffset = (float)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Fx(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Fx");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Fx on a nil value");
				}
			}

			// Fx is read from slot 3 with GetString. RootBone, OtherBone, Model and Animation are
			// set by the same call, while the method callbacks read their string arguments with
			// GetLuaString.
			obj.Fx = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_RootBone(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name RootBone");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index RootBone on a nil value");
				}
			}

			obj.RootBone = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_OtherBone(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name OtherBone");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index OtherBone on a nil value");
				}
			}

			obj.OtherBone = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Model(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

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

			obj.Model = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int set_Animation(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name Animation");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index Animation on a nil value");
				}
			}

			obj.Animation = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int ParseSelfClass(IntPtr L)
		{
			// Called as a method with the object as self, so it takes exactly one argument.
			// GetNetObjectSelf checks that slot 1 really is an MELVERIX.AnimationCfg before the cast.
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.AnimationCfg");
			// ParseSelfClass returns nothing, so the callback reports zero results.
			obj.ParseSelfClass();
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int GetAnimationAnim(IntPtr L)
		{
			// Two arguments are needed: the object as self in slot 1 and a string in slot 2.
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.AnimationCfg");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// The result has the same type as the values in DicAnimation and is pushed the same
			// way, through PushObject.
			MELVERIX.AnimationAnimStruct o = obj.GetAnimationAnim(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int GetBonePath(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.AnimationCfg obj = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.AnimationCfg");
			// Slot 2 is read as the string passed on to GetBonePath. The string result is then
			// pushed as the single return value.
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string o = obj.GetBonePath(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int InitAnimationFx(IntPtr L)
		{
			// InitAnimationFx is static, so no self is expected. Slot 1 is the array and slot 2
			// the string. A colon-style call would pass three values and would not match the count
			// of two.
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.AnimationFxStruct[] arg0 = (MELVERIX.AnimationFxStruct[])LuaScriptMgr.GetNetObject(L, 1, typeof(MELVERIX.AnimationFxStruct[]));
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			// arg0 is passed by ref, so the method may swap in a different array. The push below
			// sends back whatever arg0 holds after the call, and scripts should keep that returned
			// array, not the one they passed in.
			MELVERIX.AnimationCfg.InitAnimationFx(ref arg0, arg1);
			LuaScriptMgr.PushArray(L, arg0);
			return 1;
		}
	}
}
