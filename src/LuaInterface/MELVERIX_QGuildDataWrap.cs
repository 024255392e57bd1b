/*
 * Exposes MELVERIX.QGuildData to Lua scripts as a library of static C# callbacks that Register
 * hands to LuaScriptMgr.RegisterLib, together with MELVERIX.QBaseData as its base type. Calls,
 * field reads and field writes from a script all take the same path: fetch the C# object from
 * stack index 1, check it, call or read or write the matching QGuildData member, then push any
 * result back. The only state held here is the static classType. Getters and setters share a
 * null-check pattern that maps a missing object to one of two error messages, and instance methods
 * instead check the argument count before touching the object.
 */
namespace LuaInterface
{
	using System;
	/// <summary>
	/// Lua binding for MELVERIX.QGuildData. Each static method is a Lua C function: it reads its
	/// arguments from the Lua stack of L and returns how many values it pushed.
	/// </summary>
	public class MELVERIX_QGuildDataWrap
	{
		/// <summary>
		/// Holds no instance state, since every callback and field in the class is static.
		/// </summary>
		public MELVERIX_QGuildDataWrap()
		{
		}

		/// <summary>
		/// Returned to scripts by GetClassType, so Lua code can obtain the C# Type without needing
		/// an instance.
		/// </summary>
		private static Type classType = typeof(MELVERIX.QGuildData);

		/// <summary>
		/// Registers the methods and fields below under the name MELVERIX.QGuildData. It must run
		/// before any script uses that name.
		/// </summary>
		public static void Register(IntPtr L)
		{
			// Each entry pairs a script-visible name with its callback, and only these eight names
			// are callable. "New" maps to _CreateMELVERIX_QGuildData, not to a method named New.
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("ShowMergedPanel", ShowMergedPanel),
				new LuaMethod("ShowInvitePanel", ShowInvitePanel),
				new LuaMethod("UpdateGuildRemind", UpdateGuildRemind),
				new LuaMethod("NeedRemindMemberFull", NeedRemindMemberFull),
				new LuaMethod("ClearRedPacket", ClearRedPacket),
				new LuaMethod("GetTitleString", GetTitleString),
				new LuaMethod("New", _CreateMELVERIX_QGuildData),
				new LuaMethod("GetClassType", GetClassType),
			};

			// Each entry gives a name with a getter and a setter. Instance passes null as its
			// setter, so it has no write callback and stays read-only from Lua.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("MemberListSortType", get_MemberListSortType, set_MemberListSortType),
				new LuaField("TraineeListSortType", get_TraineeListSortType, set_TraineeListSortType),
				new LuaField("MemberDisplayIsType1", get_MemberDisplayIsType1, set_MemberDisplayIsType1),
				new LuaField("TraineeDisplayIsType1", get_TraineeDisplayIsType1, set_TraineeDisplayIsType1),
				new LuaField("ApplyListSortType", get_ApplyListSortType, set_ApplyListSortType),
				new LuaField("ShowBlessRedPoint", get_ShowBlessRedPoint, set_ShowBlessRedPoint),
				new LuaField("ShowApplyListRedPoint", get_ShowApplyListRedPoint, set_ShowApplyListRedPoint),
				new LuaField("NeedUpdateCombatEffect", get_NeedUpdateCombatEffect, set_NeedUpdateCombatEffect),
				new LuaField("isOpenCampFire", get_isOpenCampFire, set_isOpenCampFire),
				new LuaField("Instance", get_Instance, null),
				new LuaField("guildDto", get_guildDto, set_guildDto),
			};

			// Needs both arrays built first, because it takes them as arguments.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.QGuildData", typeof(MELVERIX.QGuildData), regs, fields, typeof(MELVERIX.QBaseData));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QGuildData(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			// New accepts no arguments at all. A call such as MELVERIX.QGuildData.New(5) sees a
			// count of 1 and falls through to the error below.
			if (count == 0)
			{
				// Each call builds a separate object, independent of the one get_Instance returns.
				MELVERIX.QGuildData obj = new MELVERIX.QGuildData();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}

