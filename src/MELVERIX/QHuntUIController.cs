/*
 * Drives the hunt information window: it finds its panels, labels and buttons, shows either
 * team-leader or waiting controls, and reacts to event-center and server messages. PreInit runs
 * InitUI first, so the fields are set before any handler touches them. A hunt info update fills
 * the labels from QHuntData and swaps the NPC preview model held in actorBase. The start event
 * shows a second panel and closes the window later through a timer. Each exit path removes the
 * window by the name UI_HuntInfo, and DoDestroy releases the preview model.
 */
using ProtoBuf.Meta;
using ProtoBuf;
using UnityEngine;


namespace MELVERIX
{
    public class QHuntUIController : QBaseController
    {
        // UI动画的缩放
        const float BASE_SCALE = 100;

        Transform m_BtnAccept;
        Transform m_BtnGo;
        Transform m_BtnExit;
        UILabel m_Name;
        UILabel m_Goal;
        UILabel m_Desc;

        Transform m_Panel;
        Transform m_PanelStart;

        ActorBase actorBase;


        public QHuntUIController()
        {

        }

        protected override void PreInit()
        {
            InitUI();
        }

        protected override void PostInit()
        {
        }

        protected override void DoDestroy()
        {
            // Releases the preview actor so it does not outlive the window.
            DestroyNpcModel();
        }

        protected override void RegisterEvent()
        {
            // UnregisterEvent uses the same handlers with the same delegate casts, so removal
            // matches these registrations.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_HUNT_UPDATE_INFO, (QEventCenter.Event_Handler)UpdateHuntInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_HUNT_SHOW_START, (QEventCenter.Event_Handler)ShowHuntStartUi_Handler);
            // A team member going offline closes the window.
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_MEMBER_OFFLINE, (QMessageService.Message_Handler)MemberOffLinePush_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_HUNT_UPDATE_INFO, (QEventCenter.Event_Handler)UpdateHuntInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_HUNT_SHOW_START, (QEventCenter.Event_Handler)ShowHuntStartUi_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_MEMBER_OFFLINE, (QMessageService.Message_Handler)MemberOffLinePush_Handler);
        }


        void InitUI()
        {
            m_Panel = transform.Find("Root/Panel");
            m_BtnExit = m_Panel.Find("BtnExit");
            UIEventListener.Get(m_BtnExit.gameObject).onClick = OnClick_BtnExit;

            m_PanelStart = transform.Find("Root/PanelStart");
            var waiting = m_Panel.Find("Waiting");
            // Non-leaders see a waiting label; at this point only the leader gets the accept
            // button.
            waiting.gameObject.SetActive(!QTeamData.Instance.IsTeamLeader());
            m_BtnAccept = m_Panel.Find("BtnAccept");
            // The InitUIByType(WORLD) call at the end of this method hides this button again, so
            // that later call decides its final state.
            m_BtnAccept.gameObject.SetActive(QTeamData.Instance.IsTeamLeader());
            UIEventListener.Get(m_BtnAccept.gameObject).onClick = OnClick_BtnAccept;
            m_BtnGo = m_Panel.Find("BtnGo");
            UIEventListener.Get(m_BtnGo.gameObject).onClick = OnClick_BtnGo;

            m_Name = m_Panel.Find("Name").GetComponent<UILabel>();
            m_Goal = m_Panel.Find("Goal").GetComponent<UILabel>();
            m_Desc = m_Panel.Find("Desc").GetComponent<UILabel>();

            if (!QTeamData.Instance.IsTeamLeader())
            {
                var label = waiting.GetComponent<UILabel>();
                label.text = QLanguage.GetLangCustom("Hunt_Waiting");
                var alpha = waiting.GetComponent<TweenAlpha>();
                alpha.Play(true);
            }

            // The start panel stays hidden until the hunt start event arrives.
            m_PanelStart.gameObject.SetActive(false);
            InitUIByType((int)Teaming_Type.WORLD);
            var label2 = m_BtnGo.Find("Label").GetComponent<UILabel>();
            label2.text = QLanguage.GetLangWithSpace("Common_Go", 1);
        }

