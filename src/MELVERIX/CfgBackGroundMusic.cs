/*
 * Builds a static table from scene name to background music, using rows whose Sound text lists
 * tracks, and answers lookups from that table. Each row's ParseSelfClass looks up every track's
 * sound config by id. It stores the per-track fade, loop and probability values as parallel arrays
 * in one BackgroundMusicStruct.
 */
using System;
using System.Collections.Generic;

namespace MELVERIX
{
    public class BackgroundMusicCfg:CfgBase
    {
        /// <summary>
        /// This table is shared by all rows. GetBgmBySceneName returns null for a scene without an
        /// entry, including before any row has been parsed.
        /// </summary>
        public static Dictionary<string, BackgroundMusicStruct> DicBackgroundMusic = new Dictionary<string, BackgroundMusicStruct>(20);

        public string Name;
        public string Sound;

        public static BackgroundMusicStruct GetBgmBySceneName(string sceneName)
        {
            BackgroundMusicStruct bgmStruct = null;
            DicBackgroundMusic.TryGetValue(sceneName, out bgmStruct);
            return bgmStruct;
        }

        public override void ParseSelfClass()
        {
            if(Sound.Length>0)
            {
                string[] strs = Sound.Split(';');
                if(strs.Length>0)
                {
                    SoundCfg[] soundCfg = new SoundCfg[strs.Length];
                    float[] fadeInTime = new float[strs.Length];
                    float[] fadeOutTime = new float[strs.Length];
                    bool[] loop = new bool[strs.Length];
                    float[] probability = new float[strs.Length];
                    for(int i=0;i<strs.Length;i++)
                    {
                        // Each ';'-separated track is "soundId,fadeIn,fadeOut,loop,probability",
                        // and loop is true only for 1. For example, "7,1,2,1,0.5" is sound 7
                        // fading in over 1 and out over 2, looping, with probability 0.5.
                        string[] str = strs[i].Split(',');
                        int id = int.Parse(str[0]);
                        soundCfg[i] = CfgManager.GetConfigById<SoundCfg>(id);
                        fadeInTime[i] = float.Parse(str[1]);
                        fadeOutTime[i] = float.Parse(str[2]);
                        loop[i] = int.Parse(str[3]) == 1;
                        probability[i] = float.Parse(str[4]);
                    }

                    // Add throws if two rows share a Name. A row with empty Sound adds no entry.
                    DicBackgroundMusic.Add(Name, new BackgroundMusicStruct(Name, soundCfg, fadeInTime, fadeOutTime, loop, probability));
                }
            }
            Sound = null;
        }
    }

    public class BackgroundMusicStruct
    {
        public string SceneName;                // 场景名
        public SoundCfg[] soundCfg;
        public float[] fadeInTime;
        public float[] fadeOutTime;
        public bool[] IsLoop;                   //是否循环播放背景音乐
        public float[] probability;
        /// <summary>
        /// Neither constructor sets Index, so it starts at 0.
        /// </summary>
        public int Index;

        public BackgroundMusicStruct() { }

        public BackgroundMusicStruct(string _sceneName, SoundCfg[] _soundCfg, float[] _fadeIn, float[] _fadeOut, bool[] _loop, float[] Probability)
        {
            SceneName = _sceneName;
            soundCfg = _soundCfg;
            fadeInTime = _fadeIn;
            fadeOutTime = _fadeOut;
            IsLoop = _loop;
            probability = Probability;
        }
    }
}
