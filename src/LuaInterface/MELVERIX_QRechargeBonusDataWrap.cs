/*
 * Binds MELVERIX.QRechargeBonusData for Lua: a no-argument constructor, its Type, the static
 * Instance and an IsFirstGrowUp flag as fields, and seven instance methods. Each method callback
 * checks the exact argument count, takes the instance from slot 1 and reads any further arguments
 * from the following slots. It then calls the same-named C# method and pushes the result when
 * there is one. Register hands all of this to LuaScriptMgr.RegisterLib with QBaseData as the base
 * type.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QRechargeBonusData to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QRechargeBonusDataWrap
    {
        static Type classType = typeof(MELVERIX.QRechargeBonusData);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("CreateInternalData", CreateInternalData),
                new LuaMethod("DestroyInternalData", DestroyInternalData),
                new LuaMethod("RequestClaimRechargeActivityReward", RequestClaimRechargeActivityReward),
                new LuaMethod("RequestGetRechargeActivityInfo", RequestGetRechargeActivityInfo),
                new LuaMethod("NewRemindState", NewRemindState),
                new LuaMethod("getRechargeAmountByActivityId", getRechargeAmountByActivityId),
                new LuaMethod("GetExtraRechargeActivityDtoByID", GetExtraRechargeActivityDtoByID),
                new LuaMethod("New", _CreateMELVERIX_QRechargeBonusData),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
                new LuaField("Instance", get_Instance, null),
                new LuaField("IsFirstGrowUp", get_IsFirstGrowUp, set_IsFirstGrowUp),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QRechargeBonusData", classType, regs, fields, typeof(MELVERIX.QBaseData));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QRechargeBonusData(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Any argument makes the count non-zero and raises the Lua error below; only New()
            // creates an instance.
            if (count == 0)
            {
                MELVERIX.QRechargeBonusData obj = new MELVERIX.QRechargeBonusData();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QRechargeBonusData.New");
            }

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
            LuaScriptMgr.Push(L, MELVERIX.QRechargeBonusData.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsFirstGrowUp(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            // Slot 1 must resolve to an instance. A table there, such as the class table, is
            // reported as an unknown member; any other value is reported as indexing nil.
            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsFirstGrowUp");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsFirstGrowUp on a nil value");
            }

            MELVERIX.QRechargeBonusData obj = (MELVERIX.QRechargeBonusData)o;
            // Pushes the current flag value as the getter's single result.
            LuaScriptMgr.Push(L, obj.IsFirstGrowUp);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_IsFirstGrowUp(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsFirstGrowUp");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsFirstGrowUp on a nil value");
            }

            MELVERIX.QRechargeBonusData obj = (MELVERIX.QRechargeBonusData)o;
            // The assigned value sits in slot 3; it is read as a bool and written onto the
            // instance.
            obj.IsFirstGrowUp = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateInternalData(IntPtr L)
        {
            // A count of one means only the instance, as in obj:CreateInternalData() with no
            // further values.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QRechargeBonusData obj = (MELVERIX.QRechargeBonusData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QRechargeBonusData");
            obj.CreateInternalData();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int DestroyInternalData(IntPtr L)
        {
            // Same shape as CreateInternalData: only the instance, and no return value.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QRechargeBonusData obj = (MELVERIX.QRechargeBonusData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QRechargeBonusData");
            obj.DestroyInternalData();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestClaimRechargeActivityReward(IntPtr L)
        {
            // Three slots are needed: the instance and two numbers.
            // obj:RequestClaimRechargeActivityReward(5, 2) passes 5 as arg0 and 2 as arg1; any
            // other count fails the check before the instance is fetched.
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QRechargeBonusData obj = (MELVERIX.QRechargeBonusData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QRechargeBonusData");
            // Both numbers are truncated toward zero by the int cast, so 5.7 arrives as 5.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            obj.RequestClaimRechargeActivityReward(arg0, arg1);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestGetRechargeActivityInfo(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QRechargeBonusData obj = (MELVERIX.QRechargeBonusData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QRechargeBonusData");
            obj.RequestGetRechargeActivityInfo();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int NewRemindState(IntPtr L)
        {
            // Takes no arguments besides the instance and pushes nothing.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QRechargeBonusData obj = (MELVERIX.QRechargeBonusData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QRechargeBonusData");
            obj.NewRemindState();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int getRechargeAmountByActivityId(IntPtr L)
        {
            // Two slots are needed: the instance and the activity id, as in
            // obj:getRechargeAmountByActivityId(3).
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QRechargeBonusData obj = (MELVERIX.QRechargeBonusData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QRechargeBonusData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // The int result is pushed back, giving the Lua caller one return value.
            int o = obj.getRechargeAmountByActivityId(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetExtraRechargeActivityDtoByID(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QRechargeBonusData obj = (MELVERIX.QRechargeBonusData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QRechargeBonusData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // The returned RechargeActivityDto is pushed as the single value for the Lua caller.
            ProtoBuf.RechargeActivityDto o = obj.GetExtraRechargeActivityDtoByID(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
