/*
 * Exposes to Lua a single call that toggles the chat logic's auto-play voice setting.
 */
using UnityEngine;

namespace MELVERIX
{
    [ExportToLua]
    public class QChatLuaBridge
    {
        [ExportToLua]
        public static void ChangeAutoVoiceSetting()
        {
            QChatService.Instance.localControl.ChangeAutoPlayVoiceSetting();
        }
    }
}
