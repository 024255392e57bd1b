/*
 * Parses a battle-effect row's packed text into camera shake, scene effect, camera path, skybox,
 * camera restore, actor action, actor effect and music data, then nulls the source strings. Each
 * Init helper splits ';'-separated entries into comma fields and leaves its array unassigned when
 * the text is empty. Music goes into a static table keyed by row Id, and each parsed row with
 * non-empty Sound adds one entry.
 */
using System;
using System.Collections.Generic;

namespace MELVERIX
{
    public class BattleEffectCfg:CfgBase
    {
        /// <summary>
        /// This table is keyed by row Id rather than by scene name, and Add throws if the same Id
        /// is parsed twice.
        /// </summary>
        public static Dictionary<int, BackgroundMusicStruct> BackgroundMusic = new Dictionary<int, BackgroundMusicStruct>(20);
        public string Camera;                   // 镜头
        public string SkyboxTime;               // 结束时天空盒的转换时问
        public string SceneEffect;              // 场景内出现的特效
        public string CameraPath;               // 摄像机运动轨迹
        public string CameraRestore;            // 摄像机参数恢复时间
        public string Action;                   // 结束时的主角动作
        public string ActorEffect;              // 挂点特效
        public string Shake;                    // 震屏效果

        public string Sound;                    // 结束时背景音乐

        public CameraShakeStruct[] listCameraShake;
        public EffectStruct[] listSceneEffect;
        public CameraPathStruct[] listCameraPath;
        public string Skybox;                   // 天空盒id
        public float SkyboxDelay;               // 天空盒开始过渡时间
        public float CameraRestoreDelay;        // 延时恢复时间
        public float CameraRestoreTime;         // 回到原摄像机路径用时
        public ActorActionStruct[] listActorAction;
        public EffectStruct[] listActorEffect;
        public float SceneHiddenTime;           // 场景隐藏时间

        public override void ParseSelfClass()
        {
            // Every text column must be non-null here, because each step reads Length before
            // splitting.
            InitAttackedShakeDisplay(ref listCameraShake, Shake);
            InitEffect(ref listSceneEffect, SceneEffect);
            InitCameraPath(ref listCameraPath, CameraPath);

            // SkyboxTime is "skybox,delay". Empty text leaves Skybox and SkyboxDelay unchanged.
            if (SkyboxTime.Length > 0)
            {
                string[] parts = SkyboxTime.Split(',');
                Skybox = parts[0];
                SkyboxDelay = float.Parse(parts[1]);
            }

            // CameraRestore is "delay,time". For example, "0.5,1.2" gives a 0.5 delay and then a
            // 1.2 return time.
            if (CameraRestore.Length > 0)
            {
                string[] parts = CameraRestore.Split(',');
                CameraRestoreDelay = float.Parse(parts[0]);
                CameraRestoreTime = float.Parse(parts[1]);
            }

            InitActorAction(ref listActorAction, Action);
            InitEffect(ref listActorEffect, ActorEffect);

            if (Sound.Length > 0)
            {
                // Tracks use the same "soundId,fadeIn,fadeOut,loop,probability" format as the
                // scene music rows. The struct's scene name is the fixed text "name".
                string[] strs = Sound.Split(';');
                if (strs.Length > 0)
                {
                    SoundCfg[] soundCfg = new SoundCfg[strs.Length];
                    float[] fadeInTime = new float[strs.Length];
                    float[] fadeOutTime = new float[strs.Length];
                    bool[] loop = new bool[strs.Length];
                    float[] probability = new float[strs.Length];
                    for(int i=0;i<strs.Length;i++)
                    {
                        string[] parts = strs[i].Split(',');
                        int id = int.Parse(parts[0]);
                        soundCfg[i] = CfgManager.GetConfigById<SoundCfg>(id);
                        fadeInTime[i] = float.Parse(parts[1]);
                        fadeOutTime[i] = float.Parse(parts[2]);
                        loop[i] = int.Parse(parts[3]) == 1;
                        probability[i] = float.Parse(parts[4]);
                    }

                    BackgroundMusic.Add(Id, new BackgroundMusicStruct("name", soundCfg, fadeInTime, fadeOutTime, loop, probability));
                }
            }

            Shake = null;
            SceneEffect = null;
            CameraPath = null;
            SkyboxTime = null;
            CameraRestore = null;
            Action = null;
            ActorEffect = null;
            Sound = null;
        }

