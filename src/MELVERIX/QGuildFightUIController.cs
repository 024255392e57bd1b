/*
 * Guild-fight map UI. It flags the base UI as in a guild fight before the base PreInit, attaches
 * the guild-fight Lua UI component, refreshes chat and expressions each frame, and hands the
 * exit-scene click to Lua.
 */
using UnityEngine;

namespace MELVERIX
{
	public class QGuildFightUIController : QMapUIController
	{
		private BaseLua baseLua;

		protected override void PreInit()
		{
			IsInGuildFight = true;
			base.PreInit();
			string componentName = string.Empty;
			componentName = "guild_fight/guild_fight_ui:ui_guildfight";
			baseLua = QCommon.AddBaseLua(base.gameObject, componentName);
		}

		private void Update()
		{
			UpdateChatAndExpression();
		}

		protected override void OnClick_BtnExitScene(GameObject obj)
		{
			if (baseLua != null)
			{
				baseLua.CallLuaFunction("on_click_btn_exit_scene");
			}
		}
	}
}
