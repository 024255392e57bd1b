/*
 * Counts a rare monster's remaining life in real time and, when it runs out, sends
 * NPCPK_MONSTER_DISAPPEAR with the monster's ID once.
 */
using UnityEngine;
 


        namespace MELVERIX
        {


/// <summary>
/// 稀有野怪控制类
/// </summary>
public class QRareMonsterController : QActorController
{
    float mEndTime;
    bool mStartCountDown = false;

    public void SetSurvivalTime(float disappearTime)
    {
        int nowTime = QYGlobalData.Instance.GetCurrTime();
        // The remaining life is disappearTime minus the current game time, added to local real
        // time. For example, disappearTime 1000, now 940 and realtime 20 give an end of 80.
        mEndTime = Time.realtimeSinceStartup + (int)disappearTime - nowTime;
        mStartCountDown = true;
    }

    void FixedUpdate()
    {
        if (mStartCountDown && mEndTime < Time.realtimeSinceStartup)
        {
            // Cleared first so the event fires only once per SetSurvivalTime call.
            mStartCountDown = false;           
            QEventCenter.Instance.SendEvent(QEventType.NPCPK_MONSTER_DISAPPEAR, ID);
        }
    }

    public static QRareMonsterController Create(int id, QActorType _actorType, CfgBase _config, AnimationCfg _animConfig, string name, ActorBase _actorBase = null)
    {
        GameObject go = new GameObject(id.ToString());
        QRareMonsterController ctrl = go.AddComponent<QRareMonsterController>();
        ctrl.Init(id, _actorType, _config, _animConfig, name, _actorBase);
        return ctrl;
    }
}
}
