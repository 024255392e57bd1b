/*
 * Chooses and applies a graphics quality preset and exposes the effects and limits that depend on
 * it. The singleton constructor logs device info and picks a default preset from processor count
 * and memory. It also sizes the resource loader's parallel work from that default. Init then
 * applies a saved preset if one exists, otherwise the default, through ChangeSetting.
 * ChangeSetting loads the matching QualityCfg row, sets the frame rate, refills both per-layer
 * cull distance tables and broadcasts GFXQUALITY_CHANGE. The effect helpers and limit properties
 * read that config, so Init or ChangeSetting has to run before they are used.
 */
using System.Text;
using UnityEngine;

namespace MELVERIX
{
    [ExportToLua]
    public class QGfxManager
    {
        /// <summary>
        /// Picks which cull distance table SetCameraCulling assigns: SceneCamera gets the normal
        /// table and CSCamera gets the cutscene table.
        /// </summary>
        public enum CameraType
        {
            SceneCamera,
            CSCamera,
        }

        /// <summary>
        /// 画质等级,对应到硬件
        /// </summary>
        public enum GfxLevel
        {
            /// <summary>
            /// The values 0, 1 and 2 match the integers that QualityLeveltoLua and
            /// DefaultQualityLevel return.
            /// </summary>
            Low = 0,
            Middle,
            High,
        }

        #region 需要跟设置表对上

        /// <summary>
        /// Preset ids, also used as QualityCfg row ids: 1 to 3 for iOS, 4 to 6 for Android and 7
        /// for Windows. ChangeSetting treats anything outside 1..7 as IOS_LOW.
        /// </summary>
        private const int IOS_LOW = 1;
        private const int IOS_MIDDLE = 2;
        private const int IOS_HIGH = 3;

        private const int ANDROID_LOW = 4;
        private const int ANDROID_MIDDLE = 5;
        private const int ANDROID_HIGH = 6;

        private const int WIN = 7;
        #endregion
        /// <summary>
        /// Key that Init looks up in PlayerPrefs to restore a preset chosen earlier.
        /// </summary>
        private const string key_Quality = "gfx_quality";


        #region 画质相关变量

        /// <summary>
        /// Returns the current preset id, but gives ANDROID_LOW for anything outside 1..7, such as
        /// the initial -1 before Init.
        /// </summary>
        public int Quality
        {
            get { return (_quality > WIN || _quality < 1) ? ANDROID_LOW : _quality; }
        }
        /// <summary>
        /// Integer level for Lua: low presets give 0, middle presets give 1, and every other value
        /// gives 2, including WIN and the initial -1. The setter casts the int to GfxLevel and only
        /// ever maps to an Android preset. On an iOS preset, picking the same level therefore still
        /// switches, e.g. IOS_MIDDLE (2) becomes ANDROID_MIDDLE (5).
        /// </summary>
        [ExportToLua]
        public int QualityLeveltoLua
        {
            get
            {
                return (_quality == IOS_LOW || _quality == ANDROID_LOW) ? 0 :
                    ((_quality == IOS_MIDDLE || _quality == ANDROID_MIDDLE) ? 1 : 2);
            }
            set
            {
                GfxLevel level = (GfxLevel)value;

                int tempQuality = (level == GfxLevel.Low) ? ANDROID_LOW : (level == GfxLevel.Middle ? ANDROID_MIDDLE : ANDROID_HIGH);
                if (tempQuality != _quality)
                    ChangeSetting(tempQuality);
            }
        }
        /// <summary>
        /// Uses the same mapping as QualityLeveltoLua, except that the fallback is Low: WIN and the
        /// initial -1 read as Low here but as 2 there. The setter likewise selects only Android
        /// presets.
        /// </summary>
        [ExportToLua]
        public GfxLevel QualityLevel
        {
            get
            {
                int level = 0;
                if (_quality == IOS_HIGH || _quality == ANDROID_HIGH)
                    level = 2;
                else if (_quality == IOS_MIDDLE || _quality == ANDROID_MIDDLE)
                    level = 1;

                return (GfxLevel)level;
            }
            set
            {
                GfxLevel level = value;

                int tempQuality = (level == GfxLevel.Low) ? ANDROID_LOW : (level == GfxLevel.Middle ? ANDROID_MIDDLE : ANDROID_HIGH);
                if (tempQuality != _quality)
                    ChangeSetting(tempQuality);
            }
        }

        /// <summary>
        /// Level of the default preset found by hardware detection, using the same 0/1/2 mapping.
        /// It does not follow the preset currently applied.
        /// </summary>
        [ExportToLua]
        public int DefaultQualityLevel
        {
            get
            {
                return (defaultQuality == IOS_LOW || defaultQuality == ANDROID_LOW) ? 0 :
                    ((defaultQuality == IOS_MIDDLE || defaultQuality == ANDROID_MIDDLE) ? 1 : 2);
            }
        }

