/*
 * Binds QBagData to Lua. Register lists the New constructor, GetClassType and RequestUseMaterial,
 * exposes the static Instance as a read-only field, and registers all of these with QBaseData as
 * the parent type. The central path is RequestUseMaterial, which picks among six call shapes by
 * argument count and checks the Lua types of the arguments. It then converts them to C# values and
 * forwards them to the QBagData object passed as self.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QBagData to Lua with the members the class marks [ExportToLua].
    /// Not exported, since a wrap cannot reach them: instance (not public).
    /// </summary>
    public class MELVERIX_QBagDataWrap
    {
        static Type classType = typeof(MELVERIX.QBagData);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("RequestUseMaterial", RequestUseMaterial),
                new LuaMethod("New", _CreateMELVERIX_QBagData),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Instance has a null setter, so scripts can read it but have no way to assign it
            // through this wrap.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Instance", get_Instance, null),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QBagData", classType, regs, fields, typeof(MELVERIX.QBaseData));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QBagData(IntPtr L)
        {
            // Only a call with no arguments constructs; any count above zero goes to the error
            // branch.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.QBagData obj = new MELVERIX.QBagData();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QBagData.New");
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
            LuaScriptMgr.Push(L, MELVERIX.QBagData.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestUseMaterial(IntPtr L)
        {
            // The count includes self in slot 1, so bag:RequestUseMaterial(a, b) gives 3 and
            // reaches the two-argument branch; counts of 2 or fewer, or above 8, fall through to
            // the error.
            int count = LuaDLL.lua_gettop(L);

            // Branches run from 8 down to 3 arguments, and each needs both the exact count and a
            // CheckTypes match. So bag:RequestUseMaterial(1, 2, 3, "x") gives a count of 5 and
            // calls the four-argument form, while a string in slot 2 makes every branch fail.
            if (count == 8 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QBagData), typeof(int), typeof(int), typeof(int), typeof(string), typeof(float), typeof(float), typeof(float)))
            {
                // Self is taken from slot 1 by GetNetObjectSelf with the registered type name; the
                // call then runs on that object, not on Instance.
                MELVERIX.QBagData obj = (MELVERIX.QBagData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QBagData");
                // Lua numbers arrive as doubles and the int cast truncates toward zero, so 4.8
                // becomes 4.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
                string arg3 = LuaScriptMgr.GetLuaString(L, 5);
                // The trailing values narrow from double to float, so 0.1 arrives as the nearest
                // float rather than the exact double.
                float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
                float arg5 = (float)LuaScriptMgr.GetNumber(L, 7);
                float arg6 = (float)LuaScriptMgr.GetNumber(L, 8);
                obj.RequestUseMaterial(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
                // Nothing is pushed back, so every branch reports zero results to Lua.
                return 0;
            }
            else if (count == 7 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QBagData), typeof(int), typeof(int), typeof(int), typeof(string), typeof(float), typeof(float)))
            {
                MELVERIX.QBagData obj = (MELVERIX.QBagData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QBagData");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
                string arg3 = LuaScriptMgr.GetLuaString(L, 5);
                float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
                float arg5 = (float)LuaScriptMgr.GetNumber(L, 7);
                // Each shorter branch drops the trailing arguments and calls RequestUseMaterial
                // with only the ones given.
                obj.RequestUseMaterial(arg0, arg1, arg2, arg3, arg4, arg5);
                return 0;
            }
            else if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QBagData), typeof(int), typeof(int), typeof(int), typeof(string), typeof(float)))
            {
                MELVERIX.QBagData obj = (MELVERIX.QBagData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QBagData");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
                string arg3 = LuaScriptMgr.GetLuaString(L, 5);
                float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
                obj.RequestUseMaterial(arg0, arg1, arg2, arg3, arg4);
                return 0;
            }
            else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QBagData), typeof(int), typeof(int), typeof(int), typeof(string)))
            {
                MELVERIX.QBagData obj = (MELVERIX.QBagData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QBagData");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
                string arg3 = LuaScriptMgr.GetLuaString(L, 5);
                obj.RequestUseMaterial(arg0, arg1, arg2, arg3);
                return 0;
            }
            else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QBagData), typeof(int), typeof(int), typeof(int)))
            {
                MELVERIX.QBagData obj = (MELVERIX.QBagData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QBagData");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
                obj.RequestUseMaterial(arg0, arg1, arg2);
                return 0;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QBagData), typeof(int), typeof(int)))
            {
                MELVERIX.QBagData obj = (MELVERIX.QBagData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QBagData");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                obj.RequestUseMaterial(arg0, arg1);
                return 0;
            }
            else
            {
                // luaL_error raises the Lua error and does not return normally; the final return 0
                // only completes the C# method.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QBagData.RequestUseMaterial");
            }

            return 0;
        }
    }
}
