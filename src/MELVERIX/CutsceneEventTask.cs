/*
 * Schedules actor commands on a cutscene timeline: route or warp an actor to a target object, stop
 * it, show or hide its weapon, or play an action. Each factory finds the actor by name through the
 * timeline's transform cache. It stores one argument specific to the command in the untyped param
 * field, as a Transform, bool or string. CheckValid confirms the actor and any needed argument
 * exist, and reports failures through CutsceneManager.ShowError. OnStart finds a QActorController
 * on the actor or its parent and casts param back according to the task type.
 */
using UnityEngine;

namespace MELVERIX
{
	public class CutsceneEventTask : CutsceneTaskBase
	{
		/********************************************************************/
		/// <summary>
		/// Event's task type
		/// </summary>
		public enum EventTaskType
		{
			/// <summary>
			/// ActorRouteTo is the default value of taskType; the ActorRouteTo factory relies on
			/// this and never assigns the field.
			/// </summary>
			ActorRouteTo,
			ActorWarpTo,
			ActorWarpToNM,
			ActorStop ,
			ActorSetWeaponVisible ,
			ActorPlayAction
		}

        /// <summary>
        /// Holds a Transform for ActorRouteTo, ActorWarpTo and ActorWarpToNM, a boxed bool for
        /// ActorSetWeaponVisible, a string for ActorPlayAction, and nothing for ActorStop; the
        /// casts in OnStart depend on this pairing.
        /// </summary>
        private object param;
		private Transform       obj_this;
		private EventTaskType   taskType;

		/// <summary>
		/// Firstchar condition ready check.
		/// </summary>
		/// <returns><c>true</c>, if condition was checked, <c>false</c> otherwise.</returns>
		public override bool CheckValid()
		{
			switch( taskType )
			{
			case EventTaskType.ActorRouteTo:
				if( obj_this != null && param != null )
				{
					return true ;
				}
				break ;
			case EventTaskType.ActorWarpTo :
				if( obj_this != null && param != null)
				{
					return true ;
				}
				break ;
			case EventTaskType.ActorWarpToNM:
				if( obj_this != null && param != null)
				{
					return true ;
				}
				break ;
			// ActorStop takes no argument, so only the actor is checked.
			case EventTaskType.ActorStop:
				if( obj_this != null )
				{
					return true ;
				}
				break ;
			case EventTaskType.ActorSetWeaponVisible :
				// param holds a boxed bool here, which is never null once set, so in practice only
				// the actor decides this case.
				if( obj_this != null && param != null )
				{
					return true ;
				}
				break ;
			case EventTaskType.ActorPlayAction:
				if( obj_this != null && param != null )
				{
					return true ;
				}
				break ;
			}
			// Every false result passes through here, so each rejected task is reported with its
			// unique name.
			CutsceneManager.ShowError( this.uniqueName + " has Invalid params!" ) ;
			return false ;
		}

