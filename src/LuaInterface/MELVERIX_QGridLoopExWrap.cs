/*
 * Bridges Lua scripts to the MELVERIX.QGridLoopEx component. Register publishes a table of static
 * callbacks under the type's full name. Each callback reads the component and its arguments from
 * the Lua stack, calls the matching instance method, and returns how many values it pushed back.
 * The callbacks keep nothing between calls except the delegates built in SetDelegate, which hold a
 * Lua function and the state pointer for later use. New always raises an error, so scripts can
 * only work on instances that already exist.
 */
using System;
using UnityEngine;
using LuaInterface;
using Object = UnityEngine.Object;

namespace LuaInterface {
    /// <summary>
    /// Exposes MELVERIX.QGridLoopEx to Lua as a MonoBehaviour-derived library; every method takes the
    /// component itself as argument 1.
    /// </summary>
    public class MELVERIX_QGridLoopExWrap
    {
        public MELVERIX_QGridLoopExWrap()
        {
        }
        /// <summary>
        /// GetClassType pushes this same Type object on every call, so Lua code always sees one
        /// shared value for the component's type.
        /// </summary>
        private static Type classType = typeof(MELVERIX.QGridLoopEx);
        /// <summary>
        /// Must run before any script touches MELVERIX.QGridLoopEx, and after the MonoBehaviour base is
        /// registered, since it is named as the parent type.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Each Lua name maps to exactly one callback. "__eq" is installed as a metamethod, so
            // == between two of these components in Lua runs Lua_Eq instead of comparing userdata
            // identity.
            LuaMethod[] regs = new LuaMethod[]{
            new LuaMethod("Init", Init),
            new LuaMethod("ResetToBegin", ResetToBegin),
            new LuaMethod("SetDelegate", SetDelegate),
            new LuaMethod("GetUsedCell", GetUsedCell),
            new LuaMethod("OnAllDestroy", OnAllDestroy),
            new LuaMethod("DisableSpring", DisableSpring),
            new LuaMethod("DeleteItem", DeleteItem),
            new LuaMethod("DeleteItems", DeleteItems),
            new LuaMethod("AddItem", AddItem),
            new LuaMethod("ChangeItem", ChangeItem),
            new LuaMethod("New", _CreateMELVERIX_QGridLoopEx),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
            };
            // Empty, so this library makes no fields or properties of QGridLoopEx readable or
            // writable from Lua.
            LuaField[] fields = new LuaField[0];
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QGridLoopEx", typeof(MELVERIX.QGridLoopEx), regs,fields,typeof(UnityEngine.MonoBehaviour));
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_QGridLoopEx(IntPtr L)
        {
            // luaL_error raises a Lua error and does not return normally, so every call to New
            // fails with this message and the return below is not reached in practice.
            LuaDLL.luaL_error(L, "MELVERIX.QGridLoopEx class does not have a constructor function");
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
            // Expects exactly three stack values: the component, a number and a Transform.
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QGridLoopEx obj = (MELVERIX.QGridLoopEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoopEx");
            // The Lua number arrives as a double and the cast truncates toward zero, so 2.9
            // becomes 2 and -1.5 becomes -1.
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
            obj.Init(arg0,arg1);
            // Returning 0 tells Lua that this call produced no results.
            return 0;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ResetToBegin(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QGridLoopEx obj = (MELVERIX.QGridLoopEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoopEx");
            obj.ResetToBegin();
            return 0;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SetDelegate(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QGridLoopEx obj = (MELVERIX.QGridLoopEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoopEx");
            MELVERIX.QGridLoopEx.OnItemChange arg0 = null;
            // Argument 2 may be a Lua function or an already wrapped delegate object, and this
            // type check decides which conversion applies.
            LuaTypes funcType2 = LuaDLL.lua_type(L, 2);
            
            if (funcType2 != LuaTypes.LUA_TFUNCTION)
            {
                 arg0 = (MELVERIX.QGridLoopEx.OnItemChange)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.QGridLoopEx.OnItemChange));
            }
            else
            {
                LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
                // The wrapper captures L and func, so when the component invokes it later, it runs
                // on the same Lua state after this call has returned.
                arg0 = (param0) =>
                {
                    // BeginPCall records the stack top and the item is pushed as the single
                    // argument. PCall then runs the function with that one argument, and EndPCall
                    // resets the stack to the recorded top so repeated callbacks leave nothing
                    // behind.
                    int top1 = func.BeginPCall();
                    LuaScriptMgr.PushObject(L, param0);
                    func.PCall(top1, 1);
                    func.EndPCall(top1);
                };
            }
            
            MELVERIX.QGridLoopEx.OnChangePage arg1 = null;
            LuaTypes funcType3 = LuaDLL.lua_type(L, 3);
            
            if (funcType3 != LuaTypes.LUA_TFUNCTION)
            {
                 arg1 = (MELVERIX.QGridLoopEx.OnChangePage)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QGridLoopEx.OnChangePage));
            }
            else
            {
                LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
                // The page callback has no parameters, so it is forwarded with a plain Call and
                // nothing pushed.
                arg1 = () =>
                {
                    func.Call();
                };
            }
            
            // Each delegate is passed as built, whether it came from the stack or from a wrapper
            // around a Lua function.
            obj.SetDelegate(arg0,arg1);
            return 0;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetUsedCell(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QGridLoopEx obj = (MELVERIX.QGridLoopEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoopEx");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            // Lua reads the pushed CellInfo through the fields that
            // MELVERIX_QGridLoopEx_CellInfoWrap registers for this type.
            MELVERIX.QGridLoopEx.CellInfo o = obj.GetUsedCell(arg0);
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int OnAllDestroy(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QGridLoopEx obj = (MELVERIX.QGridLoopEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoopEx");
            obj.OnAllDestroy();
            return 0;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int DisableSpring(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QGridLoopEx obj = (MELVERIX.QGridLoopEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoopEx");
            obj.DisableSpring();
            return 0;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int DeleteItem(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QGridLoopEx obj = (MELVERIX.QGridLoopEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoopEx");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            obj.DeleteItem(arg0);
            return 0;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int DeleteItems(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QGridLoopEx obj = (MELVERIX.QGridLoopEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoopEx");
            // Argument 2 is read as a Lua array of numbers and converted to an Int32 array, which
            // goes to one DeleteItems call.
            System.Int32[] arg0 = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 2);
            obj.DeleteItems(arg0);
            return 0;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int AddItem(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QGridLoopEx obj = (MELVERIX.QGridLoopEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoopEx");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            obj.AddItem(arg0);
            return 0;
        }
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ChangeItem(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QGridLoopEx obj = (MELVERIX.QGridLoopEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QGridLoopEx");
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            obj.ChangeItem(arg0);
            return 0;
        }
    
    
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Lua_Eq(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            // The as cast turns any value that is not a UnityEngine.Object into null instead of
            // throwing.
            Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as Object;
            Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as Object;
            // This uses Unity's overloaded equality, under which a destroyed component compares
            // equal to null. A nil Lua value and a destroyed grid are therefore reported as equal.
            bool o = arg0 == arg1;
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
