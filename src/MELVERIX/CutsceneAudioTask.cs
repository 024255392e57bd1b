using UnityEngine;


namespace MELVERIX
{
	/// <summary>
	/// Audio task.
	/// </summary>
	public class CutsceneAudioTask : CutsceneTaskBase
	{
		/********************************************************************/
		/// <summary>
		/// Audio's task type
		/// </summary>
		private enum AudioTaskType
		{
			/// <summary>
			/// PerMake is the default value, so TaskPerMake relies on it and does not set the type.
			/// </summary>
			PerMake,    // AudioSource on gameobject as spot net
			StopPerMake,// stop AudioSource on gameobject as spot net
			SFX ,       // play sfx
			StopSFX,    // stop sfx
            BGM,        // play bgm
            StopBGM     // stop bgm
        }
		
		private string  clip_name = string.Empty ;
		/// <summary>
		/// Used by SFX and StopSFX; StopSFX has to be given the same id that its SFX task used.
		/// </summary>
		private int     clip_id;
		private float   clip_vol;
		private bool    isLoop;
		private bool    is2D;
		private Transform obj_this;
		private AudioTaskType taskType;
		
		/// <summary>
		/// Task per make audio.
		/// </summary>
		/// <returns>The per make.</returns>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="obj_source">Object source.</param>
		/// <param name="clipName">Clip name.</param>
		/// <param name="vol">Vol.</param>
		/// <param name="isLoop">If set to <c>true</c> is loop.</param>
		/// <param name="is2D">If set to <c>true</c> is2 d.</param>
		public static CutsceneAudioTask TaskPerMake( CutsceneTimeLine tl ,
		                                             float startTime ,
		                                             string obj_source ,
		                                             string clipName ,
		                                             float vol ,
		                                             bool isLoop ,
		                                             bool is2D )
		{
			if( null != tl )
			{
				// The type is left at its default, PerMake.
				CutsceneAudioTask task = new CutsceneAudioTask() ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_source) ;
				task.clip_name = clipName ;
				task.clip_vol = vol ;
				task.isLoop = isLoop ;
				task.is2D = is2D ;
				task.timeLine = tl ;
				task.uniqueName = "AudioTask_PerMake_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
            return null;
		}

