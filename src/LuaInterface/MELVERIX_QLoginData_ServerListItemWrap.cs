/*
 * Lets Lua scripts create `MELVERIX.QLoginData.ServerListItem` objects and read or write fifteen
 * of its fields. `Register` builds two tables for `LuaScriptMgr.RegisterLib`: one of callable
 * functions (`New`, `GetClassType`) and one of field accessors. Each accessor pair points to a
 * static callback below. Every accessor takes the wrapped object from Lua stack slot 1, and raises
 * a Lua error if no object can be recovered there. Getters push one value and return 1. Setters
 * read the new value from slot 3, write it straight into the C# field and return 0. `Register`
 * must run on a Lua state before scripts touch this type, because only then do the callbacks
 * become reachable by name.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QLoginData.ServerListItem to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_QLoginData_ServerListItemWrap
    {
        /// <summary>
        /// Cached once per process and shared by `Register` and `GetClassType`, so both hand Lua
        /// the same `Type` instance for `ServerListItem`.
        /// </summary>
        static Type classType = typeof(MELVERIX.QLoginData.ServerListItem);

        /// <summary>
        /// Binds the type into the Lua state `L` under its full dotted name, passing
        /// `typeof(object)` as the last argument, so the class is registered with `object` in the
        /// base-type position. Calling it again on the same state repeats the registration with the
        /// same tables.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Methods callable on the class table; `New` goes to
            // `_CreateMELVERIX_QLoginData_ServerListItem`, which accepts no arguments.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_QLoginData_ServerListItem),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Fifteen name/getter/setter triples; the string is the key a script uses, so renaming
            // a C# field also needs the matching string changed here or scripts keep the old name.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("id", get_id, set_id),
                new LuaField("name", get_name, set_name),
                new LuaField("name1", get_name1, set_name1),
                new LuaField("state", get_state, set_state),
                new LuaField("openTime", get_openTime, set_openTime),
                new LuaField("loginServerIp", get_loginServerIp, set_loginServerIp),
                new LuaField("loginServerPort", get_loginServerPort, set_loginServerPort),
                new LuaField("gameServerIp", get_gameServerIp, set_gameServerIp),
                new LuaField("gameServerPort", get_gameServerPort, set_gameServerPort),
                new LuaField("chatServerIp", get_chatServerIp, set_chatServerIp),
                new LuaField("chatServerPort", get_chatServerPort, set_chatServerPort),
                new LuaField("rechargePort", get_rechargePort, set_rechargePort),
                new LuaField("imagePort", get_imagePort, set_imagePort),
                new LuaField("areaName", get_areaName, set_areaName),
                new LuaField("group", get_group, set_group),
            };

            // The library name is spelled out as a literal rather than taken from `classType`, so
            // it must be kept in step with the type by hand.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QLoginData.ServerListItem", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QLoginData_ServerListItem(IntPtr L)
        {
            // `lua_gettop` gives the number of values the script passed, so `New()` gives 0 and
            // `New(x)` gives 1.
            int count = LuaDLL.lua_gettop(L);

            // Only the parameterless constructor is exposed; any argument at all, even nil, makes
            // the count nonzero and takes the error branch.
            if (count == 0)
            {
                MELVERIX.QLoginData.ServerListItem obj = new MELVERIX.QLoginData.ServerListItem();
                // The fresh instance is handed to Lua as a wrapped object; its one return value is
                // the new item.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // `luaL_error` raises a Lua error, so a call such as `New(5)` fails with this
                // message instead of returning.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QLoginData.ServerListItem.New");
            }

            // Reached only if the error call above returns; reports zero results.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Gives scripts the `System.Type` for the item, taken from the cached `classType`
            // field, without needing an instance.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_id(IntPtr L)
        {
            // Slot 1 holds the receiver, that is, the item the script indexed; a null result means
            // no `ServerListItem` could be taken from it.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                // The Lua type of slot 1 picks the message, so a script can tell a plain table
                // that lacks this key apart from a nil or other receiver.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A table receiver reports an unknown member; anything else, typically nil,
                // reports indexing a nil value.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name id");
                else
                    return LuaDLL.luaL_error(L, "attempt to index id on a nil value");
            }

            // A non-null object of another C# type would make this cast throw
            // `InvalidCastException` rather than raise the Lua error above.
            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // The int field is pushed as a Lua number; one result, hence the return of 1.
            LuaScriptMgr.Push(L, obj.id);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_id(IntPtr L)
        {
            // Setters use the same receiver check as getters, so writing to a nil item fails with
            // the same messages as reading from it.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name id");
                else
                    return LuaDLL.luaL_error(L, "attempt to index id on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Slot 3 holds the assigned value and slot 2 is not read. The cast keeps only the
            // integer part, so assigning 12.8 stores 12, and -3.5 stores -3.
            obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
            // Returns no results, because an assignment produces nothing for Lua.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_name(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name name");
                else
                    return LuaDLL.luaL_error(L, "attempt to index name on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Pushes the string field as it is; how a null string appears in Lua is decided by
            // `Push`.
            LuaScriptMgr.Push(L, obj.name);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_name(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name name");
                else
                    return LuaDLL.luaL_error(L, "attempt to index name on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // The value in slot 3 is converted by `GetLuaString`; nothing here checks for empty or
            // over-long text.
            obj.name = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_name1(IntPtr L)
        {
            // `name1` is exposed under exactly this key and uses the same receiver lookup and
            // error messages as `name`.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name name1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index name1 on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Returns the string held in `name1`; `name1` and `name` are separate fields, and one
            // is never derived from the other.
            LuaScriptMgr.Push(L, obj.name1);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_name1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name name1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index name1 on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Overwrites `name1` only; `name` keeps its earlier value.
            obj.name1 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_state(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name state");
                else
                    return LuaDLL.luaL_error(L, "attempt to index state on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // `state` is an int and comes back to Lua as a plain number, with no mapping to names
            // or enum values.
            LuaScriptMgr.Push(L, obj.state);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_state(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name state");
                else
                    return LuaDLL.luaL_error(L, "attempt to index state on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Any number is accepted and truncated to int; there is no check against a set of
            // allowed states, so 2.9 becomes 2 and 99 is stored as-is.
            obj.state = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_openTime(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name openTime");
                else
                    return LuaDLL.luaL_error(L, "attempt to index openTime on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // `openTime` is kept as a string, so scripts get the raw text with no date parsing on
            // this side.
            LuaScriptMgr.Push(L, obj.openTime);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_openTime(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name openTime");
                else
                    return LuaDLL.luaL_error(L, "attempt to index openTime on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Stored through `GetLuaString` like the other text fields, so the field keeps
            // whatever text the script supplies, in its own format.
            obj.openTime = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_loginServerIp(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name loginServerIp");
                else
                    return LuaDLL.luaL_error(L, "attempt to index loginServerIp on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // The login host field is returned as a string, separate from its numeric port in
            // `loginServerPort`.
            LuaScriptMgr.Push(L, obj.loginServerIp);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_loginServerIp(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name loginServerIp");
                else
                    return LuaDLL.luaL_error(L, "attempt to index loginServerIp on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Only the host text changes; the matching `loginServerPort` must be set on its own
            // call if both move.
            obj.loginServerIp = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_loginServerPort(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name loginServerPort");
                else
                    return LuaDLL.luaL_error(L, "attempt to index loginServerPort on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Ports are ints, pushed as Lua numbers.
            LuaScriptMgr.Push(L, obj.loginServerPort);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_loginServerPort(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name loginServerPort");
                else
                    return LuaDLL.luaL_error(L, "attempt to index loginServerPort on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // The value is truncated to int with no range check, so 70000 or -1 is stored
            // unchanged even though neither is a valid TCP port; 8001.9 becomes 8001.
            obj.loginServerPort = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_gameServerIp(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name gameServerIp");
                else
                    return LuaDLL.luaL_error(L, "attempt to index gameServerIp on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Game server host text, read the same way as the login host.
            LuaScriptMgr.Push(L, obj.gameServerIp);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_gameServerIp(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name gameServerIp");
                else
                    return LuaDLL.luaL_error(L, "attempt to index gameServerIp on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Replaces only the game host string; the game port stays as it was.
            obj.gameServerIp = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_gameServerPort(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name gameServerPort");
                else
                    return LuaDLL.luaL_error(L, "attempt to index gameServerPort on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Returns the game server port as a Lua number.
            LuaScriptMgr.Push(L, obj.gameServerPort);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_gameServerPort(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name gameServerPort");
                else
                    return LuaDLL.luaL_error(L, "attempt to index gameServerPort on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Same truncating conversion as the other ports; a fractional value loses its fraction
            // toward zero.
            obj.gameServerPort = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_chatServerIp(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name chatServerIp");
                else
                    return LuaDLL.luaL_error(L, "attempt to index chatServerIp on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Chat server host text, pushed unchanged.
            LuaScriptMgr.Push(L, obj.chatServerIp);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_chatServerIp(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name chatServerIp");
                else
                    return LuaDLL.luaL_error(L, "attempt to index chatServerIp on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Writes the chat host text; the chat port is separate.
            obj.chatServerIp = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_chatServerPort(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name chatServerPort");
                else
                    return LuaDLL.luaL_error(L, "attempt to index chatServerPort on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Returns the chat port number.
            LuaScriptMgr.Push(L, obj.chatServerPort);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_chatServerPort(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name chatServerPort");
                else
                    return LuaDLL.luaL_error(L, "attempt to index chatServerPort on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Truncating int conversion from slot 3, with no bounds check.
            obj.chatServerPort = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_rechargePort(IntPtr L)
        {
            // `rechargePort` and `imagePort` have no host field of their own in this wrapper; only
            // their port numbers are exposed.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name rechargePort");
                else
                    return LuaDLL.luaL_error(L, "attempt to index rechargePort on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Pushes the stored port number unchanged.
            LuaScriptMgr.Push(L, obj.rechargePort);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_rechargePort(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name rechargePort");
                else
                    return LuaDLL.luaL_error(L, "attempt to index rechargePort on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Fractions are dropped, so 443.5 is stored as 443.
            obj.rechargePort = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_imagePort(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name imagePort");
                else
                    return LuaDLL.luaL_error(L, "attempt to index imagePort on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Returns `imagePort` as a Lua number.
            LuaScriptMgr.Push(L, obj.imagePort);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_imagePort(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name imagePort");
                else
                    return LuaDLL.luaL_error(L, "attempt to index imagePort on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Truncating int conversion, like every int setter here.
            obj.imagePort = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_areaName(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name areaName");
                else
                    return LuaDLL.luaL_error(L, "attempt to index areaName on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Area name text, pushed as stored.
            LuaScriptMgr.Push(L, obj.areaName);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_areaName(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name areaName");
                else
                    return LuaDLL.luaL_error(L, "attempt to index areaName on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Stores whatever string `GetLuaString` returns for slot 3.
            obj.areaName = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_group(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name group");
                else
                    return LuaDLL.luaL_error(L, "attempt to index group on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // `group` is an int, pushed as a Lua number; nothing here ties it to `areaName`.
            LuaScriptMgr.Push(L, obj.group);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_group(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name group");
                else
                    return LuaDLL.luaL_error(L, "attempt to index group on a nil value");
            }

            MELVERIX.QLoginData.ServerListItem obj = (MELVERIX.QLoginData.ServerListItem)o;
            // Last of the int setters: slot 3 is truncated toward zero, so 4.99 stores 4, and no
            // range is enforced.
            obj.group = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }
    }
}
