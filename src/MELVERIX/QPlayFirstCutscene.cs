/*
 * Controller that starts a cutscene in PreInit. On the exit-cutscene event it destroys its own
 * object, clears all UI and moves to role selection. Its events are registered and removed through
 * the QBaseController hooks.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QPlayFirstCutscene : QBaseController
    {
        private const int NOTIFY_EXIT_CUTSCENE = 3109;

        protected override void PreInit()
        {
            CutsceneManager.Instance.PlayCutscene(0, "Act_PVPZC05_01.lua", false);
        }
        protected override void PostInit()
        {
        }

        protected override void DoDestroy()
        {
            if(this.gameObject != null)
            {                
				GameObject.Destroy(this.gameObject);
            }
        }
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(NOTIFY_EXIT_CUTSCENE, ExitCutscene_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(NOTIFY_EXIT_CUTSCENE, ExitCutscene_Handler);
        }

        /// <summary>
        /// Destroy is deferred to the end of the frame, so the two calls after it still run.
        /// </summary>
        private void ExitCutscene_Handler(object param)
        {
			GameObject.Destroy(this.gameObject);
            QUIManager.Instance.RemoveAllUI();
            QLoginData.Instance.EnterSelectRoleScene();
        }
    }
}
