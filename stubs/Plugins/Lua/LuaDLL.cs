// Replaces the tolua runtime (a working replacement over KeraLua): LuaDLL is a thin facade over the native
// Lua 5.4 library that the KeraLua package ships (liblua54), with the sense the 5.1-era tolua calls had.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    /// <summary>
    /// Raised by luaL_error, CheckArgsCount and failed Lua calls. Inside a function Lua called, the
    /// runtime turns it into a Lua error at the caller, as luaL_error's jump did in tolua.
    /// </summary>
    public class LuaScriptException : Exception
    {
        public LuaScriptException(string message) : base(message)
        {
        }
    }

    public static class LuaIndexes
    {
        /// <summary>
        /// Lua 5.4's pseudo-index of the registry (-LUAI_MAXSTACK - 1000); 5.1 had -10000.
        /// </summary>
        public const int LUA_REGISTRYINDEX = -1001000;
    }

    /// <summary>
    /// Unity's marker for methods native code calls back; kept for the wraps, it has no effect here.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public static unsafe class LuaDLL
    {
        const string LIB = "lua54";
        internal const int LUA_MULTRET = -1;
        internal const int LUA_RIDX_MAINTHREAD = 1;
        internal const int LUA_RIDX_GLOBALS = 2;

        internal static readonly Encoding UTF8 = new UTF8Encoding(false);

        // ---- the 14 functions the project calls ----

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_gettop(IntPtr L);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_settop(IntPtr L, int index);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_rawset(IntPtr L, int index);

        [DllImport(LIB, EntryPoint = "lua_type", CallingConvention = CallingConvention.Cdecl)]
        static extern int native_type(IntPtr L, int index);

        public static LuaTypes lua_type(IntPtr L, int index)
        {
            return (LuaTypes)native_type(L, index);
        }

        /// <summary>
        /// Strings go to Lua as UTF-8 bytes; null pushes nil.
        /// </summary>
        public static void lua_pushstring(IntPtr L, string str)
        {
            if (str == null)
            {
                lua_pushnil(L);
                return;
            }
            byte[] bytes = UTF8.GetBytes(str);
            fixed (byte* p = bytes)
            {
                lua_pushlstring(L, p, (UIntPtr)bytes.Length);
            }
        }

        /// <summary>
        /// 5.4 has only the macro over lua_tonumberx: 0 for a value that is not a number.
        /// </summary>
        public static double lua_tonumber(IntPtr L, int index)
        {
            return lua_tonumberx(L, index, IntPtr.Zero);
        }

        /// <summary>
        /// Loads and runs a chunk, leaving its results on the stack. 0 means success, as in tolua;
        /// otherwise the error status, with the message on the stack.
        /// </summary>
        public static int luaL_dostring(IntPtr L, string chunk)
        {
            int status = luaL_loadbuffer(L, chunk, "chunk");
            if (status != 0)
                return status;
            return lua_pcallk(L, 0, LUA_MULTRET, 0, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Pushes a C# function that Lua can call; an exception it throws becomes a Lua error.
        /// </summary>
        public static void lua_pushstdcallcfunction(IntPtr L, LuaCSFunction function)
        {
            PushFunction(L, function);
        }

        [DllImport(LIB, EntryPoint = "luaL_newmetatable", CallingConvention = CallingConvention.Cdecl)]
        static extern int native_newmetatable(IntPtr L, byte* name);

        public static int luaL_newmetatable(IntPtr L, string name)
        {
            byte[] bytes = CString(name);
            fixed (byte* p = bytes)
            {
                return native_newmetatable(L, p);
            }
        }

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int luaL_ref(IntPtr L, int t);

        /// <summary>
        /// 5.1 had only float numbers; a whole number is pushed as a 5.4 integer so that it prints
        /// as 5.1 printed it ("42", not "42.0"). Both read back as the same double.
        /// </summary>
        public static void lua_pushnumber(IntPtr L, double number)
        {
            if (number == Math.Floor(number) && number >= -9007199254740992.0 && number <= 9007199254740992.0)
                lua_pushinteger(L, (long)number);
            else
                native_pushnumber(L, number);
        }

        public static void lua_setglobal(IntPtr L, string name)
        {
            byte[] bytes = CString(name);
            fixed (byte* p = bytes)
            {
                native_setglobal(L, p);
            }
        }

        [DllImport(LIB, EntryPoint = "lua_gc", CallingConvention = CallingConvention.Cdecl)]
        static extern int native_gc(IntPtr L, int what, int data);

        public static int lua_gc(IntPtr L, LuaGCOptions what, int data)
        {
            return native_gc(L, (int)what, data);
        }

        /// <summary>
        /// Raises a Lua error with the message. In tolua this jumped out of the C# function; here it
        /// throws, and the runtime raises the error in Lua once the C# frames are left.
        /// </summary>
        public static int luaL_error(IntPtr L, string message)
        {
            throw new LuaScriptException(message);
        }

        // ---- what the runtime itself uses ----

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr luaL_newstate();

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void luaL_openlibs(IntPtr L);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_close(IntPtr L);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_pushlstring(IntPtr L, byte* s, UIntPtr len);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr lua_tolstring(IntPtr L, int index, out UIntPtr len);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern double lua_tonumberx(IntPtr L, int index, IntPtr isnum);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long lua_tointegerx(IntPtr L, int index, IntPtr isnum);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_toboolean(IntPtr L, int index);

        [DllImport(LIB, EntryPoint = "lua_pushnumber", CallingConvention = CallingConvention.Cdecl)]
        static extern void native_pushnumber(IntPtr L, double n);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_pushinteger(IntPtr L, long n);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_pushboolean(IntPtr L, int b);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_pushnil(IntPtr L);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_pushvalue(IntPtr L, int index);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr lua_touserdata(IntPtr L, int index);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr lua_newuserdatauv(IntPtr L, UIntPtr size, int nuvalue);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern UIntPtr lua_rawlen(IntPtr L, int index);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_getmetatable(IntPtr L, int index);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_setmetatable(IntPtr L, int index);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_createtable(IntPtr L, int narr, int nrec);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_rawget(IntPtr L, int index);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_rawgeti(IntPtr L, int index, long n);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_rawseti(IntPtr L, int index, long n);

        [DllImport(LIB, EntryPoint = "lua_getglobal", CallingConvention = CallingConvention.Cdecl)]
        static extern int native_getglobal(IntPtr L, byte* name);

        [DllImport(LIB, EntryPoint = "lua_setglobal", CallingConvention = CallingConvention.Cdecl)]
        static extern void native_setglobal(IntPtr L, byte* name);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void luaL_unref(IntPtr L, int t, int reference);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr lua_tothread(IntPtr L, int index);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr lua_topointer(IntPtr L, int index);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_rotate(IntPtr L, int index, int n);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_checkstack(IntPtr L, int n);

        [DllImport(LIB, EntryPoint = "luaL_loadbufferx", CallingConvention = CallingConvention.Cdecl)]
        static extern int native_loadbufferx(IntPtr L, byte* buff, UIntPtr size, byte* name, byte* mode);

        internal static int luaL_loadbuffer(IntPtr L, byte[] buffer, string name)
        {
            byte[] nameBytes = CString(name);
            fixed (byte* b = buffer)
            fixed (byte* n = nameBytes)
            {
                return native_loadbufferx(L, b, (UIntPtr)buffer.Length, n, null);
            }
        }

        internal static int luaL_loadbuffer(IntPtr L, string chunk, string name)
        {
            return luaL_loadbuffer(L, UTF8.GetBytes(chunk), name);
        }

        internal static int lua_getglobal(IntPtr L, string name)
        {
            byte[] bytes = CString(name);
            fixed (byte* p = bytes)
            {
                return native_getglobal(L, p);
            }
        }

        internal static void lua_pop(IntPtr L, int n)
        {
            lua_settop(L, -n - 1);
        }

        internal static void lua_insert(IntPtr L, int index)
        {
            lua_rotate(L, index, 1);
        }

        internal static void lua_getref(IntPtr L, int reference)
        {
            lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, reference);
        }

        /// <summary>
        /// Reads a registry entry by name (the registry has no metamethods, so this never errs).
        /// </summary>
        internal static void lua_getregistry(IntPtr L, string key)
        {
            lua_pushstring(L, key);
            lua_rawget(L, LuaIndexes.LUA_REGISTRYINDEX);
        }

        internal static string lua_tostring(IntPtr L, int index)
        {
            UIntPtr len;
            IntPtr p = lua_tolstring(L, index, out len);
            if (p == IntPtr.Zero)
                return null;
            return UTF8.GetString((byte*)p, (int)len);
        }

        /// <summary>
        /// The thread that owns the state, so references taken inside a coroutine stay usable.
        /// </summary>
        internal static IntPtr MainThread(IntPtr L)
        {
            lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, LUA_RIDX_MAINTHREAD);
            IntPtr main = lua_tothread(L, -1);
            lua_pop(L, 1);
            return main;
        }

        static byte[] CString(string s)
        {
            return UTF8.GetBytes(s + "\0");
        }

        // ---- calling C# from Lua ----
        // Every C# function reaches Lua as a C closure over Dispatch holding its index in `functions`,
        // itself wrapped by a small Lua function (registry "ToLua_Wrap"). Dispatch never lets an
        // exception or a Lua error jump over C# frames: it returns the marker "ToLua_Err" and the
        // message, and the Lua wrapper raises the error.

        static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
        static readonly Dictionary<LuaCSFunction, int> functionIndex = new Dictionary<LuaCSFunction, int>();

        internal const string WrapSetup =
            "local err, rawequal, error, select = {}, rawequal, error, select\n" +
            "local function check(...)\n" +
            "  if rawequal((...), err) then error(select(2, ...), 2) end\n" +
            "  return ...\n" +
            "end\n" +
            "return err, function(f) return function(...) return check(f(...)) end end\n";

        internal static void PushFunction(IntPtr L, LuaCSFunction function)
        {
            int index;
            lock (functions)
            {
                if (!functionIndex.TryGetValue(function, out index))
                {
                    index = functions.Count;
                    functions.Add(function);
                    functionIndex[function] = index;
                }
            }
            lua_getregistry(L, "ToLua_Wrap");
            lua_pushinteger(L, index);
            lua_pushcclosure(L, (IntPtr)(delegate* unmanaged[Cdecl]<IntPtr, int>)&Dispatch, 1);
            if (lua_pcallk(L, 1, 1, 0, IntPtr.Zero, IntPtr.Zero) != 0)
                throw new LuaScriptException(lua_tostring(L, -1));
        }

        [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
        static int Dispatch(IntPtr L)
        {
            LuaCSFunction function;
            lock (functions)
            {
                function = functions[(int)lua_tointegerx(L, LuaIndexes.LUA_REGISTRYINDEX - 1, IntPtr.Zero)];
            }
            string message;
            try
            {
                return function(L);
            }
            catch (LuaScriptException e)
            {
                message = e.Message;
            }
            catch (Exception e)
            {
                message = e.ToString();
            }
            try
            {
                lua_settop(L, 0);
                lua_getregistry(L, "ToLua_Err");
                lua_pushstring(L, message);
                return 2;
            }
            catch
            {
                return 0;
            }
        }
    }
}
