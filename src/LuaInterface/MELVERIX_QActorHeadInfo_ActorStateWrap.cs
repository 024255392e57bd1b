/*
 * Lets Lua scripts read the members of the MELVERIX.QActorHeadInfo.ActorState enum and turn plain
 * numbers back into that enum. Register hands the static enums table to LuaScriptMgr.RegisterLib
 * under the dotted enum name. After that, Lua reaches each getter by its entry name, and the
 * getter pushes one fixed member onto the Lua stack. IntToEnum goes the other way, reading a
 * number from stack slot 1 and pushing it back as an ActorState. Register must run on a Lua state
 * before scripts there can use any of these names.
 */
using System;

namespace LuaInterface
{
    /// <summary>
    /// Exposes each MELVERIX.QActorHeadInfo.ActorState member to Lua as its number under MELVERIX.QActorHeadInfo.ActorState, plus IntToEnum for converting numbers.
    /// </summary>
    public class MELVERIX_QActorHeadInfo_ActorStateWrap
    {
        /// <summary>
        /// Pairs each Lua-visible name with the callback that serves it. The string is the key
        /// scripts use, so renaming an entry changes the Lua API even if the C# member keeps its
        /// name. The array is built once, and Register passes this same array for each state it
        /// registers into.
        /// </summary>
        static LuaMethod[] enums = new LuaMethod[]
        {
            new LuaMethod("None", GetNone),
            new LuaMethod("COLLECTION", GetCOLLECTION),
            new LuaMethod("HUNT", GetHUNT),
            new LuaMethod("GUARDIAN", GetGUARDIAN),
            new LuaMethod("GUILD", GetGUILD),
            new LuaMethod("ACTIVITY", GetACTIVITY),
            new LuaMethod("TASK", GetTASK),
            new LuaMethod("COMBAT", GetCOMBAT),
            new LuaMethod("FULL_SCREEN", GetFULL_SCREEN),
            new LuaMethod("RARE_MONSTER_FREE", GetRARE_MONSTER_FREE),
            new LuaMethod("RARE_MONSTER_BATTLE", GetRARE_MONSTER_BATTLE),
            new LuaMethod("WIN", GetWIN),
            new LuaMethod("OBSERVER", GetOBSERVER),
            new LuaMethod("EXPLORATION", GetEXPLORATION),
            new LuaMethod("SOUL_EXCHANGE", GetSOUL_EXCHANGE),
            new LuaMethod("DEPOSIT", GetDEPOSIT),
            new LuaMethod("MARRY", GetMARRY),
            new LuaMethod("CityRuins_failure", GetCityRuins_failure),
            new LuaMethod("IntToEnum", IntToEnum),
        };

        public static void Register(IntPtr L)
        {
            // The Type argument ties the registered library to the C# enum, and the dotted string
            // is the name Lua code uses to reach it.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QActorHeadInfo.ActorState", typeof(MELVERIX.QActorHeadInfo.ActorState), enums);
        }

        /// <summary>
        /// The attribute marks the static method as a native callback, so the Lua runtime can call
        /// it through a function pointer on ahead-of-time compiled platforms.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetNone(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.None);
            // Returning 1 tells Lua that one value, the member just pushed, is the result. The
            // getters below follow the same push-then-return-1 shape for their own member.
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetCOLLECTION(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.COLLECTION);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetHUNT(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.HUNT);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetGUARDIAN(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.GUARDIAN);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetGUILD(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.GUILD);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetACTIVITY(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.ACTIVITY);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetTASK(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.TASK);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetCOMBAT(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.COMBAT);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetFULL_SCREEN(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.FULL_SCREEN);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetRARE_MONSTER_FREE(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.RARE_MONSTER_FREE);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetRARE_MONSTER_BATTLE(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.RARE_MONSTER_BATTLE);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetWIN(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.WIN);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetOBSERVER(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.OBSERVER);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetEXPLORATION(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.EXPLORATION);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSOUL_EXCHANGE(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.SOUL_EXCHANGE);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetDEPOSIT(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.DEPOSIT);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetMARRY(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.MARRY);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetCityRuins_failure(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorHeadInfo.ActorState.CityRuins_failure);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int IntToEnum(IntPtr L)
        {
            // lua_tonumber yields a double, and the (int) cast truncates toward zero, so 3.7
            // becomes 3 and -1.5 becomes -1. A value Lua cannot convert to a number comes back as
            // 0.
            int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
            // C# allows casting any int to an enum, so a number with no named member still
            // produces an ActorState holding that number instead of failing here.
            MELVERIX.QActorHeadInfo.ActorState o = (MELVERIX.QActorHeadInfo.ActorState)arg0;
            LuaScriptMgr.Push(L, o);
            // The converted enum is the single result handed back to Lua.
            return 1;
        }
    }
}
