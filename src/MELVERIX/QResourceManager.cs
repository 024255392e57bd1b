/*
 * Checks the resource server for new versions, loads the asset bundle dependency tables, and
 * serves game objects, effects and sounds from either bundles or the built-in Resources folder. It
 * also keeps a local cache of player head images. After Init and ProcessResource, GetServerVersion
 * fetches the version record and hands off to QResourceLoader. That loader's
 * CORE_RESOURCE_DOWNLOAD_DONE event triggers InitConfig, which reads each enabled dependency table
 * and raises CORE_RESOURCE_INIT_DONE. Bundle loads go through a QResourceABRefManager that counts
 * references, and a bundle it cannot supply is fetched in the background from a URL built from the
 * server's app and resource versions. Head images travel as chat messages, and replies are written
 * to the temporary cache and indexed by a JSON map of upload times that Init reloads.
 */
namespace MELVERIX
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using ProtoBuf;
    using UnityEngine;

    /// <summary>
    /// AssetBundle Resource Management Module
    /// </summary>
    [ExportToLua]
    public class QResourceManager : QBaseController
    {
        #region Var ApplicationDefine
        /// <summary>
        /// The new svn version
        /// </summary>
        [System.NonSerialized]
        public int svnVersion = 100;
        /// <summary>
        /// The current version
        /// </summary>
        [System.NonSerialized]
        [ExportToLua]
        public ResourceVersion currentVersion = new ResourceVersion();
        /// <summary>
        /// The new version
        /// </summary>
        [System.NonSerialized]
        public ResourceVersion newVersion = null;
        /// <summary>
        /// The current time
        /// </summary>
        [System.NonSerialized]
        public System.DateTime currentTime = System.DateTime.Now;
        /// <summary>
        /// Gets the str current time.
        /// </summary>
        /// <value>The str current time.</value>
        [ExportToLua]
        public string strCurrentTime
        {
            get
            {
                // Formats currentTime as zero-padded YYYY-MM-DD hh:mm:ss on a 24-hour clock. Until
                // a version reply arrives it holds the local time taken when the object was built;
                // GetServerVersion then overwrites it with the server's clock.
                return string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}",
                    currentTime.Year,
                    currentTime.Month,
                    currentTime.Day,
                    currentTime.Hour,
                    currentTime.Minute,
                    currentTime.Second);
            }
        }
        /// <summary>
        /// Cleared when the version record's Enable value is zero. The record is read only after a
        /// successful request, so this stays true until a reply arrives.
        /// </summary>
        [System.NonSerialized]
        public bool ServiceEnabled = true;
        /// <summary>
        /// Filled with the record's Notify text only when the service is disabled; otherwise it
        /// keeps its earlier value, which starts as null.
        /// </summary>
        [System.NonSerialized]
        public string NotifyWhenDisabled = null;
        #endregion

        #region Var AssetBundleDefine
        /// <summary>
        /// Character AssetBundle dependency collection
        /// </summary>
        Dictionary<string, List<string>> DicCharacterDeps = null;
        /// <summary>
        /// UI AssetBundle dependency collection
        /// </summary>
        Dictionary<string, List<string>> DicUIDeps = null;
        /// <summary>
        /// Scene AssetBundle dependency collection
        /// </summary>
        Dictionary<string, List<string>> DicSceneDeps = null;
        /// <summary>
        /// FX AssetBundle dependency collection
        /// </summary>
        [System.NonSerialized]
        public Dictionary<string, List<string>> DicFxDeps = null;
        #endregion

        /// <summary>
        /// Server list Version
        /// </summary>
        [System.NonSerialized]
        public int newServerlistVersion = 0;
        /// <summary>
        /// new resource version
        /// </summary>
        private int newResourceVersion = 0;
        /// <summary>
        /// new application version
        /// </summary>
        private int newAppVersion = 0;
        /// <summary>
        /// resource path
        /// </summary>
        private string resourcePath = null;
        /// <summary>
        /// Holds the bundle handles and reference counts used by the load, unload, sweep and clear
        /// methods below; sound bundles opened in LoadAudioClip bypass it.
        /// </summary>
        private QResourceABRefManager _ABRefMgr = new QResourceABRefManager();
        /// <summary>
        /// head image waiting for the upload response
        /// </summary>
        private HeadImageDto tempHeadImageDto;

        #region Functions
        /// <summary>
        /// The instance
        /// </summary>
        [ExportToLua]
        public static QResourceManager Instance = null;
        /// <summary>
        /// Init this instance.
        /// </summary>
        public void Init()
        {
            // Registered here rather than in RegisterEvent because the handler removes itself
            // after the first download-done event, so each Init call allows one InitConfig pass.
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_RESOURCE_DOWNLOAD_DONE, ResourceDownLoadDone_Handler);

            // The three paths are static so static helpers and Lua can build file names from them;
            // they stay null until Init runs.
            StreamAssetsPath = GetStreamAssetsPath();
            PersistentPath = GetPersistentPath();
            TemporaryPath = GetTemporaryPath();

            // Head image files and their index live under Icon, and Chat is created alongside it.
            // Both must exist before any write, because File.WriteAllBytes does not create missing
            // directories.
            if (!System.IO.Directory.Exists(TemporaryPath + "Icon"))
            {
                System.IO.Directory.CreateDirectory(TemporaryPath + "Icon");
            }
            if (!System.IO.Directory.Exists(TemporaryPath + "Chat"))
            {
                System.IO.Directory.CreateDirectory(TemporaryPath + "Chat");
            }
            // Icon/Config.txt is the JSON that SaveHeadImage writes, mapping a player id to three
            // upload times. Without the file the map starts empty, so head image lookups miss
            // until a download or upload records an entry.
            if (System.IO.File.Exists(TemporaryPath + "Icon/Config.txt"))
            {
                string content = System.IO.File.ReadAllText(TemporaryPath + "Icon/Config.txt");
                HeadImageConfig = FastJson.Deserialize<Dictionary<int, int[]>>(content);
            }
            else
            {
                // The head image statics use this map without a null check, so Init must run
                // before any of them.
                HeadImageConfig = new Dictionary<int, int[]>();
            }
        }

        protected override void RegisterEvent()
        {
            // Both head image replies arrive over the chat connection, the same one that
            // UploadHeadImage, RemoveHeadImage and DownloadHeadImage send on.
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_UPLOAD_HEAD_IMAGE, UploadHeadImageResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_HEAD_IMAGES, DownloadHeadImagesResponse_Handler);

            // The head image upload prompt is tied to chat login, because uploads are sent as chat
            // messages.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_CHAT_SERVER_SUCCESS, LoginChatServerSuccess_Handler);
        }

        protected override void UnregisterEvent()
        {
            // Removes the same three handlers RegisterEvent added, so after this the manager
            // ignores head image replies and chat login.
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_UPLOAD_HEAD_IMAGE, UploadHeadImageResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_HEAD_IMAGES, DownloadHeadImagesResponse_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_CHAT_SERVER_SUCCESS, LoginChatServerSuccess_Handler);
        }

        /// <summary>
        /// Processes the resource.
        /// </summary>
        public void ProcessResource(bool isStartGame = true)
        {
            // A fresh record on each call keeps a second ProcessResource from mixing in fields
            // from an earlier reply.
            newVersion = new ResourceVersion();
            // The check runs as a coroutine, so this returns before any reply arrives.
            StartCoroutine(GetServerVersion(isStartGame));
        }

        /// <summary>
        /// Gets the server version.
        /// </summary>
        private IEnumerator GetServerVersion(bool isStartGame)
        {
            QDebug.Log(DEBUG_LEVEL.DEBUG, "GetServerVersion " 
                + GameConfig.UrlResourceServer + "version", 
                DEBUG_CATEGORY.UPDATE);

            WWW bundle = null;
            // Retry counter that is decremented at the start of each pass. On the fourth straight
            // failure it reaches zero, which raises CORE_RESOURCE_NOT_REACH with "version", logs
            // the error and resets the counter to four. With a two-second wait between tries the
            // request repeats until one succeeds, and the loop is left only through the break.
            int times = 4;
            do
            {
                times--;
                // Example: with server base B, app version 12 and channel C, the request is B +
                // "version?ios=0&version=12&channel=C". The URL is rebuilt inside the loop, so a
                // changed base or channel takes effect on the next try.
                string urlPath = GameConfig.UrlResourceServer + "version";
                urlPath += "?ios=0";
                urlPath = urlPath + "&version=" + GameConfig.Version.ToString();
                urlPath = urlPath + "&channel=" + QGameManager.GetChannel();
                bundle = new WWW(urlPath);

                // Yielding the WWW suspends the coroutine until the request finishes, either with
                // data or with error set.
                yield return bundle;

                if (bundle.error == null)
                {
                    break;
                }

                if (times <= 0)
                {
                    times = 4;
                    QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_NOT_REACH, "version");
                    QDebug.Log(DEBUG_LEVEL.DEBUG, "CheckVersion ERROR " + bundle.error, DEBUG_CATEGORY.UPDATE);
                }
                yield return new WaitForSeconds(2.0f);
            }
            while (times >= 0);

            // The loop above ends only on success, so this branch runs whenever control reaches
            // it. The body is decoded with the platform default encoding as a flat JSON object of
            // strings.
            if (bundle.error == null)
            {
                string content = System.Text.Encoding.Default.GetString(bundle.bytes);
                // The indexer throws KeyNotFoundException if appVersion, androidPath,
                // serverListVersion, noticeVersion, resourceVersion, resourcePath, currentTime or
                // Enable is missing. Convert throws on text that is not a number or date. Either
                // exception ends the coroutine before the loader starts.
                Dictionary<string, string> newMD5 = FastJson.Deserialize<Dictionary<string, string>>(content);

                // ProcessResource created this record, but DestroyResourceLoader can set it to
                // null while the request is still in flight.
                if (newVersion == null)
                {
                    newVersion = new ResourceVersion();
                }
                newVersion.appVersion = Convert.ToInt32(newMD5["appVersion"]);
                newVersion.appPath = Convert.ToString(newMD5["androidPath"]);
                newVersion.serverListVersion = Convert.ToInt32(newMD5["serverListVersion"]);
                newVersion.noticeVersion = Convert.ToInt32(newMD5["noticeVersion"]);
                newVersion.resourceVersion = Convert.ToInt32(newMD5["resourceVersion"]);
                newVersion.resourcePath = Convert.ToString(newMD5["resourcePath"]);
                currentTime = Convert.ToDateTime(newMD5["currentTime"]);

                // Copied into private fields because DestroyResourceLoader later clears
                // newVersion, while DownloadFile still needs these three values to build bundle
                // URLs.
                newResourceVersion = newVersion.resourceVersion;
                newAppVersion = newVersion.appVersion;
                resourcePath = newVersion.resourcePath;
                // A current app version of zero or less means none has been recorded yet, so the
                // built-in GameConfig.Version is used instead.
                if (currentVersion.appVersion <= 0)
                {
                    currentVersion.appVersion = GameConfig.Version;
                }

                // Each optional key that is present overrides a GameConfig setting: four on/off
                // switches where nonzero means on, and a notice duration. A single SaveIni call
                // afterwards persists them all, and when no optional key is present nothing is
                // written.
                bool needWriteIni = false;
                if (newMD5.ContainsKey("Bugly"))
                {
                    needWriteIni = true;
                    GameConfig.UseBugly = (Convert.ToInt32(newMD5["Bugly"]) != 0);
                }
                if (newMD5.ContainsKey("Tourist"))
                {
                    needWriteIni = true;
                    GameConfig.UseTouristLogin = (Convert.ToInt32(newMD5["Tourist"]) != 0);
                }
                if (newMD5.ContainsKey("Share"))
                {
                    needWriteIni = true;
                    GameConfig.UseShare = (Convert.ToInt32(newMD5["Share"]) != 0);
                }
                if (newMD5.ContainsKey("XG"))
                {
                    needWriteIni = true;
                    GameConfig.UseXG = (Convert.ToInt32(newMD5["XG"]) != 0);
                }
                if (newMD5.ContainsKey("Notice"))
                {
                    needWriteIni = true;
                    GameConfig.GameNoticeDuration = Convert.ToInt32(newMD5["Notice"]);
                }
                if (needWriteIni)
                {
                    QGameManager.SaveIni();
                }

                // Enable is required. A zero value turns the service off, and then Notify is
                // required too and supplies the text to show.
                ServiceEnabled = (Convert.ToInt32(newMD5["Enable"]) != 0);
                if (!ServiceEnabled)
                {
                    NotifyWhenDisabled = Convert.ToString(newMD5["Notify"]);
                }

                newServerlistVersion = newVersion.serverListVersion;
                // A server app version above the built-in one clears local files and sends the new
                // record with CORE_GAME_VERSION_NOT_SAME; otherwise the resource loader is set up
                // and run. Example: with built-in version 12, a server version of 13 takes the
                // first branch, while 12 or 11 takes the second.
                if (newVersion.appVersion > GameConfig.Version)
                {
                    QResourceLoader.ClearLocalFile();
                    QEventCenter.Instance.SendEvent(QEventType.CORE_GAME_VERSION_NOT_SAME, newVersion);
                }
                else
                {
                    // InitResourceLoader must come before Process, because it creates
                    // QResourceLoader.Instance when that is absent.
                    InitResourceLoader();

                    // When the stored version file exists and is non-empty, InitWithFile loads it
                    // into currentVersion. A missing or empty file leaves currentVersion as it is.
                    bool isExistVersion = System.IO.File.Exists(PersistentPath + "version");
                    if (isExistVersion)
                    {
                        string content1 = string.Empty;
                        using (System.IO.StreamReader sr = System.IO.File.OpenText(PersistentPath + "version"))
                        {
                            content1 = sr.ReadToEnd();
                            sr.Close();
                            sr.Dispose();
                        }
                        if (!string.IsNullOrEmpty(content1))
                        {
                            currentVersion.InitWithFile(content1);
                        }
                    }
                    // isStartGame is passed through unchanged from ProcessResource.
                    QResourceLoader.Instance.Process(isStartGame);
                }
            }
            // Dispose runs after both branches, including the one that raised the version-mismatch
            // event.
            bundle.Dispose();
            bundle = null;
        }

        /// <summary>
        /// Destroy this instance.
        /// </summary>
        public void Destroy()
        {
            // Releases every bundle reference held by the ref manager.
            UnloadAll();
        }

        #region Callback

        /// <summary>
        /// Resources the down load done_ handler.
        /// </summary>
        /// <param name="param">The pm.</param>
        private void ResourceDownLoadDone_Handler(object param)
        {
            // Runs once downloads finish: the dependency tables load first, then the loader
            // component and newVersion are dropped. The handler then removes itself, so a later
            // done event does nothing until Init registers it again.
            InitConfig();
            DestroyResourceLoader();

            //destroy listen Event
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_RESOURCE_DOWNLOAD_DONE, ResourceDownLoadDone_Handler);
        }
        #endregion

        /// <summary>
        /// Inits the resource loader.
        /// </summary>
        private void InitResourceLoader()
        {
            // An existing loader component on the game manager object is reused before a new one
            // is added, so this method attaches at most one.
            if (QResourceLoader.Instance == null)
            {
                QResourceLoader.Instance = QGameManager.Instance.GetComponent<QResourceLoader>();
            }
            if (QResourceLoader.Instance == null)
            {
                QResourceLoader.Instance = QGameManager.Instance.gameObject.AddComponent<QResourceLoader>();
            }

            // Makes sure newVersion exists for the loader even if DestroyResourceLoader ran
            // earlier.
            if (newVersion == null)
            {
                newVersion = new ResourceVersion();
            }
        }

        /// <summary>
        /// Destroys the resource loader.
        /// </summary>
        private void DestroyResourceLoader()
        {
            // Destroys the component found on the game manager object, then clears the static
            // instance and newVersion. The private version fields used by DownloadFile are kept.
            if (QResourceLoader.Instance != null)
            {
                MonoBehaviour.Destroy(QGameManager.Instance.GetComponent<QResourceLoader>());
            }
            QResourceLoader.Instance = null;
            this.newVersion = null;
        }

        /// <summary>
        /// Updates the serverlist.
        /// </summary>
        public void UpdateServerlist(bool writeVersion)
        {
            // Uses the same endless retry as GetServerVersion, but reports "server" with
            // CORE_RESOURCE_NOT_REACH.
            StartCoroutine(UpdateServerlistAux(writeVersion));
        }
        /// <summary>
        /// Update the serverlist
        /// </summary>
        /// <returns>WWW Coroutine</returns>
        private IEnumerator UpdateServerlistAux(bool writeVersion)
        {
            // The cached user id is added only when present, so a request without one omits the
            // userid parameter. Example: user u1 gives "...&channel=C&userid=u1".
            string userid = QLoginData.Instance.CacheUserId;

            string urlPath = GameConfig.UrlResourceServer + "server";
            urlPath += "?ios=0";
            urlPath = urlPath + "&version=" + GameConfig.Version.ToString();
            urlPath = urlPath + "&channel=" + QGameManager.GetChannel();
            if (!string.IsNullOrEmpty(userid))
            {
                urlPath = urlPath + "&userid=" + userid;
            }
            QDebug.Log(DEBUG_LEVEL.DEBUG, "UpdateServerlist " + urlPath, DEBUG_CATEGORY.UPDATE);

            WWW bundle = null;
            // Four-attempt cycle: on every fourth failure the unreachable event fires and the
            // counter resets, so the loop is left only on success.
            int times = 4;
            do
            {
                times--;
                bundle = new WWW(urlPath);
                yield return bundle;

                if (bundle.error == null)
                {
                    break;
                }

                if (times <= 0)
                {
                    times = 4;
                    QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_NOT_REACH, "server");
                    QDebug.Log(DEBUG_LEVEL.DEBUG, "UpdateServerlist ERROR " + bundle.error, DEBUG_CATEGORY.UPDATE);
                }
                yield return new WaitForSeconds(2.0f);

            }
            while (times >= 0);
            if (bundle.error == null)
            {
                // The raw body is stored at PersistentPath + "serverList" without being parsed.
                QResourceLoader.SaveFile(bundle.bytes, bundle.size, PersistentPath + "serverList");
                QDebug.Log(DEBUG_LEVEL.DEBUG, "UpdateServerlist Finished " + urlPath, DEBUG_CATEGORY.UPDATE);
                // With writeVersion, the server list version from the last version reply is
                // recorded and the version file is rewritten; without it, the stored server list
                // version is left unchanged. newServerlistVersion is still zero if no version
                // reply has arrived.
                if (writeVersion)
                {
                    currentVersion.serverListVersion = newServerlistVersion;
                    QResourceLoader.SaveVersionFile(currentVersion);
                }
                // Listeners are told about the update only after the file has been saved.
                QEventCenter.Instance.SendEvent(QEventType.CORE_SERVER_LIST_UPDATE, null);
            }

            bundle.Dispose();
            bundle = null;
        }

        #endregion

        #region Unity Functions

        /// <summary>
        /// Initializes the config.
        /// </summary>
        public void InitConfig()
        {
            // Tables load in the order character, UI, FX, scene, and a null table returns at once.
            // So CORE_RESOURCE_INIT_DONE is sent only when every enabled table has loaded, and a
            // disabled type leaves its table null.
            if (GameConfig.UseABCharacter)
            {
                DicCharacterDeps = LoadDepsConfig(QAssetBundleType.Character);
                if (DicCharacterDeps == null)
                    return;
            }

            if (GameConfig.UseABUi)
            {
                DicUIDeps = LoadDepsConfig(QAssetBundleType.UI);
                if (DicUIDeps == null)
                    return;
                //一进入游戏先把UI_Font_1.unity3d常驻内存
                string strPath = @"UI_Dependence/" + "UI_Font_1" + ".unity3d";
                // The shared UI font bundle is requested right after the UI table, using the
                // dependency folder path, so the ref manager holds it from the start. If the ref
                // manager cannot supply it, this starts a download and returns null.
                LoadAssetBundle(strPath, QAssetBundleType.UI);
            }

            if (GameConfig.UseABFx)
            {
                // Only effect names listed in this table are loaded from bundles;
                // LoadFxAssetBundle and UnloadWithDeps treat any other name as a Resources asset.
                DicFxDeps = LoadDepsConfig(QAssetBundleType.FX);
                if (DicFxDeps == null)
                    return;
            }

            if (GameConfig.UseABScene)
            {
                DicSceneDeps = LoadDepsConfig(QAssetBundleType.Scene);
                if (DicSceneDeps == null)
                    return;
            }

            QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_INIT_DONE, null);
        }

        /// <summary>
        /// Loads the asset bundle.
        /// </summary>
        /// <returns>The asset bundle.</returns>
        /// <param name="resName">Res name.</param>
        AssetBundle LoadAssetBundle(string resPath, QAssetBundleType abType)
        {
            // An empty or null path logs an error and returns null without touching the ref
            // manager.
            if (string.IsNullOrEmpty(resPath))
            {
                Debug.LogError("Trying to LoadAssetBundle the path of which is empty");
                return null;
            }

            // When the ref manager returns null, a background download to the same relative path
            // under PersistentPath starts and this call returns null. Any later success depends on
            // that download.
            QRefAssetBundle refBundle = _ABRefMgr.LoadAssetBundleRef(resPath, abType);

            if (refBundle == null)
            {
                StartCoroutine(DownloadFile(resPath));
            }
            return refBundle != null ? refBundle.assetBundle : null;
        }

        /// <summary>
        /// unload asset bundle by path string.
        /// </summary>
        /// <param name="resPath">Res Path.</param>
        /// <param name="abType">asset bundle type.</param>
        /// <param name="allObjects">contain all objects or none.</param>
        [ExportToLua]
        public void Unload(string resPath, QAssetBundleType abType, bool allObjects = false, bool delayed = false)
        {
            // The fourth argument is the inverse of delayed; allObjects is passed through
            // unchanged.
            _ABRefMgr.UnLoadAssetBundleRef(resPath, abType, allObjects, !delayed);
        }

        /// <summary>
        /// unload asset bundle by key name.
        /// </summary>
        /// <param name="resPath">Res Path.</param>
        /// <param name="abType">asset bundle type.</param>
        /// <param name="allObjects">contain all objects or none.</param>
        [ExportToLua]
        public void UnloadWithDeps(string resName, QAssetBundleType abType, bool allObjects = false, bool delayed = false)
        {
            // FX names missing from the FX table were loaded from Resources, so they are skipped.
            // For FX, DicFxDeps must already be loaded for this check.
            if (abType == QAssetBundleType.FX && !DicFxDeps.ContainsKey(resName))
                return;

            // Example: UI with "Bag" gives "UI/Bag.unity3d", and a dependency named "common" gives
            // "UI_Dependence/common.unity3d".
            string strPath = GetTypeNameByType(abType) + "/" + resName + ".unity3d";
            Unload(strPath, abType, allObjects, delayed);

            // GetAssetBundleDeps has no FX case, so for FX only the main bundle is released here.
            List<string> list = GetAssetBundleDeps(resName, abType);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    string strDepPath = GetTypeNameByType(abType) + "_Dependence/" + list[i] + ".unity3d";
                    Unload(strDepPath, abType, allObjects, delayed);
                }
            }
        }

        /// <summary>
        /// Release all resources;
        /// </summary>
        [ExportToLua]
        public void UnloadAll()
        {
            _ABRefMgr.ClearAllAssetBundleRef();
        }

        /// <summary>
        /// Sweeps the unused UI asset bundles.
        /// </summary>
        public void SweepUnusedUIAssetBundles()
        {
            // Only the UI dictionary of the ref manager is swept.
            _ABRefMgr.SweepUnusedDependencies(QAssetBundleDictType.UI);
        }


        #region StaticVar
        /// <summary>
        /// The stream assets path.
        /// </summary>
        [ExportToLua]
        public static string StreamAssetsPath;
        /// <summary>
        /// The persistent path.
        /// </summary>
        [ExportToLua]
        public static string PersistentPath;
        /// <summary>
        /// The temporary path.
        /// </summary>
        [ExportToLua]
        public static string TemporaryPath;

        /// <summary>
        /// Maps a player id to upload times at index 0 for small, 1 for mid and 2 for big, where -1
        /// means no image of that size. All the head image statics share it, and it is saved to
        /// Icon/Config.txt.
        /// </summary>
        private static Dictionary<int, int[]> HeadImageConfig = null;
        #endregion

        #region StaticFunction
        /// <summary>
        /// Returns the stream asset path
        /// For andriod: use the jar path
        /// </summary>
        /// <returns>The stream assets path.</returns>
        [ExportToLua]
        public static string GetStreamAssetsPath()
        {
            // On Android, Application.dataPath is the APK file, so this jar URL points at files
            // packed under its assets folder, the form WWW uses to read streaming assets.
            return "jar:file://" + Application.dataPath + "!/assets/";
        }

        /// <summary>
        /// Gets the persistent data path.
        /// </summary>
        /// <returns>The persistent data path.</returns>
        [ExportToLua]
        public static string GetPersistentPath()
        {
            // Version, server list and downloaded bundle files are all read and written under this
            // folder.
            return Application.persistentDataPath + "/fengshen/";
        }

        /// <summary>
        /// Gets the temporary cache path.
        /// </summary>
        /// <returns>The temporary cache path.</returns>
        [ExportToLua]
        public static string GetTemporaryPath()
        {
            // The trailing slash lets callers append "Icon/..." directly.
            return Application.temporaryCachePath + "/";
        }

        /// <summary>
        /// Gets time of head image
        /// </summary>
        [ExportToLua]
        public static int GetHeadImageTime(int uid, int index)
        {
            // TryGetValue leaves values null for an unknown player, which gives -1. Example: for
            // an entry {5, 7, -1}, index MID returns 7; any index other than BIG or MID reads slot
            // 0.
            int[] values = null;
            HeadImageConfig.TryGetValue(uid, out values);

            if (values != null)
            {
                return values[index == (int)HeadImageType.BIG ? 2 : (index == (int)HeadImageType.MID ? 1 : 0)];
            }

            return -1;
        }

        /// <summary>
        /// Save head image
        /// </summary>
        private static void SaveHeadImage(HeadImageDto imageDto)
        {
            // Three steps follow. If any image is present, an entry is made to exist. If all
            // images are null, the entry and its files are removed. Then each image that is
            // present is written and stamped.
            int[] values = null;
            HeadImageConfig.TryGetValue(imageDto.player_id, out values);

            if (imageDto.small_head_image != null || imageDto.mid_head_image != null || imageDto.big_head_image != null)
            {
                // A new entry starts with -1 in every slot, so sizes not included in this message
                // read as absent.
                if (values == null)
                {
                    values = new int[3];
                    HeadImageConfig[imageDto.player_id] = values;
                    values[0] = values[1] = values[2] = -1;
                }
            }

            // A message with no images is treated as a removal, which is the form RemoveHeadImage
            // sends. File.Delete ignores missing files, and other errors are logged so the index
            // is still saved.
            if (values != null && imageDto.small_head_image == null && imageDto.mid_head_image == null && imageDto.big_head_image == null)
            {
                HeadImageConfig.Remove(imageDto.player_id);

                try
                {
                    int[] arr = { (int)HeadImageType.SMALL, (int)HeadImageType.MID, (int)HeadImageType.BIG };
                    for (int i = 0; i < arr.Length; i++)
                    {
                        string path = string.Format("{0}Icon/{1:D}_{2:D}.jpg", TemporaryPath, imageDto.player_id, arr[i]);
                        System.IO.File.Delete(path);
                    }
                }
                catch (System.Exception ex)
                {
                    QDebug.Log("Delete head image error!!" + ex.ToString());
                }
            }

            // Files are named "<player id>_<size value>.jpg" under Icon. An existing file is
            // overwritten, and the matching slot gets the message's upload time.
            if (imageDto.small_head_image != null)
            {
                string path = string.Format("{0}Icon/{1:D}_{2:D}.jpg", TemporaryPath, imageDto.player_id, (int)HeadImageType.SMALL);
                System.IO.File.WriteAllBytes(path, imageDto.small_head_image);

                if (values != null)
                    values[0] = imageDto.upload_time;
            }
            if (imageDto.mid_head_image != null)
            {
                string path = string.Format("{0}Icon/{1:D}_{2:D}.jpg", TemporaryPath, imageDto.player_id, (int)HeadImageType.MID);
                System.IO.File.WriteAllBytes(path, imageDto.mid_head_image);

                if (values != null)
                    values[1] = imageDto.upload_time;
            }
            if (imageDto.big_head_image != null)
            {
                string path = string.Format("{0}Icon/{1:D}_{2:D}.jpg", TemporaryPath, imageDto.player_id, (int)HeadImageType.BIG);
                System.IO.File.WriteAllBytes(path, imageDto.big_head_image);

                if (values != null)
                    values[2] = imageDto.upload_time;
            }

            // The whole map is rewritten after every call, even one that changed nothing, so
            // Icon/Config.txt matches memory at the next Init.
            string jsonContent = FastJson.Serialize(HeadImageConfig);
            System.IO.File.WriteAllText(TemporaryPath + "Icon/Config.txt", jsonContent);
        }

        /// <summary>
        /// Gets the head image from cache.
        /// </summary>
        [ExportToLua]
        public static Texture2D GetHeadImageFromCache(int uid, int index)
        {
            // Without an index entry nothing is read, even if a matching file is on disk.
            int[] values = null;
            HeadImageConfig.TryGetValue(uid, out values);

            if (values == null)
                return null;

            string path = string.Format("{0}Icon/{1:D}_{2:D}.jpg", TemporaryPath, uid, index);

            if (System.IO.File.Exists(path))
            {
                byte[] imgBytes = System.IO.File.ReadAllBytes(path);

                // The sizes match the upload scaling of 64, 128 and 256 pixels. LoadImage resizes
                // the texture to the decoded image, so these values only seed it. Each call builds
                // a new texture.
                int imgWidth = (index == (int)HeadImageType.SMALL ? 64 : (index == (int)HeadImageType.MID ? 128 : 256));
                Texture2D temp = new Texture2D(imgWidth, imgWidth, TextureFormat.ETC_RGB4, false);
                temp.LoadImage(imgBytes);
                return temp;
            }

            return null;
        }

        /// <summary>
        /// Tries the set head image.
        /// </summary>
        /// <param name="texNode">Tex node.</param>
        /// <param name="uid">User id.</param>
        /// <param name="index">HeadImageType.</param>
        [ExportToLua]
        public static void TrySetHeadImage(UITexture texNode, int uid, int index)
        {
            // A missing image gives null, which is still assigned and so clears any texture on the
            // node.
            Texture2D temp = GetHeadImageFromCache(uid, index);
            //从本地图片信息里找
            if (texNode != null)
            {
                texNode.mainTexture = temp;
            }
        }

        #region Chat Icon
        /// <summary>
        /// Raises the login chat server success event.
        /// </summary>
        /// <param name="param">Parameter.</param>
        private void LoginChatServerSuccess_Handler(object param)
        {
            // Runs on every successful chat login.
            SDKManager.Instance.UploadHeadImageFromPhotoOrCapture();
        }

        /// <summary>
        /// Uploads the head image.
        /// </summary>
        /// <param name="texture">Texture.</param>
        public void UploadHeadImage(Texture2D texture)
        {
            // One source image is scaled to the three cache sizes, so GetHeadImageFromCache can
            // find each size after a successful reply.
            Texture2D small = QCommon.ScaleTexture(texture, 64, 64);
            Texture2D middle = QCommon.ScaleTexture(texture, 128, 128);
            Texture2D big = QCommon.ScaleTexture(texture, 256, 256);

            HeadImageDto imageDto = new HeadImageDto()
            {
                player_id = QYPlayerInfoData.Instance.PlayerId,
                upload_time = QYGlobalData.Instance.GetCurrTime(),
                small_head_image = small.EncodeToJPG(),
                mid_head_image = middle.EncodeToJPG(),
                big_head_image = big.EncodeToJPG()
            };
            // Kept until the reply arrives, because the handler reads only response.result and
            // takes the images from this copy. A second upload or removal before the reply
            // replaces it.
            tempHeadImageDto = imageDto;

            UploadHeadImageRequest request = new UploadHeadImageRequest()
            {
                head_image = imageDto
            };

            QMessageService.Instance.SendChatMsg((UInt16)MsgIdEnum.MSG_UPLOAD_HEAD_IMAGE, request);
        }

        /// <summary>
        /// Uploads the head image response handler.
        /// </summary>
        /// <param name="msg">Message.</param>
        private void UploadHeadImageResponse_Handler(QProtoMessage msg)
        {
            UploadHeadImageResponse response = (UploadHeadImageResponse)msg.Msg;

            // A pending message with no images came from RemoveHeadImage, so the remove texts are
            // shown instead of the upload texts.
            bool isRemove = (tempHeadImageDto != null && tempHeadImageDto.big_head_image == null
                && tempHeadImageDto.mid_head_image == null && tempHeadImageDto.small_head_image == null);

            if (response.result == (int)UploadHeadImageResultType.SUCCESS)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom(isRemove ? "Moments_RemoveHead_Success" : "Moments_UploadHead_Success"), 3, 1, 1.0f);
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom(isRemove ? "Moments_RemoveHead_Failed" : "Moments_UploadHead_Failed"), 3, 1, 1.0f);
            }

            // On failure the pending message is kept and nothing is cached. On success the images
            // are saved as if downloaded, the player's own texture is refreshed from the small
            // file, and UpdateIconData is sent.
            if (response.result == (int)UploadHeadImageResultType.SUCCESS && tempHeadImageDto != null)
            {
                SaveHeadImage(tempHeadImageDto);

                if (tempHeadImageDto.player_id == QYPlayerInfoData.Instance.PlayerId)
                {
                    //然后把缓存的图片设置到角色头像數據中去
                    QYPlayerInfoData.Instance.texHeadImage = GetHeadImageFromCache(tempHeadImageDto.player_id, (int)HeadImageType.SMALL);
                }

                QEventCenter.Instance.SendEvent(QEventType.UpdateIconData, null);

                tempHeadImageDto = null;
            }
        }

        /// <summary>
        /// Removes the head image.
        /// </summary>
        [ExportToLua]
        public void RemoveHeadImage()
        {
            // The message has no image fields, which SaveHeadImage reads as a removal once the
            // server reports success.
            HeadImageDto imageDto = new HeadImageDto()
            {
                player_id = QYPlayerInfoData.Instance.PlayerId,
                upload_time = QYGlobalData.Instance.GetCurrTime()
            };
            tempHeadImageDto = imageDto;

            UploadHeadImageRequest request = new UploadHeadImageRequest()
			{
				head_image = imageDto
			};

			QMessageService.Instance.SendChatMsg((UInt16)MsgIdEnum.MSG_UPLOAD_HEAD_IMAGE, request);
        }

        /// <summary>
        /// Downloads the head image.
        /// </summary>
        /// <param name="playerIdList">Player identifier list.</param>
        /// <param name="timeList">Time list.</param>
        /// <param name="imgType">Image type.</param>
        [ExportToLua]
        public void DownloadHeadImage(List<int> playerIdList, List<int> timeList, int imgType)
        {
            GetHeadImagesRequest request = new GetHeadImagesRequest()
            {
                img_type = imgType
            };

            // Players and times are paired by index, so timeList needs at least as many items as
            // playerIdList or the indexer throws; extra times are ignored.
            for (int i = 0; i < playerIdList.Count; i++)
            {
                request.query_player_info.Add(new QueryHeadImageDto()
                {
                    player_id = playerIdList[i],
                    upload_time = timeList[i]
                });
            }

            QMessageService.Instance.SendChatMsg((UInt16)MsgIdEnum.MSG_GET_HEAD_IMAGES, request);
        }

        /// <summary>
        /// Downloads the head image.
        /// </summary>
        /// <param name="playerList">Player data list.</param>
        /// <param name="imgType">Image type.</param>
        public void DownloadHeadImage(List<QueryHeadImageDto> playerList, int imgType)
        {
            GetHeadImagesRequest request = new GetHeadImagesRequest()
            {
                img_type = imgType
            };

            // The caller's query objects are added as they are.
            request.query_player_info.AddRange(playerList);

            QMessageService.Instance.SendChatMsg((UInt16)MsgIdEnum.MSG_GET_HEAD_IMAGES, request);
        }

        /// <summary>
        /// Downloads the head images response handler.
        /// </summary>
        /// <param name="msg">消息</param>
        private void DownloadHeadImagesResponse_Handler(QProtoMessage msg)
        {
            GetHeadImagesResponse response = (GetHeadImagesResponse)msg.Msg;
            QYPlayerInfoData data = QYPlayerInfoData.Instance;

            // Each returned image goes through SaveHeadImage, so an entry with no images removes
            // that player's cache. The full list is then sent with
            // EVENT_CHANGE_HEAD_IMAGE_SUCCESS.
            for (int i = 0; i < response.head_image.Count; i++)
            {
                HeadImageDto temp = response.head_image[i];
                SaveHeadImage(temp);

                if (temp.player_id == data.PlayerId)
                {
                    //然后把缓存的图片设置到角色头像數據中去
                    data.texHeadImage = GetHeadImageFromCache(temp.player_id, (int)HeadImageType.SMALL);
                }
            }

            QEventCenter.Instance.SendEvent(QEventType.EVENT_CHANGE_HEAD_IMAGE_SUCCESS, response.head_image);
        }
        #endregion

        /// <summary>
        /// Loads the resource.
        /// </summary>
        /// <returns>The resource.</returns>
        /// <param name="resPath">Res path.</param>
        [ExportToLua]
        public static GameObject LoadResource(string resPath)
        {
            // Returns a new instance of the prefab, never the prefab itself. A missing path logs
            // an error and returns null.
            GameObject res = Resources.Load(resPath, typeof(GameObject)) as GameObject;
            if (res == null)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "Resource " + resPath + " not exist!", DEBUG_CATEGORY.UPDATE);
                return null;
            }
            return (GameObject)MonoBehaviour.Instantiate(res);
        }

        /// <summary>
        /// Loads the asset bundle.
        /// </summary>
        /// <returns>The asset bundle.</returns>
        /// <param name="resName">Res name.</param>
        /// <param name="abType">asset bundle type.</param>
        [ExportToLua]
        public GameObject LoadMainAssetBundle(string resPath, QAssetBundleType abType)
        {
            // Without character bundles, models come from Resources as effects do.
            if (abType == QAssetBundleType.Character && !GameConfig.UseABCharacter)
                return LoadResource("Character/" + resPath);
            // Loads only the main bundle, with no dependency bundles. If the ref manager has no
            // bundle for it, this logs, returns null and leaves a download running.
            AssetBundle ab = LoadAllAssetBundle(resPath, abType);

            if (ab == null || ab.mainAsset == null)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "Resource " + resPath + " not exist!", DEBUG_CATEGORY.UPDATE);
            }
            else
            {
                // The instantiated main asset is cast to GameObject, so a bundle whose main asset
                // is of another type throws here.
                return (GameObject)MonoBehaviour.Instantiate(ab.mainAsset);
            }
            return null;
        }
        /// <summary>
        /// Loads the efx asset bundle.
        /// </summary>
        /// <returns>The efx asset bundle.</returns>
        /// <param name="resName">Res name.</param>
        [ExportToLua]
        public GameObject LoadFxAssetBundle(string resName, int fxType)
        {
            // If the FX table is not loaded or the name is not in it, the prefab comes from
            // Resources. Example: fxType UI with "Hit" loads "Effect/UI_FX/Hit"; any fxType other
            // than UI or Scene uses Effect/Character_FX.
            bool isResource = DicFxDeps == null || !DicFxDeps.ContainsKey(resName);
            if (isResource)
            {
                string path = fxType == (int)QFxType.UI ? "Effect/UI_FX/" : (fxType == (int)QFxType.Scene ? "Effect/Scene_FX/" : "Effect/Character_FX/");
                return LoadResource(path + resName);
            }

            // FX bundles load without dependencies, which matches UnloadWithDeps releasing only
            // the main FX bundle.
            AssetBundle ab = LoadAllAssetBundle(resName, QAssetBundleType.FX);
            if (ab == null || ab.mainAsset == null)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "Resource " + resName + " not exist!", DEBUG_CATEGORY.UPDATE);
            }
            else
            {
                return (GameObject)MonoBehaviour.Instantiate(ab.mainAsset);
            }

            return null;
        }

        /// <summary>
        /// Loads the audio clip.
        /// </summary>
        /// <returns>The audio clip.</returns>
        /// <param name="resName">Res name.</param>
        [ExportToLua]
        public static AudioClip LoadAudioClip(string resName)
        {
            AudioClip clip = null;

            // The sound bundle is opened directly from PersistentPath, without the ref manager.
            // Unload(false) right after frees the bundle but keeps the clip already loaded from
            // it, so each call reopens the file.
            if (GameConfig.UseABSound)
            {
                AssetBundle abSound = AssetBundle.CreateFromFile(QResourceManager.PersistentPath + "Sounds/" + resName + ".unity3d");
                if (abSound != null)
                {
                    clip = (AudioClip)abSound.Load(resName, typeof(AudioClip));
                    abSound.Unload(false);
                }
            }
            else
            {
                // The Resources path is "Sounds/" plus the name, with no extension.
                clip = Resources.Load("Sounds/" + resName, typeof(AudioClip)) as AudioClip;
            }

            if (clip == null)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "Sound " + resName + " not exist!", DEBUG_CATEGORY.UPDATE);
            }

            return clip;
        }

        /// <summary>
        /// load the AssetBundle
        /// get ref of asset bundle
        /// Instantiate the AssetBundle
        /// </summary>
        [ExportToLua]
        public AssetBundle LoadAllAssetBundle(string resName, QAssetBundleType abType)
        {
            AssetBundle ab = null;

            // Example: Character with "hero" gives "Character/hero.unity3d".
            string strPath = GetTypeNameByType(abType) + "/" + resName + ".unity3d";
            QRefAssetBundle refBundle = _ABRefMgr.GetAssetBundle(strPath, abType);
            if (refBundle == null)
            {
                ab = LoadAssetBundle(strPath, abType);
            }
            else
            {
                // A bundle that is already held gains one reference per call, so each successful
                // call needs a matching Unload to bring the count back.
                refBundle.refCount++; // increase ref count;
                ab = refBundle.assetBundle;
            }

            if (ab == null)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "Resource " + strPath + " not exist!", DEBUG_CATEGORY.UPDATE);
            }
            return ab;
        }

        /// <summary>
        /// load AssetBundle with all dependencies
        /// ref of AssetBundle with dependencies
        /// </summary>
        [ExportToLua]
        public AssetBundle LoadAllAssetBundleWithDeps(string resName, QAssetBundleType abType)
        {
            AssetBundle ab = null;
            // A name missing from the table, or a type whose table is null or has no case, stops
            // here with null before anything is loaded.
            List<string> list = GetAssetBundleDeps(resName, abType);
            if (list == null)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "Asset Bundle " + resName + " NOT EXIST !", DEBUG_CATEGORY.UPDATE);
                return ab;
            }

            // Dependencies are requested before the main bundle. Each one already held gains a
            // reference, and missing ones start downloads without failing this call, so the main
            // bundle can be returned while some dependencies are still absent.
            for (int i = 0; i < list.Count; i++)
            {
                string strDepPath = GetTypeNameByType(abType) + "_Dependence/" + list[i] + ".unity3d";
                QRefAssetBundle refDepBundle = _ABRefMgr.GetAssetBundle(strDepPath, abType);
                if (refDepBundle == null)
                    LoadAssetBundle(strDepPath, abType);
                else
                    refDepBundle.refCount++;

            }

            string strPath = GetTypeNameByType(abType) + "/" + resName + ".unity3d";
            QRefAssetBundle refBundle = _ABRefMgr.GetAssetBundle(strPath, abType);
            if (refBundle == null)
            {
                ab = LoadAssetBundle(strPath, abType);
            }
            else
            {
                refBundle.refCount++; // increase ref count;
                ab = refBundle.assetBundle;
            }

            return ab;
        }

        /// <summary>
        /// Load main asset to instantiate
        /// </summary>
        [ExportToLua]
        public GameObject LoadMainAssetBundleWithDeps(string resName, QAssetBundleType type)
        {
            // Without character bundles, models come from Resources as effects do.
            if (type == QAssetBundleType.Character && !GameConfig.UseABCharacter)
                return LoadResource("Character/" + resName);
            AssetBundle ab = LoadAllAssetBundleWithDeps(resName, type);
            if (ab == null)
            {
                return null;
            }

            GameObject go = null;
            // A bundle without a main asset falls back to the asset named like the bundle.
            if (ab.mainAsset == null)
            {
                go = (GameObject)ab.Load(resName);
            }
            else
            {
                go = (GameObject)ab.mainAsset;
            }

            if (go == null)
            {
                return null;
            }

            // UI prefabs are switched off before Instantiate, so the copy starts inactive and its
            // Awake and OnEnable wait until the caller activates it. The prefab's own state is
            // restored afterwards. Other types copy the prefab's active state as it is.
            bool isActive = go.activeSelf;
            if (type == QAssetBundleType.UI)
            {
                go.SetActive(false);
            }
            GameObject goNew = (GameObject)MonoBehaviour.Instantiate(go);
            // Renaming removes the "(Clone)" suffix that Instantiate adds, so the instance name
            // equals the requested name.
            goNew.name = resName;
            if (type == QAssetBundleType.UI)
            {
                go.SetActive(isActive);
            }

            return goNew;
        }

        /// <summary>
        /// get the type name by AssetBundle type
        /// </summary>
        private static string GetTypeNameByType(QAssetBundleType type)
        {
            // These names are the folder prefixes in bundle paths, with "_Dependence" appended for
            // dependency folders. Sound maps to "Sounds", the folder LoadAudioClip uses, and any
            // other value gives an empty string, which produces paths like "/name.unity3d".
            switch (type)
            {
                case QAssetBundleType.Character:
                    return "Character";
                case QAssetBundleType.UI:
                    return "UI";
                case QAssetBundleType.FX:
                    return "FX";
                case QAssetBundleType.Scene:
                    return "Scene";
                case QAssetBundleType.Sound:
                    return "Sounds";
                case QAssetBundleType.Config:
                    return "Config";
                case QAssetBundleType.Language:
                    return "Language";
                default:
                    return System.String.Empty;
            }
        }

        /// <summary>
        /// get AssetBundle dependency from specified type dictionary
        /// </summary>
        private List<string> GetAssetBundleDeps(string strName, QAssetBundleType type)
        {
            try
            {
                // Only the UI, scene and character tables are consulted, and any other type
                // returns null. A null table throws on ContainsKey, and the catch turns that into
                // a logged null.
                switch (type)
                {
                    case QAssetBundleType.UI:
                        return DicUIDeps.ContainsKey(strName) ? DicUIDeps[strName] : null;
                    case QAssetBundleType.Scene:
                        return DicSceneDeps.ContainsKey(strName) ? DicSceneDeps[strName] : null;
                    case QAssetBundleType.Character:
                        return DicCharacterDeps.ContainsKey(strName) ? DicCharacterDeps[strName] : null;
                    default:
                        break;
                }
            }
            catch (System.Exception)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "GetAssetBundleDeps " + strName + " not exist!", DEBUG_CATEGORY.UPDATE);
            }
            return null;
        }

        /// <summary>
        /// Loads the config file and get the dictionary
        /// </summary>
        private Dictionary<string, List<string>> LoadDepsConfig(QAssetBundleType type)
        {
            Dictionary<string, List<string>> dic = null;
            // Example: UI gives PersistentPath + "UI/Config.txt".
            string strPath = QResourceManager.PersistentPath + GetTypeNameByType(type) + "/Config.txt";
            // A missing table clears the downloaded files and asks the application to quit. The
            // read below then meets FileNotFoundException, and the method returns null.
            if (!System.IO.File.Exists(strPath))
            {
                QResourceLoader.ClearLocalFile();
                Application.Quit();
            }

            try
            {
                System.IO.StreamReader streamReader = System.IO.File.OpenText(strPath);
                string contents = streamReader.ReadToEnd();
                // A parse error in DeserializeConfig propagates, because only
                // FileNotFoundException is caught.
                dic = DeserializeConfig(contents);
                streamReader.Close();
                streamReader.Dispose();
            }
            catch (System.IO.FileNotFoundException)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "Resource " + strPath + " not exist!", DEBUG_CATEGORY.UPDATE);
            }

            return dic;
        }

        /// <summary>
        /// Config text file structure
        /// Count,[{"abName":[depCount;"depsAB";"depsAB"]},{"abName":[depCount;"depsAB"]}] 
        /// ex:
        /// 5,[{"hero_Kui":[3;"font";"common"]},{"hero_item":[1;"common"]},{"hero_other":[0]},{"hero_other":[2;"font";"common"]},{"ui_other":[0]}]
        /// depCount indicate the depCounts of the ab, when equal zero indicates the end
        /// is used for read and write data configuration file.
        /// </summary>
        /// <param name="dicRoot">Dic root.</param>
        /// <param name="filePath">File path.</param>
        public static void SerializeConfig(Dictionary<string, List<string>> dicRoot, string filePath)
        {
            // Any existing file is deleted first, so the output holds only this dictionary.
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);
            if (fileInfo.Exists)
                fileInfo.Delete();
            System.IO.StreamWriter writer = fileInfo.CreateText();

            System.Text.StringBuilder sbInfo = new System.Text.StringBuilder(1024 * 10);
            // Writes "<count>,[" and then one {"key":[n;"dep";...]} block per entry, with no
            // separator between blocks. Example: {"a": ["x","y"], "b": []} becomes
            // 2,[{"a":[2;"x";"y"]}{"b":[0]}]. Names must not contain quotes, braces or semicolons,
            // because DeserializeConfig splits on those characters.
            sbInfo.Append(dicRoot.Count + ",[");
            foreach (KeyValuePair<string, List<string>> valuePair in dicRoot)
            {
                sbInfo.Append("{\"" + valuePair.Key + "\":[" + valuePair.Value.Count);
                for (int i = 0; i < valuePair.Value.Count; i++)
                {
                    sbInfo.Append(";\"" + valuePair.Value[i] + "\"");
                }
                sbInfo.Append("]}");
            }
            sbInfo.Append("]");

            writer.Write(sbInfo.ToString());
            writer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Deserializes the config.
        /// </summary>
        /// <returns>The config.</returns>
        /// <param name="content">Content.</param>
        private static Dictionary<string, List<string>> DeserializeConfig(string content)
        {
            // The number before the first comma sizes the dictionary and sets how many blocks are
            // read; blocks beyond that count are ignored.
            int indexSeparater = content.IndexOf(',');
            int countRoot = Int32.Parse(content.Substring(0, indexSeparater));

            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>(countRoot);

            int start = indexSeparater;
            int startNext = indexSeparater;
            for (int i = 0; i < countRoot; i++)
            {
                // Each block runs from its '{' to the next '}'. The key sits between the first two
                // quotes, and the dependency count starts three characters after the closing
                // quote, past the ":[ sequence.
                start = content.IndexOf('{', start);
                startNext = content.IndexOf('}', start); // startNext is the EndSign.
                string strRoot = content.Substring(start + 1, startNext - start - 1);

                int indexOfQM1 = strRoot.IndexOf('"', 1);
                string key = strRoot.Substring(1, indexOfQM1 - 1);

                int depCountBeginIndex = indexOfQM1 + 3;
                int indexOfDepSperater = strRoot.IndexOf(';', depCountBeginIndex);
                // With no ';' in the block the count is zero, so an entry with no dependencies is
                // written as [0]. Trace for "a":[2;"x";"y"]: the closing quote is at 2, the count
                // at 5 reads 2, and the first ';' is at 6.
                int count = indexOfDepSperater > 0 ? Int32.Parse(strRoot.Substring(depCountBeginIndex, (indexOfDepSperater - depCountBeginIndex))) : 0;
                // Dictionary.Add throws ArgumentException on a repeated key, so each name may
                // appear only once.
                dic.Add(key, new List<string>(count));
                List<string> depList = dic[key];
                int indexLast = indexOfDepSperater;
                for (int k = 0; k < count; k++)
                {
                    // Each dependency starts two characters after the previous ';', past the
                    // semicolon and the opening quote. All but the last end one character before
                    // the next ';'; the last ends two before the block's end, which drops the
                    // closing quote and ']'. Trace: a start of 8 with ';' at 10 gives "x", then a
                    // start of 12 with no further ';' and a length of 15 gives "y".
                    indexOfDepSperater = indexLast + 2;
                    indexLast = strRoot.IndexOf(';', indexOfDepSperater);
                    string strDep;
                    if (k != count - 1)
                    {
                        strDep = strRoot.Substring(indexOfDepSperater, indexLast - 1 - indexOfDepSperater);
                    }
                    else
                    {
                        strDep = strRoot.Substring(indexOfDepSperater, strRoot.Length - 2 - indexOfDepSperater);
                    }
                    depList.Add(strDep);
                }
                // The search resumes after this block's '}' to find the next '{'.
                start = startNext + 1; // move to next header '{'
            }

            return dic;
        }

        /// <summary>
        /// use this function if you change data encryption approach or use file crypt
        /// </summary>
        public static byte[] DecryptFile(string fileName)
        {
            // Reads the whole file into memory.
            System.IO.FileStream fs = System.IO.File.OpenRead(fileName);
            byte[] byteBuffer = new byte[fs.Length];
            fs.Read(byteBuffer, 0, byteBuffer.Length);
            fs.Close();

            //Decrypt
            for (int i = 0; i < byteBuffer.Length; ++i)
            {
                // Each byte is XORed with the key table, cycling every 59 bytes. XOR undoes
                // itself, so the same loop also produces the encrypted form.
                byteBuffer[i] = (byte)(byteBuffer[i] ^ GameConfig.EncryptNum[i % 59]);
            }

            return byteBuffer;
        }

        /// <summary>
        /// download file.
        /// </summary>
        private IEnumerator DownloadFile(string filePath)
        {
            // Nothing is fetched until a version reply has set both values, so earlier bundle
            // requests do nothing here.
            if (newAppVersion > 0 && newResourceVersion > 0)
            {
                string strVersion = "Android/";
                // Example: app version 12 and resource version 5 give "v0000125", so the URL is
                // resourcePath + "Android/v0000125/" + the relative bundle path.
                string strURL = string.Format("v{0:D6}{1:D}", newAppVersion, newResourceVersion);
                string url = resourcePath + strVersion + strURL + @"/" + filePath;
                WWW file = new WWW(url);
                yield return file;

                if (string.IsNullOrEmpty(file.error))
                {
                    string savePath = QResourceManager.PersistentPath + filePath;

                    byte[] data = null;
                    // The body is decompressed with lzma, and only a zero return code leads to
                    // saving. Other codes and request errors are dropped without a log.
                    int code = lzma.decompressBuffer(file.bytes, ref data, true);

                    if (code == 0)
                    {
                        // The file is saved under PersistentPath at the same relative path the
                        // load asked for.
                        QResourceLoader.SaveFile(data, data.Length, savePath);
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
