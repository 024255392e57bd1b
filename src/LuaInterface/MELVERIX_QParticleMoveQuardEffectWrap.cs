/*
 * Exposes MELVERIX.QParticleMoveQuardEffect to Lua. Register builds a table of static callbacks
 * and registers it under the class name, with UnityEngine.MonoBehaviour as its base. Each callback
 * reads its arguments from the Lua stack of L, with slot 1 holding the target object, calls the
 * matching component method, and returns how many values it pushed. Lua cannot construct the type,
 * because New only raises an error.
 */
using System;

namespace LuaInterface
{
public class MELVERIX_QParticleMoveQuardEffectWrap
{
	/// <summary>
	/// GetClassType pushes this cached Type, so each call reuses the same typeof result.
	/// </summary>
	private static System.Type classType = typeof(MELVERIX.QParticleMoveQuardEffect);

	public static void Register(System.IntPtr L)
	{
		// Maps Lua-visible names to callbacks. The __eq entry makes Lua's == operator on these
		// objects run Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
		new LuaMethod("InitParticle", new LuaCSFunction(InitParticle)), 
		new LuaMethod("SetRenderQueue", new LuaCSFunction(SetRenderQueue)), 
		new LuaMethod("Play", new LuaCSFunction(Play)), 
		new LuaMethod("Stop", new LuaCSFunction(Stop)), 
		new LuaMethod("New", new LuaCSFunction(_CreateMELVERIX_QParticleMoveQuardEffect)), 
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)), 
		new LuaMethod("__eq", new LuaCSFunction(Lua_Eq)), 
		};

		// Empty, so no fields or properties are exposed to Lua.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "MELVERIX.QParticleMoveQuardEffect", typeof(MELVERIX.QParticleMoveQuardEffect), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMELVERIX_QParticleMoveQuardEffect(IntPtr L)
	{
		LuaDLL.luaL_error(L, "MELVERIX.QParticleMoveQuardEffect class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitParticle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		// Slot 1 is the self object, and slots 2 to 6 hold the five InitParticle arguments, which
		// is why six arguments are checked.
		MELVERIX.QParticleMoveQuardEffect obj = (MELVERIX.QParticleMoveQuardEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QParticleMoveQuardEffect");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Lua numbers arrive as doubles, and the cast truncates toward zero, so 3.9 becomes 3 and
		// -3.9 becomes -3.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		obj.InitParticle(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRenderQueue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MELVERIX.QParticleMoveQuardEffect obj = (MELVERIX.QParticleMoveQuardEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QParticleMoveQuardEffect");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetRenderQueue(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Play(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MELVERIX.QParticleMoveQuardEffect obj = (MELVERIX.QParticleMoveQuardEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QParticleMoveQuardEffect");
		obj.Play();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MELVERIX.QParticleMoveQuardEffect obj = (MELVERIX.QParticleMoveQuardEffect)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QParticleMoveQuardEffect");
		obj.Stop();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses Unity's overloaded ==, so a destroyed object compares equal to null. Any value
		// that is not a UnityEngine.Object becomes null through as.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
}
