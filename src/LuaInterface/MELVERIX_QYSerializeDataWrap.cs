/*
 * Lets Lua scripts call the static string, int and float get and set methods and SaveData of
 * MELVERIX.QYSerializeData, read nine fixed key strings, and create an instance. Register builds
 * two tables, one of callable methods and one of read-only fields, and hands both to
 * LuaScriptMgr.RegisterLib under the name MELVERIX.QYSerializeData. Each callback reads its
 * arguments from the Lua stack of L, calls the matching static method, pushes any result and
 * returns how many values it pushed. The Get callbacks accept one or two arguments and supply a
 * default when only the key is given.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
	/// <summary>
	/// This type exposes the static get, set and save calls of MELVERIX.QYSerializeData to Lua, along
	/// with the fixed key strings that scripts pass to them.
	/// </summary>
	public class MELVERIX_QYSerializeDataWrap
	{
		public MELVERIX_QYSerializeDataWrap()
		{
		}
		/// <summary>
		/// GetClassType hands this value back, so scripts can get the System.Type of
		/// MELVERIX.QYSerializeData.
		/// </summary>
		private static System.Type classType = typeof(MELVERIX.QYSerializeData);
		/// <summary>
		/// Must run against a live Lua state before scripts use MELVERIX.QYSerializeData. The
		/// strings in regs and fields are the names scripts see, so renaming one changes the script
		/// API while the C# callback stays the same.
		/// </summary>
		public static void Register(IntPtr L)
		{
			LuaMethod[] regs = new LuaMethod[]
			{
				new LuaMethod("GetString", GetString),
				new LuaMethod("SetString", SetString),
				new LuaMethod("SaveData", SaveData),
				new LuaMethod("GetInt", GetInt),
				new LuaMethod("SetInt", SetInt),
				new LuaMethod("GetFloat", GetFloat),
				new LuaMethod("SetFloat", SetFloat),
				new LuaMethod("New", _CreateMELVERIX_QYSerializeData),
				new LuaMethod("GetClassType", GetClassType),
			};
			// Each field passes null as its setter, so scripts can read these keys but cannot
			// assign them.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("KEY_USER_NAME", get_KEY_USER_NAME, null),
				new LuaField("KEY_PWD", get_KEY_PWD, null),
				new LuaField("KEY_SERVER_ID", get_KEY_SERVER_ID, null),
				new LuaField("KEY_TOKEN", get_KEY_TOKEN, null),
				new LuaField("KEY_ACCOUNT", get_KEY_ACCOUNT, null),
				new LuaField("KEY_USERID", get_KEY_USERID, null),
				new LuaField("LAST_USED_ROLE_ID", get_LAST_USED_ROLE_ID, null),
				new LuaField("KEY_BARRAGE_COLOR_ID", get_KEY_BARRAGE_COLOR_ID, null),
				new LuaField("KEY_BARRAGE_ON", get_KEY_BARRAGE_ON, null),
			};

			LuaScriptMgr.RegisterLib(L, "MELVERIX.QYSerializeData", typeof(MELVERIX.QYSerializeData), regs, fields, typeof(System.Object));
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QYSerializeData(IntPtr L)
		{
			// Only a call with no arguments builds an instance; any other argument count falls
			// through to the error.
			int count = LuaDLL.lua_gettop(L);
			
			if (count == 0)
			{
				MELVERIX.QYSerializeData obj = new MELVERIX.QYSerializeData();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			
			// luaL_error raises a Lua error that unwinds out of the callback, so the return below
			// does not hand a value back to the script.
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QYSerializeData.New");
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			// Pushes the single cached Type, so repeated calls give the same Type object.
			LuaScriptMgr.Push(L, classType);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_KEY_USER_NAME(IntPtr L)
		{
			// Each key getter pushes a literal string, so a script passing KEY_USER_NAME and one
			// passing the same text directly give the same key to GetString and the other
			// accessors.
			LuaScriptMgr.Push(L, "user_name");
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_KEY_PWD(IntPtr L)
		{
			LuaScriptMgr.Push(L, "pwd");
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_KEY_SERVER_ID(IntPtr L)
		{
			LuaScriptMgr.Push(L, "server_name");
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_KEY_TOKEN(IntPtr L)
		{
			LuaScriptMgr.Push(L, "token");
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_KEY_ACCOUNT(IntPtr L)
		{
			LuaScriptMgr.Push(L, "account");
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_KEY_USERID(IntPtr L)
		{
			LuaScriptMgr.Push(L, "userid");
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_LAST_USED_ROLE_ID(IntPtr L)
		{
			LuaScriptMgr.Push(L, "last_used_role_id");
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_KEY_BARRAGE_COLOR_ID(IntPtr L)
		{
			LuaScriptMgr.Push(L, "barrage_color_id");
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_KEY_BARRAGE_ON(IntPtr L)
		{
			LuaScriptMgr.Push(L, "barrage_on");
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetString(IntPtr L)
		{
			// The overload is chosen first by argument count, then by CheckTypes on the slots from
			// 1 upward.
			int count = LuaDLL.lua_gettop(L);
			
			if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
			{
				string arg0 = LuaScriptMgr.GetLuaString(L, 1);
				// With only a key, null is passed as the default value.
				string o = MELVERIX.QYSerializeData.GetString(arg0, null);
				LuaScriptMgr.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
			{
				string arg0 = LuaScriptMgr.GetLuaString(L, 1);
				string arg1 = LuaScriptMgr.GetLuaString(L, 2);
				string o = MELVERIX.QYSerializeData.GetString(arg0, arg1);
				LuaScriptMgr.Push(L, o);
				return 1;
			}
			
			// Reached for calls such as GetString() or GetString(a, b, c), or when a slot fails
			// its type check.
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QYSerializeData.GetString");
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int SetString(IntPtr L)
		{
			// There is no overload here: the argument count is checked before either slot is read,
			// and both slots are read as strings.
			LuaScriptMgr.CheckArgsCount(L, 2);
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			MELVERIX.QYSerializeData.SetString(arg0, arg1);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int SaveData(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// Kept separate from the Set callbacks, so a script decides when SaveData runs.
			MELVERIX.QYSerializeData.SaveData();
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetInt(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			
			if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
			{
				string arg0 = LuaScriptMgr.GetLuaString(L, 1);
				// With only a key, 0 is the default, so GetInt(key) is the same call as
				// GetInt(key, 0).
				int o = MELVERIX.QYSerializeData.GetInt(arg0, 0);
				LuaScriptMgr.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(int)))
			{
				string arg0 = LuaScriptMgr.GetLuaString(L, 1);
				// The Lua number arrives as a double and the cast truncates toward zero, so a
				// default of 2.9 becomes 2 and -2.9 becomes -2.
				int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
				int o = MELVERIX.QYSerializeData.GetInt(arg0, arg1);
				LuaScriptMgr.Push(L, o);
				return 1;
			}
			
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QYSerializeData.GetInt");
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int SetInt(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			// The same truncation as in GetInt applies, so SetInt(key, 7.6) passes 7.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			MELVERIX.QYSerializeData.SetInt(arg0, arg1);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetFloat(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			
			if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
			{
				string arg0 = LuaScriptMgr.GetLuaString(L, 1);
				// With only a key, 0f is the default.
				float o = MELVERIX.QYSerializeData.GetFloat(arg0, 0f);
				LuaScriptMgr.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(float)))
			{
				string arg0 = LuaScriptMgr.GetLuaString(L, 1);
				// Narrowing the double to float can lose precision; for example, 0.1 becomes the
				// nearest float value.
				float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
				float o = MELVERIX.QYSerializeData.GetFloat(arg0, arg1);
				LuaScriptMgr.Push(L, o);
				return 1;
			}
			
			LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QYSerializeData.GetFloat");
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int SetFloat(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			// The same double-to-float narrowing as in GetFloat applies to the value passed on.
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			MELVERIX.QYSerializeData.SetFloat(arg0, arg1);
			return 0;
		}
	}
}
