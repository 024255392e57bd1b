using UnityEngine;


namespace MELVERIX
{
    // CutsceneChangeSkyboxTask
    public class CutsceneChangeSkyboxTask : CutsceneTaskBase
    {
        private string skyboxName;

        /// <summary>
        /// Tasks the change of the skybox.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="tl">Tl.</param>
        /// <param name="startTime">Start time.</param>
        /// <param name="_skyboxName">Skybox name.</param>
        public static CutsceneChangeSkyboxTask ChangeSkybox(CutsceneTimeLine tl,
                                                            float startTime,
                                                            string _skyboxName)
        {
            if (null != tl)
            {
                CutsceneChangeSkyboxTask task = new CutsceneChangeSkyboxTask();
                task.skyboxName = _skyboxName;
                task.startAt = startTime;
                task.timeLine = tl;
                task.uniqueName = "ChangeSkyboxTask_ChangeSkybox_" + tl.taskCount;
                tl.AddTask(task, (int)CutsceneTaskBase.TaskPriority.Normal);
                return task;
            }
            return null;
        }

        /// <summary>
        /// Firstchar condition check.
        /// </summary>
        /// <returns><c>true</c>, if condition was checked, <c>false</c> otherwise.</returns>
        public override bool CheckValid()
        {
                // Always valid; a missing material only shows up when OnStart loads it.
                return true;
        }

        /// <summary>
        /// Raises the start event.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            
            // The material is loaded from a Resources folder under "Model/"; if none is found, the
            // skybox is set to null.
            RenderSettings.skybox = Resources.Load("Model/" + skyboxName, typeof(Material)) as Material;
        }

        protected override void OnProcess()
        {
        }
    }
}
