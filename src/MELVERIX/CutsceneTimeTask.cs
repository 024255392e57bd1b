/*
 * Changes the global game speed for the span of a cutscene task. TaskSetTimeScale stores the scale
 * and duration, OnStart writes the scale to Time.timeScale, and OnFinish sets it back to 1.
 */
using UnityEngine;

namespace MELVERIX {
    public class CutsceneTimeTask : CutsceneTaskBase
    {
        private enum TimeTaskType
        {
            TimeScale,
        }

        float flt_param1;

        TimeTaskType taskType;


        //------------------------TASKS--------------------------
        public static CutsceneTimeTask TaskSetTimeScale(CutsceneTimeLine tl, float startTime, float scale, float duration)
        {
            if (tl != null)
            {
                // taskType keeps its default, TimeScale, which is the enum's only member.
                CutsceneTimeTask subTask = new CutsceneTimeTask
                {
                    startAt = startTime,
                    flt_param1 = scale,
                    lifeTime = duration,
                    timeLine = tl,
                    uniqueName = "TimeTask_SetTimeScale_" + tl.taskCount
                };
                tl.AddTask(subTask, 2);
                return subTask;
            }
            return null;
        }

        public override bool CheckValid()
        {
            switch (taskType)
            {
                case TimeTaskType.TimeScale:
                    // Zero or negative scales are rejected; a valid scale of 0.5 runs the game at
                    // half speed.
                    if (flt_param1 <= 0.0f) return false;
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
                case TimeTaskType.TimeScale:
                    Time.timeScale = flt_param1;
                    break;
            }
        }
        
        protected override void OnProcess()
        {
            //NOTHING
        }

        protected override void OnFinish()
        {
            base.OnFinish();

            switch (taskType)
            {
                case TimeTaskType.TimeScale:
                    // Resets to normal speed rather than to the value in force before OnStart. If
                    // two time tasks overlap, speed returns to 1 when the first one finishes.
                    Time.timeScale = 1.0f;
                    break;
            }
        }
        #endregion
    }
}
