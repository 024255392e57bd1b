/*
 * Registers MELVERIX.QActorHeadInfo with Lua so scripts can create instances, call six of its
 * methods and read or write KeyNum. Register builds a table of method callbacks and a table of
 * field accessors and passes both to LuaScriptMgr.RegisterLib under the name
 * "MELVERIX.QActorHeadInfo", with object as the base type. Each callback receives the Lua state,
 * reads its arguments from the Lua stack (index 1 holds the instance for member calls), calls the
 * C# member and returns how many values it pushed back. Register must run on a state before
 * scripts there can use the name.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QActorHeadInfo to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QActorHeadInfoWrap
    {
        /// <summary>
        /// Cached once and shared by RegisterLib and GetClassType, so both report the same Type.
        /// </summary>
        static Type classType = typeof(MELVERIX.QActorHeadInfo);

        public static void Register(IntPtr L)
        {
            // Each entry binds a Lua-visible name to a callback; Lua scripts call "New" to
            // construct, not a name matching the class.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("UpdateHeadInfo", UpdateHeadInfo),
                new LuaMethod("getActorState", getActorState),
                new LuaMethod("ChangeState", ChangeState),
                new LuaMethod("UpdateKey", UpdateKey),
                new LuaMethod("UpdateHpRate", UpdateHpRate),
                new LuaMethod("ShowBtnPk", ShowBtnPk),
                new LuaMethod("New", _CreateMELVERIX_QActorHeadInfo),
                new LuaMethod("GetClassType", GetClassType),
            };

            // KeyNum is exposed as a field whose reads and writes go through the two accessor
            // callbacks below.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("KeyNum", get_KeyNum, set_KeyNum),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QActorHeadInfo", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QActorHeadInfo(IntPtr L)
        {
            // New accepts no arguments; the stack count is the number of values Lua passed, so
            // New(5) gives 1 and takes the error branch.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.QActorHeadInfo obj = new MELVERIX.QActorHeadInfo();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorHeadInfo.New");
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
        static int get_KeyNum(IntPtr L)
        {
            // A null result means index 1 is not a wrapped object. A Lua table there is reported
            // as an unknown member, and any other value as indexing nil.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name KeyNum");
                else
                    return LuaDLL.luaL_error(L, "attempt to index KeyNum on a nil value");
            }

            MELVERIX.QActorHeadInfo obj = (MELVERIX.QActorHeadInfo)o;
            // Pushes one value, which matches the returned count of 1.
            LuaScriptMgr.Push(L, obj.KeyNum);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_KeyNum(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name KeyNum");
                else
                    return LuaDLL.luaL_error(L, "attempt to index KeyNum on a nil value");
            }

            MELVERIX.QActorHeadInfo obj = (MELVERIX.QActorHeadInfo)o;
            // The new value is read from stack index 3, not 2, and the cast to int drops any
            // fraction toward zero, so 3.7 stores 3 and -3.7 stores -3.
            obj.KeyNum = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int UpdateHeadInfo(IntPtr L)
        {
            // Only the instance is expected, so one stack value in total.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QActorHeadInfo obj = (MELVERIX.QActorHeadInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorHeadInfo");
            obj.UpdateHeadInfo();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int getActorState(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QActorHeadInfo obj = (MELVERIX.QActorHeadInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorHeadInfo");
            // The returned ActorState enum value is pushed back to Lua as a single result.
            MELVERIX.QActorHeadInfo.ActorState o = obj.getActorState();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ChangeState(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActorHeadInfo obj = (MELVERIX.QActorHeadInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorHeadInfo");
            // The enum argument is fetched as an object of type ActorState from index 2 and then
            // unboxed with a cast.
            MELVERIX.QActorHeadInfo.ActorState arg0 = (MELVERIX.QActorHeadInfo.ActorState)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.QActorHeadInfo.ActorState));
            obj.ChangeState(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int UpdateKey(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActorHeadInfo obj = (MELVERIX.QActorHeadInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorHeadInfo");
            // Lua numbers are truncated to int here, so 2.9 passes 2 to UpdateKey.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.UpdateKey(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int UpdateHpRate(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Overloads are chosen by argument count and types, checked from index 1: three values
            // (instance, int, bool) pick the two-parameter overload. For example,
            // h:UpdateHpRate(50, true) gives a count of 3, and h:UpdateHpRate(50) gives 2.
            if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorHeadInfo), typeof(int), typeof(bool)))
            {
                MELVERIX.QActorHeadInfo obj = (MELVERIX.QActorHeadInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorHeadInfo");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                obj.UpdateHpRate(arg0, arg1);
                return 0;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorHeadInfo), typeof(int)))
            {
                MELVERIX.QActorHeadInfo obj = (MELVERIX.QActorHeadInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorHeadInfo");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                obj.UpdateHpRate(arg0);
                return 0;
            }
            else
            {
                // Any other count, or types that fail both checks, such as a string where the int
                // should be, raises a Lua error naming the method.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorHeadInfo.UpdateHpRate");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ShowBtnPk(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActorHeadInfo obj = (MELVERIX.QActorHeadInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorHeadInfo");
            // The flag comes from index 2, right after the instance, and is passed straight to
            // ShowBtnPk.
            bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
            obj.ShowBtnPk(arg0);
            return 0;
        }
    }
}
