/*
 * Builds and runs the post-combat result screen. PreInit binds every UI node and hides it. An
 * EVENT_RESULT_UPDATE_INFO event, sent by OpenResultUi, makes UpdateResultInfo_Handler settle win
 * or loss and call a per-CombatType filler. Each filler sets the title, stars, gold/essence/exp
 * labels, reward icons, loss-help entries or a mode panel, and appends transforms to
 * DisplaySequence. Update reveals that queue one entry per tick, then starts the reward tweens or
 * the card-pick flow and ends in an OK button or a countdown close. Closing hides the object, and
 * CB_Close (once) routes to a scene or UI and releases the hero, its wing and the result UIs.
 */
namespace MELVERIX
{
    using ProtoBuf;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;

    public class QResultUIController : QBaseController
    {
        /// <summary>
        /// Starting value of the auto-close countdown; Update lowers m_CloseUiCountDown by one each
        /// time more than a second has built up, and closes at zero.
        /// </summary>
        private const int COUNT_DOWN_START = 3;

        private const string CardBgName = "result_ui_03";

        private const string CardFrameName = "result_ui_04";

        private const float SHOW_SWEEP_REWARD_DURATION = 0.5f;

        /// <summary>
        /// Type value for DelayTime that turns every reward card over.
        /// </summary>
        private const int TYPE_TURU_OVER_CARD = 0;

        /// <summary>
        /// Type value for DelayTime that registers each card controller's events and plays its
        /// pre-select effect without turning the card.
        /// </summary>
        private const int TYPE_SHOW_CARD_BACK_DIRECTLY = 1;


        private Transform m_Win;

        private Transform m_Basic;

        private Transform m_LabelBg;

        private Transform m_Lose;

        private Transform m_HuntAdd;

        private UISprite m_GuildAdd;

        private UISprite m_AuxPetAdd;

        private Transform m_CaptainAdd;

        private UIImageButton m_BtnOK;

        private UISprite m_Title;

        private Transform effectTrans;

        private Transform WinTitle;

        private UILabel m_Gold;

        private UILabel m_Essence;

        private UILabel m_Exp;

        private UISprite m_GoldSprite;

        private UISprite m_EssenceSprite;

        private UISprite m_ExpSprite;

        private UILabel m_CloseUiTips;

        private Transform PlayerPos;

        private Transform FazhenPos;

        private UIGrid m_RelationGrid;

        private Transform m_RelationPrefab;

        /// <summary>
        /// Team relation rows keyed by player id; SetTeamRelationInfo destroys and clears every
        /// entry before rebuilding, and AddFriend_Handler looks up AddPlayerId here to hide that
        /// row's friend button.
        /// </summary>
        private Dictionary<int, Transform> m_RelationListTrans = new Dictionary<int, Transform>();

        private UISprite m_CommonStreamer1;

        private UISprite m_CommonStreamer2;

        private Transform m_Stars;

        /// <summary>
        /// Three star sprites bound in InitUI from the children Star_0 to Star_2; DisplayStars
        /// lights or dims each by index.
        /// </summary>
        private UISprite[] m_ImgStar = new UISprite[3];

        private UISprite m_DoubleWin;

        private UILabel m_PlainText;

        private UILabel m_PlainText1;

        /// <summary>
        /// One slot per drop shown by ShowRewards, in drop order; a slot stays null when the city
        /// ruins key is suppressed, and StartTweenScale steps over null slots.
        /// ShowLoseItemList(int) also reallocates it.
        /// </summary>
        private Transform[] m_RewardItemGroup;

        /// <summary>
        /// Drops other than ids 1, 2 and 3, rebuilt by GetDropCommonItem; the trailing number of a
        /// reward icon's name indexes into this list in OnClick_BtnRewardItemTips.
        /// </summary>
        private List<QDropParam> m_DropItem = new List<QDropParam>();

        /// <summary>
        /// Label values for gold, essence and exp above zero, added in that order by OnClick_BtnOK;
        /// list_goldName holds the matching icon sprite names at the same positions.
        /// </summary>
        private List<string> list_gold = new List<string>();

        private List<string> list_goldName = new List<string>();

        /// <summary>
        /// Parallel lists (name, count, quality) filled by ShowRewards for every icon it creates;
        /// Reward_SendSelfMessage reads them by shared index.
        /// </summary>
        private List<string> list_reward_Name = new List<string>();

        private List<int> list_reward_Count = new List<int>();

        private List<int> list_Quality = new List<int>();

        private int m_RewardsItemCount;

        private int m_LoseItemCount;

        private Transform[] m_LoseItemIco;

        /// <summary>
        /// Instantiated card transforms, m_RewardsCardCount long, created by DisplayCard and turned
        /// or activated by DelayTime.
        /// </summary>
        private Transform[] m_RewardCardGroup;

        private int m_RewardsCardCount;

        /// <summary>
        /// Reward for each card position, taken from the chapter drop-pack config and reordered by
        /// ExchangeCardsInfo so the picked card carries the server's item.
        /// </summary>
        private QDropParam[] m_PossibleCardsResult;

        private int m_SelectedCardIndex;

        private UILabel m_DescTips;

        private Transform m_Rewards;

        private Transform m_LoseGrid;

        private UIPanel m_LoseScrollView;

        private Transform Prefab_RewardListCard;

        /// <summary>
        /// Set by the first pass of ShowItemOrCards once cards are queued for reveal, so the next
        /// pass starts the pre-select coroutine instead of queueing again.
        /// </summary>
        private bool m_bShowCardsAfterLevelup;

        private Transform m_CityRuinsTrans;

        private UILabel m_CityRuinsKeyDesc;

        private UILabel m_CityRuinsHpDesc;

        private Transform m_GuildFightTrans;

        private UILabel m_GuildFightDesc;

        private Transform Prefab_RewardListItem;

        private Transform Prefab_LoseListItem;

        /// <summary>
        /// Function ids split from the AbilityEnhanceCfg row matching the player's level; element j
        /// belongs to the lose-list item named j.
        /// </summary>
        private string[] sItemId;

        private QResultData data;

        /// <summary>
        /// Starts as data.IsWin but is forced true for chapter sweeps and sweep activities, and set
        /// false by OpenResultUi on a combat timeout.
        /// </summary>
        private bool IsWin;

        /// <summary>
        /// Set when a loss-help entry is clicked; Confirm_ChapterLevel then changes scene instead
        /// of opening the chapter UI.
        /// </summary>
        private bool IsHelpBtnPress;

        private Transform RealPvp;

        private UIGrid RealPvpGrid;

        private Transform RealPvpPlayerItemTemplate;

        private Transform mAdvanceRewards;

        private UILabel mScore;

        private UISprite mFlagUISprite;

        private Transform mEternalTowerTrans;

        /// <summary>
        /// Player id of the last team add-friend request; read by AddFriend_Handler.
        /// </summary>
        private int AddPlayerId;

        /// <summary>
        /// Per-round share of the sweep totals, built by GetRoundItem; the last round holds the
        /// integer-division remainder.
        /// </summary>
        private int[] m_RoundGold;

        private int[] m_RoundEssence;

        private int[] m_RoundExp;

        /// <summary>
        /// While true, Update steps the sweep rounds every half second and ends by showing reward
        /// icons.
        /// </summary>
        private bool m_ShowSweepReward;

        /// <summary>
        /// Sweep round being shown, from 0 up to data.m_iSweepRound, where the final total is shown
        /// and the sweep stops.
        /// </summary>
        private int m_RoundIndex;

        /// <summary>
        /// Running sweep totals; ShowSweepRewards adds each round's share after showing it.
        /// </summary>
        private int m_AddedGold;

        private int m_AddedEssence;

        private int m_AddedExp;

        /// <summary>
        /// Lets CB_Close run its work only once, though both the delayed timer and direct calls can
        /// reach it.
        /// </summary>
        private bool first = true;

        /// <summary>
        /// Turned on by AutoCloseInSomeSec; Update then counts down and calls CloseResultUi.
        /// </summary>
        private bool m_AutoClose;

        private int m_CloseUiCountDown = COUNT_DOWN_START;

        /// <summary>
        /// Next m_RewardItemGroup slot for StartTweenScale to reveal.
        /// </summary>
        private int m_TweenIndex;

        /// <summary>
        /// Transforms revealed in order by Update, one per step; the fillers append,
        /// UpdateResultInfo hides them, and ShowItemOrCards may append the cards later.
        /// </summary>
        private readonly List<Transform> DisplaySequence = new List<Transform>();

        private float m_TweenDuration = 0.3f;

        /// <summary>
        /// Seconds built up since the last reveal step in Update.
        /// </summary>
        private float duration_sequence;

        /// <summary>
        /// Count of DisplaySequence entries revealed so far.
        /// </summary>
        private int displayIndex;

        /// <summary>
        /// Seconds built up for the auto-close countdown and for sweep round steps; both add
        /// Time.deltaTime to it.
        /// </summary>
        private float current_count;


        public QResultUIController()
        {
        }

        /// <summary>
        /// Runs before the result event: binds the shared QResultData, binds and hides the UI, and
        /// clears the help-click flag.
        /// </summary>
        protected override void PreInit()
        {
            this.data = QResultData.Instance;
            // Cleared here so only the rechallenge or next-floor buttons set a floor for the next
            // eternal tower battle.
            this.data.m_EternalTowerNextBattle = 0;
            this.InitUI();
            this.IsHelpBtnPress = false;
            QEventCenter.Instance.SendEvent(QEventType.GuildBattle_UpdateRanking, null);
        }

        /// <summary>
        /// Compare-notes results center the hero on x with no circle effect; real PVP shows no
        /// hero; every other mode shows the hero with the circle effect.
        /// </summary>
        protected override void PostInit()
        {
            if (this.data.m_CombatType == CombatType.COMBAT_COMPARE_NOTES)
            {
                this.PlayerPos.localPosition = new Vector3(0f, this.PlayerPos.localPosition.y, this.PlayerPos.localPosition.z);
                this.CreatePlayer();
            }
            else if (this.data.m_CombatType != CombatType.COMBAT_REAL_PVP)
            {
                this.CreatePlayer();
                this.PlayFazhenEffect();
            }
        }

        protected override void DoDestroy()
        {
            // Drops the shared drop list so a later result screen does not reuse it.
            QResultData.Instance.Drops = null;
        }

