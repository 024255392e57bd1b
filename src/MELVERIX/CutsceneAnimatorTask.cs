/*
 * Schedules commands for an Animator on a named object of a cutscene timeline: play a state,
 * cross-fade to it, or switch the component off and back on. Each static factory finds the object
 * through the timeline's transform cache and fetches its Animator once. It records the state name
 * and speed, then registers the task at normal priority under a name built from the timeline's
 * taskCount. CheckValid accepts a task only when both the transform and the Animator were found.
 * OnStart turns the stored task type into Animator calls.
 */
using UnityEngine;


namespace MELVERIX
{
	/// <summary>
	/// Animator task.
	/// </summary>
	public class CutsceneAnimatorTask : CutsceneTaskBase
	{
		/********************************************************************/
		/// <summary>
		/// Animator's task type
		/// </summary>
		private enum AnimatorTaskType
		{
			/// <summary>
			/// Play is the default value of taskType; TaskPlay leaves the field unassigned and so
			/// builds Play tasks.
			/// </summary>
			Play,
			CrossFade,
			Stop,
			Active
		}
		
		private Transform       obj_this;
		private string          name_clip = string.Empty;
		/// <summary>
		/// Stays 1 for Stop and Active tasks, which never read it.
		/// </summary>
		private float           speed_clip = 1.0f;
		private Animator		anim_this;
		AnimatorTaskType        taskType;
		
		/// <summary>
		/// Play the specified tl, startTime, obj_this, clipName and speed.
		/// </summary>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="obj_this">Object this.</param>
		/// <param name="clipName">Clip name.</param>
		/// <param name="speed">Speed.</param>
		public static CutsceneAnimatorTask TaskPlay( CutsceneTimeLine tl ,
		                                             float startTime ,
		                                             string obj_this ,
		                                             string clipName ,
		                                             float speed )
		{
			if( null != tl )
			{
				CutsceneAnimatorTask task = new CutsceneAnimatorTask() ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_this) ;
				if( task.obj_this ) {
					task.anim_this = task.obj_this.GetComponent<Animator>() ;
				}
				task.speed_clip = speed ;
				task.name_clip = clipName ;

				task.timeLine = tl ;
				task.uniqueName = "AnimatorTask_Play_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
			return null ;
		}
		
		/// <summary>
		/// Builds a task that blends to the named state instead of jumping to it; the blend length
		/// is fixed in OnStart rather than passed here.
		/// </summary>
		public static CutsceneAnimatorTask TaskCrossFade( CutsceneTimeLine tl ,
		                                                  float startTime ,
		                                                  string obj_this ,
		                                                  string clipName ,
		                                                  float speed )
		{
			if( null != tl )
			{
				CutsceneAnimatorTask task = new CutsceneAnimatorTask() ;
				task.taskType = AnimatorTaskType.CrossFade ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_this) ;
				if( task.obj_this ) {
					task.anim_this = task.obj_this.GetComponent<Animator>() ;
				}
				task.speed_clip = speed ;
				task.name_clip = clipName ;
				
				task.timeLine = tl ;
				task.uniqueName = "AnimatorTask_CrossFade_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
			return null ;
		}
		
		/// <summary>
		/// Builds a task that disables the Animator when it starts; no state name or speed is
		/// stored.
		/// </summary>
		public static CutsceneAnimatorTask TaskStop( CutsceneTimeLine tl ,
		                                              float startTime ,
		                                              string obj_this )
		{
			if( null != tl )
			{
				CutsceneAnimatorTask task = new CutsceneAnimatorTask() ;
				task.taskType = AnimatorTaskType.Stop ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_this) ;
				if( task.obj_this ) {
					task.anim_this = task.obj_this.GetComponent<Animator>() ;
				}
				task.timeLine = tl ;
				task.uniqueName = "AnimatorTask_Stop_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
			return null ;
		}

		/// <summary>
		/// The counterpart of TaskStop: it re-enables the Animator without playing any state.
		/// </summary>
		public static CutsceneAnimatorTask TaskActive( CutsceneTimeLine tl ,
		                                      float startTime ,
		                                      string obj_this )
		{
			if( null != tl )
			{
				CutsceneAnimatorTask task = new CutsceneAnimatorTask() ;
				task.taskType = AnimatorTaskType.Active ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_this) ;
				if( task.obj_this ) {
					task.anim_this = task.obj_this.GetComponent<Animator>() ;
				}
				task.timeLine = tl ;
				task.uniqueName = "AnimatorTask_Active_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
			return null ;
		}

		/// <summary>
		/// Firstchar condition check.
		/// </summary>
		/// <returns><c>true</c>, if condition was checked, <c>false</c> otherwise.</returns>
		public override bool CheckValid()
		{
			switch( this.taskType )
			{
			case AnimatorTaskType.Play:
            case AnimatorTaskType.CrossFade:
            case AnimatorTaskType.Stop:
            case AnimatorTaskType.Active:
                // All four types need the same pair; a missing object or a missing Animator yields
                // false.
                if (this.obj_this != null && this.anim_this != null)
                {
                    return true;
                }
                break;
			}
			return false ;
		}
		
		/// <summary>
		/// Raises the start event.
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();

			// Returns early when the Animator was not found at build time; CheckValid reports such
			// tasks as invalid.
			if (this.anim_this == null)
			{
				return ;
			}

			switch ( this.taskType )
			{
			case AnimatorTaskType.Play:
                // The component is enabled before Play, so a Play task that follows a Stop task
                // still takes effect.
                this.anim_this.enabled = true;
                this.anim_this.Play(this.name_clip);
                // Speed is set after the state change and stays on the Animator, so later tasks
                // inherit it until another Play or CrossFade sets a new value.
                this.anim_this.speed = this.speed_clip;
                break;
				
			case AnimatorTaskType.CrossFade:
                // 0.25 is passed as Animator.CrossFade's normalized transition duration; unlike
                // Play, this branch leaves the enabled flag as it is.
                this.anim_this.CrossFade(name_clip, 0.25f);
                this.anim_this.speed = this.speed_clip;
                break;
				
			case AnimatorTaskType.Stop:
                // Stopping is done by turning the component off; Active tasks turn it back on.
                this.anim_this.enabled = false;
                break ;

            case AnimatorTaskType.Active:
                this.anim_this.enabled = true;
                break;
			}
		}
	}
}