        private static QGfxManager _instance;
        private int defaultQuality;

        /// <summary>
        /// -1 means no preset has been applied yet, so the first ChangeSetting call always counts
        /// as a change.
        /// </summary>
        private int _quality = -1;
        private QualityCfg _qualityCfg;

        /// <summary>
        /// Per-layer cull distances, one entry for each of Unity's 32 layers. InitDistance refills
        /// them in place on each preset change, so these same arrays stay referenced.
        /// </summary>
        private readonly float[] _distanceNormal = new float[32];
        private readonly float[] _distanceCutscene = new float[32];

        #endregion

        /// <summary>
        /// Runs once, on the first Instance access. Higher default levels allow more parallel zip
        /// decompression and copying in QResourceLoader: level 2 gives 3 and 2, level 1 gives 2 and
        /// 1, and level 0 gives 1 and 1.
        /// </summary>
        private QGfxManager()
        {
            PrintSystemInfo();

            defaultQuality = GetDefaultQuality();

            if (DefaultQualityLevel == 2)
            {
                QResourceLoader.maxZipDecompressing = 3;
                QResourceLoader.maxCopyingCount = 2;
            }
            else if (DefaultQualityLevel == 1)
            {
                QResourceLoader.maxZipDecompressing = 2;
                QResourceLoader.maxCopyingCount = 1;
            }
            else
            {
                QResourceLoader.maxZipDecompressing = 1;
                QResourceLoader.maxCopyingCount = 1;
            }
        }

        [ExportToLua]
        public static QGfxManager Instance
        {
            get { return _instance ?? (_instance = new QGfxManager()); }
        }

        /// <summary>
        /// 根据硬件水平初始化画质设置
        /// </summary>
        public void Init()
        {
            // A stored preference wins over hardware detection, but its value still goes through
            // ChangeSetting's 1..7 check.
            int tempQuality = defaultQuality;
            if (PlayerPrefs.HasKey(key_Quality))
                tempQuality = PlayerPrefs.GetInt(key_Quality, tempQuality);

            ChangeSetting(tempQuality);
        }

        /// <summary>
        /// Parses a semicolon-separated list of floats. The first value fills all 32 layers, and
        /// values 2 to 12 override single layers in this fixed order: Navigation, Map, Shadow,
        /// BigObject, Object, SmallObject, Decor, Player, Actor, FX, Skybox. For example
        /// "60;200;150" sets every layer to 60, then Navigation to 200 and Map to 150. Values after
        /// the twelfth are ignored, and float.Parse throws on an entry that is not a number.
        /// </summary>
        private void InitDistance(float[] distance, string strDistance)
        {
            string[] strlist = strDistance.Split(';');
            int length = strlist.Length;
            float tempDis = float.Parse(strlist[0]);
            for (int i = 0; i < 32; i++)
            {
                distance[i] = tempDis;
            }

            if (length > 1)
                distance[GameConfig.LAYER_Navigation] = float.Parse(strlist[1]);

            if (length > 2)
                distance[GameConfig.LAYER_Map] = float.Parse(strlist[2]);

            if (length > 3)
                distance[GameConfig.LAYER_Shadow] = float.Parse(strlist[3]);

            if (length > 4)
                distance[GameConfig.LAYER_BigObject] = float.Parse(strlist[4]);

            if (length > 5)
                distance[GameConfig.LAYER_Object] = float.Parse(strlist[5]);

            if (length > 6)
                distance[GameConfig.LAYER_SmallObject] = float.Parse(strlist[6]);

            if (length > 7)
                distance[GameConfig.LAYER_Decor] = float.Parse(strlist[7]);

            if (length > 8)
                distance[GameConfig.LAYER_Player] = float.Parse(strlist[8]);

            if (length > 9)
                distance[GameConfig.LAYER_Actor] = float.Parse(strlist[9]);

            if (length > 10)
                distance[GameConfig.LAYER_FX] = float.Parse(strlist[10]);

            if (length > 11)
                distance[GameConfig.LAYER_Skybox] = float.Parse(strlist[11]);

        }

        public void SetCameraCulling(Camera cam, CameraType ct)
        {
            if (cam != null)
            {
                cam.layerCullDistances = (ct == CameraType.SceneCamera) ? _distanceNormal : _distanceCutscene;
            }
        }

