/*
 * Binds MELVERIX.QYGlobalData into a Lua state. Register hands LuaScriptMgr.RegisterLib two
 * tables: one of callable methods, and one of named fields that pairs each name with a getter
 * callback and a setter callback, or null where one side is absent. Every callback gets only the
 * Lua state pointer, reads its inputs from the Lua stack and returns the number of results it
 * pushed. Field callbacks take the target object from stack slot 1 and, when writing, the new
 * value from slot 3, converting it with a LuaScriptMgr helper matched to the member's C# type.
 * Method callbacks check the argument count or types first, then unwrap slot 1 as self. The only
 * state the callbacks share is the cached classType.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QYGlobalData to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QYGlobalDataWrap
    {
        /// <summary>
        /// Cached Type of the bound class. RegisterLib receives it as the class being registered,
        /// and GetClassType pushes this same Type object back to Lua.
        /// </summary>
        static Type classType = typeof(MELVERIX.QYGlobalData);

        /// <summary>
        /// Nothing else in this class refers to the callbacks below, so Lua can reach them only
        /// after this has run against the Lua state in use.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Method table: each entry maps a Lua-visible name to a static callback. New and
            // GetClassType are wrappers with no instance method behind them; the rest forward to
            // QYGlobalData methods of the same name.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("UpdateTotalCombatEffect", UpdateTotalCombatEffect),
                new LuaMethod("RequestChallengeEternalTower", RequestChallengeEternalTower),
                new LuaMethod("GetCurrTime", GetCurrTime),
                new LuaMethod("GetCurrSeconds", GetCurrSeconds),
                new LuaMethod("GetCurrDay", GetCurrDay),
                new LuaMethod("CheckIsMarryPlayer", CheckIsMarryPlayer),
                new LuaMethod("RequestBuyBackItem", RequestBuyBackItem),
                new LuaMethod("RequestClaimBackScoreReward", RequestClaimBackScoreReward),
                new LuaMethod("New", _CreateMELVERIX_QYGlobalData),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Field table: the second argument is the getter and the third the setter. A null
            // getter makes a field write-only, as with NewItemOpen. A null setter makes it
            // read-only, as with Instance and CurrentMapConfig. Each Lua name is a plain string
            // that the compiler does not tie to the C# member, so renaming a member means editing
            // both its callbacks and this string.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("KeepBattleCamera", get_KeepBattleCamera, set_KeepBattleCamera),
                new LuaField("TotalCombateffectiveness", get_TotalCombateffectiveness, set_TotalCombateffectiveness),
                new LuaField("IsInPersonalZoneVoice", get_IsInPersonalZoneVoice, set_IsInPersonalZoneVoice),
                new LuaField("ActivityRandomPositioin", get_ActivityRandomPositioin, set_ActivityRandomPositioin),
                new LuaField("OpenMarryUiAfterWeddingVideo", get_OpenMarryUiAfterWeddingVideo, set_OpenMarryUiAfterWeddingVideo),
                new LuaField("IsReviewWeddingVideo", get_IsReviewWeddingVideo, set_IsReviewWeddingVideo),
                new LuaField("Et_SelectedTower", get_Et_SelectedTower, set_Et_SelectedTower),
                new LuaField("Et_OpenedMaxTower", get_Et_OpenedMaxTower, set_Et_OpenedMaxTower),
                new LuaField("Et_MaxTowerMaxFloor", get_Et_MaxTowerMaxFloor, set_Et_MaxTowerMaxFloor),
                new LuaField("Et_MoveToFloor", get_Et_MoveToFloor, set_Et_MoveToFloor),
                new LuaField("TreasureMapAutoUsedCount", get_TreasureMapAutoUsedCount, set_TreasureMapAutoUsedCount),
                new LuaField("playerHeadState", get_playerHeadState, set_playerHeadState),
                new LuaField("encounteredBattle", get_encounteredBattle, set_encounteredBattle),
                new LuaField("IsInLoading", get_IsInLoading, set_IsInLoading),
                new LuaField("ComingMarryOrder", get_ComingMarryOrder, set_ComingMarryOrder),
                new LuaField("isReminderPetUpStar", get_isReminderPetUpStar, set_isReminderPetUpStar),
                new LuaField("canIntensifyList", get_canIntensifyList, set_canIntensifyList),
                new LuaField("CityRuinsLayer", get_CityRuinsLayer, set_CityRuinsLayer),
                new LuaField("GroupPurchaseOpenTime", get_GroupPurchaseOpenTime, set_GroupPurchaseOpenTime),
                new LuaField("Instance", get_Instance, null),
                new LuaField("CurrentMapId", get_CurrentMapId, set_CurrentMapId),
                new LuaField("CurrentMapConfig", get_CurrentMapConfig, null),
                new LuaField("IsShowExchangRemind", get_IsShowExchangRemind, set_IsShowExchangRemind),
                new LuaField("IsTalkingToNpc", get_IsTalkingToNpc, set_IsTalkingToNpc),
                new LuaField("IsShowPrayRemind", get_IsShowPrayRemind, set_IsShowPrayRemind),
                new LuaField("NewItemOpen", null, set_NewItemOpen),
            };

            // The dotted string is the name Lua scripts use for the class. The last argument gives
            // MELVERIX.QBaseData as the base type of the registered class.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QYGlobalData", classType, regs, fields, typeof(MELVERIX.QBaseData));
        }

        /// <summary>
        /// Lua-side constructor, registered as New. Only a call with an empty stack is accepted:
        /// QYGlobalData.New() creates an instance, pushes it and returns 1. Any argument makes
        /// count non-zero and raises the invalid-arguments error. This includes the colon form
        /// QYGlobalData:New(), because Lua passes the class table as slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QYGlobalData(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.QYGlobalData obj = new MELVERIX.QYGlobalData();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QYGlobalData.New");
            }

            // Reached only after the error branch; it reports zero results.
            return 0;
        }

        /// <summary>
        /// Never reads the stack, so it accepts any arguments. It always pushes the cached
        /// classType and returns one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Getter pattern shared by every instance field below. Slot 1 holds the value being
        /// indexed, and GetLuaObject returns null when no C# object is found there. The Lua type of
        /// slot 1 then picks the message: a table gives the unknown-member error, and any other
        /// type gives the nil-index error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_KeepBattleCamera(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                // The type is read only to choose between the two error texts; nothing else uses
                // it.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name KeepBattleCamera");
                else
                    return LuaDLL.luaL_error(L, "attempt to index KeepBattleCamera on a nil value");
            }

            // The cast assumes slot 1 holds a QYGlobalData. Any other non-null object makes this
            // C# cast throw InvalidCastException, not a Lua error.
            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            // Push is picked by the member's compile-time type, here bool. Changing the member's
            // type in C# changes which overload runs without any edit to this line.
            LuaScriptMgr.Push(L, obj.KeepBattleCamera);
            return 1;
        }

        /// <summary>
        /// Setter pattern shared by every writable field below. Slot 1 is checked the same way as
        /// in the getters, and the value to store is read from slot 3. Slot 2 is never read, so the
        /// member name is not checked again here. Returns 0 because an assignment yields no Lua
        /// results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_KeepBattleCamera(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name KeepBattleCamera");
                else
                    return LuaDLL.luaL_error(L, "attempt to index KeepBattleCamera on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            // GetBoolean converts slot 3 to a bool. How non-boolean Lua values are treated is
            // decided inside LuaScriptMgr, not here.
            obj.KeepBattleCamera = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// The member is read on every call, so Lua always gets the value the object holds now;
        /// this wrapper keeps no copy of the total.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TotalCombateffectiveness(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TotalCombateffectiveness");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TotalCombateffectiveness on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.TotalCombateffectiveness);
            return 1;
        }

        /// <summary>
        /// Writes the total directly from Lua. The value is stored as given;
        /// UpdateTotalCombatEffect is not called.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TotalCombateffectiveness(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TotalCombateffectiveness");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TotalCombateffectiveness on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            // Lua numbers arrive as doubles, and the (int) cast truncates toward zero: 1234.9
            // stores 1234 and -0.5 stores 0. C# gives no specified result for doubles outside the
            // int range under an unchecked conversion, so values must stay within int.
            obj.TotalCombateffectiveness = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Boolean field read with the same slot 1 validation as the other instance getters; on
        /// success it returns one boolean result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsInPersonalZoneVoice(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsInPersonalZoneVoice");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsInPersonalZoneVoice on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.IsInPersonalZoneVoice);
            return 1;
        }

        /// <summary>
        /// Any Lua script holding the instance can flip this flag. The wrapper adds no condition
        /// beyond the slot 1 object check.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_IsInPersonalZoneVoice(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsInPersonalZoneVoice");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsInPersonalZoneVoice on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.IsInPersonalZoneVoice = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// The Vector3 is pushed through the matching Push overload. The form it takes on the Lua
        /// side is decided by that helper.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ActivityRandomPositioin(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ActivityRandomPositioin");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ActivityRandomPositioin on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.ActivityRandomPositioin);
            return 1;
        }

        /// <summary>
        /// Reads the position rather than a number or bool, so slot 3 must hold something
        /// LuaScriptMgr.GetVector3 can convert.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ActivityRandomPositioin(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ActivityRandomPositioin");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ActivityRandomPositioin on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            // GetVector3 turns the Lua value in slot 3 into a Vector3 before it is assigned.
            obj.ActivityRandomPositioin = LuaScriptMgr.GetVector3(L, 3);
            return 0;
        }

        /// <summary>
        /// Boolean getter. Only the member and the names in the error messages differ from the
        /// other boolean getters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_OpenMarryUiAfterWeddingVideo(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name OpenMarryUiAfterWeddingVideo");
                else
                    return LuaDLL.luaL_error(L, "attempt to index OpenMarryUiAfterWeddingVideo on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.OpenMarryUiAfterWeddingVideo);
            return 1;
        }

        /// <summary>
        /// Stores the slot 3 boolean. The order of this write against other wedding-related fields
        /// is left to the Lua caller.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_OpenMarryUiAfterWeddingVideo(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name OpenMarryUiAfterWeddingVideo");
                else
                    return LuaDLL.luaL_error(L, "attempt to index OpenMarryUiAfterWeddingVideo on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.OpenMarryUiAfterWeddingVideo = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Returns the flag as one Lua boolean. Errors are raised only for a missing object in slot
        /// 1, never for the member's value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsReviewWeddingVideo(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsReviewWeddingVideo");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsReviewWeddingVideo on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.IsReviewWeddingVideo);
            return 1;
        }

        /// <summary>
        /// Same setter shape as the other flags. Slot 3 is converted by GetBoolean and assigned
        /// without further checks.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_IsReviewWeddingVideo(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsReviewWeddingVideo");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsReviewWeddingVideo on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.IsReviewWeddingVideo = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Integer getter. The int is pushed as a Lua number, so Lua sees whole values only.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Et_SelectedTower(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Et_SelectedTower");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Et_SelectedTower on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.Et_SelectedTower);
            return 1;
        }

        /// <summary>
        /// The Et_ fields are written one at a time, and this wrapper enforces no relation between
        /// them. Lua can store a selected tower above Et_OpenedMaxTower, and the value is kept
        /// unchanged.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Et_SelectedTower(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Et_SelectedTower");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Et_SelectedTower on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            // Truncating cast as in the other integer setters: a selection of 2.7 from Lua becomes
            // tower 2.
            obj.Et_SelectedTower = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Plain integer read; no range check is applied on the way out.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Et_OpenedMaxTower(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Et_OpenedMaxTower");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Et_OpenedMaxTower on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.Et_OpenedMaxTower);
            return 1;
        }

        /// <summary>
        /// Independent of Et_SelectedTower here. Setting one Et_ field does not update any other.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Et_OpenedMaxTower(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Et_OpenedMaxTower");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Et_OpenedMaxTower on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.Et_OpenedMaxTower = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Reads the stored maximum floor as an int.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Et_MaxTowerMaxFloor(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Et_MaxTowerMaxFloor");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Et_MaxTowerMaxFloor on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.Et_MaxTowerMaxFloor);
            return 1;
        }

        /// <summary>
        /// Stores the floor count after truncating slot 3 to int. Zero and negative numbers pass
        /// through unchanged.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Et_MaxTowerMaxFloor(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Et_MaxTowerMaxFloor");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Et_MaxTowerMaxFloor on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.Et_MaxTowerMaxFloor = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Integer getter for the target floor.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Et_MoveToFloor(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Et_MoveToFloor");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Et_MoveToFloor on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.Et_MoveToFloor);
            return 1;
        }

        /// <summary>
        /// Nothing here compares the target floor with Et_MaxTowerMaxFloor. A call that sets 120
        /// while the maximum is 100 still stores 120.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Et_MoveToFloor(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Et_MoveToFloor");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Et_MoveToFloor on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.Et_MoveToFloor = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Returns the counter as a Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TreasureMapAutoUsedCount(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TreasureMapAutoUsedCount");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TreasureMapAutoUsedCount on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.TreasureMapAutoUsedCount);
            return 1;
        }

        /// <summary>
        /// The counter is overwritten, not incremented. Lua code that wants to add one must read
        /// the field, add, then assign. A value of -1 from Lua stores -1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TreasureMapAutoUsedCount(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TreasureMapAutoUsedCount");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TreasureMapAutoUsedCount on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.TreasureMapAutoUsedCount = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Integer getter. The wrapper gives the stored int no meaning of its own.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_playerHeadState(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name playerHeadState");
                else
                    return LuaDLL.luaL_error(L, "attempt to index playerHeadState on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.playerHeadState);
            return 1;
        }

        /// <summary>
        /// Accepts any number that fits an int after truncation toward zero; 4.99 stores 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_playerHeadState(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name playerHeadState");
                else
                    return LuaDLL.luaL_error(L, "attempt to index playerHeadState on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.playerHeadState = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Boolean getter following the shared slot 1 pattern.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_encounteredBattle(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name encounteredBattle");
                else
                    return LuaDLL.luaL_error(L, "attempt to index encounteredBattle on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.encounteredBattle);
            return 1;
        }

        /// <summary>
        /// Writes the flag from slot 3. Unlike the method callbacks, it never counts the arguments
        /// on the stack.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_encounteredBattle(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name encounteredBattle");
                else
                    return LuaDLL.luaL_error(L, "attempt to index encounteredBattle on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.encounteredBattle = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Returns the flag as a Lua boolean. It can be read at any time, since the getter only
        /// needs a valid object in slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsInLoading(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsInLoading");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsInLoading on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.IsInLoading);
            return 1;
        }

        /// <summary>
        /// Stores slot 3 as a bool. Setting this flag here triggers nothing else in the wrapper.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_IsInLoading(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsInLoading");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsInLoading on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.IsInLoading = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// The DTO object is pushed as a whole object rather than converted field by field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ComingMarryOrder(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ComingMarryOrder");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ComingMarryOrder on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.ComingMarryOrder);
            return 1;
        }

        /// <summary>
        /// Setter for an object-typed member rather than a primitive.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ComingMarryOrder(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ComingMarryOrder");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ComingMarryOrder on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            // GetNetObject receives the expected type ProtoBuf.MarryOrderDto, so the check of slot
            // 3 against that type happens inside LuaScriptMgr. The C# cast then narrows the
            // returned object to the member's type.
            obj.ComingMarryOrder = (ProtoBuf.MarryOrderDto)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtoBuf.MarryOrderDto));
            return 0;
        }

        /// <summary>
        /// Boolean getter. The Lua name keeps the member's lower-case first letter, unlike most
        /// fields in this class.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_isReminderPetUpStar(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name isReminderPetUpStar");
                else
                    return LuaDLL.luaL_error(L, "attempt to index isReminderPetUpStar on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.isReminderPetUpStar);
            return 1;
        }

        /// <summary>
        /// Assigns the slot 3 boolean to the flag.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_isReminderPetUpStar(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name isReminderPetUpStar");
                else
                    return LuaDLL.luaL_error(L, "attempt to index isReminderPetUpStar on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.isReminderPetUpStar = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes the List&lt;int&gt; as a C# object through Push. It is not turned into a Lua
        /// table by this code.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_canIntensifyList(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name canIntensifyList");
                else
                    return LuaDLL.luaL_error(L, "attempt to index canIntensifyList on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.canIntensifyList);
            return 1;
        }

        /// <summary>
        /// Setter for a collection member. Slot 3 must already be a bound C# object, not a plain
        /// Lua table, for the typed GetNetObject call to accept it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_canIntensifyList(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name canIntensifyList");
                else
                    return LuaDLL.luaL_error(L, "attempt to index canIntensifyList on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            // Assignment replaces the list reference the instance held. Elements are not merged
            // into the previous list.
            obj.canIntensifyList = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
            return 0;
        }

        /// <summary>
        /// Integer getter, same pattern as the Et_ and map fields.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CityRuinsLayer(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CityRuinsLayer");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CityRuinsLayer on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.CityRuinsLayer);
            return 1;
        }

        /// <summary>
        /// Truncates slot 3 to int and stores it; no layer bounds are checked here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CityRuinsLayer(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CityRuinsLayer");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CityRuinsLayer on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.CityRuinsLayer = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes the stored string unchanged. The wrapper does not parse it as a time.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GroupPurchaseOpenTime(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GroupPurchaseOpenTime");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GroupPurchaseOpenTime on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.GroupPurchaseOpenTime);
            return 1;
        }

        /// <summary>
        /// String setter. The text is stored as received, with no format check.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GroupPurchaseOpenTime(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GroupPurchaseOpenTime");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GroupPurchaseOpenTime on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            // GetLuaString reads slot 3 as a string.
            obj.GroupPurchaseOpenTime = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Static member: this getter never looks at slot 1, so it cannot raise the nil-index or
        /// unknown-member errors the instance getters raise. It has no setter, so Lua cannot
        /// replace the value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Instance(IntPtr L)
        {
            // Reads QYGlobalData.Instance on every access, so Lua sees whatever object the C# side
            // holds at that moment.
            LuaScriptMgr.Push(L, MELVERIX.QYGlobalData.Instance);
            return 1;
        }

        /// <summary>
        /// Integer getter for the current map id.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CurrentMapId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CurrentMapId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CurrentMapId on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.CurrentMapId);
            return 1;
        }

        /// <summary>
        /// Writes the id directly from Lua after truncation to int. CurrentMapConfig has no setter
        /// of its own, so this wrapper never writes it alongside the id.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_CurrentMapId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CurrentMapId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CurrentMapId on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.CurrentMapId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Read-only from Lua: the field table gives it no setter. Only C# code can change what
        /// this returns.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_CurrentMapConfig(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name CurrentMapConfig");
                else
                    return LuaDLL.luaL_error(L, "attempt to index CurrentMapConfig on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            // Pushes the config as an object. Its contents are not converted here.
            LuaScriptMgr.Push(L, obj.CurrentMapConfig);
            return 1;
        }

        /// <summary>
        /// Boolean getter for one of the reminder flags.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsShowExchangRemind(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsShowExchangRemind");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsShowExchangRemind on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.IsShowExchangRemind);
            return 1;
        }

        /// <summary>
        /// Stores the flag from slot 3. It is independent of IsShowPrayRemind.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_IsShowExchangRemind(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsShowExchangRemind");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsShowExchangRemind on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.IsShowExchangRemind = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Returns the flag after the shared slot 1 validation.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsTalkingToNpc(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsTalkingToNpc");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsTalkingToNpc on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.IsTalkingToNpc);
            return 1;
        }

        /// <summary>
        /// Lua can set or clear this at any time. The wrapper does not pair it with any other state
        /// change.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_IsTalkingToNpc(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsTalkingToNpc");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsTalkingToNpc on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.IsTalkingToNpc = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Boolean getter for the second reminder flag.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsShowPrayRemind(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsShowPrayRemind");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsShowPrayRemind on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            LuaScriptMgr.Push(L, obj.IsShowPrayRemind);
            return 1;
        }

        /// <summary>
        /// Stores the slot 3 boolean; only the member and the error texts differ from
        /// IsShowExchangRemind's setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_IsShowPrayRemind(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsShowPrayRemind");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsShowPrayRemind on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            obj.IsShowPrayRemind = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Write-only field: the field table registers no getter, so Lua can store a bool here but
        /// cannot read NewItemOpen through this wrapper.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_NewItemOpen(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name NewItemOpen");
                else
                    return LuaDLL.luaL_error(L, "attempt to index NewItemOpen on a nil value");
            }

            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)o;
            // The value comes from slot 3 like every other setter, converted by GetBoolean.
            obj.NewItemOpen = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        /// <summary>
        /// Chooses between the two C# overloads by argument count and types. Self counts as one, so
        /// the check is for 2 or 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int UpdateTotalCombatEffect(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Two-argument form: obj:UpdateTotalCombatEffect(true) gives count 2, with self in
            // slot 1 and the bool in slot 2. CheckTypes checks both slots from slot 1 onward
            // before anything is unwrapped.
            if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QYGlobalData), typeof(bool)))
            {
                // Self is unwrapped only after CheckTypes has accepted slot 1. The type name
                // string is passed to GetNetObjectSelf together with the slot.
                MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYGlobalData");
                bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
                obj.UpdateTotalCombatEffect(arg0);
                return 0;
            }
            else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QYGlobalData)))
            {
                // One-argument form: obj:UpdateTotalCombatEffect() leaves only self on the stack
                // and calls the parameterless overload. A call such as
                // obj:UpdateTotalCombatEffect(1) has count 2 but fails the bool check, so it falls
                // through to the error.
                MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYGlobalData");
                obj.UpdateTotalCombatEffect();
                return 0;
            }
            else
            {
                // Raised for any other count or type mix, including a count of 0 when the method
                // is called with a dot and no self.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QYGlobalData.UpdateTotalCombatEffect");
            }

            return 0;
        }

        /// <summary>
        /// CheckArgsCount(L, 2) counts self, so Lua passes exactly one argument.
        /// obj:RequestChallengeEternalTower(3) has stack depth 2, and the 3 is truncated to int
        /// like the field setters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestChallengeEternalTower(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYGlobalData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.RequestChallengeEternalTower(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetCurrTime(IntPtr L)
        {
            // Takes only self, so the stack depth must be 1. The int returned by the C# method is
            // pushed as the single result.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYGlobalData");
            int o = obj.GetCurrTime();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetCurrSeconds(IntPtr L)
        {
            // Same shape as GetCurrTime: depth 1, self in slot 1, one int result.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYGlobalData");
            int o = obj.GetCurrSeconds();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetCurrDay(IntPtr L)
        {
            // Self only; the int from GetCurrDay is the one value returned to Lua.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYGlobalData");
            int o = obj.GetCurrDay();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CheckIsMarryPlayer(IntPtr L)
        {
            // Depth 2 is required: self plus one number, truncated to int before the call. Unlike
            // the Request methods, this one returns the C# bool as one Lua boolean.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYGlobalData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            bool o = obj.CheckIsMarryPlayer(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestBuyBackItem(IntPtr L)
        {
            // One numeric argument after self, truncated to int; a Lua value of 7.5 is passed as
            // 7. Nothing is pushed, so the call yields no results in Lua.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYGlobalData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.RequestBuyBackItem(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestClaimBackScoreReward(IntPtr L)
        {
            // Same contract as RequestBuyBackItem: stack depth 2, an int argument and no return
            // value.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QYGlobalData obj = (MELVERIX.QYGlobalData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QYGlobalData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.RequestClaimBackScoreReward(arg0);
            return 0;
        }
    }
}
