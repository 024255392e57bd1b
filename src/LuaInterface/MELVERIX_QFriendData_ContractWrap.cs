/*
 * Exposes MELVERIX.QFriendData.Contract to Lua with object as its base type. New picks one of
 * three constructors from the type of its single argument, trying FriendDto, then
 * PrivateChatPlayerInfoDto, then int, and raises an error for any other count or type. Thirteen
 * fields are registered: uid, relationCfg and relation can be written, and the other ten are
 * read-only because their setter slot is null. Every accessor resolves slot 1 to a Contract or
 * raises a Lua error, then either pushes the value as one result or stores the value from slot 3.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QFriendData.Contract to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QFriendData_ContractWrap
    {
        /// <summary>
        /// Shared by RegisterLib and GetClassType.
        /// </summary>
        static Type classType = typeof(MELVERIX.QFriendData.Contract);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_QFriendData_Contract),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Entries with a null setter reject assignment from Lua; only uid, relationCfg and
            // relation have setters.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("uid", get_uid, set_uid),
                new LuaField("relationCfg", get_relationCfg, set_relationCfg),
                new LuaField("IsFriend", get_IsFriend, null),
                new LuaField("IsTwoWayFriend", get_IsTwoWayFriend, null),
                new LuaField("IsPrivateChat", get_IsPrivateChat, null),
                new LuaField("IsPrivateChatFocus", get_IsPrivateChatFocus, null),
                new LuaField("IsTop", get_IsTop, null),
                new LuaField("Name", get_Name, null),
                new LuaField("level", get_level, null),
                new LuaField("Profession", get_Profession, null),
                new LuaField("ClothId", get_ClothId, null),
                new LuaField("relation", get_relation, set_relation),
                new LuaField("isOnline", get_isOnline, null),
            };

            // Registered under the dotted nested name, so Lua reaches the class as
            // MELVERIX.QFriendData.Contract.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QFriendData.Contract", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QFriendData_Contract(IntPtr L)
        {
            // All three constructors take exactly one argument, so any other count falls through
            // to the error.
            int count = LuaDLL.lua_gettop(L);

            // Branches are tried top to bottom and the first matching type wins, so a FriendDto
            // argument never reaches the later checks.
            if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(ProtoBuf.FriendDto)))
            {
                ProtoBuf.FriendDto arg0 = (ProtoBuf.FriendDto)LuaScriptMgr.GetNetObject(L, 1, typeof(ProtoBuf.FriendDto));
                MELVERIX.QFriendData.Contract obj = new MELVERIX.QFriendData.Contract(arg0);
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(ProtoBuf.PrivateChatPlayerInfoDto)))
            {
                // Reached only when slot 1 is not a FriendDto but does match
                // PrivateChatPlayerInfoDto.
                ProtoBuf.PrivateChatPlayerInfoDto arg0 = (ProtoBuf.PrivateChatPlayerInfoDto)LuaScriptMgr.GetNetObject(L, 1, typeof(ProtoBuf.PrivateChatPlayerInfoDto));
                MELVERIX.QFriendData.Contract obj = new MELVERIX.QFriendData.Contract(arg0);
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
            {
                // A Lua number such as 1001 lands here and calls Contract(1001). If a fractional
                // value passes the check, the cast truncates it, so 1001.6 becomes 1001.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
                MELVERIX.QFriendData.Contract obj = new MELVERIX.QFriendData.Contract(arg0);
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Reached for zero or several arguments, or for one argument of another type such
                // as a string.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QFriendData.Contract.New");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the Type itself, one result, with no receiver needed.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_uid(IntPtr L)
        {
            // Slot 1 must resolve to a wrapped Contract; a plain Lua table gets "unknown member
            // name uid", and any other value the nil-index message.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name uid");
                else
                    return LuaDLL.luaL_error(L, "attempt to index uid on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // Pushes the int uid as a Lua number, as one result.
            LuaScriptMgr.Push(L, obj.uid);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_uid(IntPtr L)
        {
            // The setter checks slot 1 the same way as the getter, so a failed assignment names
            // uid in its error.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name uid");
                else
                    return LuaDLL.luaL_error(L, "attempt to index uid on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // For c.uid = v the value sits in slot 3, after the object and the key, and is
            // truncated to int.
            obj.uid = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_relationCfg(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name relationCfg");
                else
                    return LuaDLL.luaL_error(L, "attempt to index relationCfg on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // The RelationScoreCfg object is pushed as the one result.
            LuaScriptMgr.Push(L, obj.relationCfg);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_relationCfg(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name relationCfg");
                else
                    return LuaDLL.luaL_error(L, "attempt to index relationCfg on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // Slot 3 is read as a RelationScoreCfg object and assigned to the field.
            obj.relationCfg = (MELVERIX.RelationScoreCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.RelationScoreCfg));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsFriend(IntPtr L)
        {
            // The null test comes before the cast, so a nil or table receiver gets a Lua error
            // that names the member.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsFriend");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsFriend on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // This getter has no matching setter, so Lua can read IsFriend but cannot assign it.
            LuaScriptMgr.Push(L, obj.IsFriend);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsTwoWayFriend(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsTwoWayFriend");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsTwoWayFriend on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // Follows the same check-then-push steps as IsFriend, with the value as one result.
            LuaScriptMgr.Push(L, obj.IsTwoWayFriend);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsPrivateChat(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsPrivateChat");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsPrivateChat on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // IsPrivateChat has no setter entry, so Lua can only read it, through this getter.
            LuaScriptMgr.Push(L, obj.IsPrivateChat);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsPrivateChatFocus(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsPrivateChatFocus");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsPrivateChatFocus on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // Read-only like IsPrivateChat; the value goes back to Lua as the single result.
            LuaScriptMgr.Push(L, obj.IsPrivateChatFocus);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsTop(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsTop");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsTop on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // IsTop is pushed here; no setter is registered for assignments from Lua.
            LuaScriptMgr.Push(L, obj.IsTop);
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

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // Name is read-only from Lua and is pushed as the getter's single result.
            LuaScriptMgr.Push(L, obj.Name);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_level(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name level");
                else
                    return LuaDLL.luaL_error(L, "attempt to index level on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // Unlike uid and relation, level is registered without a setter, so scripts cannot
            // change it.
            LuaScriptMgr.Push(L, obj.level);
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

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // Profession can only be read; it is pushed as one result.
            LuaScriptMgr.Push(L, obj.Profession);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ClothId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ClothId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ClothId on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // ClothId likewise has only a getter.
            LuaScriptMgr.Push(L, obj.ClothId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_relation(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name relation");
                else
                    return LuaDLL.luaL_error(L, "attempt to index relation on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // relation is read here and written through set_relation, one of the three writable
            // fields.
            LuaScriptMgr.Push(L, obj.relation);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_relation(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name relation");
                else
                    return LuaDLL.luaL_error(L, "attempt to index relation on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // The new relation comes from slot 3 and is truncated to int, so 2.0 stores 2 and 2.9
            // also stores 2.
            obj.relation = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_isOnline(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name isOnline");
                else
                    return LuaDLL.luaL_error(L, "attempt to index isOnline on a nil value");
            }

            MELVERIX.QFriendData.Contract obj = (MELVERIX.QFriendData.Contract)o;
            // isOnline is the last registered field and, like the other flags here, can only be
            // read.
            LuaScriptMgr.Push(L, obj.isOnline);
            return 1;
        }
    }
}