			// luaL_error raises a Lua error carrying this message instead of returning normally to
			// the script.
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QGuildData.New");
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			// Pushes the cached Type itself, not a QGuildData instance.
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_MemberListSortType(IntPtr L)
		{
			// Index 1 holds the object being indexed, and the cast yields null when that slot
			// gives no object.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			// This check is shared by every getter and setter below. If index 1 is a table, the
			// message names an unknown member. For nil or any other non-object value, it reports
			// indexing a nil value.
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name MemberListSortType");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index MemberListSortType on a nil value");
				}
			}

			// Plain values such as this int go through Push, while the object-valued guildDto uses
			// PushObject.
			LuaScriptMgr.Push(L, obj.MemberListSortType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_TraineeListSortType(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name TraineeListSortType");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index TraineeListSortType on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.TraineeListSortType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_MemberDisplayIsType1(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name MemberDisplayIsType1");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index MemberDisplayIsType1 on a nil value");
				}
			}

			// Pushes a bool, which reaches Lua as a boolean.
			LuaScriptMgr.Push(L, obj.MemberDisplayIsType1);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_TraineeDisplayIsType1(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name TraineeDisplayIsType1");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index TraineeDisplayIsType1 on a nil value");
				}
			}

			// Follows the same pattern as MemberDisplayIsType1, but for the trainee display flag.
			LuaScriptMgr.Push(L, obj.TraineeDisplayIsType1);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_ApplyListSortType(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ApplyListSortType");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ApplyListSortType on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.ApplyListSortType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_ShowBlessRedPoint(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ShowBlessRedPoint");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ShowBlessRedPoint on a nil value");
				}
			}

			// The getter only reads the flag. Changing it from Lua goes through
			// set_ShowBlessRedPoint.
			LuaScriptMgr.Push(L, obj.ShowBlessRedPoint);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_ShowApplyListRedPoint(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ShowApplyListRedPoint");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ShowApplyListRedPoint on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.ShowApplyListRedPoint);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_NeedUpdateCombatEffect(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name NeedUpdateCombatEffect");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index NeedUpdateCombatEffect on a nil value");
				}
			}

			// Pushes whatever value the object holds right now, with no recomputation here.
			LuaScriptMgr.Push(L, obj.NeedUpdateCombatEffect);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_isOpenCampFire(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name isOpenCampFire");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index isOpenCampFire on a nil value");
				}
			}

			// The only field name here that starts in lower case. Scripts must write it exactly as
			// isOpenCampFire.
			LuaScriptMgr.Push(L, obj.isOpenCampFire);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Instance(IntPtr L)
		{
			// Reads no stack slots and does no null check. It pushes the static Instance, so
			// whatever that property yields at call time is what the script receives.
			LuaScriptMgr.PushObject(L, MELVERIX.QGuildData.Instance);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_guildDto(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name guildDto");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index guildDto on a nil value");
				}
			}

			// PushObject passes the object through as a C# object instead of converting it to a
			// plain Lua value.
			LuaScriptMgr.PushObject(L, obj.guildDto);
			return 1;
		}

		/// <summary>
		/// Setters read the object from index 1 and the new value from index 3, leaving index 2
		/// unread. Each returns 0 because nothing is pushed.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_MemberListSortType(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name MemberListSortType");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index MemberListSortType on a nil value");
				}
			}

			// The Lua number is a double, and the cast truncates toward zero. For example, 2.9 is
			// stored as 2 and -2.9 as -2.
			obj.MemberListSortType = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_TraineeListSortType(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name TraineeListSortType");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index TraineeListSortType on a nil value");
				}
			}

			// Uses the same conversion as set_MemberListSortType: the number is cast to int,
			// dropping any fractional part.
			obj.TraineeListSortType = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_MemberDisplayIsType1(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name MemberDisplayIsType1");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index MemberDisplayIsType1 on a nil value");
				}
			}

			// The value at index 3 is converted by GetBoolean before being stored on the object.
			obj.MemberDisplayIsType1 = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_TraineeDisplayIsType1(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name TraineeDisplayIsType1");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index TraineeDisplayIsType1 on a nil value");
				}
			}

			obj.TraineeDisplayIsType1 = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_ApplyListSortType(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ApplyListSortType");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ApplyListSortType on a nil value");
				}
			}

			// Uses the same int truncation as the other sort-type setters, so 1.5 becomes 1.
			obj.ApplyListSortType = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_ShowBlessRedPoint(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ShowBlessRedPoint");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ShowBlessRedPoint on a nil value");
				}
			}

			obj.ShowBlessRedPoint = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_ShowApplyListRedPoint(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ShowApplyListRedPoint");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index ShowApplyListRedPoint on a nil value");
				}
			}

			obj.ShowApplyListRedPoint = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_NeedUpdateCombatEffect(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name NeedUpdateCombatEffect");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index NeedUpdateCombatEffect on a nil value");
				}
			}

			obj.NeedUpdateCombatEffect = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_isOpenCampFire(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name isOpenCampFire");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index isOpenCampFire on a nil value");
				}
			}

			// The same boolean conversion applies here as in the other flag setters.
			obj.isOpenCampFire = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_guildDto(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name guildDto");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index guildDto on a nil value");
				}
			}

			// GetNetObject is given typeof(ProtoBuf.GuildDto) so the value at index 3 is fetched
			// as that type before the explicit cast.
			obj.guildDto = (ProtoBuf.GuildDto)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtoBuf.GuildDto));
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int ShowMergedPanel(IntPtr L)
		{
			// Exactly one argument, the object itself, must be on the stack, so the script has to
			// call this with colon syntax, as obj:ShowMergedPanel(). A dot call with no arguments
			// fails this count check.
			LuaScriptMgr.CheckArgsCount(L, 1);
			// Fetches index 1 as an MELVERIX.QGuildData by its registered name.
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGuildData");
			// Returns 0 afterwards because the C# method gives no result to push.
			obj.ShowMergedPanel();
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int ShowInvitePanel(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGuildData");
			// Follows the same self-only pattern as ShowMergedPanel: check the count, fetch self,
			// then call with no arguments.
			obj.ShowInvitePanel();
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int UpdateGuildRemind(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGuildData");
			// Pushes nothing, so any change it makes shows up only through later reads of the
			// object's fields.
			obj.UpdateGuildRemind();
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int NeedRemindMemberFull(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGuildData");
			// The bool result is pushed as the callback's single return value, which is why it
			// returns 1.
			bool o = obj.NeedRemindMemberFull();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int ClearRedPacket(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGuildData");
			// Takes only self, like the other no-argument methods here.
			obj.ClearRedPacket();
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetTitleString(IntPtr L)
		{
			// Three stack slots are required: self at index 1 and two numbers at indexes 2 and 3.
			// For example, obj:GetTitleString(1, 2) passes the count check, while
			// obj:GetTitleString(1) does not.
			LuaScriptMgr.CheckArgsCount(L, 3);
			MELVERIX.QGuildData obj = (MELVERIX.QGuildData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGuildData");
			// Both numeric arguments are truncated to int in stack order. A call passing 3.7 and 0
			// reaches the C# method as (3, 0).
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			string o = obj.GetTitleString(arg0, arg1);
			// Pushes the returned C# string as the single result, so the script receives one
			// value.
			LuaScriptMgr.Push(L, o);
			return 1;
		}
	}
}