        [ExportToLua]
        public void ChangeSetting(int quality)
        {
            // Out-of-range ids become IOS_LOW, so 0 and 9 both apply preset 1.
            int l = (quality > 0 && quality <= WIN) ? quality : IOS_LOW;
            // Reloading is skipped when the preset is unchanged, but the change event below is
            // still sent.
            if (l != _quality)
            {
                _quality = l;
                // Loads the QualityCfg row whose id equals the preset id; the effect and limit
                // accessors read this object.
                _qualityCfg = CfgManager.GetConfigById<QualityCfg>(_quality, false);
                // Unity quality level index 2 is set for every preset; presets differ only through
                // the config row and the frame rate.
                QualitySettings.SetQualityLevel(2, false);

                // High and middle presets both use fps1 and low presets use fps2. WIN matches none
                // of these branches, so the frame rate is left as it was.
                if (_quality == ANDROID_HIGH || _quality == IOS_HIGH)
                    Application.targetFrameRate = QGameManager.Instance.fps1;
                else if (_quality == ANDROID_MIDDLE || _quality == IOS_MIDDLE)
                    Application.targetFrameRate = QGameManager.Instance.fps1;
                else if (_quality == ANDROID_LOW || _quality == IOS_LOW)
                    Application.targetFrameRate = QGameManager.Instance.fps2;

                // DisNormal and DisCutscene are parsed into the two tables that SetCameraCulling
                // hands to cameras.
                InitDistance(_distanceNormal, _qualityCfg.DisNormal);
                InitDistance(_distanceCutscene, _qualityCfg.DisCutscene);
            }

            // Sent on every call, whether or not the preset changed.
            QEventCenter.Instance.SendEvent(QEventType.GFXQUALITY_CHANGE, null);
        }

        [ExportToLua]
        public void SaveSettings()
        {
            // Stores the applied preset id under the same key that Init checks.
            QYSerializeData.SetInt(key_Quality, _quality);
            QYSerializeData.SaveData();
        }

        /// <summary>
        /// Classifies hardware by processor count and system memory in MB, and always returns an
        /// Android preset id. For example, 4 cores with 3000 MB gives ANDROID_HIGH, 8 cores with
        /// 1800 MB gives ANDROID_MIDDLE, and 2 cores with 1024 MB gives ANDROID_LOW.
        /// </summary>
        private int GetDefaultQuality()
        {
            int tempQuality = ANDROID_LOW;

            int procCount = GetProcessorCount();
            int memorySize = GetMemorySize();
            Debug.Log("GetDefaultQuality  ProcessorCount  MemorySize " + procCount + "  " + memorySize);

            if (procCount >= 4 && memorySize >= 2000)
            {
                tempQuality = ANDROID_HIGH;
            }
            else if (procCount >= 2 && memorySize >= 1500)
            {
                tempQuality = ANDROID_MIDDLE;
            }
            else
            {
                tempQuality = ANDROID_LOW;
            }

            return tempQuality;
        }

        /// <summary>
        /// Any nonzero Blur value in the current config turns blur on; _qualityCfg must already be
        /// loaded by ChangeSetting.
        /// </summary>
        public bool UseBlur
        {
            get { return _qualityCfg.Blur == 0 ? false : true; }
        }

        public bool UseHighLight
        {
            get { return _qualityCfg.Hightlight == 0 ? false : true; }
        }

        /// <summary>
        /// The cap comes from MaxModel in the current config; the next two properties read
        /// MaxAuxpet and MaxWing the same way.
        /// </summary>
        public int MaxPlayerInRange
        {
            get { return _qualityCfg.MaxModel; }
        }

        public int MaxAuxPetInRange
        {
            get { return _qualityCfg.MaxAuxpet; }
        }

        public int MaxWingInRange
        {
            get { return _qualityCfg.MaxWing; }
        }

        /// <summary>
        /// Returns the live normal-distance array rather than a copy, so anything a caller writes
        /// into it changes the table SetCameraCulling assigns to scene cameras.
        /// </summary>
        public float[] distanceNormal
        {
            get { return _distanceNormal; }
        }


