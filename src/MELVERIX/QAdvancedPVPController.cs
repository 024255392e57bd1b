/*
 * Shows the player's own hero, with its wing and an idle animation, under a pose anchor in this
 * scene, alongside an advanced PVP UI. PreInit removes any fade-screen UI, finds the anchor and
 * creates the UI. PostInit then builds the hero under that anchor. The sound listener follows this
 * transform while enabled. PreDestroy releases the wing, then the hero, and returns the listener
 * to global.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QAdvancedPVPController : QBaseController
    {
        private Transform mPlayerPos;
        private ActorBase actorBase;
        /// <summary>
        /// Wing attached to the hero. It is reset to null after release, so repeated releases are
        /// skipped.
        /// </summary>
        private ActorBase _wingBase = null;
        protected override void PreInit()
        {
            InitScene();
        }

        protected override void DoEnable()
        {
            QSoundManager.Instance.MoveListenerTo(transform);

            // Does nothing until a hero exists, so enabling before CreatePlayer is harmless.
            PlayIdleAct();
        }

        public override void PreDestroy()
        {
            // The wing is released before the hero it is attached to.
            ReleaseWing();

            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase, false);
            }

            QSoundManager.Instance.MoveListenerToGlobal();
        }

        #region Init
        private void InitScene()
        {
            QUIManager.UI_Instance fade = QUIManager.Instance.GetUIByName("UI_FadeScreen");
            if (fade != null)
            {
                QUIManager.Instance.RemoveUIByName("UI_FadeScreen");
            }

            // CreatePlayer parents the hero here, so InitScene must run first.
            mPlayerPos = transform.Find("Root/Pose/0");

            var m_UI=QUIManager.Instance.CreateUI("UI_AdvancedPVP");
            if (m_UI != null)
            {
                m_UI.objRoot.transform.parent = this.transform;
            }
        }
  

        protected override void PostInit()
        {
            CreatePlayer();
        }
        #endregion


        private void CreatePlayer()
        {
            // Releases any earlier hero, so calling this again leaves only one.
            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase, false);
                actorBase = null;
            }

            actorBase = QActorManager.Instance.CreateOwnHero(1, true,false);
            Transform actorTrans = actorBase.Instance.transform;
            actorTrans.name = "PlayerObj";

            actorTrans.parent = mPlayerPos;
            actorTrans.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            actorTrans.LocalNormalize();
            // CreateWing releases any existing wing first.
            CreateWing(QYPlayerInfoData.Instance.PlayerInfo.public_info.wing_cfg, actorBase);

            PlayIdleAct();
        }

        private void CreateWing(int cfgID, ActorBase actor)
        {
            ReleaseWing();

            // Without an actor no wing is made, and _wingBase stays null from the earlier release.
            if (actor == null || actor.Instance == null)
            {
                Debug.LogWarning("Actor not found!");
                return;
            }

            _wingBase = QAuxiliaryEquipment.CreateWingOnUI(cfgID, actor.Instance.transform,(ProfessionCfg)actor.Config);
        }

        private void ReleaseWing()
        {
            if (_wingBase != null)
            {
                QActorManager.Instance.ReleaseActor(_wingBase, true);
                _wingBase = null;
            }
        }

        private void PlayIdleAct()
        {
            if (actorBase != null)
            {
                QCommon.PlayAnimation(actorBase, "idle", false, -1f, false);
            }
        }
    }//End Class
}
