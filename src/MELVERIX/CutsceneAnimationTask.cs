/*
 * Schedules play, cross-fade or stop commands for a legacy Animation component on a named object
 * of a cutscene timeline. Each static factory looks the name up in the timeline's transform cache
 * and fetches the object's Animation component once. It then stores the clip settings and
 * registers the task at normal priority. CheckValid accepts a task only when both the transform
 * and the component were found. OnStart enables the component if needed and acts on the stored
 * task type.
 */
using UnityEngine;


namespace MELVERIX
{
	/// <summary>
	/// Animation task.
	/// </summary>
	public class CutsceneAnimationTask : CutsceneTaskBase
	{
		/********************************************************************/
		/// <summary>
		/// Animation's task type
		/// </summary>
		private enum AnimationTaskType
		{
			/// <summary>
			/// Play is the first member, so it is the default value of taskType; TaskPlay relies on
			/// this and never assigns the field.
			/// </summary>
			Play,
			CrossFade,
			Stop
		}
		
		/// <summary>
		/// Found at build time from the name given to a factory; null when the timeline cache has
		/// no match.
		/// </summary>
		private Transform       obj_this ;
		/// <summary>
		/// Looked up once when the task is built, and only if obj_this was found, so a component
		/// added later is not seen.
		/// </summary>
		private Animation		anim_this ;
		private string          name_clip = string.Empty ;
		/// <summary>
		/// Stays 1 for tasks built without a speed, such as those from TaskStop.
		/// </summary>
		private float           speed_clip = 1.0f ;
		private bool            loop_clip ;
		AnimationTaskType       taskType ;
		

		/// <summary>
		/// Task play.
		/// </summary>
		/// <returns>The play.</returns>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="obj_this">Object this.</param>
		/// <param name="clipName">Clip name.</param>
		/// <param name="speed">Speed.</param>
		/// <param name="loop">Loop.</param>
		public static CutsceneAnimationTask TaskPlay( CutsceneTimeLine tl ,
		                                             float startTime ,
		                                             string obj_this ,
		                                             string clipName ,
		                                             float speed ,
		                                             bool loop )
		{
			if( null != tl )
			{
				CutsceneAnimationTask task = new CutsceneAnimationTask() ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_this) ;
				if( task.obj_this ) {
					task.anim_this = task.obj_this.GetComponent<Animation>() ;
				}
				task.speed_clip = speed ;
				task.loop_clip = loop ;
				task.name_clip = clipName ;

				task.timeLine = tl ;
				// The suffix is the timeline's taskCount as read before AddTask, so a count of 3
				// gives "AnimTask_Play_3"; the other factories read the same property and differ
				// only in the prefix.
				task.uniqueName = "AnimTask_Play_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
            // A null timeline yields null and registers nothing, so callers must check the result.
            return null;
		}

		/// <summary>
		/// Task cross fade.
		/// </summary>
		/// <returns>The cross fade.</returns>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="obj_this">Object this.</param>
		/// <param name="clipName">Clip name.</param>
		/// <param name="speed">Speed.</param>
		/// <param name="loop">Loop.</param>
		public static CutsceneAnimationTask TaskCrossFade( CutsceneTimeLine tl ,
		                                                   float startTime ,
		                                                   string obj_this ,
		                                                   string clipName ,
		                                                   float speed ,
		                                                   bool loop )
		{
			if( null != tl )
			{
				CutsceneAnimationTask task = new CutsceneAnimationTask() ;
                // Set explicitly because the field would otherwise stay at Play.
                task.taskType = AnimationTaskType.CrossFade;
                task.startAt = startTime;
                task.obj_this = tl.GetCachedTransform(obj_this);
                if (task.obj_this)
                {
                    task.anim_this = task.obj_this.GetComponent<Animation>();
                }
				task.speed_clip = speed ;
				task.loop_clip = loop ;
				task.name_clip = clipName ;
				
				task.timeLine = tl ;
				task.uniqueName = "AnimTask_CrossFade_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
            return null;
        }

		/// <summary>
		/// Task Stop
		/// </summary>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="obj_this">Object this.</param>
		public static CutsceneAnimationTask TaskStop( CutsceneTimeLine tl ,
		                                              float startTime ,
		                                              string obj_this )
		{
			if( null != tl )
			{
				CutsceneAnimationTask task = new CutsceneAnimationTask() ;
				// Stop tasks carry no clip, speed or loop; name_clip stays empty and speed_clip
				// stays 1.
				task.taskType = AnimationTaskType.Stop ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_this) ;
				if( task.obj_this ) {
					task.anim_this = task.obj_this.GetComponent<Animation>() ;
				}
				task.timeLine = tl ;
				task.uniqueName = "AnimTask_Stop_" + tl.taskCount ;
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
				case AnimationTaskType.Play:
				case AnimationTaskType.CrossFade:
				case AnimationTaskType.Stop:
					// All three types need the same pair, so a missing object and a missing
					// Animation component both end in false.
					if( this.obj_this != null && this.anim_this != null )
					{
						return true ;
					}
					break ;
				
				default:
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

			// Returns early for a task whose object had no Animation component when it was built.
			if (this.anim_this == null)
			{
				return ;
			}

            // A disabled component is switched on before any branch runs, so Stop tasks also
            // enable it before stopping.
            if (!this.anim_this.enabled)
            {
                this.anim_this.enabled = true;
            }

            switch ( this.taskType )
			{
			case AnimationTaskType.Play:
				// The clip name, speed and loop are passed to PlayAnim in that order.
				this.anim_this.PlayAnim( this.name_clip , this.speed_clip , this.loop_clip ) ;
				break ;
				
			case AnimationTaskType.CrossFade:
				this.anim_this.CrossFade( this.name_clip , this.speed_clip , this.loop_clip ) ;
				break ;
				
			case AnimationTaskType.Stop:
				anim_this.Stop() ;
				break ;
			}
		}
	}
}
