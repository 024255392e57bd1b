using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// Plays one cutscene at a time: builds its CutsceneTimeLine from the Lua script, opens the
    /// cutscene overlay (UI_Cutscene: subtitles, speech bubbles, fade, skip) while it plays, and
    /// tells the game when it starts and ends (the map blocks touch, the task waiting for it goes
    /// on). The camera in use before is kept to be given back at the end.
    /// </summary>
    public class CutsceneManager
    {
        public const string UI_NAME = "UI_Cutscene";

        /// <summary>
        /// Ids of cutscenes not started by a task (a task's cutscene takes the task id).
        /// </summary>
        public enum CutsceneType
        {
            kCst_Normal_Event = 0,
        }

        private static CutsceneManager instance;
        public static CutsceneManager Instance
        {
            get { return instance ?? (instance = new CutsceneManager()); }
        }

        public CutsceneTimeLine cutsceneTimeLine;
        public Camera preUsedCamera;
        private bool otherCharacterHidden;

        public static void ShowError(string msg)
        {
            QDebug.Log(DEBUG_LEVEL.ERROR, "[Cutscene] " + msg, false);
        }

        /// <summary>
        /// Cutscenes that ignore the game's time scale run on real time.
        /// </summary>
        public static float GetDeltaTime(bool useRealTime)
        {
            return useRealTime ? Time.unscaledDeltaTime : Time.deltaTime;
        }

        /// <summary>
        /// Starts the script (e.g. "Act_PVPZC05_01.lua"); a cutscene still playing is stopped
        /// first. Null when the script cannot be run.
        /// </summary>
        public CutsceneTimeLine PlayCutscene(int id, string scriptName, bool canSkip = true)
        {
            if (cutsceneTimeLine != null)
            {
                cutsceneTimeLine.StopCutscene();
            }

            GameObject go = new GameObject("Cutscene_" + id);
            CutsceneTimeLine timeLine = go.AddComponent<CutsceneTimeLine>();
            timeLine.uniqueName = scriptName;
            timeLine.canSkip = canSkip;
            if (!timeLine.ParseScript(scriptName))
            {
                Object.Destroy(go);
                return null;
            }
            timeLine.PlayCutscene();
            return timeLine;
        }

        public void OnStartCutscene(CutsceneTimeLine timeLine)
        {
            cutsceneTimeLine = timeLine;
            if (Camera.main != null)
            {
                preUsedCamera = Camera.main;
            }
            QUIManager.Instance.CreateUI(UI_NAME);
            QEventCenter.Instance.SendEvent(QEventType.ON_ENTER_CUTSCENE_MODE, timeLine);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_ENTER_CUTSCENE, timeLine);
        }

        public void OnStopCutscene(CutsceneTimeLine timeLine)
        {
            if (cutsceneTimeLine != timeLine)
            {
                return;
            }
            cutsceneTimeLine = null;
            QUIManager.Instance.RemoveUIByName(UI_NAME);
            if (otherCharacterHidden)
            {
                SetShowOtherCharacter(true);
            }
            QEventCenter.Instance.SendEvent(QEventType.ON_EXIT_CUTSCENE_MODE, timeLine);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_EXIT_CUTSCENE, timeLine);
        }

        public void SkipCurrentCutScene()
        {
            if (cutsceneTimeLine != null && cutsceneTimeLine.canSkip)
            {
                cutsceneTimeLine.StopCutscene();
            }
        }

        /// <summary>
        /// Hides or shows the other players on the map for the cutscene.
        /// </summary>
        public void SetShowOtherCharacter(bool show)
        {
            otherCharacterHidden = !show;
            QEventCenter.Instance.SendEvent(QEventType.SET_HIDE_PLAYER_LIST, show);
        }

        public void ShowSubtitle(string txt, float time)
        {
            CutsceneUIController ui = GetUI();
            if (ui != null)
            {
                ui.ShowSubtitle(txt, time);
            }
        }

        public void FadeScreen(float from, float to, float time)
        {
            CutsceneUIController ui = GetUI();
            if (ui != null)
            {
                ui.FadeScreen(from, to, time);
            }
        }

        /// <summary>
        /// A speech bubble over obj, offset by x, y (z: its depth), with background bg_type.
        /// </summary>
        public void ShowDlgPop(Transform obj, string txt, float x, float y, int z, int bgType, float time)
        {
            CutsceneUIController ui = GetUI();
            if (ui != null)
            {
                ui.ShowDlg(obj, txt, x, y, z, bgType, time);
            }
        }

        private CutsceneUIController GetUI()
        {
            QUIManager.UI_Instance ui = QUIManager.Instance.GetUIByName(UI_NAME);
            return ui != null && ui.objRoot != null ? ui.objRoot.GetComponent<CutsceneUIController>() : null;
        }
    }
}
