/*
 * Exposes MELVERIX.SDKManager to Lua scripts. Register builds tables of method and field callbacks
 * and hands them to LuaScriptMgr.RegisterLib under the name MELVERIX.SDKManager, with
 * UnityEngine.MonoBehaviour as the base type. Each instance wrapper first checks the argument
 * count, with self counted as slot 1. It then fetches the SDKManager from slot 1, converts the
 * later slots to C# types, calls the method of the same name and returns how many results it
 * pushed. Static state is reached through the PackageName and Instance fields rather than through
 * a constructor.
 */
namespace LuaInterface
{
    using System;
    public class MELVERIX_SDKManagerWrap
    {
		public MELVERIX_SDKManagerWrap() {}
		/// <summary>
		/// Cached once per type so that GetClassType can push the System.Type without calling
		/// typeof on every call.
		/// </summary>
		static System.Type classType = typeof(MELVERIX.SDKManager);
		public static void Register(System.IntPtr L)
		{
			// Each entry pairs the name Lua scripts call with its static callback, so renaming a
			// string here changes the script-facing API without touching the C# method. __eq is
			// registered as a metamethod, so Lua's == on two wrapped objects goes through Lua_Eq.
			LuaMethod[] methods = new LuaMethod[]{
				new LuaMethod("EnterLoginUI", new LuaCSFunction(EnterLoginUI)),
				new LuaMethod("GetRechargeMonthCardCfg", new LuaCSFunction(GetRechargeMonthCardCfg)),
				new LuaMethod("RechargeMonthCard", new LuaCSFunction(RechargeMonthCard)),
				new LuaMethod("Recharge", new LuaCSFunction(Recharge)),
				new LuaMethod("SDKOnPurchase", new LuaCSFunction(SDKOnPurchase)),
				new LuaMethod("GameCallLogOut", new LuaCSFunction(GameCallLogOut)),
				new LuaMethod("CallCustomerService", new LuaCSFunction(CallCustomerService)),
				new LuaMethod("BindTourist", new LuaCSFunction(BindTourist)),
				new LuaMethod("PayResult", new LuaCSFunction(PayResult)),
				new LuaMethod("DoGetImageFromPhoto", new LuaCSFunction(DoGetImageFromPhoto)),
				new LuaMethod("DoGetImageFromCapture", new LuaCSFunction(DoGetImageFromCapture)),
				new LuaMethod("OnClickShare", new LuaCSFunction(OnClickShare)),
				new LuaMethod("DestroyShareSDK", new LuaCSFunction(DestroyShareSDK)),
				new LuaMethod("GetScreenshot2", new LuaCSFunction(GetScreenshot2)),
				new LuaMethod("ConfirmShare", new LuaCSFunction(ConfirmShare)),
				new LuaMethod("New", new LuaCSFunction(_CreateMELVERIX_SDKManager)),
				new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
				new LuaMethod("__eq", new LuaCSFunction(Lua_Eq)),
			};

			// PackageName gets both a getter and a setter. Instance gets only a getter, because
			// null is passed as its setter.
			LuaField[] fields = new LuaField[]{
				new LuaField("PackageName", new LuaCSFunction(get_PackageName), new LuaCSFunction(set_PackageName)),
				new LuaField("Instance", new LuaCSFunction(get_Instance), null),
			};
			
			// Passing MonoBehaviour as the base type lets these wrappers sit on top of whatever is
			// registered for that type.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.SDKManager", typeof(MELVERIX.SDKManager), methods, fields, typeof(UnityEngine.MonoBehaviour));
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_SDKManager(System.IntPtr L)
		{
			// luaL_error raises a Lua error, so calling New from script fails rather than creating
			// an object. The return 0 only satisfies the C# signature.
			LuaDLL.luaL_error(L, "MELVERIX.SDKManager class does not have a constructor function");
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(System.IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_PackageName(System.IntPtr L)
		{
			// Reads the static property directly, so no object on the stack is needed.
			LuaScriptMgr.Push(L, MELVERIX.SDKManager.PackageName);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Instance(System.IntPtr L)
		{
			LuaScriptMgr.Push(L, MELVERIX.SDKManager.Instance);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_PackageName(System.IntPtr L)
		{
			// The value is taken from slot 3, the slot after the table and key in a field
			// assignment. Reading slot 2 would give the field name instead.
			MELVERIX.SDKManager.PackageName = LuaScriptMgr.GetString(L, 3);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int EnterLoginUI(System.IntPtr L)
		{
			// The count includes self, so one means a call with no extra arguments, such as
			// obj:EnterLoginUI().
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			obj.EnterLoginUI();
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetRechargeMonthCardCfg(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			// Lua numbers arrive as doubles, and the cast truncates toward zero, so 3.9 becomes 3
			// and -1.5 becomes -1.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			MELVERIX.RechargeCfg o = obj.GetRechargeMonthCardCfg(arg0);
			// The config is pushed as a general object, so a script can keep it and later pass it
			// to Recharge, which reads it back with GetNetObject.
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int RechargeMonthCard(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.RechargeMonthCard(arg0);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int Recharge(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			// Expects the RechargeCfg object produced by GetRechargeMonthCardCfg or another pushed
			// instance of that type.
			MELVERIX.RechargeCfg arg0 = (MELVERIX.RechargeCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.RechargeCfg));
			obj.Recharge(arg0);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int SDKOnPurchase(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 4);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// Unlike the two integer arguments beside it, the middle argument is kept as a double,
			// so fractional amounts reach SDKOnPurchase without truncation.
			double arg1 = LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.SDKOnPurchase(arg0, arg1, arg2);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GameCallLogOut(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			obj.GameCallLogOut();
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int CallCustomerService(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			obj.CallCustomerService();
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int BindTourist(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			obj.BindTourist();
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int PayResult(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			// GetLuaString reads the second slot as a string, so PayResult always receives a
			// string.
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.PayResult(arg0);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int DoGetImageFromPhoto(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			obj.DoGetImageFromPhoto();
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int DoGetImageFromCapture(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			// The second argument must be a Unity GameObject, and it is fetched with a type check
			// through GetUnityObject.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.DoGetImageFromCapture(arg0);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int OnClickShare(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.OnClickShare(arg0);
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int DestroyShareSDK(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			obj.DestroyShareSDK();
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetScreenshot2(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			// The returned Texture2D goes back to Lua as one result, hence the return value of 1.
			UnityEngine.Texture2D o = obj.GetScreenshot2();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int ConfirmShare(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.SDKManager obj = (MELVERIX.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.SDKManager");
			obj.ConfirmShare();
			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int Lua_Eq(System.IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// Both values are cast with as, so anything that is not a UnityEngine.Object becomes
			// null. Two such values therefore compare equal, because null == null is true.
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// Uses UnityEngine.Object's overloaded ==, so a destroyed Unity object compares equal
			// to null, and two references compare equal only when they are the same object.
			bool o = obj1 == obj2;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
	}
}
