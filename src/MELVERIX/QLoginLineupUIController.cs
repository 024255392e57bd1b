/*
 * Shows a login queue panel and keeps its text current. Initialisation finds the cancel button and
 * description label under "Root/Panel", clears the description and sets the localized button
 * caption. Each event 1227 carries a string-to-int dictionary whose "total_num" and "my_pos" fill
 * placeholders %1 to %3 of a localized template. Cancel disconnects from the server and removes
 * the "UI_LoginLineup" UI.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QLoginLineupUIController : QBaseController
    {
        private const int UpdateLineupEventId = 1227;

        private Transform BtnCancel;
        private UILabel Desc;

        public QLoginLineupUIController() : base()
        {
        }

        protected override void PreInit()
        {
            InitUI();
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(UpdateLineupEventId, new QEventCenter.Event_Handler(UpdateLineup_Handler));
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(UpdateLineupEventId, new QEventCenter.Event_Handler(UpdateLineup_Handler));
        }

        private void InitUI()
        {
            Transform trans = transform.Find("Root/Panel");

            BtnCancel = trans.Find("BtnCancel");
            UIEventListener.Get(BtnCancel.gameObject).onClick = OnClick_BtnCancel;

            Desc = trans.Find("Desc").GetComponent<UILabel>();
            // Cleared so the label shows nothing until the first queue update arrives.
            Desc.text = string.Empty;
            UILabel label = BtnCancel.Find("Label").GetComponent<UILabel>();
            label.text = QLanguage.GetLangWithSpace("Common_Cancel", 1);
        }

        private void UpdateLineup_Handler(object param)
        {
            // The cast throws unless param is a Dictionary<string, int>, and the indexers throw if
            // either key is missing.
            Dictionary<string, int> data = (Dictionary<string, int>)param;
            int totalNum = data["total_num"];
            int pos = data["my_pos"];
            string desc = QLanguage.GetLangCustom("Login_LineupDesc");
            desc = desc.Replace("%1", totalNum.ToString());
            desc = desc.Replace("%2", pos.ToString());
            // Integer division: position 45 passes 45 / 20 = 2 to the wait-time text.
            desc = desc.Replace("%3", QLanguage.GetServerWaitTime(pos / 20));
            Desc.text = desc;
        }

        private void OnClick_BtnCancel(GameObject obj)
        {
            QMessageService.Instance.DisconnectServer(0);
            QUIManager.Instance.RemoveUIByName("UI_LoginLineup");
        }
    }
}
