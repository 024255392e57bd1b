/*
 * Plays background music and pooled sound effects, and keeps the global on/off switches, volume
 * percentages and mute state applied to every live AudioSource. Background music runs on one
 * AudioSource added to this object. A track switch fades the old clip out with iTween, then loads,
 * plays and fades in the new one. A non-looping track schedules a timer that restores the previous
 * track. Sound effects are cached per config id in poolSfx, each with child GameObjects that are
 * reused once inactive. FixedUpdate2 must be driven each tick to deactivate finished effects and
 * destroy ones idle for sfxObjectLifeTime seconds. Init must run before the listener or
 * background-music methods, because they dereference bgmusic unguarded.
 */
namespace MELVERIX
{
    using UnityEngine;
    using System.Collections.Generic;

    [ExportToLua]
    public class QSoundManager : QBaseController
    {
        /// <summary>
        /// Seconds an effect object stays inactive before FixedUpdate2 destroys it. For example, a
        /// clip that ends at Time.time 10 is deactivated, then destroyed after 70 unless
        /// GetSfxObject reuses it first.
        /// </summary>
        private const float sfxObjectLifeTime = 60f;

        /// <summary>
        /// Static handle read by Destroy(); nothing shown assigns it.
        /// </summary>
        [ExportToLua]
        public static QSoundManager Instance;
        /// <summary>
        /// Both mute flags are set together by SetMute; _mute_sfx is also applied to every effect
        /// as soon as it starts playing.
        /// </summary>
        private bool _mute_bgm = false;
        private bool _mute_sfx = false;
        /// <summary>
        /// Master switch: IsBgmOn and IsSfxOn both report false while it is off, but their own
        /// flags keep their values.
        /// </summary>
        private bool _isSoundOn = true;
        /// <summary>
        /// Config id of the pet sound now playing, or -1; while it is non-negative, PlayPetSfx
        /// plays nothing new.
        /// </summary>
        private int _petSoundId = -1;
        [ExportToLua]
        public bool IsSoundOn
        {
            get
            {
                return _isSoundOn;
            }
            set
            {
                _isSoundOn = value;
            }
        }

        private bool _isBgmOn = true;
        /// <summary>
        /// Turning this off stops the music at once, and turning it back on resumes it. Only a
        /// change of the stored flag acts, so assigning the same value does nothing.
        /// </summary>
        [ExportToLua]
        public bool IsBgmOn
        {
            get
            {
                return _isBgmOn && _isSoundOn;
            }
            set
            {
                bool isOldOn = _isBgmOn;
                _isBgmOn = value;
                if (isOldOn && !value)
                {
                    this.StopBgm();
                }

                if (!isOldOn && value)
                {
                    this.ResumeBgm();
                }
            }
        }

        private bool _isSfxOn = true;
        /// <summary>
        /// Turning effects off stops every playing source before the flag changes. Turning them on
        /// again does not restart anything.
        /// </summary>
        [ExportToLua]
        public bool IsSfxOn
        {
            get
            {
                return _isSfxOn && _isSoundOn;
            }
            set
            {
                if (_isSfxOn && !value)
                {
                    this.StopAllSfx();
                }

                _isSfxOn = value;
            }
        }

        private float _bgmVolumePercent = 1.0f;
        /// <summary>
        /// Clamped to 0..1, then applied to the live source as percent times the track's config
        /// volume. For example, assigning 1.5 stores 1.0, and with a config volume of 0.8 the
        /// source plays at 0.8.
        /// </summary>
        [ExportToLua]
        public float BgmVolumePercent
        {
            get
            {
                return _bgmVolumePercent;
            }
            set
            {
                _bgmVolumePercent = value > 1.0f ? 1.0f : (value < 0f ? 0f : value);
                if (bgmusic != null && currentBgm != null)
                {
                    bgmusic.volume = _bgmVolumePercent * currentBgm.soundCfg[currentBgm.Index].Volume;
                }
            }
        }