        /// <summary>
        /// Each event registered here has a matching UnregisterEvent call on the same handler
        /// method.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_RESULT_PICK_UP_CARD_START, new QEventCenter.Event_Handler(this.PickUpCardStart_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_RESULT_UPDATE_INFO, new QEventCenter.Event_Handler(this.UpdateResultInfo_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.Result_HunterCloseResult, new QEventCenter.Event_Handler(this.CloseByTeamLeader_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_RESULT_SHOW_CARD_TIPS, new QEventCenter.Event_Handler(this.ShowCardTips_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.Friend_AddOne, new QEventCenter.Event_Handler(this.AddFriend_Handler));
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_RESULT_PICK_UP_CARD_START, new QEventCenter.Event_Handler(this.PickUpCardStart_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_RESULT_UPDATE_INFO, new QEventCenter.Event_Handler(this.UpdateResultInfo_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.Result_HunterCloseResult, new QEventCenter.Event_Handler(this.CloseByTeamLeader_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_RESULT_SHOW_CARD_TIPS, new QEventCenter.Event_Handler(this.ShowCardTips_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.Friend_AddOne, new QEventCenter.Event_Handler(this.AddFriend_Handler));
        }

        /// <summary>
        /// Finds every node under Root/Panel, hooks the OK button, sets the fixed language texts
        /// and hides all optional parts; the fillers and Update later show only what a result
        /// needs.
        /// </summary>
        private void InitUI()
        {
            Transform panel = base.transform.Find("Root/Panel");
            this.mAdvanceRewards = panel.Find("AdvanceRewards");
            this.mAdvanceRewards.gameObject.SetActive(false);
            this.mScore = this.mAdvanceRewards.Find("Score").GetComponent<UILabel>();
            this.mFlagUISprite = this.mAdvanceRewards.Find("flag").GetComponent<UISprite>();
            this.effectTrans = panel.Find("Effect");
            Transform common = panel.Find("Common");
            this.WinTitle = common.Find("Title");
            this.m_BtnOK = common.Find("BtnOK").GetComponent<UIImageButton>();
            // OK stays hidden until the close-state methods decide whether this result gets a
            // button or a countdown.
            this.m_BtnOK.gameObject.SetActive(false);
            UIEventListener.Get(this.m_BtnOK.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnOK);
            this.m_DescTips = common.Find("Tips").GetComponent<UILabel>();
            this.m_DescTips.gameObject.SetActive(false);
            this.m_RelationGrid = common.Find("TeamRelation").GetComponent<UIGrid>();
            this.m_RelationPrefab = this.m_RelationGrid.transform.Find("ItemPrefab");
            this.m_RelationPrefab.Find("BtnFriend/Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("Result_FocusOn", 1);
            this.m_RelationPrefab.Find("WaitingNoticed").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Friend_Relation_Waiting_Noticed");
            // The relation row prefab stays inactive; SetTeamRelationInfo clones it per teammate.
            this.m_RelationPrefab.gameObject.SetActive(false);
            this.PlayerPos = panel.Find("PlayerPos");
            this.FazhenPos = panel.Find("FazhenPos");
            this.m_Title = common.Find("Title").GetComponent<UISprite>();
            UILabel label = this.m_BtnOK.transform.Find("Label").GetComponent<UILabel>();
            label.text = QLanguage.GetLangWithSpace("Common_OK", 1);
            this.m_CloseUiTips = common.Find("CloseUiTips").GetComponent<UILabel>();
            // Countdown text starts from m_CloseUiCountDown followed by the localized suffix;
            // Update rewrites it each second.
            this.m_CloseUiTips.text = this.m_CloseUiCountDown + QLanguage.GetLangCustom("Result_Close_Ui_Tips1");
            this.m_CloseUiTips.gameObject.SetActive(false);
            Transform commonStreamer = common.Find("Bg");
            this.m_CommonStreamer1 = commonStreamer.Find("Streamer1").GetComponent<UISprite>();
            this.m_CommonStreamer2 = commonStreamer.Find("Streamer2").GetComponent<UISprite>();
            this.m_Win = panel.Find("Win");
            this.m_Win.gameObject.SetActive(false);
            this.m_Basic = this.m_Win.Find("Basic");
            this.m_LabelBg = this.m_Basic.Find("LabelBg");
            this.m_LabelBg.gameObject.SetActive(false);
            this.m_Gold = this.m_Basic.Find("Gold").GetComponent<UILabel>();
            this.m_GoldSprite = this.m_Gold.transform.Find("Ico").GetComponent<UISprite>();
            this.m_Essence = this.m_Basic.Find("Essence").GetComponent<UILabel>();
            this.m_EssenceSprite = this.m_Essence.transform.Find("Ico").GetComponent<UISprite>();
            this.m_Exp = this.m_Basic.Find("Exp").GetComponent<UILabel>();
            this.m_ExpSprite = this.m_Exp.transform.Find("Ico").GetComponent<UISprite>();
            this.m_DoubleWin = this.m_Win.Find("DoubleWin").GetComponent<UISprite>();
            this.m_DoubleWin.gameObject.SetActive(false);
            this.m_HuntAdd = this.m_Win.Find("HuntAdd");
            this.m_HuntAdd.gameObject.SetActive(false);
            this.m_CaptainAdd = this.m_Win.Find("CaptainAdd");
            this.m_CaptainAdd.gameObject.SetActive(false);
            this.m_GuildAdd = this.m_Win.Find("GuildAdd").GetComponent<UISprite>();
            this.m_GuildAdd.gameObject.SetActive(false);
            this.m_AuxPetAdd = this.m_Win.Find("AuxPetAdd").GetComponent<UISprite>();
            this.m_AuxPetAdd.gameObject.SetActive(false);
            this.m_PlainText = panel.Find("PlainText").GetComponent<UILabel>();
            this.m_PlainText.gameObject.SetActive(false);
            this.m_PlainText1 = panel.Find("PlainText1").GetComponent<UILabel>();
            this.m_PlainText1.gameObject.SetActive(false);
            this.m_Stars = this.m_Win.Find("Stars");
            for (int i = 0; i < this.m_ImgStar.Length; i++)
            {
                // Star sprites are found by the index suffix, so the prefab must have Star_0,
                // Star_1 and Star_2 under Stars.
                this.m_ImgStar[i] = this.m_Stars.Find("Star_" + i).GetComponent<UISprite>();
            }
            this.m_Rewards = this.m_Win.Find("Rewards");
            this.Prefab_RewardListItem = this.m_Rewards.Find("Icon");
            this.Prefab_RewardListItem.gameObject.SetActive(false);
            this.Prefab_RewardListCard = this.m_Rewards.Find("Card");
            // Clears the card prefab's count text so every cloned card starts with an empty count
            // until ShowCardTransform fills it.
            this.Prefab_RewardListCard.Find("Front/Icon/Count").GetComponent<UILabel>().text = string.Empty;
            this.Prefab_RewardListCard.gameObject.SetActive(false);
            this.m_Lose = panel.Find("Lose");
            this.m_Lose.gameObject.SetActive(false);
            this.m_LoseScrollView = this.m_Lose.Find("ScrollView").GetComponent<UIPanel>();
            this.m_LoseGrid = this.m_Lose.Find("ScrollView/UIGrid");
            this.Prefab_LoseListItem = this.m_LoseGrid.Find("Item");
            this.Prefab_LoseListItem.gameObject.SetActive(false);
            this.m_CityRuinsTrans = panel.Find("CityRuins");
            this.m_CityRuinsKeyDesc = this.m_CityRuinsTrans.Find("KeyDesc").GetComponent<UILabel>();
            this.m_CityRuinsHpDesc = this.m_CityRuinsTrans.Find("HpDesc").GetComponent<UILabel>();
            this.m_CityRuinsTrans.gameObject.SetActive(false);
            this.m_GuildFightTrans = panel.Find("GuildFight");
            this.m_GuildFightDesc = this.m_GuildFightTrans.Find("Desc").GetComponent<UILabel>();
            this.m_GuildFightTrans.gameObject.SetActive(false);
            this.RealPvp = panel.Find("RealPvp");
            this.RealPvpGrid = this.RealPvp.GetComponent<UIGrid>();
            this.RealPvpPlayerItemTemplate = this.RealPvp.Find("PlayerItem");
            this.RealPvpPlayerItemTemplate.gameObject.SetActive(false);
            this.RealPvp.gameObject.SetActive(false);
            this.mEternalTowerTrans = panel.Find("EternalTower");
            this.mEternalTowerTrans.gameObject.SetActive(false);
            UILabel receiveLabel = this.mEternalTowerTrans.Find("ItemPrefab/RewardRecved/Label").GetComponent<UILabel>();
            receiveLabel.text = QLanguage.GetLangCustom("EternalTower_Limit_Reward_Recved");
            UILabel advanceRewardLabel = this.m_LabelBg.Find("Label").GetComponent<UILabel>();
            advanceRewardLabel.text = QLanguage.GetLangCustom("Result_GetReward");
            UILabel honorRewardLabel = this.mAdvanceRewards.Find("Label").GetComponent<UILabel>();
            honorRewardLabel.text = QLanguage.GetLangCustom("Result_HonorAward");
        }

        /// <summary>
        /// Entry point for the result event: settles IsWin, plays the win or lose sound, starts the
        /// sun effect on a win, fills the screen, and then queues guild and pet reward badges.
        /// </summary>
        private void UpdateResultInfo_Handler(object obj)
        {
            this.IsWin = this.data.IsWin;
            if (this.data.m_bChapterSweep)
            {
                // A chapter sweep has no server combat result, so a response is built by hand with
                // three stars and a win, letting the chapter-level code read
                // chapter_level_combat_result as usual.
                this.data.m_GetCombatResultResponse = new GetCombatResultResponse();
                this.data.m_CombatType = CombatType.COMBAT_CHAPTER_LEVEL;
                ChapterLevelCombatResultDto chapterResult = new ChapterLevelCombatResultDto
                {
                    star = 3,
                    is_win = true
                };
                this.IsWin = true;
                this.data.m_GetCombatResultResponse.chapter_level_combat_result = chapterResult;
            }
            if (this.data.IsSweepActivity)
            {
                this.IsWin = true;
            }
            QSoundManager.Instance.StopBgm();
            if (this.IsWin)
            {
                QSoundManager.Instance.PlaySfx(0x191, 1f, false, true);
                this.PlaySunEffect();
            }
            else
            {
                QSoundManager.Instance.PlaySfx(0x192, 1f, false, true);
            }
            // Order matters: UpdateResultInfo hides the queued entries, and the badges
            // OnUpdataRewardStatus appends afterwards are already hidden from InitUI, so Update
            // reveals them last.
            this.UpdateResultInfo();
            this.OnUpdataRewardStatus();
        }

        /// <summary>
        /// Sets the pre-reveal close state first, then calls the filler for the combat type, hides
        /// everything the filler queued so Update can reveal it in order, and builds the team
        /// relation rows.
        /// </summary>
        private void UpdateResultInfo()
        {
            this.SetCloseTypeStatus();
            // Chapter levels split between the sweep path and the normal path; any type without
            // its own case falls to the default win or lose display.
            switch (this.data.m_CombatType)
            {
                case CombatType.COMBAT_CHAPTER_LEVEL:
                    if (this.data.m_bChapterSweep)
                    {
                        this.UpdateResultInfo_ChapterLevelSweep();
                    }
                    else
                    {
                        this.UpdateResultInfo_ChapterLevel();
                    }
                    break;
                case CombatType.COMBAT_MAP_EXPLORATION:
                    this.UpdateResultInfo_MapExploration();
                    break;
                case CombatType.COMBAT_MAP_GUARDIAN:
                    this.UpdateResultInfo_MapGuardian();
                    break;
                case CombatType.COMBAT_COMPARE_NOTES:
                    this.UpdateResultInfo_CompareNotes();
                    break;
                case CombatType.COMBAT_LADDER:
                    this.UpdateResultInfo_Ladder();
                    break;
                case CombatType.COMBAT_ACTIVITY:
                    this.UpdateResultInfo_Activity();
                    break;
                case CombatType.COMBAT_REAL_PVP:
                    this.UpdateResultInfo_RealPvp();
                    break;
                case CombatType.COMBAT_CITY_RUINS:
                    this.UpdateResultInfo_CityRuins();
                    break;
                case CombatType.COMBAT_GUILD_BATTLE:
                    this.UpdateResultInfo_GuildFight();
                    break;
                case CombatType.COMBAT_AION_BATTLE:
                    this.UpdateResultInfo_EternalTower();
                    break;
                default:
                    this.UpdateResultInfo_Default();
                    break;
            }
            for (int i = 0; i < this.DisplaySequence.Count; i++)
            {
                this.DisplaySequence[i].gameObject.SetActive(false);
            }
            this.SetTeamRelationInfo();
        }

        /// <summary>
        /// Only on a win outside compare notes: rebuilds one row per teammate other than the local
        /// player. A row shows the relation score gained when the server listed that teammate, an
        /// add-friend button when not yet a friend, or the waiting notice otherwise.
        /// </summary>
        private void SetTeamRelationInfo()
        {
            if (!this.data.IsWin || this.data.m_CombatType == CombatType.COMBAT_COMPARE_NOTES)
            {
                return;
            }
            foreach (int playerId in this.m_RelationListTrans.Keys)
            {
                Transform itemTrans = this.m_RelationListTrans[playerId];
                if (null != itemTrans)
                {
                    DestroyObject(itemTrans.gameObject);
                }
            }
            this.m_RelationListTrans.Clear();
            for (int i = 0; i < QTeamData.Instance.TeamMemberList.Count; i++)
            {
                TeamPlayerDto member = (TeamPlayerDto)QTeamData.Instance.TeamMemberList[i];
                if (member != null && !QYPlayerInfoData.Instance.IsSelf(member.player_id))
                {
                    Transform item = ((GameObject)Instantiate(this.m_RelationPrefab.gameObject)).transform;
                    item.parent = this.m_RelationGrid.transform;
                    item.LocalNormalize();
                    item.name = member.player_id.ToString();
                    UILabel nameLabel_Comp = item.Find("Name").GetComponent<UILabel>();
                    nameLabel_Comp.text = member.name;
                    UISprite iconSprite_Comp = item.Find("Ico").GetComponent<UISprite>();
                    iconSprite_Comp.spriteName = "ele_icon20_" + member.profession;
                    Transform waitingLabel_Trans = item.Find("WaitingNoticed");
                    Transform scoreLabel_Trans = item.Find("Relation");
                    Transform btnFriend_Trans = item.Find("BtnFriend");
                    bool isInScoreList = false;
                    FriendRelationScoreDto mFriendRelation = null;
                    // Linear search of the server's relation scores; mFriendRelation keeps the
                    // last entry read even on a miss, so isInScoreList is what tells a real match.
                    for (int j = 0; j < this.data.m_GetCombatResultResponse.relation_score.Count; j++)
                    {
                        mFriendRelation = this.data.m_GetCombatResultResponse.relation_score[j];
                        if (member.player_id == mFriendRelation.player_id)
                        {
                            isInScoreList = true;
                            break;
                        }
                    }
                    if (isInScoreList && mFriendRelation != null)
                    {
                        scoreLabel_Trans.gameObject.SetActive(true);
                        waitingLabel_Trans.gameObject.SetActive(false);
                        btnFriend_Trans.gameObject.SetActive(false);
                        UILabel scoreLabel_Comp = scoreLabel_Trans.Find("Label").GetComponent<UILabel>();
                        if (!member.online)
                        {
                            scoreLabel_Comp.text = QLanguage.GetLangCustom("Friend_Relation_Offline");
                        }
                        else
                        {
                            // Today's cap is Para2 of this misc entry, and the overall cap is the
                            // NeedScore of the last RelationScoreCfg row. Reaching the overall cap
                            // takes precedence over the daily one, so only one limit note is
                            // added, e.g. add_score 5 at the cap shows "+5" plus the total-limit
                            // text.
                            MiscCfg misc = CfgManager.GetConfigById<MiscCfg>(0xdc8c1, false);
                            int todayLimit = int.Parse(misc.Para2);
                            string tipsTxt = "+" + mFriendRelation.add_score;
                            IList<CfgBase> mRelationCfg = CfgManager.GetConfig<RelationScoreCfg>();
                            RelationScoreCfg rSData = (RelationScoreCfg)mRelationCfg[mRelationCfg.Count - 1];
                            if (rSData.NeedScore == mFriendRelation.total_get)
                            {
                                tipsTxt += QLanguage.GetLangCustom("Friend_Relation_Total_Limit");
                            }
                            else if (mFriendRelation.today_get >= todayLimit)
                            {
                                tipsTxt += QLanguage.GetLangCustom("Friend_Relation_Today_Limit");
                            }
                            scoreLabel_Comp.text = tipsTxt;
                        }
                    }
                    else if (!QFriendData.Instance.IsInFriendList(member.player_id))
                    {
                        btnFriend_Trans.gameObject.SetActive(true);
                        scoreLabel_Trans.gameObject.SetActive(false);
                        waitingLabel_Trans.gameObject.SetActive(false);
                        UIEventListener.Get(btnFriend_Trans.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnAddFriendByTeam);
                    }
                    else
                    {
                        btnFriend_Trans.gameObject.SetActive(false);
                        scoreLabel_Trans.gameObject.SetActive(false);
                        waitingLabel_Trans.gameObject.SetActive(true);
                    }
                    item.gameObject.SetActive(true);
                    // Indexed by player id; a repeated id replaces the earlier entry.
                    this.m_RelationListTrans[member.player_id] = item;
                }
            }
            this.m_RelationGrid.repositionNow = true;
        }

        /// <summary>
        /// Real PVP lists every player's rewards: one cloned row per player with head, name, level,
        /// an add-friend button for others not already friends, an info button, and one icon per
        /// common reward.
        /// </summary>
        private void UpdateResultInfo_RealPvp()
        {
            this.SetUiResultTitle(this.IsWin);
            this.RealPvp.gameObject.SetActive(true);
            RealPVPCombatResultDto dto = this.data.m_GetCombatResultResponse.real_pvp_combat_result;
            for (int i = 0; i < dto.player_rewards.Count; i++)
            {
                RealPVPPlayerRewardDto playerDto = dto.player_rewards[i];
                Transform playerItem = ((GameObject)Instantiate(this.RealPvpPlayerItemTemplate.gameObject)).transform;
                playerItem.gameObject.SetActive(true);
                playerItem.parent = this.RealPvpGrid.transform;
                playerItem.LocalNormalize();
                UISprite Ico_Sprite = playerItem.Find("Head/Icon").GetComponent<UISprite>();
                UILabel Name_Label = playerItem.Find("Head/Name").GetComponent<UILabel>();
                UILabel Level_Label = playerItem.Find("Head/Level").GetComponent<UILabel>();
                Transform BtnFriend_Trans = playerItem.Find("BtnFriend");
                Transform BtnGetInfo_Trans = playerItem.Find("BtnGetInfo");
                Transform CommonItems_Trans = playerItem.Find("Rewards");
                UIGrid CommonItemsGrid_Comp = CommonItems_Trans.GetComponent<UIGrid>();
                Transform CommonItemTemplate_Trans = CommonItems_Trans.Find("ItemTemplate");
                CommonItemTemplate_Trans.gameObject.SetActive(false);
                Transform VipItem = playerItem.Find("VipReward");
                VipItem.gameObject.SetActive(false);
                UILabel BtnFriend_Label = BtnFriend_Trans.Find("Label").GetComponent<UILabel>();
                BtnFriend_Label.text = QLanguage.GetLangWithSpace("Result_FocusOn", 1);
                UILabel BtnGetInfo_Label = BtnGetInfo_Trans.Find("Label").GetComponent<UILabel>();
                BtnGetInfo_Label.text = QLanguage.GetLangWithSpace("Chat_UI_Btn_GetInfo", 1);
                ProfessionCfg professionCfg = CfgManager.GetConfigById<ProfessionCfg>(playerDto.profession, false);
                Ico_Sprite.atlas = QUIManager.Instance.GetUIAtlas("atlas_role_icon");
                Ico_Sprite.spriteName = professionCfg.GetIconByEquip(playerDto.cloth_id).ToString();
                Name_Label.text = playerDto.name;
                Level_Label.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + playerDto.level;
                // The index suffix lets OnClick_BtnFriend and OnClick_BtnGetInfo read it back with
                // GetIntFromStringEnding, e.g. "BtnFriend_2" maps to player_rewards[2].
                BtnFriend_Trans.name = "BtnFriend_" + i;
                BtnGetInfo_Trans.name = "BtnGetInfo_" + i;
                UIEventListener.Get(BtnFriend_Trans.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnFriend);
                UIEventListener.Get(BtnGetInfo_Trans.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnGetInfo);
                BtnFriend_Trans.gameObject.SetActive(!QYPlayerInfoData.Instance.IsSelf(playerDto.player_id) && !QFriendData.Instance.IsInFriendList(playerDto.player_id));
                for (int j = 0; j < playerDto.common_rewards.Count; j++)
                {
                    DropDto item2 = playerDto.common_rewards[j];
                    Transform commonItem = ((GameObject)Instantiate(CommonItemTemplate_Trans.gameObject)).transform;
                    commonItem.gameObject.SetActive(true);
                    // The name ends in the reward's config id, which OnClick_RealPvpReward reads
                    // back to open the goods tips.
                    commonItem.name = NAME_REWARD_GROUP + item2.cfg_id;
                    commonItem.parent = CommonItems_Trans;
                    commonItem.LocalNormalize();
                    QGoodsIconParamStruct iconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(item2.cfg_id, null);
                    QCommon.SetCommonItemSprite(commonItem, iconParam, item2.count, false);
                    UIEventListener.Get(commonItem.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_RealPvpReward);
                }
                CommonItemsGrid_Comp.repositionNow = true;
            }
            this.RealPvpGrid.repositionNow = true;
            // Real PVP sets its close state right away, since it has no reward icon tween to wait
            // for.
            this.CloseResultUiByDiffType();
        }

        private void OnClick_BtnFriend(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            RealPVPPlayerRewardDto dto = this.data.m_GetCombatResultResponse.real_pvp_combat_result.player_rewards[index];
            QFriendData.Instance.RequestAddFriend(dto.player_id);
        }

        private void OnClick_BtnAddFriendByTeam(GameObject obj)
        {
            // The row was named with the teammate's player id in SetTeamRelationInfo, so the
            // button's parent name gives the id.
            int playerId = int.Parse(obj.transform.parent.name);
            for (int i = 0; i < QTeamData.Instance.TeamMemberList.Count; i++)
            {
                TeamPlayerDto item = (TeamPlayerDto)QTeamData.Instance.TeamMemberList[i];
                if (playerId == item.player_id)
                {
                    break;
                }
            }
            // Remembered so AddFriend_Handler knows which row's button to hide when the add-friend
            // event arrives.
            this.AddPlayerId = playerId;
            QFriendData.Instance.RequestAddFriend(playerId);
        }

        /// <summary>
        /// Reacts to every Friend_AddOne event by hiding the add button on the row of the last
        /// requested teammate; nothing happens when that id has no row.
        /// </summary>
        private void AddFriend_Handler(object param)
        {
            Transform btnFriend_Trans;
            if (this.m_RelationListTrans.TryGetValue(this.AddPlayerId, out btnFriend_Trans) && null != btnFriend_Trans)
            {
                btnFriend_Trans.Find("BtnFriend").gameObject.SetActive(false);
            }
        }

        private void OnClick_BtnGetInfo(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            RealPVPPlayerRewardDto dto = this.data.m_GetCombatResultResponse.real_pvp_combat_result.player_rewards[index];
            QPlayerInfoData.Instance.RequestQueryOtherPlayerInfo(dto.player_id);
        }

        private void OnClick_RealPvpReward(GameObject obj)
        {
            int cfgId = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(cfgId, false, null, (int)QCommon.TipsType.NORMAL);
        }

        /// <summary>
        /// Hard chapters go through the card-pick flow; normal chapters show the star rating with
        /// the default rewards, passing true so the stars stay visible.
        /// </summary>
        private void UpdateResultInfo_ChapterLevel()
        {
            if (this.IsWin)
            {
                ChapterLevelCombatResultDto chapterDto = this.data.m_GetCombatResultResponse.chapter_level_combat_result;
                if (QSelectLevelData.Instance.isHard)
                {
                    this.UpdateResultWin_ChapterLevel(chapterDto);
                }
                else
                {
                    this.DisplayStars(chapterDto.star);
                    this.UpdateResultWin_Default(true);
                }
            }
            else
            {
                this.UpdateResultLose();
            }
        }

        private void UpdateResultInfo_MapExploration()
        {
            if (this.IsWin)
            {
                this.UpdateResultWin_MapExploration();
            }
            else
            {
                this.UpdateResultLose();
            }
        }

        private void UpdateResultInfo_MapGuardian()
        {
            if (this.IsWin)
            {
                this.UpdateResultWin_MapGuardian(this.data.m_GetCombatResultResponse.map_guardian_combat_result);
            }
            else
            {
                this.UpdateResultLose();
            }
        }

        /// <summary>
        /// Shows the ladder credit line, runs the default display (NeedShowRewards blocks reward
        /// icons for ladder), and records whether this challenge was won.
        /// </summary>
        private void UpdateResultInfo_Ladder()
        {
            this.ShowPVPCredits(true, QPVPLadderArenaData.Instance.rewardCredits);
            this.UpdateResultInfo_Default();
            QPVPLadderArenaData.Instance.lastChallengeWon = this.IsWin;
        }

        private void UpdateResultInfo_Activity()
        {
            int total = QActivityData.Instance.GetBattleCount(QActivityData.Instance.curSelectedDetail);
            // A sweep activity shows the swept wave count instead of the combat win count, as
            // "score/total".
            this.ShowWinCount(true, this.data.IsSweepActivity ? QActivityData.Instance.sweepWaveCount : this.data.winCount, total);
            this.UpdateResultInfo_Default();
        }

        /// <summary>
        /// Against another player, city ruins shows its own panel with key and HP notes instead of
        /// the win or lose panels; otherwise the default display is used.
        /// </summary>
        private void UpdateResultInfo_CityRuins()
        {
            if (QYGlobalData.Instance.IsOpponentPlayer())
            {
                this.m_CityRuinsTrans.gameObject.SetActive(true);
                this.SetUiResultTitle(this.IsWin);
                this.ShowStarsOrNot(false);
                string keyLabel = string.Empty;
                string hpLabel = string.Empty;
                if (this.IsWin)
                {
                    int keyCount = QCityRuinsData.Instance.GetKeyCountInBag();
                    keyLabel = QLanguage.GetLangCustom("CityRuins_Win_Key");
                    keyLabel = keyLabel.Replace("%1", this.data.m_ChangeCrKey.ToString());
                    int maxKeyCfgId = 570004;
                    MiscCfg maxKeyCfg = CfgManager.GetConfigById<MiscCfg>(maxKeyCfgId, false);
                    // The key cap is Para1 of this misc entry; at or above it the note about the
                    // maximum key count is appended.
                    int maxKeyCount = int.Parse(maxKeyCfg.Para1);
                    if (keyCount >= maxKeyCount)
                    {
                        keyLabel += QLanguage.GetLangCustom("CityRuins_Max_Key_Count");
                    }
                    hpLabel = QLanguage.GetLangCustom("CityRuins_Hp_Need_Recover");
                    hpLabel = hpLabel.Replace("%1", this.data.m_GetCombatResultResponse.city_ruins_result.left_hp_percent + "%");
                }
                else
                {
                    if (this.data.m_ChangeCrKey < 0)
                    {
                        keyLabel = QLanguage.GetLangCustom("CityRuins_Lose_Key");
                        // A negative key change is a loss of keys, shown as a positive number,
                        // e.g. -2 becomes "2".
                        keyLabel = keyLabel.Replace("%1", (this.data.m_ChangeCrKey * -1).ToString());
                    }
                    if (this.data.m_GetCombatResultResponse.city_ruins_result.should_go_down)
                    {
                        keyLabel += QLanguage.GetLangCustom("CityRuins_Should_Go_Down");
                    }
                    hpLabel = QLanguage.GetLangCustom("CityRuins_Hp_Recover_Max");
                }
                this.m_CityRuinsKeyDesc.text = keyLabel;
                this.m_CityRuinsHpDesc.text = hpLabel;
                // Queued so Update reveals the panel; the two calls after it hide both the win and
                // lose panels that SetUiResultTitle may have shown.
                this.DisplaySequence.Add(this.m_CityRuinsTrans);
                this.ShowWinTrans(false);
                this.ShowLoseItemList(false);
            }
            else
            {
                this.UpdateResultInfo_Default();
            }
        }

        /// <summary>
        /// Guild fight shows one line: %1 is the points for a win or a loss and %2 the sum of
        /// system and bought tokens, e.g. 3 and 2 give "5". The panel is shown at once rather than
        /// through DisplaySequence.
        /// </summary>
        private void UpdateResultInfo_GuildFight()
        {
            this.m_GuildFightTrans.gameObject.SetActive(true);
            string guildFightStr;
            int sysToken = QResultData.Instance.m_GetCombatResultResponse.guild_fight_result.sys_token_num;
            int buyToken = QResultData.Instance.m_GetCombatResultResponse.guild_fight_result.buy_token_num;
            if (this.IsWin)
            {
                guildFightStr = QLanguage.GetLangCustom("GuildFight_Win_Desc");
                guildFightStr = guildFightStr.Replace("%1", QGuildFightData.Instance.ADD_POINT_WIN.ToString());
            }
            else
            {
                guildFightStr = QLanguage.GetLangCustom("GuildFight_Lose_Desc");
                guildFightStr = guildFightStr.Replace("%1", QGuildFightData.Instance.ADD_POINT_LOSE.ToString());
            }
            guildFightStr = guildFightStr.Replace("%2", (sysToken + buyToken).ToString());
            this.m_GuildFightDesc.text = guildFightStr;
            this.SetUiResultTitle(this.IsWin);
            this.ShowStarsOrNot(false);
            this.ShowWinTrans(false);
            this.ShowLoseItemList(false);
        }

        /// <summary>
        /// Team leaders or solo players get a rechallenge button and, below the top floor, a
        /// next-floor button, both cloned from OK and centered in a row with it. On a win they also
        /// see the three star conditions with rewards; others get the default or lose display.
        /// </summary>
        private void UpdateResultInfo_EternalTower()
        {
            if (QTeamData.Instance.IsTeamLeaderOrNoTeam())
            {
                List<Transform> mBtnList = new List<Transform>
                {
                    this.m_BtnOK.transform
                };
                Transform next = ((GameObject)Instantiate(this.m_BtnOK.gameObject)).transform;
                next.GetComponent<UIImageButton>().isEnabled = true;
                next.parent = this.m_BtnOK.transform.parent;
                next.LocalNormalize();
                next.position = this.m_BtnOK.transform.position;
                next.name = "BtnRechallenge";
                next.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Rechallenge");
                UIEventListener.Get(next.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnRechallenge);
                mBtnList.Add(next.transform);
                int curFloor = this.GetEternalTowerFloor();
                // The next-floor button appears only while the current floor is below the server's
                // max_floor.
                if (curFloor < this.data.m_GetCombatResultResponse.eternal_combat_result.max_floor)
                {
                    Transform nextFloor = ((GameObject)Instantiate(this.m_BtnOK.gameObject)).transform;
                    nextFloor.GetComponent<UIImageButton>().isEnabled = true;
                    nextFloor.parent = this.m_BtnOK.transform.parent;
                    nextFloor.position = this.m_BtnOK.transform.position;
                    nextFloor.LocalNormalize();
                    nextFloor.name = "BtnNextFloor";
                    nextFloor.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Next_Floor");
                    UIEventListener.Get(nextFloor.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnNextFloor);
                    mBtnList.Add(nextFloor.gameObject.transform);
                }
                int offset = 100;
                int iconWidth = this.m_BtnOK.transform.GetComponent<UISprite>().width;
                // Button positions are centered around OK's original position, using OK's sprite
                // width and a gap of 100 between buttons.
                Vector3[] posArr = QCommon.GetAlignCenterPos_Horizontal(this.m_BtnOK.transform.localPosition, mBtnList.Count, iconWidth, offset);
                for (int i = 0; i < mBtnList.Count; i++)
                {
                    mBtnList[i].localPosition = posArr[i];
                }
                if (this.IsWin)
                {
                    EternalCombatResultDto eternalCombatResult = this.data.m_GetCombatResultResponse.eternal_combat_result;
                    EternalTowerCfg towerCfg = CfgManager.GetConfigById<EternalTowerCfg>(this.data.m_EternalTowerCfgId, false);
                    string[] rewardArr = new string[]
                    {
                        towerCfg.Reward1,
                        towerCfg.Reward2,
                        towerCfg.Reward3
                    };
                    string[] descArr = new string[]
                    {
                        QLanguage.GetLang(LangConfig.ETERNALTOWER_STAR1CONDITIONDESC, towerCfg.Id),
                        QLanguage.GetLang(LangConfig.ETERNALTOWER_STAR2CONDITIONDESC, towerCfg.Id),
                        QLanguage.GetLang(LangConfig.ETERNALTOWER_STAR3CONDITIONDESC, towerCfg.Id)
                    };
                    Transform itemTemplateTrans = this.mEternalTowerTrans.Find("ItemPrefab");
                    itemTemplateTrans.gameObject.SetActive(false);
                    bool isAddSunEffect = false;
                    UIGrid rootItemGrid = this.mEternalTowerTrans.GetComponent<UIGrid>();
                    for (int j = 0; j < rewardArr.Length; j++)
                    {
                        // Each reward string is a ';' list of id and count pairs, so "a;n;b;m"
                        // gives two items; an odd last field is ignored by the halving below, and
                        // a field that fails to parse leaves 0.
                        string[] tempItemArr = rewardArr[j].Split(new char[]
                        {
                            ';'
                        });
                        // stars is read at positions 0 to 2, one per reward line, and its value
                        // chooses how the line is shown in the switch below.
                        int starFlag = eternalCombatResult.stars[j];
                        Transform itemTemplate = ((GameObject)Instantiate(itemTemplateTrans.gameObject)).transform;
                        itemTemplate.parent = itemTemplateTrans.parent;
                        itemTemplate.LocalNormalize();
                        itemTemplate.gameObject.SetActive(true);
                        Transform starImgTrans = itemTemplate.Find("Star");
                        Transform starBgTrans = starImgTrans.Find("Bg");
                        UILabel descLabel = itemTemplate.Find("Desc").GetComponent<UILabel>();
                        descLabel.text = descArr[j];
                        Transform currGetTrans = itemTemplate.Find("CurrGet");
                        Transform breathLightTrans = itemTemplate.Find("BreathLight");
                        breathLightTrans.gameObject.SetActive(false);
                        Transform receiveHintTrans = itemTemplate.Find("RewardRecved");
                        Transform rewardGridTrans = itemTemplate.Find("Rewards");
                        UIGrid itemGrid = itemTemplate.Find("Rewards").GetComponent<UIGrid>();
                        Transform itemTemTrans = itemGrid.transform.Find("ItemTemplate");
                        itemTemTrans.gameObject.SetActive(false);
                        int itemLen = tempItemArr.Length / 2;
                        for (int n = 0; n < itemLen; n++)
                        {
                            Transform newItemTemplateTrans = ((GameObject)Instantiate(itemTemTrans.gameObject)).transform;
                            newItemTemplateTrans.parent = itemTemTrans.parent;
                            newItemTemplateTrans.LocalNormalize();
                            newItemTemplateTrans.gameObject.SetActive(true);
                            int itemId = 0;
                            int.TryParse(tempItemArr[2 * n], out itemId);
                            int itemCount = 0;
                            int.TryParse(tempItemArr[2 * n + 1], out itemCount);
                            newItemTemplateTrans.name = itemId.ToString();
                            QGoodsIconParamStruct qGoodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(itemId, null);
                            QCommon.SetCommonItemSprite(newItemTemplateTrans, qGoodsIconParam, itemCount, false);
                            UIEventListener.Get(newItemTemplateTrans.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_RealPvpReward);
                            // Items on a line with star state 0 are greyed out.
                            if (starFlag == 0)
                            {
                                QCommon.SetBtnGrey(newItemTemplateTrans, true);
                            }
                        }
                        itemGrid.repositionNow = true;
                        // State 0 shows the greyed rewards with no star; state 1 shows the
                        // received hint instead of the rewards; state 2 shows the rewards with the
                        // current-gain marker, the star and a light sweep effect, and marks the
                        // sound for later.
                        switch (starFlag)
                        {
                            case 0:
                                receiveHintTrans.gameObject.SetActive(false);
                                rewardGridTrans.gameObject.SetActive(true);
                                currGetTrans.gameObject.SetActive(false);
                                starBgTrans.gameObject.SetActive(false);
                                descLabel.SetGrey(true);
                                break;
                            case 1:
                                receiveHintTrans.gameObject.SetActive(true);
                                rewardGridTrans.gameObject.SetActive(false);
                                currGetTrans.gameObject.SetActive(false);
                                starBgTrans.gameObject.SetActive(true);
                                descLabel.SetGrey(false);
                                break;
                            case 2:
                                isAddSunEffect = true;
                                receiveHintTrans.gameObject.SetActive(false);
                                rewardGridTrans.gameObject.SetActive(true);
                                currGetTrans.gameObject.SetActive(true);
                                starBgTrans.gameObject.SetActive(true);
                                descLabel.SetGrey(false);
                                QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_UI_Result_saoguang_01", QFxType.UI, starImgTrans, Vector3.zero, Quaternion.identity, false, 0f);
                                if (fxInfo != null && fxInfo.fxObject != null)
                                {
                                    Transform fxTrans = fxInfo.fxObject.transform;
                                    fxTrans.position = starImgTrans.position;
                                    fxTrans.localScale = Vector3.one;
                                }
                                break;
                        }
                    }
                    rootItemGrid.repositionNow = true;
                    this.mEternalTowerTrans.gameObject.SetActive(true);
                    // The sound plays only when some line had state 2 and the server sent exactly
                    // three star states.
                    if (isAddSunEffect && eternalCombatResult.stars.Count == 3)
                    {
                        QSoundManager.Instance.PlaySfx(12802, 1f, false, true);
                    }
                    this.SetUiResultTitle(this.IsWin);
                    this.ShowStarsOrNot(false);
                    this.ShowWinTrans(false);
                    this.ShowLoseItemList(!this.IsWin);
                    // When the server flags a limit reward, its extra window opens on top of this
                    // screen.
                    if (eternalCombatResult.is_limit_reward)
                    {
                        this.ShowEternalLimitRewardUi();
                    }
                }
                else
                {
                    this.UpdateResultLose();
                }
            }
            else if (this.IsWin)
            {
                this.UpdateResultInfo_Default();
            }
            else
            {
                this.UpdateResultLose();
            }
        }

        /// <summary>
        /// Opens the limit reward window and sends it the current tower config id; CB_Close removes
        /// this window by name.
        /// </summary>
        private void ShowEternalLimitRewardUi()
        {
            QUIManager.Instance.CreateUI("UI_EternalTowerLimitReward");

            QEventCenter.Instance.SendEvent(QEventType.EVENT_ETERNAL_TOWER_LIMIT_REWARD, data.m_EternalTowerCfgId);
        }

        private void UpdateResultInfo_Default()
        {
            if (this.IsWin)
            {
                this.UpdateResultWin_Default(false);
            }
            else
            {
                this.UpdateResultLose();
            }
        }

        /// <summary>
        /// Compare notes shows only the title with no stars, and sets its close state at once.
        /// </summary>
        private void UpdateResultInfo_CompareNotes()
        {
            this.SetUiResultTitle(this.IsWin);
            this.ShowStarsOrNot(false);
            this.CloseResultUiByDiffType();
        }

        /// <summary>
        /// Hard chapter win: shows stars and the gold, essence and exp totals minus the amount the
        /// server gave through the picked card, then lays out star+2 face-down cards. OK is
        /// disabled until a card is picked.
        /// </summary>
        private void UpdateResultWin_ChapterLevel(ChapterLevelCombatResultDto dto)
        {
            this.SetUiResultTitle(true);
            this.ShowStarsOrNot(true);
            int gold;
            int essence;
            int exp;
            this.GetDropCommonItem(this.data.Drops, out gold, out essence, out exp);
            int yellowCardGold = 0;
            int yellowCardEssence = 0;
            int yellowCardExp = 0;
            // Ids 3, 2 and 1 are gold, essence and exp, the same mapping GetDropCommonItem uses;
            // e.g. gold 500 with item_cfg_id 3 and item_count 100 shows 400, keeping the card's
            // share for the card.
            if (dto.item_cfg_id == 3)
            {
                yellowCardGold = dto.item_count;
            }
            else if (dto.item_cfg_id == 2)
            {
                yellowCardEssence = dto.item_count;
            }
            else if (dto.item_cfg_id == 1)
            {
                yellowCardExp = dto.item_count;
            }
            int goldLabel = gold - yellowCardGold;
            int essenceLabel = essence - yellowCardEssence;
            int expLabel = exp - yellowCardExp;
            this.SetCommonItem(goldLabel, essenceLabel, expLabel);
            // PickUpCardStart_Handler enables the button once a card is chosen.
            this.m_BtnOK.isEnabled = false;
            int star = dto.star;
            this.DisplayStars(star);
            if (this.NeedShowCards())
            {
                this.DisplayCard(star);
            }
            else
            {
                this.ShowRewards(this.m_DropItem);
            }
        }

        private void UpdateResultWin_MapExploration()
        {
            this.SetUiResultTitle(true);
            this.ShowStarsOrNot(false);
            int gold;
            int essence;
            int exp;
            this.GetDropCommonItem(this.data.Drops, out gold, out essence, out exp);
            this.SetCommonItem(gold, essence, exp);
            this.ShowRewards(this.m_DropItem);
        }

        private void UpdateResultWin_MapGuardian(MapGuardianCombatResultDto dto)
        {
            this.SetUiResultTitle(true);
            this.ShowStarsOrNot(false);
            int gold;
            int essence;
            int exp;
            this.GetDropCommonItem(this.data.Drops, out gold, out essence, out exp);
            this.SetCommonItem(gold, essence, exp);
            this.DisplayStars(dto.star);
            this.ShowRewards(this.m_DropItem);
        }

        /// <summary>
        /// Default win display: title, optional stars, currency labels and reward icons. Hunts also
        /// queue the captain badge for the team leader and the hunt badge while the hunt is
        /// unfinished; advanced PVP shows its score panel.
        /// </summary>
        private void UpdateResultWin_Default(bool showStar = false)
        {
            this.SetUiResultTitle(this.IsWin);
            this.ShowStarsOrNot(showStar);
            int gold;
            int essence;
            int exp;
            this.GetDropCommonItem(this.data.Drops, out gold, out essence, out exp);
            this.SetCommonItem(gold, essence, exp);
            this.ShowRewards(this.m_DropItem);
            if (this.data.m_CombatType == CombatType.COMBAT_HUNT && QTeamData.Instance.IsTeamLeader())
            {
                this.DisplaySequence.Add(this.m_CaptainAdd);
            }
            if (this.data.m_CombatType == CombatType.COMBAT_HUNT && !QHuntData.Instance.IsHuntFinish())
            {
                this.DisplaySequence.Add(this.m_HuntAdd);
            }
            if (this.data.m_CombatType == CombatType.COMBAT_ADVANCED_PVP)
            {
                this.setAdvancedCombatInfo();
            }
        }

        /// <summary>
        /// Only ladder results skip the reward icons.
        /// </summary>
        private bool NeedShowRewards()
        {
            bool result = true;
            CombatType combatType = this.data.m_CombatType;
            if (combatType == CombatType.COMBAT_LADDER)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Advanced PVP panel: limits the lose scroll view's clip height to 260 (the w of NGUI's
        /// base clip region), then sets the flag sprite and score by PVP status and result. A
        /// missing misc entry leaves the score text unchanged.
        /// </summary>
        private void setAdvancedCombatInfo()
        {
            Vector4 advectedCilpRegion = this.m_LoseScrollView.baseClipRegion;
            advectedCilpRegion.w = 260f;
            this.m_LoseScrollView.baseClipRegion = advectedCilpRegion;
            MiscCfg miscCfg;
            switch (QAdvancedPVPData.Instance.PvpStatus)
            {
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_ALL_COMBAT:
                    if (this.IsWin)
                    {
                        this.mFlagUISprite.spriteName = "AdvancedPVP_ui_027";
                        miscCfg = CfgManager.GetConfigById<MiscCfg>(290020, false);
                        if (miscCfg != null)
                        {
                            this.mScore.text = "+" + miscCfg.Para1;
                        }
                    }
                    else
                    {
                        this.mFlagUISprite.spriteName = "AdvancedPVP_ui_025";
                        miscCfg = CfgManager.GetConfigById<MiscCfg>(290021, false);
                        if (miscCfg != null)
                        {
                            this.mScore.text = "+" + miscCfg.Para1;
                        }
                    }
                    break;
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1:
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1_MATCH_END:
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_2:
                    miscCfg = CfgManager.GetConfigById<MiscCfg>(290017, false);
                    if (miscCfg != null)
                    {
                        this.mFlagUISprite.spriteName = "AdvancedPVP_ui_024";
                        if (this.IsWin)
                        {
                            this.mScore.text = "+" + miscCfg.Para1;
                        }
                        else
                        {
                            this.mScore.text = "+" + miscCfg.Para2;
                        }
                    }
                    break;
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_2:
                case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_3:
                    if (this.IsWin)
                    {
                        this.mFlagUISprite.spriteName = "AdvancedPVP_ui_024";
                        // A win at this stage shows a localized text instead of a score.
                        this.mScore.text = QLanguage.GetLangCustom("Advanced_4_To_2");
                    }
                    else
                    {
                        this.mFlagUISprite.spriteName = "AdvancedPVP_ui_026";
                        miscCfg = CfgManager.GetConfigById<MiscCfg>(290019, false);
                        if (miscCfg != null)
                        {
                            this.mScore.text = "+" + miscCfg.Para1;
                        }
                    }
                    break;
                default:
                    if (this.IsWin)
                    {
                        this.mFlagUISprite.spriteName = "AdvancedPVP_ui_027";
                        miscCfg = CfgManager.GetConfigById<MiscCfg>(290020, false);
                        if (miscCfg != null)
                        {
                            this.mScore.text = "+" + miscCfg.Para1;
                        }
                    }
                    else
                    {
                        this.mFlagUISprite.spriteName = "AdvancedPVP_ui_025";
                        miscCfg = CfgManager.GetConfigById<MiscCfg>(290021, false);
                        if (miscCfg != null)
                        {
                            this.mScore.text = "+" + miscCfg.Para1;
                        }
                    }
                    break;
            }
            this.mAdvanceRewards.gameObject.SetActive(true);
        }

        /// <summary>
        /// Loss display: lose title, help entries for the player's level, and the close state right
        /// away. Virtual battles also show their drops on the win panel and hide the help list.
        /// </summary>
        private void UpdateResultLose()
        {
            this.SetUiResultTitle(false);
            this.ShowLoseItemList(QYPlayerInfoData.Instance.Level);
            this.CloseResultUiByDiffType();
            if (this.data.m_CombatType == CombatType.COMBAT_ADVANCED_PVP)
            {
                this.setAdvancedCombatInfo();
            }
            else if (this.data.m_CombatType == CombatType.COMBAT_VIRTUAL_BATTLE)
            {
                this.ShowStarsOrNot(false);
                int gold;
                int essence;
                int exp;
                this.GetDropCommonItem(this.data.Drops, out gold, out essence, out exp);
                this.SetCommonItem(gold, essence, exp);
                this.ShowRewards(this.m_DropItem);
                this.ShowLoseItemList(false);
                this.ShowWinTrans(true);
            }
        }

        private void ShowWinTrans(bool show)
        {
            this.m_Win.gameObject.SetActive(show);
        }

        private void ShowLoseItemList(bool show)
        {
            this.m_Lose.gameObject.SetActive(show);
        }

        /// <summary>
        /// Sets the title sprite and streamer tint (white on win, black on loss); compare notes and
        /// real PVP keep both the win and lose panels as they are.
        /// </summary>
        private void SetUiResultTitle(bool win)
        {
            if (this.ShowWinOrLose())
            {
                this.ShowWinTrans(win);
                this.ShowLoseItemList(!win);
            }
            if (win)
            {
                this.m_Title.spriteName = "result_ui_108";
                this.m_CommonStreamer1.color = Color.white;
                this.m_CommonStreamer2.color = Color.white;
            }
            else
            {
                this.m_Title.spriteName = "result_ui_109";
                this.m_CommonStreamer1.color = Color.black;
                this.m_CommonStreamer2.color = Color.black;
            }
            // Resizes the title to the new sprite's native size, since the two sprites can differ.
            this.m_Title.MakePixelPerfect();
        }

        private bool ShowWinOrLose()
        {
            bool show = true;
            CombatType combatType = this.data.m_CombatType;
            if (combatType == CombatType.COMBAT_COMPARE_NOTES || combatType == CombatType.COMBAT_REAL_PVP)
            {
                show = false;
            }
            return show;
        }

        /// <summary>
        /// Stars and the reward caption share a place: showing one hides the other, and the caption
        /// is queued for reveal when the stars are off.
        /// </summary>
        private void ShowStarsOrNot(bool show)
        {
            this.m_Stars.gameObject.SetActive(show);
            this.m_LabelBg.gameObject.SetActive(!show);
            if (!show)
            {
                this.DisplaySequence.Add(this.m_LabelBg);
            }
        }

        private void ShowWinCount(bool show, int score, int total)
        {
            // Writes "score/total" after the localized prefix.
            this.m_PlainText.text = QLanguage.GetLangCustom("Activity_Winning_Score") + score + "/" + total;
            this.m_PlainText.gameObject.SetActive(show);
        }

        private void ShowPVPCredits(bool show, int credits)
        {
            this.m_PlainText1.text = QLanguage.GetLangCustom("PVP_UI_Ladder_Credit") + credits;
            this.m_PlainText1.gameObject.SetActive(show);
        }

        /// <summary>
        /// Splits drops into the three currencies (1 exp, 3 gold, 2 essence) and the rest. A
        /// repeated currency id keeps the last count rather than a sum, and negative ids are
        /// dropped. E.g. [{1,50},{3,200},{1001,1}] gives exp 50, gold 200 and m_DropItem
        /// [{1001,1}].
        /// </summary>
        private void GetDropCommonItem(List<QDropParam> dropList, out int gold, out int essence, out int exp)
        {
            exp = 0;
            gold = 0;
            essence = 0;
            if (dropList == null)
            {
                // A null list returns zero totals and leaves m_DropItem as it was.
                return;
            }
            List<QDropParam> largeItemList = new List<QDropParam>();
            for (int i = 0; i < dropList.Count; i++)
            {
                QDropParam item = dropList[i];
                if (item.ConfigId == 1)
                {
                    exp = item.Count;
                }
                else if (item.ConfigId == 3)
                {
                    gold = item.Count;
                }
                else if (item.ConfigId == 2)
                {
                    essence = item.Count;
                }
                else if (item.ConfigId >= 0)
                {
                    largeItemList.Add(item);
                }
            }
            this.m_DropItem.Clear();
            for (int j = 0; j < largeItemList.Count; j++)
            {
                this.m_DropItem.Add(largeItemList[j]);
            }
        }

        /// <summary>
        /// Queues the labels gold, essence, exp, which is the order Update reveals them and adds
        /// the refresh effect.
        /// </summary>
        private void SetCommonItem(int gold, int essence, int exp)
        {
            this.m_Gold.text = gold.ToString();
            this.DisplaySequence.Add(this.m_Gold.transform);
            this.m_Essence.text = essence.ToString();
            this.DisplaySequence.Add(this.m_Essence.transform);
            this.m_Exp.text = exp.ToString();
            this.DisplaySequence.Add(this.m_Exp.transform);
        }

        /// <summary>
        /// Creates one hidden icon per drop at scale 1.5 on a centered row with 34 between icons;
        /// StartTweenScale later reveals each and scales it to 1. Names end in the drop index so
        /// clicks can find the drop, and each icon's name, count and quality go to the chat lists.
        /// </summary>
        private void ShowRewards(List<QDropParam> dto_list)
        {
            if (!this.NeedShowRewards())
            {
                return;
            }
            this.m_RewardsItemCount = dto_list.Count;
            if (this.m_RewardsItemCount == 0)
            {
                return;
            }
            this.m_RewardItemGroup = new Transform[this.m_RewardsItemCount];
            int space = 34;
            int iconW = this.Prefab_RewardListItem.GetComponent<UISprite>().width;
            Vector3 startPos = this.Prefab_RewardListItem.localPosition;
            // Positions are worked out for every drop, so a suppressed key slot leaves its place
            // in the row empty.
            Vector3[] pos = QCommon.GetAlignCenterPos_Horizontal(startPos, this.m_RewardsItemCount, iconW, space);
            for (int i = 0; i < this.m_RewardsItemCount; i++)
            {
                int itemCfgId = dto_list[i].ConfigId;
                // In city ruins the key drop is not shown when the key count did not rise.
                if (this.data.m_CombatType == CombatType.COMBAT_CITY_RUINS && QCityRuinsData.Instance.CityRuinsKeyId == itemCfgId && this.data.m_ChangeCrKey <= 0)
                {
                    this.m_RewardItemGroup[i] = null;
                }
                else
                {
                    Transform item = ((GameObject)Instantiate(this.Prefab_RewardListItem.gameObject)).transform;
                    this.m_RewardItemGroup[i] = item;
                    item.parent = this.m_Rewards;
                    item.localPosition = pos[i];
                    item.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    item.localRotation = Quaternion.identity;
                    item.gameObject.layer = this.m_Rewards.gameObject.layer;
                    item.gameObject.SetActive(false);
                    item.name = NAME_REWARD_GROUP + i;
                    UILabel countLabel = item.Find("Count").GetComponent<UILabel>();
                    if (QCityRuinsData.Instance.CityRuinsKeyId == itemCfgId)
                    {
                        // The key icon shows a count only when more than one key was gained.
                        if (this.data.m_ChangeCrKey > 1)
                        {
                            countLabel.gameObject.SetActive(true);
                            countLabel.text = this.data.m_ChangeCrKey.ToString();
                        }
                        else
                        {
                            countLabel.gameObject.SetActive(false);
                        }
                    }
                    QGoodsIconParamStruct qGoodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(itemCfgId, null);
                    QCommon.SetCommonItemSprite(item, qGoodsIconParam, dto_list[i].Count, false);
                    this.list_reward_Name.Add(qGoodsIconParam.Name);
                    this.list_reward_Count.Add(dto_list[i].Count);
                    this.list_Quality.Add(qGoodsIconParam.Quality);
                    UIEventListener.Get(item.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnRewardItemTips);
                }
            }
        }

        /// <summary>
        /// Builds one system-channel chat line listing the currency amounts and items just gained;
        /// nothing is sent when both lists are empty.
        /// </summary>
        private void Reward_SendSelfMessage()
        {
            string[] sItemIconName = new string[]
            {
                "icon3",
                "icon2",
                "icon5",
                "icon1",
                "icon6",
                "icon12",
                "icon4"
            };
            string[] sItemDes = new string[]
            {
                "Common_Gold",
                "Common_Essence",
                "Common_Red_Diamond",
                "Common_Exp",
                "Common_ARENA_POINT",
                "Common_Glory",
                "Common_Blue_Diamond"
            };
            List<string> sgoldNum = new List<string>();
            StringBuilder sb = new StringBuilder();
            // Icon sprite names are matched in array order to pick description keys; list_gold[j]
            // is later paired with sgoldNum[j] by position, so values and matched descriptions
            // must come in the same order.
            for (int i = 0; i < sItemIconName.Length; i++)
            {
                if (this.list_goldName.Contains(sItemIconName[i]))
                {
                    sgoldNum.Add(sItemDes[i]);
                }
            }
            if (this.list_gold.Count > 0)
            {
                sb.Append(QLanguage.GetLangCustom("Result_AddItem_Tips"));
                for (int j = 0; j < this.list_gold.Count; j++)
                {
                    sb.Append(QLanguage.GetLangCustom("Result_AddItem_Tips_Goods").Replace("%1", this.list_gold[j]) + QCommon.GetQualitySixTeenColor(4) + QLanguage.GetLangCustom(sgoldNum[j]));
                    string sSeparate = string.Empty;
                    // A separator is added only between entries, never after the last one.
                    if (j < this.list_gold.Count - 1)
                    {
                        sSeparate = QLanguage.GetLangCustom("Result_Separate");
                    }
                    sb.Append(sSeparate);
                }
            }
            if (this.list_reward_Name.Count > 0)
            {
                // Joins onto the currency part with a separator, or opens with the heading when
                // there were no currencies.
                sb.Append(this.list_gold.Count > 0 ? QLanguage.GetLangCustom("Result_Separate") : QLanguage.GetLangCustom("Result_AddItem_Tips"));
                for (int k = 0; k < this.list_reward_Name.Count; k++)
                {
                    string format = null;
                    if (this.list_reward_Name[k] == sItemIconName[k])
                    {
                        format = QLanguage.GetLangCustom("Result_AddItem_Tips_Goods");
                    }
                    else
                    {
                        format = QLanguage.GetLangCustom("Result_AddItem_Tips_Goods") + QLanguage.GetLangCustom("Result_Number");
                    }
                    sb.Append(format.Replace("%1", this.list_reward_Count[k].ToString()));
                    sb.Append(QCommon.GetQualitySixTeenColor(this.list_Quality[k]) + this.list_reward_Name[k]);
                    string sSeparate2 = string.Empty;
                    if (k < this.list_reward_Name.Count - 1)
                    {
                        sSeparate2 = QLanguage.GetLangCustom("Result_Separate");
                    }
                    sb.Append(sSeparate2);
                }
            }
            if (sb.Length > 0)
            {
                QChatService.Instance.SendSelfMessage(ChannelType.CHANNEL_SYSTEM, sb.ToString(), -1, string.Empty, -1, null, null, 0f);
            }
        }

        /// <summary>
        /// Chapter sweep: shows stars, splits the totals into per-round shares, shows round 0 and
        /// lets Update step the rest every half second.
        /// </summary>
        private void UpdateResultInfo_ChapterLevelSweep()
        {
            this.SetUiResultTitle(true);
            this.ShowStarsOrNot(true);
            this.GetRoundItem(this.data.Drops);
            this.m_ShowSweepReward = true;
            this.ShowSweepRewards();
        }

        /// <summary>
        /// Splits each total evenly by integer division, with the last round taking what is left,
        /// e.g. gold 1000 over 3 rounds gives 333, 333, 334. Also refreshes m_DropItem for the
        /// icons shown after the last round.
        /// </summary>
        private void GetRoundItem(List<QDropParam> drop_list)
        {
            int gold = 0;
            int essence = 0;
            int exp = 0;
            this.GetDropCommonItem(drop_list, out gold, out essence, out exp);
            int round = this.data.m_iSweepRound;
            this.m_RoundGold = new int[round];
            this.m_RoundEssence = new int[round];
            this.m_RoundExp = new int[round];
            int restGold = gold;
            int restEssence = essence;
            int restExp = exp;
            for (int i = 0; i < round; i++)
            {
                if (i == round - 1)
                {
                    this.m_RoundGold[i] = restGold;
                    this.m_RoundEssence[i] = restEssence;
                    this.m_RoundExp[i] = restExp;
                }
                else
                {
                    this.m_RoundGold[i] = gold / round;
                    restGold -= this.m_RoundGold[i];
                    this.m_RoundEssence[i] = essence / round;
                    restEssence -= this.m_RoundEssence[i];
                    this.m_RoundExp[i] = exp / round;
                    restExp -= this.m_RoundExp[i];
                }
            }
        }

        /// <summary>
        /// Round 0 shows its share, later rounds show the running total with the round's share in
        /// brackets, and index m_iSweepRound shows the final total. With 333, 333, 334: "333",
        /// "333(+333)", "666(+334)", then "1000".
        /// </summary>
        private void ShowSweepRewards()
        {
            if (this.m_RoundIndex == 0)
            {
                this.m_Gold.text = this.m_RoundGold[this.m_RoundIndex].ToString();
                this.m_Essence.text = this.m_RoundEssence[this.m_RoundIndex].ToString();
                this.m_Exp.text = this.m_RoundExp[this.m_RoundIndex].ToString();
            }
            else if (this.m_RoundIndex == this.data.m_iSweepRound)
            {
                this.m_Gold.text = this.m_AddedGold.ToString();
                this.m_Essence.text = this.m_AddedEssence.ToString();
                this.m_Exp.text = this.m_AddedExp.ToString();
            }
            else
            {
                this.m_Gold.text = string.Concat(new object[]
                {
                    this.m_AddedGold,
                    "(+",
                    this.m_RoundGold[this.m_RoundIndex],
                    ")"
                });
                this.m_Essence.text = string.Concat(new object[]
                {
                    this.m_AddedEssence,
                    "(+",
                    this.m_RoundEssence[this.m_RoundIndex],
                    ")"
                });
                this.m_Exp.text = string.Concat(new object[]
                {
                    this.m_AddedExp,
                    "(+",
                    this.m_RoundExp[this.m_RoundIndex],
                    ")"
                });
            }
            // The running total grows only for real rounds; the final step just shows it.
            if (this.m_RoundIndex < this.data.m_iSweepRound)
            {
                this.m_AddedGold += this.m_RoundGold[this.m_RoundIndex];
                this.m_AddedEssence += this.m_RoundEssence[this.m_RoundIndex];
                this.m_AddedExp += this.m_RoundExp[this.m_RoundIndex];
            }
        }

        /// <summary>
        /// Uses the first AbilityEnhanceCfg row whose inclusive level range holds RoleLevel and
        /// makes one clickable help entry per ';' id; no matching row means no entries.
        /// </summary>
        private void ShowLoseItemList(int RoleLevel)
        {
            this.sItemId = null;
            IList<CfgBase> abilityEnhanceCfgs = CfgManager.GetConfig<AbilityEnhanceCfg>();
            for (int i = 0; i < abilityEnhanceCfgs.Count; i++)
            {
                AbilityEnhanceCfg cfg = (AbilityEnhanceCfg)abilityEnhanceCfgs[i];
                if (RoleLevel >= cfg.LevelStart && RoleLevel <= cfg.LevelEnd)
                {
                    this.sItemId = cfg.FunctionId.Split(new char[]
                    {
                        ';'
                    });
                    break;
                }
            }
            this.m_LoseItemCount = ((this.sItemId == null) ? 0 : this.sItemId.Length);
            if (this.m_LoseItemCount == 0)
            {
                return;
            }
            this.m_RewardItemGroup = new Transform[this.m_LoseItemCount];
            this.m_LoseItemIco = new Transform[this.m_LoseItemCount];
            for (int j = 0; j < this.m_LoseItemCount; j++)
            {
                GameObject item = (GameObject)Instantiate(this.Prefab_LoseListItem.gameObject);
                item.name = j.ToString();
                item.transform.parent = this.m_LoseGrid;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                item.SetActive(true);
                if (this.sItemId != null)
                {
                    // The misc entry id is 120000 plus the function id; OnClick_LoseItem uses the
                    // same offset for the panel to open.
                    MiscCfg cfg2 = CfgManager.GetConfigById<MiscCfg>(120000 + int.Parse(this.sItemId[j]), false);
                    UILabel name = item.transform.Find("Name").GetComponent<UILabel>();
                    name.text = QLanguage.GetLang(LangConfig.MISC_DESC, cfg2.Id);
                    UILabel detail = item.transform.Find("Detail").GetComponent<UILabel>();
                    detail.text = QLanguage.GetLang(LangConfig.MISC_DESC1, cfg2.Id);
                    this.m_LoseItemIco[j] = item.transform.Find("Ico");
                    // Renamed so each icon has a distinct name; SetCloseTypeStatusAfter greys
                    // these icons during the countdown.
                    this.m_LoseItemIco[j].name = NAME_REWARD_GROUP + j;
                    UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(this.OnClick_LoseItem);
                    this.m_LoseItemIco[j].GetComponent<UISprite>().spriteName = cfg2.ClientPara1;
                }
            }
            this.m_LoseGrid.GetComponent<UIGrid>().repositionNow = true;
        }

        /// <summary>
        /// The item's name is its index into sItemId; the panel id is stored for opening after the
        /// scene change, and the help flag sends Confirm_ChapterLevel to a scene change.
        /// </summary>
        private void OnClick_LoseItem(GameObject obj)
        {
            int index = int.Parse(obj.name);
            QYGlobalData.Instance.WillOpenPanelId = int.Parse(this.sItemId[index]) + 120000;
            this.IsHelpBtnPress = true;
            if (this.data.m_CombatType == CombatType.COMBAT_AION_BATTLE)
            {
                QYGlobalData.Instance.cacheUIName = null;
            }
            this.CloseResultUi();
        }

        /// <summary>
        /// Reads the currency labels back as numbers to record the gains for the chat message, then
        /// stops both result sounds and closes. A label that is not a plain number (such as
        /// "333(+333)") throws inside Convert.ToInt32; the catch logs it and skips the message, and
        /// the close still runs.
        /// </summary>
        private void OnClick_BtnOK(GameObject obj)
        {
            if (!string.IsNullOrEmpty(this.m_Gold.text))
            {
                try
                {
                    if (!string.IsNullOrEmpty(this.m_Gold.text) && Convert.ToInt32(this.m_Gold.text) > 0)
                    {
                        this.list_gold.Add(this.m_Gold.text);
                        this.list_goldName.Add(this.m_GoldSprite.spriteName);
                    }
                    if (!string.IsNullOrEmpty(this.m_Essence.text) && Convert.ToInt32(this.m_Essence.text) > 0)
                    {
                        this.list_gold.Add(this.m_Essence.text);
                        this.list_goldName.Add(this.m_EssenceSprite.spriteName);
                    }
                    if (!string.IsNullOrEmpty(this.m_Exp.text) && Convert.ToInt32(this.m_Exp.text) > 0)
                    {
                        this.list_gold.Add(this.m_Exp.text);
                        this.list_goldName.Add(this.m_ExpSprite.spriteName);
                    }
                    this.Reward_SendSelfMessage();
                }
                catch (Exception e)
                {
                    Debug.LogError("Exception: " + e);
                }
            }
            QSoundManager.Instance.StopSfx(0x191);
            QSoundManager.Instance.StopSfx(0x192);
            this.CloseResultUi();
        }

        private void CloseByTeamLeader_Handler(object obj)
        {
            this.CloseResultUi();
        }

        /// <summary>
        /// Queues a guild reward badge for the three reward values that have sprites and hides it
        /// for any other value; also queues the equipped auxiliary pet's result sprite when the
        /// server reports a pet reward.
        /// </summary>
        private void OnUpdataRewardStatus()
        {
            if (this.data.m_GetCombatResultResponse != null)
            {
                if (this.data.m_GetCombatResultResponse.guild_team_reward == 230022)
                {
                    this.m_GuildAdd.spriteName = "result_ui_404";
                    this.DisplaySequence.Add(this.m_GuildAdd.transform);
                }
                else if (this.data.m_GetCombatResultResponse.guild_team_reward == 230021)
                {
                    this.m_GuildAdd.spriteName = "result_ui_405";
                    this.DisplaySequence.Add(this.m_GuildAdd.transform);
                }
                else if (this.data.m_GetCombatResultResponse.guild_team_reward == 1)
                {
                    this.m_GuildAdd.spriteName = "result_ui_422";
                    this.DisplaySequence.Add(this.m_GuildAdd.transform);
                }
                else
                {
                    this.m_GuildAdd.gameObject.SetActive(false);
                }
                if (this.data.m_GetCombatResultResponse.auxiliary_pet_reward)
                {
                    // Finds the equipped auxiliary pet in the bag by the id on the player info.
                    QBagFashionItem item = QYBagData.Instance.GetAuxiliaryPetInBag(QYPlayerInfoData.Instance.PlayerInfo.auxiliary_pet_id);
                    AuxiliaryPetDto dto = (AuxiliaryPetDto)item.dto;
                    AuxiliaryPetCfg petCfg = CfgManager.GetConfigById<AuxiliaryPetCfg>(dto.cfg_id, false);
                    this.m_AuxPetAdd.spriteName = petCfg.ResultUi;
                    this.DisplaySequence.Add(this.m_AuxPetAdd.transform);
                }
            }
        }

        /// <summary>
        /// Close state before the reveal: map exploration and compare notes hide OK; other modes
        /// show OK, disabled, only outside a team. Hard chapter wins hide OK and show the card-pick
        /// tip instead.
        /// </summary>
        private void SetCloseTypeStatus()
        {
            switch (this.data.m_CombatType)
            {
                case CombatType.COMBAT_MAP_EXPLORATION:
                case CombatType.COMBAT_COMPARE_NOTES:
                    this.SetCloseTypeStatusBefore(false);
                    break;
                default:
                    this.SetCloseTypeStatusBefore(!QTeamData.Instance.IsInTeam());
                    break;
            }
        }

        /// <summary>
        /// Close state after the reveal: real PVP and chapter levels enable OK; the listed modes
        /// start the countdown; other modes pick by team membership. Losses, real PVP and compare
        /// notes reach this at once, and other wins reach it when StartTweenScale finishes.
        /// </summary>
        private void CloseResultUiByDiffType()
        {
            switch (this.data.m_CombatType)
            {
                case CombatType.COMBAT_REAL_PVP:
                case CombatType.COMBAT_CHAPTER_LEVEL:
                    this.SetCloseTypeStatusAfter(true);
                    break;
                case CombatType.COMBAT_MAP_EXPLORATION:
                case CombatType.COMBAT_COMPARE_NOTES:
                case CombatType.COMBAT_TREASURE_MAP:
                case CombatType.COMBAT_HUNT:
                case CombatType.COMBAT_CITY_RUINS:
                case CombatType.COMBAT_GUILD_BATTLE:
                    this.SetCloseTypeStatusAfter(false);
                    break;
                default:
                    this.SetNormalCloseTypeStatusAfter();
                    break;
            }
        }

        private void SetNormalCloseTypeStatusAfter()
        {
            if (QTeamData.Instance.IsInTeam())
            {
                this.SetCloseTypeStatusAfter(false);
            }
            else
            {
                this.SetCloseTypeStatusAfter(true);
            }
        }

        private void SetCloseTypeStatusBefore(bool show_btn_ok)
        {
            this.m_CloseUiTips.gameObject.SetActive(false);
            if (show_btn_ok)
            {
                this.m_BtnOK.gameObject.SetActive(true);
                this.m_BtnOK.isEnabled = false;
            }
            else
            {
                this.m_BtnOK.gameObject.SetActive(false);
            }
            if (this.NeedShowCards() && this.IsWin)
            {
                this.m_BtnOK.gameObject.SetActive(false);
                this.m_DescTips.text = QLanguage.GetLangCustom("Result_Select_Card");
                this.m_DescTips.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// true enables OK and hides the countdown text but does not activate a hidden button.
        /// false hides OK, starts the countdown and, after a loss, disables the help icons.
        /// </summary>
        private void SetCloseTypeStatusAfter(bool show_btn_ok)
        {
            if (null == this.m_CloseUiTips || null == this.m_BtnOK)
            {
                return;
            }
            if (show_btn_ok)
            {
                this.m_CloseUiTips.gameObject.SetActive(false);
                this.m_BtnOK.isEnabled = true;
            }
            else
            {
                this.m_CloseUiTips.gameObject.SetActive(true);
                this.m_BtnOK.gameObject.SetActive(false);
                this.AutoCloseInSomeSec();
                if (!this.IsWin)
                {
                    for (int i = 0; i < this.m_LoseItemCount; i++)
                    {
                        QCommon.SetBtnEnabled(this.m_LoseItemIco[i], false);
                    }
                }
            }
        }

        /// <summary>
        /// Update starts counting once the flag is set; the text is reset from the current count.
        /// </summary>
        private void AutoCloseInSomeSec()
        {
            this.m_AutoClose = true;
            this.m_CloseUiTips.text = this.m_CloseUiCountDown + QLanguage.GetLangCustom("Result_Close_Ui_Tips1");
        }

        /// <summary>
        /// Hides the screen, which also stops Update and so any countdown. Sweeps close at once
        /// (sweep activities first request the activity record); other results send the avatar jump
        /// stop event and run CB_Close after a one-shot one-second timer.
        /// </summary>
        private void CloseResultUi()
        {
            base.gameObject.SetActive(false);
            if (this.data.m_bChapterSweep || this.data.IsSweepActivity)
            {
                if (this.data.IsSweepActivity)
                {
                    QActivityData.Instance.RequestActivityRecord(null);
                }
                this.CB_Close(null);
            }
            else
            {
                QEventCenter.Instance.SendEvent(QEventType.AvatarJump_StopTestJump, 1f);
                QEventCenter.Instance.SendTimerHandlerEvent(0x411, new QEventCenter.Event_Handler(this.CB_Close), null, 1f, 1);
            }
        }

        /// <summary>
        /// Runs once: picks the next scene or UI by combat type, with the default scene change for
        /// anything not handled, then clears the sweep flags, releases the wing and hero, removes
        /// the close timer and both result UIs.
        /// </summary>
        private void CB_Close(object param)
        {
            if (this.first)
            {
                bool tryOpenChapterList = true;
                this.first = false;
                if (this.data.m_CombatType == CombatType.COMBAT_CHAPTER_LEVEL)
                {
                    tryOpenChapterList = false;
                    this.Confirm_ChapterLevel();
                }
                else if (this.data.m_CombatType == CombatType.COMBAT_ADVANCED_PVP)
                {
                    tryOpenChapterList = false;
                    QSceneManager.Instance.ChangeScene(0x10, -1);
                }
                else if (this.data.m_CombatType == CombatType.COMBAT_CITY_RUINS)
                {
                    // Leaving city ruins, or a closed event, returns to the scene; a server
                    // request to go down enters the next layer instead.
                    if (QCityRuinsData.Instance.isInExiting || !QCityRuinsData.Instance.IsOpen)
                    {
                        tryOpenChapterList = false;
                        QCityRuinsData.Instance.isInExiting = false;
                        QSceneManager.Instance.ChangeScene(SceneType.BJCBoss, -1, 0);
                    }
                    else if (this.data.m_GetCombatResultResponse.city_ruins_result.should_go_down)
                    {
                        tryOpenChapterList = false;
                        QCityRuinsData.Instance.EnterCityRuinsLayer(1);
                    }
                }
                else if (this.data.m_CombatType == CombatType.COMBAT_GUILD_BATTLE)
                {
                    if (!QGuildFightData.Instance.IsOpen || QGuildFightData.Instance.GuildFightState == 6)
                    {
                        tryOpenChapterList = false;
                        QSceneManager.Instance.ChangeScene(SceneType.BJCBoss, -1, 0);
                    }
                }
                else if (this.data.m_CombatType == CombatType.COMBAT_ACTIVITY && this.data.IsSweepActivity)
                {
                    tryOpenChapterList = false;
                    QUIManager.Instance.RemoveUIByName("UI_Result");
                }
                if (tryOpenChapterList)
                {
                    this.Confirm_Default();
                }
                // Cleared only after routing, because Confirm_ChapterLevel reads m_bChapterSweep.
                this.data.IsSweepActivity = false;
                this.data.m_bChapterSweep = false;
                this.ReleaseWing();
                if (this.actorBase != null)
                {
                    QActorManager.Instance.ReleaseActor(this.actorBase, false);
                    this.actorBase = null;
                }
                QEventCenter.Instance.RemoveTimerEvent(0x411);
                QUIManager.Instance.RemoveUIByName("UI_Result");
                QUIManager.Instance.RemoveUIByName("UI_EternalTowerLimitReward");
            }
        }

        /// <summary>
        /// Always asks for a fresh chapter list; after a normal chapter fight it reopens the
        /// chapter UI when solo without a help click, and otherwise changes scene. Sweeps only
        /// refresh the list.
        /// </summary>
        private void Confirm_ChapterLevel()
        {
            QSelectLevelData.Instance.RequestGetChapterList();
            if (!this.data.m_bChapterSweep)
            {
                if (!this.IsHelpBtnPress && !QTeamData.Instance.IsInTeam())
                {
                    QGameModeManager.Instance.OpenUI(FunctionId.CHAPTER, EScene.All);
                }
                else
                {
                    QSceneManager.Instance.ChangeScene(SceneType.BJCBoss, -1, -1);
                }
            }
        }

        private void Confirm_Default()
        {
            // A won hunt uses the scene change with the extra 0 argument; every other case uses
            // the shorter call.
            if (this.data.m_CombatType == CombatType.COMBAT_HUNT && this.data.IsWin)
            {
                QSceneManager.Instance.ChangeScene(SceneType.BJCBoss, -1, 0);
            }
            else
            {
                QSceneManager.Instance.ChangeScene(SceneType.BJCBoss, -1);
            }
        }

        /// <summary>
        /// Lights stars with an index below starNum and dims the rest, queueing all three for
        /// reveal; e.g. starNum 2 lights stars 0 and 1 and dims star 2.
        /// </summary>
        private void DisplayStars(int starNum)
        {
            for (int i = 0; i < this.m_ImgStar.Length; i++)
            {
                this.m_ImgStar[i].spriteName = ((i >= starNum) ? "result_ui_412" : "result_ui_411");
                this.DisplaySequence.Add(this.m_ImgStar[i].transform);
            }
        }

        /// <summary>
        /// Waits delay seconds, then acts on every card: type 0 turns each over, type 1 registers
        /// each card's events and plays its pre-select effect.
        /// </summary>
        private IEnumerator DelayTime(float delay, int type)
        {
            yield return new WaitForSeconds(delay);
            switch (type)
            {
                case 0:
                    for (int j = 0; j < this.m_RewardCardGroup.Length; j++)
                    {
                        this.m_RewardCardGroup[j].GetComponent<QTurnOverCardController>().TurnOverCard();
                    }
                    break;
                case 1:
                    for (int i = 0; i < this.m_RewardCardGroup.Length; i++)
                    {
                        QTurnOverCardController ctrller = this.m_RewardCardGroup[i].GetComponent<QTurnOverCardController>();
                        ctrller.RegisterEvent();
                        ctrller.PlayPreSelectEffect();
                    }
                    break;
            }
        }

        /// <summary>
        /// The effect is parented under the effect node and then moved to the title's world
        /// position.
        /// </summary>
        private void PlaySunEffect()
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_UI_Result_UE01", QFxType.UI, this.effectTrans, Vector3.zero, Quaternion.identity, false, 0f);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform fxTrans = fxInfo.fxObject.transform;
                fxTrans.position = this.WinTitle.position;
            }
        }

        private void PlayFazhenEffect()
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_UI_Result_UE02", QFxType.UI, this.effectTrans, Vector3.zero, Quaternion.identity, false, 0f);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform fxTrans = fxInfo.fxObject.transform;
                fxTrans.position = this.FazhenPos.position;
            }
        }

        /// <summary>
        /// Reveals reward icons one at a time: each scale tween's finish callback calls this again,
        /// null slots are stepped over at once, and past the last icon (or with none) it sets the
        /// close state. The index moves on before the callback is attached so the next call takes
        /// the next slot.
        /// </summary>
        private void StartTweenScale()
        {
            if (this.m_RewardsItemCount == 0 || this.m_TweenIndex >= this.m_RewardsItemCount)
            {
                this.CloseResultUiByDiffType();
                return;
            }
            if (null != this.m_RewardItemGroup[this.m_TweenIndex])
            {
                this.m_RewardItemGroup[this.m_TweenIndex].gameObject.SetActive(true);
                UITweener component = TweenScale.Begin(this.m_RewardItemGroup[this.m_TweenIndex].gameObject, this.m_TweenDuration, Vector3.one);
                this.m_TweenIndex++;
                component.AddOnFinished(new EventDelegate(new EventDelegate.Callback(this.StartTweenScale)));
            }
            else
            {
                this.m_TweenIndex++;
                this.StartTweenScale();
            }
        }

        /// <summary>
        /// Places a UI effect on a currency label as it appears.
        /// </summary>
        private void CreateRefreshEffect(Transform parent)
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_UI_PetResult", QFxType.UI, parent, Vector3.zero, Quaternion.identity, true, 2f);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform fxTrans = fxInfo.fxObject.transform;
                fxTrans.position = parent.position;
            }
        }

