/*
 * Parses an animation row's packed text columns into lookup tables used at play time. These hold
 * per-clip speed, sounds, weapon and face values, bone paths, bone-bound effects split into high
 * and low quality sets, and per-key effect lists. ParseSelfClass fills the tables and then nulls
 * the source strings, so the getters depend on it having run first. listFx picks the low-quality
 * set when the graphics level is not High and a low set was given; otherwise it returns the high
 * set.
 */
using System;
using System.Collections.Generic;

namespace MELVERIX
{
    public class AnimationCfg : CfgBase
    {
        public string Model;
        public string Animation;
        public short InitDegree;                    //  起始的朝向角
        public float Width;                         //  宽度
        public float Height;                        //  高度
        public float Collider;                      //  碰撞半径
        public float Shadow;                        //  阴影大小
        public float HeightOffset;                  //  Effect高度偏移
        public string Fx;                           //  与非骨骼绑定的特效
        public string RootBone;  
        public string OtherBone;   
        public string AnimationEffect;              //  动画特效
        public string RefreshEffect;                //  刷新时特效

        public Dictionary<string, AnimationAnimStruct> DicAnimation;
        public Dictionary<string, string> DicBones;
        private AnimationFxStruct[] _listFxH;
        private AnimationFxStruct[] _listFxL;

        public Dictionary<string, List<SkillEffectStruct>> AnimationEffectDic;

        /// <summary>
        /// When Animation is empty this returns at once. DicAnimation, the effect arrays, DicBones
        /// and AnimationEffectDic then stay unbuilt, and the text fields keep their values.
        /// </summary>
        public override void ParseSelfClass()
        {
            if (string.IsNullOrEmpty(Animation))
            {
                return;
            }

            string[] strs = Animation.Split(';');
            DicAnimation = new Dictionary<string, AnimationAnimStruct>(strs.Length);

            for (int i = 0; i < strs.Length; i++)
            {
                // Each clip entry is "name,speed,sounds" or "name,speed,sounds,weapon,face", so
                // the first three fields are read in every case.
                string[] str = strs[i].Split(',');
                AnimationAnimStruct animAsdStruct = new AnimationAnimStruct();

                animAsdStruct.Speed = float.Parse(str[1]);

                // Any field count other than five sets Weapon and Face to -1. For example,
                // "run,1.2," gives Speed 1.2, no sounds, Weapon -1 and Face -1.
                if (str.Length == 5)
                {
                    animAsdStruct.Weapon = int.Parse(str[3]);
                    animAsdStruct.Face = int.Parse(str[4]);
                }
                else
                {
                    animAsdStruct.Weapon = -1;
                    animAsdStruct.Face = -1;
                }

                //Sounds
                if (str[2].Length > 0)
                {
                    // Sounds are '#'-separated, each written "id$delay$loop", and loop is true
                    // only for 1. For example, "12$0.5$1" plays sound 12 after 0.5 and loops it.
                    string[] strSound = str[2].Split('#');
                    if (strSound.Length > 0)
                    {
                        AnimationSoundStruct[] sounds = new AnimationSoundStruct[strSound.Length];
                        for (int j = 0; j < strSound.Length; j++)
                        {
                            string[] s = strSound[j].Split('$');
                            sounds[j] = new AnimationSoundStruct(int.Parse(s[0]), float.Parse(s[1]), int.Parse(s[2]) == 1);
                        }

                        animAsdStruct.Sounds = sounds;
                    }
                }

                // Assigning through the indexer lets a later entry with the same clip name replace
                // an earlier one instead of throwing.
                DicAnimation[str[0]] = animAsdStruct;
            }

            if (Fx.Length > 0)
            {
                // Text before the first '#' is the high-quality effect set and text after it is
                // the low-quality set. Without a '#', only the high set is filled, and listFx
                // falls back to it.
                int index = Fx.IndexOf('#');
                if (index >= 0)
                {
                    InitAnimationFx(ref _listFxH, Fx.Substring(0, index));
                    InitAnimationFx(ref _listFxL, Fx.Substring(index + 1));
                }
                else
                {
                    InitAnimationFx(ref _listFxH, Fx);
                }
            }

            if (OtherBone.Length > 0)
            {
                strs = OtherBone.Split(';');
                // "Root" is stored in both branches. A "name,path" pair that is itself named Root
                // then overrides RootBone.
                DicBones = new Dictionary<string, string>(strs.Length + 1);
                DicBones["Root"] = RootBone;
                for (int i = 0; i < strs.Length; i++)
                {
                    string[] str = strs[i].Split(',');
                    DicBones[str[0]] = str[1];
                }
            }
            else
            {
                DicBones = new Dictionary<string, string>(1);
                DicBones["Root"] = RootBone;
            }

            if(!string.IsNullOrEmpty(AnimationEffect))
            {
                AnimationEffectDic = new Dictionary<string, List<SkillEffectStruct>>();

                strs = AnimationEffect.Split('@');
                if(strs != null)
                {
                    for(int i = 0; i < strs.Length; i++)
                    {
                        // Entries are '@'-separated "key:effects". Any entry that does not split
                        // into exactly two parts on ':' is ignored.
                        string[] detSr = strs[i].Split(':');
                        if (detSr != null && detSr.Length == 2)
                        {
                            string key = detSr[0];
                            List<SkillEffectStruct> effList = ParseFx(detSr[1]);
                            AnimationEffectDic[key] = effList;
                        }
                    }
                }
            }

            // Because Animation becomes null here, a second call sees it as empty and returns
            // without changing anything.
            AnimationEffect = null;
            Animation = null;
            Fx = null;
            RootBone = null;
            OtherBone = null;
        }

