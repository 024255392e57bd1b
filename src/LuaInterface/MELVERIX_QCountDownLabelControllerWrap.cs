/*
 * Exposes a countdown label controller type to Lua scripts through the LuaInterface binding layer.
 * Register builds a table of static callbacks and one field accessor pair, then hands them to
 * LuaScriptMgr.RegisterLib with the base controller type as the parent type. Each callback reads
 * its arguments from the Lua stack and calls the matching member on the C# object. It then pushes
 * any result and returns how many values it pushed. Creation from Lua is refused, so instances
 * must be obtained from C#.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    public class MELVERIX_QCountDownLabelControllerWrap
    {
        public MELVERIX_QCountDownLabelControllerWrap() { }

        /// <summary>
        /// Cached once and pushed by GetClassType, so Lua receives the same Type object on every
        /// call.
        /// </summary>
        private static Type classType = typeof(MELVERIX.QCountDownLabelController);

        public static void Register(IntPtr L)
        {
            // The names here are the names Lua code calls, and "__eq" makes the Lua == operator
            // use Lua_Eq.
            LuaMethod[] regs = new LuaMethod[]
            {
            new LuaMethod("ResetCountDown", new LuaCSFunction(ResetCountDown)),
            new LuaMethod("SetCountDownTime", new LuaCSFunction(SetCountDownTime)),
            new LuaMethod("SetCallBackForLua", new LuaCSFunction(SetCallBackForLua)),
            new LuaMethod("New", new LuaCSFunction(_CreateMELVERIX_QCountDownLabelController)),
            new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(Lua_Eq)),
            };

			LuaField[] fields = new LuaField[]
			{
            new LuaField("timeCount", get_timeCount, set_timeCount),
			};

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QCountDownLabelController", typeof(MELVERIX.QCountDownLabelController), regs, fields, typeof(MELVERIX.QBaseController));
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QCountDownLabelController(IntPtr L)
        {
            LuaDLL.luaL_error(L, "MELVERIX.QCountDownLabelController class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_timeCount(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QCountDownLabelController obj = (MELVERIX.QCountDownLabelController)o;

            // A null result is reported two ways: a Lua table in slot 1 means the member name is
            // unknown, while anything else means the script indexed a nil value.
            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name timeCount");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index timeCount on a nil value");
                }
            }

            LuaScriptMgr.Push(L, obj.timeCount);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_timeCount(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QCountDownLabelController obj = (MELVERIX.QCountDownLabelController)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.luaL_error(L, "unknown member name timeCount");
                }
                else
                {
                    LuaDLL.luaL_error(L, "attempt to index timeCount on a nil value");
                }
            }
            // The new value is read from the third stack slot, after the object and the key; the
            // cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
            obj.timeCount = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int ResetCountDown(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QCountDownLabelController obj = (MELVERIX.QCountDownLabelController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QCountDownLabelController");
            obj.ResetCountDown();
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int SetCountDownTime(IntPtr L)
        {
            // The overload is chosen by the stack size, which counts the object itself, so
            // obj:SetCountDownTime(30) gives a count of 2.
            int count = LuaDLL.lua_gettop(L);

            if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QCountDownLabelController), typeof(int)))
            {
                MELVERIX.QCountDownLabelController obj = (MELVERIX.QCountDownLabelController)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QCountDownLabelController");
                int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
                // The one-argument form passes 1 as the second argument, so
                // obj:SetCountDownTime(30) becomes SetCountDownTime(30, 1).
                obj.SetCountDownTime(arg0, 1);
                return 0;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QCountDownLabelController), typeof(int), typeof(int)))
            {
                MELVERIX.QCountDownLabelController obj = (MELVERIX.QCountDownLabelController)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QCountDownLabelController");
                int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
                int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
                obj.SetCountDownTime(arg0, arg1);
                return 0;
            }
            // Reached for any other argument count or when the types do not match either overload.
            LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QCountDownLabelController.SetCountDownTime");
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int SetCallBackForLua(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QCountDownLabelController obj = (MELVERIX.QCountDownLabelController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QCountDownLabelController");
            // The callback is taken as an untyped object, so any Lua value, such as a function, is
            // passed through unchecked.
            object arg0 = LuaScriptMgr.GetVarObject(L, 2);
            obj.SetCallBackForLua(arg0);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Lua_Eq(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            // The as casts yield null for values that are not Unity objects, so two such values
            // compare equal, and Unity's overloaded == also treats a destroyed object as equal to
            // null.
            UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
            UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
            bool o = obj1 == obj2;
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
