/*
 * Schedules camera changes for a cutscene timeline: switching the timeline to a camera found on a
 * named object, or running a camera path animation for a set duration. The factories find the
 * object through the timeline's transform cache and fetch the needed component once. CheckValid
 * requires the component that matches the task type. OnStart performs the switch or starts the
 * path on the timeline's active camera, and OnFinish stops a running path.
 */
using UnityEngine;


namespace MELVERIX
{
	/// <summary>
	/// Camera task.
	/// </summary>
	public class CutsceneCameraTask : CutsceneTaskBase
	{
		/********************************************************************/
		/// <summary>
		/// Camera's task type
		/// </summary>
		private enum CameraTaskType
		{
			SwitchTo,
			DoPath
		}
		
		private Transform       obj_this ;
		private Camera			cam_this ;
		/// <summary>
		/// Set only for DoPath tasks; SwitchTo tasks leave it null and use cam_this instead.
		/// </summary>
		private CameraPathAnimator cam_path;
		/// <summary>
		/// Defaults to SwitchTo, which TaskSwitchTo relies on because it never assigns the field.
		/// </summary>
		CameraTaskType			taskType;
		

		/// <summary>
		/// Task switch to.
		/// </summary>
		/// <returns>The switch to.</returns>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="obj_this">Object this.</param>
		public static CutsceneCameraTask TaskSwitchTo( CutsceneTimeLine tl , float startTime , string obj_this )
		{
			if( null != tl )
			{
				CutsceneCameraTask task = new CutsceneCameraTask() ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_this) ;
				if( task.obj_this != null )
				{
					task.cam_this = task.obj_this.GetComponent<Camera>() ;
				}
				
				task.timeLine = tl ;
				task.uniqueName = "CameraTask_SwitchTo_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
            return null;
        }

		/// <summary>
		/// Task camera path.
		/// </summary>
		/// <returns>The camera path.</returns>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="obj_path">Object path.</param>
		public static CutsceneCameraTask TaskCameraPath( CutsceneTimeLine tl , float startTime , string obj_path , float duration )
		{
			if( null != tl )
			{
				CutsceneCameraTask task = new CutsceneCameraTask() ;
				
				task.taskType = CameraTaskType.DoPath ;
				task.startAt = startTime ;
				// The duration is kept as the base task's lifeTime; SwitchTo tasks never set it.
				task.lifeTime = duration ;
				task.obj_this = tl.GetCachedTransform(obj_path) ;
				if( task.obj_this != null )
				{
					task.cam_path = task.obj_this.GetComponent<CameraPathAnimator>() ;
				}

				if( task.cam_path != null )
				{
					// Clearing playOnStart and calling Stop at build time keeps the path idle
					// until this task's OnStart calls Play.
					task.cam_path.playOnStart = false;
					task.cam_path.Stop();
				}

				task.timeLine = tl ;
				task.uniqueName = "CameraTask_DoPath_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
            return null;
		}

		/// <summary>
		/// Firstchar condition check.
		/// </summary>
		/// <returns><c>true</c>, if condition was checked, <c>false</c> otherwise.</returns>
		public override bool CheckValid()
		{
			switch( this.taskType )
			{
			case CameraTaskType.SwitchTo:
				if( this.obj_this != null && this.cam_this != null )
				{
					return true ;
				}
				break ;
			// A DoPath task needs the path component, not a Camera, on the object.
			case CameraTaskType.DoPath:
				if( this.obj_this != null && this.cam_path != null )
				{
					return true ;
				}
				break ;
			}
			return false ;
		}
		
		/// <summary>
		/// Raises the start event.
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();
			switch( this.taskType )
			{
			case CameraTaskType.SwitchTo:
				if( cam_this != null )
				{
					timeLine.SwitchCamera( this.cam_this ) ;
				}
				break ;
            case CameraTaskType.DoPath:
                if (this.cam_path != null)
                {
                    cam_path.gameObject.SetActive(true);
                    // The animated camera is whatever the timeline reports as active when the task
                    // starts, not one fixed at build time, so task order decides which camera
                    // follows the path.
                    this.cam_path.animationObject = timeLine.activeCamera.transform;
                    this.cam_path.animationObject.gameObject.SetActive(true);
                    this.cam_path.Play();
                }
                break;
            }
		}
		
		protected override void OnProcess ()
		{
		}

        protected override void OnFinish()
        {
            switch( this.taskType )
			{
            case CameraTaskType.DoPath:
                if (this.cam_path != null)
                {
                    // Stops the path before the base finish logic runs; SwitchTo tasks need no
                    // cleanup here.
                    this.cam_path.Stop();
                }
                break;
            }

            base.OnFinish();
        }
    }
}
