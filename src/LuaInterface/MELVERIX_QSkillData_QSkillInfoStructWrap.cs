/*
 * Lets Lua scripts build and edit MELVERIX.QSkillData.QSkillInfoStruct values. Register gives Lua
 * a no-argument constructor, the Type, and a getter/setter pair for each of nine fields, with
 * System.ValueType as the base type. Because the wrapped type is a value type, every setter works
 * on an unboxed copy: it reads the copy from slot 1, changes one field using the value in slot 3,
 * then calls SetValueObject to put the changed copy back into slot 1. The getters only push the
 * field's current value and never write back.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QSkillData.QSkillInfoStruct to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_QSkillData_QSkillInfoStructWrap
    {
        static Type classType = typeof(MELVERIX.QSkillData.QSkillInfoStruct);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_QSkillData_QSkillInfoStruct),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each field gets both a getter and a setter, and the setters convert by field type.
            // id, level and needSkillNode come from numbers cast to int; name, desc, atlas_name,
            // icon_sprite_name and sType come from Lua strings; is_active_skill comes from a
            // boolean.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("id", get_id, set_id),
                new LuaField("name", get_name, set_name),
                new LuaField("desc", get_desc, set_desc),
                new LuaField("atlas_name", get_atlas_name, set_atlas_name),
                new LuaField("icon_sprite_name", get_icon_sprite_name, set_icon_sprite_name),
                new LuaField("level", get_level, set_level),
                new LuaField("sType", get_sType, set_sType),
                new LuaField("needSkillNode", get_needSkillNode, set_needSkillNode),
                new LuaField("is_active_skill", get_is_active_skill, set_is_active_skill),
            };

            // Unlike the class wrappers, the base type given here is System.ValueType.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QSkillData.QSkillInfoStruct", classType, regs, fields, typeof(System.ValueType));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QSkillData_QSkillInfoStruct(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Only New() with an empty stack builds a value; New(1), or any call carrying
            // arguments, raises the Lua error below.
            if (count == 0)
            {
                MELVERIX.QSkillData.QSkillInfoStruct obj = new MELVERIX.QSkillData.QSkillInfoStruct();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QSkillData.QSkillInfoStruct.New");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the Type held in classType as the single result.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_id(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            // A null result means slot 1 holds no wrapped value. A call through the class table
            // lands in the table branch with an unknown-member error, while nil or any other value
            // gets the nil-index error.
            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name id");
                else
                    return LuaDLL.luaL_error(L, "attempt to index id on a nil value");
            }

            // The cast unboxes a copy of the struct; reading from that copy is enough for a
            // getter.
            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // Pushes the int field as a Lua number, the getter's one result.
            LuaScriptMgr.Push(L, obj.id);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_id(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            // Setters repeat the getters' check on slot 1 before touching the value.
            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name id");
                else
                    return LuaDLL.luaL_error(L, "attempt to index id on a nil value");
            }

            // This cast yields a separate copy of the boxed struct, so the assignment below
            // changes only the copy.
            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // The new value sits in slot 3. The double read there is cast to int, dropping any
            // fraction, so 3.6 becomes 3.
            obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
            // Writes the changed copy back into slot 1. Without this, the new id would exist only
            // in the local obj and be dropped when the method returns.
            LuaScriptMgr.SetValueObject(L, 1, obj);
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

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // Same pattern as get_id: check slot 1, unbox a copy, push the field.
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

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // The name string is read from slot 3 with GetLuaString, the same slot every setter in
            // this wrapper uses for the new value.
            obj.name = LuaScriptMgr.GetLuaString(L, 3);
            // Needed for string fields as much as for numbers, because each setter edits a copy
            // and must store it back.
            LuaScriptMgr.SetValueObject(L, 1, obj);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_desc(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name desc");
                else
                    return LuaDLL.luaL_error(L, "attempt to index desc on a nil value");
            }

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // Pushes desc from the unboxed copy; no write-back is needed because nothing changes.
            LuaScriptMgr.Push(L, obj.desc);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_desc(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name desc");
                else
                    return LuaDLL.luaL_error(L, "attempt to index desc on a nil value");
            }

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // At this point only the copy's desc has changed.
            obj.desc = LuaScriptMgr.GetLuaString(L, 3);
            // Stores the edited copy in slot 1 so the value held on the Lua side carries the new
            // desc.
            LuaScriptMgr.SetValueObject(L, 1, obj);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_atlas_name(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name atlas_name");
                else
                    return LuaDLL.luaL_error(L, "attempt to index atlas_name on a nil value");
            }

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // Returns atlas_name from the copy as the one pushed result.
            LuaScriptMgr.Push(L, obj.atlas_name);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_atlas_name(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name atlas_name");
                else
                    return LuaDLL.luaL_error(L, "attempt to index atlas_name on a nil value");
            }

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // Read from slot 3 like the other string fields.
            obj.atlas_name = LuaScriptMgr.GetLuaString(L, 3);
            // The write-back is what keeps the new atlas_name; without it the setter would have no
            // lasting effect.
            LuaScriptMgr.SetValueObject(L, 1, obj);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_icon_sprite_name(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name icon_sprite_name");
                else
                    return LuaDLL.luaL_error(L, "attempt to index icon_sprite_name on a nil value");
            }

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // Pushes icon_sprite_name as one result.
            LuaScriptMgr.Push(L, obj.icon_sprite_name);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_icon_sprite_name(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name icon_sprite_name");
                else
                    return LuaDLL.luaL_error(L, "attempt to index icon_sprite_name on a nil value");
            }

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // The new icon_sprite_name is taken from slot 3.
            obj.icon_sprite_name = LuaScriptMgr.GetLuaString(L, 3);
            // Puts the updated copy back into slot 1.
            LuaScriptMgr.SetValueObject(L, 1, obj);
            return 0;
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

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // level is an int and is pushed as a Lua number.
            LuaScriptMgr.Push(L, obj.level);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_level(IntPtr L)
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

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // As with id, the number is truncated by the int cast: 4.99 is stored as 4 and -1.5 as
            // -1.
            obj.level = (int)LuaScriptMgr.GetNumber(L, 3);
            // Saves the copy with the new level back to slot 1.
            LuaScriptMgr.SetValueObject(L, 1, obj);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_sType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name sType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index sType on a nil value");
            }

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // Pushes sType as read from the unboxed copy.
            LuaScriptMgr.Push(L, obj.sType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_sType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name sType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index sType on a nil value");
            }

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // sType takes its value from slot 3 through GetLuaString, like the other text fields,
            // not through GetNumber.
            obj.sType = LuaScriptMgr.GetLuaString(L, 3);
            // Writes the copy back; this same line in each setter is what makes the assignment
            // stick.
            LuaScriptMgr.SetValueObject(L, 1, obj);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_needSkillNode(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name needSkillNode");
                else
                    return LuaDLL.luaL_error(L, "attempt to index needSkillNode on a nil value");
            }

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // needSkillNode is pushed as a Lua number.
            LuaScriptMgr.Push(L, obj.needSkillNode);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_needSkillNode(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name needSkillNode");
                else
                    return LuaDLL.luaL_error(L, "attempt to index needSkillNode on a nil value");
            }

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // The slot 3 number is cast to int, dropping any fraction.
            obj.needSkillNode = (int)LuaScriptMgr.GetNumber(L, 3);
            // Stores the copy, now with needSkillNode changed, back into slot 1.
            LuaScriptMgr.SetValueObject(L, 1, obj);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_is_active_skill(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // As in every accessor here, a table in slot 1 means the member was looked up
                // without an instance.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name is_active_skill");
                else
                    return LuaDLL.luaL_error(L, "attempt to index is_active_skill on a nil value");
            }

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // Pushes the bool flag as the getter's one result.
            LuaScriptMgr.Push(L, obj.is_active_skill);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_is_active_skill(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name is_active_skill");
                else
                    return LuaDLL.luaL_error(L, "attempt to index is_active_skill on a nil value");
            }

            MELVERIX.QSkillData.QSkillInfoStruct obj = (MELVERIX.QSkillData.QSkillInfoStruct)o;
            // Slot 3 is read as a bool for is_active_skill.
            obj.is_active_skill = LuaScriptMgr.GetBoolean(L, 3);
            // The last setter follows the same rule: the edited copy must go back into slot 1, or
            // the change is dropped.
            LuaScriptMgr.SetValueObject(L, 1, obj);
            return 0;
        }
    }
}
