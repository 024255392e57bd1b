// Replaces the tolua runtime (a working replacement over KeraLua): LuaState owns one real Lua 5.4 state,
// LuaStatic holds the file loader every state reads its files through.
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    public static class LuaStatic
    {
        /// <summary>
        /// Reads a Lua file by the name the code passes (e.g. "battle/first_3.lua"); null when missing.
        /// </summary>
        public static ReadLuaFile Load;
    }

    public class LuaState : IDisposable
    {
        public IntPtr L;

        /// <summary>
        /// The states open now, newest last, and the serial of each (an address can be reused by a
        /// later state, its serial not).
        /// </summary>
        internal static readonly List<IntPtr> openStates = new List<IntPtr>();
        static readonly Dictionary<IntPtr, int> serials = new Dictionary<IntPtr, int>();
        static int lastSerial;

        public LuaState()
        {
            L = LuaDLL.luaL_newstate();
            LuaDLL.luaL_openlibs(L);
            lock (openStates)
            {
                openStates.Add(L);
                serials[L] = ++lastSerial;
            }

            // The marker and wrapper maker every C# function pushed into Lua goes through.
            if (LuaDLL.luaL_dostring(L, LuaDLL.WrapSetup) != 0)
                throw new LuaScriptException(LuaDLL.lua_tostring(L, -1));
            LuaDLL.lua_pushstring(L, "ToLua_Wrap");
            LuaDLL.lua_insert(L, -2);
            LuaDLL.lua_rawset(L, LuaIndexes.LUA_REGISTRYINDEX);
            LuaDLL.lua_pushstring(L, "ToLua_Err");
            LuaDLL.lua_insert(L, -2);
            LuaDLL.lua_rawset(L, LuaIndexes.LUA_REGISTRYINDEX);

            // Pushed objects by handle, weak, so one C# object keeps one userdata while Lua holds it.
            LuaDLL.lua_pushstring(L, "ToLua_Cache");
            LuaDLL.luaL_dostring(L, "return setmetatable({}, {__mode = 'v'})");
            LuaDLL.lua_rawset(L, LuaIndexes.LUA_REGISTRYINDEX);

            // Lookups that may run metamethods are made through these, inside a protected call.
            LuaDLL.lua_pushstring(L, "ToLua_Get");
            LuaDLL.luaL_dostring(L, "return function(t, k) return t[k] end");
            LuaDLL.lua_rawset(L, LuaIndexes.LUA_REGISTRYINDEX);
            LuaDLL.lua_pushstring(L, "ToLua_Set");
            LuaDLL.luaL_dostring(L, "return function(t, k, v) t[k] = v end");
            LuaDLL.lua_rawset(L, LuaIndexes.LUA_REGISTRYINDEX);
            LuaDLL.lua_pushstring(L, "ToLua_Path");
            LuaDLL.luaL_dostring(L, "return function(name) local v = _G for k in string.gmatch(name, '[^%.]+') do if type(v) ~= 'table' and type(v) ~= 'userdata' then return nil end v = v[k] end return v end");
            LuaDLL.lua_rawset(L, LuaIndexes.LUA_REGISTRYINDEX);

            // require finds modules through LuaStatic.Load ("a.b" reads "a/b.lua").
            LuaDLL.luaL_dostring(L, "return function(f) table.insert(package.searchers, 2, f) end");
            LuaDLL.PushFunction(L, Searcher);
            LuaDLL.lua_pcallk(L, 1, 0, 0, IntPtr.Zero, IntPtr.Zero);
            LuaDLL.lua_settop(L, 0);
        }

        static int Searcher(IntPtr L)
        {
            string name = LuaDLL.lua_tostring(L, 1);
            string file = name.Replace('.', '/') + ".lua";
            byte[] bytes = LuaStatic.Load == null ? null : LuaStatic.Load(file);
            if (bytes == null)
            {
                LuaDLL.lua_pushstring(L, "\n\tno file '" + file + "' in the Lua folder");
                return 1;
            }
            if (LuaDLL.luaL_loadbuffer(L, bytes, "@" + file) != 0)
                throw new LuaScriptException(LuaDLL.lua_tostring(L, -1));
            LuaDLL.lua_pushstring(L, file);
            return 2;
        }

        /// <summary>
        /// Runs a file read through LuaStatic.Load and returns what it returns.
        /// </summary>
        public object[] DoFile(string fileName)
        {
            byte[] bytes = LuaStatic.Load == null ? null : LuaStatic.Load(fileName);
            if (bytes == null)
                throw new LuaScriptException("cannot open Lua file " + fileName);
            int oldTop = LuaDLL.lua_gettop(L);
            if (LuaDLL.luaL_loadbuffer(L, bytes, "@" + fileName) != 0)
                LuaScriptMgr.ThrowTopError(L, oldTop);
            return LuaScriptMgr.CallAndCollect(L, oldTop, 0);
        }

        /// <summary>
        /// The table at a global name or dotted path, or null.
        /// </summary>
        public LuaTable GetTable(string name)
        {
            return LuaScriptMgr.GetPath(L, name) as LuaTable;
        }

        public void Close()
        {
            if (L == IntPtr.Zero)
                return;
            IntPtr closing = L;
            LuaDLL.lua_close(closing);
            lock (openStates)
            {
                openStates.Remove(closing);
                serials.Remove(closing);
            }
            L = IntPtr.Zero;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// The serial of an open state, or 0.
        /// </summary>
        internal static int Serial(IntPtr L)
        {
            lock (openStates)
            {
                int serial;
                return serials.TryGetValue(L, out serial) ? serial : 0;
            }
        }
    }
}