		/// <summary>
		/// Tasks the stop per make.
		/// </summary>
		/// <returns>The stop per make.</returns>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="obj_source">Object source.</param>
		public static CutsceneAudioTask TaskStopPerMake( CutsceneTimeLine tl ,
		                                             float startTime ,
		                                             string obj_source )
		{
			if( null != tl )
			{
				CutsceneAudioTask task = new CutsceneAudioTask() ;
				task.taskType = AudioTaskType.StopPerMake ;
				task.startAt = startTime ;
				task.obj_this = tl.GetCachedTransform(obj_source) ;
				task.timeLine = tl ;
				task.uniqueName = "AudioTask_StopPerMake_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
			return null ;
		}

		/// <summary>
		/// Task Sound Effect.
		/// </summary>
		/// <returns>The SF.</returns>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="clipID">Clip id.</param>
		/// <param name="volume">Volume.</param>
		/// <param name="isLoop">If set to <c>true</c> is loop.</param>
		/// <param name="is2D">If set to <c>true</c> is2 d.</param>
		public static CutsceneAudioTask TaskSFX( CutsceneTimeLine tl ,
		                                         float startTime ,
		                                         int clipID ,
		                                         float volume ,
		                                         bool isLoop ,
                                                 bool is2D)
		{
			if( null != tl )
			{
				CutsceneAudioTask task = new CutsceneAudioTask() ;
				task.taskType = AudioTaskType.SFX ;
				task.startAt = startTime ;
				task.clip_id = clipID ;
				task.clip_vol = volume;
				task.isLoop = isLoop;
				task.is2D = is2D;
				task.timeLine = tl ;
				task.uniqueName = "AudioTask_SFX_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
            return null;
		}
		
		/// <summary>
		/// Task Stop Sound Effect.
		/// </summary>
		/// <returns>The SF.</returns>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="clipID">Clip id.</param>
		public static CutsceneAudioTask TaskStopSFX( CutsceneTimeLine tl ,
		                                             float startTime ,
		                                             int clipID )
		{
			if( null != tl )
			{
				CutsceneAudioTask task = new CutsceneAudioTask() ;
				task.taskType = AudioTaskType.StopSFX ;
				task.startAt = startTime ;
				task.clip_id = clipID ;
				task.timeLine = tl ;
				task.uniqueName = "AudioTask_StopSFX_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
			return null ;
		}
		
		/// <summary>
		/// Tasks the BGM.
		/// </summary>
		/// <returns>The BGM.</returns>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		/// <param name="sceneName">Scene name.</param>
		public static CutsceneAudioTask TaskBGM( CutsceneTimeLine tl ,
		                                         float startTime ,
		                                         string sceneName )
		{
			if( null != tl )
			{
				CutsceneAudioTask task = new CutsceneAudioTask() ;
				task.taskType = AudioTaskType.BGM ;
				task.startAt = startTime ;
				// For BGM the name field holds a scene name that is passed on to the sound
				// manager.
				task.clip_name = sceneName ;
				task.timeLine = tl ;
				task.uniqueName = "AudioTask_BGM_" + tl.taskCount ;
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Normal ) ;
				return task ;
			}
            return null;
		}
		
		/// <summary>
		/// Tasks the stop BGM.
		/// </summary>
		/// <returns>The stop BGM.</returns>
		/// <param name="tl">Tl.</param>
		/// <param name="startTime">Start time.</param>
		public static CutsceneAudioTask TaskStopBGM( CutsceneTimeLine tl ,
		                                             float startTime )
		{
			if( null != tl )
			{
				CutsceneAudioTask task = new CutsceneAudioTask() ;
				task.taskType = AudioTaskType.StopBGM ;
				task.startAt = startTime ;
                task.timeLine = tl;
				task.uniqueName = "AudioTask_StopBGM_" + tl.taskCount ;
				// Stopping music is queued at Low priority, unlike the other audio tasks, which
				// use Normal.
				tl.AddTask( task , (int)CutsceneTaskBase.TaskPriority.Low ) ;
				return task ;
			}
            return null;
		}

		/// <summary>
		/// Firstchar condition ready check.
		/// </summary>
		/// <returns><c>true</c>, if condition was checked, <c>false</c> otherwise.</returns>
		public override bool CheckValid()
		{
			switch( this.taskType )
			{
			case AudioTaskType.PerMake:
			case AudioTaskType.StopPerMake:
				// The object-bound types only need the transform here; a missing AudioSource is
				// skipped later in OnStart.
				if( obj_this != null )
				{
					return true ;
				}
				break ;
			case AudioTaskType.SFX:
            case AudioTaskType.StopSFX:
            case AudioTaskType.BGM:
            case AudioTaskType.StopBGM:
                // Id and name based types always pass, since the sound manager handles the lookup
                // at play time.
                return true;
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
			switch( this.taskType )
			{
			case AudioTaskType.PerMake:
				if( obj_this != null )
				{
					AudioSource _as = obj_this.GetComponent<AudioSource>() ;
					if( _as != null )
                    {
                        // The clip is set on the object's own AudioSource before the manager is
                        // asked to play that object, so the manager plays this clip.
                        _as.clip = QResourceManager.LoadAudioClip(clip_name);
                        QSoundManager.Instance.PlayAudioSourceOnObject(this.obj_this.gameObject, clip_vol, isLoop, is2D, false);
                    }
				}
				break ;
			case AudioTaskType.StopPerMake:
				if( obj_this != null )
				{
					AudioSource _as = obj_this.GetComponent<AudioSource>() ;
					if( _as != null )
					{
						_as.Stop() ;
					}
				}
				break ;
			case AudioTaskType.SFX:
				QSoundManager.Instance.PlaySfx(this.clip_id ,this.clip_vol , this.isLoop , this.is2D);
                break;
			case AudioTaskType.StopSFX:
                QSoundManager.Instance.StopSfx(this.clip_id);
				break ;
			case AudioTaskType.BGM:
                // The second argument is passed as 0; its meaning is decided by the sound manager.
                QSoundManager.Instance.PlayBgm(this.clip_name, 0);
				break ;
			case AudioTaskType.StopBGM:
                QSoundManager.Instance.StopBgm();
				break ;
			}
		}

        /// <summary>
        /// Empty override: the task does nothing while it runs after OnStart.
        /// </summary>
        protected override void OnProcess()
        {
        }
    }
}
