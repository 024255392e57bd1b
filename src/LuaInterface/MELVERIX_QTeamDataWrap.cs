/*
 * Exposes QTeamData to Lua with the same pattern: Register lists the instance methods, a
 * constructor, a type getter and two read-only fields. Each callback reads its arguments from the
 * Lua stack, calls into QTeamData and returns how many results it pushed. Instance methods take
 * the object as argument 1, so Lua calls them with colon syntax, such as team:IsInTeam().
 * CheckArgsCount counts that self argument, which is why InviteJoinTeam(id) expects 2.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    public class MELVERIX_QTeamDataWrap
    {
        private static Type classType = typeof(MELVERIX.QTeamData);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
			    new LuaMethod("GetTeamMemberList", GetTeamMemberList),
			    new LuaMethod("RequestQuitTeam", RequestQuitTeam),
			    new LuaMethod("IsInTeam", IsInTeam),
			    new LuaMethod("IsTeamLeader", IsTeamLeader),
			    new LuaMethod("IsTeamLeaderOrNoTeam", IsTeamLeaderOrNoTeam),
			    new LuaMethod("GetTeamMemberCount", GetTeamMemberCount),
			    new LuaMethod("InviteJoinTeam", InviteJoinTeam),
			    new LuaMethod("ApplyJoinTeam", ApplyJoinTeam),
                new LuaMethod("New", _CreateMELVERIX_QTeamData),
                new LuaMethod("GetClassType", GetClassType),
            };

            LuaField[] fields = new LuaField[]
            {
			    new LuaField("Instance", get_Instance, null),
			    new LuaField("TeamLeaderId", get_TeamLeaderId, null),
            };

            // Exposed as MELVERIX.QTeamData with QBaseData as its base. Both fields have a null
            // setter, so Lua can read them but not assign them.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QTeamData", typeof(MELVERIX.QTeamData), regs, fields, typeof(MELVERIX.QBaseData));
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QTeamData(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Arguments of any kind make New raise a Lua error rather than construct a QTeamData.
            if (count == 0)
            {
                MELVERIX.QTeamData obj = new MELVERIX.QTeamData();
                LuaScriptMgr.PushObject(L, obj);

                return 1;
            }

            LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QTeamData.New");
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Instance(IntPtr L)
        {
            // No argument is read here, so the value pushed is the static Instance no matter what
            // Lua indexed.
            LuaScriptMgr.PushObject(L, MELVERIX.QTeamData.Instance);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_TeamLeaderId(IntPtr L)
        {
            // Unlike the methods below, this field getter fetches argument 1 directly and checks
            // it for null itself, so it can report an indexing error with its own message.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QTeamData obj = (MELVERIX.QTeamData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // When slot 1 holds a table that is not a QTeamData, Lua indexed a table that
                // lacks this member. The message then names an unknown member instead of a nil
                // value.
                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name TeamLeaderId");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index TeamLeaderId on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.TeamLeaderId);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetTeamMemberList(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QTeamData obj = (MELVERIX.QTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QTeamData");
            System.Collections.ArrayList o = obj.GetTeamMemberList();
            // The ArrayList is pushed as one object value, and this wrapper does not convert it
            // into a Lua table.
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int RequestQuitTeam(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QTeamData obj = (MELVERIX.QTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QTeamData");
            obj.RequestQuitTeam();
            // Returns 0 because nothing is pushed, so the call gives Lua no results.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int IsInTeam(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QTeamData obj = (MELVERIX.QTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QTeamData");
            bool o = obj.IsInTeam();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int IsTeamLeader(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QTeamData obj = (MELVERIX.QTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QTeamData");
            bool o = obj.IsTeamLeader();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int IsTeamLeaderOrNoTeam(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QTeamData obj = (MELVERIX.QTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QTeamData");
            bool o = obj.IsTeamLeaderOrNoTeam();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetTeamMemberCount(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QTeamData obj = (MELVERIX.QTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QTeamData");
            int o = obj.GetTeamMemberCount();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int InviteJoinTeam(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QTeamData obj = (MELVERIX.QTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QTeamData");
            // The player id is cast from a Lua number to int, so a fractional id is truncated; for
            // example, 1005.9 becomes 1005.
            int _playerId = (int)LuaScriptMgr.GetNumber(L, 2);
            bool o = obj.InviteJoinTeam(_playerId);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int ApplyJoinTeam(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QTeamData obj = (MELVERIX.QTeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QTeamData");
            int _teamLeaderId = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.ApplyJoinTeam(_teamLeaderId);
            // Unlike InviteJoinTeam, nothing is pushed, so Lua gets no value back from this call.
            return 0;
        }
    }
}