        /// <summary>
        /// Adds and enables QHighLightMaterial on each direct child of transRoot that has a
        /// Renderer. Deeper descendants and transRoot itself are not touched. Does nothing when the
        /// current config turns highlight off.
        /// </summary>
        public void AddHLEffect(Transform transRoot)
        {
            if (!this.UseHighLight) return;

            if (transRoot != null)
            {
                for (int i = 0; i < transRoot.childCount; i++)
                {
                    Transform cc = transRoot.GetChild(i);
                    if (cc)
                    {
                        Renderer r = cc.GetComponent<Renderer>();
                        if (r != null)
                        {
                            GameObject g = r.gameObject;
                            QHighLightMaterial mat = g.AddMissingComponent<QHighLightMaterial>();
                            if (mat != null)
                                mat.enabled = true;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Not gated by UseHighLight, so components added under a higher preset are still destroyed
        /// after switching down. Like AddHLEffect, it only looks at direct children.
        /// </summary>
        public void RemoveHLEffect(Transform transRoot)
        {
            if (transRoot != null)
            {
                for (int i = 0; i < transRoot.childCount; i++)
                {
                    Transform cc = transRoot.GetChild(i);
                    if (cc)
                    {
                        QHighLightMaterial mat = cc.GetComponent<QHighLightMaterial>();
                        if (mat != null)
                        {
                            Object.Destroy(mat);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the configured blur component, or null when cam is null or the current config
        /// turns blur off.
        /// </summary>
        public QCameraEffectBlur AddBlurEffect(Camera cam, int downsample = 1, float blurSize = 3.0f, int blurIterations = 1)
        {
            if (cam != null && this.UseBlur)
            {
                QCameraEffectBlur tempMatBlur = cam.gameObject.AddMissingComponent<QCameraEffectBlur>();
                if (tempMatBlur != null)
                {
                    tempMatBlur.downsample = downsample;
                    tempMatBlur.blurSize = blurSize;
                    tempMatBlur.blurIterations = blurIterations;
                    tempMatBlur.enabled = true;
                    return tempMatBlur;
                }
            }
            return null;
        }

        /// <summary>
        /// Object.Destroy takes effect at the end of the frame, so the component still exists for
        /// the rest of the current frame.
        /// </summary>
        public void RemoveBlurEffect(Camera cam)
        {
            if (cam != null)
            {
                QCameraEffectBlur c = cam.gameObject.GetComponent<QCameraEffectBlur>();
                if (c != null)
                {
                    Object.Destroy(c);
                }
            }
        }

        /// <summary>
        /// Passes straight through to QCameraShake; StopShakeEffectByName later passes the same
        /// name to QCameraShake.StopShake.
        /// </summary>
        public void ShakeEffect(GameObject cam, QCameraShake.ShakeType type, string name, float time, float delay, Vector3 amount, float hz)
        {
            QCameraShake.Begin(cam, type, name, time, delay, amount, hz);
        }

        public void StopShakeEffect(GameObject cam)
        {
            QCameraShake.StopShake(cam);
        }

        public void StopShakeEffectByName(GameObject cam, string name)
        {
            QCameraShake.StopShake(cam, name);
        }

        public void EnableFog(bool enabled)
        {
            RenderSettings.fog = enabled;
        }

        public bool IsSupportRenderTexture()
        {
            return SystemInfo.supportsRenderTextures;
        }

        public bool IsSupportDepthRenderTexture()
        {
            return SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.Depth);
        }

        /// <summary>
        /// Returns false for a null shader instead of reading isSupported.
        /// </summary>
        public bool IsSupportShader(Shader shader)
        {
            return shader != null && shader.isSupported;
        }

        public int GetProcessorCount()
        {
            return SystemInfo.processorCount;
        }

        /// <summary>
        /// systemMemorySize is in megabytes, the unit that GetDefaultQuality's 1500 and 2000
        /// thresholds compare against.
        /// </summary>
        public int GetMemorySize()
        {
            return SystemInfo.systemMemorySize;
        }
        public int GetGraphicsMemorySize()
        {
            return SystemInfo.graphicsMemorySize;
        }

        /// <summary>
        /// Builds the device summary only when the QUALITY debug category is enabled; otherwise the
        /// SystemInfo reads and string building are skipped.
        /// </summary>
        private void PrintSystemInfo()
        {
            if (QDebug.IsOutputCategory(DEBUG_CATEGORY.QUALITY))
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendLine("deviceModel " + SystemInfo.deviceModel + "  deviceName " + SystemInfo.deviceName);
                builder.AppendLine("graphicsDeviceID " + SystemInfo.graphicsDeviceID + "  graphicsDeviceName " + SystemInfo.graphicsDeviceName);
                builder.AppendLine("graphicsMemorySize " + SystemInfo.graphicsMemorySize + "  graphicsPixelFillrate " + SystemInfo.graphicsPixelFillrate + "  maxTextureSize " + SystemInfo.maxTextureSize);
                builder.AppendLine("processorType " + SystemInfo.processorType + "  processorCount " + SystemInfo.processorCount + "  systemMemorySize " + SystemInfo.systemMemorySize);

                QDebug.Log(DEBUG_LEVEL.VERBOSE, builder.ToString(), DEBUG_CATEGORY.QUALITY, false);
            }
        }
    }
}