        /// <summary>
        /// Only the gold, essence and exp labels get the refresh effect during the reveal.
        /// </summary>
        private bool ShowDisplayEffect(Transform trans)
        {
            if (this.m_Gold.transform == trans || this.m_Essence.transform == trans || this.m_Exp.transform == trans)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Three timers share this frame update: the reveal queue, the auto-close countdown and the
        /// sweep round steps.
        /// </summary>
        private void Update()
        {
            if (this.displayIndex < this.DisplaySequence.Count)
            {
                // The first entry waits half a second and later ones a tenth; after the last one
                // ShowItemOrCards runs, and it may queue more entries that continue here.
                float at = (this.displayIndex == 0) ? 0.5f : 0.1f;
                this.duration_sequence += Time.deltaTime;
                if (this.duration_sequence >= at)
                {
                    this.DisplaySequence[this.displayIndex].gameObject.SetActive(true);
                    if (this.ShowDisplayEffect(this.DisplaySequence[this.displayIndex]))
                    {
                        this.CreateRefreshEffect(this.DisplaySequence[this.displayIndex].transform);
                    }
                    this.displayIndex++;
                    this.duration_sequence = 0f;
                    if (this.displayIndex >= this.DisplaySequence.Count)
                    {
                        this.ShowItemOrCards();
                    }
                }
            }
            if (this.m_AutoClose)
            {
                float dt = Time.deltaTime;
                this.current_count += dt;
                // A step needs more than a second built up; at zero the screen closes and the
                // count goes back to 3 for a later use.
                if (this.current_count > 1f)
                {
                    this.current_count = 0f;
                    this.m_CloseUiCountDown--;
                    this.m_CloseUiTips.text = this.m_CloseUiCountDown + QLanguage.GetLangCustom("Result_Close_Ui_Tips1");
                    if (this.m_CloseUiCountDown <= 0)
                    {
                        this.m_AutoClose = false;
                        this.CloseResultUi();
                        this.m_CloseUiCountDown = 3;
                    }
                }
            }
            if (this.m_ShowSweepReward)
            {
                float dt2 = Time.deltaTime;
                this.current_count += dt2;
                // After the last round the sweep stops, shows the reward icons, starts their tween
                // and enables OK.
                if (this.m_RoundIndex >= this.data.m_iSweepRound)
                {
                    this.m_ShowSweepReward = false;
                    this.m_RoundIndex = 0;
                    this.ShowRewards(this.m_DropItem);
                    this.ShowItemOrCards();
                    this.SetCloseTypeStatusAfter(true);
                }
                else if (this.current_count > 0.5f)
                {
                    this.current_count = 0f;
                    this.m_RoundIndex++;
                    this.ShowSweepRewards();
                }
            }
        }

        /// <summary>
        /// Hard chapters run in two passes: the first queues the cards so Update reveals them and
        /// sets the flag; when that reveal ends, the second clears the flag and starts the
        /// pre-select coroutine if the object is active. Hard sweeps and other results tween the
        /// reward icons, sweeps at 0.5 seconds each.
        /// </summary>
        private void ShowItemOrCards()
        {
            if (this.data.m_CombatType == CombatType.COMBAT_CHAPTER_LEVEL && QSelectLevelData.Instance.isHard)
            {
                if (this.m_bShowCardsAfterLevelup)
                {
                    this.m_bShowCardsAfterLevelup = false;
                    if (base.gameObject.activeInHierarchy)
                    {
                        base.StartCoroutine(this.DelayTime(0.01f, 1));
                    }
                }
                else if (this.data.m_bChapterSweep)
                {
                    this.m_TweenDuration = 0.5f;
                    this.StartTweenScale();
                }
                else
                {
                    for (int i = 0; i < this.m_RewardsCardCount; i++)
                    {
                        this.DisplaySequence.Add(this.m_RewardCardGroup[i]);
                    }
                    this.m_bShowCardsAfterLevelup = true;
                }
            }
            else
            {
                this.StartTweenScale();
            }
        }

        /// <summary>
        /// The icon name's trailing number indexes m_DropItem; pets and pet spirits are looked up
        /// by instance id for their own tips, and other items open the common goods tips with the
        /// drop's DTO.
        /// </summary>
        private void OnClick_BtnRewardItemTips(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            QConfigType configType = QCommon.GetConfigTypeByCfgId(this.m_DropItem[index].ConfigId);
            PetDto petDto;
            PetSpiritDto petSpiritDto;
            switch (configType)
            {
                case QConfigType.PET:
                    petDto = QPetData.Instance.GetPetDtoByPetId(this.m_DropItem[index].Id);
                    QPetInfoTipsUIController.CreatePetTipsUi(petDto, OwnerType.Else, false);
                    break;
                case QConfigType.PET_SPIRIT:
                    petSpiritDto = QPetData.Instance.GetPetSpiritDtoById(this.m_DropItem[index].Id);
                    QUIManager.Instance.CreateCommonGoodsTips(petSpiritDto.cfg_id, false, petSpiritDto, (int)QCommon.TipsType.PET_SPIRIT);
                    break;
                default:
                    QUIManager.Instance.CreateCommonGoodsTips(this.m_DropItem[index].ConfigId, false, this.m_DropItem[index].Dto, (int)QCommon.TipsType.PET_SPIRIT);
                    break;
            }
        }

        private void ShowCardTips_Handler(object obj)
        {
            // The event parameter must be a boxed int config id.
            int cfgId = (int)obj;
            QUIManager.Instance.CreateCommonGoodsTips(cfgId, false, null, (int)QCommon.TipsType.NORMAL);
        }

        /// <summary>
        /// The event carries the picked card's index; the cards are reordered so that card holds
        /// the server's item, every face is filled, and OK is enabled and shown in place of the
        /// tip.
        /// </summary>
        private void PickUpCardStart_Handler(object param)
        {
            this.m_SelectedCardIndex = (int)param;
            this.ExchangeCardsInfo();
            this.ShowCardTransform();
            this.SetCloseTypeStatusAfter(true);
            this.m_BtnOK.gameObject.SetActive(true);
            this.m_DescTips.gameObject.SetActive(false);
        }

        private void DisplayCard(int starNum)
        {
            // One card more than the stars plus one, e.g. 3 stars give 5 cards, centered with a
            // gap of 8.
            this.m_RewardsCardCount = starNum + 2;
            this.GetChapterCardPossibleRewards();
            this.m_RewardCardGroup = new Transform[this.m_RewardsCardCount];
            int iconWidth = this.Prefab_RewardListCard.Find("Back").GetComponent<UISprite>().width;
            Vector3 startPos = this.Prefab_RewardListCard.localPosition;
            Vector3[] pos = QCommon.GetAlignCenterPos_Horizontal(startPos, this.m_RewardsCardCount, iconWidth, 8);
            for (int i = 0; i < this.m_RewardsCardCount; i++)
            {
                Transform card = ((GameObject)Instantiate(this.Prefab_RewardListCard.gameObject)).transform;
                card.name = "Card_" + i;
                card.parent = this.m_Rewards;
                card.localPosition = pos[i];
                card.localScale = Vector3.one;
                card.gameObject.SetActive(true);
                card.Find("Back").GetComponent<UISprite>().spriteName = CardBgName;
                card.Find("Front").GetComponent<UISprite>().spriteName = CardFrameName;
                this.DisplaySequence.Add(card);
                this.m_RewardCardGroup[i] = card;
            }
        }

        private void ShowCardTransform()
        {
            for (int i = 0; i < this.m_RewardsCardCount; i++)
            {
                Transform icon = this.m_RewardCardGroup[i].Find("Front/Icon");
                icon.name = NAME_REWARD_GROUP + this.m_PossibleCardsResult[i].ConfigId;
                QGoodsIconParamStruct qGoodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(this.m_PossibleCardsResult[i].ConfigId, null);
                int count = this.m_PossibleCardsResult[i].Count;
                QCommon.SetCommonItemSprite(icon, qGoodsIconParam, count, false);
            }
        }

        /// <summary>
        /// Fills one reward per card from the first slots of the chapter's drop pack. A slot holds
        /// either one id or a ';' list of ids per profession, picked by the player's profession
        /// index, or -1 when the list is too short. With no config the array is left unchanged.
        /// </summary>
        private void GetChapterCardPossibleRewards()
        {
            int dropCfgId = this.data.m_GetCombatResultResponse.chapter_level_combat_result.drop_cfg_id;
            ChapterLevelDroppackCfg cfg = CfgManager.GetConfigById<ChapterLevelDroppackCfg>(dropCfgId, false);
            if (cfg != null)
            {
                this.m_PossibleCardsResult = new QDropParam[this.m_RewardsCardCount];
                string[] itemIds = new string[]
                {
                    cfg.ItemId1,
                    cfg.ItemId2,
                    cfg.ItemId3,
                    cfg.ItemId4,
                    cfg.ItemId5
                };
                int[] itemCounts = new int[]
                {
                    cfg.ItemNum1,
                    cfg.ItemNum2,
                    cfg.ItemNum3,
                    cfg.ItemNum4,
                    cfg.ItemNum5
                };
                for (int i = 0; i < this.m_PossibleCardsResult.Length; i++)
                {
                    string[] sId = itemIds[i].Split(new char[]
                    {
                        ';'
                    });
                    if (sId.Length == 1)
                    {
                        this.m_PossibleCardsResult[i].ConfigId = int.Parse(itemIds[i]);
                        this.m_PossibleCardsResult[i].Count = itemCounts[i];
                    }
                    else
                    {
                        int profession = QCommon.GetProfessionIndexById(QYPlayerInfoData.Instance.ConfigId);
                        this.m_PossibleCardsResult[i].ConfigId = ((profession < sId.Length) ? int.Parse(sId[profession]) : -1);
                        this.m_PossibleCardsResult[i].Count = itemCounts[i];
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first card whose reward equals the server's item and swaps it with the picked
        /// card; e.g. server item on card 3 and pick 1 swaps cards 1 and 3. No match, or a match
        /// already on the picked card, leaves the order unchanged.
        /// </summary>
        private void ExchangeCardsInfo()
        {
            for (int i = 0; i < this.m_PossibleCardsResult.Length; i++)
            {
                if (this.data.m_GetCombatResultResponse.chapter_level_combat_result.item_cfg_id == this.m_PossibleCardsResult[i].ConfigId)
                {
                    if (i != this.m_SelectedCardIndex)
                    {
                        QDropParam param = this.m_PossibleCardsResult[i];
                        this.m_PossibleCardsResult[i] = this.CopyDropParam(this.m_PossibleCardsResult[this.m_SelectedCardIndex]);
                        this.m_PossibleCardsResult[this.m_SelectedCardIndex] = this.CopyDropParam(param);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Builds a new drop with the same config id, count and id for the swap.
        /// </summary>
        private QDropParam CopyDropParam(QDropParam src)
        {
            return new QDropParam
            {
                ConfigId = src.ConfigId,
                Count = src.Count,
                Id = src.Id
            };
        }

        /// <summary>
        /// Static entry for showing results: world boss fights get none. A timeout hides the panel,
        /// marks a loss and shows a popup whose OK calls CloseUI; otherwise the update event goes
        /// to UpdateResultInfo_Handler through the registration in RegisterEvent.
        /// </summary>
        public static void OpenResultUi(bool is_combat_timeout = false)
        {
            if (QResultData.Instance.m_CombatType == CombatType.COMBAT_WORLD_BOSS)
            {
                return;
            }
            QUIManager.UI_Instance instance = QUIManager.Instance.CreateUI("UI_Result");
            if (is_combat_timeout)
            {
                instance.objRoot.transform.Find("Panel").gameObject.SetActive(false);
                QResultUIController ui_Ctrl = instance.objRoot.GetComponent<QResultUIController>();
                ui_Ctrl.IsWin = false;
                QCommon.CreateCommonPopup(QLanguage.GetLangCustom("Combat_Timeout"), new List<string>
                {
                    QLanguage.GetLangCustom("Common_OK")
                }, new List<QCommonPopupUIController.Callback>
                {
                    new QCommonPopupUIController.Callback(ui_Ctrl.CloseUI)
                }, 0, null, null, false);
            }
            else
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_RESULT_UPDATE_INFO, null);
            }
        }

        /// <summary>
        /// Popup callback; goes straight to CB_Close, skipping CloseResultUi and its delay.
        /// </summary>
        private void CloseUI()
        {
            this.CB_Close(null);
        }

        /// <summary>
        /// Replaces any earlier hero with the player's own at PlayerPos, turned 180 degrees and
        /// scaled by 160, adds its wing, and plays the result animation. ResultAction is "A,B;C,D":
        /// the win uses A then B, the loss C then D, with the second started by a timer after the
        /// first's returned length.
        /// </summary>
        private void CreatePlayer()
        {
            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase, false);
                actorBase = null;
            }
            actorBase = QActorManager.Instance.CreateOwnHero(2, true, false);
            Transform playerTrans = actorBase.Instance.transform;
            playerTrans.name = "PlayerObj";
            playerTrans.parent = this.PlayerPos;
            playerTrans.LocalNormalize();
            playerTrans.localPosition = Vector3.zero;
            playerTrans.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            QGfxManager.Instance.AddHLEffect(playerTrans);
            float UIPlayerScale = 160f;
            QActorManager.Instance.ScaleActorWithFx(actorBase, UIPlayerScale);

            CreateWing(QYPlayerInfoData.Instance.PlayerInfo.public_info.wing_cfg, actorBase);

            ProfessionCfg ProfessionCfg = (ProfessionCfg)actorBase.Config;
            ProfessionRoleInfoCfg roleInfoCfg = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(ProfessionCfg.Id, false);
            if (roleInfoCfg.ResultAction != null)
            {
                string[] animInfoArr = roleInfoCfg.ResultAction.Split(new char[]
                {
                    ';'
                });
                if (animInfoArr.Length >= 2)
                {
                    string[] currAnimInfo = IsWin ? animInfoArr[0].Split(new char[]
                    {
                        ','
                    }) : animInfoArr[1].Split(new char[]
                    {
                        ','
                    });
                    float time = QCommon.PlayAnimation(actorBase, currAnimInfo[0], false, -1f, false);
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, new QEventCenter.Event_Handler(this.PlayAnimation), currAnimInfo[1], time, 1);
                }
            }
        }

        /// <summary>
        /// Plays the follow-up clip only if the hero has not been released in the meantime.
        /// </summary>
        private void PlayAnimation(object param)
        {
            string resultActionStr = (string)param;
            if (actorBase != null)
            {
                QCommon.PlayAnimation(actorBase, resultActionStr, false, -1f, false);
            }
        }

        /// <summary>
        /// Releases any earlier wing first; with no hero instance it logs a warning and adds none.
        /// </summary>
        private void CreateWing(int cfgID, ActorBase actor)
        {
            ReleaseWing();
            if (actor == null || actor.Instance == null)
            {
                Debug.LogWarning("Actor not found!");
                return;
            }
            _wingBase = QAuxiliaryEquipment.CreateWingOnUI(cfgID, actor.Instance.transform, (ProfessionCfg)actor.Config);
        }

        private void ReleaseWing()
        {
            if (_wingBase != null)
            {
                QActorManager.Instance.ReleaseActor(_wingBase, true);
                _wingBase = null;
            }
        }

        /// <summary>
        /// Cards appear only for hard chapter levels that are not sweeps.
        /// </summary>
        private bool NeedShowCards()
        {
            return this.data.m_CombatType == CombatType.COMBAT_CHAPTER_LEVEL && QSelectLevelData.Instance.isHard && !this.data.m_bChapterSweep;
        }

        /// <summary>
        /// Both tower buttons set the floor for the next battle and then close through the OK path;
        /// rechallenge keeps the current floor and next floor adds one.
        /// </summary>
        private void OnClick_BtnRechallenge(GameObject obj)
        {
            data.m_EternalTowerNextBattle = GetEternalTowerFloor();
            QYGlobalData.Instance.Et_MoveToFloor = data.m_EternalTowerNextBattle;
            OnClick_BtnOK(null);
        }

        private void OnClick_BtnNextFloor(GameObject obj)
        {
            data.m_EternalTowerNextBattle = GetEternalTowerFloor() + 1;
            QYGlobalData.Instance.Et_MoveToFloor = data.m_EternalTowerNextBattle;
            OnClick_BtnOK(null);
        }

        /// <summary>
        /// The floor is the tower config id modulo 10000, e.g. 30012 gives floor 12.
        /// </summary>
        private int GetEternalTowerFloor()
        {
            return data.m_EternalTowerCfgId % 10000;
        }

        /// <summary>
        /// Prefix for icon names whose trailing number (an index or a config id) is read back by
        /// GetIntFromStringEnding.
        /// </summary>
        private const string NAME_REWARD_GROUP = "Icon_";

        /// <summary>
        /// Hero shown on the result screen; released in CB_Close or when CreatePlayer replaces it.
        /// </summary>
        private ActorBase actorBase;

        /// <summary>
        /// Wing attached to the hero; released by ReleaseWing.
        /// </summary>
        private ActorBase _wingBase;
    }
}
