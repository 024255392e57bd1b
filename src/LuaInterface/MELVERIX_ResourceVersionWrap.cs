/*
 * Binds a version record into a Lua state under the name MELVERIX.ResourceVersion, with object as
 * its parent type instead of a configuration base. Besides New and GetClassType, two instance
 * methods are bound: InitWithFile passes a path string to the C# object and returns nothing, and
 * SaveToFile takes no argument beyond the receiver and hands its string result back to Lua. Six
 * fields have getter and setter pairs; the four version numbers are written through an int cast
 * and the two paths as strings. Field accessors raise Lua errors for nil or table receivers, while
 * the two method wrappers first enforce an exact argument count and then fetch the receiver with
 * GetNetObjectSelf.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.ResourceVersion to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_ResourceVersionWrap
    {
        /// <summary>
        /// Cached once and shared by Register and GetClassType.
        /// </summary>
        static Type classType = typeof(MELVERIX.ResourceVersion);

        /// <summary>
        /// Registers four methods and six fields in one call, and a callback becomes reachable from
        /// Lua only through these tables.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Unlike the configuration wrappers, this table binds two instance methods next to New
            // and GetClassType, and Lua calls them with colon syntax so the receiver lands in slot
            // 1.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("InitWithFile", InitWithFile),
                new LuaMethod("SaveToFile", SaveToFile),
                new LuaMethod("New", _CreateMELVERIX_ResourceVersion),
                new LuaMethod("GetClassType", GetClassType),
            };

            // The Lua names keep the C# lower-camel spelling, so Lua writes v.appVersion, not
            // v.AppVersion.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("serverListVersion", get_serverListVersion, set_serverListVersion),
                new LuaField("noticeVersion", get_noticeVersion, set_noticeVersion),
                new LuaField("appVersion", get_appVersion, set_appVersion),
                new LuaField("resourceVersion", get_resourceVersion, set_resourceVersion),
                new LuaField("appPath", get_appPath, set_appPath),
                new LuaField("resourcePath", get_resourcePath, set_resourcePath),
            };

            // typeof(object) is passed as the parent type, so no configuration base is named for
            // this class.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.ResourceVersion", classType, regs, fields, typeof(object));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_ResourceVersion(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Only New() with no arguments builds an instance; any argument sends the call to the
            // error branch.
            if (count == 0)
            {
                MELVERIX.ResourceVersion obj = new MELVERIX.ResourceVersion();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error and does not return, so the return 0 below is
                // reached only in form.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.ResourceVersion.New");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_serverListVersion(IntPtr L)
        {
            // A null result covers a nil receiver and a plain Lua table alike, and the branch
            // below only picks which message to raise.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name serverListVersion");
                else
                    return LuaDLL.luaL_error(L, "attempt to index serverListVersion on a nil value");
            }

            // The hard cast expects a ResourceVersion in slot 1; a wrapped object of another C#
            // type would throw InvalidCastException.
            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)o;
            LuaScriptMgr.Push(L, obj.serverListVersion);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_serverListVersion(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name serverListVersion");
                else
                    return LuaDLL.luaL_error(L, "attempt to index serverListVersion on a nil value");
            }

            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)o;
            // Version numbers go through GetNumber and an int cast, so 3.0 and 3.6 from Lua both
            // store 3.
            obj.serverListVersion = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_noticeVersion(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name noticeVersion");
                else
                    return LuaDLL.luaL_error(L, "attempt to index noticeVersion on a nil value");
            }

            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)o;
            LuaScriptMgr.Push(L, obj.noticeVersion);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_noticeVersion(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name noticeVersion");
                else
                    return LuaDLL.luaL_error(L, "attempt to index noticeVersion on a nil value");
            }

            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)o;
            // Same truncating conversion, applied to the notice version.
            obj.noticeVersion = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_appVersion(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name appVersion");
                else
                    return LuaDLL.luaL_error(L, "attempt to index appVersion on a nil value");
            }

            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)o;
            LuaScriptMgr.Push(L, obj.appVersion);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_appVersion(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name appVersion");
                else
                    return LuaDLL.luaL_error(L, "attempt to index appVersion on a nil value");
            }

            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)o;
            // The app version is truncated toward zero as well, so -1.5 stores -1.
            obj.appVersion = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_resourceVersion(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name resourceVersion");
                else
                    return LuaDLL.luaL_error(L, "attempt to index resourceVersion on a nil value");
            }

            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)o;
            LuaScriptMgr.Push(L, obj.resourceVersion);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_resourceVersion(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name resourceVersion");
                else
                    return LuaDLL.luaL_error(L, "attempt to index resourceVersion on a nil value");
            }

            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)o;
            // Last of the four numeric fields written with the int cast.
            obj.resourceVersion = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_appPath(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name appPath");
                else
                    return LuaDLL.luaL_error(L, "attempt to index appPath on a nil value");
            }

            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)o;
            // Pushes the stored path as the single result.
            LuaScriptMgr.Push(L, obj.appPath);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_appPath(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name appPath");
                else
                    return LuaDLL.luaL_error(L, "attempt to index appPath on a nil value");
            }

            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)o;
            // Path fields are read from slot 3 as strings, with no cast.
            obj.appPath = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_resourcePath(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name resourcePath");
                else
                    return LuaDLL.luaL_error(L, "attempt to index resourcePath on a nil value");
            }

            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)o;
            LuaScriptMgr.Push(L, obj.resourcePath);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_resourcePath(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name resourcePath");
                else
                    return LuaDLL.luaL_error(L, "attempt to index resourcePath on a nil value");
            }

            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)o;
            // Same string path as appPath.
            obj.resourcePath = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int InitWithFile(IntPtr L)
        {
            // The count includes the receiver: obj:InitWithFile(path) puts obj in slot 1 and path
            // in slot 2, so exactly two values must be present, and a call that omits the path or
            // adds a third argument fails the check.
            LuaScriptMgr.CheckArgsCount(L, 2);
            // Unlike the field accessors, which use GetLuaObject and a null test, the receiver
            // here comes from GetNetObjectSelf, which is given the full type name.
            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.ResourceVersion");
            // The path argument is read from slot 2 as a string and passed on unchanged.
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            obj.InitWithFile(arg0);
            // No result is pushed, so the Lua call returns nothing.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SaveToFile(IntPtr L)
        {
            // Only the receiver is expected, so obj:SaveToFile() passes and any extra argument
            // fails the check.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.ResourceVersion obj = (MELVERIX.ResourceVersion)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.ResourceVersion");
            // The method takes no argument and returns a string, which is kept in o for the push
            // below.
            string o = obj.SaveToFile();
            // The string becomes the single Lua return value, as in local s = obj:SaveToFile().
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
