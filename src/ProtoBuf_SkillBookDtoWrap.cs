/*
 * Exposes ProtoBuf.SkillBookDto to Lua as "ProtoBuf.SkillBookDto", with a no-argument New,
 * GetClassType and seven fields that Lua can both read and write. Register pairs each field name
 * with a getter and a setter. All fourteen accessors first fetch the wrapped object from Lua stack
 * slot 1 and raise a Lua error if it is missing. Getters push the member value and return 1, the
 * number of results left for Lua. Setters read the new value from slot 3, convert it to the
 * member's C# type and return 0 because they push nothing.
 */
using System;
using LuaInterface;

public class ProtoBuf_SkillBookDtoWrap
{
    /// <summary>
    /// Cached once, so every GetClassType call pushes the same Type instance.
    /// </summary>
    private static Type classType = typeof(ProtoBuf.SkillBookDto);
    public ProtoBuf_SkillBookDtoWrap() {}

    public static void Register(System.IntPtr L)
    {
        LuaMethod[] methods = new LuaMethod[] {
            new LuaMethod("New", _CreateProtoBuf_SkillBookDto),
            new LuaMethod("GetClassType", GetClassType),
            };
        // Each string is the key that Lua code uses. It is paired with its getter and setter, so
        // reading book.star goes with get_star and assigning it goes with set_star.
        LuaField[] fields = new LuaField[] {
            new LuaField("id", get_id, set_id),
            new LuaField("equiped", get_equiped, set_equiped),
            new LuaField("config_id", get_config_id, set_config_id),
            new LuaField("type", get_type, set_type),
            new LuaField("star", get_star, set_star),
            new LuaField("xp", get_xp, set_xp),
            new LuaField("slot", get_slot, set_slot),
            };

        // Until this runs on a given Lua state, scripts on that state cannot reach New,
        // GetClassType or any of the seven fields.
        LuaScriptMgr.RegisterLib(L, "ProtoBuf.SkillBookDto", typeof(ProtoBuf.SkillBookDto), methods, fields, typeof(object));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int _CreateProtoBuf_SkillBookDto(System.IntPtr L)
    {
        // The argument count is the only check. New() with an empty stack builds a default DTO and
        // returns 1.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            ProtoBuf.SkillBookDto obj = new ProtoBuf.SkillBookDto();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        // Any call with one or more arguments, for example New(1), ends here, because there is no
        // constructor overload that takes parameters.
        LuaDLL.luaL_error(L, "invalid arguments to method: ProtoBuf.SkillBookDto.New");
        return 0;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int GetClassType(System.IntPtr L)
    {
        // Pushes the cached Type as one result, so Lua can compare or inspect the C# type.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_id(System.IntPtr L)
    {
        // Slot 1 is the indexed value. An object of another C# type makes the cast throw
        // InvalidCastException, and no object at all leaves obj null for the check below.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            // A Lua table in slot 1 gets the unknown-member message, and every other value, nil
            // included, gets the nil-index message. This lets a script tell a misspelled key on a
            // table apart from indexing nothing.
            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name id");
            else
                LuaDLL.luaL_error(L, "attempt to index id on a nil value");
        }
        // Push places the member value on the stack, and the return of 1 tells Lua that one value
        // was produced.
        LuaScriptMgr.Push(L, obj.id);
        return 1;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_equiped(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name equiped");
            else
                LuaDLL.luaL_error(L, "attempt to index equiped on a nil value");
        }
        LuaScriptMgr.Push(L, obj.equiped);
        return 1;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_config_id(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name config_id");
            else
                LuaDLL.luaL_error(L, "attempt to index config_id on a nil value");
        }
        LuaScriptMgr.Push(L, obj.config_id);
        return 1;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_type(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name type");
            else
                LuaDLL.luaL_error(L, "attempt to index type on a nil value");
        }
        LuaScriptMgr.Push(L, obj.type);
        return 1;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_star(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name star");
            else
                LuaDLL.luaL_error(L, "attempt to index star on a nil value");
        }
        // Same lookup and error path as get_id; only the member that is pushed differs.
        LuaScriptMgr.Push(L, obj.star);
        return 1;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_xp(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name xp");
            else
                LuaDLL.luaL_error(L, "attempt to index xp on a nil value");
        }
        LuaScriptMgr.Push(L, obj.xp);
        return 1;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_slot(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name slot");
            else
                LuaDLL.luaL_error(L, "attempt to index slot on a nil value");
        }
        LuaScriptMgr.Push(L, obj.slot);
        return 1;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_id(System.IntPtr L)
    {
        // Setters repeat the getters' lookup and messages, so a failed assignment reports the same
        // way as a failed read.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name id");
            else
                LuaDLL.luaL_error(L, "attempt to index id on a nil value");
        }
        // Slot 3 holds the assigned value and slot 2 is not read. A Lua number is a double, and
        // the int cast truncates toward zero, so assigning 7.9 stores 7 and -1.5 stores -1.
        obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
        // Returns 0 because an assignment leaves no result on the stack for Lua.
        return 0;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_equiped(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name equiped");
            else
                LuaDLL.luaL_error(L, "attempt to index equiped on a nil value");
        }
        // GetBoolean converts slot 3 into the C# bool that is stored in equiped.
        obj.equiped = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_config_id(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name config_id");
            else
                LuaDLL.luaL_error(L, "attempt to index config_id on a nil value");
        }
        // Same integer conversion as set_id. Assigning 1001.0 stores 1001.
        obj.config_id = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_type(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name type");
            else
                LuaDLL.luaL_error(L, "attempt to index type on a nil value");
        }
        // type is stored through the same int cast, so a fractional value loses its fraction here
        // as well.
        obj.type = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_star(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name star");
            else
                LuaDLL.luaL_error(L, "attempt to index star on a nil value");
        }
        // Assigning 4.5 to star stores 4 after truncation.
        obj.star = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_xp(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name xp");
            else
                LuaDLL.luaL_error(L, "attempt to index xp on a nil value");
        }
        // xp goes through the same cast. Assigning 250.99 stores 250.
        obj.xp = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_slot(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ProtoBuf.SkillBookDto obj = (ProtoBuf.SkillBookDto)o;

        if(obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name slot");
            else
                LuaDLL.luaL_error(L, "attempt to index slot on a nil value");
        }
        // slot is converted like the other integer fields. Assigning 2 stores 2, and nothing is
        // pushed back to Lua.
        obj.slot = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
}
