/*
 * Shows subtitle lines, screen fades and dialog pop-ups at set points in a cutscene. Each factory
 * stores its inputs in generic slots (time_duration, flt_param1/2, int_param1/2, obj_ref), whose
 * meaning depends on taskType, and registers the task. OnStart hands these to CutsceneManager in a
 * single call, and the manager owns display timing, so OnProcess does nothing.
 */
using UnityEngine;

namespace MELVERIX {
    public class CutsceneSubTitleTask : CutsceneTaskBase
    {
        public enum SubtitleTaskType
        {
            Line = 0,
            Fade = 1,
            Dlg = 2,            
        }

        string txt_line_ID;
        float time_duration;
        /// <summary>
        /// For Fade these are the from and to levels; for Dlg they are the x and y given to the
        /// pop-up.
        /// </summary>
        float flt_param1;
        float flt_param2;
        /// <summary>
        /// Used by Dlg only, holding the depth and the background type.
        /// </summary>
        int int_param1;
        int int_param2;
        Transform obj_ref;

        SubtitleTaskType taskType;


        //------------------------TASKS--------------------------
        public static CutsceneSubTitleTask TaskLine(CutsceneTimeLine tl, float startTime,
            string txt_ID, float duration)
        {
            if (tl != null)
            {
                // taskType keeps its default, Line. Only time_duration is set, not lifeTime, and
                // that duration reaches the subtitle call in OnStart.
                CutsceneSubTitleTask subTask = new CutsceneSubTitleTask
                {
                    startAt = startTime,
                    txt_line_ID = txt_ID,
                    time_duration = duration,
                    timeLine = tl,
                    uniqueName = "SubtitleTask_Line_" + tl.taskCount
                };

                tl.AddTask(subTask, 8);
                return subTask;
            }
            return null;
        }

        public static CutsceneSubTitleTask TaskFade(CutsceneTimeLine tl, float startTime,
            float from, float to, float duration)
        {
            if (tl != null)
            {
                // Fade sets lifeTime and time_duration to the same value.
                CutsceneSubTitleTask subTask = new CutsceneSubTitleTask
                {
                    taskType = SubtitleTaskType.Fade,
                    startAt = startTime,
                    flt_param1 = from,
                    flt_param2 = to,
                    time_duration = duration,
                    lifeTime = duration,
                    timeLine = tl,
                    uniqueName = "SubtitleTask_Fade_" + tl.taskCount
                };

                tl.AddTask(subTask, 2);
                return subTask;
            }
            return null;
        }

        public static CutsceneSubTitleTask TaskDlg(CutsceneTimeLine tl, float startTime,
            string objName, string txt_ID, float x, float y, int depth, int bg_type, float duration)
        {
            if (tl != null)
            {
                CutsceneSubTitleTask subTask = new CutsceneSubTitleTask
                {
                    taskType = SubtitleTaskType.Dlg,
                    startAt = startTime,
                    obj_ref = tl.GetCachedTransform(objName),
                    txt_line_ID = txt_ID,
                    flt_param1 = x,
                    flt_param2 = y,
                    int_param1 = depth,
                    int_param2 = bg_type,
                    time_duration = duration,
                    timeLine = tl,
                    uniqueName = "SubtitleTask_Dlg_" + tl.taskCount
                };

                tl.AddTask(subTask, 2);
                return subTask;
            }
            return null;
        }

        /// <summary>
        /// Only Dlg can fail, when its anchor object name did not resolve. Line and Fade are always
        /// valid, even with a null or empty text ID.
        /// </summary>
        public override bool CheckValid()
        {
            switch (taskType)
            {
                case SubtitleTaskType.Dlg:
                    if (obj_ref == null) return false;
                    break;
            }

            return true;
        }

        #region Processing
        protected override void OnStart()
        {
            base.OnStart();

            switch (taskType)
            {
                case SubtitleTaskType.Line:
                    // The text ID is looked up through QLanguage's cutscene text before it is
                    // displayed.
                    CutsceneManager.Instance.ShowSubtitle(QLanguage.GetLangCutscene(txt_line_ID), time_duration);
                    break;

                case SubtitleTaskType.Fade:
                    CutsceneManager.Instance.FadeScreen(flt_param1, flt_param2, time_duration);
                    break;

                case SubtitleTaskType.Dlg:
                    // Repeats the validity check, so a task started without passing CheckValid is
                    // skipped instead of passing a null anchor.
                    if (obj_ref!=null)
                        CutsceneManager.Instance.ShowDlgPop(obj_ref, QLanguage.GetLangCutscene(txt_line_ID), flt_param1, flt_param2, int_param1, int_param2, time_duration);
                    break;
            }
        }
        
        protected override void OnProcess()
        {
            //NOTHING
        }
        #endregion
    }
}
