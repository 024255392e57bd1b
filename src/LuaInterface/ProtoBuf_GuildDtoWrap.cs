/*
 * Makes the GuildDto protobuf message class usable from Lua under the name ProtoBuf.GuildDto.
 * Register builds a method table (New, GetClassType) and a field table that pairs each GuildDto
 * member with a getter callback and, for all but member, a setter callback, then passes both to
 * LuaScriptMgr.RegisterLib. Every field callback takes the target object from Lua stack slot 1 and
 * rejects a missing one with a Lua error. A getter then pushes the member's value and reports one
 * result. A setter writes the value from slot 3 into the member and reports none. Register must
 * run on a Lua state before scripts there can use the name; the only shared state is the static
 * classType.
 */
namespace LuaInterface
{
    using System;
    using ProtoBuf;

    /// <summary>
    /// Stateless except for classType; every callback is static and receives only the Lua state
    /// pointer, so all inputs come from the Lua stack.
    /// </summary>
    public class ProtoBuf_GuildDtoWrap
    {
        /// <summary>
        /// Called once per Lua state; the callbacks below are only reachable from Lua after this
        /// registration has run.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // New is the only way shown here to construct a GuildDto from Lua; GetClassType lets
            // scripts obtain the System.Type for GuildDto.
            LuaMethod[] methods = new LuaMethod[] { new LuaMethod("New", _CreateProtoBuf_GuildDto), new LuaMethod("GetClassType", GetClassType) };
            // Each LuaField is name, getter, setter; the Lua-visible names must match the strings
            // used in the error messages below. The member field is registered with a null setter,
            // so only read access is bound for it, while the other thirteen fields get both
            // directions.
            LuaField[] fields = new LuaField[] { new LuaField("basic_info", get_basic_info, set_basic_info), new LuaField("member", get_member, null), new LuaField("my_guild_info", get_my_guild_info, set_my_guild_info), new LuaField("update_status_time", get_update_status_time, set_update_status_time), new LuaField("courage_tree_level", get_courage_tree_level, set_courage_tree_level), new LuaField("wisdom_tree_level", get_wisdom_tree_level, set_wisdom_tree_level), new LuaField("justice_tree_level", get_justice_tree_level, set_justice_tree_level), new LuaField("guild_gold", get_guild_gold, set_guild_gold), new LuaField("build_degree", get_build_degree, set_build_degree), new LuaField("can_rename", get_can_rename, set_can_rename), new LuaField("notice", get_notice, set_notice), new LuaField("merge_count", get_merge_count, set_merge_count), new LuaField("guild_title", get_guild_title, set_guild_title), new LuaField("auto_approval", get_auto_approval, set_auto_approval) };
            // Registers the table under ProtoBuf.GuildDto, tied to typeof(GuildDto), with
            // typeof(object) passed as the base type argument.
            LuaScriptMgr.RegisterLib(L, "ProtoBuf.GuildDto", typeof(GuildDto), methods, fields, typeof(object));
        }

