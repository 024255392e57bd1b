/*
 * Exposes the MELVERIX.QResourceManager resource loader to Lua scripts as a library of C#
 * callbacks that Lua calls by name. Register builds one table of methods and one table of fields,
 * then hands both to LuaScriptMgr.RegisterLib together with QBaseController as the base type.
 * Instance callbacks expect the manager object in stack slot 1, followed by their arguments.
 * Static callbacks read their arguments from slot 1. Field setters read the assigned value from
 * slot 3, after the object and the key. Most state lives in QResourceManager itself: the Instance,
 * the path properties and currentVersion.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using MELVERIX;

namespace LuaInterface
{
	/// <summary>
	/// Lua binding for MELVERIX.QResourceManager. Every callback reads its arguments from the Lua stack
	/// and returns the number of values it pushed back.
	/// </summary>
	public class MELVERIX_QResourceManagerWrap
	{
		public MELVERIX_QResourceManagerWrap() {}
		/// <summary>
		/// Cached Type object that GetClassType returns to Lua, so the lookup is not repeated on
		/// each call.
		/// </summary>
		static Type classType = typeof(MELVERIX.QResourceManager);
		public static void Register(IntPtr L)
		{
			// Each entry maps a Lua-visible name to its callback; "New" and "__eq" are registered
			// through the same table as ordinary methods.
			LuaMethod[] regs = new LuaMethod[]
			{
			new LuaMethod("Unload", Unload),
			new LuaMethod("UnloadWithDeps", UnloadWithDeps),
			new LuaMethod("UnloadAll", UnloadAll),
			new LuaMethod("GetStreamAssetsPath", GetStreamAssetsPath),
			new LuaMethod("GetPersistentPath", GetPersistentPath),
			new LuaMethod("GetTemporaryPath", GetTemporaryPath),
			new LuaMethod("GetHeadImageTime", GetHeadImageTime),
			new LuaMethod("TrySetHeadImage", TrySetHeadImage),
			new LuaMethod("RemoveHeadImage", RemoveHeadImage),
			new LuaMethod("DownloadHeadImage", DownloadHeadImage),
			new LuaMethod("LoadResource", LoadResource),
			new LuaMethod("LoadMainAssetBundle", LoadMainAssetBundle),
			new LuaMethod("LoadFxAssetBundle", LoadFxAssetBundle),
			new LuaMethod("LoadAudioClip", LoadAudioClip),
			new LuaMethod("LoadAllAssetBundle", LoadAllAssetBundle),
			new LuaMethod("LoadAllAssetBundleWithDeps", LoadAllAssetBundleWithDeps),
			new LuaMethod("LoadMainAssetBundleWithDeps", LoadMainAssetBundleWithDeps),
			new LuaMethod("New", _CreateMELVERIX_QResourceManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
			};

			// Every field pairs a getter with a setter; strCurrentTime is given a null setter, so
			// Lua can only read it.
			LuaField[] fields = new LuaField[]
			{
			new LuaField("Instance", get_Instance, set_Instance),
			new LuaField("currentVersion", get_currentVersion, set_currentVersion),
			new LuaField("StreamAssetsPath", get_StreamAssetsPath, set_StreamAssetsPath),
			new LuaField("PersistentPath", get_PersistentPath, set_PersistentPath),
			new LuaField("TemporaryPath", get_TemporaryPath, set_TemporaryPath),
			new LuaField("strCurrentTime", get_strCurrentTime, null),
			};

			// The library is registered under the dotted name, so Lua code reaches it as
			// MELVERIX.QResourceManager.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.QResourceManager", typeof(MELVERIX.QResourceManager), regs, fields, typeof(MELVERIX.QBaseController));
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int _CreateMELVERIX_QResourceManager(IntPtr L)
		{
			// Lua cannot construct the manager, so "New" only raises a Lua error and the call
			// never yields an object.
			LuaDLL.luaL_error(L, "MELVERIX.QResourceManager class does not have a constructor function");
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetClassType(IntPtr L)
		{
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_Instance(IntPtr L)
		{
			// Static getter: it ignores the Lua arguments and pushes the shared Instance, which
			// may be null.
			LuaScriptMgr.Push(L, QResourceManager.Instance);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_currentVersion(IntPtr L)
		{
			// The object being indexed sits in slot 1, and the cast yields null when that slot
			// holds no manager.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QResourceManager obj = (MELVERIX.QResourceManager)o;

			// The error text depends on the Lua type of slot 1. For example, reading
			// currentVersion from a plain Lua table gives "unknown member name", while reading it
			// from nil gives "attempt to index".
			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name currentVersion");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index currentVersion on a nil value");
				}
			}

			// PushObject is used here rather than Push because currentVersion is a ResourceVersion
			// object and not a primitive.
			LuaScriptMgr.PushObject(L, obj.currentVersion);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_StreamAssetsPath(IntPtr L)
		{
			// These three path getters are static, so they work without a manager instance on the
			// stack.
			LuaScriptMgr.Push(L, QResourceManager.StreamAssetsPath);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_PersistentPath(IntPtr L)
		{
			LuaScriptMgr.Push(L, QResourceManager.PersistentPath);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_TemporaryPath(IntPtr L)
		{
			LuaScriptMgr.Push(L, QResourceManager.TemporaryPath);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int get_strCurrentTime(IntPtr L)
		{
			// Same null check as get_currentVersion; only the member name in the messages differs.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QResourceManager obj = (MELVERIX.QResourceManager)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name strCurrentTime");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index strCurrentTime on a nil value");
				}
			}

			LuaScriptMgr.Push(L, obj.strCurrentTime);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_Instance(IntPtr L)
		{
			// A field assignment arrives as (object, key, value), so the new value is read from
			// slot 3.
			QResourceManager.Instance = (MELVERIX.QResourceManager)LuaScriptMgr.GetUnityObject(L, 3, typeof(MELVERIX.QResourceManager));
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_currentVersion(IntPtr L)
		{
			object o = LuaScriptMgr.GetLuaObject(L, 1);
			MELVERIX.QResourceManager obj = (MELVERIX.QResourceManager)o;

			if (obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);

				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name currentVersion");
				}
				else
				{
					LuaDLL.luaL_error(L, "attempt to index currentVersion on a nil value");
				}
			}

			// The new value must already be a .NET ResourceVersion held by Lua; it is read from
			// slot 3 like the other setters.
			obj.currentVersion = (MELVERIX.ResourceVersion)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.ResourceVersion));
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_StreamAssetsPath(IntPtr L)
		{
			// Setting a path here changes the static property, so it affects every caller that
			// reads it afterwards.
			QResourceManager.StreamAssetsPath = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_PersistentPath(IntPtr L)
		{
			QResourceManager.PersistentPath = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int set_TemporaryPath(IntPtr L)
		{
			QResourceManager.TemporaryPath = LuaScriptMgr.GetString(L, 3);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int Unload(IntPtr L)
		{
			// The count of 4 includes the manager in slot 1, so Lua passes the manager plus three
			// arguments.
			LuaScriptMgr.CheckArgsCount(L, 4);
			MELVERIX.QResourceManager obj = (MELVERIX.QResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QResourceManager");
			string fileName = LuaScriptMgr.GetLuaString(L, 2);
			// The enum arrives as a boxed object; it is unboxed through int and then converted to
			// QAssetBundleType.
			MELVERIX.QAssetBundleType bundleType = (MELVERIX.QAssetBundleType)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QAssetBundleType));
			bool isUnloadAllLoadedObjects = LuaScriptMgr.GetBoolean(L, 4);
			// The fourth argument is fixed to false, so Lua has no way to set it.
			obj.Unload(fileName, bundleType, isUnloadAllLoadedObjects, false);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int UnloadWithDeps(IntPtr L)
		{
			// Same argument layout as Unload, but this forwards to UnloadWithDeps, again with a
			// fixed false as the last argument.
			LuaScriptMgr.CheckArgsCount(L, 4);
			MELVERIX.QResourceManager obj = (MELVERIX.QResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QResourceManager");
			string fileName = LuaScriptMgr.GetLuaString(L, 2);
			MELVERIX.QAssetBundleType bundleType = (MELVERIX.QAssetBundleType)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QAssetBundleType));
			bool isUnloadAllLoadedObjects = LuaScriptMgr.GetBoolean(L, 4);
			obj.UnloadWithDeps(fileName, bundleType, isUnloadAllLoadedObjects, false);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int UnloadAll(IntPtr L)
		{
			// Only the manager itself is expected, so any extra Lua argument fails the count
			// check.
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QResourceManager obj = (MELVERIX.QResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QResourceManager");
			obj.UnloadAll();
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetStreamAssetsPath(IntPtr L)
		{
			// Static: the call takes no manager, so the argument count is zero.
			LuaScriptMgr.CheckArgsCount(L, 0);
			string o = MELVERIX.QResourceManager.GetStreamAssetsPath();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetPersistentPath(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			string o = MELVERIX.QResourceManager.GetPersistentPath();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetTemporaryPath(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			string o = MELVERIX.QResourceManager.GetTemporaryPath();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int GetHeadImageTime(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// Lua numbers are truncated by the int cast. For example, a head ID of 3.7 is passed
			// on as 3.
			int headID = (int)LuaScriptMgr.GetNumber(L, 1);
			int headVersion = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Int32 o = MELVERIX.QResourceManager.GetHeadImageTime(headID, headVersion);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int TrySetHeadImage(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			// The first argument must be a UITexture. A static call takes no manager, so the three
			// arguments start at slot 1.
			UITexture headTexture = (UITexture)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITexture));
			int headID = (int)LuaScriptMgr.GetNumber(L, 2);
			int headVersion = (int)LuaScriptMgr.GetNumber(L, 3);
			MELVERIX.QResourceManager.TrySetHeadImage(headTexture, headID, headVersion);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int RemoveHeadImage(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MELVERIX.QResourceManager obj = (MELVERIX.QResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QResourceManager");
			obj.RemoveHeadImage();
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int DownloadHeadImage(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 4);
			MELVERIX.QResourceManager obj = (MELVERIX.QResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QResourceManager");
			// Both lists are read as .NET List<int> objects and passed on unchanged, together with
			// the priority from slot 4.
			System.Collections.Generic.List<System.Int32> headIDList = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<System.Int32>));
			System.Collections.Generic.List<System.Int32> headVersionList = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
			int priority = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.DownloadHeadImage(headIDList, headVersionList, priority);
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int LoadResource(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			string path = LuaScriptMgr.GetLuaString(L, 1);
			// Static loader: the path comes from slot 1 and the GameObject result is pushed
			// whether or not it is null.
			UnityEngine.GameObject o = MELVERIX.QResourceManager.LoadResource(path);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int LoadMainAssetBundle(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			// Instance loaders take the manager in slot 1, a name or path in slot 2, and a bundle
			// type or ID in slot 3.
			MELVERIX.QResourceManager obj = (MELVERIX.QResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QResourceManager");
			string fileName = LuaScriptMgr.GetLuaString(L, 2);
			MELVERIX.QAssetBundleType assetBundleType = (MELVERIX.QAssetBundleType)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QAssetBundleType));
			UnityEngine.GameObject o = obj.LoadMainAssetBundle(fileName, assetBundleType);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int LoadFxAssetBundle(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			MELVERIX.QResourceManager obj = (MELVERIX.QResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QResourceManager");
			string path = LuaScriptMgr.GetLuaString(L, 2);
			// The effect ID is truncated from a Lua number to int before it is passed to
			// LoadFxAssetBundle.
			int fxId = (int)LuaScriptMgr.GetNumber(L, 3);
			UnityEngine.GameObject o = obj.LoadFxAssetBundle(path, fxId);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int LoadAudioClip(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			string path = LuaScriptMgr.GetLuaString(L, 1);
			// Static, like LoadResource; the AudioClip result is pushed back as the single return
			// value.
			UnityEngine.AudioClip o = MELVERIX.QResourceManager.LoadAudioClip(path);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int LoadAllAssetBundle(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			MELVERIX.QResourceManager obj = (MELVERIX.QResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QResourceManager");
			string path = LuaScriptMgr.GetLuaString(L, 2);
			MELVERIX.QAssetBundleType bundleType = (MELVERIX.QAssetBundleType)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QAssetBundleType));
			// Unlike the main-asset loaders, this returns the AssetBundle itself rather than a
			// GameObject.
			UnityEngine.AssetBundle o = obj.LoadAllAssetBundle(path, bundleType);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int LoadAllAssetBundleWithDeps(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			MELVERIX.QResourceManager obj = (MELVERIX.QResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QResourceManager");
			string path = LuaScriptMgr.GetLuaString(L, 2);
			MELVERIX.QAssetBundleType bundleType = (MELVERIX.QAssetBundleType)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QAssetBundleType));
			// Takes the same arguments as LoadAllAssetBundle; only the manager method it forwards
			// to differs.
			UnityEngine.AssetBundle o = obj.LoadAllAssetBundleWithDeps(path, bundleType);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int LoadMainAssetBundleWithDeps(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			MELVERIX.QResourceManager obj = (MELVERIX.QResourceManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QResourceManager");
			string fileName = LuaScriptMgr.GetLuaString(L, 2);
			MELVERIX.QAssetBundleType bundleType = (MELVERIX.QAssetBundleType)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QAssetBundleType));
			// The WithDeps counterpart of LoadMainAssetBundle, with the same argument layout and a
			// GameObject result.
			UnityEngine.GameObject o = obj.LoadMainAssetBundleWithDeps(fileName, bundleType);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int Lua_Eq(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// A value in either slot that is not a UnityEngine.Object becomes null through the as
			// cast.
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// This uses UnityEngine.Object's overloaded equality rather than plain reference
			// comparison, and the result is pushed as a Lua boolean.
			bool o = obj1 == obj2;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
	}
}
