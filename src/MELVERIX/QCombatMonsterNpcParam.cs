/*
 * Holds five public fields and no logic; callers assign and read them directly.
 */
using UnityEngine;

namespace MELVERIX
{
    //战斗中的野怪和NPC
    public class QCombatMonsterNpcParam
    {
        public ActorBase actorBase;
        public int monsterId;
        public Transform headInfo;
        public string name;
        public string idle;
    }
}
