/*
 * A map UI for the wedding scene. It sets the marriage flag, attaches a Lua script, refreshes chat
 * and expressions each frame, and hands the exit button to that script.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QMarryUIController : QMapUIController
    {
        BaseLua baseLua = null;

        protected override void PreInit()
        {
            // This is assigned before base.PreInit, so any use of IsInMarry during the base setup
            // reads true.
            IsInMarry = true;
            base.PreInit();

            string luaClassName = string.Empty;
            luaClassName = "marry/marry_scene_ui:ui_marry_scene";
            baseLua = QCommon.AddBaseLua(gameObject, luaClassName);
        }

        private void Update()
        {
            UpdateChatAndExpression();
        }

        protected override void OnClick_BtnExitScene(GameObject obj)
        {
            // With no Lua script attached, a click does nothing, and the base exit handling is not
            // called.
            if (baseLua != null)
                baseLua.CallLuaFunction("on_click_btn_exit_scene");
        }
    }
}