		/// <summary>
		/// Tasks the play.
		/// </summary>
		/// <returns>The play.</returns>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="obj_this">Object this.</param>
		/// <param name="obj_to">Object to.</param>
		public static CutsceneEventTask ActorRouteTo( CutsceneTimeLine tl ,
		                                              float startTime ,
		                                              string obj_this ,
		                                              string obj_to )
		{
			if( null != tl )
			{
				CutsceneEventTask task = new CutsceneEventTask() ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_this) ;
				// The target is found once at build time; if its name is not cached, param stays
				// null and CheckValid rejects the task.
				task.param = tl.GetCachedTransform(obj_to) ;
				task.timeLine = tl ;
				task.uniqueName = "EventTask_ActorRouteTo_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
            return null;
		}
		
		
		/// <summary>
		/// Tasks the play.
		/// </summary>
		/// <returns>The play.</returns>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="obj_this">Object this.</param>
		public static CutsceneEventTask ActorStop( CutsceneTimeLine tl ,
		                                              float startTime ,
		                                              string obj_this )
		{
			if( null != tl )
			{
				CutsceneEventTask task = new CutsceneEventTask() ;
				task.taskType = EventTaskType.ActorStop ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_this) ;
				task.timeLine = tl ;
				task.uniqueName = "EventTask_ActorStop_" + tl.taskCount ;
				// Unlike ActorRouteTo, which uses Normal, this factory and the remaining actor
				// factories register at Low priority.
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Low ) ;
				return task ;
			}
            return null;
        }

        /// <summary>
        /// Tasks the play.
        /// </summary>
        /// <returns>The play.</returns>
        /// <param name="tl">Tl.</param>
        /// <param name="startTime">Start time.</param>
        /// <param name="obj_this">Object this.</param>
        /// <param name="obj_to">Object to.</param>
        public static CutsceneEventTask ActorWarpTo( CutsceneTimeLine tl ,
		                                              float startTime ,
		                                              string obj_this ,
		                                              string obj_to )
		{
			if( null != tl )
			{
				CutsceneEventTask task = new CutsceneEventTask() ;
				task.taskType = EventTaskType.ActorWarpTo ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_this) ;
				task.param = tl.GetCachedTransform(obj_to) ;
				task.timeLine = tl ;
				task.uniqueName = "EventTask_ActorWarpTo_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Low ) ;
				return task ;
			}
            return null;
		}
		
		
		/// <summary>
		/// Tasks the play.
		/// </summary>
		/// <returns>The play.</returns>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="obj_this">Object this.</param>
		/// <param name="obj_to">Object to.</param>
		public static CutsceneEventTask ActorWarpToNM( CutsceneTimeLine tl ,
		                                              float startTime ,
		                                              string obj_this ,
		                                              string obj_to )
		{
			if( null != tl )
			{
				CutsceneEventTask task = new CutsceneEventTask() ;
				task.taskType = EventTaskType.ActorWarpToNM ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_this) ;
				task.param = tl.GetCachedTransform(obj_to) ;
				task.timeLine = tl ;
				task.uniqueName = "EventTask_ActorWarpToNM_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Low ) ;
				return task ;
			}
			return null ;
		}
		
		public static CutsceneEventTask ActorSetWeaponVisible( CutsceneTimeLine tl ,
		                                                       float startTime ,
		                                                       string obj_this ,
		                                                       bool active  )
		{
			if( null != tl )
			{
				CutsceneEventTask task = new CutsceneEventTask() ;
				task.taskType = EventTaskType.ActorSetWeaponVisible ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_this) ;
				// The bool is boxed into param and unboxed by the cast in OnStart.
				task.param = active;
				task.timeLine = tl ;
				task.uniqueName = "EventTask_ActorSetWeaponVisible_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Low ) ;
				return task ;
			}
            return null;
		}
		
		public static CutsceneEventTask ActorPlayAction( CutsceneTimeLine tl ,
		                                                 float startTime ,
		                                                 string obj_this ,
		                                                 string action  )
		{
			if( null != tl )
			{
				CutsceneEventTask task = new CutsceneEventTask() ;
				task.taskType = EventTaskType.ActorPlayAction ;
				task.startAt = startTime ;
                task.obj_this = tl.GetCachedTransform(obj_this);
				// Stored as a string and cast back with (string) in OnStart.
				task.param = action;
				task.timeLine = tl ;
				task.uniqueName = "EventTask_ActorPlayAction_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Low ) ;
				return task ;
			}
            return null;
		}

		/// <summary>
		/// Raises the start event.
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();
			// Does nothing for an actor that could not be found; CheckValid has already reported
			// that case.
			if( this.obj_this == null )
			{
				return ;
			}
			// find the actor Controller
			QActorController _fc = this.obj_this.GetComponent<QActorController>() ;
			// The parent is tried only when the object itself lacks a controller. The warning is
			// logged only when a parent exists but has no controller either. An object with no
			// parent and no controller is skipped silently by the null checks below.
			if( _fc == null && this.obj_this.parent != null )
			{
				_fc = this.obj_this.parent.GetComponent<QActorController>() ;
				if( _fc == null )
				{
					Debug.LogWarning( "Cutscene CutsceneEventTask actor not found!" );
				}
			}
			switch( taskType )
			{
			case EventTaskType.ActorRouteTo :
				if( _fc != null )
				{
					if( param != null )
					{
						// Only the target's position at start time is passed, so moving the target
						// afterwards does not change the route.
						Vector3 _mv_to = ((Transform)param).position ;
						_fc.MoveTo( _mv_to , false , null ) ;
					}
				}
				break ;
			case EventTaskType.ActorStop:
				if( _fc != null )
				{
					_fc.StopMove() ;
				}
				break ;
			case EventTaskType.ActorWarpTo:
				if( _fc != null )
				{
					if( param != null )
					{
						// WarpToPosition and, below, SetPosition both receive the target Transform
						// itself rather than a copied position.
						_fc.WarpToPosition((Transform)param ) ;
					}
				}
				break ;
			case EventTaskType.ActorWarpToNM:
				if( _fc != null )
				{
					if( param != null )
					{
						_fc.SetPosition((Transform)param ) ;
					}
				}
				break ;
			case EventTaskType.ActorSetWeaponVisible :
				if( _fc != null )
				{
					if( param != null )
					{
						// Unboxes the value stored by ActorSetWeaponVisible; it would throw if
						// param held a different type.
						_fc.SetWeaponActive( (bool)param ) ;
					}
				}
				break ;
			case EventTaskType.ActorPlayAction :
				if( _fc != null )
				{
					if( param != null )
					{
						// The action name from ActorPlayAction is passed with false as the second
						// argument.
						_fc.PlayAction( (string)param , false ) ;
					}
				}
				break ;

			}
		}
		
		protected override void OnProcess ()
		{
		}
	}
}
