/*
 * Binds the game's player-data class to a Lua state so scripts can construct instances, read and
 * write its properties and call five of its instance methods. Register builds two tables and hands
 * both to LuaScriptMgr.RegisterLib under the dotted class name, with QBaseData given as the base
 * type. The tables map script names to static callbacks, one for each method and a getter and
 * setter for each property. Every callback receives the raw Lua state, reads its receiver from
 * stack slot 1 and converts later slots to C# values. It then acts on the wrapped object and
 * returns how many results it left on the stack. None of the callbacks can be reached from script
 * until Register has run for that state.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QYPlayerInfoData to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QYPlayerInfoDataWrap
    {
        /// <summary>
        /// Type handle shared by two callers: Register passes it to RegisterLib, and GetClassType
        /// pushes it to scripts. It is set once, by the static initializer, before the wrapper is
        /// first used.
        /// </summary>
        static Type classType = typeof(MELVERIX.QYPlayerInfoData);

        /// <summary>
        /// Called once per Lua state during setup. The strings in both tables are the exact keys
        /// scripts index. Renaming an entry here changes the script-facing name even though the C#
        /// member keeps its own, and a callback missing from these tables is never reachable from
        /// Lua.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Method table. New and GetClassType work without an instance. The other five forward
            // to instance methods and expect the object in the first argument slot, which colon
            // syntax such as data:IsSelf(id) supplies. A dot call without the object shifts every
            // argument one slot to the left.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("RequestGetOtherPlayerBasicInfo", RequestGetOtherPlayerBasicInfo),
                new LuaMethod("IsSelf", IsSelf),
                new LuaMethod("GetBackItemDto", GetBackItemDto),
                new LuaMethod("CheckRemindShare", CheckRemindShare),
                new LuaMethod("RequestClaimShareReward", RequestClaimShareReward),
                new LuaMethod("New", _CreateMELVERIX_QYPlayerInfoData),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Property table pairing a getter with a setter. A null setter, used here only for
            // Instance, PlayerId and Profession, leaves that property with no write callback in
            // this wrapper. Adding a property takes both a callback pair below and a matching
            // entry in this list.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Instance", get_Instance, null),
                new LuaField("PlayerInfo", get_PlayerInfo, set_PlayerInfo),
                new LuaField("PlayerId", get_PlayerId, null),
                new LuaField("Profession", get_Profession, null),
                new LuaField("Name", get_Name, set_Name),
                new LuaField("Level", get_Level, set_Level),
                new LuaField("BlueDiamond", get_BlueDiamond, set_BlueDiamond),
                new LuaField("RedDiamond", get_RedDiamond, set_RedDiamond),
                new LuaField("LimitTimeDiamond", get_LimitTimeDiamond, set_LimitTimeDiamond),
                new LuaField("PhysicalPower", get_PhysicalPower, set_PhysicalPower),
                new LuaField("PhysicalPowerUpdataTime", get_PhysicalPowerUpdataTime, set_PhysicalPowerUpdataTime),
                new LuaField("Today_rmb", get_Today_rmb, set_Today_rmb),
                new LuaField("VipLevel", get_VipLevel, set_VipLevel),
                new LuaField("IsCompareNotesClosed", get_IsCompareNotesClosed, set_IsCompareNotesClosed),
                new LuaField("RefusedToBeQueried", get_RefusedToBeQueried, set_RefusedToBeQueried),
                new LuaField("GuildId", get_GuildId, set_GuildId),
                new LuaField("GuildStatus", get_GuildStatus, set_GuildStatus),
                new LuaField("GuildPosition", get_GuildPosition, set_GuildPosition),
                new LuaField("PlayerCombatEffectiveness", get_PlayerCombatEffectiveness, set_PlayerCombatEffectiveness),
                new LuaField("texHeadImage", get_texHeadImage, set_texHeadImage),
                new LuaField("headIconName", get_headIconName, set_headIconName),
                new LuaField("CumulativeLoginInfo", get_CumulativeLoginInfo, set_CumulativeLoginInfo),
                new LuaField("CumulativeLoginCurrentDay", get_CumulativeLoginCurrentDay, set_CumulativeLoginCurrentDay),
                new LuaField("SpouseInfo", get_SpouseInfo, set_SpouseInfo),
            };

            // The dotted name registered here is the same string each method callback passes to
            // GetNetObjectSelf when fetching its receiver. If this name is changed, those calls
            // must be changed to match.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QYPlayerInfoData", classType, regs, fields, typeof(MELVERIX.QBaseData));
        }

        /// <summary>
        /// MonoPInvokeCallback marks the method as a native callback so ahead-of-time compiled
        /// builds can hand it to the Lua library as a function pointer. Every callback in this
        /// class carries the same attribute for that reason.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QYPlayerInfoData(IntPtr L)
        {
            // The stack top equals the number of arguments the script passed. For a plain data =
            // MELVERIX.QYPlayerInfoData.New() it is 0.
            int count = LuaDLL.lua_gettop(L);

            // Only an empty argument list is accepted. Any argument sends the call to the error
            // branch, including a class table passed implicitly by colon syntax.
            if (count == 0)
            {
                // The object is built with the parameterless constructor and pushed. The 1
                // returned tells Lua that one result, the new object, is on the stack.
                MELVERIX.QYPlayerInfoData obj = new MELVERIX.QYPlayerInfoData();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error that carries this message back to the calling
                // script. The return 0 that follows exists only to satisfy the C# compiler's need
                // for a return on every path.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QYPlayerInfoData.New");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Ignores any arguments and pushes the cached System.Type itself rather than an
            // instance. The call reports one result.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Instance(IntPtr L)
        {
            // The stack is never read, so unlike the other getters no receiver check runs. Any
            // receiver, or none, yields the same static value.
            LuaScriptMgr.Push(L, MELVERIX.QYPlayerInfoData.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PlayerInfo(IntPtr L)
        {
            // Slot 1 holds the value being indexed. GetLuaObject resolves it to the C# object
            // behind it, and a null result sends control to the error branch instead of the
            // property read.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                // Only the Lua type of slot 1 decides the message. A table gets "unknown member
                // name", and every other type, even a number or a string, is reported as indexing
                // nil. Every instance getter and setter below opens with this same two-way check.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PlayerInfo");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PlayerInfo on a nil value");
            }

            // This is an explicit cast. A non-null object of some other C# type makes it throw
            // InvalidCastException, rather than raising either of the Lua errors above.
            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Pushes the PlayerDto held by the property and returns 1, the number of values left
            // on the stack for Lua.
            LuaScriptMgr.Push(L, obj.PlayerInfo);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PlayerInfo(IntPtr L)
        {
            // Setters share the getter's receiver check. For an assignment data.PlayerInfo = dto,
            // slot 1 is data and slot 3 is dto, and slot 2 is never read.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PlayerInfo");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PlayerInfo on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // GetNetObject converts slot 3 with PlayerDto as the expected type, and the cast fixes
            // the static type for the property assignment. Returning 0 means the assignment pushes
            // nothing back to the script.
            obj.PlayerInfo = (ProtoBuf.PlayerDto)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtoBuf.PlayerDto));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PlayerId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PlayerId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PlayerId on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // PlayerId has a null setter in the field table. Scripts can read it through this
            // getter, but this wrapper offers no callback for writing it.
            LuaScriptMgr.Push(L, obj.PlayerId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Profession(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Profession");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Profession on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Profession is, like PlayerId, registered with no setter, so this getter is its only
            // path from Lua.
            LuaScriptMgr.Push(L, obj.Profession);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Name(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Name");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Pushes the current Name as a Lua value, with one result reported.
            LuaScriptMgr.Push(L, obj.Name);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Name(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Name");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // GetLuaString reads slot 3 as text. The result replaces Name directly, with no length
            // or content check in this callback.
            obj.Name = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Level(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Level");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Pushes the int Level. Lua receives it as a number, so the integer round-trips
            // exactly.
            LuaScriptMgr.Push(L, obj.Level);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Level(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Level");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Lua numbers arrive as double, and the int cast truncates toward zero, so 12.9 stores
            // 12 and -1.5 stores -1. A value outside int range gives an unspecified result in C#'s
            // default unchecked context. Every int setter in this class uses the same conversion.
            obj.Level = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_BlueDiamond(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BlueDiamond");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BlueDiamond on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Pushes BlueDiamond as a number, following the same getter pattern as Level.
            LuaScriptMgr.Push(L, obj.BlueDiamond);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_BlueDiamond(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BlueDiamond");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BlueDiamond on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Same truncating conversion as Level. No bounds are checked here, so -5 from a script
            // is stored as -5 and 7.8 becomes 7.
            obj.BlueDiamond = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RedDiamond(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RedDiamond");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RedDiamond on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            LuaScriptMgr.Push(L, obj.RedDiamond);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RedDiamond(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RedDiamond");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RedDiamond on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // RedDiamond goes through the identical int cast: a fractional value loses its
            // fraction, and the stored value is not compared with any other currency field.
            obj.RedDiamond = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_LimitTimeDiamond(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name LimitTimeDiamond");
                else
                    return LuaDLL.luaL_error(L, "attempt to index LimitTimeDiamond on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            LuaScriptMgr.Push(L, obj.LimitTimeDiamond);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_LimitTimeDiamond(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name LimitTimeDiamond");
                else
                    return LuaDLL.luaL_error(L, "attempt to index LimitTimeDiamond on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // LimitTimeDiamond uses the same int truncation, with no range check applied by this
            // callback.
            obj.LimitTimeDiamond = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PhysicalPower(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PhysicalPower");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PhysicalPower on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            LuaScriptMgr.Push(L, obj.PhysicalPower);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PhysicalPower(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PhysicalPower");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PhysicalPower on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // PhysicalPower is written as is after truncation. This setter applies no cap or lower
            // limit.
            obj.PhysicalPower = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PhysicalPowerUpdataTime(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PhysicalPowerUpdataTime");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PhysicalPowerUpdataTime on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            LuaScriptMgr.Push(L, obj.PhysicalPowerUpdataTime);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PhysicalPowerUpdataTime(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PhysicalPowerUpdataTime");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PhysicalPowerUpdataTime on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // The value passes through the same int cast, so a script must supply a number within
            // int range. 1.9e9 fits, but 3e9 exceeds 2147483647 and gives an unspecified result.
            obj.PhysicalPowerUpdataTime = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Today_rmb(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Today_rmb");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Today_rmb on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            LuaScriptMgr.Push(L, obj.Today_rmb);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Today_rmb(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Today_rmb");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Today_rmb on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Today_rmb takes the truncating int conversion too, so 99.99 from Lua is stored as
            // 99.
            obj.Today_rmb = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_VipLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name VipLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index VipLevel on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            LuaScriptMgr.Push(L, obj.VipLevel);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_VipLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name VipLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index VipLevel on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // VipLevel is set from the truncated number with no range check in this callback.
            obj.VipLevel = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsCompareNotesClosed(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsCompareNotesClosed");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsCompareNotesClosed on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Pushes the bool so scripts receive a Lua boolean, not a number.
            LuaScriptMgr.Push(L, obj.IsCompareNotesClosed);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_IsCompareNotesClosed(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsCompareNotesClosed");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsCompareNotesClosed on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // GetBoolean converts slot 3 to a C# bool. How non-boolean Lua values map is decided
            // inside LuaScriptMgr, not in this callback.
            obj.IsCompareNotesClosed = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RefusedToBeQueried(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RefusedToBeQueried");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RefusedToBeQueried on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            LuaScriptMgr.Push(L, obj.RefusedToBeQueried);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RefusedToBeQueried(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RefusedToBeQueried");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RefusedToBeQueried on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Same bool conversion as IsCompareNotesClosed. The flag is stored directly on the
            // object.
            obj.RefusedToBeQueried = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GuildId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildId on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            LuaScriptMgr.Push(L, obj.GuildId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GuildId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildId on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // GuildId is stored from the truncated number, so an id sent as 1001.0 becomes 1001.
            obj.GuildId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GuildStatus(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildStatus");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildStatus on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            LuaScriptMgr.Push(L, obj.GuildStatus);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GuildStatus(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildStatus");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildStatus on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // GuildStatus goes through the same int cast. No check here limits it to particular
            // values.
            obj.GuildStatus = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GuildPosition(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildPosition");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildPosition on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            LuaScriptMgr.Push(L, obj.GuildPosition);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GuildPosition(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildPosition");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildPosition on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // GuildPosition is stored from the truncated number. No relation to GuildId or
            // GuildStatus is checked here.
            obj.GuildPosition = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PlayerCombatEffectiveness(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PlayerCombatEffectiveness");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PlayerCombatEffectiveness on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Pushes the float widened to a Lua number, so a script may see digits the float
            // stored that were not in the value it assigned.
            LuaScriptMgr.Push(L, obj.PlayerCombatEffectiveness);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_PlayerCombatEffectiveness(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PlayerCombatEffectiveness");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PlayerCombatEffectiveness on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // This is the only float property. The double from Lua is narrowed to about seven
            // significant digits, so 16777217 is stored as 16777216 and 1234.56789 as roughly
            // 1234.568.
            obj.PlayerCombatEffectiveness = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_texHeadImage(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name texHeadImage");
                else
                    return LuaDLL.luaL_error(L, "attempt to index texHeadImage on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Pushes the Texture2D reference held by the property, with one result reported.
            LuaScriptMgr.Push(L, obj.texHeadImage);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_texHeadImage(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name texHeadImage");
                else
                    return LuaDLL.luaL_error(L, "attempt to index texHeadImage on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Slot 3 is read through GetUnityObject with Texture2D as the expected type. The other
            // reference-typed properties in this class go through GetNetObject instead.
            obj.texHeadImage = (UnityEngine.Texture2D)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Texture2D));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_headIconName(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name headIconName");
                else
                    return LuaDLL.luaL_error(L, "attempt to index headIconName on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            LuaScriptMgr.Push(L, obj.headIconName);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_headIconName(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name headIconName");
                else
                    return LuaDLL.luaL_error(L, "attempt to index headIconName on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // GetLuaString supplies the new icon name from slot 3. It is stored as given, with no
            // check that such an icon exists.
            obj.headIconName = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CumulativeLoginInfo(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CumulativeLoginInfo");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CumulativeLoginInfo on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Pushes the List<int> held by the property. Scripts index it through whatever binding
            // LuaScriptMgr gives to that list type.
            LuaScriptMgr.Push(L, obj.CumulativeLoginInfo);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CumulativeLoginInfo(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CumulativeLoginInfo");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CumulativeLoginInfo on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Slot 3 is converted with List<int> as the expected type. The property then takes
            // that list as its new value, rather than having elements added to the list it held
            // before.
            obj.CumulativeLoginInfo = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CumulativeLoginCurrentDay(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CumulativeLoginCurrentDay");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CumulativeLoginCurrentDay on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            LuaScriptMgr.Push(L, obj.CumulativeLoginCurrentDay);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CumulativeLoginCurrentDay(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CumulativeLoginCurrentDay");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CumulativeLoginCurrentDay on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // CumulativeLoginCurrentDay uses the same int truncation, and its value is not checked
            // against the CumulativeLoginInfo list.
            obj.CumulativeLoginCurrentDay = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_SpouseInfo(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name SpouseInfo");
                else
                    return LuaDLL.luaL_error(L, "attempt to index SpouseInfo on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            LuaScriptMgr.Push(L, obj.SpouseInfo);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_SpouseInfo(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name SpouseInfo");
                else
                    return LuaDLL.luaL_error(L, "attempt to index SpouseInfo on a nil value");
            }

            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)o;
            // Slot 3 is converted with MarryPlayerDto as the expected type and assigned. Returning
            // 0 leaves nothing on the stack.
            obj.SpouseInfo = (ProtoBuf.MarryPlayerDto)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtoBuf.MarryPlayerDto));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestGetOtherPlayerBasicInfo(IntPtr L)
        {
            // Overloads are dispatched on the argument count, which includes the receiver. A count
            // of 3 means receiver, id and flag, and 2 means receiver and id.
            int count = LuaDLL.lua_gettop(L);

            // CheckTypes tests each listed type from slot 1 onward. The three-argument form is
            // tried first, so data:RequestGetOtherPlayerBasicInfo(1001, true) gives count 3 and
            // takes this branch.
            if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QYPlayerInfoData), typeof(int), typeof(bool)))
            {
                // GetNetObjectSelf fetches the receiver from slot 1 using the registered class
                // name.
                MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYPlayerInfoData");
                // The id passes through the same int cast as the setters, so 1001.7 becomes 1001.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                // Nothing is pushed afterwards, so the Lua call returns no values.
                obj.RequestGetOtherPlayerBasicInfo(arg0, arg1);
                return 0;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QYPlayerInfoData), typeof(int)))
            {
                // A call with only an id, such as data:RequestGetOtherPlayerBasicInfo(1001), lands
                // here. It calls the C# method with a single argument.
                MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYPlayerInfoData");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                obj.RequestGetOtherPlayerBasicInfo(arg0);
                return 0;
            }
            else
            {
                // Any other count or type mix raises a Lua error naming the method. That covers a
                // string id, an extra argument or a missing receiver.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QYPlayerInfoData.RequestGetOtherPlayerBasicInfo");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int IsSelf(IntPtr L)
        {
            // Expects two stack values, the receiver and the id. Unlike
            // RequestGetOtherPlayerBasicInfo, this method has no overload branch.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYPlayerInfoData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // The bool result is pushed, and returning 1 makes it the call's single Lua return
            // value.
            bool o = obj.IsSelf(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetBackItemDto(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYPlayerInfoData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // The BackItemDto returned for the given id is pushed as is. No conversion to a Lua
            // table happens here.
            ProtoBuf.BackItemDto o = obj.GetBackItemDto(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CheckRemindShare(IntPtr L)
        {
            // Only the receiver is expected, so data:CheckRemindShare() is the matching call. The
            // call pushes nothing back.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYPlayerInfoData");
            obj.CheckRemindShare();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestClaimShareReward(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QYPlayerInfoData obj = (MELVERIX.QYPlayerInfoData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYPlayerInfoData");
            // Same shape as CheckRemindShare: one receiver argument, and no values are returned to
            // the script.
            obj.RequestClaimShareReward();
            return 0;
        }
    }
}
