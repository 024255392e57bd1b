/*
 * Runs the loading screen, which shows resource unpacking, downloading and game start-up as one
 * progress bar and label. PreInit looks up the NGUI widgets and the two dialog panels, then polls
 * network reachability until it succeeds; at that point it enables QGameManager and SDKManager on
 * the "Global" object. Handlers registered with QEventCenter set a stage (state) and a target
 * fraction (destPercent). Each frame, LateUpdate moves the shown value (currentPercent) toward
 * that target and alternates the background sprite. The version-mismatch handler stores the new
 * version so that the update button can hand it to QGameManager.UpdateVersion.
 */
using UnityEngine;
using System;

namespace MELVERIX
{
    /// <summary>
    /// This class relevant with prefab: Prefabs/UI/UI_InitalizeLoad
    /// Do not try to replace GameObject.Find with Caching.
    /// </summary>
    public class QInitalizedLoadUIController : QBaseController
    {

        #region Private fields
        private UILabel label = null;
        private UIProgressBar progress = null;
        private UISprite mBgTexture = null;
        /// <summary>
        /// Seconds between background swaps; RecordTime counts down from it and is reset to it
        /// after each swap.
        /// </summary>
        private float mExchangTime = 4f;
        private float RecordTime = 4f;
        /// <summary>
        /// The first swap turns this into "LoadingBg_5", because it is not equal to "LoadingBg_5";
        /// after that it alternates between "LoadingBg_5" and "LoadingBg_6".
        /// </summary>
        private string mCurrentBgName = "LoadingBg_1";
        /// <summary>
        /// Stage of loading: 0 before any event, 1 while unpacking, 2 while downloading, 3 after
        /// resource init. Only stage 2 turns off the slow creep in LateUpdate.
        /// </summary>
        private int state;
        /// <summary>
        /// Value shown on the bar; it follows destPercent, which the event handlers set.
        /// </summary>
        private float currentPercent;
        private float destPercent;
        /// <summary>
        /// Total number of archives announced by the unpack-start event; numDecompress counts the
        /// ones finished, clamped to this total.
        /// </summary>
        private int numTotalDecompress;
        private int numDecompress;
        /// <summary>
        /// Set by GameVersionNotSame_Handler and read by OnUpdateVersion; it stays null until a
        /// mismatch arrives.
        /// </summary>
        private ResourceVersion newVersion;
        /// <summary>
        /// 資源更新對話框
        /// </summary>
        private Transform updatePanel;
        private UILabel updateContent;
        private UILabel updateBtn;
        /// <summary>
        /// 提示的面板
        /// </summary>
        private Transform networkPanel;
        private UILabel networkContent;

        #endregion

        #region Unity defined methods

        public QInitalizedLoadUIController() : base()
        {

        }

        protected override void PreInit()
        {
            // Transform.Find returns null for a path missing from the prefab, so every
            // GetComponent below depends on these paths matching the prefab. Only the Notice node
            // is checked.
            Transform trans = transform.Find("Panel");
            label = trans.Find("Bg/AnchorC/Progress/Label").GetComponent<UILabel>();
            progress = trans.Find("Bg/AnchorC/Progress").GetComponent<UIProgressBar>();

            //更新對話框
            updatePanel = transform.Find("UpdatePanel");
            updateContent = updatePanel.Find("Panel/Content").GetComponent<UILabel>();
            updateBtn = updatePanel.Find("Panel/Btn1/Label").GetComponent<UILabel>();
            Transform updateButton1 = updatePanel.Find("Panel/Btn1");

            mBgTexture = trans.Find("Bg").GetComponent<UISprite>();

            //网络连接错误对话框
            networkPanel = transform.Find("NetworkPanel");
            // The network dialog starts hidden; CheckNetwork and the error handlers show and hide
            // it later.
            networkPanel.gameObject.SetActive(false);
            networkContent = networkPanel.Find("Panel/Content").GetComponent<UILabel>();

            UIEventListener.Get(updateButton1.gameObject).onClick = this.OnUpdateVersion;

            //不显示公告标签
            Transform noticeTrans = trans.Find("Anchor_Top/Notice");
            if (noticeTrans != null)
            {
                noticeTrans.gameObject.SetActive(false);
            }

            // The first check runs after 0.1 s and then once a second, until CheckNetwork cancels
            // the repeat.
            InvokeRepeating("CheckNetwork", 0.1f, 1);
        }

        /// <summary>
        /// 检查网络
        /// </summary>
        private void CheckNetwork()
        {
            // While the device reports no connection, the dialog stays up and the repeat keeps
            // running, so the game managers stay disabled.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                networkPanel.gameObject.SetActive(true);
                networkContent.text = "連接失敗，請檢查網絡連接！";
            }
            else
            {
                networkPanel.gameObject.SetActive(false);
                GameObject go = GameObject.Find("Global");
                if (go != null)
                {
                    go.GetComponent<QGameManager>().enabled = true;
                    go.GetComponent<SDKManager>().enabled = true;
                }

                // The repeat is cancelled on the first reachable check even when "Global" is
                // missing, so the managers are enabled at most once from here.
                CancelInvoke("CheckNetwork");
            }
        }

