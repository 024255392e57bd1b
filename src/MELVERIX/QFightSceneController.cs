/*
 * Attaches a QFightController to this object, handing it this controller and StrPatrolNpc, and
 * tracks which kind of cutscene was inserted. When a cutscene exits after a combat-start insert, a
 * mask UI covers a short delay, then the main camera is re-enabled and a fresh QFightController is
 * attached.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    public class QFightSceneController : QBaseController
    {
        [SerializeField]
        public string StrPatrolNpc;
        private Transform cachedTrans = null;

        private enum CutsceneInsertType
        {
            COMBAT_START = 1,
            COMBAT_END = 2
        }
        /// <summary>
        /// Holds -1 until a cutscene is inserted, then the CutsceneInsertType value as an int.
        /// </summary>
        private int curType = -1;
        private Dictionary<int, string> cutsceneDic = new Dictionary<int, string>();

        protected override void PreInit()
        {
            cachedTrans = transform;
            InitFightController();
        }

        protected override void PostInit()
        {
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_EXIT_CUTSCENE, new QEventCenter.Event_Handler(this.ExitCutscene_Handler));
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_EXIT_CUTSCENE, new QEventCenter.Event_Handler(this.ExitCutscene_Handler));
        }

        private void ExitCutscene_Handler(object param)
        {
            // Exiting any other cutscene type, including combat-end, does nothing here.
            if (curType == (int)CutsceneInsertType.COMBAT_START)
            {
                QUIManager.Instance.CreateUI("UI_CommonMask");
                // The mask stays up until this delayed action runs 0.2 units later.
                QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, (o) =>
                {
                    QUIManager.Instance.RemoveUIByName("UI_CommonMask");
                    Transform mainCam = cachedTrans.Find("Root/Main Camera");
                    if(mainCam != null)
                    {
                        mainCam.gameObject.SetActive(true);
                    }
                    InitFightController();
                }, null, .2f);
            }
        }

        public bool InsertCutSceneWhenCombatEnd()
        {
            // With no COMBAT_END entry, curType stays as it was and the caller gets false.
            if(cutsceneDic.ContainsKey((int)CutsceneInsertType.COMBAT_END))
            {
                curType = (int)CutsceneInsertType.COMBAT_END;
                // The stored name gets ".lua" appended, so "boss" plays "boss.lua".
                CutsceneManager.Instance.PlayCutscene(0, cutsceneDic[(int)CutsceneInsertType.COMBAT_END] + ".lua");
                return true;
            }
            return false;
        }

        public bool IsCombatEndCutscene()
        {
            return curType == (int)CutsceneInsertType.COMBAT_END;
        }

        private void InitFightController()
        {
            // AddComponent adds a new QFightController on every call, including each resume after
            // a combat-start cutscene.
            QFightController qfc = gameObject.AddComponent<QFightController>();
            qfc.fightSceneController = this;
            qfc.StrPatrolNpc = StrPatrolNpc;
        }
    }
}