        /// <summary>
        /// Follows the LuaCSFunction convention: the int returned is the number of values left on
        /// the Lua stack for the caller.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _CreateProtoBuf_GuildDto(IntPtr L)
        {
            // Only a call with zero arguments is accepted: ProtoBuf.GuildDto.New() yields one new
            // object, while New(5) sees a stack top of 1 and falls through to the error.
            if (LuaDLL.lua_gettop(L) == 0)
            {
                GuildDto o = new GuildDto();
                // The fresh GuildDto goes through PushObject because it is a reference object
                // rather than a plain Lua value.
                LuaScriptMgr.PushObject(L, o);
                return 1;
            }
            // luaL_error raises a Lua error and does not return normally; the return statement
            // only satisfies the int signature.
            return LuaDLL.luaL_error(L, "invalid arguments to method: ProtoBuf.GuildDto.New");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int GetClassType(IntPtr L)
        {
            // Pushes the cached classType rather than computing typeof each call; the static
            // initializer has set it before any static method of this class runs.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Template for every getter below: resolve slot 1 to a GuildDto, report a null target,
        /// otherwise push the member and return 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_auto_approval(IntPtr L)
        {
            // Slot 1 holds the object being indexed; GetLuaObject turns it back into a CLR object.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            // The cast turns a null result into a null dto, but a non-null object of another type
            // throws InvalidCastException here instead of reaching the checks below.
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                // Splits the null case by the Lua type in slot 1: a table gets the unknown member
                // message; any other slot-1 value that resolves to null gets the nil-value
                // message.
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name auto_approval");
                }
                return LuaDLL.luaL_error(L, "attempt to index auto_approval on a nil value");
            }
            // auto_approval is a value member, so it is pushed with Push instead of PushObject.
            LuaScriptMgr.Push(L, dto.auto_approval);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_basic_info(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name basic_info");
                }
                return LuaDLL.luaL_error(L, "attempt to index basic_info on a nil value");
            }
            // basic_info is pushed with PushObject since it holds a nested message object; the
            // same pattern applies to member, my_guild_info and guild_title below.
            LuaScriptMgr.PushObject(L, dto.basic_info);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_build_degree(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name build_degree");
                }
                return LuaDLL.luaL_error(L, "attempt to index build_degree on a nil value");
            }
            // build_degree and the other numeric members are pushed with Push as plain Lua values.
            LuaScriptMgr.Push(L, dto.build_degree);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_can_rename(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name can_rename");
                }
                return LuaDLL.luaL_error(L, "attempt to index can_rename on a nil value");
            }
            LuaScriptMgr.Push(L, dto.can_rename);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_courage_tree_level(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name courage_tree_level");
                }
                return LuaDLL.luaL_error(L, "attempt to index courage_tree_level on a nil value");
            }
            LuaScriptMgr.Push(L, dto.courage_tree_level);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_guild_gold(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name guild_gold");
                }
                return LuaDLL.luaL_error(L, "attempt to index guild_gold on a nil value");
            }
            LuaScriptMgr.Push(L, dto.guild_gold);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_guild_title(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name guild_title");
                }
                return LuaDLL.luaL_error(L, "attempt to index guild_title on a nil value");
            }
            LuaScriptMgr.PushObject(L, dto.guild_title);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_justice_tree_level(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name justice_tree_level");
                }
                return LuaDLL.luaL_error(L, "attempt to index justice_tree_level on a nil value");
            }
            LuaScriptMgr.Push(L, dto.justice_tree_level);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_member(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name member");
                }
                return LuaDLL.luaL_error(L, "attempt to index member on a nil value");
            }
            // Returns the member collection as one object. Scripts can read it and work on that
            // object, but the field itself cannot be reassigned through this binding because no
            // setter was registered for it.
            LuaScriptMgr.PushObject(L, dto.member);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_merge_count(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name merge_count");
                }
                return LuaDLL.luaL_error(L, "attempt to index merge_count on a nil value");
            }
            LuaScriptMgr.Push(L, dto.merge_count);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_my_guild_info(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name my_guild_info");
                }
                return LuaDLL.luaL_error(L, "attempt to index my_guild_info on a nil value");
            }
            LuaScriptMgr.PushObject(L, dto.my_guild_info);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_notice(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name notice");
                }
                return LuaDLL.luaL_error(L, "attempt to index notice on a nil value");
            }
            // notice is pushed with Push like the scalar members, although it is a string.
            LuaScriptMgr.Push(L, dto.notice);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_update_status_time(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name update_status_time");
                }
                return LuaDLL.luaL_error(L, "attempt to index update_status_time on a nil value");
            }
            LuaScriptMgr.Push(L, dto.update_status_time);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int get_wisdom_tree_level(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name wisdom_tree_level");
                }
                return LuaDLL.luaL_error(L, "attempt to index wisdom_tree_level on a nil value");
            }
            LuaScriptMgr.Push(L, dto.wisdom_tree_level);
            return 1;
        }

        /// <summary>
        /// Template for every setter below: same slot-1 validation as the getters, then the new
        /// value is read from slot 3 (slot 2 is skipped) and nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_auto_approval(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name auto_approval");
                }
                return LuaDLL.luaL_error(L, "attempt to index auto_approval on a nil value");
            }
            // GetBoolean reads slot 3, the right-hand side of the assignment, and the result is
            // stored directly with no further check.
            dto.auto_approval = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_basic_info(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name basic_info");
                }
                return LuaDLL.luaL_error(L, "attempt to index basic_info on a nil value");
            }
            // GetNetObject is given typeof(GuildBasicInfoDto) so the slot-3 value is fetched as
            // that type before the explicit cast stores it.
            dto.basic_info = (GuildBasicInfoDto) LuaScriptMgr.GetNetObject(L, 3, typeof(GuildBasicInfoDto));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_build_degree(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name build_degree");
                }
                return LuaDLL.luaL_error(L, "attempt to index build_degree on a nil value");
            }
            // Lua numbers arrive as double, and the (int) cast truncates toward zero, so 3.9 is
            // stored as 3 and -2.7 as -2.
            dto.build_degree = (int) LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_can_rename(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name can_rename");
                }
                return LuaDLL.luaL_error(L, "attempt to index can_rename on a nil value");
            }
            dto.can_rename = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_courage_tree_level(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name courage_tree_level");
                }
                return LuaDLL.luaL_error(L, "attempt to index courage_tree_level on a nil value");
            }
            dto.courage_tree_level = (int) LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_guild_gold(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name guild_gold");
                }
                return LuaDLL.luaL_error(L, "attempt to index guild_gold on a nil value");
            }
            dto.guild_gold = (int) LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_guild_title(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name guild_title");
                }
                return LuaDLL.luaL_error(L, "attempt to index guild_title on a nil value");
            }
            // Same typed fetch as basic_info, with GuildTitleDto as the expected type.
            dto.guild_title = (GuildTitleDto) LuaScriptMgr.GetNetObject(L, 3, typeof(GuildTitleDto));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_justice_tree_level(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name justice_tree_level");
                }
                return LuaDLL.luaL_error(L, "attempt to index justice_tree_level on a nil value");
            }
            dto.justice_tree_level = (int) LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_merge_count(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name merge_count");
                }
                return LuaDLL.luaL_error(L, "attempt to index merge_count on a nil value");
            }
            dto.merge_count = (int) LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_my_guild_info(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name my_guild_info");
                }
                return LuaDLL.luaL_error(L, "attempt to index my_guild_info on a nil value");
            }
            // my_guild_info is fetched as GuildMemberDto, the type GetNetObject is told to expect
            // for slot 3.
            dto.my_guild_info = (GuildMemberDto) LuaScriptMgr.GetNetObject(L, 3, typeof(GuildMemberDto));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_notice(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name notice");
                }
                return LuaDLL.luaL_error(L, "attempt to index notice on a nil value");
            }
            // notice is read with GetString from slot 3 and assigned as returned.
            dto.notice = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_update_status_time(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name update_status_time");
                }
                return LuaDLL.luaL_error(L, "attempt to index update_status_time on a nil value");
            }
            // update_status_time is stored as an int through the same truncating cast as the other
            // numeric setters, so fractional input loses its fraction.
            dto.update_status_time = (int) LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int set_wisdom_tree_level(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            GuildDto dto = (GuildDto) o;
            if (dto == null)
            {
                if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                {
                    return LuaDLL.luaL_error(L, "unknown member name wisdom_tree_level");
                }
                return LuaDLL.luaL_error(L, "attempt to index wisdom_tree_level on a nil value");
            }
            // Last of the setters; like the others it returns 0 because an assignment produces no
            // Lua result.
            dto.wisdom_tree_level = (int) LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Cached System.Type for GuildDto, returned by GetClassType.
        /// </summary>
        private static Type classType = typeof(GuildDto);
    }
}
