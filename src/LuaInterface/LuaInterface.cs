/*
 * Declares the shared types of a Lua binding: delegates that Lua can call through native pointers,
 * structs laid out for marshalling, and enums that carry the binding's native integer codes for
 * value types, collector options and thread statuses.
 */
using System;
using System.Runtime.InteropServices;

namespace LuaInterface
{
    internal struct LuaClassType
    {
        public Type klass;
        public Type[][] returnTypes;
    }

    public interface ILuaWrap
    {
        void Register();
    }

    /// <summary>
    /// Lua calls this through a native pointer with the Cdecl convention. The int returned is the
    /// number of results left on the stack.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LuaCSFunction(IntPtr luaState);
    public delegate string LuaChunkReader(IntPtr luaState, ref ReaderInfo data, ref uint size);
    public delegate byte[] ReadLuaFile(string name);
    public delegate int LuaFunctionCallback(IntPtr luaState);

    /// <summary>
    /// Sequential layout with the Ansi charset keeps the fields in declaration order when
    /// marshalled and sends chunkData as a single-byte character string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ReaderInfo
    {
        public string chunkData;
        public bool finished;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct MethodArgs
    {
        public int index;
        public ExtractValue extractValue;
        public bool isParamsArray;
        public Type paramsArrayType;
    }

    public enum LuaTypes : int
    {
        /// <summary>
        /// -1 is the only negative tag, so default(LuaTypes) is LUA_TNIL (0), not LUA_TNONE.
        /// </summary>
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    public enum ObjAmbig
    {
        None = 0,
        U3dObj = 1,
        NetObj = 2,
        /// <summary>
        /// All is U3dObj | NetObj (1 | 2 = 3), both bits set.
        /// </summary>
        All = 3
    }

    public enum LuaGCOptions
    {
        LUA_GCSTOP = 0,
        LUA_GCRESTART = 1,
        LUA_GCCOLLECT = 2,
        LUA_GCCOUNT = 3,
        LUA_GCCOUNTB = 4,
        LUA_GCSTEP = 5,
        LUA_GCSETPAUSE = 6,
        LUA_GCSETSTEPMUL = 7,
    }

    public enum MetaOp : int
    {
        None = 0x0,
        Add = 0x1,
        Sub = 0x2,
        Mul = 0x4,
        Div = 0x8,
        Eq = 0x10,
        Neg = 0x20,
        /// <summary>
        /// Each op is one bit, so ops combine with |: Add | Eq is 0x11 (17), and ALL is 0x3F (63).
        /// With no Flags attribute, ToString prints a mix such as 17 as a number, but prints 63 as
        /// ALL.
        /// </summary>
        ALL = Add | Sub | Mul | Div | Eq | Neg
    }
    public enum LuaThreadStatus
    {
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5,
    }

    public interface ILuaGeneratedType
    {
        LuaTable __luaInterface_getLuaTable();
    }

    /// <summary>
    /// MethodArgs keeps one of these in its extractValue field.
    /// </summary>
    internal delegate object ExtractValue(IntPtr luaState, int stackPos);
}
