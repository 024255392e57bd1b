/*
 * Bridges the graphics-quality manager object to Lua. Register builds a method table and a
 * property table and hands both to RegisterLib, with object as the base type. Property callbacks
 * take the target instance from Lua stack slot 1 and raise a Lua error when no managed object is
 * found there. Instance is static and needs no target. Methods check the argument count, then
 * resolve self from slot 1 before reading further arguments. Construction from Lua is refused, so
 * scripts get an instance through Instance.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QGfxManager to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QGfxManagerWrap
    {
        static Type classType = typeof(MELVERIX.QGfxManager);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("ChangeSetting", ChangeSetting),
                new LuaMethod("SaveSettings", SaveSettings),
                new LuaMethod("New", _CreateMELVERIX_QGfxManager),
                new LuaMethod("GetClassType", GetClassType),
            };

            // A null setter makes DefaultQualityLevel and Instance read-only from Lua.
            // QualityLeveltoLua and QualityLevel also accept assignment.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("QualityLeveltoLua", get_QualityLeveltoLua, set_QualityLeveltoLua),
                new LuaField("QualityLevel", get_QualityLevel, set_QualityLevel),
                new LuaField("DefaultQualityLevel", get_DefaultQualityLevel, null),
                new LuaField("Instance", get_Instance, null),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QGfxManager", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QGfxManager(IntPtr L)
        {
            // luaL_error raises a Lua error, so New from Lua fails for this type. The 0 only fits
            // the int return type and reports no results.
            LuaDLL.luaL_error(L, "MELVERIX.QGfxManager class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_QualityLeveltoLua(IntPtr L)
        {
            // Slot 1 is the object the property is read on. If it resolves to no managed object,
            // the message depends on the Lua type there: a table gets "unknown member name", and
            // any other value, such as nil, gets the nil-index message.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name QualityLeveltoLua");
                else
                    return LuaDLL.luaL_error(L, "attempt to index QualityLeveltoLua on a nil value");
            }

            MELVERIX.QGfxManager obj = (MELVERIX.QGfxManager)o;
            LuaScriptMgr.Push(L, obj.QualityLeveltoLua);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_QualityLeveltoLua(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            // Same null-target check as the getter, so an assignment on nil or on a bare table
            // fails before the cast.
            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name QualityLeveltoLua");
                else
                    return LuaDLL.luaL_error(L, "attempt to index QualityLeveltoLua on a nil value");
            }

            MELVERIX.QGfxManager obj = (MELVERIX.QGfxManager)o;
            // The new value comes from slot 3 (slot 2 isn't read) and is truncated to int, so 2.5
            // stores 2. This type is registered with object as its base, and unlike the value-type
            // wrapper's setters, this setter does not write the object back to slot 1.
            obj.QualityLeveltoLua = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_QualityLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name QualityLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index QualityLevel on a nil value");
            }

            MELVERIX.QGfxManager obj = (MELVERIX.QGfxManager)o;
            LuaScriptMgr.Push(L, obj.QualityLevel);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_QualityLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name QualityLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index QualityLevel on a nil value");
            }

            MELVERIX.QGfxManager obj = (MELVERIX.QGfxManager)o;
            // GetNetObject converts slot 3 to the GfxLevel enum type before the cast. The result
            // is assigned straight onto the resolved object.
            obj.QualityLevel = (MELVERIX.QGfxManager.GfxLevel)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QGfxManager.GfxLevel));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_DefaultQualityLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name DefaultQualityLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index DefaultQualityLevel on a nil value");
            }

            MELVERIX.QGfxManager obj = (MELVERIX.QGfxManager)o;
            // Read-only from Lua, since its fields entry passes null as the setter.
            LuaScriptMgr.Push(L, obj.DefaultQualityLevel);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Instance(IntPtr L)
        {
            // Static property: nothing is read from slot 1, so no target object is needed.
            LuaScriptMgr.Push(L, MELVERIX.QGfxManager.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ChangeSetting(IntPtr L)
        {
            // Requires exactly two stack values, self in slot 1 and the setting number in slot 2.
            // Lua must therefore use the colon call form or pass self explicitly.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QGfxManager obj = (MELVERIX.QGfxManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGfxManager");
            // Truncated to int like the QualityLeveltoLua setter: 3.8 becomes 3.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.ChangeSetting(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SaveSettings(IntPtr L)
        {
            // Only self is allowed, so any extra argument fails the count check.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QGfxManager obj = (MELVERIX.QGfxManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGfxManager");
            obj.SaveSettings();
            return 0;
        }
    }
}
