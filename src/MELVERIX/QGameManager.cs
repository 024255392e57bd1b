/*
 * Boots the game's core services, ticks them each frame and moves the player between login, role
 * selection and play. PreInit fixes the culture, screen orientation, resource manager and sound
 * object. PostInit reads the persistent Ini and starts the InitGame coroutine, which applies the
 * streaming-assets JSON settings and then starts resource processing. Event handlers carry the
 * rest: resource init builds scene, UI, config and language; game init waits for both wait flags
 * before starting actors, Lua, networking, sound and fx. Cached manager fields stay null until
 * those steps run, so the update methods skip them until then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    [ExportToLua]
    public class QGameManager : QBaseController
    {
        /// <summary>
        /// Holds the int returned by the Android activity's GetChannelType; UpdateVersion opens a
        /// download URL only for the four members that are not STORE or NONE.
        /// </summary>
        public enum EChannelType
        {
            NONE = 0, // 无
            IOS_OWN = 1,
            IOS_QUDAO = 2,
            IOS_STORE = 3,
            ANDROID_OWN = 4,
            ANDROID_QUDAO = 5,
            ANDROID_STORE = 6,
        }

        /// <summary>
        /// These are bit positions, not masks: GameInitDone_Handler sets 1 &lt;&lt; flag, so 1
        /// becomes 0b010 and 2 becomes 0b100, and init goes ahead once flagWaitInit holds both (6).
        /// </summary>
        public const int Need_Wait_Config = 1;
        public const int Need_Wait_Language = 2;

        /// <summary>
        /// Assigned in PreInit from the QGameManager component on this same GameObject.
        /// </summary>
        [ExportToLua]
        public static QGameManager Instance;

        /// <summary>
        /// These cached references start null and are filled by PostInit or GameInitDone_Handler;
        /// Update and FixedUpdate null-check each one, so frames before init finishes skip them.
        /// </summary>
        private QMessageService messageService;
        private QEventCenter eventCenter;
        private QCachedEventManager cachedEventManager;
        private QActorManager actorManager;

        private QSoundManager soundManager;

        private QFxManager fxManager;

        /// <summary>
        /// Set only in GameInitDone_Handler, which destroys any earlier manager before taking the
        /// new instance.
        /// </summary>
        private LuaInterface.LuaScriptMgr luaManager;

        /// <summary>
        /// Added by GameInitDone_Handler with luaFile "game_mgr"; the return-to-login and
        /// select-role paths call its Reset, and DoDestroy removes the component and nulls this
        /// field so those calls are skipped.
        /// </summary>
        private BaseLua luaController;

        public bool showFps;
        /// <summary>
        /// fps1 becomes Application.targetFrameRate in InitGame; all three values come from the
        /// streaming-assets Ini.
        /// </summary>
        public int fps1;
        public int fps2;

        /// <summary>
        /// ConnectStatus_Handler, ForceToLoginScene and Logout branch on this value, so it must be
        /// updated whenever the player changes screens.
        /// </summary>
        public QGameState GameState;
        /// <summary>
        /// Bit set of wait flags received through CORE_GAME_INIT_DONE; ResourceRefresh_Handler
        /// clears it to 0 so a fresh init cycle needs both flags again.
        /// </summary>
        private int flagWaitInit = 0;
        /// <summary>
        /// Set to true by ChangeSex_Handler; nothing in this class sets it back.
        /// </summary>
        public bool isShowChangeSexTips = false;
        #region Frame Function

        private  QGameManager()
        {
        }

        public void SetGameState(QGameState game_state)
        {
            GameState = game_state;
        }

        /// <summary>
        /// Order matters here: the culture is set before anything parses text, Instance is set
        /// before other code can reach it, and QResourceManager is created and initialised before
        /// InitGame calls ProcessResource on it.
        /// </summary>
        protected override void PreInit()
        {
            // Config and scene text writes numbers with a dot: parse them the same way whatever the
            // device's locale, on this thread and on the loader's worker threads.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            QGfxManager gfx_manager = QGfxManager.Instance;

            // GetComponent returns the first QGameManager on this GameObject, which is this
            // component when only one is attached.
            Instance = gameObject.GetComponent<QGameManager>();
            
            QResourceManager.Instance = gameObject.AddComponent<QResourceManager>();
            QResourceManager.Instance.Init();
            
            ResetGameTimeScale();

            // Auto-rotation is allowed only between the two landscape orientations; both portrait
            // orientations are turned off.
            Screen.orientation = ScreenOrientation.AutoRotation;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;

            //声音设置
            GameObject soundObj = new GameObject("Sound");
            // Needs a GameObject named "Global" in the loaded scene; if Find returns null, reading
            // .transform throws and the sound manager is never created.
            soundObj.transform.parent = UnityEngine.GameObject.Find("Global").transform;
            UnityEngine.Object.DontDestroyOnLoad(soundObj);

            // The sound manager lives on its own DontDestroyOnLoad object, so it survives scene
            // loads separately from this controller.
            QSoundManager.Instance = soundObj.AddComponent<QSoundManager>();
        }

        private void InitBugly()
        {
        }

        #region Ini文件
        //读取ini配置文件
        private static void LoadIni()
        {
            // The file name is appended straight onto PersistentPath with no separator added, the
            // same way SaveIni builds the path.
            string path = QResourceManager.PersistentPath + "Ini.txt";
            if(System.IO.File.Exists(path))
            {
                //如果存在本地游戏配置文件
                using (System.IO.StreamReader sr = System.IO.File.OpenText(path))
                {
                    string version_cfg = sr.ReadToEnd();
                    version_cfg = version_cfg.Trim();
                    // The file is one line of semicolon-separated integers, for example
                    // "1;0;1;1;30", which gives UseBugly true, UseTouristLogin false, UseShare
                    // true, UseXG true and GameNoticeDuration 30. Missing or non-numeric fields
                    // leave the matching GameConfig value as it was.
                    string[] datas = version_cfg.Split(';');
                    int value = 0;
                    if(datas.Length>=1 && int.TryParse(datas[0], out value))
                    {
                        GameConfig.UseBugly = value != 0;
                    }
                    if(datas.Length>=2 && int.TryParse(datas[1], out value))
                    {
                        GameConfig.UseTouristLogin = value != 0;
                    }
			        if (datas.Length >= 3 && int.TryParse(datas[2], out value))
			        {
				        GameConfig.UseShare = value != 0;
			        }
			        if (datas.Length >= 4 && int.TryParse(datas[3], out value))
			        {
				        GameConfig.UseXG = value != 0;
			        }
                    if (datas.Length >= 5 && int.TryParse(datas[4], out value))
                    {
                        GameConfig.GameNoticeDuration = value;
                    }
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Writes the same five fields, in the same order and format that LoadIni parses, so a save
        /// followed by a load returns the same values.
        /// </summary>
        public static void SaveIni()
        {
            string version_cfg = string.Format("{0};{1};{2};{3};{4}",
            GameConfig.UseBugly ? 1 : 0,
            GameConfig.UseTouristLogin ? 1 : 0,
			GameConfig.UseShare ? 1 : 0,
			GameConfig.UseXG ? 1 : 0,
            GameConfig.GameNoticeDuration
            );
            string path = QResourceManager.PersistentPath + "Ini.txt";
            // FileMode.Create truncates an existing file, so any old content is fully replaced.
            System.IO.FileStream fs = System.IO.File.Open(path, System.IO.FileMode.Create);
            // Encoding.UTF8 writes a byte-order mark; File.OpenText in LoadIni detects and drops
            // it, so datas[0] still parses as a number.
            System.IO.TextWriter tw = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8);
            tw.Write(version_cfg);
            // Closing the writer flushes its buffered text to the stream; without it the file
            // could be left empty.
            tw.Close();
            fs.Close();
        }

        #endregion

        //异步读取StreamAssetPath下的Ini.txt
        private IEnumerator InitGame()
        {
            WWW www = new WWW(QResourceManager.StreamAssetsPath + "Ini.txt");
            // The coroutine suspends here until the WWW request finishes; WWW is used because the
            // streaming-assets path can be inside a package that System.IO cannot open.
            yield return www;

            string content = www.text;
            Dictionary<string, string> dic = FastJson.Deserialize<Dictionary<string, string>>(content);

            showFps = Convert.ToInt32(dic["show_fps"]) != 0;
            fps1 = Convert.ToInt32(dic["fps1"]);
            fps2 = Convert.ToInt32(dic["fps2"]);
            // For example, fps1 "30" caps rendering at 30 frames per second.
            Application.targetFrameRate = fps1;

            // Convert.ToSingle parses with the invariant culture set in PreInit, so "0.02" gives a
            // 0.02-second physics step, which is 50 fixed updates per second.
            Time.fixedDeltaTime = Convert.ToSingle(dic["fixed_delta_time"]);
            Physics.gravity = new Vector3(0, -1, 0);

            GameConfig.Version = Convert.ToInt32(dic["version"]);
            GameConfig.ResourceVersion = Convert.ToInt32(dic["ResourceVersion"]);
        
            QDebug.IsOutputConsole = (Convert.ToInt32(dic["log_console"]) != 0);
            QDebug.IsUseColor = false;
            //开启log选项


            QDebug.IsOutputConsole = (Convert.ToInt32(dic["log_console"]) != 0);
            QDebug.IsOutputFile = (Convert.ToInt32(dic["log_file"]) != 0);
            // The integer from the file is cast straight to DEBUG_LEVEL, so its meaning follows
            // that enum's numbering.
            QDebug.OutputLevel = (DEBUG_LEVEL)Convert.ToInt32(dic["log_level"]);
            QDebug.OutputFlags = Convert.ToInt32(dic["log_flag"]);

            GameConfig.UrlResourceServer = Convert.ToString(dic["resource_url"]);
            GameConfig.OpenResourceDownload = (Convert.ToInt32(dic["open_download"]) != 0);

            GameConfig.UseABCharacter = (Convert.ToInt32(dic["assetbundle_character"]) != 0);
            GameConfig.UseABFx = (Convert.ToInt32(dic["assetbundle_fx"]) != 0);
            GameConfig.UseABUi = (Convert.ToInt32(dic["assetbundle_ui"]) != 0);
            GameConfig.UseABScene = (Convert.ToInt32(dic["assetbundle_scene"]) != 0);
            GameConfig.UseABSound = (Convert.ToInt32(dic["assetbundle_sound"]) != 0);
            GameConfig.UseABConfig = (Convert.ToInt32(dic["assetbundle_config"]) != 0);
            GameConfig.UseABLua = (Convert.ToInt32(dic["assetbundle_lua"]) != 0);

            GameConfig.ConfigEnctypt = (Convert.ToInt32(dic["encrypt_config"]) != 0);
            GameConfig.LuaEnctypt = (Convert.ToInt32(dic["encrypt_lua"]) != 0);

            GameConfig.platformType = (LoginPlatformType)Convert.ToInt32(dic["platformType"]);

            QDebug.logPath = QResourceManager.PersistentPath + "/log.txt";//文件存储
            // CreateDirectory also creates any missing parent folders; the directory must exist
            // before the log file under it is reset or written.
            if (!System.IO.Directory.Exists(QResourceManager.PersistentPath))//如果路径下，缓存文件夹不存在，创建一个
            {
                System.IO.DirectoryInfo dirInfo = System.IO.Directory.CreateDirectory(QResourceManager.PersistentPath);
            }

            // When file logging is on, the log is reset first. A timer action is then registered
            // on the event center whose callback calls QDebug.FlushLog, so buffered log lines
            // reach the file.
            if (QDebug.IsOutputFile)
            {
                QDebug.ResetLog();
                //开启定时器写logdebug
                QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEBUG_WRITEFILE, (obj) =>
                {
                    QDebug.FlushLog();
                }, null, 1f, false, -1);
            }

            // Runs last, so every GameConfig and QDebug setting above is already in place when
            // resource processing starts.
            QResourceManager.Instance.ProcessResource(true);
        }

        //初始化游戏网络发送接收数据管理类、实体管理类
        protected override void PostInit()
        {
            LoadIni();
            InitBugly();

            //异步初始化
            StartCoroutine("InitGame");

            eventCenter = QEventCenter.Instance;
            messageService = QMessageService.Instance;            
        }

        /// <summary>
        /// GameInitDone_Handler and ResourceInitDone_Handler unregister themselves after they run,
        /// so ResourceRefresh_Handler calls this again to re-arm the whole init chain.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_GAME_INIT_DONE, GameInitDone_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_RESOURCE_INIT_DONE, ResourceInitDone_Handler);

            //接收网络数据节点
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_CONNECTION_STATUS, ConnectStatus_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.CORE_RESOURCE_REFERSH, ResourceRefresh_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_CHANGE_SEX, ChangeSex_Handler);
        }

        /// <summary>
        /// Each call mirrors one registration in RegisterEvent, with the same event type and the
        /// same handler.
        /// </summary>
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_GAME_INIT_DONE, GameInitDone_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_RESOURCE_INIT_DONE, ResourceInitDone_Handler);

            //接收网络数据节点
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_CONNECTION_STATUS, ConnectStatus_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_RESOURCE_REFERSH, ResourceRefresh_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_CHANGE_SEX, ChangeSex_Handler);
        }

        /// <summary>
        /// Network messages are processed before queued events and then Lua, all in the same frame;
        /// Unity reports the Android back button as Escape, which opens the SDK exit panel.
        /// </summary>
        public void Update()
        {
            if (messageService != null)
            {
                messageService.Update();
            }
            if (eventCenter != null)
            {
                eventCenter.Update();
            }
            if (luaManager != null)
            {
                luaManager.Update();
            }
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SDKManager.Instance.ShowExitPanel();
            }
        }

        /// <summary>
        /// Actors, sound, fx, cached events and Lua are all stepped on the physics tick, at the
        /// rate set by fixed_delta_time.
        /// </summary>
        public void FixedUpdate()
        {
            if (cachedEventManager != null)
            {
                cachedEventManager.FixedUpdate();
            }
            if(actorManager != null)
            {
                actorManager.FixedUpdate();
            }
            if (soundManager != null)
            {
                soundManager.FixedUpdate2();
            }
            if (fxManager != null)
            {
                fxManager.FixedUpdate();
            }
            if (luaManager != null)
            {
                luaManager.FixedUpdate();
            }
        }

        public void LateUpdate()
        {
            if (luaManager != null)
            {
                luaManager.LateUpate();
            }
        }

        /// <summary>
        /// Calls GetChannelType on the current Unity Android activity through JNI and casts the int
        /// to EChannelType; an int with no matching member passes through unchanged.
        /// </summary>
        [ExportToLua]
        public static EChannelType GetChannelType()
        {
            int result = 0;

            AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jobj = jcls.GetStatic<AndroidJavaObject>("currentActivity");
            result = jobj.Call<int>("GetChannelType");

            return (EChannelType)result;
        }

        /// <summary>
        /// Same JNI route as GetChannelType, but returns the activity's raw int without any
        /// mapping.
        /// </summary>
        [ExportToLua]
        public static int GetChannel()
        {
            int ret = 0;

            var jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var jobj = jcls.GetStatic<AndroidJavaObject>("currentActivity");
            ret = jobj.Call<int>("GetChannel");

            return ret;
        }

        /// <summary>
        /// 跳转到新版本下载
        /// </summary>
        public static void UpdateVersion(ResourceVersion newVersion)
        {
            EChannelType type = GetChannelType();

            switch (type)
            {
                case EChannelType.IOS_OWN:
                case EChannelType.IOS_QUDAO:
                case EChannelType.ANDROID_OWN:
                case EChannelType.ANDROID_QUDAO:
                    Application.OpenURL(newVersion.appPath);
                    break;
                case EChannelType.IOS_STORE:
                    break;
                case EChannelType.ANDROID_STORE:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The int.MaxValue start value is overwritten by the Java result; the method name
        /// "getFreeSpace" must match the activity's Java method exactly, including case.
        /// </summary>
        [ExportToLua]
        public static int GetFreeSpace()
        {
            int storage = int.MaxValue;

            AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jobj = jcls.GetStatic<AndroidJavaObject>("currentActivity");
            storage = jobj.Call<int>("getFreeSpace");

            return (int)storage;

        }

        /// <summary>
        /// Cleanup runs only when the app goes to the background (isPause true); resuming does
        /// nothing here.
        /// </summary>
        public void OnApplicationPause(bool isPause)
        {
            if (isPause)
            {
                QActorManager.Instance.Cleanup();
                QUIManager.Instance.Cleanup();
                QFxManager.Instance.Cleanup();
                CleanMemory();
            }
        }

        /// <summary>
        /// Destroys Global at once, along with the sound object parented under it, then loads a
        /// scene named "empty", which must be in the build's scene list.
        /// </summary>
        public void OnApplicationQuit()
        {
            DestroyImmediate(GameObject.Find("Global").gameObject);
            Application.LoadLevel("empty");

            CleanMemory();
        }

        /// <summary>
        /// Unused Unity assets are unloaded first. Lua is collected only when both the manager and
        /// its Lua state exist, and the .NET collector runs last. UnloadUnusedAssets works
        /// asynchronously, so GC.Collect can run before the unload finishes.
        /// </summary>
        [ExportToLua]
        public void CleanMemory()
        {
            Resources.UnloadUnusedAssets();
            if (luaManager != null && luaManager.lua != null)
            {
                luaManager.LuaGC();
            }
            GC.Collect();
        }

        /// <summary>
        /// Frees memory the same way as the pause path: actors, UI and fx are cleaned up, then
        /// CleanMemory runs.
        /// </summary>
        public void ReceivedMemoryWarning(string message)
        {
            QDebug.Log(DEBUG_LEVEL.WARNING, string.Format("Memory Manager RECEIVED LOW MEMORY WARNING!"));

            QActorManager.Instance.Cleanup();
            QUIManager.Instance.Cleanup();
            QFxManager.Instance.Cleanup();
            CleanMemory();
        }

        /// <summary>
        /// Resets subsystems for a screen change while keeping them alive, unlike DoDestroy.
        /// QYGameDataManager is destroyed here, and both callers re-init it through its Instance
        /// afterwards.
        /// </summary>
        [ExportToLua]
        void Cleanup()
        {

            QYGameDataManager.Destroy();

            QGameModeManager.Instance.Cleanup();

            QEventCenter.Instance.Cleanup();
            QMessageService.Instance.Cleanup();
            QCachedEventManager.Instance.Cleanup();

            QNewEventRemindManager.Instance.Cleanup();

            QChatService.Instance.Cleanup();
            QSceneManager.Instance.Clear();
            QActorManager.Instance.Cleanup();
            QSoundManager.Instance.Clear();
            QFxManager.Instance.Cleanup();

            CleanMemory();
        }

        /// <summary>
        /// Full teardown used by ResourceRefresh_Handler. The Lua manager is not destroyed here;
        /// the next GameInitDone_Handler destroys it before creating a new one. Object.Destroy is
        /// deferred to the end of the frame, so the BaseLua component is still attached for the
        /// rest of this frame.
        /// </summary>
        protected override void DoDestroy()
        {
            QYGameDataManager.Destroy();
            QLoginData.Destroy();

            QGameModeManager.Destroy();

            QEventCenter.Destroy();
            QCachedEventManager.Destroy();

            QNewEventRemindManager.Destroy();

            QChatService.Destroy();
            QMessageService.Instance.Destroy();
            QUIManager.Destroy();

            QSceneManager.Destroy();

            QSoundManager.Destroy();

            QFxManager.Destroy();

            QActorManager.Destroy();

            QLanguage.Destroy();

            CfgManager.Destroy();

            GameObject.Destroy(gameObject.GetComponent<BaseLua>());
            luaController = null;
            CleanMemory();
        }

        public void RequestExitGame()
        {
            ExitRequest request = new ExitRequest();
            // Sends an empty ExitRequest on the logic channel under the MSG_EXIT id.
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_EXIT, request);
        }

        private void GameInitDone_Handler(object param)
        {
            // param must be a boxed int wait-flag index. Example: a first event with 1 makes
            // flagWaitInit 2; a second with 2 makes it 6, both bits are set and init proceeds.
            // Duplicate flags are harmless because of the OR, and the arrival order does not
            // matter.
            int initFlag = (int)param;
            flagWaitInit |= 1 << initFlag;

			if ((flagWaitInit & (1 << Need_Wait_Config)) != 0 && (flagWaitInit & (1 << Need_Wait_Language)) != 0)
            {
                // Unregistering here makes init run only once per cycle; ResourceRefresh_Handler
                // clears the flags and registers the handler again.
                QEventCenter.Instance.UnregisterEvent(QEventType.CORE_GAME_INIT_DONE, GameInitDone_Handler);

                actorManager = QActorManager.Instance;
                actorManager.Init();

                QDebug.Log(DEBUG_LEVEL.INFO, "GameInitDone_Handler", DEBUG_CATEGORY.CONFIG);

                // Faces are loaded right after the actor manager initialises, before any Lua or
                // networking setup begins.
                QActorManager.Instance.LoadAllFace();
                if (luaManager!=null)
                    luaManager.Destroy();
                //lua 初始化
                luaManager = LuaInterface.LuaScriptMgr.Instance;
                luaManager.Init();

                QGfxManager.Instance.Init();
                QChatService.Instance.Init();
                eventCenter = QEventCenter.Instance;
                messageService = QMessageService.Instance;
                messageService.Init();

                soundManager = QSoundManager.Instance;
                soundManager.Init();

                fxManager = QFxManager.Instance;
                fxManager.Init();

                cachedEventManager = QCachedEventManager.Instance;
                cachedEventManager.Init();

                QYGameDataManager.Instance.Init();

                QNewEventRemindManager.Instance.Init();

				// The old BaseLua is destroyed at the end of this frame, so for the rest of this
				// frame the old and new components both exist.
				if (gameObject.GetComponent<BaseLua>() != null)
				{
					GameObject.Destroy(gameObject.GetComponent<BaseLua>());
				}
                // AddComponent runs the new component's Awake before luaFile is assigned, so only
                // code that runs after Awake sees "game_mgr".
                luaController = gameObject.AddComponent<BaseLua>();
                luaController.luaFile = "game_mgr";
                luaController.enabled = true;

                //临时让登录成功，去掉pc端的sdk登录步骤
                if (GameConfig.platformType == LoginPlatformType.LOGIN_WINDOWS)
                {
                    SDKManager.loginSDKSuccess = true;
                    QResourceManager.Instance.UpdateServerlist(true);
                }

                //内容较多，回收内存
                GC.Collect();
            }
        }

        /// <summary>
        /// Restarts the whole stack: servers are disconnected while their services still exist,
        /// everything is destroyed, the two services are fetched again, and the wait flags are
        /// cleared. The resource manager then re-initialises, and the handlers are registered last
        /// so they attach to the event center that is now current.
        /// </summary>
        private void ResourceRefresh_Handler(object param)
        {
            PreForceToLogin();

            DoDestroy();
            eventCenter = QEventCenter.Instance;
            messageService = QMessageService.Instance;

            flagWaitInit = 0;
            QResourceManager.Instance.Init();

            RegisterEvent();

        }

        /// <summary>
        /// One-shot handler that brings up scene, UI, config and language; GameInitDone_Handler
        /// then waits for the config and language wait flags.
        /// </summary>
        private void ResourceInitDone_Handler(object param)
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_RESOURCE_INIT_DONE, ResourceInitDone_Handler);

            QDebug.Log(DEBUG_LEVEL.INFO, "ResourceInitDone_Handler", DEBUG_CATEGORY.CONFIG);

            QSceneManager.Instance.Init();
            QUIManager.Instance.Init();
            CfgManager.Init();
            QLanguage.Init();

            //内容较多，回收内存
            GC.Collect();
        }

        /// <summary>
        /// param is a boxed int cast to the connection state. A login-server connect sends the
        /// login request, and a game-server connect drops the login server before logging in to the
        /// game server. Chat events matter only while the game server is connected.
        /// </summary>
        private void ConnectStatus_Handler(object param)
        {
            QNetworkConnectState state = (QNetworkConnectState)(int)param;

            switch (state)
            {
                case QNetworkConnectState.LOGIN_SERVER_CONNECTED:
                    QLoginData.Instance.RequestLoginLs();
                    break;
                case QNetworkConnectState.LOGIN_SERVER_DISCONNECTED:
                    QUIManager.Instance.RemoveUIByName("UI_LoginLineup");
                    break;
                case QNetworkConnectState.GAME_SERVER_CONNECTED:
                    QMessageService.Instance.DisconnectServer((int)NetworkServerIndex.NSI_LOGIN_SERVER);//连接gs成功则先断开ls
                    QLoginData.Instance.RequestLoginGs();
                    break;
                case QNetworkConnectState.GAME_SERVER_DISCONNECTED:
                    // Losing the game server in play marks the service as reconnecting, drops chat
                    // and game connections, and clears match flags. It then raises the offline
                    // event, shows the waiting UI, leaves exploring mode and reconnects. During
                    // role selection it sends the player back to login instead; in other states
                    // nothing happens.
                    if(GameState == QGameState.IN_GAME)
                    {
                        QMessageService.Instance.IsInReconnecting = true;
                        QMessageService.Instance.DisconnectServer((int)NetworkServerIndex.NSI_CHAT_SERVER);
                        QMessageService.Instance.DisconnectServer((int)NetworkServerIndex.NSI_GAME_SERVER);

                        QTeamData.Instance.IsInQuickMatchTeam = false;
                        QRealPVPData.Instance.IsInMatch = false;
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_OFFLINE_IN_GAME, null);

                        QUIManager.Instance.CreateWaitingUI(true);

                        if (QGameModeManager.Instance.IsInExploringMode)
                        {
                            QMapExploringData.Instance.IsOfflineRewardClaimed = false;
                            QGameModeManager.Instance.ChangeGameMode(QGameMode.FREE_MODE, false);
                        }
                        QMessageService.Instance.ReconnectServer((int)NetworkServerIndex.NSI_GAME_SERVER);
                    }
                    else if(GameState == QGameState.IN_SELECT_ROLE)
                    {
						ForceToLoginScene();
                    }
                    break;
                case QNetworkConnectState.CHAT_SERVER_CONNECTED:
                    if (QMessageService.Instance.IsConnected((int)NetworkServerIndex.NSI_GAME_SERVER))
                    {
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_ONLINE_IN_CHAT, null);
                    }
                    break;
                case QNetworkConnectState.CHAT_SERVER_DISCONNECTED:
                    if(QMessageService.Instance.IsConnected((int)NetworkServerIndex.NSI_GAME_SERVER))
                    {
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_OFFLINE_IN_CHAT, null);
                        QMessageService.Instance.ReconnectServer((int)NetworkServerIndex.NSI_CHAT_SERVER);
                    }
                    break;
                case QNetworkConnectState.SERVER_MAINTENANCE:
                    // Shows the maintenance tip when the selected server's state is Maintenance,
                    // and the network-unreachable tip otherwise.
                    if (QLoginData.Instance.SelectedServer.state == (int)QLoginData.ServerState.Maintenance)
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Login_ServerMaintain"), 3, 1, 0f);
                    else
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Network_NotReachable"), 3, 1, 0f);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets IN_LOGIN first, so a repeated ForceToLoginScene returns early. Message sending is
        /// blocked, reconnect state is reset to zero, the waiting UI is removed and game speed
        /// returns to normal. ReturnToLoginWithoutSDK allows sending again later.
        /// </summary>
        private void PreForceToLogin()
        {
            SetGameState(QGameState.IN_LOGIN);
            QMessageService.Instance.DisconnectServer((int)NetworkServerIndex.NSI_CHAT_SERVER);
            QMessageService.Instance.DisconnectServer((int)NetworkServerIndex.NSI_GAME_SERVER);
            QMessageService.Instance.ForbidSendMsg = true;
            QMessageService.Instance.IsInReconnecting = false;
            QMessageService.Instance.ReconnectGSCount = 0;
            QUIManager.Instance.RemoveWaitingUI();
            ResetGameTimeScale();
        }

        [ExportToLua]
        public void ForceToLoginSceneDirectly()
        {
            PreForceToLogin();
            ReturnToLogin();
        }

        [ExportToLua]
        public  void ForceToLoginScene(string content = null, string btn_str = null)
        {
            if (GameState == QGameState.IN_LOGIN)
            {
                return;
            }
            PreForceToLogin();

            if (string.IsNullOrEmpty(btn_str))
            {
                btn_str = QLanguage.GetLangCustom("Common_OK");
            }
            if (string.IsNullOrEmpty(content))
            {
                content = QLanguage.GetLangCustom("Network_NotStable");
            }
            List<string> list_btn_text = new List<string>()
            {
                btn_str
            };
            List<QCommonPopupUIController.Callback> list_yesCb = new List<QCommonPopupUIController.Callback>()
            {
                ReturnToLoginAndReLoginSDK
            };

            QCommon.CreateCommonPopup(content, list_btn_text, list_yesCb);
        }

        /// <summary>
        /// The SDK logout done inside ReturnToLogin always runs before the SDK login here.
        /// </summary>
        public void ReturnToLoginAndReLoginSDK()
        {
            ReturnToLogin();

            SDKManager.Instance.Login();
        }

        [ExportToLua]
        public  void Logout(string ingore)
        {
            SDKManager.loginSDKSuccess = false;//防止多次点击退出
            if (GameState != QGameState.IN_LOGIN)
            {
                ReturnToLoginWithoutSDK();
            }
        }

        [ExportToLua]
        void ReturnToLoginWithoutSDK()
        {
            QMessageService.Instance.ForbidSendMsg = false;

            QFirstCombat.DestroyInstance();
            QMessageService.Instance.DisconnectServer((int)NetworkServerIndex.NSI_CHAT_SERVER);
            QMessageService.Instance.DisconnectServer((int)NetworkServerIndex.NSI_GAME_SERVER);
            Cleanup();

            QYGameDataManager.Instance.Init();
            QLoginData.Instance.EnterLoginScene();

            if (luaController != null)
                luaController.CallLuaFunction("Reset");
        }

        [ExportToLua]
        public  void ReturnToLogin()
        {
            ReturnToLoginWithoutSDK();
            SDKManager.loginSDKSuccess = false;

            SDKManager.Instance.GameCallLogOut();
        }

        //强制退出触发
        public void ReturnToLoginFromSelectRole()
        {
            ReturnToLoginWithoutSDK();
        }

        [ExportToLua]
        public  void ReturnToSelectRole()
        {
            Cleanup();

            QGameManager.Instance.SetGameState(QGameState.IN_SELECT_ROLE);
            QLoginData.Instance.RequestChangePlayerRole();
            QUIManager.Instance.RemoveAllUI();
            QLoginData.Instance.RequestGetRoleList();

            QLoginData.Instance.EnterSelectRoleScene();
            QYGameDataManager.Instance.Init();

            if (luaController != null)
                luaController.CallLuaFunction("Reset");
        }


        /// <summary>
        /// A time scale of 1.0 means normal game speed; both PreInit and PreForceToLogin reset it,
        /// so no slowed or paused speed carries into login.
        /// </summary>
        public void ResetGameTimeScale()
        {
            Time.timeScale = 1.0F;
        }

        
        /// <summary>
        /// The event's param is ignored; only the flag is raised.
        /// </summary>
        private void ChangeSex_Handler(object param)
        {
            isShowChangeSexTips = true;
        }
        #endregion
    }

}
