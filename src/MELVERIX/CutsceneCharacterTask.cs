/*
 * Schedules a named action on a CutsceneCharacter component attached to an object of a cutscene
 * timeline. TaskPlayAnim finds the object through the timeline's transform cache and looks up the
 * component once. It stores the clip name, speed and loop, then registers the task at normal
 * priority. CheckValid needs both the object and the component, and OnStart passes the stored
 * values to the character.
 */
using UnityEngine;


namespace MELVERIX
{
	public class CutsceneCharacterTask : CutsceneTaskBase
	{
		/********************************************************************/
		/// <summary>
		/// Animation's task type
		/// </summary>
		private enum AnimationTaskType
		{
			/// <summary>
			/// This is the only member, and no factory assigns taskType, so every task holds this
			/// value.
			/// </summary>
			PlayAnim,
		}
		
		private Transform       obj_this;
		private CutsceneCharacter actor_this;
		private string          name_clip = string.Empty;
		private float           speed_clip = 1.0f;
		/// <summary>
		/// False unless the factory's loop argument sets it.
		/// </summary>
		private bool            loop_clip;
		AnimationTaskType       taskType;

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
		public static CutsceneCharacterTask TaskPlayAnim( CutsceneTimeLine tl ,
		                                             float startTime ,
		                                             string obj_this ,
		                                             string clipName ,
		                                             float speed ,
		                                             bool loop )
		{
			if( null != tl )
			{
				CutsceneCharacterTask task = new CutsceneCharacterTask() ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_this) ;
				if( task.obj_this )
                {
					task.actor_this = task.obj_this.GetComponent<CutsceneCharacter>() ;
				}
				task.speed_clip = speed ;
				task.loop_clip = loop ;
				task.name_clip = clipName ;
				
				task.timeLine = tl ;
				// The suffix is the timeline's taskCount as read before AddTask.
				task.uniqueName = "CutsceneCharacterTask_PlayAnim_" + tl.taskCount ;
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
                case AnimationTaskType.PlayAnim:
				    // A missing object or a missing CutsceneCharacter component both make the task
				    // invalid.
				    if( this.obj_this != null && this.actor_this != null )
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
            switch (this.taskType)
            {
                case AnimationTaskType.PlayAnim:
                    if (this.actor_this != null)
                    {
                        // PlayAction takes loop before speed, the reverse of TaskPlayAnim's
                        // parameter order.
                        this.actor_this.PlayAction(this.name_clip, this.loop_clip, this.speed_clip);
                    }
                    break;
            }
		}
	}
}
