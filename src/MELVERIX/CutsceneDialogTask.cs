using UnityEngine;


namespace MELVERIX
{
	/// <summary>
	/// Dialog task.
	/// </summary>
	public class CutsceneDialogTask : CutsceneTaskBase
    {
        public string Param;

        /// <summary>
        /// Tasks the show.
        /// </summary>
        /// <returns>The show.</returns>
        /// <param name="tl">Tl.</param>
        /// <param name="startTime">Start time.</param>
        /// <param name="param">Parameter.</param>
        public static CutsceneDialogTask ShowDialog(CutsceneTimeLine tl,
                                               float startTime,
                                               string param)
        {
			if (null != tl)
			{
				CutsceneDialogTask task = new CutsceneDialogTask() ;
                task.Param = param;
				task.startAt = startTime ;
                task.timeLine = tl;
				task.uniqueName = "DialogTask_Show_" + tl.taskCount ;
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
            // Always valid; the dialog text is only used when the panel is created.
            return true;
        }
        /// <summary>
        /// Raises the start event.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            //Show UI
            QUIManager.UI_Instance instance = QUIManager.Instance.CreateUI("UI_CombatDialog");
            // Assumes the created UI root carries this controller; if it does not, the next line
            // throws.
            QCombatDialogUIController tmpCtr = instance.objRoot.GetComponent<QCombatDialogUIController>();
            // The panel is only shown; this task never closes it, and the timeline moves on
            // without waiting for it.
            tmpCtr.SetType((int)CombatDialogInsertType.CUTSCENE, Param, null);
        }
        
		protected override void OnProcess ()
		{
		}
    }
}