        private float _sfxVolumePercent = 1.0f;
        /// <summary>
        /// Clamped to 0..1. Only sources that are playing at that moment are rescaled, to percent
        /// times their config volume; idle objects pick up the percent when PlayAudioSourceOnObject
        /// starts them.
        /// </summary>
        [ExportToLua]
        public float SfxVolumePercent
        {
            get
            {
                return _sfxVolumePercent;
            }
            set
            {
                _sfxVolumePercent = value > 1.0f ? 1.0f : (value < 0f ? 0f : value);
                foreach (KeyValuePair<int, AudioSourceInfo> pair in poolSfx)
                {
                    List<GameObject> listSfxObject = pair.Value.listSfxObject;
                    for (int k = 0; k < listSfxObject.Count; ++k)
                    {
                        AudioSource audioSource = listSfxObject[k].audio;
                        if (audioSource != null && audioSource.isPlaying)
                        {
                            audioSource.volume = _sfxVolumePercent * pair.Value.soundCfg.Volume;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 音效音乐监听器
        /// </summary>
        private AudioListener _listener = null;
        /// <summary>
        /// Lazily fetches the AudioListener on this object and forces it enabled on every read, so
        /// FixListener never sees a disabled listener.
        /// </summary>
        private AudioListener listener
        {
            get
            {
                if (_listener == null)
                {
                    _listener = gameObject.GetComponent<AudioListener> ();
                }

                if (!_listener.enabled)
                {
                    _listener .enabled = true;
                }
                return _listener;
            }
        }

        #region Background music

        /// <summary>
        /// Created by InitBgm; it stays null until Init runs.
        /// </summary>
        private AudioSource bgmusic = null;

        [ExportToLua]
        public AudioSource getBgmusicAudioSource()
        {
            return bgmusic;
        }

        /// <summary>
        /// 背景音乐播放状态
        /// </summary>
        private BackgroundMusicStruct currentBgm = null;
        /// <summary>
        /// Track that DoPlayBgm replaced most recently; ResumePrevBgm plays it again.
        /// </summary>
        private BackgroundMusicStruct prevBgm = null;

        public BackgroundMusicStruct GetCurrentBgm()
        {
            return currentBgm;
        }

        /// <summary>
        /// Checked by DoPlayBgm: a set isFadingIn makes it return after swapping currentBgm, and a
        /// set isFadingOut skips starting a new fade-out.
        /// </summary>
        private bool isFadingIn = false;
        private bool isFadingOut = false;

        #endregion

        /// <summary>
        /// 音效片段
        /// </summary>
        public class AudioSourceInfo
        {
            // 资源
            public AudioClip audioClip;
            /// <summary>
            /// Volume requested by the call that first loaded this clip.
            /// </summary>
            public float volume;
            public SoundCfg soundCfg;

            // 一个资源有时候引用多次
            public List<GameObject> listSfxObject;
            /// <summary>
            /// Parallel to listSfxObject: entry k is the time after which object k, if inactive, is
            /// destroyed.
            /// </summary>
            public List<float> listLifeTime;

            public AudioSourceInfo(AudioClip _audioClip, SoundCfg _soundCfg, float _volume)
            {
                audioClip = _audioClip;
                soundCfg = _soundCfg;
                volume = _volume;
                listSfxObject = new List<GameObject>();
                listLifeTime = new List<float>();
            }
        }

        /// <summary>
        /// Keyed by sound config id; one entry per clip, created on the first play and kept until
        /// ClearAllSfx.
        /// </summary>
        private readonly Dictionary<int, AudioSourceInfo> poolSfx = new Dictionary<int, AudioSourceInfo>();

        #region QBaseController Method

        public void Init()
        {
            if (_listener == null)
            {
                _listener = gameObject.AddComponent<AudioListener>();
            }

            // Missing keys default to 1, so sound is on for a fresh install. The setters guard
            // against a null bgmusic, which is why InitBgm can run last.
            IsSfxOn = 1 == QYSerializeData.GetInt("key_sfx_on", 1);
            IsBgmOn = 1 == QYSerializeData.GetInt("key_bgm_on", 1);

            SfxVolumePercent = QYSerializeData.GetFloat("key_sfx_volumn", 1f);
            BgmVolumePercent = QYSerializeData.GetFloat("key_bgm_volumn", 1f);

            // Creates the music AudioSource only now, after the stored settings have been applied
            // to the flags.
            this.InitBgm();
        }

        public void Clear()
        {
            this.ClearAllSfx();
            this.StopBgm();
        }

        /// <summary>
        /// Static entry point that tears down sound on the current Instance, if any. It leaves
        /// Instance itself assigned.
        /// </summary>
        public static void Destroy()
        {
            if (Instance != null)
            {
                Instance.Clear();
            }
        }

        [ExportToLua]
        public void SetMute(bool b)
        {
            _mute_bgm = b;
            _mute_sfx = b;
            if (bgmusic != null)
            {
                bgmusic.mute = _mute_bgm;
            }
            // Applies the mute to every pooled object, active or not, so reused objects start
            // muted too.
            foreach (KeyValuePair<int, AudioSourceInfo> pair in poolSfx)
            {
                List<GameObject> listSfxObject = pair.Value.listSfxObject;
                if (listSfxObject != null)
                {
                    for (int i = 0; i < listSfxObject.Count; ++i)
                    {
                        AudioSource audioSource = listSfxObject[i].audio;
                        if (audioSource != null)
                        {
                            audioSource.mute = _mute_sfx;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 通过 Scene 的 FixedUpdate 执行
        /// </summary>
        public void FixedUpdate2()
        {
            // Each object is either active (playing or just finished) or inactive and waiting for
            // reuse or expiry. Nothing is checked while effects are switched off, so finished
            // objects stay active until they are turned back on.
            if (!IsSfxOn)
            {
                return;
            }

            foreach (KeyValuePair<int, AudioSourceInfo> pair in poolSfx)
            {
                AudioSourceInfo info = pair.Value;
                List<GameObject> listSfxObject = info.listSfxObject;
                List<float> listLifeTime = info.listLifeTime;

                for (int k = 0; k < listSfxObject.Count; ++k)
                {
                    if (listSfxObject[k].activeSelf)
                    {
                        AudioSource audioSource = listSfxObject[k].audio;
                        // A finished clip frees its object for reuse and starts its idle
                        // countdown. If the clip was the tracked pet sound, the pet slot is
                        // released.
                        if (!audioSource.isPlaying)
                        {
                            if (_petSoundId == info.soundCfg.Id)
                            {
                                _petSoundId = -1;
                            }
                            listSfxObject[k].SetActive(false);
                            listLifeTime[k] = Time.time + sfxObjectLifeTime;
                        }
                    }
                    else
                    {
                        // The timestamp is read only while the object is inactive, so a stale
                        // value left from an earlier reuse is harmless.
                        if (Time.time > listLifeTime[k])
                        {
                            GameObject sfxObject = listSfxObject[k];
                            Destroy(sfxObject);
                            // The list entry and the lifetime entry are removed together to keep
                            // the two lists index-aligned. The --k re-examines the element that
                            // has moved into slot k.
                            listSfxObject.Remove(sfxObject);
                            listLifeTime.RemoveAt(k);
                            --k;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 将监听器挂到玩家节点下
        /// </summary>
        /// <param name="transPlayer">player's transform.</param>
        [ExportToLua]
        public void MoveListenerTo(Transform transPlayer)
        {
            // A null transform skips the reparenting, but the music and listener are still
            // repaired.
            if (transPlayer != null)
            {
                transform.parent = transPlayer;
                transform.LocalNormalize();
                // Offsets the player's local rotation, so that under a parent with no rotation of
                // its own the listener faces world identity.
                transform.localRotation = Quaternion.Inverse(transPlayer.localRotation);
                    
                if (IsBgmOn)
                {
                    bgmusic.volume = _bgmVolumePercent;
                    if (!bgmusic.playOnAwake)
                    {
                        bgmusic.playOnAwake = true;
                    }
                }
                else
                {
                    // Reached when either the music flag or the master switch is off. Assigning
                    // false while _isBgmOn is still true, with only _isSoundOn off, runs the
                    // setter's StopBgm.
                    bgmusic.volume = 0f;
                    IsBgmOn = false;
                }
            }
            FixListener();
        }

		[ExportToLua]
        public void MoveListenerToGlobal()
        {
            // Same music and listener handling as MoveListenerTo, but under the global scene node
            // instead of a player.
            transform.parent = QSceneManager.transGlobal;
            if (IsBgmOn)
            {
                bgmusic.volume = _bgmVolumePercent;
                if (!bgmusic.playOnAwake)
                {
                    bgmusic.playOnAwake = true;
                }
            }
            else
            {
                bgmusic.volume = 0f;
                IsBgmOn = false;
            }
            FixListener();
        }

        /// <summary>
        /// 初始化背景音乐
        /// </summary>
        private void InitBgm()
        {
            // 2D, looping source created on this object; playOnAwake starts false and is switched
            // on later by the listener moves.
            bgmusic = gameObject.AddComponent<AudioSource>();
            bgmusic.playOnAwake = false;
            bgmusic.loop = true;
            bgmusic.panLevel = 0;
            bgmusic.pan = 0;
        }

        /// <summary>
        /// 确保监听器和背景音乐可用
        /// </summary>
        private void FixListener()
        {
            // Re-enables the listener, the music source and its GameObject before any track is
            // played.
            if (!listener.enabled)
            {
                listener.enabled = true;
            }
            if (!bgmusic.enabled)
            {
                bgmusic.enabled = true;
            }
            if (!bgmusic.gameObject.activeInHierarchy)
            {
                bgmusic.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 播放背景音乐
        /// </summary>
        /// <param name="sceneName">SceneName Or Scene UID</param>
		[ExportToLua]
        public void PlayBgm(string sceneName, int battleEffectCfgId = 0)
        {
            // A non-zero battleEffectCfgId picks the track from the battle effect table; otherwise
            // the scene name is looked up.
            BackgroundMusicStruct bgm;
            if (battleEffectCfgId == 0)
            {
                bgm = BackgroundMusicCfg.GetBgmBySceneName(sceneName);
            }
            else
            {
                bgm = BattleEffectCfg.BackgroundMusic[battleEffectCfgId];
            }
            if (bgm == null)
            {
                return;
            }

            // Picks the first entry whose probability times 100 is at least a roll of 0..99. With
            // probabilities [0.3, 1.0] and a roll of 50: 50 <= 30 fails, 50 <= 100 passes, so the
            // index is 1. If no entry passes, index stays -1 and bgm keeps its earlier Index.
            int random = UnityEngine.Random.Range(0, 100);
            // Converts the integer roll to a float of the same value, e.g. 50 becomes 50.0.
            float p = float.Parse(random.ToString());
            int index = -1;
            for (int i = 0; i < bgm.soundCfg.Length && i < bgm.probability.Length; i++)
            {
                if (p <= bgm.probability[i] * 100)
                {
                    index = i;
                    break;
                }
            }
            
            // 是否需要播放音乐
            bool isNeedPlay = true;
            if (currentBgm != null && index>=0)
            {
                // A current file name that ends with the chosen file name counts as the same
                // track, so no restart is requested.
                if (currentBgm.soundCfg[currentBgm.Index].Filename.EndsWith(bgm.soundCfg[index].Filename))
                {
                    isNeedPlay = false;
                }
                else if (currentBgm.soundCfg[currentBgm.Index] == bgm.soundCfg[index])
                {
                    // Same config object as the playing one: the index on bgm is left as it is.
                    prevBgm = currentBgm;
                }
                else
                {
                    bgm.Index = index;
                    prevBgm = currentBgm;
                }
            }
            
            else if (index >= 0)
            {
                bgm.Index = index;
            }

            // Even the same track is replayed when the source has stopped, for example after
            // StopBgm.
            if (isNeedPlay || !IsBGMPlaying())
            {
                DoPlayBgm(bgm);
            }
        }

		[ExportToLua]
        public bool IsBGMPlaying()
        {
            return bgmusic != null && bgmusic.isPlaying;
        }

        /// <summary>
        /// 清除当前背景音乐Struct（重新进入场景相同背景音乐）
        /// </summary>
		[ExportToLua]
		public void ClearCurrentBgm()
		{
			// Without a currentBgm, PlayBgm skips its same-track check, so re-entering a scene
			// restarts even an identical track.
			currentBgm = null;
		}

        /// <summary>
        /// 停止播放背景音乐
        /// </summary>
		[ExportToLua]
        public void StopBgm()
        {
			// Stops playback but keeps currentBgm, so ResumeBgm can restart the same track.
			if (bgmusic != null) 
			{
				bgmusic.Stop();
			}
        }

        /// <summary>
        /// 恢复播放背景音乐
        /// </summary>
		[ExportToLua]
        public void ResumeBgm()
        {
            // Without a remembered track, falls back to the music of the scene being loaded.
            if (currentBgm != null)
            {
                DoPlayBgm(currentBgm);
            }
            else
            {
                this.PlayBgm(QYGlobalData.Instance.WillLoadSceneName);
            }
        }

        /// <summary>
        /// 恢复播放上一个背景音乐
        /// </summary>
		[ExportToLua]
        public void ResumePrevBgm(object param)
        {
            // Called by the end-of-track timer with an empty string, or directly with a scene
            // name. Any pending end-of-track timer is cancelled first.
            string sceneName = (string)param;
            QEventCenter.Instance.RemoveTimerEvent(QEventType.PlaySceneEndBGM);

            // Previous and current point to the same config entry, so switching would replay the
            // same track; the previous one is dropped instead.
            if (prevBgm != null && currentBgm != null && currentBgm.soundCfg[currentBgm.Index] == prevBgm.soundCfg[prevBgm.Index])
            {
                prevBgm = null;
                return;
            }
            // A non-empty scene name that differs from the current track's scene leaves the music
            // alone; an empty name skips this check.
            if (sceneName.Length > 0 && currentBgm != null)
            {
                if (currentBgm.SceneName != sceneName)
                {
                    return;
                }
            }
            // DoPlayBgm moves currentBgm into prevBgm, so calling this twice alternates between
            // the two tracks.
            if (prevBgm != null)
            {
                DoPlayBgm(prevBgm);
            }
        }

        /// <summary>
        /// 切换场景背景音乐
        /// </summary>
        /// <param name="bgm">背景音乐</param>
        private void DoPlayBgm(BackgroundMusicStruct bgm)
        {
            // Does nothing while music is off, so currentBgm and prevBgm are not updated either.
            if (!IsBgmOn)
            {
                return;
            }
            this.FixListener();

            // currentBgm is replaced before the fade starts, so FinishFadeOutBgm, whenever it
            // runs, loads the new track.
            prevBgm = currentBgm;
            BackgroundMusicStruct oldCurrentBgm = currentBgm;
            currentBgm = bgm;
            if (isFadingIn)
                return;

            if (!isFadingOut)
            {
                if (oldCurrentBgm != null)
                {
                    // Fade-out length comes from the outgoing track's selected entry; with no
                    // previous track the new clip starts at once.
                    float fadeOutTime = oldCurrentBgm.fadeOutTime[oldCurrentBgm.Index];
                    // The oncomplete callback fires once at the end of the fade, so
                    // FinishFadeOutBgm, and with it the clip load and Play, runs a single time.
                    iTween.AudioTo(gameObject, iTween.Hash(
                        "volume", 0f,
                        "time", fadeOutTime,
                        "easetype", iTween.EaseType.easeOutExpo,
                        "oncomplete", (System.Action<object>)((o) => {
                        FinishFadeOutBgm();
                    })
                    ));
                }
                else
                {
                    FinishFadeOutBgm();
                }
            }
        }

        private void FinishFadeOutBgm()
        {
            // Guards against a missing config array or an Index left outside its range, for
            // example -1.
            if (currentBgm != null
                && currentBgm.soundCfg != null
                && currentBgm.Index < currentBgm.soundCfg.Length
                && currentBgm.Index >= 0)
            {
                AudioClip clip = QResourceManager.LoadAudioClip(currentBgm.soundCfg[currentBgm.Index].Filename);
                if (clip != null)
                {
                    bgmusic.clip = clip;
                    // Loop mode is set per selected entry, not per track.
                    bgmusic.loop = currentBgm.IsLoop[currentBgm.Index];
                    bgmusic.Play();

                    // Target volume for the fade-in. For example, a percent of 0.5 and a config
                    // volume of 0.8 give 0.4.
                    float volume = BgmVolumePercent * currentBgm.soundCfg[currentBgm.Index].Volume;
                    float fadeInTime = currentBgm.fadeInTime[currentBgm.Index];

                    // The clip starts at whatever volume the fade-out left and rises to the
                    // target.
                    iTween.AudioTo(gameObject, iTween.Hash(
                        "volume", volume,
                        "time", fadeInTime,
                        "easetype", iTween.EaseType.easeOutExpo,
                        "oncomplete", (System.Action<object>)((o) => {
                        FinishFadeInBgm();
                    })
                    ));

                    if (!bgmusic.loop)
                    {
                        // One-shot timer that hands back to the previous track, timed so its
                        // fade-out starts before the clip ends. For example, a 120 s clip with a 2
                        // s fade-out fires after 118 s, passing an empty scene name.
                        QEventCenter.Instance.SendTimerHandlerEvent(
                            QEventType.PlaySceneEndBGM,
                            ResumePrevBgm,
                            string.Empty,
                            clip.length - currentBgm.fadeOutTime[currentBgm.Index],
                            1);
                    }
                }
            }
        }

        private void FinishFadeInBgm()
        {
            if (bgmusic != null && currentBgm != null)
            {
                // Reapplies the exact target in case the volume percent changed while the fade was
                // running.
                bgmusic.volume = BgmVolumePercent * currentBgm.soundCfg[currentBgm.Index].Volume;
            }
        }

        /// <summary>
        /// 暂停当前所有音效片段的播放
        /// </summary>
		[ExportToLua]
        public void StopAllSfx()
        {
            // Stops playback only; the objects stay active until FixedUpdate2 sees they are no
            // longer playing.
            foreach (KeyValuePair<int, AudioSourceInfo> pair in poolSfx)
            {
                List<GameObject> listSfxObject = pair.Value.listSfxObject;
                for (int k = 0; k < listSfxObject.Count; ++k)
                {
                    AudioSource audioSource = listSfxObject[k].audio;
                    if (audioSource != null && audioSource.isPlaying)
                    {
                        audioSource.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// 暂停当前音效片段的播放
        /// </summary>
		[ExportToLua]
        public void StopSfx(int id)
        {
            // Unknown ids are ignored.
            if (poolSfx.ContainsKey(id))
            {
                AudioSourceInfo audioSourceInfo = poolSfx[id];
                List<GameObject> listSfxObject = audioSourceInfo.listSfxObject;
                for (int k = 0; k < listSfxObject.Count; ++k)
                {
                    AudioSource audioSource = listSfxObject[k].audio;
                    if (audioSource != null && audioSource.isPlaying)
                    {
                        audioSource.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// 清空当前所有音效片段
        /// </summary>
		[ExportToLua]
        public void ClearAllSfx()
        {
            // Destroys every effect object, including ones still playing, and forgets all cached
            // clips.
            foreach (KeyValuePair<int, AudioSourceInfo> pair in poolSfx)
            {
                AudioSourceInfo info = pair.Value;
                List<GameObject> listSfxObject = info.listSfxObject;
                for (int k = 0; k < listSfxObject.Count; ++k)
                {
                    GameObject temp = listSfxObject[k];
                    Destroy(temp);
                }
                info.listSfxObject.Clear();
                info.listLifeTime.Clear();
            }
            poolSfx.Clear();
            // Releases the pet slot as well, since its object no longer exists.
            _petSoundId = -1;
        }

        [ExportToLua]
        public void PlaySfx(int clipID, float volume = 1f, bool isLoop = false, bool is2D = true)
        {
            // Ids of zero or below are never looked up.
            if (!IsSfxOn || clipID <= 0)
            {
                return;
            }

            SoundCfg sound = CfgManager.GetConfigById<SoundCfg>(clipID, true);
            if (sound == null)
            {
                return;
            }

            AudioSourceInfo info = null;
            // The clip is loaded once per id. A failed load adds no entry, so the next call tries
            // again.
            if (!poolSfx.TryGetValue(clipID, out info))
            {
                AudioClip audioClip = QResourceManager.LoadAudioClip(sound.Filename);
                if (audioClip != null)
                {
                    info = new AudioSourceInfo(audioClip, sound, volume);
                    poolSfx.Add(clipID, info);
                }
            }

            if (info != null)
            {
                GameObject obj = GetSfxObject(info);
                // The final volume is the call volume times the config volume;
                // PlayAudioSourceOnObject then multiplies in the sfx percent. For example, 0.5
                // times 0.8 times a 0.5 percent gives 0.2. A config SpeedUp of 1 makes the pitch
                // follow time scale.
                PlayAudioSourceOnObject(obj, volume * sound.Volume, isLoop, is2D, sound.SpeedUp == 1);
            }
        }

        [ExportToLua]
        public void PlayPetSfx(int petDescId)
        {
            PetDescCfg cfg = CfgManager.GetConfigById<PetDescCfg>(petDescId, false);
            if (cfg == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(cfg.Sound))
            {
                // The pet's sound field is a ';'-separated list of config ids, and one is picked
                // at random.
                string[] strSoundIds = cfg.Sound.Split(new char[]{';'});
                if (strSoundIds.Length > 0)
                {
                    int index = UnityEngine.Random.Range(0, strSoundIds.Length);
                    int id;
                    // An entry that does not parse leaves id at 0, which the next check rejects.
                    int.TryParse (strSoundIds[index], out id);
                    // A new pet sound starts only when the pet slot is free.
                    if (id > 0 && _petSoundId < 0)
                    {
                        PlaySfx(id);
                        // The slot is claimed only if the sound really entered the pool, i.e.
                        // effects were on and the clip loaded.
                        if (IsSfxOn && poolSfx.ContainsKey(id))
                        {
                            _petSoundId = id;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a prepared, active object with its clip set but not playing; the caller starts
        /// it, e.g. with PlayAudioSourceOnObject. Unlike PlaySfx, it does not check whether effects
        /// are on.
        /// </summary>
        public GameObject GetSceneSfx(SoundCfg cfg, float volume)
        {
            AudioSourceInfo audioSourceInfo = null;
            if (!poolSfx.TryGetValue(cfg.Id, out audioSourceInfo))
            {
                AudioClip audioClip = QResourceManager.LoadAudioClip(cfg.Filename);
                if (audioClip != null)
                {
                    audioSourceInfo = new AudioSourceInfo(audioClip, cfg, volume);
                    poolSfx.Add(cfg.Id, audioSourceInfo);
                }
            }

            if (audioSourceInfo != null)
            {
                GameObject obj = GetSfxObject(audioSourceInfo);
                return obj;
            }

            return null;
        }

		public void PlayAudioSourceOnObject(GameObject sfxObject, float volume, bool isLoop, bool is2D, bool useScale = false)
		{
			// Objects without an AudioSource are ignored.
			if (sfxObject == null || sfxObject.audio == null)
			{
				return;
			}
			AudioSource audioSource = sfxObject.audio;
			if (useScale)
			{
				float speed = Time.timeScale;
				// Pitch changes only when time scale differs from 1 by more than 0.01. A reused
				// object had its pitch reset to 1 by ResetAudioSource.
				if (Mathf.Abs(speed - 1f) > 0.01)
				{
					audioSource.pitch = speed;
				}
			}
			audioSource.volume = volume * _sfxVolumePercent;
			audioSource.loop = isLoop;
			// panLevel 0 plays the clip flat, with no position; 1 makes it fully positional.
			audioSource.panLevel = is2D ? 0f : 1f;

			audioSource.Play();
            // Mute is applied after Play so a new effect follows SetMute's state.
            audioSource.mute = _mute_sfx;
		}

        /// <summary>
        /// Inactive means the object is free. Reuse reactivates it through ResetAudioSource and
        /// reassigns the clip.
        /// </summary>
        private GameObject GetSfxObject(AudioSourceInfo audioSourceInfo)
        {
            if (audioSourceInfo == null || audioSourceInfo.audioClip == null)
            {
                return null;
            }

            List<GameObject> listSfxObject = audioSourceInfo.listSfxObject;
            for (int k = 0; k < listSfxObject.Count; ++k)
            {
                GameObject obj = listSfxObject[k];

                if (!obj.activeSelf)
                {
                    this.ResetAudioSource(obj);
                    obj.audio.clip = audioSourceInfo.audioClip;
                    return obj;
                }
            }

            // No free object exists for this clip, so another one is created, letting the same
            // clip overlap with itself.
            return this.AddSfxObject(audioSourceInfo);
        }

        private GameObject AddSfxObject(AudioSourceInfo audioSourceInfo)
        {
            if (audioSourceInfo == null || audioSourceInfo.audioClip == null)
            {
                return null;
            }

            // Created with an AudioSource component and named after the clip.
            GameObject newSfxObject = new GameObject("Sfx-[" + audioSourceInfo.audioClip.name + "]",typeof(AudioSource));
            this.ResetAudioSource(newSfxObject);
            // Parented under this object, so effect objects move with the listener.
            newSfxObject.transform.parent = transform;
            newSfxObject.audio.clip = audioSourceInfo.audioClip;

            audioSourceInfo.listSfxObject.Add(newSfxObject);
            // Adds a placeholder lifetime to keep the lifetime list the same length as the object
            // list; it is replaced when the clip finishes.
            audioSourceInfo.listLifeTime.Add(0f);

            return newSfxObject;
        }

        /// <summary>
        /// 重置GameObejct
        /// </summary>
        private void ResetAudioSource(GameObject sfxObject)
        {
            if (sfxObject == null || sfxObject.audio == null)
            {
                return;
            }

            // Activation marks the object as in use, so FixedUpdate2 treats it as playing until
            // the source stops.
            sfxObject.SetActive(true);
            AudioSource audio = sfxObject.audio;
            audio.clip = null;
            audio.volume = 1f;
            audio.pitch = 1f;
            audio.loop = false;
            audio.panLevel = 1;
            audio.pan = 0;
        }
    }
}
