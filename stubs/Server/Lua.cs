// Stand-in for the game's servers: what the Lua side's own messages need. A Lua screen sends its requests raw
// (QMessageService.SendMsgLua) and reads the replies raw (RegisterLuaMsg); the virtual battle's panel, a Lua screen,
// asks to be shown or hidden on the HUD, and the server keeps that and pushes it back.
using ProtoBuf;

namespace StandInServer
{
    public partial class State
    {
        public partial class Role
        {
            /// <summary>Whether the virtual battle's panel is shown on the role's HUD.</summary>
            public bool VirtualBattleUi;
        }
    }

    public partial class Handlers
    {
        [Answers(MsgIdEnum.MSG_OPEN_VIRTUAL_BATTLE_UI)]
        private void OpenVirtualBattleUi(Session s, OpenVirtualBattleUiRequest req)
        {
            if (s.Role == null) return;
            s.Role.VirtualBattleUi = req.open;
            Reply(s, MsgIdEnum.MSG_OPEN_VIRTUAL_BATTLE_UI, new OpenVirtualBattleUiResponse());
            Reply(s, MsgIdEnum.PUSH_OPEN_VIRTUAL_BATTLE_UI, new OpenVirtualBattleUiPush { open = req.open });
        }
    }
}
