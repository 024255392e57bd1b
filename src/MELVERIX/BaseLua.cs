using UnityEngine;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif 
using LuaInterface;

namespace MELVERIX
{
    public class BaseLua : QBaseController
    {
        [SerializeField]
        public string luaFile;
        protected string tableName;
        protected LuaTable luaTable;
        protected LuaTable luaInstance;
        protected LuaFunction luaUpdate;
        private bool hasParsed = false;

        protected static Dictionary<string, int> dicRefCount = new Dictionary<string, int>();

        #region 初始化
        protected override void PreInit()
        {
            LoadLuaFile();
        }

        protected override void PostInit()
        {
            LoadLuaFile();
        }

        public void LoadLuaFile()
        {
            if (hasParsed || string.IsNullOrEmpty(luaFile))
            {
                return;
            }
            LuaState lua = LuaScriptMgr.Instance.lua;
            string realFile;

            if (luaFile.Contains(":"))
            {
                string[] tmpStrArr = luaFile.Split(':');
                realFile = tmpStrArr[0];
                tableName = tmpStrArr[1];
            }
            else
            {
                realFile = luaFile;
                int lastIp = luaFile.LastIndexOf('/');
                lastIp = lastIp < 0 ? 0 : lastIp + 1;
                tableName = luaFile.Substring(lastIp);
            }
            var scriptMgr = LuaScriptMgr.Instance;
            lua.DoFile(realFile + ".lua");
            luaTable = scriptMgr.GetLuaTable(tableName);

            object[] luaInstanceArr = scriptMgr.CallLuaFunction(tableName + ".New");
            if (luaInstanceArr != null && luaInstanceArr.Length > 0)
            {
                if (!dicRefCount.ContainsKey(tableName))
                {
                    dicRefCount[tableName] = 1;
                }
                else
                {
                    dicRefCount[tableName]++;
                }
                luaInstance = luaInstanceArr[0] as LuaTable;
                if (luaInstance != null)
                {
                    luaInstance["gameObject"] = gameObject;
                    luaInstance["transform"] = transform;
                    LuaFunction funcInit = luaInstance["Init"] as LuaFunction;
                    if (funcInit != null)
                    {
                        funcInit.Call(luaInstance);
                    }
                    luaUpdate = luaInstance["Update"] as LuaFunction;
                }
            }
            else if (luaTable != null)
            {
                luaTable["gameObject"] = gameObject;
                luaTable["transform"] = transform;
                scriptMgr.CallLuaFunction(tableName + ".Init");
                luaUpdate = luaTable["Update"] as LuaFunction;
            }
            hasParsed = true;
        }
        #endregion

        #region 更新
        protected void Update()
        {
            if (luaUpdate != null)
            {
                luaUpdate.Call(luaInstance);
            }
        }
        #endregion

        #region 销毁
        protected override void DoDestroy()
        {
            if (luaInstance != null)
            {
                LuaFunction luaFunc = luaInstance["Destroy"] as LuaFunction;
                if (luaFunc != null)
                {
                    luaFunc.Call(luaInstance);
                }

                luaInstance["gameObject"] = null;
                luaInstance["transform"] = null;
                luaInstance.Release();
                luaInstance = null;
                dicRefCount[tableName]--;
                if (dicRefCount[tableName] <= 0)
                {
                    if (luaTable != null)
                    {
                        luaTable["gameObject"] = null;
                        luaTable["transform"] = null;
                        luaTable.Release();
                    }
                    luaTable = null;
                    dicRefCount.Remove(tableName);
                }
            }
            else
            {
                LuaScriptMgr.Instance.CallLuaFunction(tableName + ".Destroy");
                if (luaTable != null)
                {
                    luaTable["gameObject"] = null;
                    luaTable["transform"] = null;
                    luaTable.Release();
                }
                luaTable = null;
            }
        }
        #endregion

        #region 开关

        protected override void DoEnable()
        {
            if (luaInstance != null)
            {
                LuaFunction luaFunc = luaInstance["DoEnable"] as LuaFunction;
                if (luaFunc != null)
                {
                    luaFunc.Call(luaInstance);
                }
            }
            else if (luaTable != null)
            {
                LuaScriptMgr.Instance.CallLuaFunction(tableName + ".DoEnable");
            }
        }

        protected override void DoDisable()
        {
            if (luaInstance != null)
            {
                LuaFunction luaFunc = luaInstance["DoDisable"] as LuaFunction;
                if (luaFunc != null)
                {
                    luaFunc.Call(luaInstance);
                }
            }
            else if (luaTable != null)
            {
                LuaScriptMgr.Instance.CallLuaFunction(tableName + ".DoDisable");
            }
        }
        #endregion

        #region 唤醒

        protected override void DoAwakeUI()
        {
            if (luaInstance != null)
            {
                LuaFunction luaFunc = luaInstance["DoAwakeUI"] as LuaFunction;
                if (luaFunc != null)
                {
                    luaFunc.Call(luaInstance);
                }
            }
            else if (luaTable != null)
            {
                LuaScriptMgr.Instance.CallLuaFunction(tableName + ".DoAwakeUI");
            }
        }

        protected override void DoSleepUI()
        {
            if (luaInstance != null)
            {
                LuaFunction luaFunc = luaInstance["DoSleepUI"] as LuaFunction;
                if (luaFunc != null)
                {
                    luaFunc.Call(luaInstance);
                }
            }
            else if (luaTable != null)
            {
                LuaScriptMgr.Instance.CallLuaFunction(tableName + ".DoSleepUI");
            }
        }
        #endregion

        #region other

        public T GetLuaValueFromKey<T>(string tableKey, T value = default(T))
        {
            LuaTable tmpLuaTable = null;
            if (luaInstance != null)
            {
                tmpLuaTable = luaInstance;
            }
            else if (luaTable != null)
            {
                tmpLuaTable = luaTable;
            }

            if (tmpLuaTable == null)
            {
                Debug.LogError("Lua Table Not Exist " + tableName);
                return value;
            }

            object tableVal = tmpLuaTable[tableKey];

            if (tableVal == null)
            {
                Debug.LogError("Lua Table Val Not Exist " + tableKey);
                return value;
            }

            return (T)System.Convert.ChangeType(tableVal, typeof(T));
        }

        public object[] CallLuaFunction(string funcName, params object[] args)
        {
            if (luaInstance != null)
            {
                LuaFunction luaFunc = luaInstance[funcName] as LuaFunction;
                if (luaFunc != null)
                {
                    return luaFunc.Call(luaInstance, args);
                }
            }
            else if (luaTable != null)
            {
                return LuaScriptMgr.Instance.CallLuaFunction(tableName + "." + funcName, false, args);
            }
            return null;
        }
        #endregion
    }
}
