/*
 * Exposes ProtoBuf.GuildMemberBasicDto to Lua scripts as a library with a zero-argument
 * constructor, a type query and fifteen read/write fields. Register passes the method table and
 * the field accessor table to LuaScriptMgr.RegisterLib. After that, scripts reach the accessors
 * through the names registered here. Each getter takes the wrapped object from stack slot 1 and
 * pushes one field value. Each setter takes the object from slot 1 and the new value from slot 3,
 * writes it into the object and pushes nothing. The only shared state is the cached Type in
 * classType.
 */
using System;

namespace LuaInterface
{
	/// <summary>
	/// Holds no instance data: every member is static and works only through the Lua state pointer
	/// passed in. The same callbacks therefore serve whichever state calls them.
	/// </summary>
	public class ProtoBuf_GuildMemberBasicDtoWrap
	{
		/// <summary>
		/// Evaluated once when the class is initialised. GetClassType hands this same Type object
		/// back on every call instead of looking it up again.
		/// </summary>
		private static Type classType = typeof(ProtoBuf.GuildMemberBasicDto);

		/// <summary>
		/// Builds the method and field tables and registers them in one call. A script can use the
		/// type only on a state where this has run.
		/// </summary>
		public static void Register(IntPtr L)
		{
			// Each entry binds a Lua-visible name to a static callback. New is the only way
			// scripts can construct the object, and GetClassType exposes the CLR Type itself.
			LuaMethod[] methods = new LuaMethod[]
			{
				new LuaMethod("New", _CreateProtoBuf_GuildMemberBasicDto),
				new LuaMethod("GetClassType", GetClassType),
			};

			// Every entry supplies both a getter and a setter, so all fifteen fields are readable
			// and writable from Lua. The name string is what scripts write after the dot. The
			// callbacks decide which C# member is actually touched.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("player_id", get_player_id, set_player_id),
				new LuaField("profession", get_profession, set_profession),
				new LuaField("level", get_level, set_level),
				new LuaField("name", get_name, set_name),
				new LuaField("position", get_position, set_position),
				new LuaField("weekly_get_guild_gold", get_weekly_get_guild_gold, set_weekly_get_guild_gold),
				new LuaField("weekly_get_build_degree", get_weekly_get_build_degree, set_weekly_get_build_degree),
				new LuaField("online", get_online, set_online),
				new LuaField("offline_time", get_offline_time, set_offline_time),
				new LuaField("total_guild_gold", get_total_guild_gold, set_total_guild_gold),
				new LuaField("total_guild_build_degree", get_total_guild_build_degree, set_total_guild_build_degree),
				new LuaField("contribution", get_contribution, set_contribution),
				new LuaField("total_contribution", get_total_contribution, set_total_contribution),
				new LuaField("join_time", get_join_time, set_join_time),
				new LuaField("title_index", get_title_index, set_title_index),
			};

			// The string is the name scripts use for the library. Passing typeof(object) as the
			// last argument names no other wrapped class as the parent type.
			LuaScriptMgr.RegisterLib(L, "ProtoBuf.GuildMemberBasicDto", typeof(ProtoBuf.GuildMemberBasicDto), methods, fields, typeof(object));
		}

