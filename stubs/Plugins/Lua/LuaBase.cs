// Replaces the tolua runtime (a working replacement over KeraLua): LuaBase, LuaTable and LuaFunction hold
// a registry reference to a Lua value for C#.
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaBase : IDisposable
    {
        /// <summary>
        /// The main thread of the state the value lives in.
        /// </summary>
        public IntPtr L;
        protected int reference;
        readonly int serial;

        protected LuaBase(IntPtr L, int reference)
        {
            this.L = L;
            this.reference = reference;
            serial = LuaState.Serial(L);
        }

        /// <summary>
        /// Whether the state this value lives in is still open.
        /// </summary>
        bool IsOpen
        {
            get { return serial != 0 && LuaState.Serial(L) == serial; }
        }

        /// <summary>
        /// Pushes the value onto the stack of L.
        /// </summary>
        internal void Push(IntPtr L)
        {
            LuaDLL.lua_getref(L, reference);
        }

        /// <summary>
        /// References whose holder C# collected (state, its serial, reference), freed by the next
        /// Update on the main thread.
        /// </summary>
        static readonly System.Collections.Concurrent.ConcurrentQueue<Tuple<IntPtr, int, int>> collected = new System.Collections.Concurrent.ConcurrentQueue<Tuple<IntPtr, int, int>>();

        ~LuaBase()
        {
            if (reference > 0)
                collected.Enqueue(Tuple.Create(L, serial, reference));
        }

        internal static void FreeCollected()
        {
            Tuple<IntPtr, int, int> entry;
            while (collected.TryDequeue(out entry))
            {
                if (entry.Item2 != 0 && LuaState.Serial(entry.Item1) == entry.Item2)
                    LuaDLL.luaL_unref(entry.Item1, LuaIndexes.LUA_REGISTRYINDEX, entry.Item3);
            }
        }

        /// <summary>
        /// Drops the registry reference; the Lua value may then be collected.
        /// </summary>
        public void Release()
        {
            if (reference > 0 && IsOpen)
                LuaDLL.luaL_unref(L, LuaIndexes.LUA_REGISTRYINDEX, reference);
            reference = -1;
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose()
        {
            Release();
        }

        /// <summary>
        /// Two references are equal when they hold the same Lua table or function, as the code's
        /// handler lists (QEventCenter) compare them.
        /// </summary>
        public override bool Equals(object o)
        {
            LuaBase other = o as LuaBase;
            if (other == null || other.L != L)
                return false;
            return other.reference == reference || (reference > 0 && other.reference > 0 && Pointer() == other.Pointer());
        }

        public override int GetHashCode()
        {
            return reference > 0 ? Pointer().GetHashCode() : 0;
        }

        IntPtr Pointer()
        {
            if (!IsOpen)
                return IntPtr.Zero;
            LuaDLL.lua_getref(L, reference);
            IntPtr p = LuaDLL.lua_topointer(L, -1);
            LuaDLL.lua_pop(L, 1);
            return p;
        }

        protected void CheckOpen()
        {
            if (reference <= 0 || !IsOpen)
                throw new LuaScriptException("the Lua value is released or its state is closed");
        }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(IntPtr L, int reference) : base(L, reference)
        {
        }

        /// <summary>
        /// t[key], running the table's metamethods as Lua does; numbers come back as double.
        /// </summary>
        public object this[string key]
        {
            get
            {
                CheckOpen();
                int oldTop = LuaDLL.lua_gettop(L);
                LuaDLL.lua_getregistry(L, "ToLua_Get");
                Push(L);
                LuaDLL.lua_pushstring(L, key);
                object[] results = LuaScriptMgr.CallAndCollect(L, oldTop, 2);
                return results.Length > 0 ? results[0] : null;
            }
            set
            {
                CheckOpen();
                int oldTop = LuaDLL.lua_gettop(L);
                LuaDLL.lua_getregistry(L, "ToLua_Set");
                Push(L);
                LuaDLL.lua_pushstring(L, key);
                LuaScriptMgr.PushVarObject(L, value);
                LuaScriptMgr.CallAndCollect(L, oldTop, 3);
            }
        }

        /// <summary>
        /// The sequence t[1..#t], each value converted to T.
        /// </summary>
        public T[] ToArray<T>()
        {
            CheckOpen();
            int oldTop = LuaDLL.lua_gettop(L);
            Push(L);
            int count = (int)LuaDLL.lua_rawlen(L, -1);
            T[] array = new T[count];
            for (int i = 0; i < count; i++)
            {
                LuaDLL.lua_rawgeti(L, -1, i + 1);
                array[i] = (T)LuaScriptMgr.ChangeType(LuaScriptMgr.GetLuaObject(L, -1), typeof(T));
                LuaDLL.lua_pop(L, 1);
            }
            LuaDLL.lua_settop(L, oldTop);
            return array;
        }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(IntPtr L, int reference) : base(L, reference)
        {
        }

        /// <summary>
        /// Calls the function with the arguments and returns its results (numbers as double);
        /// a Lua error is thrown as LuaScriptException.
        /// </summary>
        public object[] Call(params object[] args)
        {
            CheckOpen();
            int oldTop = LuaDLL.lua_gettop(L);
            Push(L);
            int n = args == null ? 0 : args.Length;
            LuaDLL.lua_checkstack(L, n + 2);
            for (int i = 0; i < n; i++)
                LuaScriptMgr.PushVarObject(L, args[i]);
            return LuaScriptMgr.CallAndCollect(L, oldTop, n);
        }

        /// <summary>
        /// Pushes the function and returns the old top; the caller pushes the arguments, then PCall.
        /// </summary>
        public int BeginPCall()
        {
            CheckOpen();
            int oldTop = LuaDLL.lua_gettop(L);
            Push(L);
            return oldTop;
        }

        public bool PCall(int oldTop, int args)
        {
            if (LuaDLL.lua_pcallk(L, args, LuaDLL.LUA_MULTRET, 0, IntPtr.Zero, IntPtr.Zero) != 0)
                LuaScriptMgr.ThrowTopError(L, oldTop);
            return true;
        }

        public void EndPCall(int oldTop)
        {
            LuaDLL.lua_settop(L, oldTop);
        }
    }
}
