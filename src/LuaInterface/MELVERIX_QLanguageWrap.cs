/*
 * Binds MELVERIX.QLanguage into Lua with System.Object as its base type and no fields. The three
 * lookup callbacks call static QLanguage methods, so the first stack slot holds the key string
 * rather than an instance. New builds an instance only when it is called with no arguments.
 */
namespace LuaInterface
{
	using System;
	/// <summary>
	/// Exposes MELVERIX.QLanguage to Lua; its lookups are static, so they are called without self.
	/// </summary>
	public class MELVERIX_QLanguageWrap
	{
		public MELVERIX_QLanguageWrap()
		{
		}

		static Type classType = typeof(MELVERIX.QLanguage);

		public static void Register(IntPtr L)
		{
			LuaMethod[] methods = new LuaMethod[]
			{
				new LuaMethod("GetLangCustom", GetLangCustom),
				new LuaMethod("GetLangWithSpace", GetLangWithSpace),
				new LuaMethod("GetLang", GetLang),
                new LuaMethod("New", _CreateMELVERIX_QLanguage),
				new LuaMethod("GetClassType", GetClassType),
			};

			LuaField[] fields = new LuaField[]
			{
			};

			LuaScriptMgr.RegisterLib(L, "MELVERIX.QLanguage", typeof(MELVERIX.QLanguage), methods, fields, typeof(System.Object));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QLanguage(IntPtr L)
		{
			// lua_gettop returns the number of arguments passed to New.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MELVERIX.QLanguage obj = new MELVERIX.QLanguage();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument at all is rejected.
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QLanguage.New");
			}

			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetLangCustom(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// Exactly one slot: the string handed to GetLangCustom.
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string o = MELVERIX.QLanguage.GetLangCustom(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetLangWithSpace(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			// A number such as 4.5 becomes 4 before it is passed as the second argument.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			string o = MELVERIX.QLanguage.GetLangWithSpace(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetLang(IntPtr L)
		{
			// Two slots, key then number, with no self.
			LuaScriptMgr.CheckArgsCount(L, 2);
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			string o = MELVERIX.QLanguage.GetLang(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
	}
}