		/// <summary>
		/// The attribute marks the method as a callback that native Lua code may invoke.
		/// Ahead-of-time compiled Mono builds need this for methods handed to native code as
		/// delegates.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int _CreateProtoBuf_GuildMemberBasicDto(IntPtr L)
		{
			// lua_gettop gives the number of values on this call's stack, which here is the number
			// of arguments the script passed to New.
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments is accepted. A call such as New(5) gives count 1,
			// skips this block and reaches the error below.
			if (count == 0)
			{
				ProtoBuf.GuildMemberBasicDto obj = new ProtoBuf.GuildMemberBasicDto();
				// The new instance is pushed as a Lua-side object. The return value of 1 tells Lua
				// that exactly one result is on the stack.
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}

			// luaL_error raises a Lua error carrying this message. The return after it exists so
			// the method yields a value on every path, and 0 means no results.
			LuaDLL.luaL_error(L, "invalid arguments to method: ProtoBuf.GuildMemberBasicDto.New");
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			// Pushes the cached classType rather than calling typeof again. It returns one result,
			// like every getter.
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		/// <summary>
		/// Handles a read of player_id. It follows the same steps as every other getter here: fetch
		/// the object from slot 1, report an error if there is none, then push one value and return
		/// 1.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_player_id(IntPtr L)
		{
			// Slot 1 holds the object the script is reading from. The same slot is read in every
			// getter and setter.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			// A null reference passes through the cast unchanged and is caught by the check below.
			// A non-null value of some other CLR type throws InvalidCastException here, before
			// that check.
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			// The message depends on what sits in slot 1. A Lua table is reported as having no
			// member of this name; any other value, including nil, is reported as indexing a nil
			// value.
			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name player_id");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index player_id on a nil value");
				}
			}

			// Pushes the current field value and returns 1, so the read yields exactly one value
			// to Lua.
			LuaScriptMgr.Push(L, obj.player_id);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_profession(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name profession");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index profession on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.profession);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_level(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name level");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index level on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.level);
			return 1;
		}

		/// <summary>
		/// Same steps as get_player_id, but name is pushed as a string rather than a number.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_name(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name name");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index name on a nil value");
				}
			}

			// The string object from the DTO is handed to Push as is. Whatever the DTO holds at
			// this moment is what the script receives.
			LuaScriptMgr.Push(L, obj.name);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_position(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name position");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index position on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.position);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_weekly_get_guild_gold(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name weekly_get_guild_gold");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index weekly_get_guild_gold on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.weekly_get_guild_gold);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_weekly_get_build_degree(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name weekly_get_build_degree");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index weekly_get_build_degree on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.weekly_get_build_degree);
			return 1;
		}

		/// <summary>
		/// Reads the online flag. Unlike the numeric getters, the value pushed is a bool.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_online(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name online");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index online on a nil value");
				}
			}

			// Push receives the bool directly, with no conversion in this method.
			LuaScriptMgr.Push(L, obj.online);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_offline_time(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name offline_time");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index offline_time on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.offline_time);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_total_guild_gold(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name total_guild_gold");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index total_guild_gold on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.total_guild_gold);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_total_guild_build_degree(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name total_guild_build_degree");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index total_guild_build_degree on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.total_guild_build_degree);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_contribution(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name contribution");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index contribution on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.contribution);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_total_contribution(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name total_contribution");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index total_contribution on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.total_contribution);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_join_time(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name join_time");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index join_time on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.join_time);
			return 1;
		}

		/// <summary>
		/// This is the last getter. Its error strings mention title_index so that a failed read
		/// names the field the script used.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int get_title_index(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name title_index");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index title_index on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.title_index);
			return 1;
		}

		/// <summary>
		/// Handles an assignment to player_id. Every setter repeats the getter's null handling on
		/// slot 1, then reads the new value from slot 3. Slot 2 is not read here.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_player_id(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name player_id");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index player_id on a nil value");
				}
			}

			// The (int) cast drops any fraction the Lua number carries, so 3.9 is stored as 3 and
			// -2.5 as -2. C# gives no defined result for values outside the int range. Returning 0
			// tells Lua the assignment produces no values.
			obj.player_id = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_profession(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name profession");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index profession on a nil value");
				}
			}

			// Same truncating conversion as player_id: a script that writes 7.0 stores 7.
			obj.profession = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_level(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name level");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index level on a nil value");
				}
			}

			// level goes through the same number-to-int conversion, so fractional levels cannot be
			// stored.
			obj.level = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_name(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name name");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index name on a nil value");
				}
			}

			// name is the only field read with GetString rather than GetNumber. The resulting
			// string is assigned to the DTO without further checks.
			obj.name = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_position(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name position");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index position on a nil value");
				}
			}

			// position is stored as an int after truncation, like the other numeric fields.
			obj.position = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_weekly_get_guild_gold(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name weekly_get_guild_gold");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index weekly_get_guild_gold on a nil value");
				}
			}

			// The weekly gold counter is overwritten outright: the value from slot 3 replaces the
			// old one and is not added to it.
			obj.weekly_get_guild_gold = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_weekly_get_build_degree(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name weekly_get_build_degree");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index weekly_get_build_degree on a nil value");
				}
			}

			obj.weekly_get_build_degree = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_online(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name online");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index online on a nil value");
				}
			}

			// online is read with GetBoolean instead of a numeric conversion, matching the bool
			// pushed by get_online.
			obj.online = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_offline_time(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name offline_time");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index offline_time on a nil value");
				}
			}

			// offline_time is stored as an int like the other numeric fields, so any fraction in
			// the script's value is dropped.
			obj.offline_time = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_total_guild_gold(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name total_guild_gold");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index total_guild_gold on a nil value");
				}
			}

			// The total gold value replaces the previous total; this setter does no accumulation.
			obj.total_guild_gold = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_total_guild_build_degree(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name total_guild_build_degree");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index total_guild_build_degree on a nil value");
				}
			}

			obj.total_guild_build_degree = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_contribution(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name contribution");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index contribution on a nil value");
				}
			}

			// contribution and total_contribution are written by separate setters. Assigning one
			// does not change the other.
			obj.contribution = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_total_contribution(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name total_contribution");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index total_contribution on a nil value");
				}
			}

			obj.total_contribution = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_join_time(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name join_time");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index join_time on a nil value");
				}
			}

			// join_time is truncated to int in the same way as offline_time.
			obj.join_time = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int set_title_index(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			ProtoBuf.GuildMemberBasicDto obj = (ProtoBuf.GuildMemberBasicDto)o;

			if (obj == null)
			{
				LuaTypes t = LuaDLL.lua_type(L, 1);

				if (t == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name title_index");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index title_index on a nil value");
				}
			}

			// The last setter; it writes title_index with the same truncating conversion and
			// pushes no result.
			obj.title_index = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}
	}
}