        /// <summary>
        /// Returns null both when the table was never built and when the clip name is absent.
        /// </summary>
        public AnimationAnimStruct GetAnimationAnim(string anim)
        {
            if (DicAnimation != null)
            {
                AnimationAnimStruct aas = null;
                if (DicAnimation.TryGetValue(anim, out aas))
                {
                    return aas;
                }
            }
            return null;
        }

        /// <summary>
        /// When str is empty, fx is left untouched. Otherwise each ';'-separated entry needs eleven
        /// comma fields: the bone, three offset values, three rotation values, three scale values,
        /// and the effect name.
        /// </summary>
        public static void InitAnimationFx(ref AnimationFxStruct[] fx, string str)
        {
            if (str.Length > 0)
            {
                string[] strs = str.Split(';');
                fx = new AnimationFxStruct[strs.Length];
                for (int i = 0; i < strs.Length; i++)
                {
                    string[] parts = strs[i].Split(',');
                    fx[i] = new AnimationFxStruct(parts[0], new float[] { float.Parse(parts[1]), float.Parse(parts[2]), float.Parse(parts[3]) },
                        new float[] { float.Parse(parts[4]), float.Parse(parts[5]), float.Parse(parts[6]) },
                        new float[] { float.Parse(parts[7]), float.Parse(parts[8]), float.Parse(parts[9]) },
                        parts[10]);
                }
            }
        }

        /// <summary>
        /// The set is chosen from the current quality level on every read, so a level change
        /// applies without reparsing.
        /// </summary>
        public AnimationFxStruct[] listFx
        {
            get
            {
                QGfxManager.GfxLevel gfxLevel = QGfxManager.Instance.QualityLevel;
                if(gfxLevel != QGfxManager.GfxLevel.High && _listFxL != null)
                {
                    return _listFxL;
                }

                return _listFxH;
            }
        }

        /// <summary>
        /// Relies on DicBones, which ParseSelfClass builds only when Animation is non-empty. An
        /// unknown bone gives null.
        /// </summary>
        public string GetBonePath(string bone)
        {
            string path = null;
            bool ret = DicBones.TryGetValue(bone, out path);
            return path;
        }

        /// <summary>
        /// Reads ';'-separated "id,delay,duration" triples; for example, "5,0.2,1.5" becomes effect
        /// display 5, delayed 0.2, lasting 1.5. Entries of any other length are logged as warnings
        /// and skipped, so the returned list may be empty but is never null.
        /// </summary>
        public static List<SkillEffectStruct> ParseFx(string param)
        {
            List<SkillEffectStruct> effList = new List<SkillEffectStruct>();
            string[] effStrs = param.Split(';');
            if (effStrs != null && effStrs.Length > 0)
            {
                for (int i = 0; i < effStrs.Length; i++)
                {
                    string[] effDetStrs = effStrs[i].Split(',');
                    if (effDetStrs != null && effDetStrs.Length == 3)
                    {
                        int id = int.Parse(effDetStrs[0]);
                        float delay = float.Parse(effDetStrs[1]);
                        float duration = float.Parse(effDetStrs[2]);
                        effList.Add(new SkillEffectStruct(id, delay, duration));
                    }
                    else
                    {
                        QDebug.Log(DEBUG_LEVEL.Warning, "ParseFx split with , is invalid!!, param: " + effStrs[i]);
                    }
                }
            }

            return effList;
        }
    }
}
