/*
 * Drives the chapter level-select screen: a list of normal and hard levels for one chapter, a
 * detail panel for the selected level, a physical-power bar and a row of star-reward boxes.
 * UpdateLayer is the entry point for showing a chapter: it picks a starting level, rebuilds both
 * level grids, refreshes the boxes and switches to the normal or hard tab, and the tab switch
 * calls UpdateLevel to fill the detail panel. Clicks on level cells, tabs, boxes and the fight and
 * sweep buttons go back through UpdateLevel, checkCanBeChose and checkCanBeAttack. These checks
 * read progress from the shared QSelectLevelData singleton and power from QYPlayerInfoData. Events
 * registered in RegisterEvent refresh the same views when power, chapter progress, boxes or battle
 * counts change on the data side.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
namespace MELVERIX
{
    public class QSelectLevelUIController : QBaseController
    {
        /// <summary>
        /// Name given to the effect object created under each reward box, so UpdataBoxState can
        /// find it again with Find.
        /// </summary>
        const string StarRewardFXName = "8_CW_fushi_01";
        /// <summary>
        /// Assigned from outside; DoSleepUI checks it for null, but DoAwakeUI and the layer buttons
        /// use it without a check, so it must be set before those run.
        /// </summary>
        public QSelectLevelController selectLevelController { get; set; }
        
        /// <summary>
        /// The detail-reward array and actor list are created before InitUI, because InitUI fills
        /// imgDetailMaterial and the later hard-list build adds to actorList.
        /// </summary>
        protected override void PreInit()
        {
            _Data = QSelectLevelData.Instance;
            imgDetailMaterial = new Transform[3];
            actorList = new List<ActorBase>();

            InitUI();
        }

        protected override void PostInit()
        {
            // Names of the UI screens that stay open when this screen starts; every other open UI
            // is removed.
            List<string> list = new List<string>()
            {
                "UI_Map",
                "UI_SelectLevel",
                "UI_NewbieGuide",
                "UI_WorldBossTips",
                "UI_RedPacket"
            };

            QUIManager.Instance.RemoveAllUIExcept(list);
        }

        protected override void DoEnable()
        {
            QYPlayerInfoData.Instance.RequestPlayerPhysicalPowerInfo();
        }

        protected override void DoDisable()
        {
            // Saves the selected level so UpdateLevel_Handler can pass it back to UpdateLayer
            // after a chapter update.
            _Data.lastLevelIndex = _currentLevel;
        }

        protected override void DoDestroy()
        {
            // Releases the monster models that InitHardListValue created for the hard-level cells.
            for (int i = 0; i < actorList.Count; i++)
            {
                if (actorList[i] != null)
                {
                    QActorManager.Instance.ReleaseActor(actorList[i], false);
                }
            }
            QSoundManager.Instance.MoveListenerToGlobal();
        }

        protected override void DoSleepUI()
        {
            if (selectLevelController != null)
            {
                selectLevelController.isReceiveTouch = false;
            }
        }

        protected override void DoAwakeUI()
        {
            // Touch is turned back on, and every hard-list monster is put back into its idle
            // animation.
            selectLevelController.isReceiveTouch = true;
            for (int i = 0; i < actorList.Count; i++)
            {
                QCommon.PlayAnimation(actorList[i], "idle");
            }
        }

        void OnClickBtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(90101);
        }

        void OnClick_GoPrivateChat(object param)
        {
            QUIManager.Instance.CreateUI("UI_PrivateChat");
        }
            
        /// <summary>
        /// A null event parameter counts as zero unread messages.
        /// </summary>
        void RefreshPrivateChatCount_Handler(object param)
        {
            int count = (param != null ? (int)param : 0);
            QFriendData.RefreshPrivateChatCount(lblPrivateChat, count);
        }

        /// <summary>
        /// Returns the state of reward box `index` by comparing its star threshold with the
        /// chapter's progress. Example: threshold 30, with 30 in claimed_star, gives OPEN; if 30 is
        /// not claimed and total_star is 32, it gives CANOPEN; if total_star is 25, it gives
        /// NOTOPEN. A threshold of zero or less is always NOTOPEN.
        /// </summary>
        private BOXSTATE GetBoxState(int index, ChapterDto chapterDto)
        {
            int boxStar = 0;
            GetBoxRewardByIndex(index, ref boxStar, chapterDto);
            if (boxStar <= 0)
            {
                return BOXSTATE.NOTOPEN;
            }
            // Claimed boxes are recognised by their star threshold value, not by their index.
            for (int i = 0; i < chapterDto.claimed_star.Count; i++)
            {
                if (boxStar == chapterDto.claimed_star[i])
                {
                    return BOXSTATE.OPEN;
                }
            }
            if (boxStar <= chapterDto.total_star)
            {
                return BOXSTATE.CANOPEN;
            }
            return BOXSTATE.NOTOPEN;
        }

        /// <summary>
        /// Needs chapterLevelDto, which UpdateLayer sets. Boxes 1 and 4 share Reward1Type,
        /// following the same index mapping as GetBoxRewardByIndex.
        /// </summary>
        private void OnClickBoxIndex(int index)
        {
            ChapterCfg chapterCfg = CfgManager.GetConfigById<ChapterCfg>(chapterLevelDto.cfg_id);
            int boxStar = 0;
            int boxItemPackage = GetBoxRewardByIndex(index, ref boxStar, chapterLevelDto);

            int rewardType = 1;
            if (index == 1 || index == 4)
            {
                rewardType = chapterCfg.Reward1Type;
            }
            else if (index == 2)
            {
                rewardType = chapterCfg.Reward2Type;
            }
            else
            {
                rewardType = chapterCfg.Reward3Type;
            }

            // A reward type of 2 opens the final-tips window; every other type opens the ordinary
            // tips window. Both get the drop pack, the star threshold and the current box state.
            if (rewardType == 2)
            {
                QUIManager.UI_Instance uiInstance = QUIManager.Instance.CreateUI("UI_SelectLevelFinalTips");
                QSelectLevelFinalTipsUIController selectLevelFinalTipsUIController = uiInstance.objRoot.GetComponent<QSelectLevelFinalTipsUIController>();
                selectLevelFinalTipsUIController.SetParam(boxItemPackage, boxStar, chapterLevelDto, GetBoxState(index, chapterLevelDto));
            }
            else
            {
                QUIManager.UI_Instance uiInstance = QUIManager.Instance.CreateUI("UI_SelectLevelTips");
                QSelectLevelTipsUIController selectLevelTipsUIController
                    = uiInstance.objRoot.GetComponent<QSelectLevelTipsUIController>();
                selectLevelTipsUIController.SetParam(boxItemPackage, boxStar, chapterLevelDto, GetBoxState(index, chapterLevelDto));
            }
        }

        void OnClickBox(GameObject obj)
        {
            // Box transforms are named "1" to "4" in the prefab, and that name is parsed as the
            // box index.
            int index = int.Parse(obj.transform.name);
            OnClickBoxIndex(index);
            QNewbieGuideData.Instance.InformEvent("ET_UI_SelectLevel_001");
        }

        #region EVENT

        protected override void RegisterEvent()
        {
            // Each registration here is matched by an unregistration in UnregisterEvent, using the
            // same handler.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_PHYSICALPOWER, OnUpdataPlayerInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LEVEL_UPDATE_CHAPTER, UpdateLevel_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LEVEL_UPDATA_BOX, UpdataBoxState);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LEVEL_BUY_BATTLE_COUNT_SUCCESS, OnChapterBattleCountBuySuccess);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_COUNT, RefreshPrivateChatCount_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_PHYSICALPOWER, OnUpdataPlayerInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LEVEL_UPDATE_CHAPTER, UpdateLevel_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LEVEL_UPDATA_BOX, UpdataBoxState);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LEVEL_BUY_BATTLE_COUNT_SUCCESS, OnChapterBattleCountBuySuccess);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_COUNT, RefreshPrivateChatCount_Handler);
        }

        /// <summary>
        /// Rebuilds the current chapter and passes the level saved in lastLevelIndex.
        /// </summary>
        private void UpdateLevel_Handler(object param)
        {
            UpdateLayer(currentLayer, _Data.lastLevelIndex, _Data.isHard);
            UpdatePlayerInfo();
        }

        /// <summary>
        /// The level detail is refreshed as well, because the sweep count shown there depends on
        /// physical power.
        /// </summary>
        private void OnUpdataPlayerInfo_Handler(object param)
        {
            UpdatePlayerInfo();
            UpdateLevel(_currentLevel);
        }

        /// <summary>
        /// The power cap comes from the VipCfg entry with id VipLevel + 1. Example: power 80 with a
        /// cap of 120 gives a bar value of about 0.667 and the text "80/120".
        /// </summary>
        private void UpdatePlayerInfo()
        {
            VipCfg vipCfg = CfgManager.GetConfigById<VipCfg>(QYPlayerInfoData.Instance.VipLevel + 1);
            int totalPhysical = vipCfg.PhysicalPowerLimit;
            physicalProgress.value = (float)QYPlayerInfoData.Instance.PhysicalPower / totalPhysical;
            physicalLabel.text = QYPlayerInfoData.Instance.PhysicalPower.ToString() + "/" + totalPhysical.ToString();

            // At or above the cap, the countdown to the next power gain is hidden and the max
            // label is shown instead.
            if (totalPhysical <= QYPlayerInfoData.Instance.PhysicalPower)
            {
                physicalUpdataLabel.gameObject.SetActive(false);
                physicalMaxLabel.gameObject.SetActive(true);
            }
            else
            {
                physicalUpdataLabel.gameObject.SetActive(true);
                physicalMaxLabel.gameObject.SetActive(false);
                physicalUpdataLabel.SetCountDownTimeAux(QYPlayerInfoData.Instance.PhysicalPowerUpdataTime, QCountDownLabelController.ShowTimeType.WithoutHours, false);
            }
        }
        #endregion

        #region ON_CLICK

        void OnClick_BtnFight(GameObject obj)
        {
            // checkCanBeAttack shows its own tip or purchase prompt when it refuses, so nothing
            // more happens here on failure.
            if (checkCanBeAttack(_currentLevel, Fight))
            {
                QSelectLevelData.Instance.RequestChallengeChapterLevel(currentLayer, _currentLevel, _Data.isHard);
            }
        }

        void OnClick_BtnSweep(GameObject obj)
        {
            if (checkCanBeAttack(_currentLevel, Sweep))
            {
                // The bag check runs only after the sweep checks pass, and it blocks the request
                // with a bag-full tip.
                if (QYBagData.Instance.IsAnyBagFull())
                {
                    QCommon.CreateBagFullTipsUI();
                }
                else
                {
                    LevelDto levelDto = _Data.GetlevelDto(chapterLevelDto, _currentLevel);
                    ChapterLevelCfg levelCfg = CfgManager.GetConfigById<ChapterLevelCfg>(levelDto.cfg_id);
                    // The requested count is the same one shown on the sweep button, at most 5.
                    int sweepCount = CalculateSweepCount(levelCfg, levelDto);
                    QSelectLevelData.Instance.RequestSweepChallenge(sweepCount, currentLayer, _currentLevel, _Data.isHard);
                }
            }
        }

        void OnClick_BtnBuyPhysical(GameObject obj)
        {
            QCommon.CheckBuyType(1);
        }

        void OnClick_BtnExit(GameObject obj)
        {
            QSceneManager.Instance.ChangeScene((int)EScene.Map, (int)GameConfig.ExitSceneType.Normal);
        }

        void OnClick_BtnRight(GameObject obj)
        {
            selectLevelController.BeginChangeLayer(true);
        }

        void OnClick_BtnLeft(GameObject obj)
        {
            selectLevelController.BeginChangeLayer(false);
        }

        void OnClick_BtnFormation(GameObject obj)
        {
            QUIManager.Instance.CreateUI("UI_Formation");
        }

        void OnClick_BtnLevelItem(GameObject obj)
        {
            QSoundManager.Instance.PlaySfx(12101);
            // Level cells are named by their list index in InitList and ChangeList. Clicking the
            // cell that is already selected does nothing.
            int levelIndex = int.Parse(obj.name);
            if (_currentLevel != levelIndex)
            {
                ChangeLevel(levelIndex);
            }       
        }

        void OnClick_BtnReward(GameObject obj)
        {
            // setRewardIcon renames each reward slot to its item id, which is parsed here.
            int id = int.Parse(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(id, false);
        }

        /// <summary>
        /// Switches to the normal tab: swaps the two tab sprites, shows the normal list and scroll
        /// bar, stores the mode in the shared data, and reselects the last normal level.
        /// </summary>
        void OnClick_BtnNormal(GameObject obj)
        {
            btnTabNormal.spriteName = "btn_39";
            btnTabHard.spriteName = "btn_38";
            normalList.gameObject.SetActive(true);
            normalBar.gameObject.SetActive(true);
            hardList.gameObject.SetActive(false);
            hardBar.gameObject.SetActive(false);
            _Data.isHard = false;
            UpdateLevel(normalLevel);
        }
        void SetHardTagVisible(bool isVisible)
        {
            btnTabHard.gameObject.SetActive(isVisible);
            hardLabel.gameObject.SetActive(isVisible);
        }
        /// <summary>
        /// Switches to the hard tab. The hard level is reselected only if it lies within the
        /// chapter's MaxHardLevel, so an unset value of -1 leaves the detail panel unchanged.
        /// </summary>
        void OnClick_BtnHard(GameObject obj)
        {
            btnTabNormal.spriteName = "btn_38";
            btnTabHard.spriteName = "btn_39";
            normalList.gameObject.SetActive(false);
            normalBar.gameObject.SetActive(false);
            hardList.gameObject.SetActive(true);
            hardBar.gameObject.SetActive(true);
            _Data.isHard = true;
            for (int i = 0; i < actorList.Count; i++)
            {
                QCommon.PlayAnimation(actorList[i], "idle");
            }
            // Chapter config ids are the zero-based layer plus one.
            ChapterCfg cellChapterCfg = CfgManager.GetConfigById<ChapterCfg>(currentLayer + 1);
            int totalHardLevel = cellChapterCfg.MaxHardLevel;
            if ((hardLevel >= 0) && (hardLevel < totalHardLevel))
            {
                UpdateLevel(hardLevel);
            }
        }
        #endregion

        #region GRID INIT

        /// <summary>
        /// Clones the template once per level and names each clone by its index, which
        /// OnClick_BtnLevelItem parses. Setting repositionNow makes the grid lay out its children.
        /// </summary>
        void InitList(UIGrid grid, Transform childItem, int itemCount)
        {
            for (int i = 0; i < itemCount; i++)
            {
                GameObject g = (GameObject)GameObject.Instantiate(childItem.gameObject);
                UIEventListener.Get(g).onClick = OnClick_BtnLevelItem;
                g.SetActive(true);
                g.transform.name = i.ToString();
                g.transform.parent = grid.transform;
                g.transform.LocalNormalize();
            }
            grid.repositionNow = true;
        }

        /// <summary>
        /// Adjusts the grid to itemCount visible cells. Extra children are deactivated rather than
        /// destroyed, and missing ones are cloned with the next index names. Example: with 12
        /// children and itemCount 8, children 8 to 11 are hidden; with 8 children and itemCount 12,
        /// cells "8" to "11" are added.
        /// </summary>
        void ChangeList(UIGrid grid, Transform childItem, int itemCount)
        {
            int childCount = grid.transform.childCount;
            if (childCount > itemCount)
            {
                for (int i = itemCount; i < childCount; i++)
                {
                    Transform trans = grid.transform.GetChild(i);
                    trans.gameObject.SetActive(false);
                }
            }
            else
            {
                for (int i = childCount; i < itemCount; i++)
                {
                    GameObject g = (GameObject)GameObject.Instantiate(childItem.gameObject);
                    UIEventListener.Get(g).onClick = OnClick_BtnLevelItem;
                    g.SetActive(true);
                    g.transform.name = i.ToString();
                    g.transform.parent = grid.transform;
                    g.transform.LocalNormalize();
                }
            }           
            // The grid is laid out again after a short delay, through GridReposition, rather than
            // in this frame.
            StartCoroutine(GridReposition(grid));
        }

        /// <summary>
        /// Looks up every widget this controller uses, by fixed paths under Root/Panel, and wires
        /// the click handlers. Any missing path throws here.
        /// </summary>
        void InitUI()
        {
            Transform panel = transform.Find("Root/Panel");
            Transform exitBtn = panel.Find("BtnExit");
            UIEventListener.Get(exitBtn.gameObject).onClick = OnClick_BtnExit;

            Transform anchorBottom = panel.Find("Anchor_Bottom");
            Transform helpBtn = anchorBottom.Find("Star/BtnHelp_1");
            Transform formationBtn = anchorBottom.Find("Star/BtnFormation");
            Transform buyPhysicalBtn = panel.Find("Physical/Img_Physical/Btn_Physical");

            lblTitle = panel.Find("Title/Content").GetComponent<UILabel>();

            Transform info = panel.Find("Info/List");
            Transform detail = panel.Find("Info/Detail");

            normalTemplate = info.Find("ItemNormal");
            normalTemplate.gameObject.SetActive(false);
            hardTemplate = info.Find("ItemHard");

            normalList = (info.Find("ScrollViewNormal")).GetComponent<UIScrollView>();
            normalGrid = normalList.transform.Find("UIGrid").GetComponent<UIGrid>();
            normalBar = info.Find("ScrollBar").GetComponent<UIScrollBar>();

            hardList = info.Find("ScrollViewHard").GetComponent<UIScrollView>();
            hardGrid = hardList.transform.Find("UIGrid").GetComponent<UIGrid>();
            hardBar = info.Find("ScrollBarHard").GetComponent<UIScrollBar>();

            // Both grids start at their maximum sizes; ChangeList later shrinks or grows them for
            // each chapter.
            InitList(normalGrid, normalTemplate, QSelectLevelController.MAX_LEVEL);
            InitList(hardGrid, hardTemplate, QSelectLevelController.MAX_HARDLEVEL);

            Transform value = detail.Find("Value");
            lblDetailLeftTime = value.Find("LeftTime").GetComponent<UILabel>();
            lblDetailStrength = value.Find("Strength").GetComponent<UILabel>();
            lblDetailExp = value.Find("Exp").GetComponent<UILabel>();
            lblLeftTime = value.Find("LeftTimeLabel");

            for (int i = 0; i < imgDetailMaterial.Length; i++)
            {
                imgDetailMaterial[i] = detail.Find("Reward_" + (i + 1));
            }

            btnDetailSweep = detail.Find("Btn1");
            lblDetailSweep = detail.Find("Btn1/Label").GetComponent<UILabel>();

            Transform btnFight = detail.Find("Btn2");

            Transform tab = panel.Find("Info/Tab");
            btnTabNormal = tab.Find("Normal").GetComponent<UISprite>();
            btnTabHard = tab.Find("Hard").GetComponent<UISprite>();
            hardLabel = tab.Find("HardLabel");

            UILabel lblBattle = detail.Find("Btn2/Label").GetComponent<UILabel>();
            lblBattle.text = QLanguage.GetLangCustom("Level_Button_Battle");

            Transform btnNextLevel = panel.Find("Info/BtnNextLevel");
            btnLeft = panel.Find("Info/BtnBeforeLevel");

            UIScrollView scrollView = normalList.GetComponent<UIScrollView>();
            // The starting position of the normal scroll view, which SetScrollViewPos adds its
            // offsets to.
            initPos = scrollView.transform.localPosition;

            boxArray = new Transform[4];
            Transform starPanel = panel.Find("Anchor_Bottom/Star");
            Transform reward = starPanel.Find("rate/StarPanel");

            Transform tootlBarBg = panel.Find("Physical/Img_Physical");
            physicalProgress = tootlBarBg.Find("GameObject").GetComponent<UIProgressBar>();
            physicalLabel = tootlBarBg.Find("Label_Physical").GetComponent<UILabel>();
            physicalUpdataLabel = tootlBarBg.Find("Label_PhysicalCountDown").GetComponent<QCountDownLabelController>();
            physicalMaxLabel = tootlBarBg.Find("Label_Physical_MAX").GetComponent<UILabel>();

            // Runs after the power widgets above have been found, because UpdatePlayerInfo writes
            // to them.
            UpdatePlayerInfo();

            boxArray[0] = reward.Find("1");
            boxArray[1] = reward.Find("2");
            boxArray[2] = reward.Find("3");
            boxArray[3] = reward.Find("4");

            starlabel = starPanel.Find("stars/starNum").GetComponent<UILabel>();
            // Must follow the filling of boxArray, because the effects are created under those box
            // transforms.
            InitStarRewardFX();

            starProgress = starPanel.Find("rate/GameObject").GetComponent<UIProgressBar>();

            Transform starPointPosBegin = reward.Find("startpos");
            Transform starPointPosEnd = reward.Find("endpos");

            // Both ends of the star bar, which UpdataBoxState interpolates between to place each
            // box.
            startPosX = starPointPosBegin.localPosition.x;
            endPosX = starPointPosEnd.localPosition.x;
            
            UIEventListener.Get(buyPhysicalBtn.gameObject).onClick = OnClick_BtnBuyPhysical;
            UIEventListener.Get(formationBtn.gameObject).onClick = OnClick_BtnFormation;
            UIEventListener.Get(btnNextLevel.gameObject).onClick = OnClick_BtnRight;
            UIEventListener.Get(btnLeft.gameObject).onClick = OnClick_BtnLeft;
            UIEventListener.Get(btnTabNormal.gameObject).onClick = OnClick_BtnNormal;
            UIEventListener.Get(btnTabHard.gameObject).onClick = OnClick_BtnHard;
            UIEventListener.Get(btnFight.gameObject).onClick = OnClick_BtnFight;
            UIEventListener.Get(btnDetailSweep.gameObject).onClick = OnClick_BtnSweep;
            UIEventListener.Get(helpBtn.gameObject).onClick = OnClickBtnHelp;
            UIEventListener.Get(boxArray[0].gameObject).onClick = OnClickBox;
            UIEventListener.Get(boxArray[1].gameObject).onClick = OnClickBox;
            UIEventListener.Get(boxArray[2].gameObject).onClick = OnClickBox;
            UIEventListener.Get(boxArray[3].gameObject).onClick = OnClickBox;

            Transform chatTrans = anchorBottom.Find("PrivateChat");
            UIEventListener.Get(chatTrans.gameObject).onClick = OnClick_GoPrivateChat;
            lblPrivateChat = chatTrans.Find("Count").GetComponent<UILabel>();
            QFriendData.RefreshPrivateChatCount(lblPrivateChat, QFriendData.Instance.numNotRead);
            physicalMaxLabel.text = QLanguage.GetLangCustom("Common_Enough");

            UILabel normalLabel = btnTabNormal.transform.Find("NormalLabel").GetComponent<UILabel>();
            UILabel hrdlabel = hardLabel.GetComponent<UILabel>();
            UILabel costlabel = value.Find("cost").GetComponent<UILabel>();
            UILabel getLabel = value.Find("get").GetComponent<UILabel>();
            UILabel leftLabel = value.Find("LeftTimeLabel").GetComponent<UILabel>();
            UILabel randomLabel = value.Find("random").GetComponent<UILabel>();
            UILabel battleLabel = btnFight.transform.Find("Label").GetComponent<UILabel>();
            normalLabel.text = QLanguage.GetLangWithSpace("Level_Button_Easy");
            hrdlabel.text = QLanguage.GetLangWithSpace("Guild_PositionHead_3");
            costlabel.text = QLanguage.GetLangCustom("Common_Cost");
            getLabel.text = QLanguage.GetLangCustom("Alchemy_Get");
            leftLabel.text = QLanguage.GetLangCustom("Common_Count");
            randomLabel.text = QLanguage.GetLangCustom("Select_Random");
            battleLabel.text = QLanguage.GetLangWithSpace("Level_Button_Battle");
        }

        /// <summary>
        /// Creates one hidden effect under each box and renames it, so UpdataBoxState can switch it
        /// on for boxes in the CANOPEN state.
        /// </summary>
        private void InitStarRewardFX()
        {
            for (int i = 0; i < boxArray.Length; ++i)
            {
                var starRewardBox = boxArray[i];
                if (starRewardBox != null)
                {
                    QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx(StarRewardFXName, QFxType.UI, starRewardBox, Vector3.zero, Quaternion.identity);
                    if (fxInfo != null && fxInfo.fxObject != null)
                    {
                        fxInfo.fxObject.SetActive(false);
                        fxInfo.fxObject.name = StarRewardFXName;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the first `count` cells of the normal grid from chapeterDto.easy_level, so the
        /// chapter must contain at least `count` easy levels.
        /// </summary>
        void InitListValue(UIGrid grid, ChapterDto chapeterDto, int count)
        {
            ChangeList(grid, normalTemplate, count);
            for (int i = 0; i < count; i++)
            {
                LevelDto cellLevelDto = chapeterDto.easy_level[i];
                ChapterLevelCfg cellChapterLevelCfg = CfgManager.GetConfigById<ChapterLevelCfg>(cellLevelDto.cfg_id);
                Transform cellLevel = grid.transform.GetChild(i);
                cellLevel.gameObject.SetActive(true);

                UILabel cellName = cellLevel.Find("Name").GetComponent<UILabel>();
                cellName.text = QLanguage.GetLang(LangConfig.CHAPTERLEVEL_NAME, cellChapterLevelCfg.Id);

                Transform hardSprite = cellLevel.Find("HardSprite");
                UISprite bgSprite = cellLevel.Find("bg1").GetComponent<UISprite>();
                bgSprite.gameObject.SetActive(false);
                hardSprite.gameObject.SetActive(false);
                // Difficulty 1 shows the background at 0.7 alpha. Difficulty 2 shows it fully
                // opaque and adds the hard marker. Any other value leaves both hidden.
                if (cellChapterLevelCfg.Difficulty == 1)
                {
                    bgSprite.gameObject.SetActive(true);
                    bgSprite.color = new Color(bgSprite.color.r, bgSprite.color.g, bgSprite.color.b, 0.7f);
                }
                else if (cellChapterLevelCfg.Difficulty == 2)
                {
                    bgSprite.gameObject.SetActive(true);
                    bgSprite.color = new Color(bgSprite.color.r, bgSprite.color.g, bgSprite.color.b, 1);
                    hardSprite.gameObject.SetActive(true);
                }
                
                UISprite cellIcon2 = cellLevel.Find("Icon2").GetComponent<UISprite>();
                Transform stars = cellLevel.Find("Stars");
                UISprite cellStar1 = stars.Find("Star1").GetComponent<UISprite>();
                UISprite cellStar2 = stars.Find("Star2").GetComponent<UISprite>();
                UISprite cellStar3 = stars.Find("Star3").GetComponent<UISprite>();

                // Uses the same lock rule as checkCanBeChose. Locked cells show Icon2 in place of
                // stars. Example: with ChapterIndex 2 and LevelIndex 4, cells 0 to 5 of chapter 2
                // show stars and cell 6 onward is locked.
                if ((currentLayer > _Data.ChapterIndex) || (currentLayer == _Data.ChapterIndex && i > _Data.LevelIndex + 1))
                {
                    cellIcon2.gameObject.SetActive(true);
                    stars.gameObject.SetActive(false);
                }
                else
                {
                    cellIcon2.gameObject.SetActive(false);
                    stars.gameObject.SetActive(true);

                    // Star k is lit when easy_star is at least k, so 2 stars lights Star1 and
                    // Star2.
                    cellStar1.spriteName = cellLevelDto.easy_star >= 1 ? "levels_ui_01" : "levels_ui_02";
                    cellStar2.spriteName = cellLevelDto.easy_star >= 2 ? "levels_ui_01" : "levels_ui_02";
                    cellStar3.spriteName = cellLevelDto.easy_star >= 3 ? "levels_ui_01" : "levels_ui_02";
                }
            }
        }

        /// <summary>
        /// Rebuilds the hard grid from chapterDto.hard_level. It first releases the monsters built
        /// for the previous chapter, so actorList only ever holds the current chapter's models.
        /// </summary>
        void InitHardListValue(ChapterDto chapterDto, int count)
        {
            for (int i = 0; i < actorList.Count; i++)
            {
                if (actorList[i] != null)
                {
                    QActorManager.Instance.ReleaseActor(actorList[i], false);
                }
            }
            actorList.Clear();

            ChangeList(hardGrid, hardTemplate, count);
            // A single lock state covers every hard cell of the chapter. The UnLock marker of each
            // cell follows that cell's own easy_star.
            bool isLock = !_Data.IsHardLevelOpen(chapterDto);
            for (int i = 0; i < count; i++)
            {
                LevelDto cellLevelDto = chapterDto.hard_level[i];
                ChapterLevelCfg cellChapterLevelCfg = CfgManager.GetConfigById<ChapterLevelCfg>(cellLevelDto.cfg_id);
                Transform cellLevel = hardGrid.transform.GetChild(i);
                cellLevel.gameObject.SetActive(true);

                GameObject lockObj = cellLevel.Find("Lock").gameObject;
                lockObj.SetActive(isLock);
                GameObject unlockObj = cellLevel.Find("UnLock").gameObject;
                unlockObj.SetActive(cellLevelDto.easy_star > 0);
                
                UILabel cellName = cellLevel.Find("Name").GetComponent<UILabel>();
                cellName.text = QLanguage.GetLang(LangConfig.CHAPTERLEVEL_NAME, cellChapterLevelCfg.Id);
                UILabel cellIcon2 = cellLevel.Find("fightNum").GetComponent<UILabel>();
                cellIcon2.text = QLanguage.GetLangCustom("SelectLevelFightPower").Replace("%1", cellChapterLevelCfg.FightForce.ToString());

                Transform cellPos = cellLevel.Find("Pos");
                // A cell gets a monster model only when its ModelId resolves to an AnimationCfg
                // and the created actor has an instance; otherwise the Pos slot stays empty.
                AnimationCfg monsterModelCfg = CfgManager.GetConfigById<AnimationCfg>((int)cellChapterLevelCfg.ModelId);
                if (monsterModelCfg != null)
                {
                    ActorBase levelMonster = QActorManager.Instance.CreateMonster(null, monsterModelCfg, false);
                    if (levelMonster != null && levelMonster.Instance != null)
                    {
                        Transform actorTransform = levelMonster.Instance.transform;
                        actorTransform.parent = cellPos;
                        actorTransform.localPosition = Vector3.zero;
                        // The actor is first moved to the slot's origin, then lowered by
                        // HeightOffset in world space.
                        actorTransform.position = new Vector3(actorTransform.position.x, actorTransform.position.y - monsterModelCfg.HeightOffset, actorTransform.position.z);
                        actorTransform.localRotation = Quaternion.Euler(new Vector3(0.0f, 180.0f + monsterModelCfg.InitDegree, 0.0f));
                       
                        // Example: ModelScale 1 and Height 3 give a scale factor of 1.5.
                        float scaleFactor = cellChapterLevelCfg.ModelScale * monsterModelCfg.Height / 2.0f;
                        QActorManager.Instance.ScaleActorWithFx(levelMonster, scaleFactor);

                        // The layer is changed recursively, so child objects of the actor move to
                        // the UI 3D layer as well.
                        actorTransform.ChangeLayerRecursively(GameConfig.LAYER_UI_3D);
                        QCommon.PlayAnimation(levelMonster, "idle");
                        actorList.Add(levelMonster);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// A negative layer means the chapter from the player's progress. A negative level means
        /// the level is chosen by the rules below. Example: in the progress chapter, with
        /// LevelIndex 3 and 10 levels, level 4 is chosen.
        /// </summary>
        public void UpdateLayer(int layer, int level, bool hardMode = false)
        {
            if (layer < 0)
            {
                layer = _Data.ChapterIndex;
            }

            currentLayer = layer;

            ChapterCfg cellChapterCfg = CfgManager.GetConfigById<ChapterCfg>(layer + 1);
            int normalLevelCount = cellChapterCfg.MaxLevel;
            int hardLevelCount = cellChapterCfg.MaxHardLevel;

            int levelCount = normalLevelCount;
            if (hardMode)
            {
                levelCount = hardLevelCount;
            }
            #region LEVEL_INIT_CHOSE

            if (level < 0)
            {
                // _currentLevel is accepted up to levelCount - 1, the last index. The lower bound
                // also excludes level 0, so a selection of 0 gets
                // re-chosen.
                if (_currentLevel > 0 && (_currentLevel < levelCount))
                {
                    level = _currentLevel;
                }
                else if (layer == _Data.ChapterIndex)
                {
                    // The next unplayed level, capped at the last index. With LevelIndex 9 and 10
                    // levels, min(10, 9) gives 9.
                    level = Math.Min(_Data.LevelIndex + 1, levelCount - 1);
                }
                else if (layer < _Data.ChapterIndex)
                {
                    // For a chapter the player has already passed, the last level of the requested
                    // mode is chosen.
                    if (hardMode)
                    {
                        level = hardLevelCount - 1;
                    }
                    else
                    {
                        level = normalLevelCount - 1;
                    }
                }
                else
                {
                    // Chapters beyond the player's progress start at the first level.
                    level = 0;
                }
            }
            _currentLevel = level;

            #endregion
            btnLeft.gameObject.SetActive(currentLayer > 0);

            // _currentLevel and currentLayer are already updated when a missing chapter entry
            // stops the refresh here.
            chapterLevelDto = QSelectLevelData.Instance.ChapterList[layer];
            if (chapterLevelDto == null)
            {
                return;
            }

            lblTitle.text = QLanguage.GetLang(LangConfig.CHAPTER_NAME, cellChapterCfg.Id);

            // Both grids are built on every call, whichever tab is shown afterwards.
            InitListValue(normalGrid, chapterLevelDto, cellChapterCfg.MaxLevel);
            InitHardListValue(chapterLevelDto, cellChapterCfg.MaxHardLevel);

            UpdataBoxState(null);
            SetHardTagVisible(cellChapterCfg.MaxHardLevel > 0);
            // The tab handlers call UpdateLevel, which fills the detail panel. The normal path
            // also scrolls the list to the chosen level once layout has finished.
            if (hardMode && (cellChapterCfg.MaxHardLevel > 0))
            {
                hardLevel = level;
                OnClick_BtnHard(null);
            }
            else
            {
                normalLevel = level;
                OnClick_BtnNormal(null);
                StartCoroutine(SetScrollViewPos());
            }
        }

        void OnChapterBattleCountBuySuccess(object param)
        {
            UpdateLevel(_currentLevel);
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("BuyChapterBattleCountSuccess"), QAutoTipsQueueType.IMMEDIATELY);
        }
        /// <summary>
        /// Also called directly by UpdateLayer with a null parameter. Needs chapterLevelDto to be
        /// set.
        /// </summary>
        void UpdataBoxState(object param)
        {
            ChapterCfg cellChapterCfg = CfgManager.GetConfigById<ChapterCfg>(chapterLevelDto.cfg_id);
            // When ChapterReward2 is zero, boxes 1 and 2 are hidden and box 4 is shown. Box 4 uses
            // the same threshold and drop pack as box 1.
            if (cellChapterCfg.ChapterReward2 == 0)
            {
                boxArray[0].gameObject.SetActive(false);
                boxArray[1].gameObject.SetActive(false);
                boxArray[3].gameObject.SetActive(true);
            }
            else
            {
                boxArray[0].gameObject.SetActive(true);
                boxArray[1].gameObject.SetActive(true);
                boxArray[3].gameObject.SetActive(false);
            }
            starProgress.gameObject.SetActive(chapterLevelDto.total_star > 0);
            starlabel.text = Math.Max(chapterLevelDto.total_star, 0) + "/" + cellChapterCfg.ChapterReward3;
            // ChapterReward3 is the full-bar star count. A negative total is shown as zero.
            starProgress.value = (float)Math.Max(chapterLevelDto.total_star, 0) / (float)cellChapterCfg.ChapterReward3;

            bool haveBoxCanOpen = false;
            for (int i = 1; i < 5; i++)
            {
                BOXSTATE boxstate = GetBoxState(i, chapterLevelDto);
                UISprite boxSprite_1 = boxArray[i - 1].GetComponent<UISprite>();
                UILabel boxLabel_1 = boxArray[i - 1].Find("number").GetComponent<UILabel>();
                Transform fxPos = boxArray[i - 1].Find(StarRewardFXName);

                int boxStar_1 = 0;
                GetBoxRewardByIndex(i, ref boxStar_1, chapterLevelDto);
                boxLabel_1.text = boxStar_1.ToString();

                // Each box sits along the bar in proportion to its threshold. Example: threshold
                // 15 out of 30 gives t = 0.5, halfway between startPosX and endPosX.
                float t = (float)boxStar_1 / (float)cellChapterCfg.ChapterReward3;
                float posX = Mathf.Lerp(startPosX, endPosX, t);
                boxArray[i - 1].transform.localPosition = new Vector3(posX, boxArray[i - 1].transform.localPosition.y, boxArray[i - 1].transform.localPosition.z);

                if (boxstate == BOXSTATE.NOTOPEN)
                {
                    boxSprite_1.spriteName = "ele_002";
                    fxPos.gameObject.SetActive(false);
                }
                else if (boxstate == BOXSTATE.CANOPEN)
                {
                    boxSprite_1.spriteName = "ele_002";
                    fxPos.gameObject.SetActive(true);

                    if (!haveBoxCanOpen)
                    {
                        haveBoxCanOpen = true;
                    }
                }
                else
                {
                    boxSprite_1.spriteName = "ele_001";
                    fxPos.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Waits until the end of the frame so the grid layout is in place, then springs the list
        /// so that the current level is near the top. Example: MaxLevel 12 gives maxCount 7, so a
        /// current level of 9 scrolls by 7 cell heights. Chapters with fewer than 5 levels are
        /// reset to the start instead.
        /// </summary>
        private IEnumerator SetScrollViewPos()
        {
            yield return new WaitForEndOfFrame();
            UIScrollView scrollView = normalList.GetComponent<UIScrollView>();
            ChapterCfg chapterCfg = CfgManager.GetConfigById<ChapterCfg>(chapterLevelDto.cfg_id);
            int maxCount = chapterCfg.MaxLevel - 5;
            if (maxCount >= 0)
            {
                int levelIndex = Math.Min(_currentLevel, maxCount);
                if (_currentLevel < 0)
                    scrollView.ResetPosition();
                else
                {
                    Vector3 pos = initPos + new Vector3(0, levelIndex * normalGrid.cellHeight, 0);
                    SpringPanel.Begin(scrollView.panel.cachedGameObject, pos, 8);
                }
            }
            else
            {
                scrollView.ResetPosition();
            }
        }

        void ChangeLevel(int levelIndex)
        {
            if (checkCanBeChose(levelIndex))
            {
                UpdateLevel(levelIndex);
            } 
        }

        /// <summary>
        /// Clears the selection marker on every cell of the active mode's grid, then marks the cell
        /// at levelIndex. An index past the grid's child count throws.
        /// </summary>
        void setLevelChoseState(int levelIndex)
        {
            UIGrid listGrid = normalGrid;
            if (_Data.isHard)
            {
                listGrid = hardGrid;
            }
            for (int i = 0; i < listGrid.transform.childCount; i++)
            {
                Transform choseLevel = listGrid.transform.GetChild(i);
                Transform choseSprite = choseLevel.Find("choseSprite");
                choseSprite.gameObject.SetActive(false);
            }
            Transform curLevel = listGrid.transform.GetChild(levelIndex);
            Transform curSprite = curLevel.Find("choseSprite");
            curSprite.gameObject.SetActive(true);
        }

        /// <summary>
        /// Refreshes the detail panel for levelIndex in the active mode. Negative indices become 0,
        /// and the index is remembered separately for the normal and hard tabs.
        /// </summary>
        void UpdateLevel(int levelIndex)
        {
            if (_Data.ChapterList == null || chapterLevelDto == null)
            {
                return;
            }
            if(levelIndex < 0){
                levelIndex = 0;
            }
            _currentLevel = levelIndex;
            if (_Data.isHard)
            {
                hardLevel = _currentLevel;
            }
            else
            {
                normalLevel = _currentLevel;
            }

            setLevelChoseState(levelIndex);
            LevelDto levelDto = _Data.GetlevelDto(chapterLevelDto, _currentLevel);
            ChapterLevelCfg levelCfg = CfgManager.GetConfigById<ChapterLevelCfg>(levelDto.cfg_id);

            int rewardId = 0;
            string itemStr;
            // A single value is used as it stands. A ';'-separated list is indexed by a slot
            // derived from the player's ConfigId. Example: ConfigId 23 gives 2 * 4 + 3 = 11, so
            // element 10 is used.
            if (levelCfg.ItemIcon1.IndexOf(";") == -1)
            {
                itemStr = levelCfg.ItemIcon1;
            }
            else
            {
                int configIdIndexToCountry = (QYPlayerInfoData.Instance.ConfigId / 10) * 4 + (QYPlayerInfoData.Instance.ConfigId % 10);
                string[] rewards = levelCfg.ItemIcon1.Split(';');
                itemStr = rewards[configIdIndexToCountry - 1];
            }

            // A slot whose text does not parse as an integer keeps its previous icon.
            if (int.TryParse(itemStr, out rewardId))
            {
                setRewardIcon(rewardId, imgDetailMaterial[0]);
            }

            rewardId = 0;
            if (levelCfg.ItemIcon2.IndexOf(";") == -1)
            {
                itemStr = levelCfg.ItemIcon2;
            }
            else
            {
                int configIdIndexToCountry = (QYPlayerInfoData.Instance.ConfigId / 10) * 4 + (QYPlayerInfoData.Instance.ConfigId % 10);
                string[] rewards = levelCfg.ItemIcon2.Split(';');
                itemStr = rewards[configIdIndexToCountry - 1];
            }
            if (int.TryParse(itemStr, out rewardId))
            {
                setRewardIcon(rewardId, imgDetailMaterial[1]);
            }

            rewardId = 0;
            if (levelCfg.ItemIcon3.IndexOf(";") == -1)
            {
                itemStr = levelCfg.ItemIcon3;
            }
            else
            {
                int configIdIndexToCountry = (QYPlayerInfoData.Instance.ConfigId / 10) * 4 + (QYPlayerInfoData.Instance.ConfigId % 10);
                string[] rewards = levelCfg.ItemIcon3.Split(';');
                itemStr = rewards[configIdIndexToCountry - 1];
            }

            if (int.TryParse(itemStr, out rewardId))
            {
                setRewardIcon(rewardId, imgDetailMaterial[2]);
            }

            // The remaining-attempts labels appear only for levels with a daily limit.
            if (levelCfg.DailyLimit > 0)
            {
                lblDetailLeftTime.gameObject.SetActive(true);
                lblLeftTime.gameObject.SetActive(true);
                lblDetailLeftTime.text = levelDto.challenge_count_left.ToString();
            }
            else
            {
                lblDetailLeftTime.gameObject.SetActive(false);
                lblLeftTime.gameObject.SetActive(false);
            }
            // A non-positive count is shown as "0".
            int sweepCount = CalculateSweepCount(levelCfg, levelDto);
            if (sweepCount > 0)
            {
                string str = QLanguage.GetLangCustom("Level_Sweep");
                lblDetailSweep.text = str.Replace("%1", sweepCount.ToString());
            }
            else
            {
                string str = QLanguage.GetLangCustom("Level_Sweep");
                lblDetailSweep.text = str.Replace("%1", "0");
            }

            lblDetailExp.text = QLanguage.GetLangCustom("SELECT_LEVEL_EXP").Replace("%1", levelCfg.BasicExp.ToString());
            lblDetailStrength.text = QLanguage.GetLangCustom("SELECT_LEVEL_PhysicalCost").Replace("%1", levelCfg.SpiritCost.ToString());
            UISprite sweepButtonSprite = btnDetailSweep.transform.GetComponent<UISprite>();
            UILabel sweepBtnLabel = btnDetailSweep.transform.Find("Label").GetComponent<UILabel>();
            // When the player's level is below the sweep requirement, the sweep button is drawn
            // black and labelled as not open.
            if (_Data.needLevel > QYPlayerInfoData.Instance.Level)  
            {
                sweepButtonSprite.color = Color.black;
                sweepBtnLabel.text = QLanguage.GetLangCustom("Common_Not_Open");
            }
        }

        /// <summary>
        /// Renames the slot to the item id, so OnClick_BtnReward can read it back from the name.
        /// </summary>
        void setRewardIcon(int rewardId, Transform trans)
        {
            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(rewardId, null);
            trans.name = rewardId.ToString();
            UIEventListener.Get(trans.gameObject).onClick = OnClick_BtnReward;
            QCommon.SetCommonItemSprite(trans, param, 1);
        }

        /// <summary>
        /// Hard levels can always be selected. A normal level is blocked when its chapter is past
        /// the player's progress, or when it lies more than one level beyond LevelIndex in the
        /// progress chapter; in that case a tip is shown.
        /// </summary>
        bool checkCanBeChose(int levelIndex)
        {
            if (_Data.isHard)
            {
                return true;
            }
            if ((currentLayer > _Data.ChapterIndex) || (currentLayer == _Data.ChapterIndex && levelIndex > _Data.LevelIndex + 1))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("LEVEL_NOT_OPEN"), QAutoTipsQueueType.IMMEDIATELY);            
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure, each with its own tip or
        /// prompt: the sweep level requirement, daily attempts (a purchase prompt), physical power
        /// (a buy prompt), then mode rules. Fight in hard mode needs the chapter's hard levels to
        /// be open. Sweep needs at least one star in hard mode and three stars in normal mode.
        /// </summary>
        bool checkCanBeAttack(int levelIndex, int buttonType)
        {
            LevelDto levelDto = _Data.GetlevelDto(chapterLevelDto, levelIndex);
            ChapterLevelCfg levelCfg = CfgManager.GetConfigById<ChapterLevelCfg>(levelDto.cfg_id);            
            if (buttonType == 2 && _Data.needLevel > QYPlayerInfoData.Instance.Level)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("SelectLevelSweepOpen").Replace("%1", _Data.needLevel.ToString()), QAutoTipsQueueType.IMMEDIATELY);
                return false;
            }
            if (levelCfg.DailyLimit > 0 && levelDto.challenge_count_left <= 0)
            {
                QCommon.CreateBuyChapterBattleCount(levelDto);
                return false;
            }
            if (levelCfg.SpiritCost > QYPlayerInfoData.Instance.PhysicalPower)
            {
                QCommon.CheckBuyType(1);
                return false;
            }
            switch (buttonType)
            {
                case Fight:
                    {
                        if (_Data.isHard)
                        {
                            if (!_Data.IsHardLevelOpen(chapterLevelDto))
                            {
                                QCommon.CreateAutoTips(QLanguage.GetLangCustom("NORMALLEVEL_NOT_DONE"), QAutoTipsQueueType.IMMEDIATELY);
                                return false;
                            }
                        }
                        else
                        {
                            if ((currentLayer > _Data.ChapterIndex) || (currentLayer == _Data.ChapterIndex && levelIndex > _Data.LevelIndex + 1))
                            {
                                QCommon.CreateAutoTips(QLanguage.GetLangCustom("LEVEL_NOT_OPEN"), QAutoTipsQueueType.IMMEDIATELY);
                                return false;
                            }
                        }
                        break;
                    }
                case Sweep:
                    {
                        if (_Data.isHard)
                        {
                            if (levelDto.easy_star <= 0)
                            {
                                QCommon.CreateAutoTips(QLanguage.GetLangCustom("NORMALLEVEL_NOT_DONE"), QAutoTipsQueueType.IMMEDIATELY);
                                return false;
                            }
                        }
                        else
                        {
                            if (levelDto.easy_star < 3)
                            {
                                QCommon.CreateAutoTips(QLanguage.GetLangCustom("EnterLevelERROR-3"), QAutoTipsQueueType.IMMEDIATELY);
                                return false;
                            }
                        }
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// The smallest of affordable runs, 5, and the remaining attempts (99 when there is no
        /// daily limit). Example: 47 power at a cost of 6 gives 7 affordable runs, so the result is
        /// 5; with a daily limit and 3 attempts left, it is 3.
        /// </summary>
        private int CalculateSweepCount(ChapterLevelCfg levelCfg, LevelDto levelDto)
        {
            int leftCount = 99;
            if (levelCfg.DailyLimit > 0)
            {
                leftCount = levelDto.challenge_count_left;
            }
            return (Mathf.Min(new int[] { QYPlayerInfoData.Instance.PhysicalPower / levelCfg.SpiritCost, 5, leftCount }));
        }        

        /// <summary>
        /// Delays the grid layout by 0.1 seconds after ChangeList has added or hidden cells.
        /// </summary>
        IEnumerator GridReposition(UIGrid grid)
        {
            yield return new WaitForSeconds(0.1f);
            grid.repositionNow = true;
        }

        /// <summary>
        /// Sets boxStar to the box's star threshold and returns its drop pack id. Indices 1 and 4
        /// map to reward 1, index 2 to reward 2, and any other index to reward 3.
        /// </summary>
        int GetBoxRewardByIndex(int index, ref int boxStar, ChapterDto chapterDto)
        {
            ChapterCfg chapterCfg = CfgManager.GetConfigById<ChapterCfg>(chapterDto.cfg_id);
            if (index == 1 || index == 4)
            {
                boxStar = chapterCfg.ChapterReward1;
                return chapterCfg.Droppack1;
            }
            else if (index == 2)
            {
                boxStar = chapterCfg.ChapterReward2;
                return chapterCfg.Droppack2;
            }
            else
            {
                boxStar = chapterCfg.ChapterReward3;
                return chapterCfg.Droppack3;
            }
        }

        /// <summary>
        /// Returns the first box index from 1 to 4 that is in the CANOPEN state, or -1 if there is
        /// none.
        /// </summary>
        public int IsBoxCanOpen(ChapterDto chapterDto)
        {
            for (int i = 1; i < 5; i++)
            {
                BOXSTATE boxStat = GetBoxState(i, chapterDto);
                if (boxStat == BOXSTATE.CANOPEN)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Writing this value changes which level UpdateLayer keeps when it is called with a
        /// negative level.
        /// </summary>
        public int currentLevel
        {
            get
            {
                return _currentLevel;
            }
            set
            {
                _currentLevel = value;
            }
        }

        private QSelectLevelData _Data;
        /// <summary>
        /// -1 means no level has been selected yet. Otherwise it holds the selected level's index
        /// within the current chapter and mode.
        /// </summary>
        int _currentLevel = -1;
        /// <summary>
        /// Zero-based chapter index. The matching ChapterCfg id is this value plus one.
        /// </summary>
        int currentLayer = -1;

        /// <summary>
        /// The last selected level of each tab, restored when the user switches tabs.
        /// </summary>
        int normalLevel = -1;
        int hardLevel = -1;

        /// <summary>
        /// Button types passed to checkCanBeAttack.
        /// </summary>
        const int Fight = 1;
        const int Sweep = 2;
        
        /// <summary>
        /// The chapter currently shown, taken from QSelectLevelData.ChapterList. Most detail and
        /// box methods read it.
        /// </summary>
        ChapterDto chapterLevelDto;

        UILabel lblTitle;
        
        UISprite btnTabNormal;
        UISprite btnTabHard;

        Transform btnLeft;

        Transform normalTemplate;
        Transform hardTemplate;

        UIScrollView normalList;
        UIGrid normalGrid;
        UIScrollView hardList;
        UIGrid hardGrid;

        UIScrollBar normalBar;
        UIScrollBar hardBar;

        UILabel lblDetailLeftTime;
        UILabel lblDetailStrength;
        UILabel lblDetailExp;
        Transform lblLeftTime;
        Transform[] imgDetailMaterial;
        Transform btnDetailSweep;
        UILabel lblDetailSweep;

        UIProgressBar physicalProgress;
        UILabel physicalLabel;
        QCountDownLabelController physicalUpdataLabel;
        UILabel physicalMaxLabel;
        Vector3 initPos;

        /// <summary>
        /// The four star-reward boxes, with transforms named "1" to "4", in that order.
        /// </summary>
        Transform[] boxArray;
        UILabel starlabel;
        UIProgressBar starProgress;
        float startPosX;
        float endPosX;

        Transform hardLabel;
        /// <summary>
        /// NOTOPEN means the threshold is not reached or is not set. CANOPEN means it is reached
        /// but not claimed. OPEN means it has been claimed.
        /// </summary>
        public enum BOXSTATE
        {
            NOTOPEN = 1,
            CANOPEN = 2,
            OPEN = 3,
        };

        UILabel lblPrivateChat;

        /// <summary>
        /// Monster models in the hard-level cells. They are released when the hard list is rebuilt
        /// and when this controller is destroyed.
        /// </summary>
        List<ActorBase> actorList;
    }
}
