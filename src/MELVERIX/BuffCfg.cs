/*
 * Turns a buff row's Arg5 and Effect text into dictionaries and then nulls both strings. Arg5 maps
 * integer keys to strings. Effect maps an animation type to a table of effect lists grouped by
 * type code, and each type code fixes the delay and duration of its effects.
 */
using System;
using System.Collections.Generic;

namespace MELVERIX
{
    public class BuffCfg:CfgBase
    {
        public short BuffType;
        public float StartTime;
        public short Icon;
        public float Arg1;
        public string Arg5;
        public string Effect;
        public string Emo;

        public Dictionary<int, string> DicSpecialEffect;
        public Dictionary<int, Dictionary<int, List<SkillEffectStruct>>> DicAllEffects;

        public override void ParseSelfClass()
        {
            if (!string.IsNullOrEmpty(Arg5))
            {
                DicSpecialEffect = new Dictionary<int, string>();
                string[] strArr = Arg5.Split(';');
                for(int i = 0; i < strArr.Length; i++)
                {
                    string[] det = strArr[i].Split(':');              
                    // Add throws on a repeated key, so each Arg5 key must be unique. For example,
                    // "1:abc;2:def" gives {1:"abc", 2:"def"}.
                    DicSpecialEffect.Add(int.Parse(det[0]), det[1]);
                }
            }

            if (!string.IsNullOrEmpty(Effect))
            {
                DicAllEffects = new Dictionary<int, Dictionary<int, List<SkillEffectStruct>>>();
                // If an '@' appears anywhere, Effect is read as '|'-separated groups of
                // "effects@animType". Without one, the whole text is stored under animation type
                // 0. Groups that do not split into exactly two parts are skipped, and a repeated
                // animType keeps the last group.
                if(Effect.Contains("@"))
                {
                    string[] allTypeEff = Effect.Split('|');
                    if(allTypeEff != null)
                    {
                        for(int i = 0; i < allTypeEff.Length; i++)
                        {
                            string[] effTypeAnim = allTypeEff[i].Split('@');
                            if(effTypeAnim != null && effTypeAnim.Length == 2)
                            {
                                int animType = int.Parse(effTypeAnim[1]);
                                DicAllEffects[animType] = ParseEffect(effTypeAnim[0]);
                            }
                        }
                    }
                }
                else
                {
                    DicAllEffects[0] = ParseEffect(Effect);
                }
            }

            Arg5 = null;
            Effect = null;
        }

        private Dictionary<int, List<SkillEffectStruct>> ParseEffect(string effectStr)
        {
            Dictionary<int, List<SkillEffectStruct>> effectAtPos = new Dictionary<int, List<SkillEffectStruct>>();
            string[] strArr = effectStr.Split(';');
            for (int i = 0; i < strArr.Length; i++)
            {
                string[] det = strArr[i].Split(',');

                int id = int.Parse(det[0]);
                int type = int.Parse(det[1]);
                float delayTime = 0;
                float continueTime = 0;
                // Types 0 and 5 to 7 get duration 9999, and types 1 to 4 get duration 0. Any other
                // type keeps the zero defaults, and the delay is 0 in every case.
                switch(type)
                {
                    case 0:
                    case 5:
                    case 6:
                    case 7:
                        delayTime = 0;
                        continueTime = 9999;
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        delayTime = 0;
                        continueTime = 0;
                        break;
                }

                SkillEffectStruct skillStruct = new SkillEffectStruct(id, delayTime, continueTime);
                // Entries with the same type code collect into one list in text order. For
                // example, "3,0;4,0;8,1" gives type 0 holding displays 3 and 4 with duration 9999,
                // and type 1 holding display 8 with duration 0.
                if (effectAtPos.ContainsKey(type))
                {
                    effectAtPos[type].Add(skillStruct);
                }
                else
                {
                    effectAtPos.Add(type, new List<SkillEffectStruct>() { skillStruct });
                }
            }

            return effectAtPos;
        }
    }
}
