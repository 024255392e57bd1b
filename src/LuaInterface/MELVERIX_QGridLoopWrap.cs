/*
 * Bridges MELVERIX.QGridLoop components to Lua. Register publishes a table of static callbacks
 * under the type's name. Each callback takes the component from argument 1 along with its typed
 * arguments, calls the instance method, and pushes any result. Besides setup and delegate
 * registration, most entries either return cell data as CellInfo objects, numbers or booleans, or
 * forward one integer or boolean to move or refresh the grid. Delegates built from Lua functions
 * keep the state pointer for later calls, and New always errors, so only existing components are
 * reachable.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

namespace LuaInterface {
    /// <summary>
    /// Exposes MELVERIX.QGridLoop to Lua as a MonoBehaviour-derived library; argument 1 of every method
    /// is the component.
    /// </summary>
    public class MELVERIX_QGridLoopWrap
    {
        public MELVERIX_QGridLoopWrap()
        {
        }
        /// <summary>
        /// This one Type object is what GetClassType hands to Lua every time.
        /// </summary>
        private static Type classType = typeof(MELVERIX.QGridLoop);
        public static void Register(IntPtr L)
        {
            // "__eq" becomes the == metamethod for these components in Lua; every other name is an
            // ordinary method taking the component as argument 1.
            LuaMethod[] regs = new LuaMethod[]{
            new LuaMethod("Init", Init),
            new LuaMethod("GetCurrentCell", GetCurrentCell),
            new LuaMethod("GetMaxUsedCell", GetMaxUsedCell),
            new LuaMethod("SetScrollPosition", SetScrollPosition),
            new LuaMethod("ResetToBegin", ResetToBegin),
            new LuaMethod("SetDelegate", SetDelegate),
            new LuaMethod("UpdateDataSource", UpdateDataSource),
            new LuaMethod("GetUsedCell", GetUsedCell),
            new LuaMethod("CheckIsUsedCell", CheckIsUsedCell),
            new LuaMethod("New", _CreateMELVERIX_QGridLoop),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
            };
            // No fields are registered, so Lua reaches QGridLoop only through the methods above
            // and whatever the MonoBehaviour parent provides.
            LuaField[] fields = new LuaField[0];
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QGridLoop", typeof(MELVERIX.QGridLoop), regs,fields,typeof(UnityEngine.MonoBehaviour));
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_QGridLoop(IntPtr L)
        {
            // The raised Lua error stops the call here, so no QGridLoop is ever created from Lua.
            LuaDLL.luaL_error(L, "MELVERIX.QGridLoop class does not have a constructor function");
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Init(IntPtr L)
        {
            // Four stack values are expected: the component, two numbers and a Transform. Both
            // numbers are truncated toward zero by the Int32 casts, so 3.7 passes as 3.
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.QGridLoop obj = (MELVERIX.QGridLoop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoop");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            UnityEngine.Transform arg2 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Transform));
            obj.Init(arg0,arg1,arg2);
            return 0;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetCurrentCell(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QGridLoop obj = (MELVERIX.QGridLoop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoop");
            // The resulting CellInfo is pushed as a wrapped object, whose fields Lua reads through
            // MELVERIX_QGridLoop_CellInfoWrap.
            MELVERIX.QGridLoop.CellInfo o = obj.GetCurrentCell();
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetMaxUsedCell(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QGridLoop obj = (MELVERIX.QGridLoop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoop");
            System.Int32 o = obj.GetMaxUsedCell();
            // The Int32 result reaches Lua as a number.
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SetScrollPosition(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QGridLoop obj = (MELVERIX.QGridLoop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoop");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            obj.SetScrollPosition(arg0);
            return 0;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ResetToBegin(IntPtr L)
        {
            // Unlike QGridLoopEx.ResetToBegin, this version takes a second argument, which is read
            // as a Lua boolean.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QGridLoop obj = (MELVERIX.QGridLoop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoop");
            System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
            obj.ResetToBegin(arg0);
            return 0;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SetDelegate(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QGridLoop obj = (MELVERIX.QGridLoop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoop");
            MELVERIX.QGridLoop.OnItemChange arg0 = null;
            // A Lua function gets wrapped in a new delegate, while any other value is fetched as
            // an existing OnItemChange object.
            LuaTypes funcType2 = LuaDLL.lua_type(L, 2);
            
            if (funcType2 != LuaTypes.LUA_TFUNCTION)
            {
                 arg0 = (MELVERIX.QGridLoop.OnItemChange)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.QGridLoop.OnItemChange));
            }
            else
            {
                LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
                // The closure keeps L and func, so the item callback can run long after
                // SetDelegate has returned.
                arg0 = (param0) =>
                {
                    // The stack top is saved first, the item is pushed as the one argument, and
                    // the stack is restored to the saved top after the protected call.
                    int top1 = func.BeginPCall();
                    LuaScriptMgr.PushObject(L, param0);
                    func.PCall(top1, 1);
                    func.EndPCall(top1);
                };
            }
            
            MELVERIX.QGridLoop.OnEndScroll arg1 = null;
            LuaTypes funcType3 = LuaDLL.lua_type(L, 3);
            
            if (funcType3 != LuaTypes.LUA_TFUNCTION)
            {
                 arg1 = (MELVERIX.QGridLoop.OnEndScroll)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QGridLoop.OnEndScroll));
            }
            else
            {
                LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
                // OnEndScroll takes no parameters, so the Lua function is invoked with a bare
                // Call.
                arg1 = () =>
                {
                    func.Call();
                };
            }
            
            obj.SetDelegate(arg0,arg1);
            return 0;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int UpdateDataSource(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QGridLoop obj = (MELVERIX.QGridLoop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoop");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            obj.UpdateDataSource(arg0);
            return 0;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetUsedCell(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QGridLoop obj = (MELVERIX.QGridLoop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoop");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            MELVERIX.QGridLoop.CellInfo o = obj.GetUsedCell(arg0);
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CheckIsUsedCell(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QGridLoop obj = (MELVERIX.QGridLoop)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoop");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            // The result goes back as a Lua boolean, which is one result.
            bool o = obj.CheckIsUsedCell(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Lua_Eq(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            // Values that are not UnityEngine.Object instances come out as null through the as
            // cast.
            Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as Object;
            Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as Object;
            // Unity's == treats a destroyed object as equal to null, so a destroyed grid and nil
            // compare equal here.
            bool o = arg0 == arg1;
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
