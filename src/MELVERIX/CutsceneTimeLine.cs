/*
 * Runs one cutscene from a named script. ParseScript clears any earlier run, seeds the transform
 * cache with reserved names and runs a CutsceneScript against this timeline. AddTask files each
 * task into a main, finish or sub list by the script's current step, and the Create and Cache
 * methods spawn or look up scene objects and record them by a unique name. After PlayCutscene,
 * Update advances the clock and processes every task whose start time has passed. The cutscene
 * stops when a set length runs out or no main task is left alive. StopCutscene then runs the
 * finish tasks, restores the camera, releases everything the run created and destroys this
 * GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class CutsceneTimeLine : MonoBehaviour
    {
        public bool isPlaying;
        public bool paused;
        public bool useRealTime;
        /// <summary>
        /// When positive, the cutscene stops once time passes it; at zero or below, it ends only
        /// when no main task is left alive.
        /// </summary>
        public float lengthOfTime;
        /// <summary>
        /// Advances by CutsceneManager.GetDeltaTime(useRealTime) on each playing, unpaused frame
        /// and is compared with each task's startAt.
        /// </summary>
        public float time;
        /// <summary>
        /// Accumulates unscaled frame time under the same playing and unpaused condition, whatever
        /// useRealTime is set to.
        /// </summary>
        public float realTime;

        public string uniqueName = string.Empty;
        /// <summary>
        /// CutsceneUIController reads this when it initialises, to show or hide its skip button.
        /// </summary>
        public bool canSkip = true;
        /// <summary>
        /// The camera the cutscene renders with. SwitchCamera disables the previous one, and
        /// CutsceneUIController copies this value to its title labels every frame.
        /// </summary>
        public Camera activeCamera;

        private CutsceneScript m_script;
        /// <summary>
        /// Main tasks: processed every frame, and while any of them is alive the cutscene keeps
        /// running when lengthOfTime is not set.
        /// </summary>
        private List<CutsceneTaskBase> _taskList = new List<CutsceneTaskBase>();
        /// <summary>
        /// Finish tasks: not processed during playback; OnStop processes each live one once.
        /// </summary>
        private List<CutsceneTaskBase> _taskOnFinish = new List<CutsceneTaskBase>();
        /// <summary>
        /// Sub tasks: processed every frame like main tasks, but they do not count toward keeping
        /// the cutscene alive.
        /// </summary>
        private List<CutsceneTaskBase> _taskSub = new List<CutsceneTaskBase>();

        /// <summary>
        /// Base for every relative scene path. It is set from sceneRoot in PreParse and can be
        /// moved by ReRoot, so later relative lookups resolve under the new root.
        /// </summary>
        private Transform m_sceneRoot;
        /// <summary>
        /// Maps a unique name to a transform. The first registration of a name wins, and an entry
        /// may hold null when the lookup that created it found nothing.
        /// </summary>
        private Dictionary<string, Transform> _cachedTransforms = new Dictionary<string, Transform>();

        /// <summary>
        /// Pairs of asset name and object that ClearData destroys; the name is what it passes to
        /// the bundle unload when scene bundles are in use.
        /// </summary>
        private List<KeyValuePair<string, GameObject>> _createdGameObjects = new List<KeyValuePair<string, GameObject>>();
        private List<KeyValuePair<string, GameObject>> _createdFx = new List<KeyValuePair<string, GameObject>>();
        /// <summary>
        /// Actors spawned for this cutscene; ClearData hands each back to
        /// QActorManager.ReleaseActor.
        /// </summary>
        private List<ActorBase> _createActorBase = new List<ActorBase>();
        private List<GameObject> _createdShadows = new List<GameObject>();
        /// <summary>
        /// Filled through _CacheCharacterTitle and read by CutsceneUIController, which builds one
        /// floating label per entry.
        /// </summary>
        public Dictionary<string, CutsceneCharacterTitle> _cachedAllCharacterTitle = new Dictionary<string, CutsceneCharacterTitle>();
        public CutsceneTempMessage tempMessage;
        public int taskCount
        {
            get
            {
                return _taskList.Count;
            }
        }

        /// <summary>
        /// Overwritten with the name and arguments of the latest command that sets it.
        /// </summary>
        public string debug_lastCommand = string.Empty;

        /// <summary>
        /// The topmost transform above the current scene root that QSceneManager reports, or null
        /// when there is none. PreParse reads it once per parse, and later code works from
        /// m_sceneRoot.
        /// </summary>
        Transform sceneRoot
        {
            get
            {
                if (QSceneManager.Instance.GetCurrentSceneRoot() != null)
                    return QSceneManager.Instance.GetCurrentSceneRoot().root;
                else
                    return null;
            }
        }

        /// <summary>
        /// Replaces any earlier message; only the most recent type and data are kept.
        /// </summary>
        public void SetTempMessage(int type, object data)
        {
            tempMessage = new CutsceneTempMessage
            {
                msgType = type,
                data = data
            };
        }
        /// <summary>
        /// Starts in a stopped state with no camera until PlayCutscene and OnPlay set one.
        /// </summary>
        void Awake()
        {
            time = 0;
            realTime = 0;
            isPlaying = false;
            paused = false;
            activeCamera = null;
        }
        void OnEnable()
        {
        }
        void OnDisable()
        {
        }

        /// <summary>
        /// Releases spawned actors and objects even when this component is destroyed without
        /// StopCutscene.
        /// </summary>
        void OnDestroy()
        {
            ClearData();
        }


        /// <summary>
        /// ClearData must run first because Dictionary.Add throws on a duplicate key, and the three
        /// reserved names are added again on every parse. When a current map exists, its player's
        /// actor instance is dereferenced directly, so that actor must already be spawned.
        /// </summary>
        void PreParse()
        {
            ClearData();
            m_sceneRoot = sceneRoot;
            _cachedTransforms.Add("_Scene_Root", m_sceneRoot);

            QMapController mc = QYGlobalData.Instance.CurrentMap;            
            if (mc != null)
            {
                _cachedTransforms.Add("_Player_Actor", mc.player.actorBase.Instance.transform);
            }
            if (Camera.main != null)
            {
                _cachedTransforms.Add("_Player_Camera", Camera.main.transform);
            }
        }

        void AfterParse()
        {
        }

        /// <summary>
        /// Order matters: the cache and scene root are ready before the script runs, and a failed
        /// run calls ClearData so anything the script created before failing is released. A new
        /// script replaces the old one only after PreParse has destroyed the old one.
        /// </summary>
        public bool ParseScript(string scriptName)
        {
            PreParse();
            m_script = new CutsceneScript();
            m_script.Init();
            AfterParse();
            bool ret =  m_script.RunScript(this, scriptName);
            if (!ret)
            {
                ClearData();
            }

            return ret;
        }

        /// <summary>
        /// The type is a bitmask of the script steps in which this task may appear, and the
        /// script's curStepMask selects the list. For example, type 6 (bits 2 and 4) during step
        /// mask 4 gives 6 &amp; 4 = 4, so the task goes to _taskOnFinish; during mask 8 it gives 0,
        /// so the task is reported and dropped. A task is dropped silently when no script is loaded
        /// or CheckValid fails, and a mask other than 2, 4 or 8 that passes the check adds the task
        /// to no list.
        /// </summary>
        public void AddTask(CutsceneTaskBase tk, byte type)
        {
            debug_lastCommand = "Add Task " + tk.uniqueName;

            if (m_script != null && tk.CheckValid())
            {
                bool ok = false;
                int m = m_script.curStepMask;
                // ok is true when the task's allowed bits do not include the current step, which
                // is the case that gets rejected.
                ok = (type & m) == 0;
                if (ok)
                {
                    CutsceneManager.ShowError(tk.uniqueName + " should not apear in " + m_script.curStep + ", task ignored.");
                    return;
                }
                switch (m)
                {
                    case 2:
                        _taskList.Add(tk);
                        break;
                    case 4:
                        _taskOnFinish.Add(tk);
                        break;
                    case 8:
                        _taskSub.Add(tk);
                        break;
                }
            }

        }

        /// <summary>
        /// Resets the clock and flags, destroys the script, and empties the task lists and both
        /// caches. It then destroys shadows, releases actors, and destroys created objects and FX,
        /// unloading their bundles when bundle loading is configured. It is called from PreParse, a
        /// failed parse, StopCutscene and OnDestroy, so a second call has to find everything
        /// already empty and do nothing.
        /// </summary>
        void ClearData()
        {
            time = 0;
            realTime = 0;
            isPlaying = false;
            paused = false;
            if (m_script != null)
            {
                m_script.Destroy();
                m_script = null;
            }
            _taskList.Clear();
            _taskOnFinish.Clear();
            _taskSub.Clear();

            _cachedTransforms.Clear();
            _cachedAllCharacterTitle.Clear();

            for (int ns = 0; ns < _createdShadows.Count; ++ns)
            {
                if (_createdShadows[ns] != null)
                {
                    Object.Destroy(_createdShadows[ns]);
                }
            }
            _createdShadows.Clear();

            int NumActorBase_Count = _createActorBase.Count;
            for (int i = 0; i < NumActorBase_Count; ++i)
            {
                QActorManager.Instance.ReleaseActor(_createActorBase[i]);
            }
            _createActorBase.Clear();

            // The bundle unload runs for every entry even when its object has already been
            // destroyed, so each recorded name gets exactly one unload call here.
            int NumGameObject_Count = _createdGameObjects.Count;
            for (int ng = 0; ng < NumGameObject_Count; ++ng)
            {
                KeyValuePair<string, GameObject> kv = _createdGameObjects[ng];
                if (kv.Value != null)
                {
                    Object.Destroy(kv.Value);
                }
                if (GameConfig.UseABScene)
                {
                    QResourceManager.Instance.UnloadWithDeps(kv.Key, QAssetBundleType.Scene, false, false);
                }
            }
            _createdGameObjects.Clear();

            int NumFx_Count = _createdFx.Count;
            for (int nf = 0; nf < NumFx_Count; ++nf)
            {
                KeyValuePair<string, GameObject> kv = _createdFx[nf];
                if (kv.Value != null)
                {
                    Object.Destroy(kv.Value);
                }
                if (GameConfig.UseABFx)
                {
                    QResourceManager.Instance.UnloadWithDeps(kv.Key, QAssetBundleType.FX, false, false);
                }
            }
            _createdFx.Clear();
        }


        /// <summary>
        /// isPlaying is set before the manager is notified and before OnPlay picks the camera. If
        /// no main task exists and lengthOfTime is zero, the next Update stops the cutscene again.
        /// </summary>
        public void PlayCutscene()
        {
            isPlaying = true;
            CutsceneManager.Instance.OnStartCutscene(this);
            OnPlay();
            enabled = true;
        }
        /// <summary>
        /// The isPlaying guard makes a second call do nothing. OnStop has to run before ClearData,
        /// because ClearData empties _taskOnFinish and the finish tasks would never run. Because
        /// the GameObject is destroyed, a timeline is not reused after stopping.
        /// </summary>
        public void StopCutscene()
        {
            if (isPlaying)
            {
                isPlaying = false;
                OnStop();
                ClearData();
                CutsceneManager.Instance.OnStopCutscene(this);
                enabled = false;

                //destroy self
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// A name that is already cached keeps its first transform, and a later call with the same
        /// name is ignored. A null transform is stored like any other.
        /// </summary>
        void _CacheTransform(string uniqueName, Transform t)
        {
            if (_cachedTransforms.ContainsKey(uniqueName) == false)
            {
                _cachedTransforms.Add(uniqueName, t);
            }
        }

        /// <summary>
        /// Returns null both for an unknown name and for a name cached as null.
        /// </summary>
        Transform _GetCachedTransform(string uniqueName)
        {
            if (_cachedTransforms.ContainsKey(uniqueName))
            {
                return _cachedTransforms[uniqueName];
            }
            return null;
        }

        /// <summary>
        /// Creates the title with no instance; CreateMainCharacter or CreateCoCharacter fills in
        /// the instance when a character with the same name is spawned afterwards.
        /// </summary>
        public void _CacheCharacterTitle(string uniqueName, string title)
        {
            if (_cachedAllCharacterTitle.ContainsKey(uniqueName) == false)
            {
                _cachedAllCharacterTitle.Add(uniqueName, new CutsceneCharacterTitle
                {
                    title = title
                });
            }
        }

        public CutsceneCharacterTitle _GetCacheCharacterTitle(string uniqueName)
        {
            if (_cachedAllCharacterTitle.ContainsKey(uniqueName))
            {
                return _cachedAllCharacterTitle[uniqueName];
            }
            return null;
        }

        /// <summary>
        /// Resolves the path under the current m_sceneRoot, which ReRoot may have moved away from
        /// the scene's actual root.
        /// </summary>
        public Transform FindInSceneRoot(string scenePath)
        {
            if (m_sceneRoot != null)
            {
                return m_sceneRoot.Find(scenePath);
            }
            return null;
        }

        /// <summary>
        /// Registers an object created elsewhere so that ClearData destroys it and unloads strName
        /// as an FX bundle, or as a scene bundle for any other type. A null object is ignored.
        /// </summary>
        public void AnnounceCreatedObject(string strName,GameObject g, QAssetBundleType abType)
        {
            if (g != null)
            {
                if (abType == QAssetBundleType.FX)
                    _createdFx.Add(new KeyValuePair<string, GameObject>(strName, g));
                else
                    _createdGameObjects.Add(new KeyValuePair<string, GameObject>(strName, g));
            }
        }
        public Transform GetCachedTransform(string uniqueName)
        {
            return _GetCachedTransform(uniqueName);
        }

        /// <summary>
        /// A path with a leading slash starts from a top-level object. For "/Env/Props/Lamp" the
        /// split gives "", "Env", "Props", "Lamp"; GameObject.Find("/Env") supplies the start and
        /// the rest is searched under it. "/Env" alone roots at Env itself. A path without a
        /// leading slash resolves under the current root, so successive relative ReRoots nest. When
        /// nothing is found, a warning is logged and the old root stays.
        /// </summary>
        public void ReRoot(string path)
        {
            debug_lastCommand = "ReRoot " + path;

            Transform r = null;
            string[] pp = path.Split(new char[] { '/' });
            if (pp.Length>1 && pp[0] == string.Empty)//like /A/B/C
            {
                var sp = GameObject.Find("/" + pp[1]);
                if (sp != null)
                {
                    r = sp.transform;
                    if (pp.Length>2)
                    {
                        // For /A/B/C, pp[0] is empty, so this passes "B/C" (the path after the
                        // top object's name) to Find on A. Keep this behavior in mind before changing
                        // the path handling.
                        r = r.Find(path.Substring(pp[0].Length + pp[1].Length + 2));
                    }
                }
            }
            else//like A/B/C
            {
                r = FindInSceneRoot(path);
            }
            if (r == null)
            {
                Debug.LogWarning("ReRoot " + path + " not found");
            }
            else
            {
                m_sceneRoot = r;
            }
        }
        /// <summary>
        /// The name is cached even when the path is not found, so it stays bound to null for the
        /// rest of the run. If the name is already taken, the call still returns the newly found
        /// transform but leaves the old cache entry in place.
        /// </summary>
        public Transform CacheObject(string uniqueName, string scenePath)
        {
            debug_lastCommand = "CacheObject "+uniqueName + ", "+scenePath;

            // Unity's bool conversion is also false for a root whose object has been destroyed.
            if (m_sceneRoot)
            {
                Transform t =  m_sceneRoot.Find(scenePath);
                _CacheTransform(uniqueName, t);
                if (t == null)
                {
                    Debug.LogWarning(scenePath + " not Found!!! At "+m_sceneRoot.name);
                }
                return t;
            }
            else
            {
                Debug.LogWarning("m_sceneRoot==null");
            }
            return null;
        }
        /// <summary>
        /// The target must be a name that is already cached; the child path is searched under that
        /// transform. An unknown target returns null and caches nothing.
        /// </summary>
        public Transform CacheChildObject(string uniqueName,string target, string childPath)
        {
            debug_lastCommand = "CacheChildObject " + target + ", " + childPath;

            Transform t = GetCachedTransform(target);
            if (t != null)
            {
                Transform tt = t.Find(childPath);
                _CacheTransform(uniqueName, tt);
                return tt;
            }
            return null;
        }
        /// <summary>
        /// Works only when the cached target carries a QActorController; otherwise it returns null
        /// and leaves the name uncached.
        /// </summary>
        public Transform CacheActorBone(string uniqueName, string target, string boneName)
        {
            debug_lastCommand = "CacheActorBone " + target + ", " + boneName;

            Transform t = GetCachedTransform(target);
            if (t != null)
            {
                QActorController qac = t.GetComponent<QActorController>();
                if (qac)
                {
                    Transform tt = qac.GetBoneTransform(boneName);
                    _CacheTransform(uniqueName, tt);
                    return tt;
                }
            }
            return null;
        }
        /// <summary>
        /// Loads from a scene asset bundle or from Resources under "Cutscene/". The object is
        /// renamed to its unique name and left inactive. If scenePath is not found, the parent
        /// becomes null and the object sits at the top level. It is recorded under prefabName for
        /// the later unload, and a failed load records nothing.
        /// </summary>
        public void CreateObject(string uniqueName, string prefabName, string scenePath)
        {
            debug_lastCommand = "CreateObject " + prefabName + ", " + scenePath;

            GameObject g = null;
            if (GameConfig.UseABScene)
            {
                g = QResourceManager.Instance.LoadMainAssetBundleWithDeps(prefabName, QAssetBundleType.Scene);
            }
            else
            {
                g = QResourceManager.LoadResource("Cutscene/" + prefabName);
            }
            if (g != null)
            {
                g.name = uniqueName;
                g.SetActive(false);

                Transform gt = g.transform;
                gt.parent = FindInSceneRoot(scenePath);
                gt.LocalNormalize();

                _CacheTransform(uniqueName, gt);

                _createdGameObjects.Add(new KeyValuePair<string, GameObject>(prefabName, g));
            }
        }
        /// <summary>
        /// Any nonzero hasShadow asks CreateHero for a shadow. The actor is scaled with its
        /// effects, given a CutsceneCharacter for PlayAction, placed at the origin of the scenePath
        /// parent on the player layer, recorded for release and left inactive.
        /// </summary>
        public void CreateMainCharacter(string uniqueName, string scenePath, int professionID, int clothesID, int isBattle, int weaponID, int hasShadow, float scale)
        {
            debug_lastCommand = "CreateMainCharacter, " + scenePath + ", " + professionID;

            ActorBase ab = QActorManager.Instance.CreateHero(professionID, clothesID, weaponID, isBattle, hasShadow != 0);
            if (ab != null && ab.Instance != null)
            {
                QActorManager.Instance.ScaleActorWithFx(ab, scale);

                GameObject g = ab.Instance;
                g.name = uniqueName;

                CutsceneCharacter cc = g.AddComponent<CutsceneCharacter>();
                cc.Init(ab);

                Transform gt = g.transform;
                gt.parent = FindInSceneRoot(scenePath);
                gt.localPosition = Vector3.zero;
                gt.localRotation = Quaternion.identity;
                gt.ChangeLayer(GameConfig.LAYER_Player);

                _CacheTransform(uniqueName, gt);
                _createActorBase.Add(ab);

                //for dialog title
                CutsceneCharacterTitle cct = _GetCacheCharacterTitle(uniqueName);
                // Only a title cached earlier under the same name, as CreateMarryCharacter does,
                // receives this instance for the UI labels.
                if (cct != null)
                {
                    cct.instance = g;
                }
                g.SetActive(false);
            }
        }
        /// <summary>
        /// The model comes from the AnimationCfg with modelID. Unlike CreateMainCharacter, a shadow
        /// is always attached and the layer is not changed, while caching, release and title
        /// linking work the same way.
        /// </summary>
        public void CreateCoCharacter(string uniqueName, string scenePath, int modelID, float scale)
        {
            debug_lastCommand = "CreateCoCharacter, " + modelID + ", " + scenePath;

            AnimationCfg ac = CfgManager.GetConfigById<AnimationCfg>(modelID);
            ActorBase ab = QActorManager.Instance.CreateActor(0, null, ac);
            if (ab != null && ab.Instance != null)
            {
                QActorManager.Instance.AttachShadow(ab);
                QActorManager.Instance.ScaleActorWithFx(ab, scale);

                GameObject g = ab.Instance;
                g.name = uniqueName;

                CutsceneCharacter cc = g.AddComponent<CutsceneCharacter>();
                cc.Init(ab);

                Transform gt = g.transform;
                gt.parent = FindInSceneRoot(scenePath);
                gt.localPosition = Vector3.zero;
                gt.localRotation = Quaternion.identity;

                _CacheTransform(uniqueName, gt);
                _createActorBase.Add(ab);


                //for dialog title
                CutsceneCharacterTitle cct = _GetCacheCharacterTitle(uniqueName);
                if (cct != null)
                {
                    cct.instance = g;
                }
                g.SetActive(false);
            }
        }
		
		/// <summary>
		/// The title is cached before the character is created so that CreateMainCharacter's title
		/// lookup finds it. If creation fails, the title entry keeps a null instance.
		/// </summary>
		public void CreateMarryCharacter(string uniqueName,string scenePath, int professionID, int clothesID, int isBattle, int weaponID, int hasShadow, float scale, string title)
		{
            debug_lastCommand = "CreateMarryCharacter" + professionID + ", " + scenePath;
			
			_CacheCharacterTitle(uniqueName, title);
			
			CreateMainCharacter(uniqueName, scenePath, professionID, clothesID, isBattle, weaponID, hasShadow, scale);
		}
        /// <summary>
        /// The shadow is parented under the cached transform, or placed at the top level when the
        /// name is unknown. It is raised by height and rotated 90 degrees about X. Its projector's
        /// far plane is multiplied by height + 1: with height 1.5, a far plane of 10 becomes 25.
        /// The shadow is recorded so ClearData destroys it.
        /// </summary>
        public void AttachShadow(string uniqueName, float height, float size)
        {
            Transform t = GetCachedTransform(uniqueName);
            GameObject shadow = QResourceManager.LoadResource("Shadow");
            if (shadow != null)
            {
                _createdShadows.Add(shadow);
                Transform shadowTransform = shadow.transform;
                shadowTransform.parent = t;
                shadowTransform.LocalNormalize();
                shadowTransform.localPosition = new Vector3(0, height, 0);
                shadowTransform.localRotation = Quaternion.Euler(90, 0, 0);
                shadowTransform.localScale = Vector3.one;

                Projector shadowHandler = shadowTransform.GetComponent<Projector>();
                if(shadowHandler)
                {
                    shadowHandler.farClipPlane *= (height + 1.0f);     //扩大一点距离
                    shadowHandler.orthoGraphicSize = size;
                }
            }
        }

        /// <summary>
        /// The effect is created at the origin of the scenePath transform, cached under the unique
        /// name, left inactive and recorded under fxName for the FX bundle unload.
        /// </summary>
        public void CreateFX(string uniqueName, string fxName, int fxType, string scenePath)
        {
            debug_lastCommand = "CreateFX " + fxName + ", " + fxType+", "+scenePath;

            Transform t = FindInSceneRoot(scenePath);
            QFxManager.FxInfo fx = QFxManager.Instance.CreateFx(fxName, fxType, t, Vector3.zero, Quaternion.identity);
            if (fx != null && fx.fxObject != null)
            {
                GameObject g = fx.fxObject;
                g.name = uniqueName;
                _CacheTransform(uniqueName, g.transform);
                _createdFx.Add(new KeyValuePair<string, GameObject>(fxName, g));
                g.SetActive(false);
            }
        }

        /// <summary>
        /// The previous camera is disabled even when the new one is null. In that case activeCamera
        /// keeps pointing at the disabled camera and the audio listener moves to its global
        /// position instead of following a camera.
        /// </summary>
        public void SwitchCamera(Camera to)
        {
            if (activeCamera != null)
            {
                activeCamera.enabled = false;
            }
            if (to != null)
            {
                debug_lastCommand = "SwitchCamera " + to.name;

                activeCamera = to;
                QGfxManager.Instance.SetCameraCulling(to, QGfxManager.CameraType.CSCamera);
                to.gameObject.SetActive(true);
                to.enabled = true;
            }
            
            if (QSoundManager.Instance)
            {
                if (to != null)
                {
                    QSoundManager.Instance.MoveListenerTo(to.transform);
                }
                else
                {
                    QSoundManager.Instance.MoveListenerToGlobal();
                }
            }
        }

        /// <summary>
        /// A main task that is not dead counts as alive even before its start time, and each
        /// started task is processed on every frame, not once. The count is taken before death is
        /// rechecked, so a task that dies during this frame's Process still keeps the cutscene
        /// running until the next frame. With lengthOfTime 5, a frame that moves time from 4.98 to
        /// 5.01 stops the cutscene; reaching exactly 5 does not.
        /// </summary>
        void Update()
        {
            if (isPlaying && !paused)
            {

                int livedCount = 0;

                realTime += Time.unscaledDeltaTime;
                time += CutsceneManager.GetDeltaTime(useRealTime);

                foreach (CutsceneTaskBase it in _taskList)
                {
                    if (it.isDead == false)
                    {
                        if (time >= it.startAt)
                        {
                            it.Process();
                        }
                        livedCount++;
                    }
                }

                foreach (CutsceneTaskBase it in _taskSub)
                {
                    if (it.isDead == false && time >= it.startAt)
                    {
                        it.Process();
                    }
                }

                if (lengthOfTime > 0)
                {
                    if (time > lengthOfTime)
                    {
                        StopCutscene();
                    }
                }
                else if (livedCount < 1)
                {
                    StopCutscene();
                }
            }
        }

        /// <summary>
        /// Plays on the camera recorded as previously used, or on Camera.main when none was
        /// recorded, and switches it to cutscene culling.
        /// </summary>
        void OnPlay()
        {
            activeCamera = CutsceneManager.Instance.preUsedCamera;
            if (activeCamera == null)
            {
                activeCamera = Camera.main;
            }
            QGfxManager.Instance.SetCameraCulling(activeCamera, QGfxManager.CameraType.CSCamera);
        }

        /// <summary>
        /// Live main and sub tasks are stopped first. Then each live finish task is processed once.
        /// The previously used camera is restored last, and it gets scene culling back only when
        /// one was recorded.
        /// </summary>
        void OnStop()
        {
            foreach (CutsceneTaskBase it in _taskList)
            {
                if (it.isDead == false)
                {
                    it.Stop();
                }
            }
            foreach (CutsceneTaskBase it in _taskSub)
            {
                if (it.isDead == false)
                {
                    it.Stop();
                }
            }
            foreach (CutsceneTaskBase it in _taskOnFinish)
            {
                if (it.isDead == false)
                {
                    it.Process();
                }
            }
            SwitchCamera(CutsceneManager.Instance.preUsedCamera);
            if (CutsceneManager.Instance.preUsedCamera != null)
            {
                QGfxManager.Instance.SetCameraCulling(CutsceneManager.Instance.preUsedCamera, QGfxManager.CameraType.SceneCamera);
            }
        }
    }
}
