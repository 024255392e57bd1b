/*
 * Parses an attacked-display row's Effect list of ';'-separated "id,delay,duration" entries and
 * its single "action,delay" Action into structures, then nulls both strings. Empty text leaves the
 * matching field unassigned.
 */
using System;

namespace MELVERIX
{
    public class AttackedDisplayCfg:CfgBase
    {
        public string Action;
        public string Effect;

        public SkillEffectStruct[] listEffect;
        public ActionStruct listAction;

        public override void ParseSelfClass()
        {
            if(Effect.Length>0)
            {
                string[] strs = Effect.Split(';');
                if(strs.Length>0)
                {
                    listEffect = new SkillEffectStruct[strs.Length];
                    for(int i=0;i<strs.Length;i++)
                    {
                        string[] str = strs[i].Split(',');
                        listEffect[i] = new SkillEffectStruct(int.Parse(str[0]),
                            float.Parse(str[1]),
                            float.Parse(str[2]));
                    }
                }
            }

            if(Action.Length>0)
            {
                string[] str = Action.Split(',');
                // Only the first two comma fields are read. For example, "hit,0.1" plays hit after
                // 0.1.
                listAction = new ActionStruct(str[0],float.Parse(str[1]));
            }

            Effect = null;
            Action = null;
        }
    }
}
