// Replaces the tolua runtime (a working replacement over KeraLua): the two names of tolua's exporter that
// DelegateType (src/LuaInterface/ToLuaExport.cs) calls, and the wrap name the runtime binds a type by.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LuaInterface
{
    public static class ToLuaExport
    {
        static readonly Dictionary<Type, string> aliases = new Dictionary<Type, string>
        {
            { typeof(object), "object" }, { typeof(string), "string" }, { typeof(bool), "bool" },
            { typeof(byte), "byte" }, { typeof(sbyte), "sbyte" }, { typeof(short), "short" },
            { typeof(ushort), "ushort" }, { typeof(int), "int" }, { typeof(uint), "uint" },
            { typeof(long), "long" }, { typeof(ulong), "ulong" }, { typeof(float), "float" },
            { typeof(double), "double" }, { typeof(char), "char" }, { typeof(decimal), "decimal" },
        };

        /// <summary>
        /// The type as C# source spells it: "int", "MELVERIX.QGridLoop.OnItemChange",
        /// "System.Action<string,int>", "int[]".
        /// </summary>
        public static string GetTypeStr(Type t)
        {
            string alias;
            if (aliases.TryGetValue(t, out alias))
                return alias;
            if (t.IsArray)
                return GetTypeStr(t.GetElementType()) + "[]";
            if (t.IsGenericType)
            {
                string name = t.GetGenericTypeDefinition().FullName.Replace('+', '.');
                name = name.Substring(0, name.IndexOf('`'));
                return name + "<" + string.Join(",", t.GetGenericArguments().Select(GetTypeStr)) + ">";
            }
            return (t.FullName ?? t.Name).Replace('+', '.');
        }

        /// <summary>
        /// The wrap name of a generic type: "List_int", "List_GameObject", "IList_MELVERIX_CfgBase".
        /// </summary>
        public static string GetGenericLibName(Type t)
        {
            string name = t.Name;
            int tick = name.IndexOf('`');
            if (tick >= 0)
                name = name.Substring(0, tick);
            foreach (Type arg in t.GetGenericArguments())
                name += "_" + GetWrapName(arg);
            return name;
        }

        /// <summary>
        /// The name LuaBinder binds a type by: engine and System types by their short name
        /// ("GameObject", "UIWidget_Pivot", "Delegate"), System.Object as "System_Object", the
        /// project's types with their namespace ("MELVERIX_QGridLoop_CellInfo").
        /// </summary>
        public static string GetWrapName(Type t)
        {
            if (t == typeof(object))
                return "System_Object";
            if (t == typeof(Dictionary<string, object>))
                return "DictStr2Obj";
            string alias;
            if (aliases.TryGetValue(t, out alias))
                return alias;
            if (t.IsGenericType)
                return GetGenericLibName(t);
            string ns = t.Namespace;
            string name = (t.FullName ?? t.Name).Replace('+', '_');
            if (ns == null)
                return name;
            name = name.Substring(ns.Length + 1);
            if (ns == "UnityEngine" || ns == "System" || ns.StartsWith("System."))
                return name;
            return ns.Replace('.', '_') + "_" + name;
        }
    }
}
