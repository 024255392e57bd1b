/*
 * Shows a two-button choice panel. The task selection event labels the buttons from two
 * consecutive dialog config ids, starting at the id for the given serial, while the hunt event
 * uses fixed go and not-go texts. A click reads the button index from the trailing digits of the
 * button's name and closes the panel. It then reports either a hunt result or, for task dialogs,
 * the next id picked from the task's semicolon-separated NextTaskId.
 */
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// 选择类对话框
    /// </summary>
    public class QOptionDialogUIController : QBaseController

    {
        /// <summary>
        /// Buttons are found as Btn_0 and Btn_1, and OnClick_BtnSelection parses the trailing index
        /// back out of that name.
        /// </summary>
        private const int SELECTION_NUM = 2;
        private const string PATH_BTN_SELECTION = "Btn_";
        private const string PATH_LABEL = "Label";
        private Transform[] m_BtnSelection = new Transform[SELECTION_NUM];
        private UILabel[] m_LabelSelection = new UILabel[SELECTION_NUM];
        private UISprite[] m_ImgSelection = new UISprite[SELECTION_NUM];

        protected override void PreInit()
        {            
            InitUI();
        }

        protected override void PostInit()
        {
         
        }

        protected override void DoDestroy()
        {
         
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_TASK_DIALOG_SELECTION, UpdateTaskDialogSelection_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_HUNT_DIALOG_SELECTION, UpdateHuntDialogSelection_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_TASK_DIALOG_SELECTION, UpdateTaskDialogSelection_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_HUNT_DIALOG_SELECTION, UpdateHuntDialogSelection_Handler);
        }

        private void InitUI()
        {
            Transform panelTrans = transform.Find("Root/Panel");

            for (int i = 0; i < SELECTION_NUM; ++i)
            {
                m_BtnSelection[i] = panelTrans.Find(PATH_BTN_SELECTION + i);
                UIEventListener.Get(m_BtnSelection[i].gameObject).onClick = OnClick_BtnSelection;

                m_LabelSelection[i] = m_BtnSelection[i].Find(PATH_LABEL).GetComponent<UILabel>();
                m_ImgSelection[i] = m_BtnSelection[i].GetComponent<UISprite>();

            }
        }

        private void UpdateTaskDialogSelection_Handler(object param)
        {
            // The payload must be a boxed int serial. The second option uses the id right after
            // the first, so the two choices must be adjacent config ids.
            int nDialogSerial = (int)param;

            int firstDialogId = QTaskDataNew.Instance.GetDialogIdBySerial(nDialogSerial);
            DialogueCfg cfg = CfgManager.GetConfigById<DialogueCfg>(firstDialogId);
            m_LabelSelection[0].text = QLanguage.GetLang(LangConfig.DIALOGUE_TEXT, cfg.Id);

            int secondDialogId = firstDialogId + 1;
            DialogueCfg secondCfg = CfgManager.GetConfigById<DialogueCfg>(secondDialogId);
            m_LabelSelection[1].text = QLanguage.GetLang(LangConfig.DIALOGUE_TEXT, secondCfg.Id);
        }

        private void UpdateHuntDialogSelection_Handler(object obj)
        {
            m_LabelSelection[0].text = QLanguage.GetLangCustom("Hunt_Dialog_Go");
            m_LabelSelection[1].text = QLanguage.GetLangCustom("Hunt_Dialog_NotGo");
        }

        private void OnClick_BtnSelection(GameObject obj)
        {
            // For example, a click on "Btn_1" gives 1.
            int nBtnSelectionId = QCommon.GetIntFromStringEnding(obj.name);

            QUIManager.Instance.RemoveUIByName("UI_DialogSelection");

        // The hunt branch wins when the target is the hunt NPC and a hunt task exists. Otherwise
        // only task dialogs report a choice.
        if (QDialogData.Instance.TargetNpcInfo.NpcId == QHuntData.Instance.m_stHuntVar.NpcId
            && QHuntData.Instance.HasTask()) //狩猎引导便捷对话框，需要判定是否有任务
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_HUNT_SELECT_RESULT, nBtnSelectionId);
            }
            else
            {
                if (QDialogData.Instance.isTaskDialog)
                {
                    string[] dialogSequence = QTaskDataNew.Instance.m_TaskCfg.NextTaskId.Split(';');
                    // For example, with NextTaskId "1001;1002", button 1 sends 1002.
                    int nextDialog = int.Parse(dialogSequence[nBtnSelectionId]);

                    QEventCenter.Instance.SendEvent(QEventType.EVENT_TASK_SELECT_RESULT, nextDialog);
                }
            }

        }
    }


}