        void UpdateHuntInfo_Handler(object obj)
        {
            var huntLibCfg = QHuntData.Instance.m_HuntLibCfg;
            m_Name.text = QLanguage.GetLang(LangConfig.HUNTLIBDESC_NAME, huntLibCfg.TargetId);
            m_Goal.text = QLanguage.GetLang(LangConfig.HUNTLIBDESC_GOAL, huntLibCfg.TargetId);
            m_Desc.text = QLanguage.GetLang(LangConfig.HUNTLIBDESC_DESC, huntLibCfg.TargetId);
            // Each info update releases the previous model before creating a new one, so only the
            // latest stays in actorBase.
            DestroyNpcModel();
            CreateNpcModule(huntLibCfg.NpcId);
        }

        void CreateNpcModule(int npcId)
        {
            NpcCfg config = CfgManager.GetConfigById<NpcCfg>(npcId);
            actorBase = QActorManager.Instance.CreateNpc(config, null);

            // actorBase is kept even when no instance was created, so DestroyNpcModel still
            // releases it.
            if (actorBase.Instance != null)
            {
                actorBase.Instance.name = "UI_Npc";
                var model = actorBase.Instance.transform;
                var place = m_Panel.Find("ModelPos");
                model.parent = m_Panel;
                // Places the model at the ModelPos marker, lowered by the config's height offset,
                // and turns it 180 degrees about Y.
                model.position = new Vector3(place.position.x, place.position.y - actorBase.AnimConfig.HeightOffset, -6f);
                model.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));

                // For example, a Width of 2 gives 100 * 0.4 / 2 = 20.
                float scale = BASE_SCALE * 0.4f / (actorBase.AnimConfig.Width);
                QActorManager.Instance.ScaleActorWithFx(actorBase, scale);

                QCommon.PlayAnimation(actorBase, "idle", false, -1, false);
            }
        }

        void DestroyNpcModel()
        {
            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase);
                // Clearing the field makes a repeated call do nothing.
                actorBase = null;
            }
        }

        void OnClick_BtnAccept(GameObject obj)
        {
            QCommon.OpenUiQuickMatchTeam();
        }

        void OnClick_BtnGo(GameObject obj)
        {
            // The flag is set and the request event is sent before the window is removed and
            // ClearNomalData is raised.
            QYGlobalData.Instance.IsTalkingToNpc = true;
            QEventCenter.Instance.SendEvent(QEventType.SendHundReq);
            QUIManager.Instance.RemoveUIByName("UI_HuntInfo");
            QEventCenter.Instance.SendEvent(QEventType.ClearNomalData);
        }

        void OnClick_BtnExit(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_HuntInfo");
        }

        void ShowHuntStartUi_Handler(object obj)
        {
            ShowHuntStartUi();
        }

        void ShowHuntStartUi()
        {
            m_Panel.gameObject.SetActive(false);
            m_PanelStart.gameObject.SetActive(true);
            // Closing goes through the event center timer instead of happening here, so the start
            // panel stays visible until CloseCurrentUi runs.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.HUNT_UI_TIME, (QEventCenter.Event_Handler)CloseCurrentUi, (object)null, 2.0f, 1);
        }

        void CloseCurrentUi(object param)
        {
            QUIManager.Instance.RemoveUIByName("UI_HuntInfo");
        }

        void MemberOffLinePush_Handler(QProtoMessage msg)
        {
            QUIManager.Instance.RemoveUIByName("UI_HuntInfo");
        }


        public void InitUIByType(int type)
        {
            // MAP shows only the accept button. WORLD shows only Go, and only to a leader of a
            // team with at least two members. Any other type leaves both buttons as they are.
            if (type == (int)Teaming_Type.MAP)
            {
                m_BtnAccept.gameObject.SetActive(true);
                m_BtnGo.gameObject.SetActive(false);
            }
            else if (type == (int)Teaming_Type.WORLD)
            {
                m_BtnAccept.gameObject.SetActive(false);
                m_BtnGo.gameObject.SetActive(QTeamData.Instance.IsTeamLeader() && QTeamData.Instance.GetTeamMemberCount() >= 2);
            }
        }
    }
}
