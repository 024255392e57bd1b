/*
 * Difficulty picker for one guardian. InitUI binds the mask background to close the panel, binds
 * the icons of Item1, Item0 and Item2 to the normal, hard and daemon choices, and fills their
 * localized labels. When EVENT_GUARDIAN_SELECTED_CURRENT_GUARDIAN delivers a MapGuardianCfg, the
 * handler covers the hard choice if the config has no hard combat id. It also shows, hides or
 * locks the daemon choice and resizes the background to fit. Each choice writes difficultyMode on
 * QGuardianData, calls CreateGuardianUI, and removes this panel.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QGuardianSelectUIController : QBaseController
    {
        /// <summary>
        /// Background whose height switches between 375 and 240, depending on whether the daemon
        /// row is shown.
        /// </summary>
        UISprite mBg;
        Transform mItemHardShadow = null;
        Transform mItemDaemonShadow = null;
        /// <summary>
        /// Holds the Item2 root, not its icon. InitUI assigns it through this. because a local
        /// variable of the same name holds the icon there.
        /// </summary>
        Transform mItemDaemon = null;
        protected override void PreInit()
        {
            InitUI();
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_GUARDIAN_SELECTED_CURRENT_GUARDIAN, SelectedCurrentGuardian_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_GUARDIAN_SELECTED_CURRENT_GUARDIAN, SelectedCurrentGuardian_Handler);
        }

        void SelectedCurrentGuardian_Handler(object param)
        {
            // The payload must be a MapGuardianCfg or null. Null leaves the panel unchanged, and
            // any other type throws on the cast.
            MapGuardianCfg cfg = (MapGuardianCfg)param;
            if (cfg != null)
            {
                // A null or empty HCombatId means there is no hard mode, so the shadow with the
                // no-hard-mode label covers the hard choice.
                mItemHardShadow.gameObject.SetActive(string.IsNullOrEmpty(cfg.HCombatId));

                // Para1 of misc config 300301 is the level that gates the daemon row. It must
                // parse as an integer, or int.Parse throws.
                MiscCfg sMisc = CfgManager.GetConfigById<MiscCfg>(300301, false);
                int kOpenLevel = int.Parse(sMisc.Para1);

                // The daemon row appears only for configs with DemonModle above 0, and only once
                // the player reaches that gating level.
                if (cfg.DemonModle > 0 && QYPlayerInfoData.Instance.IsLevelEnough(kOpenLevel))
                {
                    UILabel mItemDaemonLabel = mItemDaemonShadow.Find("Label").GetComponent<UILabel>();
                    Transform mItemDaemonLayer = mItemDaemon.Find("Lock");
                    bool bSetLayer = false;

                    bool DemonModeVisible = QYPlayerInfoData.Instance.IsLevelEnough(cfg.DemonOpenLevel);
                    // Shadow and lock show when the daemon function is still locked, or when it is
                    // unlocked but the player is below this guardian's DemonOpenLevel. They stay
                    // hidden only when both conditions are met. Example: function unlocked,
                    // DemonOpenLevel 60 and a player at 50 shows the open-level text with %1 set
                    // to 60 and %2 set to the daemon name.
                    if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.DAEMON_GUARDIAN, 0, 0, QTaskDataNew.UnlockType.OnlyId))
                    {
                        if (DemonModeVisible == false)
                        {
                            string DemonModeLabel1 = QLanguage.GetLangCustom("GuardianDifficulty_Daemon_Open_Level");
                            DemonModeLabel1 = DemonModeLabel1.Replace("%1", cfg.DemonOpenLevel.ToString());
                            DemonModeLabel1 = DemonModeLabel1.Replace("%2", QLanguage.GetLang(LangConfig.MAPGUARDIAN_DEMONNAME, cfg.Id));
                            mItemDaemonLabel.text = DemonModeLabel1;

                            bSetLayer = true;
                        }
                    }
                    else
                    {
                        string DemonModeLabel2 = QLanguage.GetLangCustom("GuardianDifficulty_Daemon_Not_Open");
                        mItemDaemonLabel.text = DemonModeLabel2;

                        bSetLayer = true;
                    }

                    mItemDaemonShadow.gameObject.SetActive(bSetLayer);
                    mItemDaemonLayer.gameObject.SetActive(bSetLayer);
                    mItemDaemon.gameObject.SetActive(true);
                    mBg.height = 375;
                }
                else
                {
                    mItemDaemon.gameObject.SetActive(false);
                    mBg.height = 240;
                }
            }
        }

        void OnClick_hardBtn(GameObject go)
        {
            // The three choice handlers differ only in the mode they write. The mode is set first,
            // so it is in place when CreateGuardianUI runs.
            QGuardianData.Instance.difficultyMode = GuardianDifficulty.HARD_MODE;
            QGuardianData.Instance.CreateGuardianUI();
            QUIManager.Instance.RemoveUIByName("UI_GuardianSelect");
        }
        void OnClick_normalBtn(GameObject go)
        {
            QGuardianData.Instance.difficultyMode = GuardianDifficulty.NORMAL_MODE;
            QGuardianData.Instance.CreateGuardianUI();
            QUIManager.Instance.RemoveUIByName("UI_GuardianSelect");
        }

        void OnClick_daemonBtn(GameObject go)
        {
            QGuardianData.Instance.difficultyMode = GuardianDifficulty.DAEMON_MODE;
            QGuardianData.Instance.CreateGuardianUI();
            QUIManager.Instance.RemoveUIByName("UI_GuardianSelect");
        }

        void OnClick_closeBtn(GameObject go)
        {
            QUIManager.Instance.RemoveUIByName("UI_GuardianSelect");
        }

        /// <summary>
        /// Item0 is hard, Item1 is normal and Item2 is daemon. Clicks are bound on each item's Icon
        /// child, and the mode and info labels sit on the item itself.
        /// </summary>
        private void InitUI()
        {
            Transform mMaskBg = transform.Find("Root/MaskBg");
            UIEventListener.Get(mMaskBg.gameObject).onClick = OnClick_closeBtn;

            Transform mRootTransform = transform.Find("Root/Panel");
            Transform mItemNormal = mRootTransform.Find("Item1/Icon");
            UIEventListener.Get(mItemNormal.gameObject).onClick = OnClick_normalBtn;
            Transform mItemHard = mRootTransform.Find("Item0/Icon");
            UIEventListener.Get(mItemHard.gameObject).onClick = OnClick_hardBtn;
            // This local hides the mItemDaemon field and refers only to the icon.
            Transform mItemDaemon = mRootTransform.Find("Item2/Icon");
            UIEventListener.Get(mItemDaemon.gameObject).onClick = OnClick_daemonBtn;
            mBg = mRootTransform.Find("Bg").GetComponent<UISprite>();

            Transform mItemNormalBg = mRootTransform.Find("Item1");
            UILabel mItemNormalLevel = mItemNormalBg.Find("mode").GetComponent<UILabel>();
            UILabel mItemNormalLevelInfo = mItemNormalBg.Find("Label").GetComponent<UILabel>();

            Transform mItemHardBg = mRootTransform.Find("Item0");
            mItemHardShadow = mItemHardBg.Find("Shadow");
            UILabel mItemHardLevel = mItemHardBg.Find("mode").GetComponent<UILabel>();
            UILabel mItemHardLevelInfo = mItemHardBg.Find("Label").GetComponent<UILabel>();

            this.mItemDaemon = mRootTransform.Find("Item2");
            mItemDaemonShadow = this.mItemDaemon.Find("Shadow");
            UILabel mItemDaemonLevel = this.mItemDaemon.Find("mode").GetComponent<UILabel>();
            UILabel mItemDaemonLevelInfo = this.mItemDaemon.Find("Label").GetComponent<UILabel>();

            mItemNormalLevel.text = QLanguage.GetLangCustom("Level_Button_Easy");
            mItemNormalLevelInfo.text = QLanguage.GetLangCustom("GuardianDifficulty_Normal_Info");
            mItemHardLevel.text = QLanguage.GetLangCustom("GuardianDifficulty_Hard");
            mItemHardLevelInfo.text = QLanguage.GetLangCustom("GuardianDifficulty_Hard_Info");
            mItemDaemonLevel.text = QLanguage.GetLangCustom("GuardianDifficulty_Daemon");
            mItemDaemonLevelInfo.text = QLanguage.GetLangCustom("GuardianDifficulty_Daemon_Info");

            // The text is set once here. The event handler only toggles the shadow's visibility.
            UILabel noHardMode = mItemHardShadow.Find("Label").GetComponent<UILabel>();
            noHardMode.text = QLanguage.GetLangCustom("GuardianDifficulty_No_Hard_Mode");
            
        }
    }
}
