/*
 * Brings the game's asset set in the persistent folder up to date. When no local version file
 * exists yet, or the server reports a newer app build, it wipes that folder and copies the 7z
 * archives listed in the packaged md5.txt out of StreamingAssets, then unpacks them, partly on
 * worker threads. It then fetches notice and file lists from the resource server and compares each
 * remote MD5 with the local md5.txt files. Changed entries are queued in needDownloads, which
 * Update drains through DownloadFile coroutines; each finished file is written straight back into
 * its local md5.txt, so an interrupted run resumes where it stopped. Progress and problems are
 * reported only as QEventCenter events.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using Object = UnityEngine.Object;
// <summary>
/// Version manager, check version and download files form server
/// </summary>
namespace MELVERIX
{
    /// <summary>
    /// A Unity component, since it relies on StartCoroutine and a per-frame Update. Process is the
    /// entry point and the coroutines chain from it. Update first dispatches queued downloads,
    /// detects when every list and download has settled, and raises the final done event.
    /// </summary>
    public class QResourceLoader : QBaseController
    {
        /// <summary>
        /// Caps how many DownloadFile coroutines Update keeps in flight. DownloadFolderMD5 also
        /// uses it as the size of its first retry round.
        /// </summary>
        private const int maxDownloadingCount = 10;

        /// <summary>
        /// CopyZipToPersistentPath waits only while the count is strictly greater than this value,
        /// so up to maxCopyingCount + 1 copies run at once. With 1, the first copy raises the count
        /// to 1, the second passes because 1 &gt; 1 is false and raises it to 2, and the third
        /// waits.
        /// </summary>
        public static int maxCopyingCount = 1;
        public static int maxZipDecompressing = 2;

        public static QResourceLoader Instance;

        /// <summary>
        /// Number of archive copies currently reading from StreamingAssets. It is touched only by
        /// coroutines on the main thread, so it needs no Interlocked.
        /// </summary>
        private int numCopyingCount = 0;
        /// <summary>
        /// Maps each archive group to a packed int: the total archive count in the bits above 8 and
        /// the archives still to copy in the low 8 bits. For 3 archives the start value is (3
        /// &lt;&lt; 8) + 3 = 771. Each finished copy subtracts 1, and at 768 the low byte is 0
        /// while 768 &gt;&gt; 8 still gives the total 3. The scheme only holds while a group has
        /// fewer than 256 archives.
        /// </summary>
        private Dictionary<string,int> dicCopying;
        /// <summary>
        /// These counters are written from decompression threads with Interlocked and polled by the
        /// CopyToPersistentPath coroutine. That is why they are volatile.
        /// </summary>
        private volatile int numZipDecompressing = 0;
        private volatile int numLeftZipDecompress = 0;
        /// <summary>
        /// Set by any failed archive. CopyToPersistentPath reacts only once no decompression is
        /// still running, and then restarts the whole copy from an empty folder.
        /// </summary>
        private volatile bool zipDecompressFailed = false;

        /// <summary>
        /// Byte totals for download progress, excluded from Unity serialization. sizeNeedDownload
        /// grows as DownloadMD5 and each DownloadFolderMD5 find changed files. sizeHasDownload
        /// grows once per finished path.
        /// </summary>
        [NonSerialized]
        public long sizeNeedDownload = 0;
        [NonSerialized]
        public long sizeHasDownload = 0;

        /// <summary>
        /// Completion flags that Update polls. hasDoneAll makes the CORE_RESOURCE_DOWNLOAD_DONE
        /// event fire only once.
        /// </summary>
        private bool hasDownloadNotice;
        private bool hasDownloadMD5;
        private bool hasDoneAll;

        /// <summary>
        /// Download queue keyed by group. A top-level archive is its own group, keyed by its name.
        /// A folder's group is keyed by the folder name and holds both its own files and its
        /// _Dependence files, each keyed by full relative path. A group is removed when its last
        /// file lands.
        /// </summary>
        private Dictionary<string, Dictionary<string, MD5Struct>> needDownloads = new Dictionary<string, Dictionary<string, MD5Struct>>();
        /// <summary>
        /// Remote records of folders whose lists changed. Each is written into the top-level
        /// md5.txt only after the whole folder group has been downloaded, so a half-updated folder
        /// still looks outdated on the next run.
        /// </summary>
        private Dictionary<string, MD5Struct> rootMd5 = new Dictionary<string, MD5Struct>();
        /// <summary>
        /// -1 means no file-list comparison is running, and it keeps Update's completion check from
        /// firing. Otherwise it holds how many folder lists are still being fetched; DownloadMD5
        /// sets it to 0 and counts it up, and DownloadFolderMD5 counts it down.
        /// </summary>
        private int numParseMD5 = -1;

        /// <summary>
        /// Paths whose size has already been added to sizeHasDownload, so a file fetched again does
        /// not count twice.
        /// </summary>
        private List<string> hasDownloadFileList = new List<string>();
        /// <summary>
        /// Paths with a DownloadFile coroutine in flight. Update compares its size with
        /// maxDownloadingCount and waits for it to be empty before declaring the update finished.
        /// </summary>
        private List<string> downloadingFileList = new List<string>();

        protected override void DoDestroy()
        {
            hasDownloadFileList.Clear();
        }

        /// <summary>
        /// Only a game start can trigger the wipe-and-unpack path, and that path ends by calling
        /// CheckVersion(true) or UseLocalResource itself. Other calls skip the archive step.
        /// </summary>
        public void Process(bool isStartGame)
        {
            if (isStartGame && NeedDecompressResource())
            {
                Debug.Log("Decompress AssetBundle maxCopyingCount maxZipDecompressing " + maxCopyingCount + " " + maxZipDecompressing);
                this.StartCoroutine(CopyToPersistentPath());
            }
            else if(GameConfig.OpenResourceDownload)
            {
                this.StartCoroutine(CheckVersion(isStartGame));
            }
            else
            {
                UseLocalResource();
            }
        }

        /// <summary>
        /// Used when server downloads are switched off. It marks the file lists as settled, so
        /// Update's done event waits only on the notice. It still fetches the notice and the server
        /// version file.
        /// </summary>
        private void UseLocalResource()
        {
            hasDownloadMD5 = true;
            QResourceManager.Instance.UpdateServerlist(false);
            this.StartCoroutine(DownloadNotice());
            this.StartCoroutine(DownloadVersion());
        }

        /// <summary>
        /// Decides whether packaged archives must be unpacked again. A missing local version file
        /// counts as a first run. An app version on the server newer than the recorded one (an
        /// unset record, 0 or less, is taken as GameConfig.Version) also triggers it. In both cases
        /// the persistent folder is wiped here, before any copy starts.
        /// </summary>
        private bool NeedDecompressResource()
        {
            bool exitPlayerPrefs = File.Exists(QResourceManager.PersistentPath + "version");
            if (exitPlayerPrefs)
            {
                ResourceVersion currentVersion = QResourceManager.Instance.currentVersion;
                ResourceVersion newVersion = QResourceManager.Instance.newVersion;
                if (currentVersion.appVersion <= 0)
                {
                    currentVersion.appVersion = GameConfig.Version;
                }
                if (newVersion != null && currentVersion.appVersion < newVersion.appVersion)
                {
                    ClearLocalFile();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                ClearLocalFile();
                return true;
            }
        }
        /// <summary>
        /// Unpacks the packaged resources. It waits for disk space, reads the packaged md5.txt,
        /// starts one copy coroutine per archive, then polls until the decompression threads have
        /// counted every archive down. On any failure it wipes everything and starts over. The
        /// packaged md5.txt is saved locally only after all archives have been unpacked.
        /// </summary>
        IEnumerator CopyToPersistentPath()
        {
            bool needCancle = false;
            // While free space is between 1 and 99 MB it raises CORE_SPACE_NOT_ENOUGH with 100
            // every 5 seconds. A value of 0 or less is treated as enough space. The -1 event
            // afterwards withdraws the warning.
            while (true)
            {
                int freeSpace = QGameManager.GetFreeSpace();
                if (freeSpace > 0 && freeSpace < 100)// 如果磁盘存储小于100M就提示
                {
                    needCancle = true;
                    QEventCenter.Instance.SendEvent(QEventType.CORE_SPACE_NOT_ENOUGH, 100);
                    yield return new WaitForSeconds(5f);
                }
                else
                {
                    break;
                }
            }
            if (needCancle)
            {
                QEventCenter.Instance.SendEvent(QEventType.CORE_SPACE_NOT_ENOUGH, -1);
            }
            WWW bundle = null;
            int times = 4;
            // The counter starts at 4 and is reset to 4 whenever it reaches 0, so the loop leaves
            // only through the break on success. The file is retried every 2 seconds indefinitely,
            // with CORE_RESOURCE_NOT_REACH raised after every fourth failure in a row. The same
            // pattern is used in the other download coroutines.
            do 
            {
                times--;
                bundle = new WWW(QResourceManager.StreamAssetsPath + "md5.txt");
            
                yield return bundle;
                if(bundle.error == null)
                {
                    break;
                }
                else
                {
                    if(times <= 0)
                    {
                        times = 4;
                        QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_NOT_REACH, "md5.txt");
                        QDebug.Log(DEBUG_LEVEL.INFO, "CopyToPersistentPath ERROR " + bundle.error, DEBUG_CATEGORY.RESOURCE, false);
                    }
                    yield return new WaitForSeconds(2f);
                }
            }while(times >= 0);
            if (bundle.error == null)
            {
                string content = Encoding.Default.GetString(bundle.bytes);
                // Records are separated by '#' and fields by '@'. Field 1 is the record type. For
                // type 1, fields 2 and 3 hold how many numbered archives the folder has and how
                // many its _Dependence folder has.
                string[] splits = content.Split(new char[]{'#'},StringSplitOptions.RemoveEmptyEntries);
                dicCopying = new Dictionary<string, int>(splits.Length);
                for (int i = 0; i < splits.Length; i++)
                {
                    string[] items = splits[i].Split(new char[] { '@' });
                    string folderName = items[0];
                    int type = int.Parse(items[1]);
                    if (type == 1)
                    {
                        int n = int.Parse(items[2]);
                        int nDep = int.Parse(items[3]);
                        if (n > 0)
                        {
                            numLeftZipDecompress += n;
                            // Packs the count twice, as total and as still-to-copy. For example, n
                            // = 2 with nDep = 1 yields "Folder" → 514 and "Folder_Dependence" →
                            // 257, and adds 3 to numLeftZipDecompress.
                            dicCopying[folderName] = (n << 8) + n;
                        }
                        if (nDep > 0)
                        {
                            numLeftZipDecompress += nDep;
                            dicCopying[folderName + "_Dependence"] = (nDep << 8) + nDep;
                        }
                    }
                    else if (type == 0)
                    {
                        // Type 0 stands for one archive named after the entry. Records of any
                        // other type are ignored here.
                        numLeftZipDecompress += 1;
                        dicCopying[folderName] = (1 << 8) + 1;
                    }
                }
                QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_DECOMPRESS_START, numLeftZipDecompress);
                QDebug.Log(DEBUG_LEVEL.INFO, "Decompress Zip Count " + numLeftZipDecompress, DEBUG_CATEGORY.RESOURCE, false);
                // All copy coroutines are started at once. Each one then waits for its own turn on
                // numCopyingCount, so the index passed in picks the archive number.
                foreach (KeyValuePair< string, int> pair in dicCopying)
                {
                    int maxCount = pair.Value >> 8;
                    for (int i = 0; i < maxCount; i++)
                    {
                        this.StartCoroutine(CopyZipToPersistentPath(pair.Key, i));
                    }
                }
                while(numLeftZipDecompress > 0)
                {
                    // A failed archive never subtracts its group from numLeftZipDecompress, so
                    // this loop would wait forever without this branch. It waits until no thread
                    // is still unpacking, then resets every counter and wipes the folder before
                    // starting over.
                    if (zipDecompressFailed && numZipDecompressing <= 0)
                    {
                        this.StopAllCoroutines();
                        zipDecompressFailed = false;
                        numCopyingCount = 0;
                        dicCopying = null;
                        numZipDecompressing = 0;
                        numLeftZipDecompress = 0;
                        ClearLocalFile();
                        bundle.Dispose();
                        this.StartCoroutine(CopyToPersistentPath());
                        yield break;
                    }
                    yield return new WaitForSeconds(1);
                }

                // Writing md5.txt last means the packaged list becomes the local baseline that
                // DownloadMD5 compares against only after every archive succeeded.
                SaveFile(bundle.bytes, bundle.size, QResourceManager.PersistentPath + "md5.txt");

                QDebug.Log(DEBUG_LEVEL.INFO, "CopyToPersistentPath Finished", DEBUG_CATEGORY.RESOURCE, false);
                dicCopying = null;
                QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_DECOMPRESS_DONE, null);
                if(GameConfig.OpenResourceDownload)
                {
                    this.StartCoroutine(CheckVersion(true));
                }
                else
                {
                    UseLocalResource();
                }

            }
            bundle.Dispose();
            bundle = null;
        }

        /// <summary>
        /// Runs on a worker thread, or on the main thread at low quality. It unpacks the group's
        /// archives in order into PersistentPath/folderName/. Only full success subtracts zipNum
        /// from numLeftZipDecompress. A failure stops at that archive and sets zipDecompressFailed.
        /// </summary>
        private void DecompressFolder(string folderName, int zipNum)
        {
            for (int i = 0; i < zipNum; i++)
            {
                Interlocked.Increment(ref numZipDecompressing);
                string zipFileName;
                // Config, Language and Lua always have a single unnumbered archive. Other groups
                // use names numbered from 1, such as "UI_Dependence2.7z" for i = 1.
                if (folderName == "Config" || folderName == "Language" || folderName == "Lua")
                {
                    zipFileName = QResourceManager.PersistentPath + folderName + ".7z";
                }
                else
                {
                    zipFileName = QResourceManager.PersistentPath + folderName + (i + 1) + ".7z";
                }
                int ret = DecompressZipFile(zipFileName, QResourceManager.PersistentPath + folderName + "/", folderName == "Lua");
                if (ret != 1)
                {
                    Interlocked.Decrement(ref numZipDecompressing);
                    zipDecompressFailed = true;
                    return;
                }
                Interlocked.Decrement(ref numZipDecompressing);
            }
            Interlocked.Add(ref numLeftZipDecompress, -zipNum);
        }

        /// <summary>
        /// Returns the 7z library's code, where 1 means success. The archive is deleted whatever
        /// the result, so a retry must copy or download it again. Only Lua passes fullpath as true.
        /// </summary>
        private static int DecompressZipFile(string zipFile, string destDir, bool fullpath)
        {
            if (!Directory.Exists(destDir))
            {
                Directory.CreateDirectory(destDir);
            }
            QDebug.Log(DEBUG_LEVEL.INFO, "Decompress Zip " + zipFile, DEBUG_CATEGORY.RESOURCE, false);
  
            int re = lzma.doDecompress7zip(zipFile, destDir, false, fullpath, null);

            File.Delete(zipFile);          
            if(re == 1)
            {
                QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_DECOMPRESS_ZIP, null);
            }
            else
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "DecompressZipFile FAILED  ERROR CODE :" + re + ", fileName: " + zipFile, DEBUG_CATEGORY.RESOURCE, false);
            }

            return re;
        }

        /// <summary>
        /// Copies one packaged archive into the persistent folder. After the last archive of its
        /// group is copied, it starts decompressing the whole group. Because the group's total is
        /// read from the packed value, the decompression starts from whichever copy finishes last.
        /// </summary>
        IEnumerator CopyZipToPersistentPath(string folderName, int index)
        {
            while (numCopyingCount > maxCopyingCount)
            {
                yield return new WaitForSeconds(1f);
            }
            numCopyingCount++;

            string zipFileName;
            if (folderName == "Config" || folderName == "Language" || folderName == "Lua")
            {
                zipFileName = folderName + ".7z";
            }
            else
            {
                zipFileName =folderName + (index + 1) + ".7z";
            }
            QDebug.Log(DEBUG_LEVEL.INFO, "Copy Zip " + zipFileName, DEBUG_CATEGORY.RESOURCE, false);
            WWW bundle1 = new WWW(QResourceManager.StreamAssetsPath + zipFileName);
            yield return bundle1;

            SaveFile(bundle1.bytes, bundle1.size, QResourceManager.PersistentPath + zipFileName);

            bundle1.Dispose();
            bundle1 = null;

            numCopyingCount--;
            // Decrements the low byte, which holds the copies still left. The total in the high
            // bits stays unchanged because the low byte never goes below 0 for a correctly packed
            // value.
            dicCopying[folderName]--;
            int total = dicCopying[folderName] >> 8;
            int left = dicCopying[folderName] & 255;
            if (left <= 0)
            {
                // The gate compares with > and is checked before the thread starts, so several
                // groups that pass it together can push the running count above
                // maxZipDecompressing.
                while (numZipDecompressing > maxZipDecompressing)
                {
                    yield return new WaitForSeconds(1);
                }
                // On the Low quality level the group is unpacked inline on the main thread, and
                // the frame is blocked until it finishes.
                if (QGfxManager.Instance.DefaultQualityLevel != (int)QGfxManager.GfxLevel.Low)
				{	
					Thread newthread = new Thread(new ParameterizedThreadStart((o)=>{
                    	DecompressFolder(folderName, total);
					}));
                	newthread.Start();
				}
				else
				{
					 DecompressFolder(folderName, total);
				}
            }
            
        }

        /// <summary>
        /// Records the app version under "version_code" in QYSerializeData and overwrites the
        /// persistent "version" file with the serialized ResourceVersion in UTF-8.
        /// </summary>
        public static void SaveVersionFile(ResourceVersion resourceVersion)
        {
            QYSerializeData.SetInt("version_code", resourceVersion.appVersion);
            string content = resourceVersion.SaveToFile();
            string filePath = QResourceManager.PersistentPath + "version";
            FileStream resVerFileStream = File.Open(filePath, FileMode.Create);
            TextWriter tw = new StreamWriter(resVerFileStream, Encoding.UTF8);
            tw.Write(content);
            tw.Close();
            resVerFileStream.Close();
            resVerFileStream.Dispose();
        }

        /// <summary>
        /// Creates the parent directory, then writes the first length bytes of the array, replacing
        /// any existing file. destPath must contain '/', because the directory is cut at the last
        /// slash. Returns false, after logging, when opening or writing throws.
        /// </summary>
        public static bool SaveFile(byte[] bytes, int length, string destPath)
        {
            bool ret = false;
            int index = destPath.LastIndexOf("/");
            string dir = destPath.Substring(0, index);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // Stream.Null marks that the file was never opened, so the finally block closes only a
            // real stream.
            Stream saveStream = Stream.Null;
            try
            {
                saveStream = File.Open(destPath, FileMode.Create);
                saveStream.Write(bytes, 0, length);
                ret = true;
            }
            catch (Exception)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "Loader SaveFile volatile " + destPath, false);
            }
            finally
            {
                if (saveStream != Stream.Null)
                {
                    saveStream.Close();
                    saveStream.Dispose();
                }
            }
            return ret;
        }

        /// <summary>
        /// Empties the persistent folder but leaves the folder itself in place.
        /// </summary>
        public static void ClearLocalFile()
        {
            QDebug.Log(DEBUG_LEVEL.INFO, "ClearLocalFile ", DEBUG_CATEGORY.RESOURCE, false);
            DeleteFile(QResourceManager.PersistentPath);
        }

        /// <summary>
        /// Recursively deletes every file and subfolder below path. Each subfolder is emptied
        /// before Directory.Delete runs on it, because that call needs an empty folder. The first
        /// exception is logged and ends the rest of the deletion.
        /// </summary>
        public static void DeleteFile(string path)
        {
            
            try
            {
                DirectoryInfo diParentDir = new DirectoryInfo(path);
                FileInfo[] files = diParentDir.GetFiles();
    
                if (files != null)
                {
                    for (int j = 0; j < files.Length; j++)
                    {
                        files[j].Delete();
                    }
                }
    
                DirectoryInfo[] dir = diParentDir.GetDirectories();
                if (dir != null)
                {
                    for (int i = 0; i < dir.Length; i++)
                    {
                        DeleteFile(dir[i].FullName);
                        dir[i].Delete();
                    }
                }
            }
            catch(Exception exp)
            {
                QDebug.Log("DeleteFile: " + exp.ToString(), false);
            }
            
        }


        /// <summary>
        /// Compares the server's ResourceVersion with the local one. It either announces that a
        /// newer app is required or starts the notice and file-list downloads. The hasDownloadMD5
        /// and hasDownloadNotice flags are set directly for every step it skips.
        /// </summary>
        private IEnumerator CheckVersion(bool isStartGame)
        {
            QDebug.Log(DEBUG_LEVEL.INFO, "CheckVersion " + GameConfig.UrlResourceServer + "version", DEBUG_CATEGORY.RESOURCE, false);
            ResourceVersion currentVersion = QResourceManager.Instance.currentVersion;
            ResourceVersion newVersion = QResourceManager.Instance.newVersion;
            if (currentVersion.appVersion <= 0)
            {
                currentVersion.appVersion = GameConfig.Version;
            }
            // A newer app build has to be newer than both the recorded version and the running
            // build. In that case only Event_Resource_NewApp is sent and neither flag is set, so
            // the done event never fires.
            if (newVersion.appVersion > currentVersion.appVersion && newVersion.appVersion > GameConfig.Version)
            {
                QEventCenter.Instance.SendEvent(QEventType.Event_Resource_NewApp, newVersion.appVersion);
                yield return null;
            }
            else
            {
                currentVersion.appVersion = newVersion.appVersion;
                currentVersion.appPath = newVersion.appPath;

                // Without a local version file (unpacked but never recorded), the file lists are
                // compared against the built-in resource version. The notice is always fetched.
                bool exitPlayerPrefs = File.Exists(QResourceManager.PersistentPath + "version");
                if (!exitPlayerPrefs)
                {
                    this.StartCoroutine(DownloadNotice());
                    if (newVersion.resourceVersion > GameConfig.ResourceVersion)
                    {
                        this.StartCoroutine(DownloadMD5());
                    }
                    else
                    {
                        hasDownloadMD5 = true;
                    }

                }
                else
                {
                    QDebug.Log(DEBUG_LEVEL.INFO, "CheckVersion current " + currentVersion.resourceVersion + "  target  " + newVersion.resourceVersion, DEBUG_CATEGORY.RESOURCE, false);
                    // File lists are fetched only at game start, and only when the server's
                    // resource version is newer than both the recorded and the built-in value.
                    if (newVersion.resourceVersion > currentVersion.resourceVersion && newVersion.resourceVersion > GameConfig.ResourceVersion && isStartGame)
                    {
                        this.StartCoroutine(DownloadMD5());
                    }
                    else
                    {
                        hasDownloadMD5 = true;
                    }
                    if (newVersion.noticeVersion > currentVersion.noticeVersion || !File.Exists(QResourceManager.PersistentPath + "notice"))
                    {
                        this.StartCoroutine(DownloadNotice());
                    }
                    else
                    {
                        hasDownloadNotice = true;
                    }
                }

            }
        }
        /// <summary>
        /// Fetches the notice and saves it. It then records the server's noticeVersion locally, so
        /// CheckVersion skips the notice next time unless the notice file is gone.
        /// </summary>
        IEnumerator DownloadNotice()
        {
            WWW bundle = null;
            int times = 4;
            do
            {
                times--;
                // The query carries ios=0, the app version and the channel. The URL is rebuilt on
                // every attempt.
                string urlPath = GameConfig.UrlResourceServer + "notice";
                urlPath += "?ios=0";
                urlPath = urlPath + "&version=" + GameConfig.Version;
                urlPath = urlPath + "&channel=" + QGameManager.GetChannel();
                bundle = new WWW(urlPath);

                yield return bundle;
                if (bundle.error == null)
                {
                    break;
                }
                else
                {
                    if (times <= 0)
                    {
                        times = 4;
                        QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_NOT_REACH, "notice");
                        QDebug.Log(DEBUG_LEVEL.INFO, "DownloadNotice ERROR " + bundle.error, DEBUG_CATEGORY.RESOURCE, false);
                    }
                    yield return new WaitForSeconds(2f);
                }
            } while (times >= 0);
            if (bundle.error == null)
            {
                SaveFile(bundle.bytes, bundle.size, QResourceManager.PersistentPath + "notice");
                QDebug.Log(DEBUG_LEVEL.INFO, "DownloadNotice Finished", DEBUG_CATEGORY.RESOURCE, false);
                hasDownloadNotice = true;
                ResourceVersion resourceVersion1 = QResourceManager.Instance.newVersion;
                if(resourceVersion1 != null)
                {
                    ResourceVersion resourceVersion = QResourceManager.Instance.currentVersion;
                    resourceVersion.noticeVersion = resourceVersion1.noticeVersion;
                    QResourceLoader.SaveVersionFile(resourceVersion);
                }
                
            }

            bundle.Dispose();
            bundle = null;
        }

        /// <summary>
        /// Fetches the server's version file and saves it unchanged over the local "version" file.
        /// Only UseLocalResource starts it.
        /// </summary>
        IEnumerator DownloadVersion()
        {
            WWW bundle = null;
            int times = 4;
            do
            {
                times--;
                bundle = new WWW(GameConfig.UrlResourceServer + "version");

                yield return bundle;
                if (bundle.error == null)
                {
                    break;
                }
                else
                {
                    if (times <= 0)
                    {
                        times = 4;
                        QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_NOT_REACH, "version");
                        QDebug.Log(DEBUG_LEVEL.INFO, "DownloadVersion ERROR " + bundle.error, DEBUG_CATEGORY.RESOURCE, false);
                    }
                    yield return new WaitForSeconds(2f);
                }
            } while (times >= 0);
            if (bundle.error == null)
            {
                SaveFile(bundle.bytes, bundle.size, QResourceManager.PersistentPath + "version");
                QDebug.Log(DEBUG_LEVEL.INFO, "DownloadVersion Finished", DEBUG_CATEGORY.RESOURCE, false);
            }

            bundle.Dispose();
            bundle = null;
        }

        /// <summary>
        /// Fetches the remote top-level md5.txt and compares every entry with the local copy.
        /// Changed top-level archives are queued in needDownloads, and a DownloadFolderMD5 is
        /// started for each changed folder. It only queues work. Update dispatches the downloads
        /// and decides when everything has finished.
        /// </summary>
        IEnumerator DownloadMD5()
        {
            QDebug.Log(DEBUG_LEVEL.INFO, "DownloadMD5  " + QResourceManager.Instance.newVersion + "   " + GameConfig.ResourceVersion, DEBUG_CATEGORY.RESOURCE, false);
            string url = GetFullResourceUrl("md5.txt");
            WWW bundle = null;
            int times = 4;
            do
            {
                times--;
                bundle = new WWW(url);

                yield return bundle;
                if (bundle.error == null)
                {
                    break;
                }
                else
                {
                    if (times <= 0)
                    {
                        times = 4;
                        QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_NOT_REACH, "md5.txt");
                        QDebug.Log(DEBUG_LEVEL.INFO, "DownloadMD5 ERROR " + url + "   " + bundle.error, DEBUG_CATEGORY.RESOURCE, false);
                    }
                    yield return new WaitForSeconds(2f);
                }
            } while (times >= 0);
            if (bundle.error == null)
            {
                Dictionary<string, MD5Struct> newMd5 = new Dictionary<string, MD5Struct>();
                string content = Encoding.Default.GetString(bundle.bytes);
                QDebug.Log(DEBUG_LEVEL.INFO, "newMd5: " + content, DEBUG_CATEGORY.RESOURCE, false);
                string[] splits = content.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < splits.Length; i++)
                {
                    string[] items = splits[i].Split(new char[] { '@' });
                    // Entries whose name would resolve outside the persistent folder, for example
                    // through "..", are skipped before anything is queued for them.
                    if (!IsInsidePersistentPath(items[0]))
                    {
                        QDebug.Log(DEBUG_LEVEL.ERROR, "DownloadMD5 skip invalid path " + items[0], DEBUG_CATEGORY.RESOURCE, false);
                        continue;
                    }
                    MD5Struct md5Struct = new MD5Struct();
                    int type = int.Parse(items[1]);
                    // Remote type 1 records are folders with their own list. Every other record
                    // becomes type 2, an archive that DownloadFile fetches with a .7z suffix and
                    // UpdateMd5 unpacks. Only type 0 records carry a size, in field 3. The MD5 is
                    // always field 4.
                    if (type == 1)
                    {
                        md5Struct.type = 1;
                    }
                    else
                    {
                        md5Struct.type = 2;
                    }
                    md5Struct.md5 = items[4];
                    if (type == 0)
                    {
                        md5Struct.filesize = long.Parse(items[3]);
                    }
                    md5Struct.isDownloading = false;
                    newMd5.Add(items[0], md5Struct);
                }

                // Dictionary.Add throws if a name appears twice, both here and in the remote list
                // above.
                Dictionary<string, string> oldMd5 = new Dictionary<string, string>();
                string localfile = QResourceManager.PersistentPath + "md5.txt";
                if (File.Exists(localfile))
                {
                    StreamReader sr = File.OpenText(localfile);

                    content = sr.ReadToEnd();
                    splits = content.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                    sr.Close();
                    sr.Dispose();
                    for (int i = 0; i < splits.Length; i++)
                    {
                        string[] items = splits[i].Split(new char[] { '@' });
                        oldMd5.Add(items[0], items[4]);
                    }
                }


                // Same space check as the unpack path, but with a 50 MB threshold.
                bool needCancle = false;
                while (true)
                {
                    int freeSpace = QGameManager.GetFreeSpace();
                    if (freeSpace > 0 && freeSpace < 50)// 如果磁盘存储小于50M就提示
                    {
                        needCancle = true;
                        QEventCenter.Instance.SendEvent(QEventType.CORE_SPACE_NOT_ENOUGH, 50);
                        yield return new WaitForSeconds(5f);
                    }
                    else
                    {
                        break;
                    }
                }
                if (needCancle)
                {
                    QEventCenter.Instance.SendEvent(QEventType.CORE_SPACE_NOT_ENOUGH, -1);
                }
                // Resets the queue and progress before comparing. Setting numParseMD5 to 0 makes
                // Update's completion check live from now on.
                downloadingFileList.Clear();
                sizeNeedDownload = 0;
                sizeHasDownload = 0;
                needDownloads.Clear();
                rootMd5.Clear();
                numParseMD5 = 0;
                foreach (KeyValuePair<string, MD5Struct> pair in newMd5)
                {
                    // An entry counts as changed when it is missing locally or its MD5 string
                    // differs. Entries that exist only in the local list are left alone.
                    if (oldMd5.ContainsKey(pair.Key) == false || oldMd5[pair.Key] != pair.Value.md5)
                    {
                        if (pair.Value.type == 1)
                        {
                            QDebug.Log("Need Update Res Floder: " + pair.Key + ", " + pair.Value, false);
                            numParseMD5++;
                            rootMd5.Add(pair.Key, pair.Value);
                            this.StartCoroutine(DownloadFolderMD5(pair.Key));
                        }
                        else
                        {
                            // A top-level archive becomes a one-item group keyed by its own name.
                            // DownloadFile later finds it again through the "no slash" branch when
                            // it computes the group key.
                            sizeNeedDownload += pair.Value.filesize;
                            needDownloads.Add(pair.Key, new Dictionary<string, MD5Struct> { { pair.Key, pair.Value } });
                        }
                    }

                }
                // Only top-level sizes are known at this point. Folder sizes arrive later from
                // DownloadFolderMD5, so the start event is not sent when only folders changed.
                if (sizeNeedDownload > 0)
                {
                    QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_DOWNLOAD_START, null);
                }

            }

            bundle.Dispose();
            bundle = null;
        }
        /// <summary>
        /// Builds resourcePath + "Android/" + "v" + the app version padded to six digits + the
        /// resource version + "/" + filePath. For app version 102 and resource version 7, "md5.txt"
        /// becomes resourcePath + "Android/v0001027/md5.txt".
        /// </summary>
        public static string GetFullResourceUrl(string filePath)
        {
            string platformFolder = "Android/";
            ResourceVersion version = QResourceManager.Instance.newVersion;
            string versionFolder = string.Format("v{0:D6}{1:D}", version.appVersion, version.resourceVersion);
            return version.resourcePath + platformFolder + versionFolder + "/" + filePath;
        }

        /// <summary>
        /// Resolves PersistentPath + relativePath to an absolute path and accepts it only if it
        /// starts, case-sensitively, with the persistent folder plus a trailing separator. An empty
        /// PersistentPath is resolved as the current directory.
        /// </summary>
        private static bool IsInsidePersistentPath(string relativePath)
        {
            string persistentPath = QResourceManager.PersistentPath;
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(persistentPath) ? "." : persistentPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(persistentPath + relativePath);
            return fullPath.StartsWith(basePath, StringComparison.Ordinal);
        }

        /// <summary>
        /// Fetches one folder's remote list and queues its changed files under the folder's key. It
        /// decrements numParseMD5 when done, and reaching 0 lets Update finish once nothing is in
        /// flight.
        /// </summary>
        IEnumerator DownloadFolderMD5(string folderKey)
        {
            string url = GetFullResourceUrl(folderKey + "/md5.txt");
            WWW bundle = null;
            // The first round allows maxDownloadingCount attempts before the not-reached event.
            // After the reset to 4, the event comes every fourth failure.
            int times = maxDownloadingCount;
            do
            {
                times--;
                bundle = new WWW(url);

                yield return bundle;
                if (bundle.error == null)
                {
                    break;
                }
                else
                {
                    if (times <= 0)
                    {
                        times = 4;
                        QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_NOT_REACH, folderKey + "/md5.txt");
                        QDebug.Log(DEBUG_LEVEL.INFO, "DownloadFolderMD5 ERROR " + url + "   " + bundle.error, DEBUG_CATEGORY.RESOURCE, false);
                    }
                    yield return new WaitForSeconds(2f);
                }
            } while (times >= 0);
            if (bundle.error == null)
            {
                Dictionary<string, MD5Struct> newMd5 = new Dictionary<string, MD5Struct>();
                string content = Encoding.Default.GetString(bundle.bytes);
                string[] splits = content.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < splits.Length; i++)
                {
                    string[] items = splits[i].Split(new char[] { '@' });
                    string relativePath = items[0];
                    int type = 3;
                    // In folder lists a leading '/' marks a shared dependency. For folder "UI",
                    // "/common.unity3d" becomes "UI_Dependence/common.unity3d" with type 4, and
                    // "main.unity3d" becomes "UI/main.unity3d" with type 3.
                    if (relativePath.StartsWith("/"))
                    {
                        relativePath = folderKey + "_Dependence" + relativePath;
                        type = 4;
                    }
                    else
                    {
                        relativePath = folderKey + "/" + relativePath;
                    }
                    if (!IsInsidePersistentPath(relativePath))
                    {
                        QDebug.Log(DEBUG_LEVEL.ERROR, "DownloadFolderMD5 skip invalid path " + relativePath, DEBUG_CATEGORY.RESOURCE, false);
                        continue;
                    }
                    // Folder records have three fields: relative path, MD5 and size.
                    newMd5.Add(relativePath, new MD5Struct { @type = type, md5 = items[1], filesize = long.Parse(items[2]) });
                }

                // The local folder list holds both the folder's own files and its dependency
                // files. The same prefix rule rebuilds matching keys from it.
                Dictionary<string, MD5Struct> oldMD5 = new Dictionary<string, MD5Struct>();
                string localfile = QResourceManager.PersistentPath + folderKey + "/md5.txt";
                if (File.Exists(localfile))
                {
                    StreamReader sr = File.OpenText(localfile);

                    content = sr.ReadToEnd();
                    splits = content.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                    sr.Close();
                    for (int i = 0; i < splits.Length; i++)
                    {
                        string[] items = splits[i].Split(new char[] { '@' });
                        string relativePath = items[0];
                        if (relativePath.StartsWith("/"))
                        {
                            relativePath = folderKey + "_Dependence" + relativePath;
                        }
                        else
                        {
                            relativePath = folderKey + "/" + relativePath;
                        }
                        oldMD5.Add(relativePath, new MD5Struct { md5 = items[1] });
                    }
                }

                // Changed files join the folder's group. The group is created on first use and may
                // already exist when it is still draining from an earlier pass.
                foreach (KeyValuePair<string, MD5Struct> pair in newMd5)
                {
                    if (oldMD5.ContainsKey(pair.Key) == false
                        || oldMD5[pair.Key].md5 != pair.Value.md5)
                    {
                        sizeNeedDownload += pair.Value.filesize;
                        Dictionary<string, MD5Struct> dic = null;
                        if (needDownloads.TryGetValue(folderKey, out dic))
                        {
                            dic.Add(pair.Key, pair.Value);
                        }
                        else
                        {
                            dic = new Dictionary<string, MD5Struct> { { pair.Key, pair.Value } };
                            needDownloads.Add(folderKey, dic);
                        }
                    }

                }
                numParseMD5--;

            }

            bundle.Dispose();
            bundle = null;
        }

        /// <summary>
        /// Downloads one queued file and stores it. It then records its MD5 through UpdateMd5 and
        /// removes it from its group. When a folder's group empties, the folder's own record is
        /// written to the top-level list. A failed save or MD5 update starts the same download
        /// again.
        /// </summary>
        IEnumerator DownloadFile(string filePath, MD5Struct md5Struct)
        {
            // Runs synchronously from Update's loop up to its first yield. Nothing before that
            // yield touches needDownloads, so the dictionaries Update is enumerating stay
            // unchanged.
            if(downloadingFileList.Contains(filePath) == false)
            {
                downloadingFileList.Add(filePath);
            }
            md5Struct.isDownloading = true;
            md5Struct.startTime = Time.realtimeSinceStartup;
            QDebug.Log(DEBUG_LEVEL.INFO, "Download File " + filePath + " Start", DEBUG_CATEGORY.RESOURCE, false);
            string url = GetFullResourceUrl(filePath);
            // Top-level archives are stored on the server and locally with a .7z suffix that is
            // not part of their key.
            if(md5Struct.type == 2)
            {
                url = url + ".7z";
            }
            WWW bundle = null;
            int times = 4;
            do
            {
                times--;
                bundle = new WWW(url);

                yield return bundle;
                if (bundle.error == null)
                {
                    break;
                }
                else
                {
                    if (times <= 0)
                    {
                        times = 4;
                        QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_NOT_REACH, filePath);
                        QDebug.Log(DEBUG_LEVEL.INFO, "DownloadFile ERROR " + url + "    " + bundle.error, DEBUG_CATEGORY.RESOURCE, false);
                    }
                    yield return new WaitForSeconds(2f);
                }
            } while (times >= 0);

            if (bundle.error == null)
            {
                string localFilePath = md5Struct.type == 2 ? QResourceManager.PersistentPath + filePath + ".7z" : QResourceManager.PersistentPath + filePath;
                downloadingFileList.Remove(filePath);

                bool saveOK = true;
                QDebug.Log(DEBUG_LEVEL.INFO, "Download File " + filePath + " Finished", DEBUG_CATEGORY.RESOURCE, false);
                // Bundle files inside folders, except those under Sounds/, arrive LZMA-compressed
                // and are unpacked in memory, where 0 means success. Everything else is saved as
                // received.
                if(md5Struct.type != 2 && md5Struct.type != 1 && filePath.EndsWith(".unity3d") && !filePath.StartsWith("Sounds/"))
                {
                    byte[] outBytes = null;
                    int re = lzma.decompressBuffer(bundle.bytes, ref outBytes, true, 0);
                    saveOK = saveOK && re == 0;
                    if (saveOK)
                    {
                        bool ret = QResourceLoader.SaveFile(outBytes, outBytes.Length, localFilePath);
                        saveOK = saveOK && ret;
                    }
                    
                }
                else
                {
                    bool ret = QResourceLoader.SaveFile(bundle.bytes, bundle.size, localFilePath);
                    saveOK = saveOK && ret;
                }
                // The MD5 is recorded only after the file is safely on disk. An interrupted run
                // therefore fetches the file again instead of trusting a partial write.
                if(saveOK)
                {
                    bool ret1 = UpdateMd5(filePath, md5Struct);
                    saveOK = saveOK && ret1;
                }
                if(saveOK == false)
                {
                    StartCoroutine(DownloadFile(filePath, md5Struct));
                }
                else
                {
                    // The file's size counts toward progress only the first time this path
                    // finishes.
                    if(hasDownloadFileList.Contains(filePath) == false)
                    {
                        sizeHasDownload += md5Struct.filesize;
                        hasDownloadFileList.Add(filePath);
                    }
                    QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_DOWNLOAD_FILE, null);
                    string folderKey = string.Empty;
                    // Recovers the group key from the path. "UI/main.unity3d" gives "UI".
                    // "UI_Dependence/a.unity3d" has its slash at 13 and gives the first 13 − 11 =
                    // 2 characters, "UI", where 11 is the length of "_Dependence". A top-level
                    // archive with no slash is its own key.
                    int pos = filePath.IndexOf('/');
                    if (pos > 0)
                    {
                        if(filePath.Contains("_Dependence"))
                        {
                            folderKey = filePath.Substring(0, pos - 11);
                        }
                        else
                        {
                            folderKey = filePath.Substring(0, pos);
                        }
                    }
                    else
                    {
                        folderKey = filePath;
                    }
                    Dictionary<string, MD5Struct> dic = null;
                    if (needDownloads.TryGetValue(folderKey, out dic))
                    {
                        dic.Remove(filePath);
                        if (dic.Count <= 0)
                        {
                            // Folder groups get their root record from rootMd5 written into the
                            // top-level md5.txt. Top-level archives already recorded themselves in
                            // UpdateMd5 above.
                            if(md5Struct.type != 2)
                            {
                                QDebug.Log(DEBUG_LEVEL.INFO, "Download folder " + folderKey + " Finished", DEBUG_CATEGORY.RESOURCE, false);
                                MD5Struct md5Struct1;
                                if(rootMd5.TryGetValue(folderKey, out md5Struct1))
                                {
                                    UpdateMd5(folderKey, md5Struct1);
                                }
                            }
                            
                            needDownloads.Remove(folderKey);
                        }
                    }


                }
            }
            else
            {
                // Clears the in-flight markers, so the next Update pass schedules this file again.
                downloadingFileList.Remove(filePath);
                md5Struct.isDownloading = false;
            }
            bundle.Dispose();
            bundle = null;
        }
        /// <summary>
        /// Writes one entry's MD5 into the right local md5.txt, replacing its record or appending a
        /// new one. Type 2 archives are unpacked first, and a failed unpack returns false without
        /// touching any list. Returns false for a null entry.
        /// </summary>
        private bool UpdateMd5(string filePath, MD5Struct md5Struct)
        {

            if(md5Struct == null)
            {
                return false;
            }
            if(md5Struct.type == 2)
            {
                int re = DecompressZipFile(QResourceManager.PersistentPath + filePath + ".7z",
                    QResourceManager.PersistentPath + filePath, filePath == "Lua");//如果解压失败, md5就不用更新了
                if(re != 1)
                {
                    return false;
                }
            }

            string localMd5Path = QResourceManager.PersistentPath;
            string relativeFilePath = filePath;
            string folderPath = filePath;
            // Type 3 files are recorded in their folder's list under the path after the slash. For
            // example, "UI/main.unity3d" goes into UI/md5.txt as "main.unity3d".
            if (md5Struct.type == 3)
            {
                int pos = filePath.IndexOf('/');
                if (pos >= 0)
                {
                    localMd5Path += filePath.Substring(0, pos + 1);
                }

                if (pos >= 0)
                {
                    folderPath = filePath.Substring(0, pos);
                }
                if (pos >= 0)
                {
                    relativeFilePath = filePath.Substring(pos + 1);
                }
            }
            else if(md5Struct.type == 4)
            {
                // Type 4 files are recorded in the owning folder's list with the leading slash
                // kept, matching the remote format. For example, "UI_Dependence/common.unity3d"
                // goes into UI/md5.txt as "/common.unity3d". The folder name is cut at the first
                // underscore.
                int pos = filePath.IndexOf('_');
                if (pos >= 0)
                {
                    folderPath = filePath.Substring(0, pos);
                }
                if (pos >= 0)
                {
                    localMd5Path += filePath.Substring(0, pos) + "/";
                }

                int pos1 = filePath.IndexOf('/');
                if (pos1 >= 0)
                {
                    relativeFilePath = filePath.Substring(pos1);
                }
            } 
            else
            {
                // Types 1 and 2 keep their full name as the key, in the top-level list, or in the
                // directory before their first slash if there is one.
                int pos = filePath.IndexOf('/');
                if (pos >= 0)
                {
                    localMd5Path += filePath.Substring(0, pos + 1);
                }

            }
            localMd5Path += "md5.txt";

            string allContent = string.Empty;
            if (File.Exists(localMd5Path))
            using (Stream saveStream = File.Open(localMd5Path, FileMode.Open))
            {
                StreamReader reader = new StreamReader(saveStream);
                allContent = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();
            }
            // Prefixing "#" lets the first record match, and a whole name is matched only because
            // '@' follows it. The index found in "#" + content equals the record's start in
            // content. If the content is "a@x#b@y#" and the key is "b", the result is 4, where
            // "b@y" begins.
            int index = ("#" + allContent).IndexOf("#" + relativeFilePath + "@");
            if (index >= 0)
            {
                // The record must end with '#', as every record written here does. The text
                // between index and that '#' is replaced.
                int nextIndex = allContent.IndexOf('#', index);
                string older = allContent.Substring(index, nextIndex - index);
                string newer = string.Empty;
                // Each record keeps the field layout its reader expects: path@md5@size for folder
                // lists, path@0@0@size@md5 for archives, and path@1@0@0@md5 for folders, whose
                // archive-count fields are written as 0.
                if (md5Struct.type == 3 || md5Struct.type == 4)
                {
                    newer = relativeFilePath + "@" + md5Struct.md5 + "@" + md5Struct.filesize;
                }
                else if (md5Struct.type == 2)
                {
                    newer = relativeFilePath + "@0@0@" + md5Struct.filesize + "@" + md5Struct.md5;
                }
                else
                {
                    newer = relativeFilePath + "@1@0@0@" + md5Struct.md5;
                }

                allContent = allContent.Substring(0, index) + newer + allContent.Substring(nextIndex);
            }
            else
            {
                if (md5Struct.type == 3 || md5Struct.type == 4)
                {
                    allContent = allContent + relativeFilePath + "@" + md5Struct.md5 + "@" + md5Struct.filesize + "#";
                }
                else if (md5Struct.type == 2)
                {
                    allContent = allContent + relativeFilePath + "@0@0@" + md5Struct.filesize + "@" + md5Struct.md5 + "#";
                }
                else
                {
                    allContent = allContent + relativeFilePath + "@1@0@0@" + md5Struct.md5 + "#";
                }
            }

            {
                QDebug.Log(DEBUG_LEVEL.INFO, "download file " + filePath + " update md5 " + localMd5Path, DEBUG_CATEGORY.RESOURCE, false);
                // The whole list is rewritten in one go, after its directory is created if
                // missing.
                Directory.CreateDirectory(Path.GetDirectoryName(localMd5Path));
                using (StreamWriter md5StreamWriter = new StreamWriter(localMd5Path))
                {
                    md5StreamWriter.Write(allContent);
                    md5StreamWriter.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Runs every frame. It raises the done event once the notice and the file lists are
        /// settled. It also tops up in-flight downloads to maxDownloadingCount, restarts downloads
        /// stuck over 250 seconds, and commits the new resource version once all work has finished.
        /// </summary>
        protected void Update()
        {
            if (hasDownloadMD5 && hasDownloadNotice && !hasDoneAll)
            {
                hasDoneAll = true;
                QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_DOWNLOAD_DONE, null);
            }

            if (needDownloads.Count > 0)
            {
                if (downloadingFileList.Count < maxDownloadingCount)
                {
                    // Scans groups in dictionary order and starts every entry not yet in flight.
                    // It stops as soon as the in-flight count reaches the cap.
                    foreach (KeyValuePair<string, Dictionary<string, MD5Struct>> pair in needDownloads)
                    {
                        foreach (KeyValuePair<string, MD5Struct> pair2 in pair.Value)
                        {
                            if (pair2.Value.isDownloading == false)
                            {
                                this.StartCoroutine(DownloadFile(pair2.Key, pair2.Value));
                            }
                            else
                            {
                                // A stuck download is reported and marked idle, so a later pass
                                // starts a fresh attempt. The old coroutine keeps running, and the
                                // path is not listed twice in downloadingFileList.
                                if (Time.realtimeSinceStartup > pair2.Value.startTime + 250)
                                {
                                    QEventCenter.Instance.SendEvent(QEventType.CORE_RESOURCE_NOT_REACH, pair2.Key);
                                    pair2.Value.isDownloading = false;
                                }
                                
                            }
                            if (downloadingFileList.Count >= maxDownloadingCount)
                            {
                                break;
                            }
                        }
                        if (downloadingFileList.Count >= maxDownloadingCount)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                // With nothing queued, progress is shown as complete.
                sizeHasDownload = sizeNeedDownload;
            }
            // Because this check follows the dispatch loop, a newly filled queue already has files
            // in flight by the time it runs. The update therefore ends only when no folder list is
            // pending and no download is running. Only then is the server's resource version and
            // path recorded locally.
            if (!hasDownloadMD5 && numParseMD5 == 0 && downloadingFileList.Count <= 0 )
            {
                numParseMD5 = -1;
                hasDownloadMD5 = true;
                QDebug.Log(DEBUG_LEVEL.INFO, "Download all file finished " + sizeHasDownload + "/" + sizeNeedDownload, DEBUG_CATEGORY.RESOURCE, false);
                ResourceVersion target = QResourceManager.Instance.newVersion;
                ResourceVersion resourceVersion = QResourceManager.Instance.currentVersion;
                resourceVersion.resourceVersion = target.resourceVersion;
                resourceVersion.resourcePath = target.resourcePath;
                SaveVersionFile(resourceVersion);
            }

        }


        /// <summary>
        /// Shared, mutable state for one list entry. It is a class, so flags set by DownloadFile
        /// through its reference are seen by Update in needDownloads. type is 1 for a folder, 2 for
        /// a top-level archive, 3 for a file in a folder and 4 for a file in a folder's _Dependence
        /// directory.
        /// </summary>
        public class MD5Struct
        {
            public bool isDownloading;
            public float startTime;
            public string md5;
            public int type;
            public long filesize;
        }

    }
}