        private void LateUpdate()
        {
            // Example with mExchangTime 4: the background becomes LoadingBg_5 after about 4 s,
            // LoadingBg_6 after 8 s, LoadingBg_5 after 12 s.
            RecordTime -= Time.deltaTime;
            if (RecordTime <= 0f)
            {
                mCurrentBgName = (mCurrentBgName.Equals("LoadingBg_5") ? "LoadingBg_6" : "LoadingBg_5");
                mBgTexture.spriteName = mCurrentBgName;
                RecordTime = mExchangTime;
            }

            //加上0.01*30秒的保護時間，如果這段時間沒超過新的進度，就緩慢走預設進度
            if (state != 2 && currentPercent > destPercent - 0.05f && currentPercent < destPercent + 0.2f)
            {
                // Outside the download stage, a value near the target creeps up by 0.0025 per
                // frame, capped at 1. Example: with target 0.2 and value 0.2, it climbs until it
                // reaches 0.4 (target + 0.2) and then waits. This creep also runs in stage 0,
                // before any event.
                currentPercent += 0.0025f;
                currentPercent = currentPercent < 1 ? currentPercent : 1;
            }
            else if (currentPercent < destPercent)
            {
                // Lerp with t = 1 returns destPercent, so a value below the band jumps straight to
                // the target. Example: value 0 with target 0.2 lies below 0.15, so it jumps to 0.2
                // and then creeps.
                currentPercent = Mathf.Lerp(currentPercent, destPercent, 1f);
            }

            progress.value = currentPercent;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Each registration here has a matching call in UnregisterEvent that uses the same handler
        /// method; keep the two lists in step.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_RESOURCE_DECOMPRESS_START, ResourceDecompressStart_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_RESOURCE_DECOMPRESS_ZIP, ResourceDecompressZip_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_RESOURCE_DECOMPRESS_DONE, ResourceDecompressDone_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_RESOURCE_DOWNLOAD_START, ResourceStartDownLoad_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_RESOURCE_DOWNLOAD_FILE, ResourceDownLoadFile_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_RESOURCE_DOWNLOAD_DONE, ResourceDownloadDone_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_RESOURCE_INIT_DONE, ResourceInitDone_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.CORE_GAME_INIT_DONE, GameInitDone_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_GAME_VERSION_NOT_SAME, GameVersionNotSame_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.CORE_RESOURCE_NOT_REACH, ResourceNotReach_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.CORE_SPACE_NOT_ENOUGH, SpaceNotEnough_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_RESOURCE_DECOMPRESS_START, ResourceDecompressStart_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_RESOURCE_DECOMPRESS_ZIP, ResourceDecompressZip_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_RESOURCE_DECOMPRESS_DONE, ResourceDecompressDone_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_RESOURCE_DOWNLOAD_START, ResourceStartDownLoad_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_RESOURCE_DOWNLOAD_FILE, ResourceDownLoadFile_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_RESOURCE_DOWNLOAD_DONE, ResourceDownloadDone_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_RESOURCE_INIT_DONE, ResourceInitDone_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_GAME_INIT_DONE, GameInitDone_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_GAME_VERSION_NOT_SAME, GameVersionNotSame_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_RESOURCE_NOT_REACH, ResourceNotReach_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.CORE_SPACE_NOT_ENOUGH, SpaceNotEnough_Handler);
        }

        private void ResourceDecompressStart_Handler(object param)
        {
            state = 1;
            destPercent = 0.1f;
            // The event parameter must be a boxed int; any other type makes this cast throw.
            numTotalDecompress = (int)param;
            numDecompress = 0;
            QDebug.Log(DEBUG_LEVEL.LOG, "ResourceDecompressStart_Handler " + numTotalDecompress, DEBUG_CATEGORY.RESOURE);
            label.text = "遊戲初始化中...";
        }

        private void ResourceDecompressZip_Handler(object param)
        {
            numDecompress++;
            numDecompress = numDecompress <= numTotalDecompress ? numDecompress : numTotalDecompress;
            // Unpacking fills the range from 0.1 to 1.0. The multiplication happens in float, so
            // the division does not truncate. Example: 2 of 4 archives gives 0.1 + 0.9 * 2 / 4 =
            // 0.55.
            destPercent = 0.1f + 0.9f * numDecompress / numTotalDecompress;
        }

        private void ResourceDecompressDone_Handler(object param)
        {

        }

