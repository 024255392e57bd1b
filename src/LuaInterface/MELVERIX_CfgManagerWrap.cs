/*
 * Exposes the CfgManager lookups to scripts. Each wrapper checks the argument count and reads
 * either a Type or a SkillBookCfg from slot 1. Where a second argument is taken, it reads a number
 * from slot 2. The wrapper then calls the static method and pushes its single result. A Type
 * obtained from a record wrapper's GetClassType is what the Type-taking lookups expect in slot 1.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
/// <summary>
/// Binding for MELVERIX.CfgManager. Every lookup calls a static member, so scripts use dot syntax and
/// arguments start at slot 1. No fields are exposed.
/// </summary>
public class MELVERIX_CfgManagerWrap
{
    public MELVERIX_CfgManagerWrap()
    {
    }

    private static Type classType = typeof(MELVERIX.CfgManager);

    /// <summary>
    /// All four lookups are registered as methods, and the field table stays empty.
    /// </summary>
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("GetConfigsByType", GetConfigsByType),
			new LuaMethod("GetConfigById", GetConfigById),
			new LuaMethod("GetCfgItemListByStartIndex", GetCfgItemListByStartIndex),
			new LuaMethod("GetSkillBookTipsPercent", GetSkillBookTipsPercent),
			new LuaMethod("New", _CreateMELVERIX_CfgManager),
			new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
		};
        LuaScriptMgr.RegisterLib(L, "MELVERIX.CfgManager", typeof(MELVERIX.CfgManager),regs, fields, typeof(object));
    }

    /// <summary>
    /// Builds an instance only when New is called with no arguments, although none of the lookups
    /// here use an instance.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateMELVERIX_CfgManager(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            MELVERIX.CfgManager obj = new MELVERIX.CfgManager();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.CfgManager.New");
            return 0;
        }        
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetConfigsByType(IntPtr L)
    {
        // The count passed is 1, matching the single slot this wrapper reads.
        LuaScriptMgr.CheckArgsCount(L, 1);
        Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
        // The ArrayList is pushed as a single value through PushObject.
        System.Collections.ArrayList o = MELVERIX.CfgManager.GetConfigsByType(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetConfigById(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
        // The id is cast to int before the lookup, so GetConfigById(t, 7.5) searches for id 7.
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        MELVERIX.CfgBase o = MELVERIX.CfgManager.GetConfigById(arg0, arg1);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetCfgItemListByStartIndex(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        // The start index from slot 2 is passed straight through, and this wrapper does no range
        // check of its own.
        System.Collections.Generic.List<MELVERIX.CfgBase> o = MELVERIX.CfgManager.GetCfgItemListByStartIndex(arg0, arg1);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetSkillBookTipsPercent(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Slot 1 must hold a SkillBookCfg, and GetNetObject is given that type for the read.
        MELVERIX.SkillBookCfg arg0 = (MELVERIX.SkillBookCfg)LuaScriptMgr.GetNetObject(L, 1, typeof(MELVERIX.SkillBookCfg));
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
        // The float result is pushed as the single return value.
        float o = MELVERIX.CfgManager.GetSkillBookTipsPercent(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
}
