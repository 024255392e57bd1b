/*
 * Shows a level-up result panel whose parts appear one after another. PreInit finds the old-level
 * label, arrow, new-level label, description and confirm button under Root/Panel/Bottom, hides
 * them and records them in reveal order. SetParam then fills in the texts and schedules each
 * recorded object to be activated 0.2 seconds after the one before it. Clicking confirm closes the
 * panel by its UI name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QBeastLevelUpUIController : QBaseController
    {

        #region 私有属性

        private UILabel BottomOldLevelLabel;
        private UILabel BottomNewLevelLabel;
        private UILabel BottomDescriptionLabel;
        private GameObject BottomBtnConfirm;


        /// <summary>
        /// Objects in reveal order; each object's index times 0.2 seconds is its delay in SetParam,
        /// so reordering the Add calls changes the reveal order.
        /// </summary>
        private readonly List<GameObject> DisplaySequence = new List<GameObject>();


        #endregion

        #region 系统函数

        /// <summary>
        /// The label fields stay null until this runs, so it must come before any SetParam call.
        /// </summary>
        protected override void PreInit()
        {
            InitUI();
        }

        #endregion

        #region 私有函数

        /*--------------------------------------------------------------------------------
                                            Bottom
       --------------------------------------------------------------------------------*/

        private void InitUI()
        {
            //根节点
            Transform tableRoot = this.transform.Find("Root/Panel");

            // 底部
            {
                Transform mTableBottom = tableRoot.Find("Bottom");
                BottomBtnConfirm = mTableBottom.Find("BtnConfirm").gameObject;
                UIEventListener.Get(BottomBtnConfirm).onClick = OnClick_BtnConfirm;

                GameObject mOldLevel = mTableBottom.Find("OldLevel").gameObject;
                BottomOldLevelLabel = mOldLevel.GetComponent<UILabel>();
                GameObject mNewLevel = mTableBottom.Find("NewLevel").gameObject;
                BottomNewLevelLabel = mNewLevel.GetComponent<UILabel>();
                GameObject mArrow = mTableBottom.Find("Arrow").gameObject;
                GameObject mDescription = mTableBottom.Find("Description").gameObject;
                BottomDescriptionLabel = mDescription.GetComponent<UILabel>();

                DisplaySequence.Add(mOldLevel);
                DisplaySequence.Add(mArrow);
                DisplaySequence.Add(mNewLevel);
                DisplaySequence.Add(mDescription);
                DisplaySequence.Add(BottomBtnConfirm);
                // Hidden here so that only the timed events in SetParam make them visible.
                for (int i = 0; i < DisplaySequence.Count; ++i)
                {
                    DisplaySequence[i].SetActive(false);
                }
            }


            UILabel BtnConfirmLabel = BottomBtnConfirm.transform.Find("Label").GetComponent<UILabel>();
            BtnConfirmLabel.text = QLanguage.GetLangCustom("Common_OK");
        }

        public void SetParam(int oldLevel, int newLevel, string desc)
        {
            BottomOldLevelLabel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + oldLevel;
            BottomNewLevelLabel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + newLevel;
            BottomDescriptionLabel.text = desc;
            for (int i = 0; i < DisplaySequence.Count; ++i)
            {
                // The five entries get delays of 0, 0.2, 0.4, 0.6 and 0.8 seconds; the object
                // travels as the event argument instead of being captured, so each callback gets
                // its own entry rather than the loop variable.
                QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, (o) =>
                {
                    GameObject go = (GameObject)o;
                // Unity's overloaded null comparison is also true for a destroyed object, so an
                // object destroyed before its timer fires is skipped.
                if (go != null)
                    {
                        go.SetActive(true);
                    }
                }, DisplaySequence[i], i * 0.2f);
            }
        }

        private void OnClick_BtnConfirm(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_BeastLevelUp");
        }

        #endregion
    }
}
