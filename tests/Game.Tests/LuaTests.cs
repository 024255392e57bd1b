using LuaInterface;
using MELVERIX;
using Xunit;

namespace Game.Tests
{
    public class LuaTests
    {
        [Fact]
        public void LuaRegistersAndSendsAnEventThroughTheEventCenterWrap()
        {
            LuaScriptMgr mgr = new LuaScriptMgr();
            mgr.Init();
            try
            {
                // QEventCenter's wrap: the static Instance field, then two exported methods called with
                // ':'; SendEvent calls back into the Lua handler, and C# can send to it too.
                Assert.Equal(0, LuaDLL.luaL_dostring(mgr.lua.L,
                    "local center = MELVERIX.QEventCenter.Instance\n" +
                    "handler = function(p) got = (got or '') .. tostring(p) .. ';' end\n" +
                    "center:RegisterLuaEvent(64001, handler, nil)\n" +
                    "center:SendEvent(64001, 21)"));
                QEventCenter.Instance.SendEvent(64001, "幸运");
                Assert.Equal("21;幸运;", mgr.GetConst<string>("got", null));

                // A handler is found again by its Lua function, though each crossing makes a new reference.
                LuaDLL.luaL_dostring(mgr.lua.L,
                    "MELVERIX.QEventCenter.Instance:UnregisterLuaEvent(64001, handler, nil)\n" +
                    "MELVERIX.QEventCenter.Instance:SendEvent(64001, 'after')");
                Assert.Equal("21;幸运;", mgr.GetConst<string>("got", null));
            }
            finally
            {
                mgr.Destroy();
            }
        }

        [Fact]
        public void ACSharpErrorBecomesALuaErrorAndALuaErrorThrowsInCSharp()
        {
            LuaScriptMgr mgr = new LuaScriptMgr();
            mgr.Init();
            try
            {
                // A method called with '.' has no self: the wrap's error reaches Lua's pcall.
                LuaDLL.luaL_dostring(mgr.lua.L,
                    "local ok, err = pcall(function() MELVERIX.QEventCenter.Instance.SendEvent(1, 2, 3) end)\n" +
                    "caught = (not ok) and err\n" +
                    "function fails() error('from lua') end");
                Assert.Contains("MELVERIX.QEventCenter as self", mgr.GetConst<string>("caught", null));
                LuaScriptException e = Assert.Throws<LuaScriptException>(() => mgr.CallLuaFunction("fails"));
                Assert.Contains("from lua", e.Message);
            }
            finally
            {
                mgr.Destroy();
            }
        }
    }
}
