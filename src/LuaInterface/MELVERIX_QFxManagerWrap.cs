/*
 * Exposes QFxManager to Lua scripts. Register builds a table of callbacks plus an Instance field
 * and hands them to LuaScriptMgr.RegisterLib under the Lua name "MELVERIX.QFxManager". Each
 * callback reads its arguments from the Lua stack by position, converts them to .NET types, calls
 * the matching QFxManager member, pushes any result, and returns the number of values pushed.
 * Overloads are chosen by argument count, or for the scale methods also by the runtime types of
 * the arguments. Instance methods take the manager object in stack slot 1, while static ones start
 * their real arguments at slot 1.
 */
namespace LuaInterface
{
    using System;
    using MELVERIX;

    public class MELVERIX_QFxManagerWrap
    {

        /// <summary>
        /// Cached so GetClassType can push the Type itself to Lua without calling typeof on every
        /// call.
        /// </summary>
        static Type classType = typeof(QFxManager);

        public static void Register(IntPtr L)
        {
            // The string in each entry is the name Lua code calls. "New" is bound to the
            // constructor wrapper rather than to a QFxManager method.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("CreateFx", CreateFx),
                new LuaMethod("CreateFxWithPool", CreateFxWithPool),
                new LuaMethod("ReleaseFx", ReleaseFx),
                new LuaMethod("Start", Start),
                new LuaMethod("Restart", Restart),
                new LuaMethod("GetParticleDuration", GetParticleDuration),
                new LuaMethod("ScaleParticle", ScaleParticle),
                new LuaMethod("ScaleParticleRC", ScaleParticleRC),
                new LuaMethod("AutoScaleParticle", AutoScaleParticle),
                new LuaMethod("New", _CreateMELVERIX_QFxManager),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Instance is given a getter and a null setter, so no setter is supplied for it.
            LuaField[] fields =
            {
                new LuaField("Instance", get_Instance, null),
            };

            // Passing typeof(object) as the base type means no other wrapped class is named as a
            // parent for inherited lookups.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QFxManager", typeof(QFxManager), regs, fields, typeof(object));
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QFxManager(IntPtr L)
        {
            // The constructor takes no parameters, so any argument passed to New is rejected.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                // Builds a separate QFxManager each time. It does not return the object exposed
                // through Instance.
                QFxManager obj = new QFxManager();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // In the Lua C API, luaL_error raises an error and does not return normally. The
                // trailing return 0 only satisfies the C# compiler.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QFxManager.New");
            }

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Instance(IntPtr L)
        {
            // Reads the static Instance property on every access, so Lua sees whatever object it
            // holds at that moment.
            LuaScriptMgr.PushObject(L, QFxManager.Instance);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int CreateFx(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Five values means self, an effect name string, an integer, a bool and a float. The
            // eight-value form inserts a parent Transform, a position and a rotation before the
            // bool.
            if (count == 5)
            {
                QFxManager obj = (QFxManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFxManager");
                System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
                // Lua numbers are cast to Int32 here. If GetNumber returns a double, a fractional
                // value such as 2.7 is truncated toward zero and arrives as 2.
                System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
                System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 4);
                System.Single arg3 = (System.Single)LuaScriptMgr.GetNumber(L, 5);
                QFxManager.FxInfo o = obj.CreateFx(arg0, arg1, arg2, arg3);
                // The returned FxInfo goes back to Lua as an object reference. Later calls such as
                // ReleaseFx or ScaleParticle take it as their argument.
                LuaScriptMgr.PushObject(L, o);
                return 1;
            }
            else if (count == 8)
            {
                QFxManager obj = (QFxManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFxManager");
                System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
                System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
                // Slot 4 must hold a Transform. GetUnityObject is given the expected type so it
                // can check the value it reads.
                UnityEngine.Transform arg2 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Transform));
                UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
                UnityEngine.Quaternion arg4 = LuaScriptMgr.GetQuaternion(L, 6);
                System.Boolean arg5 = LuaScriptMgr.GetBoolean(L, 7);
                System.Single arg6 = (System.Single)LuaScriptMgr.GetNumber(L, 8);
                QFxManager.FxInfo o = obj.CreateFx(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
                LuaScriptMgr.PushObject(L, o);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QFxManager.CreateFx");
            }

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int CreateFxWithPool(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Same argument layout and overload rule as CreateFx. Only the QFxManager method that
            // is called differs.
            if (count == 5)
            {
                QFxManager obj = (QFxManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFxManager");
                System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
                System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
                System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 4);
                System.Single arg3 = (System.Single)LuaScriptMgr.GetNumber(L, 5);
                QFxManager.FxInfo o = obj.CreateFxWithPool(arg0, arg1, arg2, arg3);
                LuaScriptMgr.PushObject(L, o);
                return 1;
            }
            else if (count == 8)
            {
                QFxManager obj = (QFxManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFxManager");
                System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
                System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
                UnityEngine.Transform arg2 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Transform));
                UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
                UnityEngine.Quaternion arg4 = LuaScriptMgr.GetQuaternion(L, 6);
                System.Boolean arg5 = LuaScriptMgr.GetBoolean(L, 7);
                System.Single arg6 = (System.Single)LuaScriptMgr.GetNumber(L, 8);
                QFxManager.FxInfo o = obj.CreateFxWithPool(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
                LuaScriptMgr.PushObject(L, o);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QFxManager.CreateFxWithPool");
            }

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int ReleaseFx(IntPtr L)
        {
            // Exactly two values are required: the manager as self and the FxInfo to release.
            LuaScriptMgr.CheckArgsCount(L, 2);
            QFxManager obj = (QFxManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFxManager");
            // GetNetObject is given the FxInfo type, so a value of another type in slot 2 does not
            // reach ReleaseFx unchecked.
            MELVERIX.QFxManager.FxInfo arg0 = (MELVERIX.QFxManager.FxInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.QFxManager.FxInfo));
            obj.ReleaseFx(arg0);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Start(IntPtr L)
        {
            // Start is static on QFxManager, so the single argument is the Transform itself. No
            // manager object is passed.
            LuaScriptMgr.CheckArgsCount(L, 1);
            UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
            QFxManager.Start(arg0);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Restart(IntPtr L)
        {
            // Restart follows the same one-Transform, no-self pattern as Start.
            LuaScriptMgr.CheckArgsCount(L, 1);
            UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
            QFxManager.Restart(arg0);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetParticleDuration(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
            System.Single o = QFxManager.GetParticleDuration(arg0);
            // Pushes the float duration as one Lua number, hence the return value of 1.
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int ScaleParticle(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Both overloads take two values, so the count alone cannot choose between them.
            // CheckTypes tests from slot 1 onward, trying Transform with a float first and FxInfo
            // with a float second. If a value matched both, the Transform branch would win.
            if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(System.Single)))
            {
                // The types were already checked, so the raw GetLuaObject and lua_tonumber reads
                // are used. The double from Lua is narrowed to float.
                UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 1);
                System.Single arg1 = (float)LuaDLL.lua_tonumber(L, 2);
                QFxManager.ScaleParticle(arg0, arg1);
                return 0;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QFxManager.FxInfo), typeof(System.Single)))
            {
                MELVERIX.QFxManager.FxInfo arg0 = (MELVERIX.QFxManager.FxInfo)LuaScriptMgr.GetLuaObject(L, 1);
                System.Single arg1 = (float)LuaDLL.lua_tonumber(L, 2);
                QFxManager.ScaleParticle(arg0, arg1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QFxManager.ScaleParticle");
            }

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int ScaleParticleRC(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Same two-way dispatch as ScaleParticle: a Transform is tried before an FxInfo, both
            // with a float factor.
            if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(System.Single)))
            {
                UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetLuaObject(L, 1);
                System.Single arg1 = (float)LuaDLL.lua_tonumber(L, 2);
                QFxManager.ScaleParticleRC(arg0, arg1);
                return 0;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QFxManager.FxInfo), typeof(System.Single)))
            {
                MELVERIX.QFxManager.FxInfo arg0 = (MELVERIX.QFxManager.FxInfo)LuaScriptMgr.GetLuaObject(L, 1);
                System.Single arg1 = (float)LuaDLL.lua_tonumber(L, 2);
                QFxManager.ScaleParticleRC(arg0, arg1);
                return 0;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QFxManager.ScaleParticleRC");
            }

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int AutoScaleParticle(IntPtr L)
        {
            // Takes exactly one FxInfo and no scale factor. The static AutoScaleParticle receives
            // only the effect record.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QFxManager.FxInfo arg0 = (MELVERIX.QFxManager.FxInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(MELVERIX.QFxManager.FxInfo));
            QFxManager.AutoScaleParticle(arg0);
            return 0;
        }
    }
}
