/*
 * Binds the UI manager type MELVERIX.QUIManager into a Lua library. Register builds a method table
 * and a field table of callbacks and hands both to LuaScriptMgr.RegisterLib, with object as the
 * base type. Each instance callback reads the manager from stack slot 1, which holds the receiver
 * of a colon call such as mgr:LoadUI(name). It then reads the remaining arguments in order, calls
 * the C# method and pushes any result. Lua cannot construct a manager, so scripts reach the shared
 * one through the Instance field, which has a getter but no setter.
 */
using System;

namespace LuaInterface
{
	/// <summary>
	/// Exposes MELVERIX.QUIManager to Lua under the name "MELVERIX.QUIManager". Each callback returns how
	/// many values it left on the Lua stack as results.
	/// </summary>
	public class MELVERIX_QUIManagerWrap
	{
		public MELVERIX_QUIManagerWrap()
		{
		}

		
		/// <summary>
		/// Cached Type object that GetClassType pushes, so scripts can get the C# type without a
		/// lookup on each call.
		/// </summary>
		static Type classType = typeof(MELVERIX.QUIManager);
		
		public static void Register(IntPtr L)
		{
            // The strings are the names Lua scripts call; "New" is mapped to a callback that only
            // raises an error.
            LuaMethod[] regs = new LuaMethod[]{
				new LuaMethod("GetUIAtlas", new LuaCSFunction(GetUIAtlas)),
				new LuaMethod("GetUIByName", new LuaCSFunction(GetUIByName)),
				new LuaMethod("RemoveUIByName", new LuaCSFunction(RemoveUIByName)),
				new LuaMethod("RemoveAllUI", new LuaCSFunction(RemoveAllUI)),
				new LuaMethod("LoadUI", new LuaCSFunction(LoadUI)),
				new LuaMethod("CreateUI", new LuaCSFunction(CreateUI)),
				new LuaMethod("CreateCommonGoodsTips", new LuaCSFunction(CreateCommonGoodsTips)),
				new LuaMethod("CreateHelpUi", new LuaCSFunction(CreateHelpUi)),
				new LuaMethod("CreateSkillTipsUI", new LuaCSFunction(CreateSkillTipsUI)),
				new LuaMethod("CreateLuaCommonBuyGoodsUI", new LuaCSFunction(CreateLuaCommonBuyGoodsUI)),
				new LuaMethod("New", new LuaCSFunction(_CreateMELVERIX_QUIManager)),
				new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
			};
			
			// isChatWindowOpen gets both a getter and a setter, while Instance gets a null setter,
			// so it is registered without write access from Lua.
			LuaField[] fields = new LuaField[]{
				new LuaField("isChatWindowOpen", new LuaCSFunction(get_isChatWindowOpen), new LuaCSFunction(set_isChatWindowOpen)),
				new LuaField("Instance", new LuaCSFunction(get_Instance), null),
			};

			LuaScriptMgr.RegisterLib(L, "MELVERIX.QUIManager", typeof(MELVERIX.QUIManager), regs, fields, typeof(object));
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QUIManager(IntPtr L)
		{
			// luaL_error raises a Lua error, so a script calling New gets an error instead of an
			// object; the return is only there so the method compiles.
			LuaDLL.luaL_error(L, "MELVERIX.QUIManager class does not have a constructor function");
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_isChatWindowOpen(IntPtr L)
		{
			// isChatWindowOpen is static, so this getter ignores the stack and needs no instance.
			LuaScriptMgr.Push(L, MELVERIX.QUIManager.isChatWindowOpen);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Instance(IntPtr L)
		{
            LuaScriptMgr.PushObject(L, MELVERIX.QUIManager.Instance);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_isChatWindowOpen(IntPtr L)
		{
			// A field assignment reaches this setter with (object, key, value) on the stack, so
			// the new value is in slot 3, not slot 1.
			MELVERIX.QUIManager.isChatWindowOpen = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetUIAtlas(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// The string names the expected type for the check done while reading slot 1.
			MELVERIX.QUIManager obj = (MELVERIX.QUIManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QUIManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UIAtlas o = obj.GetUIAtlas(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetUIByName(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QUIManager obj = (MELVERIX.QUIManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QUIManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            MELVERIX.QUIManager.UI_Instance o = obj.GetUIByName(arg0);
			// The nested UI_Instance result goes out through PushObject, while UIAtlas and
			// GameObject results go out through Push.
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int RemoveUIByName(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QUIManager obj = (MELVERIX.QUIManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QUIManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// RemoveUIByName has no return value, so nothing is pushed and the callback reports
			// zero results.
			obj.RemoveUIByName(arg0);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int RemoveAllUI(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QUIManager obj = (MELVERIX.QUIManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QUIManager");
			obj.RemoveAllUI();
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int LoadUI(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QUIManager obj = (MELVERIX.QUIManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QUIManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.GameObject o = obj.LoadUI(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int CreateUI(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QUIManager obj = (MELVERIX.QUIManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QUIManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            MELVERIX.QUIManager.UI_Instance o = obj.CreateUI(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		
        
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateCommonGoodsTips(IntPtr L)
        {
            // The argument count includes the receiver, so obj:CreateCommonGoodsTips(id) gives 2.
            int count = LuaDLL.lua_gettop(L);

            // The two-slot form fills the three missing parameters with false, null and 0 before
            // calling the same C# method as the five-slot form.
            if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QUIManager), typeof(int)))
            {
                MELVERIX.QUIManager obj = (MELVERIX.QUIManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QUIManager");
                // Lua numbers are doubles, and the int cast truncates toward zero, so 2.9 becomes
                // 2 and -2.9 becomes -2.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                obj.CreateCommonGoodsTips(arg0, false, null, 0);
                return 0;
            }
            else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QUIManager), typeof(int), typeof(bool), typeof(object), typeof(int)))
            {
                MELVERIX.QUIManager obj = (MELVERIX.QUIManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QUIManager");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                object arg2 = LuaScriptMgr.GetVarObject(L, 4);
                int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
                obj.CreateCommonGoodsTips(arg0, arg1, arg2, arg3);
                return 0;
            }
            else
            {
                // Any other count, or the right count with wrong types, ends in this error, and no
                // overload is called.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QUIManager.CreateCommonGoodsTips");
            }

            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int CreateHelpUi(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QUIManager obj = (MELVERIX.QUIManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QUIManager");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.CreateHelpUi(arg0);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int CreateSkillTipsUI(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.QUIManager obj = (MELVERIX.QUIManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QUIManager");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.CreateSkillTipsUI(arg0);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int CreateLuaCommonBuyGoodsUI(IntPtr L)
		{
			// Eight slots are the receiver plus seven arguments; slots 2 to 8 map in order to the
			// C# parameters arg0 to arg6.
			LuaScriptMgr.CheckArgsCount(L, 8);
			MELVERIX.QUIManager obj = (MELVERIX.QUIManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QUIManager");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			// Both object parameters are read with GetVarObject, so they accept any Lua value,
			// unlike the int slots.
			object arg4 = LuaScriptMgr.GetVarObject(L, 6);
			object arg5 = LuaScriptMgr.GetVarObject(L, 7);
			int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
			obj.CreateLuaCommonBuyGoodsUI(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			return 0;
		}
	}
}
