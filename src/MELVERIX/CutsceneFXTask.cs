/*
 * Schedules a one-shot visual effect on a cutscene timeline. The static ShowOneShotFx factory
 * stores the effect name, type, parent transform and duration in a new task and registers it.
 * CheckValid rejects a task with no effect name. OnStart spawns the effect through QFxManager and
 * reports the spawned object back to the timeline, and no work is done per frame.
 */
using UnityEngine;

namespace MELVERIX {
    public class CutsceneFXTask : CutsceneTaskBase
    {
        public enum EventTaskType
        {
            ShowOneShotFx = 0,
        }

        string fx_name = null;
        float duration;
        Transform obj_parent;
        int fx_type;
        EventTaskType taskType;


        public override bool CheckValid()
        {
            switch (taskType)
            {
                case EventTaskType.ShowOneShotFx:
                    if (!string.IsNullOrEmpty(fx_name)) return true;
                    break;
            }
            CutsceneManager.ShowError(uniqueName + " has Invalid params!");
            return false;
        }

        //------------------------TASKS--------------------------
        public static CutsceneFXTask ShowOneShotFx(CutsceneTimeLine tl, float startTime,
            string fx_name, int fx_type, string obj_path,float duration)
        {
            if (tl != null)
            {
                // taskType is left at its default value 0, which is ShowOneShotFx.
                CutsceneFXTask evtTask = new CutsceneFXTask
                {
                    startAt = startTime,
                    obj_parent = tl.FindInSceneRoot(obj_path),
                    fx_name = fx_name,
                    fx_type = fx_type,
                    duration = duration,
                    timeLine = tl,
                    uniqueName = "FXTask_ShowOneShotFx_" + tl.taskCount
                };
                tl.AddTask(evtTask, 2);
                return evtTask;
            }
            return null;
        }

        #region Processing
        protected override void OnStart()
        {
            base.OnStart();

            switch (taskType)
            {
                case EventTaskType.ShowOneShotFx:
                    {
						// A positive duration turns the timed flag on and passes the duration
						// through, while zero or negative passes false and 0. For example,
						// duration 2 gives (true, 2f) and duration -1 gives (false, 0f).
						QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx(fx_name, fx_type, obj_parent,
							Vector3.zero,Quaternion.identity, duration>0,
							duration>0 ? duration : 0f);

						if (fxInfo!=null && fxInfo.fxObject!=null) {							
							GameObject fxObj = fxInfo.fxObject;
							// Reporting the object lets the timeline track what the cutscene
							// created, tagged as an FX asset.
							if (timeLine) {
								timeLine.AnnounceCreatedObject(fx_name,fxObj,QAssetBundleType.FX);
							}
						}
                    }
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
