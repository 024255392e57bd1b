/*
 * Publishes the QAssetBundleType enum to Lua: Register passes a static name-to-callback table to
 * RegisterLib under MELVERIX.QAssetBundleType, each getter pushes one member and returns one
 * result, and IntToEnum converts a number read from stack slot 1.
 */
using System;

namespace LuaInterface
{
    /// <summary>
    /// Exposes each MELVERIX.QAssetBundleType member to Lua as its number under MELVERIX.QAssetBundleType, plus IntToEnum for converting numbers.
    /// </summary>
    public class MELVERIX_QAssetBundleTypeWrap
    {
        /// <summary>
        /// Keys here are the names scripts use; the eight members plus IntToEnum share the table,
        /// and a member left out of it gets no entry from this registration.
        /// </summary>
        static LuaMethod[] enums = new LuaMethod[]
        {
            new LuaMethod("NONE", GetNONE),
            new LuaMethod("Character", GetCharacter),
            new LuaMethod("UI", GetUI),
            new LuaMethod("FX", GetFX),
            new LuaMethod("Scene", GetScene),
            new LuaMethod("Sound", GetSound),
            new LuaMethod("Config", GetConfig),
            new LuaMethod("Language", GetLanguage),
            new LuaMethod("IntToEnum", IntToEnum),
        };

        public static void Register(IntPtr L)
        {
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QAssetBundleType", typeof(MELVERIX.QAssetBundleType), enums);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetNONE(IntPtr L)
        {
            // Ignores any arguments and leaves one value, the NONE member, for the caller; every
            // getter below follows the same pattern.
            LuaScriptMgr.Push(L, MELVERIX.QAssetBundleType.NONE);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetCharacter(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QAssetBundleType.Character);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetUI(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QAssetBundleType.UI);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetFX(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QAssetBundleType.FX);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetScene(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QAssetBundleType.Scene);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSound(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QAssetBundleType.Sound);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetConfig(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QAssetBundleType.Config);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetLanguage(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QAssetBundleType.Language);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int IntToEnum(IntPtr L)
        {
            // Slot 1 is read as a double and truncated toward zero, so 2.6 becomes 2; a value Lua
            // cannot convert reads as 0.
            int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
            // The cast accepts any int, whether or not the enum names it, so there is no range
            // check on the way back to Lua.
            MELVERIX.QAssetBundleType o = (MELVERIX.QAssetBundleType)arg0;
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
