/*
 * Skill tips window that hosts the shared UI_CommonSkillTips panel. PreInit loads that panel,
 * places it under Root as "Panel" and keeps its QSkillCommonTipsUIController. SetParam forwards a
 * skill id to it, so it needs PreInit to have run first. Clicking the mask closes the window.
 */
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QSkillTipsUIController : QBaseController
    {
        // UIObjects
        private Transform maskBg;

        // uiController
        private QSkillCommonTipsUIController uiController;

        protected override void PreInit()
        {
            InitUI();
        }

        private void InitUI()
        {
            Transform root = transform.Find("Root");
            maskBg = root.Find("MaskBg");
            UIEventListener.Get(maskBg.gameObject).onClick = OnClick_BtnClose;

            // skill common tips
            Transform commonTransTips = QUIManager.Instance.LoadUI(EUIID.UI_CommonSkillTips.ToString()).transform;
            commonTransTips.gameObject.SetActive(true);
            commonTransTips.name = "Panel";
            commonTransTips.parent = root;
            // Resets the reparented panel's local transform so it sits at its new parent's origin.
            commonTransTips.LocalNormalize();
            uiController = commonTransTips.GetComponent<QSkillCommonTipsUIController>();
        }
        
        public void SetParam(int skillId)
        {
            uiController.SetParam(skillId);
        }

        // 关闭
        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_SkillTips");
        }
    }
}
