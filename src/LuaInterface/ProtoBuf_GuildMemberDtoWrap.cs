/*
 * Exposes ProtoBuf.GuildMemberDto to Lua scripts through the LuaScriptMgr binding layer. Register
 * hands the binder a constructor, a type query and seven field accessors under the Lua name
 * "ProtoBuf.GuildMemberDto". Every accessor takes the target object from stack slot 1 and reports
 * a Lua error when that slot does not resolve to an object. Getters push the field and return 1
 * result, while setters read the new value from slot 3 and return 0 results.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

namespace LuaInterface
{
	public class ProtoBuf_GuildMemberDtoWrap
	{
		/// <summary>
		/// Must run against the Lua state before scripts touch ProtoBuf.GuildMemberDto, since the
		/// Lua name, methods and fields exist only after RegisterLib has processed these tables.
		/// </summary>
		public static void Register(IntPtr L)
		{
			// Lua-callable functions on the type: "New" builds an instance and "GetClassType"
			// returns its System.Type.
			LuaMethod[] methods = new LuaMethod[]
			{
				new LuaMethod("New", _CreateProtoBuf_GuildMemberDto),
				new LuaMethod("GetClassType", GetClassType),
			};

			// Each entry pairs a Lua field name with its getter and setter below, so adding a DTO
			// field means adding both callbacks and one entry here.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("member_basic_info", get_member_basic_info, set_member_basic_info),
				new LuaField("blessing_cfg_id", get_blessing_cfg_id, set_blessing_cfg_id),
				new LuaField("courage_tree_level", get_courage_tree_level, set_courage_tree_level),
				new LuaField("wisdom_tree_level", get_wisdom_tree_level, set_wisdom_tree_level),
				new LuaField("justice_tree_level", get_justice_tree_level, set_justice_tree_level),
				new LuaField("weekly_contribution", get_weekly_contribution, set_weekly_contribution),
				new LuaField("weekly_finished_task_count", get_weekly_finished_task_count, set_weekly_finished_task_count),
			};

			// The last argument registers object as the base type, so nothing else is inherited
			// through this registration.
			LuaScriptMgr.RegisterLib(L, "ProtoBuf.GuildMemberDto", typeof(ProtoBuf.GuildMemberDto), methods, fields, typeof(object));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateProtoBuf_GuildMemberDto(IntPtr L)
		{
			// lua_gettop gives the number of arguments passed to New, and only the zero-argument
			// form is accepted.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ProtoBuf.GuildMemberDto obj = new ProtoBuf.GuildMemberDto();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}

			// Any arguments at all, e.g. New(5), end up here and raise a Lua error naming the
			// method.
			LuaDLL.luaL_error(L, "invalid arguments to method: ProtoBuf.GuildMemberDto.New");
			return 0;
		}

		/// <summary>
		/// Cached once per class so GetClassType pushes the same Type object on every call.
		/// </summary>
		static Type classType = typeof(ProtoBuf.GuildMemberDto);

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_member_basic_info(IntPtr L)
		{
			// Slot 1 holds the receiver whose field is read; slot 2 is not read by this getter.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			// A receiver of another managed type makes this cast throw InvalidCastException, while
			// null passes through to the check below.
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				// The Lua type of slot 1 picks the message: a plain table means the name is not a
				// member, and anything else is reported as indexing nil.
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name member_basic_info");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index member_basic_info on a nil value");
				}
			}

			// PushObject is used because member_basic_info is an object reference, while the
			// integer fields below go through Push.
			LuaScriptMgr.PushObject(L, obj.member_basic_info);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_blessing_cfg_id(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name blessing_cfg_id");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index blessing_cfg_id on a nil value");
				}
			}

			// blessing_cfg_id is pushed as a number, so a Lua read sees a plain numeric value.
			LuaScriptMgr.Push(L, obj.blessing_cfg_id);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_courage_tree_level(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name courage_tree_level");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index courage_tree_level on a nil value");
				}
			}

			// courage_tree_level follows the same receiver check as the other getters before its
			// value is pushed.
			LuaScriptMgr.Push(L, obj.courage_tree_level);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_wisdom_tree_level(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name wisdom_tree_level");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index wisdom_tree_level on a nil value");
				}
			}

			// wisdom_tree_level is pushed as a number with one result returned.
			LuaScriptMgr.Push(L, obj.wisdom_tree_level);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_justice_tree_level(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name justice_tree_level");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index justice_tree_level on a nil value");
				}
			}

			// justice_tree_level is pushed as a number with one result returned.
			LuaScriptMgr.Push(L, obj.justice_tree_level);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_weekly_contribution(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name weekly_contribution");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index weekly_contribution on a nil value");
				}
			}

			// weekly_contribution is pushed as a number with one result returned.
			LuaScriptMgr.Push(L, obj.weekly_contribution);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_weekly_finished_task_count(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name weekly_finished_task_count");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index weekly_finished_task_count on a nil value");
				}
			}

			// weekly_finished_task_count is pushed as a number with one result returned.
			LuaScriptMgr.Push(L, obj.weekly_finished_task_count);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_member_basic_info(IntPtr L)
		{
			// Setters use the same receiver check as getters, so a bad receiver gives the same
			// message whichever way the field is accessed.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name member_basic_info");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index member_basic_info on a nil value");
				}
			}

			// The new value comes from slot 3, with slot 2 left unread; GetNetObject is asked for
			// a GuildMemberBasicDto and its result is cast to that type.
			obj.member_basic_info = (ProtoBuf.GuildMemberBasicDto)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtoBuf.GuildMemberBasicDto));
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_blessing_cfg_id(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name blessing_cfg_id");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index blessing_cfg_id on a nil value");
				}
			}

			// GetNumber returns a double and the int cast truncates toward zero, so assigning 7.9
			// from Lua stores 7 and -2.5 stores -2.
			obj.blessing_cfg_id = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_courage_tree_level(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name courage_tree_level");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index courage_tree_level on a nil value");
				}
			}

			// Same truncation as blessing_cfg_id: a Lua value of 3.0 stores 3.
			obj.courage_tree_level = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_wisdom_tree_level(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name wisdom_tree_level");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index wisdom_tree_level on a nil value");
				}
			}

			// Value taken from slot 3 and truncated to int.
			obj.wisdom_tree_level = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_justice_tree_level(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name justice_tree_level");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index justice_tree_level on a nil value");
				}
			}

			// Value taken from slot 3 and truncated to int.
			obj.justice_tree_level = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_weekly_contribution(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name weekly_contribution");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index weekly_contribution on a nil value");
				}
			}

			// Value taken from slot 3 and truncated to int; a fractional contribution such as
			// 12.75 is stored as 12.
			obj.weekly_contribution = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_weekly_finished_task_count(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberDto obj = (ProtoBuf.GuildMemberDto)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name weekly_finished_task_count");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index weekly_finished_task_count on a nil value");
				}
			}

			// Value taken from slot 3 and truncated to int, and the setter returns 0 because it
			// pushes nothing back to Lua.
			obj.weekly_finished_task_count = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
	}
}
