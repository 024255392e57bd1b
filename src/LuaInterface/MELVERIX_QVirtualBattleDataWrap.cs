/*
 * Exposes MELVERIX.QVirtualBattleData to Lua. Register builds a table that maps names to method
 * callbacks and a table of getter and setter pairs for fields, then passes both to
 * LuaScriptMgr.RegisterLib with QBaseData as the base type. Each method callback checks the stack
 * count, takes the instance from index 1, reads any further arguments by position, forwards them
 * to the instance method and pushes at most one result. The field getters and setters resolve the
 * instance with GetLuaObject and raise a Lua error when it is null, while Instance and
 * GetClassType never read the stack. The only state shared between calls is the static Type that
 * GetClassType returns.
 */
using System;
using System.Collections.Generic;
namespace LuaInterface
{
	/// <summary>
	/// Lua binding for MELVERIX.QVirtualBattleData. Every callback reads its arguments from the Lua
	/// stack and returns how many values it pushed back.
	/// </summary>
	public class MELVERIX_QVirtualBattleDataWrap
	{
		/// <summary>
		/// Registers the methods and fields under "MELVERIX.QVirtualBattleData". QBaseData is passed as
		/// the base type so Lua can also reach inherited members.
		/// </summary>
		public static void Register(IntPtr L)
		{
			// Each entry binds a name that Lua sees to a callback, and Lua callers use that name,
			// so renaming an entry here breaks them even if the C# method keeps its name;
			// AddPreareDto must keep this exact spelling.
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("CloseVirtualBattleUI", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.CloseVirtualBattleUI)),
				new LuaMethod("GetGloryScore", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.GetGloryScore)),
				new LuaMethod("VirtualBattleChangeMode", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.VirtualBattleChangeMode)),
				new LuaMethod("SetVirtualBattleMatchState", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.SetVirtualBattleMatchState)),
				new LuaMethod("GetVirtualBattleMatchState", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.GetVirtualBattleMatchState)),
				new LuaMethod("SetMinState", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.SetMinState)),
				new LuaMethod("IsVirtualBattleOpen", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.IsVirtualBattleOpen)),
				new LuaMethod("GetCutDownTime", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.GetCutDownTime)),
				new LuaMethod("ResetState", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.ResetState)),
				new LuaMethod("AddPreareDto", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.AddPreareDto)),
				new LuaMethod("ClearPrepareStateList", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.ClearPrepareStateList)),
				new LuaMethod("New", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap._CreateMELVERIX_QVirtualBattleData)),
				new LuaMethod("GetClassType", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.GetClassType))
			};
			// Each field pairs a getter with a setter; Instance gets a null setter, so Lua can
			// only read it.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("mCutDownTime", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.get_mCutDownTime), new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.set_mCutDownTime)),
				new LuaField("mIsMInState", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.get_mIsMInState), new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.set_mIsMInState)),
				new LuaField("mMatchTime", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.get_mMatchTime), new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.set_mMatchTime)),
				new LuaField("PlayerPrepareStateList", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.get_PlayerPrepareStateList), new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.set_PlayerPrepareStateList)),
				new LuaField("Instance", new LuaCSFunction(MELVERIX_QVirtualBattleDataWrap.get_Instance), null)
			};
			// The callbacks are private, so Lua can reach them only through the tables handed over
			// here, and this call must run before any script touches MELVERIX.QVirtualBattleData.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.QVirtualBattleData", typeof(MELVERIX.QVirtualBattleData), regs, fields, typeof(MELVERIX.QBaseData));
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_QVirtualBattleData(IntPtr L)
		{
			// lua_gettop counts the values on the stack, so QVirtualBattleData.New() with a dot
			// passes zero values and succeeds, while QVirtualBattleData:New() with a colon passes
			// the class table as one value and falls through to the error below.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				MELVERIX.QVirtualBattleData qVirtualBattleData = new MELVERIX.QVirtualBattleData();
				LuaScriptMgr.PushObject(L, qVirtualBattleData);
				return 1;
			}
			// luaL_error raises a Lua error and does not return normally; the return 0 only gives
			// the method the result its signature requires.
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QVirtualBattleData.New");
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			// Nothing is read from the stack, and the one Type stored in classType is pushed.
			LuaScriptMgr.Push(L, MELVERIX_QVirtualBattleDataWrap.classType);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CloseVirtualBattleUI(IntPtr L)
		{
			// The count includes the instance at index 1, so obj:CloseVirtualBattleUI() supplies
			// exactly one value; nothing is pushed back, hence the return of 0.
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVirtualBattleData");
			qVirtualBattleData.CloseVirtualBattleUI();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetGloryScore(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVirtualBattleData");
			int gloryScore = qVirtualBattleData.GetGloryScore();
			LuaScriptMgr.Push(L, gloryScore);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int VirtualBattleChangeMode(IntPtr L)
		{
			// The count is two: the instance and one boolean at index 2, which is passed straight
			// through; SetVirtualBattleMatchState, SetMinState and ResetState follow the same
			// pattern.
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVirtualBattleData");
			bool flag = LuaScriptMgr.GetBoolean(L, 2);
			qVirtualBattleData.VirtualBattleChangeMode(flag);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int SetVirtualBattleMatchState(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVirtualBattleData");
			bool virtualBattleMatchState = LuaScriptMgr.GetBoolean(L, 2);
			qVirtualBattleData.SetVirtualBattleMatchState(virtualBattleMatchState);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetVirtualBattleMatchState(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVirtualBattleData");
			bool virtualBattleMatchState = qVirtualBattleData.GetVirtualBattleMatchState();
			LuaScriptMgr.Push(L, virtualBattleMatchState);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int SetMinState(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVirtualBattleData");
			bool minState = LuaScriptMgr.GetBoolean(L, 2);
			qVirtualBattleData.SetMinState(minState);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int IsVirtualBattleOpen(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVirtualBattleData");
			bool b = qVirtualBattleData.IsVirtualBattleOpen();
			LuaScriptMgr.Push(L, b);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetCutDownTime(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVirtualBattleData");
			int cutDownTime = qVirtualBattleData.GetCutDownTime();
			LuaScriptMgr.Push(L, cutDownTime);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int ResetState(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVirtualBattleData");
			bool inOrDefer = LuaScriptMgr.GetBoolean(L, 2);
			qVirtualBattleData.ResetState(inOrDefer);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int AddPreareDto(IntPtr L)
		{
			// Five values are read by position in a fixed order: instance, uid, memberState,
			// force, isReady. Swapping uid and force, both numbers, goes unnoticed here because
			// only the count and the position decide which value goes where.
			LuaScriptMgr.CheckArgsCount(L, 5);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVirtualBattleData");
			// The Lua number is cast to int, which drops the fraction toward zero, so 1001.9
			// becomes 1001 and -3.7 becomes -3; force at index 4 is converted the same way.
			int uid = (int)LuaScriptMgr.GetNumber(L, 2);
			bool memberState = LuaScriptMgr.GetBoolean(L, 3);
			int force = (int)LuaScriptMgr.GetNumber(L, 4);
			bool isReady = LuaScriptMgr.GetBoolean(L, 5);
			qVirtualBattleData.AddPreareDto(uid, memberState, force, isReady);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int ClearPrepareStateList(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QVirtualBattleData");
			qVirtualBattleData.ClearPrepareStateList();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_mCutDownTime(IntPtr L)
		{
			// GetLuaObject maps the value at index 1 back to its C# object, and a null result
			// sends control into the error branch below; a non-null object of another type makes
			// the direct cast throw InvalidCastException.
			object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)luaObject;
			bool flag = qVirtualBattleData == null;
			if (flag)
			{
				LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
				// Indexing the class table, such as MELVERIX.QVirtualBattleData.mCutDownTime, reports
				// an unknown member. Any other value reports a nil index.
				bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
				if (flag2)
				{
					LuaDLL.luaL_error(L, "unknown member name mCutDownTime");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mCutDownTime on a nil value");
				}
				return 0;
			}
			// Getting here means the instance is not null, and the field's current value is pushed
			// as the single result.
			LuaScriptMgr.Push(L, qVirtualBattleData.mCutDownTime);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_mIsMInState(IntPtr L)
		{
			// This getter uses the same null check and error split as the mCutDownTime getter and
			// differs only in the member name inside the messages, as do the mMatchTime and
			// PlayerPrepareStateList getters.
			object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)luaObject;
			bool flag = qVirtualBattleData == null;
			if (flag)
			{
				LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
				bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
				if (flag2)
				{
					LuaDLL.luaL_error(L, "unknown member name mIsMInState");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mIsMInState on a nil value");
				}
				return 0;
			}
			LuaScriptMgr.Push(L, qVirtualBattleData.mIsMInState);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_mMatchTime(IntPtr L)
		{
			object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)luaObject;
			bool flag = qVirtualBattleData == null;
			if (flag)
			{
				LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
				bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
				if (flag2)
				{
					LuaDLL.luaL_error(L, "unknown member name mMatchTime");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mMatchTime on a nil value");
				}
				return 0;
			}
			LuaScriptMgr.Push(L, qVirtualBattleData.mMatchTime);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_PlayerPrepareStateList(IntPtr L)
		{
			object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)luaObject;
			bool flag = qVirtualBattleData == null;
			if (flag)
			{
				LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
				bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
				if (flag2)
				{
					LuaDLL.luaL_error(L, "unknown member name PlayerPrepareStateList");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index PlayerPrepareStateList on a nil value");
				}
				return 0;
			}
			// The list goes out through PushObject, unlike the Push overloads used for the numeric
			// and boolean fields.
			LuaScriptMgr.PushObject(L, qVirtualBattleData.PlayerPrepareStateList);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_Instance(IntPtr L)
		{
			// Nothing is read from the stack, so the result depends only on the static Instance
			// and not on which value was indexed.
			LuaScriptMgr.PushObject(L, MELVERIX.QVirtualBattleData.Instance);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_mCutDownTime(IntPtr L)
		{
			// The setters repeat the getters' null check, so assigning a field on the class table,
			// or on a value with no C# object behind it, raises the same two errors.
			object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)luaObject;
			bool flag = qVirtualBattleData == null;
			if (flag)
			{
				LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
				bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
				if (flag2)
				{
					LuaDLL.luaL_error(L, "unknown member name mCutDownTime");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mCutDownTime on a nil value");
				}
				return 0;
			}
			// Index 2 is not read; the new value comes from index 3, and the int cast truncates
			// it, so 5.8 is stored as 5.
			qVirtualBattleData.mCutDownTime = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_mIsMInState(IntPtr L)
		{
			object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)luaObject;
			bool flag = qVirtualBattleData == null;
			if (flag)
			{
				LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
				bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
				if (flag2)
				{
					LuaDLL.luaL_error(L, "unknown member name mIsMInState");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mIsMInState on a nil value");
				}
				return 0;
			}
			qVirtualBattleData.mIsMInState = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_mMatchTime(IntPtr L)
		{
			object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)luaObject;
			bool flag = qVirtualBattleData == null;
			if (flag)
			{
				LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
				bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
				if (flag2)
				{
					LuaDLL.luaL_error(L, "unknown member name mMatchTime");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index mMatchTime on a nil value");
				}
				return 0;
			}
			// mMatchTime is narrowed from the Lua number to float, which keeps about seven
			// significant digits, so 0.1 is stored as the nearest float.
			qVirtualBattleData.mMatchTime = (float)LuaScriptMgr.GetNumber(L, 3);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int set_PlayerPrepareStateList(IntPtr L)
		{
			object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QVirtualBattleData qVirtualBattleData = (MELVERIX.QVirtualBattleData)luaObject;
			bool flag = qVirtualBattleData == null;
			if (flag)
			{
				LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
				bool flag2 = luaTypes == LuaTypes.LUA_TTABLE;
				if (flag2)
				{
					LuaDLL.luaL_error(L, "unknown member name PlayerPrepareStateList");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index PlayerPrepareStateList on a nil value");
				}
				return 0;
			}
			// The value at index 3 is fetched as a List of VirtualBattlePlayerPrepareStateDto and
			// assigned whole, so the field points to the new list and this code leaves the
			// previous list's items untouched.
			qVirtualBattleData.PlayerPrepareStateList = (List<ProtoBuf.VirtualBattlePlayerPrepareStateDto>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<ProtoBuf.VirtualBattlePlayerPrepareStateDto>));
			return 0;
		}

		/// <summary>
		/// This Type is set once when the wrapper type is initialized, and GetClassType returns it.
		/// </summary>
		private static Type classType = typeof(MELVERIX.QVirtualBattleData);
	}
}
