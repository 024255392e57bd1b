/*
 * Binds MELVERIX.QCityRuinsController to Lua with QMapController as its base type. Lua cannot
 * construct one, because New always raises an error, so scripts must take an existing instance and
 * call its three methods or read and write mapCtrlerForLua. Receivers and object arguments are
 * read through the Unity-object accessors, while numeric arguments are converted from Lua numbers
 * to int before the call is forwarded. Every method returns 0 because none pushes a result.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QCityRuinsController to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QCityRuinsControllerWrap
    {
        static Type classType = typeof(MELVERIX.QCityRuinsController);

        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("PlayerOpenBoxEffect", PlayerOpenBoxEffect),
                new LuaMethod("CreateCityRuinsMonster", CreateCityRuinsMonster),
                new LuaMethod("CreateCityRuinsBox", CreateCityRuinsBox),
                new LuaMethod("New", _CreateMELVERIX_QCityRuinsController),
                new LuaMethod("GetClassType", GetClassType),
            };

            // mapCtrlerForLua is the only field, and it has both a getter and a setter.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("mapCtrlerForLua", get_mapCtrlerForLua, set_mapCtrlerForLua),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QCityRuinsController", classType, regs, fields, typeof(MELVERIX.QMapController));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QCityRuinsController(IntPtr L)
        {
            // Any call to QCityRuinsController.New, with or without arguments, ends in this Lua
            // error.
            LuaDLL.luaL_error(L, "MELVERIX.QCityRuinsController class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_mapCtrlerForLua(IntPtr L)
        {
            // Slot 1 must hold a wrapped QCityRuinsController; a bare Lua table is reported as
            // having no such member, and any other value as a nil index.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name mapCtrlerForLua");
                else
                    return LuaDLL.luaL_error(L, "attempt to index mapCtrlerForLua on a nil value");
            }

            MELVERIX.QCityRuinsController obj = (MELVERIX.QCityRuinsController)o;
            // The controller object is pushed back to Lua as the one result.
            LuaScriptMgr.Push(L, obj.mapCtrlerForLua);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_mapCtrlerForLua(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name mapCtrlerForLua");
                else
                    return LuaDLL.luaL_error(L, "attempt to index mapCtrlerForLua on a nil value");
            }

            MELVERIX.QCityRuinsController obj = (MELVERIX.QCityRuinsController)o;
            // Slot 3 holds the assigned value, since slot 2 is the key "mapCtrlerForLua"; it is
            // read as a Unity object of type QMapController.
            obj.mapCtrlerForLua = (MELVERIX.QMapController)LuaScriptMgr.GetUnityObject(L, 3, typeof(MELVERIX.QMapController));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int PlayerOpenBoxEffect(IntPtr L)
        {
            // Two slots: the receiver and the QActorController that is passed on.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QCityRuinsController obj = (MELVERIX.QCityRuinsController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QCityRuinsController");
            MELVERIX.QActorController arg0 = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObject(L, 2, typeof(MELVERIX.QActorController));
            obj.PlayerOpenBoxEffect(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateCityRuinsMonster(IntPtr L)
        {
            // Five slots are the receiver plus four numbers, as in ctrl:CreateCityRuinsMonster(a,
            // b, c, d).
            LuaScriptMgr.CheckArgsCount(L, 5);
            MELVERIX.QCityRuinsController obj = (MELVERIX.QCityRuinsController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QCityRuinsController");
            // The double-to-int cast truncates toward zero, so a Lua value of 12.9 arrives as 12
            // and -3.5 arrives as -3.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
            int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
            obj.CreateCityRuinsMonster(arg0, arg1, arg2, arg3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateCityRuinsBox(IntPtr L)
        {
            // Four slots: the receiver and three numbers, each truncated to int the same way as in
            // CreateCityRuinsMonster.
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.QCityRuinsController obj = (MELVERIX.QCityRuinsController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QCityRuinsController");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
            obj.CreateCityRuinsBox(arg0, arg1, arg2);
            return 0;
        }
    }
}
