/*
 * Binds MELVERIX.QSkillData into a Lua state, giving scripts a constructor, read-only access to
 * its Instance property and a lookup of a skill's info struct by integer key. Register builds the
 * tables that point Lua at the static callbacks, each of which reads the Lua stack and returns the
 * number of values it pushed.
 */
using System;
using UnityEngine;

namespace LuaInterface
{
    public class MELVERIX_QSkillDataWrap
    {
        public MELVERIX_QSkillDataWrap()
        {
        }

        static Type classType = typeof(MELVERIX.QSkillData);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]{
			  new LuaMethod("GetSkillInfoStruct", new LuaCSFunction(GetSkillInfoStruct)),
			  new LuaMethod("New", new LuaCSFunction(_CreateMELVERIX_QSkillData)),
			  new LuaMethod("GetClassType", new LuaCSFunction(GetClassType))
			};

            LuaField[] fields = new LuaField[]{
			  new LuaField("Instance", new LuaCSFunction(get_Instance), null)
			};

            // Unlike the scene manager, the base type here is MELVERIX.QBaseData rather than object.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QSkillData", typeof(MELVERIX.QSkillData), regs, fields, typeof(MELVERIX.QBaseData));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QSkillData(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Only a no-argument New is accepted; any arguments raise a Lua error.
            if (count == 0)
            {
                MELVERIX.QSkillData obj = new MELVERIX.QSkillData();

                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QSkillData.New");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Instance(IntPtr L)
        {
            LuaScriptMgr.PushObject(L, MELVERIX.QSkillData.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSkillInfoStruct(IntPtr L)
        {
            // Exactly two stack values are required: the receiver at index 1 and the integer key
            // at index 2, as in data:GetSkillInfoStruct(5).
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QSkillData obj = (MELVERIX.QSkillData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QSkillData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            MELVERIX.QSkillData.QSkillInfoStruct o = obj.GetSkillInfoStruct(arg0);
            // The QSkillInfoStruct result is pushed with PushValue rather than PushObject.
            LuaScriptMgr.PushValue(L, o);
            return 1;
        }
    }
}
