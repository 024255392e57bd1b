/*
 * Drives the guardian detail panel. PreInit caches the guardian data singleton, then resolves the
 * widgets by hierarchy path, fills the fixed language text and builds the assist reward list once.
 * DisplayGuardianInfo is the per-guardian entry point. It chooses the name, drop slots, essence
 * figures and recommended power from the current difficulty mode, spawns the guardian model under
 * the Pos anchor and records the guardian-specific key id. Registered events then refresh only the
 * key counts, daily essence or assist count, and clicks route to item tips, the key UI, the
 * essence claim request or the assist popup.
 */
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    // 守护者玩法 分享界面控制
    public class QGuardianShareUIController : QBaseController
    {
        /// <summary>
        /// Sizes the Rewards array and the drop loop in DisplayGuardianInfo, whose switch supplies
        /// strings only for indices 0 to 2; any higher index gets a null string and ends that loop.
        /// </summary>
        private const int REWARD_NUM = 3;
        private const float BASE_SCALE = 200f;

        /// <summary>
        /// Anchor the spawned guardian model is parented to, and whose world position is the base
        /// of its placement.
        /// </summary>
        private Transform Pos;
        private UILabel Name;

        private UILabel NormalCommonKeyCount;
        private UILabel NormalSpecialKeyCount;
        private UILabel DaemonKeyCount;
        /// <summary>
        /// The special-key and daemon-key rows are toggled opposite to each other by difficulty
        /// mode, so only one of them shows at a time.
        /// </summary>
        private Transform NormalSpecialKeyTrans;
        private Transform DaemonKeyTrans;
        private UILabel LabelEssenceValue;
        private UILabel FinishPercent;
        private UILabel FinishEssence;
        /// <summary>
        /// Enabled state and label text are set together through SetBtnGetEssenceState.
        /// </summary>
        private Transform BtnGetEssence;
        private UILabel LabelBtnGetEssence;
        private UILabel RecommendCombatEffective;

        private Transform AssistPanel;
        private UILabel AssistCount;
        private UILabel AssistRuleDesc;
        private UIGrid AssistRewardGrid;
        private Transform AssistRewardTemplate;

        /// <summary>
        /// Each slot's GameObject name ends with an id that OnClick_Reward reads back, so renaming
        /// a slot changes what its click shows.
        /// </summary>
        private Transform[] Rewards = new Transform[REWARD_NUM];
        private QGuardianData data;
        /// <summary>
        /// Bag id of the guardian-specific key, set in DisplayGuardianInfo; it stays 0 until that
        /// runs, so earlier key refreshes count id 0.
        /// </summary>
        private int specialKeyCfgId;

        /// <summary>
        /// Last bag counts read by UpdateAllKeyCount; they are public copies of what the labels
        /// show.
        /// </summary>
        public int NormalCommonKey = 0;
        public int NormalSpecialKey = 0;
        public int DaemonCommonKey = 0;

        /// <summary>
        /// Owned by this controller: LoadGuardian releases the previous one before creating a new
        /// one, and DoDestroy releases the last one.
        /// </summary>
        public ActorBase actorGuardian;

        /// <summary>
        /// data must be assigned before InitUI, because InitAssistPanel reads data.AssistCount
        /// while building the panel.
        /// </summary>
        protected override void PreInit()
        {
            data = QGuardianData.Instance;
            InitUI();
        }

        protected override void PostInit()
        {
        }

        protected override void DoDestroy()
        {
            // The null check covers a panel closed before any guardian was displayed.
            if (actorGuardian != null) {
                QActorManager.  Instance
.ReleaseActor(actorGuardian);
            }
        }

        /// <summary>
        /// Each registration passes the same method group that UnregisterEvent passes, so removal
        /// finds the matching handler.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.  Instance
.RegisterEvent(QEventType.EVENT_GUARDIAN_UPDATE_DAILY_REWARD, UpdateDailyRewardInfo_Handler);
            QEventCenter.  Instance
.RegisterEvent(QEventType.EEvent_UIGuardian_UpdateGuardianKeyData, UpdateGuardianKeyData_Handler);
            QEventCenter.  Instance
.RegisterEvent(QEventType.EVENT_GUARDIAN_UPDATE_ASSIST_COUNT, UpdateAssistCount_Handler);
        }

        private void UpdateGuardianKeyData_Handler(object param)
        {
            UpdateAllKeyCount();
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.  Instance
.UnregisterEvent(QEventType.EVENT_GUARDIAN_UPDATE_DAILY_REWARD, UpdateDailyRewardInfo_Handler);
            QEventCenter.  Instance
.UnregisterEvent(QEventType.EEvent_UIGuardian_UpdateGuardianKeyData, UpdateGuardianKeyData_Handler);
            QEventCenter.  Instance
.UnregisterEvent(QEventType.EVENT_GUARDIAN_UPDATE_ASSIST_COUNT, UpdateAssistCount_Handler);
        }

        /// <summary>
        /// Every path here must match the prefab hierarchy, because each Find result is used
        /// immediately without a null check.
        /// </summary>
        private void InitUI()
        {
            Transform root = transform.Find("Root/Panel");

            // Left
            Transform left = root.Find("Left");
            Pos = left.Find("Pos");
            Name = left.Find("Name").GetComponent<UILabel>();

            // Right
            Transform right = root.Find("Right");
            Transform BtnGetKey = right.Find("BtnGetKey");
            UILabel Keyadd = BtnGetKey.Find("Keyadd").GetComponent<UILabel>();
            Keyadd.text = "+";
            // This local Transform shadows the public int field of the same name; the language
            // block near the end of the method uses this local, not the field.
            Transform NormalCommonKey = right.Find("NormalCommonKey");
            NormalCommonKeyCount = NormalCommonKey.Find("Count").GetComponent<UILabel>();
            Transform NormalSpecialKey = right.Find("NormalSpecialKey");
            NormalSpecialKeyTrans = NormalSpecialKey;
            NormalSpecialKeyCount = NormalSpecialKey.Find("Count").GetComponent<UILabel>();
            DaemonKeyTrans = right.Find("DaemonCommonKey");
            DaemonKeyCount = DaemonKeyTrans.Find("Count").GetComponent<UILabel>();
            Transform Exp = right.Find("Exp");
            LabelEssenceValue = Exp.Find("Value").GetComponent<UILabel>();
            BtnGetEssence = Exp.Find("BtnGetExp");
            LabelBtnGetEssence = BtnGetEssence.transform.Find("Label").GetComponent<UILabel>();
            Transform Reward = right.Find("Reward");
            // Slots are first named Reward_0 to Reward_2, so an early click would pass the slot
            // index; DisplayGuardianInfo later renames each shown slot with its goods id.
            for (int i = 0; i < Rewards.Length; i++) {
                Rewards[i] = Reward.Find(string.Format("Reward{0}", i + 1));
                Rewards[i].name = string.Format("Reward_{0}", i);
                UIEventListener.Get(Rewards[i].gameObject).onClick = OnClick_Reward;
            }
            Transform Progress = right.Find("Progress");
            // Placeholder text is cleared so nothing stale shows before DisplayGuardianInfo and
            // UpdateAllKeyCount fill these labels.
            NormalCommonKeyCount.text = string.Empty;
            NormalSpecialKeyCount.text = string.Empty;

            // 推荐战力
            RecommendCombatEffective = left.Find("FightingForce/num").GetComponent<UILabel>();
            RecommendCombatEffective.text = string.Empty;

            FinishPercent = right.Find("Progress/Percent").GetComponent<UILabel>();
            FinishPercent.text = string.Empty;
            FinishEssence = right.Find("Progress/Essence").GetComponent<UILabel>();
            FinishEssence.text = string.Empty;

            // 可帮助次数
            var BtnCheckAssist = left.Find("BtnCheckAssist");
            AssistPanel = left.Find("AssistPanel");
            var Mask = AssistPanel.Find("Mask");
            AssistCount = AssistPanel.Find("AssistCount").GetComponent<UILabel>();
            AssistRuleDesc = AssistPanel.Find("Rule/Desc").GetComponent<UILabel>();
            AssistRewardGrid = AssistPanel.Find("Reward/Grid").GetComponent<UIGrid>();
            AssistRewardTemplate = AssistRewardGrid.transform.Find("TemplateItem");

            UILabel LabelRule = AssistPanel.Find("Rule").GetComponent<UILabel>();
            LabelRule.text = QLanguage.GetLangCustom("Common_RuleDesc");
            UILabel LabelReward = AssistPanel.Find("Reward").GetComponent<UILabel>();
            LabelReward.text = QLanguage.GetLangCustom("Guardian_AssistReward");

            // Runs after AssistPanel, the grid, the template and the assist labels above are
            // resolved, since it fills all of them.
            InitAssistPanel();

            UIEventListener.Get(BtnGetKey.gameObject).onClick = OnClick_BtnGetKey;
            UIEventListener.Get(BtnGetEssence.gameObject).onClick = OnClick_BtnGetEssence;
            UIEventListener.Get(BtnCheckAssist.gameObject).onClick = OnClick_BtnCheckAssist;
            UIEventListener.Get(Mask.gameObject).onClick = OnClick_BtnMask;

            // Language                      
            var keyName = NormalCommonKey.Find("Name").GetComponent<UILabel>();
            keyName.text = QLanguage.GetLang(LangConfig.MATERIAL_NAME, QGuardianData.MAP_GUARDIAN_NORMAL_COMMON_KEY);
            var keyName2 = NormalSpecialKey.Find("Name").GetComponent<UILabel>();
            keyName2.text = QLanguage.GetLangCustom("Guardian_ProprietaryMagicCore"); // 守护者特有魔核
            var keyName3 = DaemonKeyTrans.Find("Name").GetComponent<UILabel>();
            keyName3.text = QLanguage.GetLang(LangConfig.MATERIAL_NAME, QGuardianData.MAP_GUARDIAN_DAEMON_COMMON_KEY);

            var lbDropName = Reward.Find("Desc").GetComponent<UILabel>();
            lbDropName.text = QLanguage.GetLangCustom("Guardian_Drop");

            var lbPrecentDesc1 = Progress.Find("Desc1").GetComponent<UILabel>();
            lbPrecentDesc1.text = QLanguage.GetLangCustom("Guardian_CurrentComplete");
            var lbPrecentDesc2 = Progress.Find("Desc2").GetComponent<UILabel>();
            lbPrecentDesc2.text = QLanguage.GetLangCustom("Guardian_AfterTheCompletion");

            var lbDailyReward = Exp.Find("Desc").GetComponent<UILabel>();
            lbDailyReward.text = QLanguage.GetLangCustom("Guardian_DayTribute");
        }

        /// <summary>
        /// Builds one icon per reward entry of the misc config's Para2, read as "goodsId,count"
        /// pairs separated by semicolons. For example, "101,2;102,5" gives a cloned icon for 101
        /// with count 2, and then the template itself for 102 with count 5.
        /// </summary>
        private void InitAssistPanel()
        {
            var misc = CfgManager.GetConfigById<MiscCfg>(300102, false);
            var str = misc.Para2.Split(';');
            for (int i = 0; i < str.Length; i++) {
                var strNum = str[i].Split(',');
                var goodsId = int.Parse(strNum[0]);
                var count = int.Parse(strNum[1]);
                // Only the last entry reuses the template; the earlier entries are clones. The
                // template therefore always ends up as one of the real icons and never remains as
                // a hidden spare.
                var obj = (i == str.Length - 1) ? AssistRewardTemplate : GameObject.Instantiate(AssistRewardTemplate.gameObject).transform;
                obj.name = string.Format("Icon_{0}", goodsId);
                obj.parent = AssistRewardGrid.transform;
                obj.LocalNormalize();
                // The name set above ends in goodsId, which is what OnClick_Reward extracts to
                // open the tips.
                UIEventListener.Get(obj.gameObject).onClick = OnClick_Reward;
                var param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(goodsId);
                QCommon.SetCommonItemSprite(obj, param, count);
            }
            // Asks the NGUI grid to lay out the newly parented children on its next update, not
            // immediately.
            AssistRewardGrid.repositionNow = true;

            // The panel stays hidden until the check-assist button opens it.
            AssistPanel.gameObject.SetActive(false);

            // The %1 placeholder in the localized text is replaced with the current count; the
            // rule text below uses the configured limit the same way.
            AssistCount.text = QLanguage.GetLangCustom("Guardian_TodayAssistCount").Replace("%1", data.AssistCount.ToString());
            AssistRuleDesc.text = QLanguage.GetLangCustom("Guardian_AssistRule").Replace("%1", QGuardianData.MAP_GUARDIAN_ASSIST_COUNT_LIMIT.ToString());
        }

        // 顯示守護者信息
        public void DisplayGuardianInfo(MapGuardianDto mapGuardianDto)
        {
            // Exactly one of these flags is true only for the three known modes; every branch
            // below treats any other mode like daemon.
            var normal = data.difficultyMode == GuardianDifficulty.NORMAL_MODE;
            var hard = data.difficultyMode == GuardianDifficulty.HARD_MODE;
            var daemon = data.difficultyMode == GuardianDifficulty.DAEMON_MODE;

            MapGuardianCfg mapGuardianCfg = CfgManager.GetConfigById<MapGuardianCfg>(mapGuardianDto.cfg_id, false);
            if (normal) {
                Name.text = QLanguage.GetLang(LangConfig.MAPGUARDIAN_NAME, mapGuardianCfg.Id);
            } else if (hard) {
                Name.text = QLanguage.GetLang(LangConfig.MAPGUARDIAN_HNAME, mapGuardianCfg.Id);
            } else {
                Name.text = QLanguage.GetLang(LangConfig.MAPGUARDIAN_DEMONNAME, mapGuardianCfg.Id);
            }

            LoadGuardian(mapGuardianCfg);

            // All slots are hidden first, so slots after the first empty reward string stay
            // hidden.
            for (int i = 0; i < Rewards.Length; i++)
                Rewards[i].gameObject.SetActive(false);

            for (int i = 0; i < Rewards.Length; i++) {
                string rewardString = null;
                switch (i) {
                    case 0:
                        if (normal) {
                            rewardString = mapGuardianCfg.DropDisplay1;
                        } else if (hard) {
                            rewardString = mapGuardianCfg.HDropDisplay1;
                        } else {
                            rewardString = mapGuardianCfg.DemonReward1;
                        }
                        break;
                    case 1:
                        if (normal) {
                            rewardString = mapGuardianCfg.DropDisplay2;
                        } else if (hard) {
                            rewardString = mapGuardianCfg.HDropDisplay2;
                        } else
                            rewardString = mapGuardianCfg.DemonReward2;
                        break;
                    case 2:
                        if (normal) {
                            rewardString = mapGuardianCfg.DropDisplay3;
                        } else if (hard) {
                            rewardString = mapGuardianCfg.HDropDisplay3;
                        } else
                            rewardString = mapGuardianCfg.DemonReward3;
                        break;
                }
                // break rather than continue: a missing middle reward also hides every later slot.
                if (string.IsNullOrEmpty(rewardString))
                    break;
                Rewards[i].gameObject.SetActive(true);
                int rewardGoodsCfgId = 0;
                string[] pRewards = rewardString.Split(';');
                // Several semicolon-separated ids mean one entry per profession. For example,
                // "5001;5002;5003" with profession index 1 selects 5002.
                if (pRewards.Length > 1)
                {
                    int index = QCommon.GetProfessionIndexById(QYPlayerInfoData.  Instance
.ConfigId);
                    rewardString = pRewards[index];
                }
                rewardGoodsCfgId = int.Parse(rewardString);
                // This rename replaces the index-based name from InitUI, so clicking now shows
                // tips for the goods id.
                Rewards[i].name = string.Format("Reward_{0}", rewardGoodsCfgId);
                QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(rewardGoodsCfgId);
                QCommon.SetCommonItemSprite(Rewards[i], param, 1);
            }

            LabelEssenceValue.text = data.DailyRewardInfo.DailyReward.ToString();
            // The demon essence figures need both daemon mode and a positive DemonModle; otherwise
            // the normal essence reward and normal progress are shown, even in daemon mode.
            if (daemon && mapGuardianCfg.DemonModle > 0) {
                FinishEssence.text = mapGuardianCfg.DemonEssenceReward.ToString();
                FinishPercent.text = string.Format("{0}%", mapGuardianDto.daemon_progress);
            } else {
                FinishEssence.text = mapGuardianCfg.DailyEssenceReward.ToString();
                FinishPercent.text = string.Format("{0}%", mapGuardianDto.normal_progress);
            }
            DaemonKeyTrans.gameObject.SetActive(GuardianDifficulty.DAEMON_MODE == data.difficultyMode);
            NormalSpecialKeyTrans.gameObject.SetActive(GuardianDifficulty.DAEMON_MODE != data.difficultyMode);

            // The key id is derived by offset. For example, a START of 1000 and cfg_id 7 give
            // 1007, which the next call reads from the bag.
            specialKeyCfgId = QGuardianData.MAP_GUARDIAN_SPECIAL_KEY_START + mapGuardianDto.cfg_id;

            // This call must follow the assignment above, or the special key count would use the
            // previous guardian's id.
            UpdateAllKeyCount();

            // Whether demon power is shown is decided by data.IsDaemonMode, which is a separate
            // check from the difficultyMode comparison used for essence.
            if (data.IsDaemonMode(mapGuardianCfg)) {
                RecommendCombatEffective.text = mapGuardianCfg.DemonCombatEffectiveness.ToString();
            } else {
                RecommendCombatEffective.text = (data.difficultyMode == GuardianDifficulty.NORMAL_MODE) ? mapGuardianCfg.CombatEffectiveness.ToString() : mapGuardianCfg.HCombatEffectiveness.ToString();
            }

            // claimed is false, so the label reads as the claim prompt even when the button is
            // disabled for a zero reward.
            SetBtnGetEssenceState(data.DailyRewardInfo.DailyReward > 0, false);
        }

        // 更新所有钥匙数量数据
        private void UpdateAllKeyCount()
        {
            NormalCommonKey = QYBagData.  Instance
.GetGoodsCountInBag(QGuardianData.MAP_GUARDIAN_NORMAL_COMMON_KEY);
            NormalSpecialKey = QYBagData.  Instance
.GetGoodsCountInBag(specialKeyCfgId);
            DaemonCommonKey = QYBagData.  Instance
.GetGoodsCountInBag(QGuardianData.MAP_GUARDIAN_DAEMON_COMMON_KEY);
            NormalCommonKeyCount.text = NormalCommonKey.ToString();
            NormalSpecialKeyCount.text = NormalSpecialKey.ToString();
            DaemonKeyCount.text = DaemonCommonKey.ToString();
        }

        // 刷新守护者每日精华数量
        private void UpdateDailyRewardInfo_Handler(object param)
        {
            LabelEssenceValue.text = data.DailyRewardInfo.DailyReward.ToString();
            SetBtnGetEssenceState(data.DailyRewardInfo.DailyReward > 0, false);
        }

        private void UpdateAssistCount_Handler(object param)
        {
            AssistCount.text = QLanguage.GetLangCustom("Guardian_TodayAssistCount").Replace("%1", data.AssistCount.ToString());
        }

        private void LoadGuardian(MapGuardianCfg mapGuardianCfg)
        {
            // The previous model is released first, so redisplaying another guardian leaves only
            // one actor.
            if (actorGuardian != null) {
                QActorManager.  Instance
.ReleaseActor(actorGuardian);
                actorGuardian = null;
            }
            actorGuardian = QActorManager.  Instance
.CreateMapGuardian(mapGuardianCfg);
            actorGuardian.Instance.name = "GuardianObj";
            var pTrans = actorGuardian.Instance.transform;
            pTrans.parent = Pos;
            // The model is lowered by the animation's height offset and raised by the config's
            // YOffset2, with z fixed at -6 in world space.
            pTrans.position = new Vector3(Pos.position.x, Pos.position.y - actorGuardian.AnimConfig.HeightOffset + mapGuardianCfg.YOffset2, -6f);
            // Turns the model 180 degrees around the vertical axis.
            pTrans.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            // Scale is inversely proportional to the model width. For example, Width 40 and config
            // Scale 1.5 give 80 / 40 * 1.5 = 3.
            float scale = 80f / actorGuardian.AnimConfig.Width * mapGuardianCfg.Scale;
            QActorManager.  Instance
.ScaleActorWithFx(actorGuardian, scale);
            QCommon.PlayAnimation(actorGuardian, "idle", false, -1f, false);
        }

        /// <summary>
        /// Shared by the drop slots and the assist icons; the goods id comes from the trailing
        /// number of the clicked object's name.
        /// </summary>
        private void OnClick_Reward(GameObject obj)
        {
            int cfgId = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.  Instance
.CreateCommonGoodsTips(cfgId);
        }

        private void OnClick_BtnGetKey(GameObject obj)
        {
           QUIManager.  Instance
.CreateUI("UI_GuardianKey");
        }

        private void OnClick_BtnGetEssence(GameObject obj)
        {
            // The claim is sent only when the data reports a reward to claim. The button is then
            // disabled and shows "claimed" before any reply, until the daily reward event resets
            // it.
            if (data.DailyRewardInfo.HasDailyReward) {
                data.RequestClaimGuardianDailyEssence();
                SetBtnGetEssenceState(false, true);
            }
        }

        private void OnClick_BtnCheckAssist(GameObject obj)
        {
            // The count is refreshed on each open as well, so it is current even if no
            // assist-count event arrived.
            AssistCount.text = QLanguage.GetLangCustom("Guardian_TodayAssistCount").Replace("%1", data.AssistCount.ToString());
            AssistPanel.gameObject.SetActive(true);
        }

        private void OnClick_BtnMask(GameObject obj)
        {
            // The mask behind the popup closes it, which is the only way to close it shown here.
            AssistPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// isEnabled and claimed are independent: the button can be disabled while still showing
        /// the claim text, as on zero rewards.
        /// </summary>
        private void SetBtnGetEssenceState(bool isEnabled, bool claimed)
        {
            QCommon.SetBtnEnabled(BtnGetEssence, isEnabled);
            LabelBtnGetEssence.text = claimed ? QLanguage.GetLangCustom("Common_Claimed") : QLanguage.GetLangWithSpace("Common_Claim", 1);
        }
    }
}
