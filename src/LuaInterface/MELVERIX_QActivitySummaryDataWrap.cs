/*
 * Bridges MELVERIX.QActivitySummaryData to Lua: each static callback pulls its receiver and
 * arguments from the Lua stack, calls into the C# object and pushes any result back. Register
 * gathers the callbacks into method and field tables and hands them to LuaScriptMgr.RegisterLib
 * under the type's full name, naming MELVERIX.QBaseData as the base type, so it must run on a Lua
 * state before scripts touch this type. Field getters and setters share one receiver check. Bool,
 * int and string results go out through Push, object results such as the list and DTOs through
 * PushObject, and incoming values arrive through GetBoolean, GetNumber and GetNetObject.
 */
namespace LuaInterface
{
    using System;
    using System.Collections;
    using ProtoBuf;

    /// <summary>
    /// Lua binding for MELVERIX.QActivitySummaryData, with six fields, nine instance methods, New and
    /// GetClassType. Each method checks the argument count, takes self from slot 1 and pushes at
    /// most one result.
    /// </summary>
    public class MELVERIX_QActivitySummaryDataWrap
    {
        /// <summary>
        /// Held statically so GetClassType can push the same Type object on every call without
        /// looking it up again.
        /// </summary>
        private static Type classType = typeof(MELVERIX.QActivitySummaryData);

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_QActivitySummaryData(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // New accepts only zero arguments: QActivitySummaryData.New() returns a fresh object,
            // while New(1), or a colon-style call that passes a receiver as slot 1, falls through
            // to the error.
            if (count == 0)
            {
                MELVERIX.QActivitySummaryData obj = new MELVERIX.QActivitySummaryData();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }

            // luaL_error reports the failure to the calling script as a Lua error carrying this
            // message.
            LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActivitySummaryData.New");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_isGuildFightUnlock(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            // GetLuaObject resolves slot 1 to the C# object behind it. A non-null object of
            // another type fails this cast with InvalidCastException before the null check runs.
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)o;

