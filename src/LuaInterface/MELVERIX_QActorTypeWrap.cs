/*
 * Publishes the QActorType enum to Lua as one library. A static table pairs each Lua-visible name
 * with a callback, and Register hands that table to LuaScriptMgr.RegisterLib under the name
 * MELVERIX.QActorType. Each callback later runs with the Lua state pointer, pushes a single value
 * and reports one result. The getters take no arguments and never read the stack, while IntToEnum
 * reads its number from stack slot 1. The static table is the only state, and the runtime builds
 * it before Register first reads it.
 */
using System;

namespace LuaInterface
{
    /// <summary>
    /// Exposes each MELVERIX.QActorType member to Lua as its number under MELVERIX.QActorType, plus IntToEnum for converting numbers.
    /// </summary>
    public class MELVERIX_QActorTypeWrap
    {
        /// <summary>
        /// Name-to-callback table handed to RegisterLib; the string is the key scripts use, so
        /// renaming an entry changes the script-visible name even though the getter keeps its C#
        /// name. OTHER_PLAYER and OTHERPLAYER are separate entries bound to separate getters, and
        /// IntToEnum is registered through the same call as the members.
        /// </summary>
        static LuaMethod[] enums = new LuaMethod[]
        {
            new LuaMethod("NONE", GetNONE),
            new LuaMethod("PLAYER", GetPLAYER),
            new LuaMethod("PET", GetPET),
            new LuaMethod("MONSTER", GetMONSTER),
            new LuaMethod("BEAST", GetBEAST),
            new LuaMethod("NPC", GetNPC),
            new LuaMethod("LIGHT_MONSTER", GetLIGHT_MONSTER),
            new LuaMethod("GUARDIAN", GetGUARDIAN),
            new LuaMethod("ROLLDIS", GetROLLDIS),
            new LuaMethod("OTHER_PLAYER", GetOTHER_PLAYER),
            new LuaMethod("PATROLNPC", GetPATROLNPC),
            new LuaMethod("RAREMONSTER", GetRAREMONSTER),
            new LuaMethod("WORLDBOSS", GetWORLDBOSS),
            new LuaMethod("AUXILIARY", GetAUXILIARY),
            new LuaMethod("CITY_RUINS_MONSTER", GetCITY_RUINS_MONSTER),
            new LuaMethod("CITY_RUINS_BOX", GetCITY_RUINS_BOX),
            new LuaMethod("FALLEN_WALFARE_BOX", GetFALLEN_WALFARE_BOX),
            new LuaMethod("SPARK", GetSPARK),
            new LuaMethod("MONSTER_NIAN", GetMONSTER_NIAN),
            new LuaMethod("MOUNT", GetMOUNT),
            new LuaMethod("TRANSFORMATION", GetTRANSFORMATION),
            new LuaMethod("PET_SHOW", GetPET_SHOW),
            new LuaMethod("FAIRY", GetFAIRY),
            new LuaMethod("FALLEN_WALFARE_FAIRY", GetFALLEN_WALFARE_FAIRY),
            new LuaMethod("FALLEN_WALFARE_MONSTER", GetFALLEN_WALFARE_MONSTER),
            new LuaMethod("OPPOSITE_HERO", GetOPPOSITE_HERO),
            new LuaMethod("YUEMO_MONSTER", GetYUEMO_MONSTER),
            new LuaMethod("ACTOR_MOUNT", GetACTOR_MOUNT),
            new LuaMethod("HERO", GetHERO),
            new LuaMethod("MAPGUARDIAN", GetMAPGUARDIAN),
            new LuaMethod("OTHERPLAYER", GetOTHERPLAYER),
            new LuaMethod("UNDEFINED", GetUNDEFINED),
            new LuaMethod("WILDMONSTER", GetWILDMONSTER),
            new LuaMethod("IntToEnum", IntToEnum),
        };

        /// <summary>
        /// Must run against a live Lua state before any script uses MELVERIX.QActorType, since this
        /// is the call that registers the name.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // The typeof argument ties the library to the C# enum type, and only the names listed
            // in the enums table get an entry from this call.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QActorType", typeof(MELVERIX.QActorType), enums);
        }

        /// <summary>
        /// The callback attribute lets ahead-of-time builds pass this static method to native Lua
        /// as a LuaCSFunction; every getter below carries it for the same reason and has the same
        /// shape.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetNONE(IntPtr L)
        {
            // Pushes the NONE member onto the stack of L; nothing is read from the stack, so any
            // arguments passed from Lua are ignored.
            LuaScriptMgr.Push(L, MELVERIX.QActorType.NONE);
            // A Lua C function returns how many values it left on the stack; 1 makes the pushed
            // member the single result, and 0 would hand the script nothing.
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetPLAYER(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.PLAYER);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetPET(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.PET);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetMONSTER(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.MONSTER);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetBEAST(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.BEAST);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetNPC(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.NPC);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetLIGHT_MONSTER(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.LIGHT_MONSTER);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetGUARDIAN(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.GUARDIAN);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetROLLDIS(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.ROLLDIS);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetOTHER_PLAYER(IntPtr L)
        {
            // OTHERPLAYER further down has its own getter and pushes its own member, so scripts
            // see whatever value the enum gives each of the two.
            LuaScriptMgr.Push(L, MELVERIX.QActorType.OTHER_PLAYER);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetPATROLNPC(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.PATROLNPC);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetRAREMONSTER(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.RAREMONSTER);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetWORLDBOSS(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.WORLDBOSS);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetAUXILIARY(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.AUXILIARY);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetCITY_RUINS_MONSTER(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.CITY_RUINS_MONSTER);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetCITY_RUINS_BOX(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.CITY_RUINS_BOX);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetFALLEN_WALFARE_BOX(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.FALLEN_WALFARE_BOX);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSPARK(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.SPARK);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetMONSTER_NIAN(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.MONSTER_NIAN);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetMOUNT(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.MOUNT);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetTRANSFORMATION(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.TRANSFORMATION);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetPET_SHOW(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.PET_SHOW);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetFAIRY(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.FAIRY);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetFALLEN_WALFARE_FAIRY(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.FALLEN_WALFARE_FAIRY);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetFALLEN_WALFARE_MONSTER(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.FALLEN_WALFARE_MONSTER);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetOPPOSITE_HERO(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.OPPOSITE_HERO);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetYUEMO_MONSTER(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.YUEMO_MONSTER);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetACTOR_MOUNT(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.ACTOR_MOUNT);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetHERO(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.HERO);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetMAPGUARDIAN(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.MAPGUARDIAN);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetOTHERPLAYER(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.OTHERPLAYER);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetUNDEFINED(IntPtr L)
        {
            LuaScriptMgr.Push(L, MELVERIX.QActorType.UNDEFINED);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetWILDMONSTER(IntPtr L)
        {
            // A new QActorType member needs a getter in this shape and a row in the enums table
            // before scripts can reach it by name.
            LuaScriptMgr.Push(L, MELVERIX.QActorType.WILDMONSTER);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int IntToEnum(IntPtr L)
        {
            // lua_tonumber reads slot 1 as a double and the cast truncates toward zero, so 3.9
            // becomes 3 and -1.5 becomes -1; a string such as "5" is converted by Lua to 5, and a
            // value Lua cannot convert reads as 0.
            int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
            // C# allows casting any int to an enum, so a number with no named member still yields
            // a QActorType value; nothing here checks it against the table above.
            MELVERIX.QActorType o = (MELVERIX.QActorType)arg0;
            // Pushing the converted value lets a script turn a stored number into the enum value
            // it compares against the named members.
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
