/*
 * Wraps the Lua data_mgr table behind a lazily created singleton, letting C# read and write its
 * fields up to one sub-table deep and call its functions by dotted name. Init must run first,
 * because the field accessors use the table it fetches. Clear asks Lua to reset the data only
 * while the interpreter state is live, and Destroy releases the held table reference.
 */
using UnityEngine;
using LuaInterface;

namespace MELVERIX
{
    public class QBaseLuaData
    {
        private static QBaseLuaData instance = null;
        public static QBaseLuaData Instance
        {
            get
            {
                if (instance == null)
                    instance = new QBaseLuaData();
                return instance;
            }
        }

        private LuaTable luaTable;
        public void Init()
        {
            luaTable = LuaScriptMgr.Instance.GetLuaTable("data_mgr");
            LuaScriptMgr.Instance.CallLuaFunction("data_mgr.Init", false);
        }

        public void SetLuaParam(string subTableName, string fieldName, object param)
        {
            // A null or empty sub-table name addresses data_mgr itself.
            if (string.IsNullOrEmpty(subTableName))
            {
                luaTable[fieldName] = param;
            }
            else
            {
                object t = luaTable[subTableName];
                // If the sub-table is missing, the write is silently dropped.
                if (t != null)
                {
                    LuaTable sub = t as LuaTable;
                    sub[fieldName] = param;
                }
            }
        }

        public object GetLuaParam(string subTableName, string fieldName)
        {
            if (string.IsNullOrEmpty(subTableName))
            {
                return luaTable[fieldName];
            }
            else
            {
                object t = luaTable[subTableName];
                if (t != null)
                {
                    LuaTable sub = t as LuaTable;
                    return sub[fieldName];
                }
            }
            // Null here means the sub-table is absent, which callers cannot tell apart from an
            // unset field.
            return null;
        }

        public object[] CallLuaFunction(string subTableName, string funcName, params object[] args)
        {
            if (string.IsNullOrEmpty(subTableName))
            {
                return LuaScriptMgr.Instance.CallLuaFunction("data_mgr." + funcName, false, args);
            }
            // With subTableName "bag" and funcName "Load", this calls data_mgr.bag.Load.
            return LuaScriptMgr.Instance.CallLuaFunction("data_mgr." + subTableName + "." + funcName, false, args);
        }

        public void Clear()
        {
            LuaState lua = LuaScriptMgr.Instance.lua;
            // Skips the Lua call once the native state pointer is zero.
            if (lua != null && lua.L != System.IntPtr.Zero)
            {
                LuaScriptMgr.Instance.CallLuaFunction("data_mgr.Clear", false);
            }
        }

        public void Destroy()
        {
            if (luaTable != null)
            {
                luaTable.Release();
            }
        }
    }

}
