/*
 * Drives the real-time PVP lobby panel: it shows the player's level and combat power, the reward
 * list, the rules and the match controls, and it puts the player's hero, wing and current pet on
 * two stage positions. PreInit binds the shared QRealPVPData instance and builds the UI, and
 * PostInit asks for the PVP info. Server changes come back as QEventCenter events whose handlers
 * re-read `data` and toggle widgets. Button clicks often update `data` locally first and then send
 * a request. Model actors created here are held in fields and released in DoDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    public class QRealPVPUIController : QBaseController
    {

        /// <summary>
        /// Base model scale. It is applied to the hero directly and is the numerator of the pet's
        /// scale formula.
        /// </summary>
        private const float BASE_SCALE = 160;

        /// <summary>
        /// The pet shown most recently. It stays null until the first pet update, and it is what
        /// the pet-protect button opens.
        /// </summary>
        private PetDto CurrentFrontPet;

        /// <summary>
        /// Shared PVP state, set in PreInit. Every handler and Update read it.
        /// </summary>
        private QRealPVPData data;

        /// <summary>
        /// `data` must be assigned before InitUI, because InitUI runs InitData, which calls
        /// handlers that read `data`.
        /// </summary>
        protected override void PreInit()
        {
            data = QRealPVPData.Instance;
            InitUI();
        }

        /// <summary>
        /// Runs after PreInit, so the widgets the info handlers touch already exist when the reply
        /// events arrive.
        /// </summary>
        protected override void PostInit()
        {
            data.RequestGetRealPvpInfo();
        }

        /// <summary>
        /// Releases the wing before the hero it is attached to, then the pet. Each field is nulled
        /// so a second release cannot hit a stale actor.
        /// </summary>
        protected override void DoDestroy()
        {
            ReleaseWing();

            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase);
                actorBase = null;
            }

            if (petBase != null)
            {
                QActorManager.Instance.ReleaseActor(petBase);
                petBase = null;
            }
        }

        /// <summary>
        /// Each registration here has a matching UnregisterEvent entry with the same handler, so no
        /// handler outlives the panel.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.REAL_PVP_IN_MATCH_CHANGED,
                UpdateMatchState_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_REAL_PVP_UPDATE_MATCHED_PLAYER_COUNT,
                UpdateMatchedPlayerCount_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.REAL_PVP_INFO_CHANGED,
                UpdateRealPvpInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.REAL_PVP_LEFT_MATCH_COUNT_CHANGED,
                UpdateRealPvpLeftMatchCount_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_REAL_PVP_UPDATE_PET,
                UpdateRealPvpUpdatePet_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.UpdateCountdown,
                UpdateCountdown_Handler);


        }

        /// <summary>
        /// Mirrors RegisterEvent entry for entry. Any event added there must also be removed here.
        /// </summary>
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.REAL_PVP_IN_MATCH_CHANGED,
                UpdateMatchState_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_REAL_PVP_UPDATE_MATCHED_PLAYER_COUNT,
                UpdateMatchedPlayerCount_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.REAL_PVP_INFO_CHANGED,
                UpdateRealPvpInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.REAL_PVP_LEFT_MATCH_COUNT_CHANGED,
                UpdateRealPvpLeftMatchCount_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_REAL_PVP_UPDATE_PET,
                UpdateRealPvpUpdatePet_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.UpdateCountdown,
                UpdateCountdown_Handler);
        }


        #region Private Func

        // 按钮
        private Transform BtnClose;
        /// <summary>
        /// Shown instead of BtnClose while matching, but it is wired to the same close handler.
        /// </summary>
        private Transform BtnMin;

        // 左侧信息
        private UILabel Level;
        private UILabel FightValue;
        private Transform PosBack;
        private Transform PosFront;
        private Transform PosPlayer;
        private Transform PosPet;
        private Transform TouchPet;

        // 右侧界面信息
        private Transform BtnStartMatch;
        private Transform BtnCancelMatch;
        private Transform BtnNotOpen;
        private UILabel Rule;
        private UIGrid RewardGrid;
        private Transform TemplateItemPrefab;
        private Transform Match;
        private UILabel MatchedTime;
        private UILabel MatchedCountLabel;
        private Transform OpenState;
        private UILabel LeftMatchCount;
        /// <summary>
        /// Counts down to the close time while the mode is open.
        /// </summary>
        private QCountDownLabelController closeCountdownController;
        private Transform Countdown;
        private UILabel CountdownTitle;
        /// <summary>
        /// Counts down to the open time while the mode is closed.
        /// </summary>
        private QCountDownLabelController countdownController;

        /// <summary>
        /// Resolves every widget by its hierarchy path, wires clicks, then builds models and fills
        /// data. The order matters: CreatePlayer parents to PosPlayer and ShowFx parents to
        /// PosBack/PosFront, so those lookups must come first.
        /// </summary>
        private void InitUI()
        {
            var PanelTrans = transform.Find("Root/Panel");

            BtnClose = PanelTrans.Find("BtnClose");
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;

            BtnMin = PanelTrans.Find("BtnMin");
            UIEventListener.Get(BtnMin.gameObject).onClick = OnClick_BtnClose;

            var leftTrans = PanelTrans.Find("Left");

            Level = leftTrans.Find("Level").GetComponent<UILabel>();
            FightValue = leftTrans.Find("FightValue/Value").GetComponent<UILabel>();
            PosBack = leftTrans.Find("PosBack");
            PosFront = leftTrans.Find("PosFront");

            PosPlayer = leftTrans.Find("PosPlayer");
            // Both stands stay hidden until SetPlayerAndPetPos places them after the PVP info
            // arrives.
            PosPlayer.gameObject.SetActive(false);
            PosPet = leftTrans.Find("PosPet");
            PosPet.gameObject.SetActive(false);

            // The pet's touch area is a child of PosPet, so it moves with the pet when the
            // positions are swapped.
            TouchPet = PosPet.Find("TouchBg");
            UIEventListener.Get(TouchPet.gameObject).onClick = OnClick_TouchPet;


            var BtnSwap = leftTrans.Find("BtnSwap");
            UIEventListener.Get(BtnSwap.gameObject).onClick = OnClick_BtnSwap;

            var BtnPetProtect = leftTrans.Find("BtnPetProtect");
            UIEventListener.Get(BtnPetProtect.gameObject).onClick = OnClick_BtnPetProtect;
            BtnPetProtect.gameObject.SetActive(QPetData.Instance.IsPetProtectOpen());

            var rightTrans = PanelTrans.Find("Right");

            BtnStartMatch = rightTrans.Find("BtnStartMatch");
            UIEventListener.Get(BtnStartMatch.gameObject)
                .onClick = OnClick_BtnStartMatch;
            BtnCancelMatch = rightTrans.Find("BtnCancelMatch");
            UIEventListener.Get(BtnCancelMatch.gameObject)
                .onClick = OnClick_BtnCancelMatch;
            BtnNotOpen = rightTrans.Find("BtnNotOpen");

            var ruleTrans = rightTrans.Find("Rule");
            Rule = ruleTrans.Find("Desc").GetComponent<UILabel>();
            Rule.text = QLanguage.GetLangCustom("RealPVP_Rule");

            var TemplateReward = rightTrans.Find("Reward");
            RewardGrid = TemplateReward.Find("Grid").GetComponent<UIGrid>();
            TemplateItemPrefab = RewardGrid.transform.Find("TemplateItem");
            // Kept as a hidden template. DisplayReward clones it once per reward.
            TemplateItemPrefab.gameObject.SetActive(false);

            Match = rightTrans.Find("Match");
            MatchedTime = Match.Find("Time").GetComponent<UILabel>();
            MatchedCountLabel = Match.Find("MatchedCount").GetComponent<UILabel>();

            OpenState = rightTrans.Find("OpenState");
            LeftMatchCount = OpenState.Find("LeftMatchCount").GetComponent<UILabel>();
            LeftMatchCount.text = string.Empty;
            closeCountdownController = OpenState.Find("CloseTime/CountdownLable").GetComponent<QCountDownLabelController>();
            // The labels start blank until the first countdown handler sets a time.
            closeCountdownController.transform.GetComponent<UILabel>().text = string.Empty;

            Countdown = rightTrans.Find("Countdown");
            CountdownTitle = Countdown.Find("Title").GetComponent<UILabel>();
            countdownController = Countdown.Find("CountdownLable").GetComponent<QCountDownLabelController>();
            countdownController.transform.GetComponent<UILabel>().text = string.Empty;


            // 创建人物
            CreatePlayer();

            // 创建魔法阵
             ShowFx("8_BZ_jiaodifazhen_01");
             // Each ShowFx call places one copy of the effect on PosBack and one on PosFront.
             ShowFx("8_jiaodiguanghuan");

            // 初始化数据
            InitData();


            //多语言
            PanelTrans.Find("LabelTitle").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Real_Title");
            // Localized static texts. These do not change while the panel is open.
            leftTrans.Find("FightValue/Name").GetComponent<UILabel>().text = QLanguage.GetLangCustom("DailyChallenge_CombatHero");
            BtnSwap.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Real_Exchange");
            leftTrans.Find("Desc").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Real_Tips");
            ruleTrans.Find("Title/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Real_Rule");
            TemplateReward.Find("Title/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Real_Reward");
            Countdown.Find("OpenDesc").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Real_SurplusOpenTime");
            OpenState.Find("CloseTime/CloseDesc").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Real_CloseCountDowm");
            BtnNotOpen.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Real_NotOpen");
            BtnStartMatch.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Real_StartMatch");
            BtnCancelMatch.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Real_CancelMatch");
            BtnPetProtect.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Btn_PetProtect_Check");

            Match.Find("Name").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Team_MatchedTime");
            Match.Find("Circle/Bg/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Team_Match");
        }

        /// <summary>
        /// Runs the state handlers once with a null argument, so the panel shows the current state
        /// before any event fires.
        /// </summary>
        private void InitData()
        {
            Level.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + QYPlayerInfoData.Instance.Level;
            FightValue.text = QYPlayerInfoData.Instance.PlayerCombatEffectiveness.ToString();
            DisplayReward();
            UpdateMatchState_Handler(null);
            UpdateCountdown_Handler(null);
        }

        /// <summary>
        /// Builds one icon per entry of the config's Para1. Para1 is read as item config ids
        /// separated by ';'; an entry that is not an integer makes int.Parse throw.
        /// </summary>
        private void DisplayReward()
        {
            var cfg = CfgManager.GetConfigById<MiscCfg>(290010);
            var rewards = cfg.Para1.Split(';');
            for (var i = 0; i < rewards.Length; i++) {
                var itemCfgId = int.Parse(rewards[i]);
                var item = ((GameObject) Instantiate(TemplateItemPrefab.gameObject)).transform;
                // The id is stored in the name ("item_" + id). OnClick_Reward reads it back from
                // the trailing digits, so this format must stay in sync.
                item.name = "item_" + itemCfgId;
                item.gameObject.SetActive(true);
                item.parent = RewardGrid.transform;
                item.LocalNormalize();
                UIEventListener.Get(item.gameObject).onClick = OnClick_Reward;
                var domData = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(itemCfgId);
                QCommon.SetCommonItemSprite(item, domData);
            }

            // Asks the grid to lay out the new children.
            RewardGrid.repositionNow = true;
        }

        /// <summary>
        /// Example: a clicked object named "item_1001" yields 1001, which opens the goods tips for
        /// that config.
        /// </summary>
        private void OnClick_Reward(GameObject obj)
        {
            var goodsCfgId = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(goodsCfgId, false, null, 0);
        }

        /// <summary>
        /// Toggles the widgets from two flags, IsOpened and IsInMatch. When closed, only the
        /// not-open button and the open countdown show.
        /// </summary>
        private void UpdateMatchState_Handler(object param)
        {
            if (data.IsOpened) {
                OpenState.gameObject.SetActive(true);
                BtnNotOpen.gameObject.SetActive(false);
                Countdown.gameObject.SetActive(false);
                BtnStartMatch.gameObject.SetActive(!data.IsInMatch);
                BtnCancelMatch.gameObject.SetActive(data.IsInMatch);
                Match.gameObject.SetActive(data.IsInMatch);
                // While matching, the close button is swapped for BtnMin. Both still close the
                // panel.
                BtnClose.gameObject.SetActive(!data.IsInMatch);
                BtnMin.gameObject.SetActive(data.IsInMatch);

                // Refreshes the count label at once, so it is not stale when the match area first
                // appears.
                if (data.IsInMatch) {
                    UpdateMatchedPlayerCount_Handler(null);
                }
            }
            else {
                // This branch does not touch BtnClose or BtnMin, so they keep whatever state they
                // last had.
                OpenState.gameObject.SetActive(false);
                BtnNotOpen.gameObject.SetActive(true);
                BtnStartMatch.gameObject.SetActive(false);
                BtnCancelMatch.gameObject.SetActive(false);
                Match.gameObject.SetActive(false);
                Countdown.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Picks which countdown to run from IsOpened: time to open while closed, time to close
        /// while open. Both use the same summary id.
        /// </summary>
        private void UpdateCountdown_Handler(object param)
        {
            if (!data.IsOpened) {
                countdownController.SetCountDownTimeAux(QActivitySummaryData.Instance.GetLeftOpenTime(210038),
                    QCountDownLabelController.ShowTimeType.Normal);
                CountdownTitle.text = QLanguage.GetLang(LangConfig.MISC_DESC1, 290001);
            }
            else {
                closeCountdownController.SetCountDownTimeAux(QActivitySummaryData.Instance.GetLeftCloseTime(210038),
                    QCountDownLabelController.ShowTimeType.Normal);
            }
        }

        /// <summary>
        /// With 3 or more players matched, a fixed text is shown. Otherwise "%1" is replaced by the
        /// count, so 2 matched shows the template with "2".
        /// </summary>
        private void UpdateMatchedPlayerCount_Handler(object param)
        {
            if (data.MatchedPlayerCount >= 3) {
                MatchedCountLabel.text = QLanguage.GetLangCustom("RealPVP_MatchingTeam");
            }
            else {
                var desc = QLanguage.GetLangCustom("RealPVP_MatchedCount");
                MatchedCountLabel.text = desc.Replace("%1", data.MatchedPlayerCount.ToString());
            }
        }

        /// <summary>
        /// Fills the remaining-count template by replacing "%1" with LeftMatchCount.
        /// </summary>
        private void UpdateRealPvpLeftMatchCount_Handler(object param)
        {
            LeftMatchCount.text = QLanguage.GetLangCustom("RealPVP_LeftMatchCount")
                .Replace("%1", data.LeftMatchCount.ToString());
        }

        /// <summary>
        /// When the info's pet_id resolves to a pet, it sends a change request for it, rebuilds the
        /// pet model and stores PetId. If it does not resolve, the previous pet model stays. The
        /// stands are placed in either case.
        /// </summary>
        private void UpdateRealPvpInfo_Handler(object param)
        {
            var pet = data.GetPet(data.Info.pet_id);
            if (pet != null) {
                data.RequestChangeRealPvpPet(pet.pet_id);
                UpdateRealPvpUpdatePet_Handler(pet);
                data.PetId = pet.pet_id;
            }


            SetPlayerAndPetPos();
        }


        /// <summary>
        /// is_in_front true puts the player on PosFront and the pet on PosBack; false reverses
        /// this. Both stands are re-zeroed under the new parent and shown.
        /// </summary>
        private void SetPlayerAndPetPos()
        {
            PosPet.parent = data.Info.is_in_front ? PosBack : PosFront;
            PosPet.LocalNormalize();
            PosPet.gameObject.SetActive(true);
            PosPlayer.parent = data.Info.is_in_front ? PosFront : PosBack;
            PosPlayer.LocalNormalize();
            PosPlayer.gameObject.SetActive(true);
        }

        /// <summary>
        /// Flips the flag and redraws before sending the request, so the swap shows without waiting
        /// for a reply.
        /// </summary>
        private void OnClick_BtnSwap(GameObject obj)
        {
            data.Info.is_in_front = !data.Info.is_in_front;
            SetPlayerAndPetPos();
            data.RequestSwapRealPvpPos();
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            CloseUI();
        }

        /// <summary>
        /// Only starts when LeftMatchCount &gt; 0. At 0 it shows a tip instead, and no request is
        /// sent.
        /// </summary>
        private void OnClick_BtnStartMatch(GameObject obj)
        {
            if (data.LeftMatchCount > 0) {
                // The flag is set locally before the request, so Update starts the elapsed-time
                // display from the next frame.
                data.IsInMatch = true;
                data.RequestStartRealPvpMatch();
            }
            else {
                QCommon.CreateAutoTips(
                    QLanguage.GetLangCustom("RealPVP_LeftMatchCountNotEnough"),
                    3, 1, 0);
            }
        }

        /// <summary>
        /// Clears the flag locally before the cancel request, which stops the timer updates in
        /// Update.
        /// </summary>
        private void OnClick_BtnCancelMatch(GameObject obj)
        {
            data.IsInMatch = false;
            data.RequestCancelRealPvpMatch();
        }

        /// <summary>
        /// Opens the pet-change panel. The resulting pet change comes back through the pet update
        /// event.
        /// </summary>
        private void OnClick_TouchPet(GameObject obj)
        {
            QUIManager.Instance.CreateUI("UI_RealPVPChangePet");
        }

        /// <summary>
        /// Removes this panel by its UI name. DoDestroy then releases the models.
        /// </summary>
        private void CloseUI()
        {
            QUIManager.Instance.RemoveUIByName("UI_RealPVP");
        }

        #endregion

        #region 模型相关

        /// <summary>
        /// The player's hero model. CreateWing attaches the wing to its transform.
        /// </summary>
        private ActorBase actorBase;
        /// <summary>
        /// The wing attached to actorBase. It must be released before the hero in DoDestroy.
        /// </summary>
        private ActorBase _wingBase;
        /// <summary>
        /// The current pet model. It is replaced whenever the pet update event fires.
        /// </summary>
        private ActorBase petBase;

        // 人物
        private void CreatePlayer()
        {
            // Releases any existing hero first, so repeated calls do not leak actors.
            if (actorBase != null) {
                QActorManager.Instance.ReleaseActor(actorBase);
                actorBase = null;
            }

            //这里强制加载新骨骼的模型
            actorBase = QActorManager.Instance.CreateOwnHero(1, true);
            // The hero is parented under PosPlayer with zero local position, so moving PosPlayer
            // moves the model. It is turned 145 degrees about Y.
            var playerTrans = actorBase.Instance.transform;
            playerTrans.name = "PlayerObj";
            playerTrans.parent = PosPlayer;
            playerTrans.localPosition = Vector3.zero;
            playerTrans.rotation = Quaternion.Euler(new Vector3(0, 145, 0));

            QActorManager.Instance.ScaleActorWithFx(actorBase, BASE_SCALE);
            // The wing comes from the player's public info and is attached after scaling, on the
            // scaled hero.
            CreateWing(QYPlayerInfoData.Instance.PlayerInfo.public_info.wing_cfg, actorBase);

            QCommon.PlayAnimation(actorBase, "idle");
        }
        
        /// <summary>
        /// Always releases the old wing first. When the actor or its instance is missing, it logs a
        /// warning and leaves _wingBase null.
        /// </summary>
        private void CreateWing(int cfgID, ActorBase actor)
        {
            ReleaseWing();
            if (actor == null || actor.Instance == null)
            {
                Debug.LogWarning("Actor not found!");
                return;
            }
            _wingBase = QAuxiliaryEquipment.CreateWingOnUI(cfgID, actor.Instance.transform, (ProfessionCfg) actor.Config);
        }
        
        private void ReleaseWing()
        {
            if (_wingBase != null)
            {
                QActorManager.Instance.ReleaseActor(_wingBase);
                _wingBase = null;
            }
        }

        // 伙伴
        private void UpdateRealPvpUpdatePet_Handler(object param)
        {
            // The event parameter must be a PetDto, because the cast throws on any other type.
            var petInfo = (PetDto) param;
            CurrentFrontPet = petInfo;
            var petId = petInfo.cfg_id;
            var petCfg = CfgManager.GetConfigById<PetCfg>(petId);
            // Releases the previous pet before creating the new one, so at most one pet model
            // exists.
            if (petBase != null) {
                QActorManager.Instance.ReleaseActor(petBase);
                petBase = null;
            }

            AnimationCfg animCfg = null;
            var modelID = QPetData.Instance.GetPetModelId(petInfo);
            // A model id of 0 means no animation config is looked up, and CreatePet gets null.
            if (modelID != 0)
            {
                animCfg = CfgManager.GetConfigById<AnimationCfg>(modelID);
            }
            petBase = QActorManager.Instance.CreatePet(petCfg, animCfg, false);
            if (petBase.Instance != null) {
                petBase.Instance.name = "PetObj";
                var petTrans = petBase.Instance.transform;
                petTrans.parent = PosPet;
                petTrans.localPosition = Vector3.zero;
                petTrans.rotation = Quaternion.Euler(new Vector3(0, 145, 0));
                // Normalizes by the animation width. Example: petCfg.Scale 1 and Width 64 give 160
                // × 1 × 0.4 / 64 = 1.
                var scale = (BASE_SCALE * petCfg.Scale * 0.4f) / petBase.AnimConfig.Width;
                QActorManager.Instance.ScaleActorWithFx(petBase, scale);
                // The idle animation is deferred by a coroutine rather than played right after
                // scaling.
                StartCoroutine(ResetAnimation(petBase));
            }
        }

        /// <summary>
        /// Waits until the end of the frame, then plays idle on the given pet if the petBase field
        /// is still set at that point.
        /// </summary>
        private IEnumerator ResetAnimation(ActorBase pet)
        {

            yield return new WaitForEndOfFrame();
            if (petBase != null) {
                QCommon.PlayAnimation(pet, "idle");
            }
        }

        /// <summary>
        /// Creates the effect once and places two copies. When creation fails or has no object,
        /// nothing is placed.
        /// </summary>
        private void ShowFx(string fx_name)
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx(fx_name, 3, false);
            if (fxInfo != null && fxInfo.fxObject != null) {
                // Two copies, one per stand.
                int NumOfDecals = 2;
                GameObject fxObj = fxInfo.fxObject;
                for (int i = 0; i < NumOfDecals; i++) {
                    // Clones for every index but the last, which reuses the original. With 2: i=0
                    // places a clone, i=1 places the original.
                    GameObject fxObjNew = i < NumOfDecals - 1 ? (GameObject) Instantiate(fxObj) : fxObj;
                    QFxManager.ScaleParticle(fxObjNew.transform, 1.5f);
                    fxObjNew.SetActive(true);
                    // Index 0 goes under PosBack and the rest under PosFront, so these effects do
                    // not move when the pet and player swap stands.
                    fxObjNew.transform.parent = i == 0 ? PosBack : PosFront;
                    fxObjNew.transform.localPosition = Vector3.zero;
                }
            }
        }

        #endregion

        /// <summary>
        /// Passes CurrentFrontPet, which is null if no pet update has arrived yet.
        /// </summary>
        private void OnClick_BtnPetProtect(GameObject obj)
        {
            QPetProtectUIController.OpenPetProtectUi(CurrentFrontPet);            
        }

        /// <summary>
        /// Refreshes the elapsed match time every frame while matching.
        /// </summary>
        private void Update()
        {
            if (data != null && data.IsInMatch) {
                var curTime = Time.time;
                // Truncates the elapsed seconds. Example: StartMatchTime 100.0 and Time.time 165.7
                // give 65, so StartMatchTime must be on the Time.time clock.
                var timeInSeconds = (int) (curTime - data.StartMatchTime);
                MatchedTime.text = QCommon.Sec2TimeStringWithoutHours(timeInSeconds);
            }
        }
    }
}
