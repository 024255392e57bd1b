/*
 * Exposes ProtoBuf.GuildTitleDto to Lua scripts under the name "ProtoBuf.GuildTitleDto". Register
 * gives RegisterLib a New constructor, a GetClassType method and four fields that have getters
 * only. Each callback takes the Lua state, reads its inputs from the Lua stack and returns how
 * many values it pushed back. The getters all work the same way: fetch the wrapped object from
 * stack slot 1, raise a Lua error if it is absent, then push the requested member.
 */
namespace LuaInterface
{
    public class ProtoBuf_GuildTitleDtoWrap
    {
        /// <summary>
        /// Cached once, so GetClassType pushes the same Type object on every call.
        /// </summary>
        private static System.Type classType = typeof(ProtoBuf.GuildTitleDto);
        public ProtoBuf_GuildTitleDtoWrap() {}
        public static void Register(System.IntPtr L)
        {
            LuaMethod[] methods = new LuaMethod[] {
            new LuaMethod("New", _CreateProtoBuf_GuildTitleDto),
            new LuaMethod("GetClassType", GetClassType),
            };
            // Every setter slot is null, so this registration lets Lua read these four members but
            // gives it no callback to assign them.
            LuaField[] fields = new LuaField[] {
            new LuaField("president", get_president, null),
            new LuaField("vice_president", get_vice_president, null),
            new LuaField("elite", get_elite, null),
            new LuaField("member", get_member, null),
            };

            // Must run on a Lua state before scripts on that state can call
            // ProtoBuf.GuildTitleDto.New or read its fields.
            LuaScriptMgr.RegisterLib(L, "ProtoBuf.GuildTitleDto", typeof(ProtoBuf.GuildTitleDto), methods, fields, typeof(object));
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateProtoBuf_GuildTitleDto(System.IntPtr L)
        {
            // New accepts only a call with no arguments. New() pushes a fresh DTO and returns 1,
            // while New(x) with any argument reaches the error below.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                ProtoBuf.GuildTitleDto obj = new ProtoBuf.GuildTitleDto();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }

            LuaDLL.luaL_error(L, "invalid arguments to method: ProtoBuf.GuildTitleDto.New");
            return 0;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int GetClassType(System.IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_president(System.IntPtr L)
        {
            // Slot 1 holds the object being indexed. A wrapped value of another type makes the
            // cast throw InvalidCastException, while a missing object leaves obj null.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            ProtoBuf.GuildTitleDto obj = (ProtoBuf.GuildTitleDto)o;

            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A table in slot 1 means a plain Lua table was indexed, so the message names an
                // unknown member; any other value is reported as indexing nil.
                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name president");
                else
                    LuaDLL.luaL_error(L, "attempt to index president on a nil value");
            }
            // PushObject leaves the member on the stack as the single result, which matches the
            // return value of 1.
            LuaScriptMgr.PushObject(L, obj.president);
            return 1;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_vice_president(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            ProtoBuf.GuildTitleDto obj = (ProtoBuf.GuildTitleDto)o;

            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name vice_president");
                else
                    LuaDLL.luaL_error(L, "attempt to index vice_president on a nil value");
            }
            LuaScriptMgr.PushObject(L, obj.vice_president);
            return 1;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_elite(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            ProtoBuf.GuildTitleDto obj = (ProtoBuf.GuildTitleDto)o;

            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name elite");
                else
                    LuaDLL.luaL_error(L, "attempt to index elite on a nil value");
            }
            LuaScriptMgr.PushObject(L, obj.elite);
            return 1;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_member(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            ProtoBuf.GuildTitleDto obj = (ProtoBuf.GuildTitleDto)o;

            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name member");
                else
                    LuaDLL.luaL_error(L, "attempt to index member on a nil value");
            }
            LuaScriptMgr.PushObject(L, obj.member);
            return 1;
        }
    }
}