            // Null means slot 1 held nothing that mapped to an object. The branch picks the
            // message by Lua type: a table gets the unknown-member text, and any other value, nil
            // included, gets the nil-index text.
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name isGuildFightUnlock");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index isGuildFightUnlock on a nil value");
                }
            }

            // Push carries this bool result; the same helper carries the int and string results
            // further down.
            LuaScriptMgr.Push(L, obj.isGuildFightUnlock);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_IsAllowBuyPurchaseGiftBag(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            // Same receiver check as isGuildFightUnlock; only the member name in the two messages
            // differs, and the same holds for every accessor in this class.
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name IsAllowBuyPurchaseGiftBag");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index IsAllowBuyPurchaseGiftBag on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.IsAllowBuyPurchaseGiftBag);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_IsPurchaseGiftBag(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name IsPurchaseGiftBag");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index IsPurchaseGiftBag on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.IsPurchaseGiftBag);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_Instance(IntPtr L)
        {
            // No receiver check is done here. Reading Instance ignores slot 1 and always pushes
            // the static MELVERIX.QActivitySummaryData.Instance.
            LuaScriptMgr.PushObject(L, MELVERIX.QActivitySummaryData.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_AnswerQuestionNum(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name AnswerQuestionNum");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index AnswerQuestionNum on a nil value");
                }
            }

            // The int member is pushed as a plain number through Push, with no object wrapping.
            LuaScriptMgr.Push(L, obj.AnswerQuestionNum);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_PurchaseGiftDto(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name PurchaseGiftDto");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index PurchaseGiftDto on a nil value");
                }
            }

            // PurchaseGiftDto is an object, so it is pushed with PushObject rather than Push,
            // matching the GetNetObject read in its setter.
            LuaScriptMgr.PushObject(L, obj.PurchaseGiftDto);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_isGuildFightUnlock(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name isGuildFightUnlock");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index isGuildFightUnlock on a nil value");
                }
            }

            // Setters read the new value from slot 3 and leave slot 2 untouched; they push nothing
            // and return 0.
            obj.isGuildFightUnlock = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_IsAllowBuyPurchaseGiftBag(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name IsAllowBuyPurchaseGiftBag");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index IsAllowBuyPurchaseGiftBag on a nil value");
                }
            }

            // GetBoolean converts whatever sits in slot 3 into the bool stored on the member.
            obj.IsAllowBuyPurchaseGiftBag = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_IsPurchaseGiftBag(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name IsPurchaseGiftBag");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index IsPurchaseGiftBag on a nil value");
                }
            }

            obj.IsPurchaseGiftBag = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_AnswerQuestionNum(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name AnswerQuestionNum");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index AnswerQuestionNum on a nil value");
                }
            }

            // If GetNumber yields a fractional value, the int cast drops the fraction toward zero,
            // so 3.9 stores 3 and -2.7 stores -2.
            obj.AnswerQuestionNum = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_PurchaseGiftDto(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name PurchaseGiftDto");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index PurchaseGiftDto on a nil value");
                }
            }

            // GetNetObject is asked for ProtoBuf.MoneyPurcharseGiftCfgDto specifically, and its
            // result is cast to that type before the assignment.
            obj.PurchaseGiftDto = (ProtoBuf.MoneyPurcharseGiftCfgDto)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtoBuf.MoneyPurcharseGiftCfgDto));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int GetUsedActivity2SummaryList(IntPtr L)
        {
            // The count covers the receiver, so obj:GetUsedActivity2SummaryList() with no further
            // arguments is the only accepted form.
            LuaScriptMgr.CheckArgsCount(L, 1);
            // The receiver comes from slot 1 through GetNetObjectSelf, which is given the type's
            // full name.
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActivitySummaryData");
            System.Collections.ArrayList o = obj.GetUsedActivity2SummaryList();
            // The ArrayList goes back through PushObject, the same path used for the other object
            // results.
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int UpdateActivityState(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActivitySummaryData");
            // Nothing is pushed after the call, so the Lua caller gets no return values.
            obj.UpdateActivityState();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int GetLeftOpenTime(IntPtr L)
        {
            // Two arguments: the receiver plus one number, so obj:GetLeftOpenTime(5) passes 5 as
            // arg0 from slot 2.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActivitySummaryData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            int o = obj.GetLeftOpenTime(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int GetLeftCloseTime(IntPtr L)
        {
            // Same shape as GetLeftOpenTime: slot 2 becomes the int argument, and the int result
            // is pushed back.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActivitySummaryData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            int o = obj.GetLeftCloseTime(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int GetOpenTimeDesc(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActivitySummaryData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // The string result is pushed through the same Push helper used for the int and bool
            // results.
            string o = obj.GetOpenTimeDesc(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int UpdateActivityState2(IntPtr L)
        {
            // Like UpdateActivityState, this takes only the receiver and returns no values to Lua.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActivitySummaryData");
            obj.UpdateActivityState2();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int IsActivitySummaryFunctionUnlockForLua(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActivitySummaryData");
            // The number in slot 2 is cast to int before the call, so a fractional argument loses
            // its fraction, as in the AnswerQuestionNum setter.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            bool o = obj.IsActivitySummaryFunctionUnlockForLua(arg0);
            // The bool answer is pushed as the single return value.
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int RequestOpenPurchasePanel(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActivitySummaryData");
            // Takes only the receiver and leaves the result count at 0.
            obj.RequestOpenPurchasePanel();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int GetGmOpenActivityDtoById(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActivitySummaryData obj = (MELVERIX.QActivitySummaryData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActivitySummaryData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // The GmOpenActivityDto result goes out through PushObject, like the PurchaseGiftDto
            // getter.
            ProtoBuf.GmOpenActivityDto o = obj.GetGmOpenActivityDtoById(arg0);
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }

        public static void Register(IntPtr L)
        {
            // Each name here is the key Lua scripts call, mapped to the callback above. New and
            // GetClassType sit in the same table as the instance methods, but they take no
            // receiver.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("GetUsedActivity2SummaryList", GetUsedActivity2SummaryList),
                new LuaMethod("UpdateActivityState", UpdateActivityState),
                new LuaMethod("GetLeftOpenTime", GetLeftOpenTime),
                new LuaMethod("GetLeftCloseTime", GetLeftCloseTime),
                new LuaMethod("GetOpenTimeDesc", GetOpenTimeDesc),
                new LuaMethod("UpdateActivityState2", UpdateActivityState2),
                new LuaMethod("IsActivitySummaryFunctionUnlockForLua", IsActivitySummaryFunctionUnlockForLua),
                new LuaMethod("RequestOpenPurchasePanel", RequestOpenPurchasePanel),
                new LuaMethod("GetGmOpenActivityDtoById", GetGmOpenActivityDtoById),
                new LuaMethod("New", _CreateMELVERIX_QActivitySummaryData),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each field pairs a getter with a setter. Instance is given null for its setter, so
            // this binding offers no way to assign it from Lua.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("isGuildFightUnlock", get_isGuildFightUnlock, set_isGuildFightUnlock),
                new LuaField("IsAllowBuyPurchaseGiftBag", get_IsAllowBuyPurchaseGiftBag, set_IsAllowBuyPurchaseGiftBag),
                new LuaField("IsPurchaseGiftBag", get_IsPurchaseGiftBag, set_IsPurchaseGiftBag),
                new LuaField("Instance", get_Instance, null),
                new LuaField("AnswerQuestionNum", get_AnswerQuestionNum, set_AnswerQuestionNum),
                new LuaField("PurchaseGiftDto", get_PurchaseGiftDto, set_PurchaseGiftDto),
            };

            // The final argument passes MELVERIX.QBaseData as the base type, the same base the
            // QActivityData binding names.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QActivitySummaryData", typeof(MELVERIX.QActivitySummaryData), regs, fields, typeof(MELVERIX.QBaseData));
        }
    }
}
