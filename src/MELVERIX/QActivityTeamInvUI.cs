using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// The invitation a team member gets when the leader starts a team activity
    /// (UI_TeamActivityInvitation): what and how hard, with accept and refuse, which answer the
    /// leader through QActivityData.RequestReplyTeamChallenge and close the window.
    /// </summary>
    public class QActivityTeamInvUI : QBaseController
    {
        private const string UI_NAME = "UI_TeamActivityInvitation";

        private UILabel _content;

        protected override void PreInit()
        {
            Transform panel = transform.Find("Root/Panel");
            _content = panel.Find("Content").GetComponent<UILabel>();
            UIEventListener.Get(panel.Find("BtnAccept").gameObject).onClick = OnClick_Accept;
            UIEventListener.Get(panel.Find("BtnRefuse").gameObject).onClick = OnClick_Refuse;
        }

        /// <summary>
        /// A normal team activity: QActivityData holds the activity and difficulty the leader
        /// chose.
        /// </summary>
        public void ShowContent()
        {
            ActivityCfg cfg = QActivityData.Instance.curSelectedCfg;
            string name = cfg != null ? QLanguage.GetLang(LangConfig.ACTIVITY_NAME, cfg.Id) : string.Empty;
            _content.text = QLanguage.GetLangCustom("Activity_TeamInvitation")
                .Replace("%1", name)
                .Replace("%2", QActivityData.Instance.curSelectedDifficulty.ToString());
        }

        /// <summary>
        /// The eternal tower: the tower and the floor the leader goes for.
        /// </summary>
        public void ShowEternalContent(int towerId, int floor)
        {
            _content.text = QLanguage.GetLangCustom("EternalTower_TeamInvitation")
                .Replace("%1", QLanguage.GetLang(LangConfig.ETERNALTOWERRESOURCE_NAME, towerId))
                .Replace("%2", floor.ToString());
        }

        private void OnClick_Accept(GameObject obj)
        {
            Reply(true);
        }

        private void OnClick_Refuse(GameObject obj)
        {
            Reply(false);
        }

        private void Reply(bool agreed)
        {
            QUIManager.Instance.RemoveUIByName(UI_NAME);
            QActivityData.Instance.RequestReplyTeamChallenge(agreed);
        }
    }
}
