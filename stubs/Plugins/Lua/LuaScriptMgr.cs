// Replaces the tolua runtime (a working replacement over KeraLua): LuaScriptMgr starts a real Lua 5.4
// state, binds the wraps through LuaBinder, loads files from the Lua folder, and holds the helpers the
// generated wraps call. C# objects reach Lua as userdata holding a handle, with the metatable their
// wrap registered (methods, field get/set, the base type's metatable behind it); enums go as numbers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace LuaInterface
{
    public partial class LuaScriptMgr
    {
        public LuaState lua;

        protected int enumMetaRef = -1;
        protected int typeMetaRef = -1;
        protected int delegateMetaRef = -1;
        protected int iterMetaRef = -1;
        protected int arrayMetaRef = -1;

        /// <summary>
        /// Functions looked up by name and kept (GetLuaFunction), disposed in Destroy.
        /// </summary>
        protected Dictionary<string, LuaBase> dict = new Dictionary<string, LuaBase>();

        /// <summary>
        /// The files read through Loader.
        /// </summary>
        protected HashSet<string> fileList = new HashSet<string>();

        protected static List<LuaScriptMgr> mgrList = new List<LuaScriptMgr>();
        protected static int mgrPos = 0;

        static LuaScriptMgr instance;

        public static LuaScriptMgr Instance
        {
            get
            {
                if (instance == null)
                    instance = new LuaScriptMgr();
                return instance;
            }
        }

        // Each chunk returns one function, stored in the registry under ToLua_Index, ToLua_NewIndex,
        // ToLua_TableCall and ToLua_EnumIndex, which RegisterLib puts in the metatables.

        /// <summary>
        /// obj.name: a method or value of the class metatable or its bases, else a field getter.
        /// </summary>
        protected static string luaIndex =
            "local rawget, getmetatable = rawget, getmetatable\n" +
            "return function(obj, name)\n" +
            "  local mt = getmetatable(obj)\n" +
            "  while mt do\n" +
            "    local v = rawget(mt, name)\n" +
            "    if v ~= nil then return v end\n" +
            "    local get = rawget(mt, '.get')\n" +
            "    if get then local g = rawget(get, name) if g then return g(obj) end end\n" +
            "    mt = getmetatable(mt)\n" +
            "  end\n" +
            "  return nil\n" +
            "end\n";

        /// <summary>
        /// obj.name = value: a field setter of the class or its bases; a class table takes new keys.
        /// </summary>
        protected static string luaNewIndex =
            "local rawget, rawset, getmetatable, type, error, tostring = rawget, rawset, getmetatable, type, error, tostring\n" +
            "return function(obj, name, value)\n" +
            "  local mt = getmetatable(obj)\n" +
            "  while mt do\n" +
            "    local set = rawget(mt, '.set')\n" +
            "    if set then local s = rawget(set, name) if s then s(obj, name, value) return end end\n" +
            "    mt = getmetatable(mt)\n" +
            "  end\n" +
            "  if type(obj) == 'table' then rawset(obj, name, value) return end\n" +
            "  error('field or property ' .. tostring(name) .. ' does not exist', 2)\n" +
            "end\n";

        /// <summary>
        /// Class(...) is Class.New(...).
        /// </summary>
        protected static string luaTableCall =
            "return function(t, ...) return t.New(...) end\n";

        /// <summary>
        /// Enum.Member calls the member's getter once and keeps the number; IntToEnum stays a function.
        /// </summary>
        protected static string luaEnumIndex =
            "local rawget, rawset, getmetatable = rawget, rawset, getmetatable\n" +
            "return function(t, k)\n" +
            "  local f = rawget(getmetatable(t), k)\n" +
            "  if f == nil then return nil end\n" +
            "  if k == 'IntToEnum' then return f end\n" +
            "  local v = f()\n" +
            "  rawset(t, k, v)\n" +
            "  return v\n" +
            "end\n";

        // ---- the manager ----

        public LuaScriptMgr()
        {
        }

        /// <summary>
        /// Starts a fresh Lua state and binds every wrap into it through LuaBinder.
        /// </summary>
        public void Init()
        {
            LuaStatic.Load = Loader;
            lua = new LuaState();
            IntPtr L = lua.L;

            SetRegistryChunk(L, "ToLua_Index", luaIndex);
            SetRegistryChunk(L, "ToLua_NewIndex", luaNewIndex);
            SetRegistryChunk(L, "ToLua_TableCall", luaTableCall);
            SetRegistryChunk(L, "ToLua_EnumIndex", luaEnumIndex);

            LuaDLL.luaL_newmetatable(L, "luaNet_array");
            LuaDLL.lua_pushstring(L, "__index");
            LuaDLL.lua_pushstdcallcfunction(L, IndexArray);
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_pushstring(L, "__gc");
            LuaDLL.lua_pushstdcallcfunction(L, __gc);
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_pushstring(L, "__newindex");
            LuaDLL.lua_pushstdcallcfunction(L, NewIndexArray);
            LuaDLL.lua_rawset(L, -3);
            arrayMetaRef = LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
            LuaDLL.lua_settop(L, 0);

            // A new state has none of the wraps yet, whatever an earlier state was given.
            lock (LuaBinder.wrapList)
            {
                LuaBinder.wrapList.Clear();
                foreach (string name in WrapNames())
                    LuaBinder.Bind(L, name);
            }

            enumMetaRef = GetTypeMetaRef(typeof(System.Enum));
            typeMetaRef = GetTypeMetaRef(typeof(System.Type));
            delegateMetaRef = GetTypeMetaRef(typeof(Delegate));
            iterMetaRef = GetTypeMetaRef(typeof(IEnumerator));

            mgrList.Add(this);
            LuaDLL.lua_pushnumber(L, mgrPos);
            LuaDLL.lua_setglobal(L, "_LuaScriptMgr");
            ++mgrPos;
        }

        /// <summary>
        /// Runs the script's global Update(deltaTime), if it defines one.
        /// </summary>
        public void Update()
        {
            LuaBase.FreeCollected();
            float deltaTime = 0f;
            GetDeltaTime(ref deltaTime);
            CallGlobal("Update", deltaTime);
        }

        public void LateUpate()
        {
            CallGlobal("LateUpdate");
        }

        public void FixedUpdate()
        {
            float deltaTime = 0f;
            GetFixedDeltaTime(ref deltaTime);
            CallGlobal("FixedUpdate", deltaTime);
        }

        void CallGlobal(string name, params object[] args)
        {
            if (lua == null || lua.L == IntPtr.Zero)
                return;
            LuaFunction func = GetPath(lua.L, name) as LuaFunction;
            if (func == null)
                return;
            try
            {
                func.Call(args);
            }
            finally
            {
                func.Release();
            }
        }

        public void LuaGC()
        {
            LuaDLL.lua_gc(lua.L, LuaGCOptions.LUA_GCCOLLECT, 0);
        }

        /// <summary>
        /// The memory the Lua state uses, in KB.
        /// </summary>
        public int LuaMem()
        {
            if (lua == null || lua.L == IntPtr.Zero)
                return 0;
            return LuaDLL.lua_gc(lua.L, LuaGCOptions.LUA_GCCOUNT, 0);
        }

        public void Destroy()
        {
            if (lua == null)
                return;
            UnRef(ref enumMetaRef);
            UnRef(ref typeMetaRef);
            UnRef(ref delegateMetaRef);
            UnRef(ref iterMetaRef);
            UnRef(ref arrayMetaRef);
            LuaDLL.lua_gc(lua.L, LuaGCOptions.LUA_GCCOLLECT, 0);

            foreach (KeyValuePair<string, LuaBase> v in dict)
                v.Value.Dispose();

            dict.Clear();
            fileList.Clear();
            lua.Close();
            lua.Dispose();
            lua = null;
        }

        void UnRef(ref int reference)
        {
            if (reference > 0)
                LuaDLL.luaL_unref(lua.L, LuaIndexes.LUA_REGISTRYINDEX, reference);
            reference = -1;
        }

        /// <summary>
        /// Reads a file of the Lua folder by the name the code gives ("game_mgr.lua", "battle/x.lua").
        /// </summary>
        public byte[] Loader(string name)
        {
            string folder = null;
            GetLuaFolder(ref folder);
            string path = Path.Combine(folder ?? string.Empty, name);
            if (!File.Exists(path))
                return null;
            fileList.Add(name);
            return File.ReadAllBytes(path);
        }

        static partial void GetLuaFolder(ref string folder);

        static partial void GetDeltaTime(ref float deltaTime);

        static partial void GetFixedDeltaTime(ref float deltaTime);

        /// <summary>
        /// Calls the function at a global name or dotted path ("data_mgr.Init") and returns its
        /// results, or null when there is no such function. cache keeps the looked-up function.
        /// </summary>
        public object[] CallLuaFunction(string name, bool cache, params object[] args)
        {
            LuaFunction func = cache ? GetLuaFunction(name) : GetPath(lua.L, name) as LuaFunction;
            if (func == null)
                return null;
            try
            {
                return func.Call(args);
            }
            finally
            {
                if (!cache)
                    func.Release();
            }
        }

        public object[] CallLuaFunction(string name, params object[] args)
        {
            return CallLuaFunction(name, false, args);
        }

        public LuaFunction GetLuaFunction(string name)
        {
            LuaBase func;
            if (dict.TryGetValue(name, out func))
                return func as LuaFunction;
            LuaFunction found = GetPath(lua.L, name) as LuaFunction;
            if (found != null)
                dict[name] = found;
            return found;
        }

        public LuaTable GetLuaTable(string name)
        {
            return GetPath(lua.L, name) as LuaTable;
        }

        /// <summary>
        /// A constant the scripts define (a global or dotted path), or defaultValue when it is absent.
        /// </summary>
        public T GetConst<T>(string name, T defaultValue)
        {
            if (lua == null || lua.L == IntPtr.Zero)
                return defaultValue;
            object value = GetPath(lua.L, name);
            if (value == null)
                return defaultValue;
            (value as LuaBase)?.Release();
            return (T)ChangeType(value, typeof(T));
        }

        /// <summary>
        /// A registry reference to the metatable of a bound type, or -1.
        /// </summary>
        public int GetTypeMetaRef(Type t)
        {
            IntPtr L = lua.L;
            string name = FindMetaName(L, t);
            if (name == null)
                return -1;
            LuaDLL.lua_getregistry(L, name);
            return LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
        }

        static void SetRegistryChunk(IntPtr L, string key, string chunk)
        {
            LuaDLL.lua_pushstring(L, key);
            LuaDLL.luaL_dostring(L, chunk);
            LuaDLL.lua_rawset(L, LuaIndexes.LUA_REGISTRYINDEX);
        }

        /// <summary>
        /// The names LuaBinder binds: every wrap class, less its "Wrap".
        /// </summary>
        static IEnumerable<string> WrapNames()
        {
            foreach (Type t in typeof(LuaScriptMgr).Assembly.GetTypes())
            {
                if (t.Name.Length > 4 && t.Name.EndsWith("Wrap") && !t.IsNested
                    && t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(IntPtr) }, null) != null)
                    yield return t.Name.Substring(0, t.Name.Length - 4);
            }
        }

        // ---- calls into Lua ----

        /// <summary>
        /// Calls the function below nargs arguments (above oldTop) in protected mode and returns the
        /// results, leaving the stack at oldTop; a Lua error is thrown as LuaScriptException.
        /// </summary>
        internal static object[] CallAndCollect(IntPtr L, int oldTop, int nargs)
        {
            if (LuaDLL.lua_pcallk(L, nargs, LuaDLL.LUA_MULTRET, 0, IntPtr.Zero, IntPtr.Zero) != 0)
                ThrowTopError(L, oldTop);
            int top = LuaDLL.lua_gettop(L);
            object[] results = new object[top - oldTop];
            for (int i = 0; i < results.Length; i++)
                results[i] = GetLuaObject(L, oldTop + 1 + i);
            LuaDLL.lua_settop(L, oldTop);
            return results;
        }

        internal static void ThrowTopError(IntPtr L, int oldTop)
        {
            string message = LuaDLL.lua_tostring(L, -1) ?? "unknown Lua error";
            LuaDLL.lua_settop(L, oldTop);
            throw new LuaScriptException(message);
        }

        /// <summary>
        /// The value at a global name or dotted path ("data_mgr.Init"), or null.
        /// </summary>
        internal static object GetPath(IntPtr L, string name)
        {
            int oldTop = LuaDLL.lua_gettop(L);
            LuaDLL.lua_getregistry(L, "ToLua_Path");
            LuaDLL.lua_pushstring(L, name);
            object[] results = CallAndCollect(L, oldTop, 1);
            return results.Length > 0 ? results[0] : null;
        }

        // ---- registering the wraps ----

        /// <summary>
        /// The Lua name each bound type was registered under.
        /// </summary>
        static readonly Dictionary<Type, string> typeNames = new Dictionary<Type, string>();

        /// <summary>
        /// Makes the class table at libName (e.g. MELVERIX.QLanguage) and its metatable of the same
        /// name: the regs as functions, the fields through getters and setters, and baseType's
        /// metatable behind it for what the class does not hold. Instances share this metatable.
        /// </summary>
        public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
        {
            PushLibTable(L, libName);
            LuaDLL.luaL_newmetatable(L, libName);

            foreach (LuaMethod m in regs)
                SetFunction(L, m.name, m.func);

            if (fields != null && fields.Length > 0)
            {
                LuaDLL.lua_pushstring(L, ".get");
                LuaDLL.lua_createtable(L, 0, fields.Length);
                foreach (LuaField f in fields)
                {
                    if (f.getter != null)
                        SetFunction(L, f.name, f.getter);
                }
                LuaDLL.lua_rawset(L, -3);

                LuaDLL.lua_pushstring(L, ".set");
                LuaDLL.lua_createtable(L, 0, fields.Length);
                foreach (LuaField f in fields)
                {
                    if (f.setter != null)
                        SetFunction(L, f.name, f.setter);
                }
                LuaDLL.lua_rawset(L, -3);
            }

            SetRegistryValue(L, "__index", "ToLua_Index");
            SetRegistryValue(L, "__newindex", "ToLua_NewIndex");
            SetRegistryValue(L, "__call", "ToLua_TableCall");
            SetFunction(L, "__gc", __gc);
            LuaDLL.lua_pushstring(L, ".name");
            LuaDLL.lua_pushstring(L, libName);
            LuaDLL.lua_rawset(L, -3);

            typeNames[t] = libName;
            if (baseType != null)
            {
                string baseName = FindMetaName(L, baseType);
                if (baseName != null && baseName != libName)
                {
                    LuaDLL.lua_getregistry(L, baseName);
                    LuaDLL.lua_setmetatable(L, -2);
                }
            }

            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// An enum: Enum.Member gives the member's number through its getter in regs.
        /// </summary>
        public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs)
        {
            PushLibTable(L, libName);
            LuaDLL.luaL_newmetatable(L, libName);
            foreach (LuaMethod m in regs)
                SetFunction(L, m.name, m.func);
            SetRegistryValue(L, "__index", "ToLua_EnumIndex");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_pop(L, 1);
            typeNames[t] = libName;
        }

        static void SetFunction(IntPtr L, string name, LuaCSFunction func)
        {
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.PushFunction(L, func);
            LuaDLL.lua_rawset(L, -3);
        }

        static void SetRegistryValue(IntPtr L, string name, string registryKey)
        {
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_getregistry(L, registryKey);
            LuaDLL.lua_rawset(L, -3);
        }

        /// <summary>
        /// Pushes the table at a dotted global path, making the missing tables on the way.
        /// </summary>
        static void PushLibTable(IntPtr L, string path)
        {
            LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_GLOBALS);
            foreach (string part in path.Split('.'))
            {
                LuaDLL.lua_pushstring(L, part);
                LuaDLL.lua_rawget(L, -2);
                if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.lua_pop(L, 1);
                    LuaDLL.lua_createtable(L, 0, 0);
                    LuaDLL.lua_pushstring(L, part);
                    LuaDLL.lua_pushvalue(L, -2);
                    LuaDLL.lua_rawset(L, -4);
                }
                LuaDLL.lua_rotate(L, -2, -1);
                LuaDLL.lua_pop(L, 1);
            }
        }

        static bool HasMetatable(IntPtr L, string name)
        {
            LuaDLL.lua_getregistry(L, name);
            bool found = LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TTABLE;
            LuaDLL.lua_pop(L, 1);
            return found;
        }

        /// <summary>
        /// The metatable name for t or its nearest bound base, binding the wrap when it is not yet.
        /// </summary>
        static string FindMetaName(IntPtr L, Type t)
        {
            for (Type c = t; c != null; c = c.BaseType)
            {
                string name;
                if (!typeNames.TryGetValue(c, out name) || !HasMetatable(L, name))
                {
                    LuaBinder.Bind(L, ToLuaExport.GetWrapName(c));
                    typeNames.TryGetValue(c, out name);
                }
                if (name != null && HasMetatable(L, name))
                    return name;
            }
            return null;
        }

        // ---- C# objects in Lua ----

        const int UdMagic = 0x4C75614F;
        static readonly List<object> objects = new List<object>();
        static readonly Stack<int> freeIds = new Stack<int>();
        static readonly Dictionary<object, int> objectIds = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

        static int AddObject(object o)
        {
            int id;
            if (freeIds.Count > 0)
            {
                id = freeIds.Pop();
                objects[id] = o;
            }
            else
            {
                id = objects.Count;
                objects.Add(o);
            }
            if (!o.GetType().IsValueType)
                objectIds[o] = id;
            return id;
        }

        static unsafe object GetObjectAt(IntPtr L, int index)
        {
            if (LuaDLL.lua_type(L, index) != LuaTypes.LUA_TUSERDATA || (int)LuaDLL.lua_rawlen(L, index) != 8)
                return null;
            int* p = (int*)LuaDLL.lua_touserdata(L, index);
            if (p[0] != UdMagic)
                return null;
            lock (objects)
            {
                return objects[p[1]];
            }
        }

        /// <summary>
        /// Pushes o as userdata with the metatable named metaName (or the one of its type).
        /// One C# object keeps one userdata while Lua holds it.
        /// </summary>
        static unsafe void PushUserdata(IntPtr L, object o, string metaName)
        {
            int id;
            lock (objects)
            {
                if (objectIds.TryGetValue(o, out id))
                {
                    LuaDLL.lua_getregistry(L, "ToLua_Cache");
                    LuaDLL.lua_rawgeti(L, -1, id);
                    if (LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TUSERDATA)
                    {
                        LuaDLL.lua_rotate(L, -2, -1);
                        LuaDLL.lua_pop(L, 1);
                        return;
                    }
                    LuaDLL.lua_pop(L, 2);
                }
                id = AddObject(o);
            }

            int* p = (int*)LuaDLL.lua_newuserdatauv(L, (UIntPtr)8, 0);
            p[0] = UdMagic;
            p[1] = id;

            if (metaName == null)
                metaName = FindMetaName(L, o.GetType());
            if (metaName == null)
            {
                metaName = "ToLua_Object";
                if (LuaDLL.luaL_newmetatable(L, metaName) != 0)
                {
                    SetRegistryValue(L, "__index", "ToLua_Index");
                    SetRegistryValue(L, "__newindex", "ToLua_NewIndex");
                    SetFunction(L, "__gc", __gc);
                }
                LuaDLL.lua_pop(L, 1);
            }
            LuaDLL.lua_getregistry(L, metaName);
            LuaDLL.lua_setmetatable(L, -2);

            LuaDLL.lua_getregistry(L, "ToLua_Cache");
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_rawseti(L, -2, id);
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// __gc of every pushed object: the handle is freed once Lua drops the userdata.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        protected static unsafe int __gc(IntPtr L)
        {
            if (LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TUSERDATA || (int)LuaDLL.lua_rawlen(L, 1) != 8)
                return 0;
            int* p = (int*)LuaDLL.lua_touserdata(L, 1);
            if (p[0] != UdMagic)
                return 0;
            int id = p[1];
            lock (objects)
            {
                object o = objects[id];
                int current;
                if (o != null && objectIds.TryGetValue(o, out current) && current == id)
                    objectIds.Remove(o);
                objects[id] = null;
                freeIds.Push(id);
            }
            p[0] = 0;
            return 0;
        }

        /// <summary>
        /// array[i] for a C# array (0-based as in C#); array.Length gives its length.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        protected static int IndexArray(IntPtr L)
        {
            Array array = GetObjectAt(L, 1) as Array;
            if (array == null)
                return LuaDLL.luaL_error(L, "trying to index an invalid array reference");
            if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
            {
                int index = (int)LuaDLL.lua_tonumber(L, 2);
                if (index < 0 || index >= array.Length)
                    return LuaDLL.luaL_error(L, "array index out of bounds: " + index + " " + array.Length);
                PushVarObject(L, array.GetValue(index));
                return 1;
            }
            if (LuaDLL.lua_tostring(L, 2) == "Length")
            {
                LuaDLL.lua_pushnumber(L, array.Length);
                return 1;
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        protected static int NewIndexArray(IntPtr L)
        {
            Array array = GetObjectAt(L, 1) as Array;
            if (array == null)
                return LuaDLL.luaL_error(L, "trying to index an invalid array reference");
            int index = (int)GetNumber(L, 2);
            if (index < 0 || index >= array.Length)
                return LuaDLL.luaL_error(L, "array index out of bounds: " + index + " " + array.Length);
            array.SetValue(ChangeType(GetVarObject(L, 3), array.GetType().GetElementType()), index);
            return 0;
        }

        /// <summary>
        /// Puts a changed copy of a boxed struct back behind the userdata at index.
        /// </summary>
        public static unsafe void SetValueObject(IntPtr L, int index, object o)
        {
            if (GetObjectAt(L, index) == null)
                return;
            int* p = (int*)LuaDLL.lua_touserdata(L, index);
            lock (objects)
            {
                objects[p[1]] = o;
            }
        }

        // ---- pushing values ----

        public static void Push(IntPtr L, bool b) { LuaDLL.lua_pushboolean(L, b ? 1 : 0); }
        public static void Push(IntPtr L, byte n) { LuaDLL.lua_pushnumber(L, n); }
        public static void Push(IntPtr L, sbyte n) { LuaDLL.lua_pushnumber(L, n); }
        public static void Push(IntPtr L, short n) { LuaDLL.lua_pushnumber(L, n); }
        public static void Push(IntPtr L, ushort n) { LuaDLL.lua_pushnumber(L, n); }
        public static void Push(IntPtr L, int n) { LuaDLL.lua_pushnumber(L, n); }
        public static void Push(IntPtr L, uint n) { LuaDLL.lua_pushnumber(L, n); }
        public static void Push(IntPtr L, long n) { LuaDLL.lua_pushnumber(L, n); }
        public static void Push(IntPtr L, ulong n) { LuaDLL.lua_pushnumber(L, n); }
        public static void Push(IntPtr L, float n) { LuaDLL.lua_pushnumber(L, n); }
        public static void Push(IntPtr L, double n) { LuaDLL.lua_pushnumber(L, n); }
        public static void Push(IntPtr L, string s) { LuaDLL.lua_pushstring(L, s); }
        public static void Push(IntPtr L, Enum e) { PushVarObject(L, e); }
        public static void Push(IntPtr L, Type t) { PushObject(L, t); }
        public static void Push(IntPtr L, UnityEngine.Object o) { PushObject(L, o); }
        public static void Push(IntPtr L, LuaBase o) { PushVarObject(L, o); }
        public static void Push(IntPtr L, object o) { PushVarObject(L, o); }

        /// <summary>
        /// o as userdata with its type's metatable; null as nil.
        /// </summary>
        public static void PushObject(IntPtr L, object o)
        {
            if (o == null)
                LuaDLL.lua_pushnil(L);
            else
                PushUserdata(L, o, null);
        }

        /// <summary>
        /// A C# array as userdata indexed through the luaNet_array metatable.
        /// </summary>
        public static void PushArray(IntPtr L, Array array)
        {
            if (array == null)
                LuaDLL.lua_pushnil(L);
            else
                PushUserdata(L, array, "luaNet_array");
        }

        public static void PushValue(IntPtr L, object o)
        {
            PushVarObject(L, o);
        }

        /// <summary>
        /// Any value in its Lua form: numbers (enums too) and strings and booleans as Lua values,
        /// Lua references as themselves, arrays and other objects as userdata.
        /// </summary>
        public static void PushVarObject(IntPtr L, object o)
        {
            if (o == null)
            {
                LuaDLL.lua_pushnil(L);
                return;
            }
            if (o is string)
            {
                LuaDLL.lua_pushstring(L, (string)o);
                return;
            }
            if (o is bool)
            {
                LuaDLL.lua_pushboolean(L, (bool)o ? 1 : 0);
                return;
            }
            if (o is Enum)
            {
                LuaDLL.lua_pushnumber(L, Convert.ToDouble(Convert.ToInt64(o)));
                return;
            }
            if (o is char)
            {
                LuaDLL.lua_pushnumber(L, (char)o);
                return;
            }
            if (o.GetType().IsPrimitive || o is decimal)
            {
                if (o is IntPtr)
                    PushObject(L, o);
                else
                    LuaDLL.lua_pushnumber(L, Convert.ToDouble(o, CultureInfo.InvariantCulture));
                return;
            }
            LuaBase lb = o as LuaBase;
            if (lb != null)
            {
                if (lb.L != LuaDLL.MainThread(L))
                    throw new LuaScriptException("a Lua value cannot pass to another Lua state");
                lb.Push(L);
                return;
            }
            if (o is Array)
            {
                PushArray(L, (Array)o);
                return;
            }
            bool done = false;
            PushUnityValue(L, o, ref done);
            if (!done)
                PushObject(L, o);
        }

        static partial void PushUnityValue(IntPtr L, object o, ref bool done);

        // ---- reading values ----

        /// <summary>
        /// The value at index as C#: numbers as double, strings, booleans, tables as LuaTable,
        /// functions as LuaFunction, pushed objects as themselves; nil as null.
        /// </summary>
        public static object GetLuaObject(IntPtr L, int index)
        {
            switch (LuaDLL.lua_type(L, index))
            {
                case LuaTypes.LUA_TNUMBER:
                    return LuaDLL.lua_tonumber(L, index);
                case LuaTypes.LUA_TSTRING:
                    return LuaDLL.lua_tostring(L, index);
                case LuaTypes.LUA_TBOOLEAN:
                    return LuaDLL.lua_toboolean(L, index) != 0;
                case LuaTypes.LUA_TTABLE:
                    return new LuaTable(LuaDLL.MainThread(L), Ref(L, index));
                case LuaTypes.LUA_TFUNCTION:
                    return new LuaFunction(LuaDLL.MainThread(L), Ref(L, index));
                case LuaTypes.LUA_TUSERDATA:
                    return GetObjectAt(L, index);
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return LuaDLL.lua_touserdata(L, index);
                default:
                    return null;
            }
        }

        static int Ref(IntPtr L, int index)
        {
            LuaDLL.lua_pushvalue(L, index);
            return LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
        }

        public static object GetVarObject(IntPtr L, int index)
        {
            return GetLuaObject(L, index);
        }

        /// <summary>
        /// The argument at index as type t (a number for an enum or numeric type); nil as null.
        /// </summary>
        public static object GetNetObject(IntPtr L, int index, Type t)
        {
            object o = GetLuaObject(L, index);
            if (o == null)
                return null;
            try
            {
                return ChangeType(o, t);
            }
            catch (InvalidCastException)
            {
                return LuaDLL.luaL_error(L, "expected " + t.FullName + " at argument " + index + ", got " + o.GetType().FullName);
            }
        }

        /// <summary>
        /// The object a method is called on (obj:Method()); an error when there is none.
        /// </summary>
        public static object GetNetObjectSelf(IntPtr L, int index, string typeName)
        {
            object o = GetObjectAt(L, index);
            if (o == null)
                LuaDLL.luaL_error(L, "expected " + typeName + " as self, got " + LuaDLL.lua_type(L, index) + " (call with ':')");
            return o;
        }

        public static object GetUnityObjectSelf(IntPtr L, int index, string typeName)
        {
            return GetNetObjectSelf(L, index, typeName);
        }

        public static UnityEngine.Object GetUnityObject(IntPtr L, int index, Type t)
        {
            return GetNetObject(L, index, t) as UnityEngine.Object;
        }

        public static Type GetTypeObject(IntPtr L, int index)
        {
            object o = GetLuaObject(L, index);
            if (o is Type)
                return (Type)o;
            string name = o as string;
            if (name != null)
            {
                Type t = Type.GetType(name) ?? typeof(LuaScriptMgr).Assembly.GetType(name);
                if (t != null)
                    return t;
            }
            LuaDLL.luaL_error(L, "expected a type at argument " + index);
            return null;
        }

        public static LuaFunction GetLuaFunction(IntPtr L, int index)
        {
            LuaTypes type = LuaDLL.lua_type(L, index);
            if (type == LuaTypes.LUA_TNIL || type == LuaTypes.LUA_TNONE)
                return null;
            if (type != LuaTypes.LUA_TFUNCTION)
                LuaDLL.luaL_error(L, "expected function at argument " + index + ", got " + type);
            return (LuaFunction)GetLuaObject(L, index);
        }

        public static unsafe double GetNumber(IntPtr L, int index)
        {
            int isnum = 0;
            double d = LuaDLL.lua_tonumberx(L, index, (IntPtr)(&isnum));
            if (isnum == 0)
                LuaDLL.luaL_error(L, "expected number at argument " + index + ", got " + LuaDLL.lua_type(L, index));
            return d;
        }

        public static bool GetBoolean(IntPtr L, int index)
        {
            return LuaDLL.lua_toboolean(L, index) != 0;
        }

        /// <summary>
        /// A string or number argument as text; nil as null.
        /// </summary>
        public static string GetLuaString(IntPtr L, int index)
        {
            LuaTypes type = LuaDLL.lua_type(L, index);
            if (type == LuaTypes.LUA_TSTRING || type == LuaTypes.LUA_TNUMBER)
                return LuaDLL.lua_tostring(L, index);
            if (type == LuaTypes.LUA_TNIL || type == LuaTypes.LUA_TNONE)
                return null;
            LuaDLL.luaL_error(L, "expected string at argument " + index + ", got " + type);
            return null;
        }

        /// <summary>
        /// As GetLuaString, and a pushed object as its ToString().
        /// </summary>
        public static string GetString(IntPtr L, int index)
        {
            if (LuaDLL.lua_type(L, index) == LuaTypes.LUA_TUSERDATA)
            {
                object o = GetObjectAt(L, index);
                return o == null ? null : o.ToString();
            }
            return GetLuaString(L, index);
        }

        /// <summary>
        /// A Lua sequence of numbers (or a pushed array) as T[].
        /// </summary>
        public static T[] GetArrayNumber<T>(IntPtr L, int index)
        {
            return GetArrayObject<T>(L, index);
        }

        public static T[] GetArrayObject<T>(IntPtr L, int index)
        {
            LuaTypes type = LuaDLL.lua_type(L, index);
            if (type == LuaTypes.LUA_TNIL || type == LuaTypes.LUA_TNONE)
                return null;
            if (type == LuaTypes.LUA_TUSERDATA)
            {
                object o = GetObjectAt(L, index);
                if (o is T[])
                    return (T[])o;
            }
            if (type != LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "expected table of " + typeof(T).Name + " at argument " + index + ", got " + type);
                return null;
            }
            int count = (int)LuaDLL.lua_rawlen(L, index);
            T[] array = new T[count];
            for (int i = 0; i < count; i++)
            {
                LuaDLL.lua_rawgeti(L, index, i + 1);
                object value = GetLuaObject(L, -1);
                LuaDLL.lua_pop(L, 1);
                array[i] = (T)ChangeType(value, typeof(T));
            }
            return array;
        }

        /// <summary>
        /// Converts a value read from Lua to t: numbers to numeric types and enums (whole part, as a
        /// C cast), tables to the engine's value types; InvalidCastException otherwise.
        /// </summary>
        internal static object ChangeType(object o, Type t)
        {
            if (o == null)
                return t.IsValueType && Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(o))
                return o;
            if (o is double)
            {
                double d = (double)o;
                if (t.IsEnum)
                    return Enum.ToObject(t, (long)d);
                if (t == typeof(float) || t == typeof(double) || t == typeof(decimal))
                    return Convert.ChangeType(d, t, CultureInfo.InvariantCulture);
                if (t.IsPrimitive && t != typeof(bool))
                    return Convert.ChangeType(Math.Truncate(d), t, CultureInfo.InvariantCulture);
                if (t == typeof(string))
                    return d.ToString(CultureInfo.InvariantCulture);
            }
            if (o is string && t.IsPrimitive && t != typeof(bool))
                return Convert.ChangeType(o, t, CultureInfo.InvariantCulture);
            object converted = null;
            ConvertUnityValue(o, t, ref converted);
            if (converted != null)
                return converted;
            throw new InvalidCastException("cannot convert " + o.GetType().FullName + " to " + t.FullName);
        }

        static partial void ConvertUnityValue(object o, Type t, ref object converted);

        // ---- checks ----

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
                LuaDLL.luaL_error(L, "no overload for method takes '" + n + "' arguments");
        }

        /// <summary>
        /// Whether the arguments from index begin on can be read as the types given, in order.
        /// </summary>
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(L, types[i], begin + i))
                    return false;
            }
            return true;
        }

        static bool CheckType(IntPtr L, Type t, int index)
        {
            LuaTypes type = LuaDLL.lua_type(L, index);
            if (t == typeof(object))
                return type != LuaTypes.LUA_TNONE;
            if (t == typeof(string))
                return type == LuaTypes.LUA_TSTRING || type == LuaTypes.LUA_TNIL;
            if (t == typeof(bool))
                return type == LuaTypes.LUA_TBOOLEAN;
            if (t.IsEnum || t == typeof(decimal) || (t.IsPrimitive && t != typeof(IntPtr)))
                return type == LuaTypes.LUA_TNUMBER;
            if (t == typeof(LuaFunction))
                return type == LuaTypes.LUA_TFUNCTION || type == LuaTypes.LUA_TNIL;
            if (t == typeof(LuaTable))
                return type == LuaTypes.LUA_TTABLE || type == LuaTypes.LUA_TNIL;
            if (typeof(Delegate).IsAssignableFrom(t) && type == LuaTypes.LUA_TFUNCTION)
                return true;
            if (t.IsArray && type == LuaTypes.LUA_TTABLE)
                return true;
            if (t.IsValueType && type == LuaTypes.LUA_TTABLE)
                return true;
            if (type == LuaTypes.LUA_TNIL)
                return !t.IsValueType;
            if (type == LuaTypes.LUA_TUSERDATA)
            {
                object o = GetObjectAt(L, index);
                return o != null && t.IsInstanceOfType(o);
            }
            return false;
        }

        // ---- references ----

        /// <summary>
        /// Frees a registry reference of the newest open state (the one being torn down) and
        /// sets it to -1.
        /// </summary>
        public static void SafeUnRef(ref int reference)
        {
            if (reference > 0)
            {
                IntPtr L = IntPtr.Zero;
                lock (LuaState.openStates)
                {
                    if (LuaState.openStates.Count > 0)
                        L = LuaState.openStates[LuaState.openStates.Count - 1];
                }
                if (L != IntPtr.Zero)
                    LuaDLL.luaL_unref(L, LuaIndexes.LUA_REGISTRYINDEX, reference);
            }
            reference = -1;
        }

        public static void SafeRelease(ref LuaTable table)
        {
            if (table != null)
            {
                table.Release();
                table = null;
            }
        }
    }
}
