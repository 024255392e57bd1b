/*
 * Runs the hunt info panel. PreInit caches the shared QHuntData and InitUI finds the panel's
 * children, wires the accept and exit buttons and fills the labels with localized text. PostInit
 * reads that data: when it reports no task it spawns an NPC model into the panel, and when the
 * player is in a quick-match team it opens the quick-match team window. The NPC actor is kept in
 * actorBase until DoDestroy releases it. The accept button opens the quick-match team window on
 * its team tab unless a team member is offline, and the exit button removes this panel by name.
 */
using UnityEngine;
using System.Timers;

namespace MELVERIX
{
	public class QHuntInfoUIController : QBaseController
	{
		public enum UIType
		{
            HuntInfo = 1,
			TaskInfo = 2,
            TeamInfo = 3, 
		}
		
        private const float BASE_SCALE = 160;

        private Transform m_BtnAccept;
        private Transform m_BtnExit;
        private UILabel m_Name;
		private UILabel m_Goal;
		private UILabel m_Desc;

        /// <summary>
        /// Holds the NPC created by CreateNpcModule and stays null when no NPC was made;
        /// DestroyNpcModel nulls it after release, so calling it again does nothing.
        /// </summary>
        private ActorBase actorBase = null;
        private QHuntData data;

        #region for auto CSharpToLua

        public QHuntInfoUIController()
        {}

        #endregion
		
		protected override void PreInit()
		{
			// PostInit calls data.HasTask(), so data must be set here before PostInit runs.
			data = QHuntData.Instance;
			InitUI();
        }
		
        protected override void PostInit()
        {
			if (!data.HasTask())
			{
				// The NPC id comes from Para2 of this misc config entry as text; int.Parse throws
				// if that text is not an integer.
				MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(170021);
				int npcId = int.Parse(cfg.Para2);
				CreateNpcModule(npcId);
			}
			if (QTeamData.Instance.IsInQuickMatchTeam)
			{
				QUIManager.Instance.CreateUI("UI_QuickMatchTeam");
			}
		}

        protected override void DoDestroy()
		{
            DestroyNpcModel();
		}

		private void InitUI()
		{
			Transform btnPanel = transform.Find("Root/Panel");
			m_BtnExit = btnPanel.Find("BtnExit");
			UIEventListener.Get(m_BtnExit.gameObject).onClick = OnClick_BtnExit;

			// The start panel and the waiting label are hidden and the accept button is shown, so
			// the panel opens with only the accept and exit buttons active.
			Transform startPanel = transform.Find("Root/PanelStart");
			startPanel.gameObject.SetActive(false);
			
			Transform waitPanel = btnPanel.Find("Waiting");
			waitPanel.gameObject.SetActive(false);
			
			m_BtnAccept = btnPanel.Find("BtnAccept");
            m_BtnAccept.gameObject.SetActive(true);
            UIEventListener.Get(m_BtnAccept.gameObject).onClick = OnClick_BtnTeam;
			
			m_Name = btnPanel.Find("Name").GetComponent<UILabel>();
			m_Goal = btnPanel.Find("Goal").GetComponent<UILabel>();
			m_Desc = btnPanel.Find("Desc").GetComponent<UILabel>();
			m_Name.text = QLanguage.GetLangCustom("TaskTips_HuntInfoName");
			m_Goal.text = QLanguage.GetLangCustom("TaskTips_HuntInfoTips");
			m_Desc.text = QLanguage.GetLangCustom("TaskTips_HuntInfo");
			
			UILabel label = btnPanel.Find("Top").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("QuickMatch_HuntMsgParam");
			
			UILabel label1 = waitPanel.GetComponent<UILabel>();
			label1.text = QLanguage.GetLangCustom("Hunt_WaitTips");
			
			UILabel label2 = startPanel.Find("Label").GetComponent<UILabel>();
			label2.text = QLanguage.GetLangCustom("Hunt_StartTips");

			UILabel label3 = m_BtnAccept.Find("quickTeam").GetComponent<UILabel>();
			label3.text = QLanguage.GetLangCustom("Team_QuickTeam");
		}
		
		private void OnClick_BtnTeam(GameObject obj)
		{
			// A team with an offline member gets a tip and no window opens. A player who is not in
			// a team skips this check.
			if (QTeamData.Instance.IsInTeam() && QTeamData.Instance.HasMemberOffline())
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("QuickTeam_MemberOffline"), QAutoTipsType.MessageTip);
				return;
			}
			
			QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_QuickMatchTeam");
            // The tab and flag are set on the new window's controller right after CreateUI returns
            // it, so the window opens on its team tab.
            QQuickMatchTeamUIController t = ui.objRoot.GetComponent<QQuickMatchTeamUIController>();
            t.SetActiveTab((int)QQuickMatchTeamUIController.UIType.Team);
			t.isClickAuto = true;
			return;
		}
		    			
        private void CreateNpcModule(int npcId)
        {
            NpcCfg cfg = CfgManager.GetConfigById<NpcCfg>(npcId);
            actorBase = QActorManager.Instance.CreateNpc(cfg);
            // When the actor has no scene object, nothing is placed or scaled, but actorBase is
            // still kept and later released.
            if (actorBase.Instance != null)
            {
                actorBase.Instance.name = "UI_Npc";
                Transform trans = actorBase.Instance.transform;

                Transform anchor = transform.Find("Root/Panel");
                Transform modelpos = anchor.Find("ModelPos");

                trans.parent = anchor;
                // The model sits at ModelPos, lowered by the animation config's HeightOffset, with
                // z fixed at -6, and is turned 180 degrees about Y.
                trans.position = new Vector3(modelpos.position.x, modelpos.position.y - actorBase.AnimConfig.HeightOffset, -6);
                trans.rotation = Quaternion.Euler(new Vector3(0, 180, 0));

                // Scales the model to a width of 64: an AnimConfig.Width of 128 gives 0.5, and a
                // width of 32 gives 2.
                float scale = 64f / actorBase.AnimConfig.Width;
                QActorManager.Instance.ScaleActorWithFx(actorBase, scale);
                QCommon.PlayAnimation(actorBase, "idle");
            }
        }

        private void DestroyNpcModel()
        {
            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase);
                actorBase = null;
            }
        }

        private void OnClick_BtnExit(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_HuntInfo");
        }
    }
}