        private void ResourceStartDownLoad_Handler(object param)
        {
            // Download progress uses a new 0..1 scale, so the bar resets to 0 at once. Stage 2
            // turns off the creep, so the bar shows only real byte progress.
            state = 2;
            destPercent = 0;
            currentPercent = 0;
            progress.value = 0;

            long maxSize = QResourceLoader.Instance.sizeNeedDownload;

            // Sizes are in bytes. Above 1048576 the text is in M with two decimals, above 1024 in
            // K, otherwise the plain byte count. Example: 1572864 gives "1.50M".
            string strMaxSize = maxSize > 1048576 ? (maxSize / 1048576.0f).ToString("0.00") + "M" :
                (maxSize > 1024 ? (maxSize / 1024.0f).ToString("0.00") + "K" : maxSize.ToString());
            label.text = "遊戲資源更新中... 0/" + strMaxSize;
        }

        private void ResourceDownLoadFile_Handler(object param)
        {
            // A file arriving shows the connection works, so any network error dialog is hidden.
            networkPanel.gameObject.SetActive(false);
            long current = QResourceLoader.Instance.sizeHasDownload;
            long maxTotal = QResourceLoader.Instance.sizeNeedDownload;
            // Example: 512000 of 2048000 bytes gives 0.25, and the label reads "500.00K/1.95M".
            destPercent = 1.0f * current / maxTotal;
            // 轉換資源單位
            string strCurrent = current > 1048576 ? (current / 1048576.0f).ToString("0.00") + "M" :
                (current > 1024 ? (current / 1024.0f).ToString("0.00") + "K" : current.ToString());
            string strMaxTotal = maxTotal > 1048576 ? (maxTotal / 1048576.0f).ToString("0.00") + "M" :
                (maxTotal > 1024 ? (maxTotal / 1024.0f).ToString("0.00") + "K" : maxTotal.ToString());
            label.text = "遊戲資源更新中... " + strCurrent + "/" + strMaxTotal;
        }

        private void ResourceDownloadDone_Handler(object param)
        {

        }

        private void ResourceInitDone_Handler(object param)
        {
            // A new loading stage starts from an empty bar with a target of 0.2, which
            // GameInitDone_Handler later raises.
            state = 3;
            destPercent = 0.2f;
            currentPercent = 0;
            progress.value = 0;
            label.text = "遊戲加載中...";
        }

        private void GameInitDone_Handler(object param)
        {
            // Adds 0.5 and caps at 1. After ResourceInitDone_Handler set 0.2, this gives 0.7.
            destPercent += 0.5f;
            destPercent = destPercent <= 1 ? destPercent : 1;
        }


        private void GameVersionNotSame_Handler(object param)
        {
            // A null parameter leaves the dialog hidden and keeps OnUpdateVersion inactive; a
            // non-null object of another type makes the cast throw.
            newVersion = (ResourceVersion)param;

            if (newVersion == null) return;
            //显示一个对话框表示本地版本和服务端版本不同，需要提示用户升级
            updatePanel.gameObject.SetActive(true);

            int ver = newVersion.appVersion;
            // appVersion packs major * 10000 + minor * 100 + patch. Example: 10203 gives v1.2.3.
            int versionMajor = ver / 10000;
            int versionMinor = ver % 10000 / 100;
            int versionPatch = ver % 100;
            string strShowVersion = string.Format("v{0}.{1}.{2}", versionMajor, versionMinor, versionPatch);
            QGameManager.EChannelType channel = QGameManager.GetChannelType();
            string contentText = string.Empty, btnText = string.Empty;
            // For the two QUDAO channels, the dialog is shown with an empty message and an empty
            // button label.
            if (channel == QGameManager.EChannelType.IOS_QUDAO || channel == QGameManager.EChannelType.ANDROID_QUDAO)
            {
            }
            else
            {
                contentText = "  大陸發生異變，需安裝新版本 " + strShowVersion + "\n才能繼續玩耍哦。更新後立領全民福利！\n請點擊【更新】前往升級版本。";
                btnText = "更新";
            }

            updateContent.text = contentText;
            updateBtn.text = btnText;
        }

        private void OnUpdateVersion(GameObject obj)
        {
            // A click before any version mismatch arrives does nothing.
            if (newVersion == null)
            {
                return;
            }
            QGameManager.UpdateVersion(newVersion);
        }

        private void ResourceNotReach_Handler(object param)
        {
            string resName = param as string;
            // The missing resource name replaces the progress text.
            label.text = "(" + resName + ")";

            // Only the version, md5.txt and server resources bring up the dialog. The message text
            // below is set for every name, but it is seen only while the panel is up.
            if (resName.Equals("version") || resName.Equals("md5.txt") || resName.Equals("server"))
                networkPanel.gameObject.SetActive(true);
            networkContent.text = "您的網絡不給力啊！請檢查網絡連接！";
        }

        private void SpaceNotEnough_Handler(object param)
        {
            // The parameter must be a boxed int, shown as megabytes. Zero or less hides the
            // dialog.
            int spaceNeed = (int)param;

            if (spaceNeed > 0)
            {
                networkPanel.gameObject.SetActive(true);
                networkContent.text = string.Format("存儲空間不足，請清理出至少 {0}M 空間！", spaceNeed);
            }
            else
            {
                networkPanel.gameObject.SetActive(false);
            }
        }

        #endregion
        //End of class
    }
}