        /// <summary>
        /// Each entry needs ten fields: actor position, effect name, three offsets, three
        /// rotations, scale and delay. For example, "0,fx,0,1,0,0,90,0,1,0.3" puts fx on position
        /// 0, offset (0,1,0), rotated (0,90,0), at scale 1, after 0.3.
        /// </summary>
        private void InitEffect(ref EffectStruct[] actorEffect, string str)
        {
            if (str.Length > 0)
            {
                string[] strs = str.Split(';');
                if (strs.Length > 0)
                {
                    actorEffect = new EffectStruct[strs.Length];
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string[] parts = strs[i].Split(',');
                        actorEffect[i] = new EffectStruct()
                        {
                            pos = int.Parse(parts[0]),
                            fxName = parts[1],
                            delay = float.Parse(parts[9]),
                            offset = new float[] { float.Parse(parts[2]), float.Parse(parts[3]), float.Parse(parts[4]) },
                            rotation = new float[] { float.Parse(parts[5]), float.Parse(parts[6]), float.Parse(parts[7]) },
                            scale = float.Parse(parts[8]),
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Entries are "position,action,delay". For example, "1,win,0.5" plays win on position 1
        /// after 0.5.
        /// </summary>
        private void InitActorAction(ref ActorActionStruct[] actorAction, string str)
        {
            if (str.Length > 0)
            {
                string[] strs = str.Split(';');
                if (strs.Length > 0)
                {
                    actorAction = new ActorActionStruct[strs.Length];
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string[] parts = strs[i].Split(',');
                        actorAction[i] = new ActorActionStruct()
                        {
                            pos = int.Parse(parts[0]),
                            actionName = parts[1],
                            delay = float.Parse(parts[2])
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Entries are "pathName,delay", and any extra comma fields are ignored.
        /// </summary>
        private void InitCameraPath(ref CameraPathStruct[] cameraPath, string str)
        {
            if (str.Length > 0)
            {
                string[] strs = str.Split(';');
                if (strs.Length > 0)
                {
                    cameraPath = new CameraPathStruct[strs.Length];
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string[] parts = strs[i].Split(',');
                        cameraPath[i] = new CameraPathStruct()
                        {
                            pathName = parts[0],
                            delay = float.Parse(parts[1])
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Entries are "shakeId,delay". Each struct also looks up its shake config by that id when
        /// it is built.
        /// </summary>
        private void InitAttackedShakeDisplay(ref CameraShakeStruct[] attackedDisplayShakes, string str)
        {
            if (str.Length > 0)
            {
                string[] strs = str.Split(';');
                if (strs.Length > 0)
                {
                    attackedDisplayShakes = new CameraShakeStruct[strs.Length];
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string[] parts = strs[i].Split(',');
                        attackedDisplayShakes[i] = new CameraShakeStruct(int.Parse(parts[0]), float.Parse(parts[1]));
                    }
                }
            }
        }
    }

    /// <summary>
    /// InitEffect gives offset and rotation three values each.
    /// </summary>
    public class EffectStruct
    {
        public string fxName;           //特效名
        public int pos;                 //0: Actor1, 1: Actor2
        public float[] offset;          //位置偏移
        public float[] rotation;        //旋转
        public float scale;             //缩放
        public float delay;             //时间偏移
    }

    /// <summary>
    /// InitCameraPath fills this, taking the name and delay straight from each entry.
    /// </summary>
    public class CameraPathStruct
    {
        public string pathName;         //路径名
        public float delay;             //时间偏移

    }

    public class ActorActionStruct
    {
        public int pos;                 //0: Actor1, 1: Actor2
        public string actionName;       //要播放的动作名
        public float delay;             //时间偏移
    }
}
