/*
 * Register hands RegisterLib the name UITweener.Style, the enum type and a table of four
 * callbacks. Three of them each push one fixed Style member, and IntToEnum turns a Lua number into
 * a Style. Each callback returns 1 for its one pushed value.
 */
using System;

namespace LuaInterface
{
    /// <summary>
    /// Exposes each UITweener.Style member to Lua as its number under UITweener.Style, plus IntToEnum for converting numbers.
    /// </summary>
    public class UITweener_StyleWrap
    {
        static LuaMethod[] enums = new LuaMethod[]
        {
            new LuaMethod("Once", GetOnce),
            new LuaMethod("Loop", GetLoop),
            new LuaMethod("PingPong", GetPingPong),
            new LuaMethod("IntToEnum", IntToEnum),
        };

        public static void Register(IntPtr L)
        {
            LuaScriptMgr.RegisterLib(L, "UITweener.Style", typeof(UITweener.Style), enums);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetOnce(IntPtr L)
        {
            LuaScriptMgr.Push(L, UITweener.Style.Once);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetLoop(IntPtr L)
        {
            LuaScriptMgr.Push(L, UITweener.Style.Loop);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetPingPong(IntPtr L)
        {
            LuaScriptMgr.Push(L, UITweener.Style.PingPong);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int IntToEnum(IntPtr L)
        {
            // lua_tonumber gives 0 when argument 1 is not a number, and the int cast drops the
            // fraction, so 2.9 becomes 2 and nil becomes 0.
            int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
            // The cast checks no range, so 7 gives a Style value that matches no named member.
            UITweener.Style o = (UITweener.Style)arg0;
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
