/*
 * Exposes MELVERIX.QActivityData to Lua through static callbacks that read arguments from the Lua
 * stack, act on the C# object and push results back. Register must run against a Lua state before
 * scripts can use the type. It hands the method and field tables to LuaScriptMgr.RegisterLib under
 * the name MELVERIX.QActivityData, with MELVERIX.QBaseData as the base type. Field accessors and
 * colon-style method calls both find the receiver in slot 1.
 */
namespace LuaInterface
{
    using System;
    using ProtoBuf;

    /// <summary>
    /// Lua binding for MELVERIX.QActivityData. Each callback returns the number of values it pushed
    /// onto the Lua stack.
    /// </summary>
    public class MELVERIX_QActivityDataWrap
    {
        /// <summary>
        /// Held statically so GetClassType pushes the same Type object on every call.
        /// </summary>
        private static Type classType = typeof(MELVERIX.QActivityData);

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_QActivityData(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Only an argument-free call is accepted, so QActivityData.New() builds an object,
            // while New(x), or a colon call that passes a receiver, reaches the error below.
            if (count == 0)
            {
                MELVERIX.QActivityData obj = new MELVERIX.QActivityData();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }

            LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActivityData.New");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_waitingForTeamReply(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QActivityData obj = (MELVERIX.QActivityData)o;

            // A null here means slot 1 did not resolve to a C# object. A Lua table in that slot
            // gets the unknown-member message, and any other value, nil included, gets the
            // nil-index message.
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name waitingForTeamReply");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index waitingForTeamReply on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.waitingForTeamReply);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_waitingForTeamReply(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QActivityData obj = (MELVERIX.QActivityData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name waitingForTeamReply");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index waitingForTeamReply on a nil value");
                }
            }

            // Slot 2 is not read; slot 3 supplies the new value through GetBoolean, and nothing is
            // pushed, hence the return of 0.
            obj.waitingForTeamReply = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_Instance(IntPtr L)
        {
            // Reads the static Instance without looking at any stack slot, so the result is the
            // same whatever receiver the script used.
            LuaScriptMgr.PushObject(L, MELVERIX.QActivityData.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int CheckAllMemberReplies(IntPtr L)
        {
            // The count includes the receiver, so obj:CheckAllMemberReplies() passes exactly one
            // argument, which GetNetObjectSelf then takes from slot 1.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QActivityData obj = (MELVERIX.QActivityData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActivityData");
            bool o = obj.CheckAllMemberReplies();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("CheckAllMemberReplies", CheckAllMemberReplies),
                new LuaMethod("New", _CreateMELVERIX_QActivityData),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Instance is given a null setter, so this binding offers only reads of it, while
            // waitingForTeamReply pairs both accessors.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("waitingForTeamReply", get_waitingForTeamReply, set_waitingForTeamReply),
                new LuaField("Instance", get_Instance, null),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QActivityData", typeof(MELVERIX.QActivityData), regs, fields, typeof(MELVERIX.QBaseData));
        }
    }
}
