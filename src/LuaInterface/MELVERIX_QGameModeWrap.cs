/*
 * Publishes the QGameMode enumeration to Lua. Register hands RegisterLib one static table of
 * callbacks: one per named member, plus a converter. Each callback pushes a single value onto the
 * Lua stack and reports one result. The table is a static field initializer, so C# builds it
 * before any static member, Register included, is first used.
 */
using System;

namespace LuaInterface
{
    /// <summary>
    /// Exposes each MELVERIX.QGameMode member to Lua as its number under MELVERIX.QGameMode, plus IntToEnum for converting numbers.
    /// </summary>
    public class MELVERIX_QGameModeWrap
    {
        /// <summary>
        /// Name-to-callback table given to RegisterLib. Each string is the key Lua sees, so
        /// renaming an entry changes the Lua-side spelling while the C# constant stays the same.
        /// IntToEnum sits in the same table, so scripts reach it as MELVERIX.QGameMode.IntToEnum.
        /// </summary>
        static LuaMethod[] enums = new LuaMethod[]
        {
            new LuaMethod("FREE_MODE", GetFREE_MODE),
            new LuaMethod("EXPLORE_MODE", GetEXPLORE_MODE),
            new LuaMethod("TEAM_MODE", GetTEAM_MODE),
            new LuaMethod("CUTSCENE_MODE", GetCUTSCENE_MODE),
            new LuaMethod("REAL_PVP_MATCH_MODE", GetREAL_PVP_MATCH_MODE),
            new LuaMethod("QUICK_MATCH_TEAM_MODE", GetQUICK_MATCH_TEAM_MODE),
            new LuaMethod("VIRTUAL_BATTLE_MODE", GetVIRTUAL_BATTLE_MODE),
            new LuaMethod("CITY_RUINS", GetCITY_RUINS),
            new LuaMethod("GUILD_FIGHT", GetGUILD_FIGHT),
            new LuaMethod("AUTO_TREASURE_MAP_MODE", GetAUTO_TREASURE_MAP_MODE),
            new LuaMethod("IntToEnum", IntToEnum),
        };

        public static void Register(IntPtr L)
        {
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QGameMode", typeof(MELVERIX.QGameMode), enums);
        }

        /// <summary>
        /// Each getter pushes one enum constant and returns 1, the count of values it leaves on the
        /// Lua stack as results. The getters below follow the same pattern.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetFREE_MODE(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QGameMode.FREE_MODE);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetEXPLORE_MODE(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QGameMode.EXPLORE_MODE);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetTEAM_MODE(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QGameMode.TEAM_MODE);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetCUTSCENE_MODE(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QGameMode.CUTSCENE_MODE);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetREAL_PVP_MATCH_MODE(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QGameMode.REAL_PVP_MATCH_MODE);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetQUICK_MATCH_TEAM_MODE(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QGameMode.QUICK_MATCH_TEAM_MODE);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetVIRTUAL_BATTLE_MODE(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QGameMode.VIRTUAL_BATTLE_MODE);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetCITY_RUINS(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QGameMode.CITY_RUINS);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetGUILD_FIGHT(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QGameMode.GUILD_FIGHT);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetAUTO_TREASURE_MAP_MODE(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QGameMode.AUTO_TREASURE_MAP_MODE);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int IntToEnum(IntPtr L)
        {
            // lua_tonumber yields a double, or 0 when slot 1 holds no convertible number. The int
            // cast truncates toward zero: 2.9 becomes 2 and -1.5 becomes -1. No argument count is
            // checked, so extra arguments are ignored.
            int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
            // C# enum casts do no range check, so an int with no matching named member still
            // becomes a QGameMode value and is pushed as is.
            MELVERIX.QGameMode o = (MELVERIX.QGameMode)arg0;
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
