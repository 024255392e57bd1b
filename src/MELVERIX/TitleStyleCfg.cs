/*
 * Holds a title's display style and, in ParseSelfClass, splits the AdditionalEffect text into two
 * effect lists. Effects with a negative time go to LoopEffectList and the rest go to
 * IntervalEffectList. Each list is created only when its first effect arrives, so it stays null if
 * no effect of that kind exists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    /// <summary>
    /// 称号样式配置
    /// </summary>
    public class TitleStyleCfg : CfgBase
    {
        public short Weight;
        public short ResId;
        /// <summary>
        /// 是否显示 0不显示 1显示
        /// </summary>
        public short Display;

        public int AchievementType;
        public int Order;
        public int EffectWeight;

        /// <summary>
        /// 间隔特效
        /// </summary>
        public List<SimpleSkillEffectStruct> IntervalEffectList;
        /// <summary>
        /// 循环特效
        /// </summary>
        public List<SimpleSkillEffectStruct> LoopEffectList;

        public string Effect;
        public string FontStyle;
        public string AdditionalEffect;
        public override void ParseSelfClass()
        {
            // A null or empty AdditionalEffect leaves both lists null and the string untouched.
            if (!string.IsNullOrEmpty(AdditionalEffect))
            {
                string[] sp = AdditionalEffect.Split(';');
                if (sp != null && sp.Length > 0)
                {
                    for (int i = 0; i < sp.Length; i++)
                    {
                        // Each entry is "id,offsetX,time". Entries with fewer than three fields
                        // are skipped.
                        string[] sp1 = sp[i].Split(',');
                        // Fields beyond the third are ignored.
                        if (sp1 != null && sp1.Length >= 3)
                        {
                            int id = int.Parse(sp1[0]);
                            float offsetX = float.Parse(sp1[1]);
                            float time = float.Parse(sp1[2]);
                            // The sign of time picks the list: "5,0.5,-1" goes to LoopEffectList,
                            // while "5,0.5,3" and a time of exactly 0 go to IntervalEffectList.
                            if (time < 0)
                            {
                                if (LoopEffectList == null)
                                {
                                    LoopEffectList = new List<SimpleSkillEffectStruct>();
                                }
                                LoopEffectList.Add(new SimpleSkillEffectStruct(id, offsetX, time));
                            }
                            else
                            {
                                if (IntervalEffectList == null)
                                {
                                    IntervalEffectList = new List<SimpleSkillEffectStruct>();
                                }
                                IntervalEffectList.Add(new SimpleSkillEffectStruct(id, offsetX, time));
                            }
                        }
                    }
                }

                // The raw string is cleared only when it was non-empty and has been parsed.
                AdditionalEffect = null;
            }

        }
    }
}
