// Replaces the tolua runtime (a working replacement over KeraLua): the engine's value types in Lua.
// Vector2/3, Quaternion and Color go to Lua as tables {x=,y=,z=} / {x=,y=,z=,w=} / {r=,g=,b=,a=} and
// are read back from such tables (or from the array form {1, 2, 3}); frame times come from Time.
using System;
using UnityEngine;

namespace LuaInterface
{
    public partial class LuaScriptMgr
    {
        public static void Push(IntPtr L, Vector2 v)
        {
            PushFields(L, "x", v.x, "y", v.y);
        }

        public static void Push(IntPtr L, Vector3 v)
        {
            PushFields(L, "x", v.x, "y", v.y, "z", v.z);
        }

        public static void Push(IntPtr L, Quaternion q)
        {
            PushFields(L, "x", q.x, "y", q.y, "z", q.z, "w", q.w);
        }

        public static void Push(IntPtr L, Color c)
        {
            PushFields(L, "r", c.r, "g", c.g, "b", c.b, "a", c.a);
        }

        static void PushFields(IntPtr L, params object[] pairs)
        {
            // The table gets no metatable, so Lua code sees bare x/y/z-style fields without vector
            // methods; the ulua-style LuaScriptMgr instead builds these values through the
            // Lua-side classes (such as Vector3.New), whose metatables carry those methods.
            LuaDLL.lua_createtable(L, 0, pairs.Length / 2);
            for (int i = 0; i < pairs.Length; i += 2)
            {
                LuaDLL.lua_pushstring(L, (string)pairs[i]);
                LuaDLL.lua_pushnumber(L, (float)pairs[i + 1]);
                LuaDLL.lua_rawset(L, -3);
            }
        }

        public static Vector3 GetVector3(IntPtr L, int index)
        {
            float[] f = GetFields(L, index, "x", "y", "z");
            return new Vector3(f[0], f[1], f[2]);
        }

        public static Quaternion GetQuaternion(IntPtr L, int index)
        {
            float[] f = GetFields(L, index, "x", "y", "z", "w");
            return new Quaternion(f[0], f[1], f[2], f[3]);
        }

        public static Color GetColor(IntPtr L, int index)
        {
            float[] f = GetFields(L, index, "r", "g", "b", "a");
            return new Color(f[0], f[1], f[2], f[3]);
        }

        /// <summary>
        /// The named numbers of a table (or its items 1..n); a pushed boxed value is unboxed by the caller.
        /// </summary>
        static float[] GetFields(IntPtr L, int index, params string[] names)
        {
            if (LuaDLL.lua_type(L, index) != LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "expected a table {" + string.Join(",", names) + "} at argument " + index);
            float[] values = new float[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                LuaDLL.lua_pushstring(L, names[i]);
                LuaDLL.lua_rawget(L, index < 0 ? index - 1 : index);
                if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TNUMBER)
                {
                    LuaDLL.lua_pop(L, 1);
                    LuaDLL.lua_rawgeti(L, index < 0 ? index - 1 : index, i + 1);
                }
                values[i] = (float)LuaDLL.lua_tonumber(L, -1);
                LuaDLL.lua_pop(L, 1);
            }
            return values;
        }

        static partial void PushUnityValue(IntPtr L, object o, ref bool done)
        {
            done = true;
            if (o is Vector3)
                Push(L, (Vector3)o);
            else if (o is Vector2)
                Push(L, (Vector2)o);
            else if (o is Quaternion)
                Push(L, (Quaternion)o);
            else if (o is Color)
                Push(L, (Color)o);
            else
                done = false;
        }

        static partial void ConvertUnityValue(object o, Type t, ref object converted)
        {
            LuaTable table = o as LuaTable;
            if (table == null)
                return;
            int oldTop = LuaDLL.lua_gettop(table.L);
            table.Push(table.L);
            if (t == typeof(Vector3))
                converted = GetVector3(table.L, -1);
            else if (t == typeof(Quaternion))
                converted = GetQuaternion(table.L, -1);
            else if (t == typeof(Color))
                converted = GetColor(table.L, -1);
            else if (t == typeof(Vector2))
            {
                float[] f = GetFields(table.L, -1, "x", "y");
                converted = new Vector2(f[0], f[1]);
            }
            LuaDLL.lua_settop(table.L, oldTop);
        }

        static partial void GetDeltaTime(ref float deltaTime)
        {
            deltaTime = Time.deltaTime;
        }

        static partial void GetFixedDeltaTime(ref float deltaTime)
        {
            deltaTime = Time.fixedDeltaTime;
        }
    }
}
