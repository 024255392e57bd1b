/*
 * Register gives RegisterLib the name UIWidget.Pivot, the enum type and a table of ten callbacks.
 * Nine of them each push one fixed Pivot member, and IntToEnum turns a Lua number into a Pivot.
 * Each callback pushes one value and returns 1, which is the count of results Lua reads.
 */
using System;

namespace LuaInterface
{
    /// <summary>
    /// Exposes each UIWidget.Pivot member to Lua as its number under UIWidget.Pivot, plus IntToEnum for converting numbers.
    /// </summary>
    public class UIWidget_PivotWrap
    {
        /// <summary>
        /// Each entry pairs a Lua-side name with the callback that pushes that member. Exposing
        /// another Pivot member needs both a new getter and a new entry here.
        /// </summary>
        static LuaMethod[] enums = new LuaMethod[]
        {
            new LuaMethod("TopLeft", GetTopLeft),
            new LuaMethod("Top", GetTop),
            new LuaMethod("TopRight", GetTopRight),
            new LuaMethod("Left", GetLeft),
            new LuaMethod("Center", GetCenter),
            new LuaMethod("Right", GetRight),
            new LuaMethod("BottomLeft", GetBottomLeft),
            new LuaMethod("Bottom", GetBottom),
            new LuaMethod("BottomRight", GetBottomRight),
            new LuaMethod("IntToEnum", IntToEnum),
        };

        public static void Register(IntPtr L)
        {
            // Unlike the class wrappers, this call passes no base type and no field list.
            LuaScriptMgr.RegisterLib(L, "UIWidget.Pivot", typeof(UIWidget.Pivot), enums);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetTopLeft(IntPtr L)
        {
            LuaScriptMgr.Push(L, UIWidget.Pivot.TopLeft);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetTop(IntPtr L)
        {
            LuaScriptMgr.Push(L, UIWidget.Pivot.Top);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetTopRight(IntPtr L)
        {
            LuaScriptMgr.Push(L, UIWidget.Pivot.TopRight);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetLeft(IntPtr L)
        {
            LuaScriptMgr.Push(L, UIWidget.Pivot.Left);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetCenter(IntPtr L)
        {
            LuaScriptMgr.Push(L, UIWidget.Pivot.Center);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetRight(IntPtr L)
        {
            LuaScriptMgr.Push(L, UIWidget.Pivot.Right);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetBottomLeft(IntPtr L)
        {
            LuaScriptMgr.Push(L, UIWidget.Pivot.BottomLeft);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetBottom(IntPtr L)
        {
            LuaScriptMgr.Push(L, UIWidget.Pivot.Bottom);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetBottomRight(IntPtr L)
        {
            LuaScriptMgr.Push(L, UIWidget.Pivot.BottomRight);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int IntToEnum(IntPtr L)
        {
            // lua_tonumber yields 0 for a non-number such as nil or a table, and the cast drops
            // the fraction toward zero, so 3.8 becomes 3 and -1.5 becomes -1.
            int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
            // There is no range check: an int that matches no member still becomes a Pivot value
            // and is pushed.
            UIWidget.Pivot o = (UIWidget.Pivot)arg0;
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
