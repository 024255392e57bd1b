/*
 * Drives a guardian info panel: PreInit caches the shared guardian data and binds the UI by
 * finding child transforms under Root/Panel, then DisplayGuardianInfo fills it for one guardian
 * with its actor model, name, key counts, daily essence and reward icons. Key counts, daily
 * essence and the assist count stay current through three event-center handlers, which
 * RegisterEvent adds and UnregisterEvent removes as a matching set. Every clickable reward icon
 * has its item id at the end of its object name, and OnClick_Reward reads that id back to open
 * item tips. The spawned guardian actor belongs to this controller and is released when another is
 * loaded or when the controller is destroyed.
 */
using System;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QNewGuardianShareUIController : QBaseController
    {
        #region UI

        /// <summary>
        /// Anchor under the left panel; LoadGuardian parents the guardian actor here and places it
        /// relative to this transform's position.
        /// </summary>
        private Transform Pos;
        /// <summary>
        /// Name and Name1 share one guardian name: Name holds the bracketed part and Name1 holds
        /// the text before it.
        /// </summary>
        private UILabel Name;
        private UILabel Name1;
        [NonSerialized] public UILabel NormalCommonKeyCount;
        private UILabel NormalSpecialKeyCount;
        private UILabel DaemonCommonKeyCount;
        [NonSerialized] public UILabel LabelEssenceValue;
        private Transform BtnGetEssence;
        private UILabel LabelBtnGetEssence;

        private Transform AssistPanel;
        private UILabel AssistCount;
        private UILabel AssistRuleDesc;
        private UIGrid AssistRewardGrid;
        private Transform AssistRewardTemplate;

        private const int REWARD_NUM = 3;
        /// <summary>
        /// Fixed slots for up to three reward icons, filled from Reward1..Reward3 under the Reward
        /// node.
        /// </summary>
        private Transform[] Rewards = new Transform[REWARD_NUM];

        private Transform btnNormal;
        private Transform btnHard;
        private Transform btnDaemon;

        private Transform NormalSpecialKeyTrans;
        private Transform DaemonKeyTrans;
        private Transform NormalCommonKeyTrans;
        private Transform DaemonCommonKeyTrans;

        #endregion

        #region data, logic

        private QGuardianData data;
        private MapGuardianCfg mapGuardianCfg;
        /// <summary>
        /// Item id of this guardian's own key; it is 0 until DisplayGuardianInfo sets it.
        /// </summary>
        private int specialKeyCfgId;

        private int NormalCommonKey;
        private int NormalSpecialKey;
        private int DaemonCommonKey;

        // actor
        private ActorBase actorGuardian;

        private const float BASE_SCALE = 200f;

        #endregion

        protected override void PreInit()
        {
            // The data singleton must be cached before InitUI, because InitAssistPanel reads the
            // assist count from it.
            data = QGuardianData.Instance;
            InitUI();
        }

        protected override void PostInit()
        {

        }

        protected override void DoDestroy()
        {
            // The actor exists only after DisplayGuardianInfo has run, so the panel may be
            // destroyed with none loaded.
            if (actorGuardian != null)
            {
                QActorManager.Instance.ReleaseActor(actorGuardian, false);
            }
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_GUARDIAN_UPDATE_DAILY_REWARD, UpdateDailyRewardInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_BAG_DATA, UpdateGuardianKeyData_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_GUARDIAN_UPDATE_ASSIST_COUNT, UpdateAssistCount_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_GUARDIAN_UPDATE_DAILY_REWARD, UpdateDailyRewardInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_BAG_DATA, UpdateGuardianKeyData_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_GUARDIAN_UPDATE_ASSIST_COUNT, UpdateAssistCount_Handler);
        }

        /// <summary>
        /// Runs on every bag change and rereads all three key counts. The special-key count uses
        /// specialKeyCfgId, so it is only meaningful after DisplayGuardianInfo has set that id.
        /// </summary>
        private void UpdateGuardianKeyData_Handler(object param)
        {
            NormalCommonKey = QYBagData.Instance.GetGoodsCountInBag(QGuardianData.MAP_GUARDIAN_NORMAL_COMMON_KEY);
            NormalSpecialKey = QYBagData.Instance.GetGoodsCountInBag(specialKeyCfgId);
            DaemonCommonKey = QYBagData.Instance.GetGoodsCountInBag(QGuardianData.MAP_GUARDIAN_DAEMON_COMMON_KEY);
            NormalCommonKeyCount.text = NormalCommonKey.ToString();
            NormalSpecialKeyCount.text = NormalSpecialKey.ToString();
            DaemonCommonKeyCount.text = DaemonCommonKey.ToString();
        }

        private void InitUI()
        {
            // Every Find here expects a fixed child hierarchy in the prefab. A renamed or missing
            // node gives a null transform, and the next Find or GetComponent on it throws.
            Transform trans = base.transform.Find("Root/Panel");

            // left
            var left = trans.Find("Left");

            Pos = left.Find("Pos");
            Name = left.Find("Name").GetComponent<UILabel>();
            Name1 = Name.transform.Find("Label").GetComponent<UILabel>();

            // right
            var right = trans.Find("Right");

            var btnGetKey = right.Find("BtnGetKey");
            UILabel keyAdd = btnGetKey.Find("Keyadd").GetComponent<UILabel>();
            keyAdd.text = "+";

            var normalCommonKey = right.Find("NormalCommonKey");
            NormalCommonKeyCount = normalCommonKey.Find("Count").GetComponent<UILabel>();

            var normalSpecialKeyTrans = right.Find("NormalSpecialKey");
            NormalSpecialKeyTrans = normalSpecialKeyTrans;
            NormalSpecialKeyCount = normalSpecialKeyTrans.Find("Count").GetComponent<UILabel>();

            DaemonKeyTrans = right.Find("DaemonCommonKey");
            DaemonCommonKeyCount = DaemonKeyTrans.Find("Count").GetComponent<UILabel>();

            Transform expTrans = right.Find("Exp");
            LabelEssenceValue = expTrans.Find("Value").GetComponent<UILabel>();
            BtnGetEssence = expTrans.Find("BtnGetExp");
            LabelBtnGetEssence = BtnGetEssence.transform.Find("Label").GetComponent<UILabel>();
            

            var reward = right.Find("Reward");

            for (int i = 0; i < Rewards.Length; i++)
            {
                // Prefab children are numbered from 1 but renamed from 0. UpdateRewardPanel later
                // renames each shown slot to end with its item id.
                Rewards[i] = reward.Find("Reward" + (i + 1));
                Rewards[i].name = "Reward" + i;
                UIEventListener.Get(Rewards[i].gameObject).onClick = OnClick_Reward;
            }

            btnNormal = reward.Find("Normal");
            btnNormal.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("GuardianDifficulty_Normal");
            btnHard = reward.Find("Hard");
            btnHard.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("GuardianDifficulty_Hard");
            btnDaemon = reward.Find("Daemon");
            btnDaemon.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("GuardianDifficulty_Daemon");

            // Counts stay blank until DisplayGuardianInfo or a bag update writes real numbers.
            NormalCommonKeyCount.text = string.Empty;
            NormalSpecialKeyCount.text = string.Empty;

            // 护法助战
            var btnCheckAssist = left.Find("BtnCheckAssist");

            AssistPanel = left.Find("AssistPanel");
            var assistMask = AssistPanel.Find("Mask");
            AssistCount = AssistPanel.Find("AssistCount").GetComponent<UILabel>();
            AssistRuleDesc = AssistPanel.Find("Rule/Desc").GetComponent<UILabel>();
            AssistRewardGrid = AssistPanel.Find("Reward/Grid").GetComponent<UIGrid>();
            AssistRewardTemplate = AssistRewardGrid.transform.Find("TemplateItem");

            UILabel ruleTitle = AssistPanel.Find("Rule").GetComponent<UILabel>();
            ruleTitle.text = QLanguage.GetLangCustom("Common_RuleDesc");
            UILabel rewardTitle = AssistPanel.Find("Reward").GetComponent<UILabel>();
            rewardTitle.text = QLanguage.GetLangCustom("Guardian_AssistReward");

            // Must run after AssistPanel, AssistCount, AssistRuleDesc, AssistRewardGrid and
            // AssistRewardTemplate are found, since it uses all of them.
            InitAssistPanel();

            UIEventListener.Get(btnGetKey.gameObject).onClick = OnClick_BtnGetKey;
            UIEventListener.Get(BtnGetEssence.gameObject).onClick = OnClick_BtnGetEssence;
            UIEventListener.Get(btnCheckAssist.gameObject).onClick = OnClick_BtnCheckAssist;
            UIEventListener.Get(assistMask.gameObject).onClick = OnClick_BtnMask;
            UIEventListener.Get(btnNormal.gameObject).onClick = OnClick_BtnNormal;
            UIEventListener.Get(btnHard.gameObject).onClick = OnClick_BtnHard;
            UIEventListener.Get(btnDaemon.gameObject).onClick = OnClick_BtnDaemon;

            normalCommonKey.Find("Name").GetComponent<UILabel>().text = QLanguage.GetLang(LangConfig.MATERIAL_NAME, QGuardianData.MAP_GUARDIAN_NORMAL_COMMON_KEY);
            normalSpecialKeyTrans.Find("Name").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Guardian_ProprietaryMagicCore");
            DaemonKeyTrans.Find("Name").GetComponent<UILabel>().text = QLanguage.GetLang(LangConfig.MATERIAL_NAME, QGuardianData.MAP_GUARDIAN_DAEMON_COMMON_KEY);
        }

        /// <summary>
        /// Builds the assist reward list once from a config string of "id,count" pairs joined by
        /// ';', then hides the panel until the check button opens it.
        /// </summary>
        private void InitAssistPanel()
        {
            MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(300102);
            // 按规则拼的字符串，这里就不检查异常了
            var split = miscCfg.Para2.Split(';');
            // For example "1001,2;1002,5" gives two entries. The first is a fresh clone of the
            // template and the last reuses the template itself, so the grid ends with exactly one
            // item per pair.
            for (int i = 0; i < split.Length; i++)
            {
                var cfgPair = split[i].Split(',');
                int cfgId = int.Parse(cfgPair[0]);
                int cnt = int.Parse(cfgPair[1]);
                // 最后一个奖励最好放在预设里给
                Transform currItem = i == split.Length - 1 ? AssistRewardTemplate : ((GameObject)Instantiate(AssistRewardTemplate.gameObject)).transform;
                // The name ends with the item id so OnClick_Reward can read it back on click.
                currItem.name = "Icon_" + cfgId;
                currItem.parent = AssistRewardGrid.transform;
                currItem.LocalNormalize();
                UIEventListener.Get(currItem.gameObject).onClick = OnClick_Reward;
                QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfgId);
                QCommon.SetCommonItemSprite(currItem, param, cnt);
            }
            // Tells the grid to lay out the new children again on its next update.
            AssistRewardGrid.repositionNow = true;
            AssistPanel.gameObject.SetActive(false);
            // "%1" in the localized text is replaced with today's assist count; the rule text
            // below gets the assist limit the same way.
            AssistCount.text = QLanguage.GetLangCustom("Guardian_TodayAssistCount").Replace("%1", data.AssistCount.ToString());
            AssistRuleDesc.text = QLanguage.GetLangCustom("Guardian_AssistRule").Replace("%1", QGuardianData.MAP_GUARDIAN_ASSIST_COUNT_LIMIT.ToString());
        }

        /// <summary>
        /// Fills the panel for one guardian. openType 3 selects daemon difficulty and any other
        /// value gives normal. This choice sets the displayed name and which key row appears, while
        /// data.IsDaemonMode decides the difficulty buttons.
        /// </summary>
        public void DisplayGuardianInfo(MapGuardianDto mapGuardianDto, int openType)
        {
            GuardianDifficulty difficulty = GuardianDifficulty.NORMAL_MODE;
            if (openType == 2)
            {
                difficulty = GuardianDifficulty.NORMAL_MODE;
            }
            else if (openType == 3)
            {
                difficulty = GuardianDifficulty.DAEMON_MODE;
            }
            
            mapGuardianCfg = CfgManager.GetConfigById<MapGuardianCfg>(mapGuardianDto.cfg_id);

            string fullName = String.Empty;
            switch (difficulty)
            {
                case GuardianDifficulty.NORMAL_MODE:
                    fullName = QLanguage.GetLang(LangConfig.MAPGUARDIAN_NAME, mapGuardianCfg.Id);
                    break;
                case GuardianDifficulty.HARD_MODE:
                    fullName = QLanguage.GetLang(LangConfig.MAPGUARDIAN_HNAME, mapGuardianCfg.Id);
                    break;
                case GuardianDifficulty.DAEMON_MODE:
                    fullName = QLanguage.GetLang(LangConfig.MAPGUARDIAN_DEMONNAME, mapGuardianCfg.Id);
                    break;
            }

            // If no name text is found, Name and Name1 keep whatever they last showed.
            if (!String.IsNullOrEmpty(fullName))
            {
                // For a name like "Foo (Bar)", indexStart = 4, indexEnd = 8 and length = 5, so
                // Name gets "(Bar)" and Name1 gets "Foo". A name without "(" after its first
                // character and a later ")" is shown whole in Name, with Name1 left empty.
                int indexStart = fullName.IndexOf("(");
                int indexEnd = fullName.IndexOf(')');
                int length = indexEnd - indexStart + 1;

                if (indexStart > 0 && indexEnd > indexStart)
                {
                    Name.text = fullName.Substring(indexStart, length);
                    // indexStart - 1 also drops the character just before "(", usually the
                    // separating space.
                    Name1.text = fullName.Substring(0, indexStart - 1);
                }
                else
                {
                    Name.text = fullName;
                    Name1.text = string.Empty;
                }
            }

            // Loading replaces any actor left from an earlier call.
            LoadGuardian(mapGuardianCfg);

            LabelEssenceValue.text = data.DailyRewardInfo.DailyReward.ToString();

            // The button is enabled only when some essence is waiting, and its label shows the
            // unclaimed wording.
            SetBtnGetEssenceState(data.DailyRewardInfo.DailyReward > 0, false);

            // The special key id is an offset plus the guardian's cfg id, so each guardian has its
            // own key item.
            specialKeyCfgId = QGuardianData.MAP_GUARDIAN_SPECIAL_KEY_START + mapGuardianDto.cfg_id;
            NormalCommonKey = QYBagData.Instance.GetGoodsCountInBag(QGuardianData.MAP_GUARDIAN_NORMAL_COMMON_KEY);
            NormalSpecialKey = QYBagData.Instance.GetGoodsCountInBag(specialKeyCfgId);
            DaemonCommonKey = QYBagData.Instance.GetGoodsCountInBag(QGuardianData.MAP_GUARDIAN_DAEMON_COMMON_KEY);

            NormalCommonKeyCount.text = NormalCommonKey.ToString();
            NormalSpecialKeyCount.text = NormalSpecialKey.ToString();
            DaemonCommonKeyCount.text = DaemonCommonKey.ToString();

            // The daemon key row and the special key row are never shown together; the normal
            // common key row is always visible.
            DaemonKeyTrans.gameObject.SetActive(GuardianDifficulty.DAEMON_MODE == difficulty);
            NormalSpecialKeyTrans.gameObject.SetActive(GuardianDifficulty.DAEMON_MODE != difficulty);

            // Daemon guardians get only the daemon button and daemon rewards. Otherwise the hard
            // button appears only when the config has a hard combat id, and normal rewards are
            // shown first.
            if (data.IsDaemonMode(mapGuardianCfg))
            {
                btnNormal.gameObject.SetActive(false);
                btnHard.gameObject.SetActive(false);
                btnDaemon.gameObject.SetActive(true);

                UpdateRewardPanel(2);
            }
            else
            {
                btnNormal.gameObject.SetActive(true);
                btnHard.gameObject.SetActive(!String.IsNullOrEmpty(mapGuardianCfg.HCombatId));
                btnDaemon.gameObject.SetActive(false);

                UpdateRewardPanel(0);
            }
        }

        /// <summary>
        /// Event handler that updates the essence value and button after the daily reward info
        /// changes.
        /// </summary>
        private void UpdateDailyRewardInfo_Handler(object param)
        {
            LabelEssenceValue.text = data.DailyRewardInfo.DailyReward.ToString();

            SetBtnGetEssenceState(data.DailyRewardInfo.DailyReward > 0, false);
        }

        private void UpdateAssistCount_Handler(object param)
        {
            AssistCount.text = QLanguage.GetLangCustom("Guardian_TodayAssistCount").Replace("%1", data.AssistCount.ToString());
        }

        /// <summary>
        /// Replaces the displayed guardian model. Any earlier actor is released first so that only
        /// one exists under Pos.
        /// </summary>
        private void LoadGuardian(MapGuardianCfg mapGuardianCfg1)
        {
            if (actorGuardian != null)
            {
                QActorManager.Instance.ReleaseActor(actorGuardian, false);
                actorGuardian = null;
            }
            actorGuardian = QActorManager.Instance.CreateMapGuardian(mapGuardianCfg1);
            actorGuardian.Instance.name = "GuardianObj";
            Transform transform = actorGuardian.Instance.transform;
            transform.parent = Pos;
            // Y is lowered by the animation's height offset and raised by the config's
            // per-guardian offset. Z is fixed at -6 so the model sits in front of the UI.
            transform.position = new Vector3(Pos.position.x, Pos.position.y - actorGuardian.AnimConfig.HeightOffset + mapGuardianCfg1.YOffset1, -6f);
            // A 180 degree turn about Y makes the model face the camera.
            transform.rotation = Quaternion.Euler(new Vector3(0, 180f, 0));

            // Scales to a width of 80 before applying the config scale. For example, Width 40 and
            // Scale 1.5 give 80 / 40 * 1.5 = 3.
            float scale = 80 / (float) actorGuardian.AnimConfig.Width * mapGuardianCfg1.Scale;
            QActorManager.Instance.ScaleActorWithFx(actorGuardian, scale);

            QCommon.PlayAnimation(actorGuardian, "idle");
        }

        private void OnClick_Reward(GameObject obj)
        {
            // The item id comes from the end of the clicked object's name, as set in
            // InitAssistPanel and UpdateRewardPanel.
            int cfgId = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(cfgId);
        }

        private void OnClick_BtnGetKey(GameObject obj)
        {
            QUIManager.Instance.CreateUI("UI_GuardianKey");
        }

        private void OnClick_BtnGetEssence(GameObject obj)
        {
            // Clicks do nothing when no daily reward is pending.
            if (data.DailyRewardInfo.HasDailyReward)
            {
                data.RequestClaimGuardianDailyEssence();
                // Disables the button and shows the claimed label at once, without waiting for a
                // reply. UpdateDailyRewardInfo_Handler later resets the button from the new reward
                // amount.
                SetBtnGetEssenceState(false, true);
            }
        }

        private void OnClick_BtnCheckAssist(GameObject obj)
        {
            // The count is reread on every open, so the panel shows the latest value even if an
            // update event was missed.
            AssistCount.text = QLanguage.GetLangCustom("Guardian_TodayAssistCount").Replace("%1", data.AssistCount.ToString());
            AssistPanel.gameObject.SetActive(true);
        }

        private void OnClick_BtnMask(GameObject obj)
        {
            // Clicking the mask behind the assist panel closes it.
            AssistPanel.gameObject.SetActive(false);
        }

        private void OnClick_BtnNormal(GameObject obj)
        {
            UpdateRewardPanel(0);
        }

        private void OnClick_BtnHard(GameObject obj)
        {
            UpdateRewardPanel(1);
        }

        private void OnClick_BtnDaemon(GameObject obj)
        {
            UpdateRewardPanel(2);
        }

        /// <param name="mode">0=Normal, 1=Hard, 2=Daemond</param>
        private void UpdateRewardPanel(int mode)
        {
            // Any mode other than 0 or 1 acts as daemon mode, because each slot falls through to
            // the Demon reward fields.
            bool isNormal = mode == 0;
            bool isHard = mode == 1;
            bool isDaemon = mode == 2;
            // Exactly one difficulty button shows its HL highlight, matching the chosen mode.
            btnNormal.Find("HL").gameObject.SetActive(isNormal);
            btnHard.Find("HL").gameObject.SetActive(isHard);
            btnDaemon.Find("HL").gameObject.SetActive(isDaemon);

            // All slots are hidden first, so slots left over from an earlier mode disappear when
            // the new mode has fewer rewards.
            for (int i = 0; i < Rewards.Length; i++)
            {
                Rewards[i].gameObject.SetActive(false);
            }

            // Slot i reads the i-th drop field of the current mode from mapGuardianCfg, which must
            // already be set by DisplayGuardianInfo.
            for (int i = 0; i < Rewards.Length; i++)
            {
                string cfgId = null;
                switch (i)
                {
                    case 0:
                        if (isNormal)
                        {
                            cfgId = mapGuardianCfg.DropDisplay1;
                        }
                        else if (isHard)
                        {
                            cfgId = mapGuardianCfg.HDropDisplay1;
                        }
                        else
                        {
                            cfgId = mapGuardianCfg.DemonReward1;
                        }

                        break;
                    case 1:
                        if (isNormal)
                        {
                            cfgId = mapGuardianCfg.DropDisplay2;
                        }
                        else if (isHard)
                        {
                            cfgId = mapGuardianCfg.HDropDisplay2;
                        }
                        else
                        {
                            cfgId = mapGuardianCfg.DemonReward2;
                        }
                        break;
                    case 2:
                        if (isNormal)
                        {
                            cfgId = mapGuardianCfg.DropDisplay3;
                        }
                        else if (isHard)
                        {
                            cfgId = mapGuardianCfg.HDropDisplay3;
                        }
                        else
                        {
                            cfgId = mapGuardianCfg.DemonReward3;
                        }
                        break;
                }

                if (String.IsNullOrEmpty(cfgId))
                {
                    // The first empty field ends filling, so any later slot stays hidden even if
                    // its field is set.
                    break;
                }
                Rewards[i].gameObject.SetActive(true);

                string[] index = cfgId.Split(new char[] { ';' });
                // A ';' list gives one entry per profession, chosen by the player's profession
                // index. For example, "2001;2002;2003" with index 1 shows item 2002.
                if (index.Length > 1)
                {
                    var idx = QCommon.GetProfessionIndexById(QYPlayerInfoData.Instance.ConfigId);
                    cfgId = index[idx];
                }
                int itemCfgId = int.Parse(cfgId);
                // Renaming lets OnClick_Reward get the shown item id from the slot's name.
                Rewards[i].name = "Reward_" + itemCfgId;

                QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(itemCfgId);
                QCommon.SetCommonItemSprite(Rewards[i], param, 1);
            }
        }

        private void SetBtnGetEssenceState(bool isEnabled, bool claimed)
        {
            QCommon.SetBtnEnabled(BtnGetEssence, isEnabled);
            // When claimed is false, the label shows the claim wording whether or not the button
            // is enabled.
            LabelBtnGetEssence.text = claimed ? QLanguage.GetLangCustom("Common_Claimed") : QLanguage.GetLangWithSpace("Common_Claim", 1);
        }
    }
}
