/*
 * Bridges the goods-icon parameter value type to Lua. Register hands RegisterLib a method table, a
 * table of twenty properties and System.ValueType as the base. Getters and setters take the
 * instance from Lua stack slot 1. Setters change an unboxed copy and then store it back into slot
 * 1, which keeps the assignment from being lost. Only ConfigId, ConfigType and Param can be
 * assigned, and New builds a default instance from zero arguments. The static lookup
 * GetGoodsIconParamByCfgId picks between two C# overloads by argument count and types.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QGoodsIconParamStruct to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_QGoodsIconParamStructWrap
    {
        static Type classType = typeof(MELVERIX.QGoodsIconParamStruct);

        public static void Register(IntPtr L)
        {
            // GetGoodsIconParamByCfgId reads its first argument from slot 1 as a number, so Lua
            // calls it on the class table with no self argument.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("GetGoodsIconParamByCfgId", GetGoodsIconParamByCfgId),
                new LuaMethod("New", _CreateMELVERIX_QGoodsIconParamStruct),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Only the first three entries carry setters. The other seventeen pass null and are
            // read-only from Lua.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("ConfigId", get_ConfigId, set_ConfigId),
                new LuaField("ConfigType", get_ConfigType, set_ConfigType),
                new LuaField("Param", get_Param, set_Param),
                new LuaField("IsSkillBookFragment", get_IsSkillBookFragment, null),
                new LuaField("MaterialType", get_MaterialType, null),
                new LuaField("Config", get_Config, null),
                new LuaField("Level", get_Level, null),
                new LuaField("Name", get_Name, null),
                new LuaField("TypeDesc", get_TypeDesc, null),
                new LuaField("Desc", get_Desc, null),
                new LuaField("Detail", get_Detail, null),
                new LuaField("GainWay", get_GainWay, null),
                new LuaField("Icon", get_Icon, null),
                new LuaField("Quality", get_Quality, null),
                new LuaField("QualityIcon", get_QualityIcon, null),
                new LuaField("LimitPrice", get_LimitPrice, null),
                new LuaField("AtlasName", get_AtlasName, null),
                new LuaField("MaskName", get_MaskName, null),
                new LuaField("IconName", get_IconName, null),
                new LuaField("BorderName", get_BorderName, null),
            };

            // Unlike the manager wrapper, the base passed here is System.ValueType, matching the
            // write-back the setters below perform.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QGoodsIconParamStruct", classType, regs, fields, typeof(System.ValueType));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QGoodsIconParamStruct(IntPtr L)
        {
            // lua_gettop gives the number of arguments, and New accepts only zero of them. New()
            // returns a fresh instance, while New(1) raises an error.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.QGoodsIconParamStruct obj = new MELVERIX.QGoodsIconParamStruct();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QGoodsIconParamStruct.New");
            }

            // Reached only after luaL_error, and reports no results.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ConfigId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            // A null result means slot 1 held no managed instance. A Lua table there gets "unknown
            // member name", and any other value, such as nil, gets the nil-index message.
            // luaL_error raises the error, and its result is returned only to fit the int
            // signature.
            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ConfigId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ConfigId on a nil value");
            }

            // Casting to the value type unboxes a copy. A getter needs no write-back because it
            // changes nothing.
            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            LuaScriptMgr.Push(L, obj.ConfigId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ConfigId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            // The null check has to run before the cast, since unboxing a null object reference
            // throws.
            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ConfigId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ConfigId on a nil value");
            }

            // This cast yields an unboxed copy, so the assignment below changes only the local.
            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // The value comes from slot 3 (slot 2 isn't read) and is truncated to int: 7.9 stores
            // 7.
            obj.ConfigId = (int)LuaScriptMgr.GetNumber(L, 3);
            // Writes the changed copy back into the Lua-side value in slot 1. Without this step,
            // ConfigId would look unchanged to Lua after the assignment.
            LuaScriptMgr.SetValueObject(L, 1, obj);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ConfigType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ConfigType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ConfigType on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // Pushes the enum value held by the copy. Assignment goes through set_ConfigType,
            // which converts with GetNetObject.
            LuaScriptMgr.Push(L, obj.ConfigType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ConfigType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ConfigType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ConfigType on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // GetNetObject converts slot 3 to QConfigType before the cast. The copy is then stored
            // back, as in set_ConfigId.
            obj.ConfigType = (MELVERIX.QConfigType)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QConfigType));
            LuaScriptMgr.SetValueObject(L, 1, obj);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Param(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Param");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Param on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // Pushes whatever object was last stored through set_Param on this instance, since the
            // field is typed object.
            LuaScriptMgr.Push(L, obj.Param);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Param(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Param");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Param on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // Param is typed object, so slot 3 is read with GetVarObject rather than through a
            // typed number or enum conversion.
            obj.Param = LuaScriptMgr.GetVarObject(L, 3);
            // Same write-back as the other setters. Leaving it out would drop the new Param value.
            LuaScriptMgr.SetValueObject(L, 1, obj);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsSkillBookFragment(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsSkillBookFragment");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsSkillBookFragment on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // Read-only from Lua: its fields entry has a null setter, so no C# setter here
            // receives an assignment.
            LuaScriptMgr.Push(L, obj.IsSkillBookFragment);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_MaterialType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MaterialType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MaterialType on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // The wrapper caches nothing, so each Lua read evaluates the property again on the
            // copy taken from slot 1.
            LuaScriptMgr.Push(L, obj.MaterialType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Config(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Config");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Config on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // Only a resolved instance reaches the cast above, because the null-target check
            // returns through luaL_error first.
            LuaScriptMgr.Push(L, obj.Config);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Level(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Level");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // Slot 1 is the only stack value read; any further arguments are ignored.
            LuaScriptMgr.Push(L, obj.Level);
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

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // Like the other read-only getters, this one takes a copy, reads one property and
            // pushes it as the single result.
            LuaScriptMgr.Push(L, obj.Name);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TypeDesc(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TypeDesc");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TypeDesc on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            LuaScriptMgr.Push(L, obj.TypeDesc);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Desc(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Desc");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Desc on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            LuaScriptMgr.Push(L, obj.Desc);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Detail(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Detail");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Detail on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // Read-only; it has no setter callback to pair with.
            LuaScriptMgr.Push(L, obj.Detail);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GainWay(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GainWay");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GainWay on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            LuaScriptMgr.Push(L, obj.GainWay);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Icon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Icon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            LuaScriptMgr.Push(L, obj.Icon);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Quality(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Quality");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            LuaScriptMgr.Push(L, obj.Quality);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_QualityIcon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name QualityIcon");
                else
                    return LuaDLL.luaL_error(L, "attempt to index QualityIcon on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // Read-only from Lua, registered with a null setter like the fifteen other
            // non-writable entries after Param.
            LuaScriptMgr.Push(L, obj.QualityIcon);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_LimitPrice(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name LimitPrice");
                else
                    return LuaDLL.luaL_error(L, "attempt to index LimitPrice on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            LuaScriptMgr.Push(L, obj.LimitPrice);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_AtlasName(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name AtlasName");
                else
                    return LuaDLL.luaL_error(L, "attempt to index AtlasName on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            LuaScriptMgr.Push(L, obj.AtlasName);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_MaskName(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MaskName");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MaskName on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            LuaScriptMgr.Push(L, obj.MaskName);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IconName(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IconName");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IconName on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // Pushes the property as evaluated on the current copy. The result is not stored back
            // into slot 1.
            LuaScriptMgr.Push(L, obj.IconName);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_BorderName(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name BorderName");
                else
                    return LuaDLL.luaL_error(L, "attempt to index BorderName on a nil value");
            }

            MELVERIX.QGoodsIconParamStruct obj = (MELVERIX.QGoodsIconParamStruct)o;
            // Last of the read-only getters; it shares the same null-target error path as the
            // rest.
            LuaScriptMgr.Push(L, obj.BorderName);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetGoodsIconParamByCfgId(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // The overload is chosen by argument count and types. With two arguments, slot 1 must
            // pass the int check and slot 2 may be any object, so GetGoodsIconParamByCfgId(5, x)
            // calls the two-parameter overload.
            if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(object)))
            {
                // The number is truncated to int, so 5.6 passes 5.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
                object arg1 = LuaScriptMgr.GetVarObject(L, 2);
                MELVERIX.QGoodsIconParamStruct o = MELVERIX.QGoodsIconParamStruct.GetGoodsIconParamByCfgId(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
            {
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
                MELVERIX.QGoodsIconParamStruct o = MELVERIX.QGoodsIconParamStruct.GetGoodsIconParamByCfgId(arg0);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                // Any other argument count, such as GetGoodsIconParamByCfgId(5, x, y), or a first
                // argument that fails the int check, raises a Lua error.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QGoodsIconParamStruct.GetGoodsIconParamByCfgId");
            }

            // Reached only after luaL_error, and reports no results.
            return 0;
        }
    }
}
