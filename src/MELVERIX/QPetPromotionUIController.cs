/*
 * Drives the pet promotion screen: it shows what the selected pet needs to reach its next
 * qualification level and sends the request when every condition is met. PostInit loads the
 * promotion config for the pet's current cfg_id and qualification level, and every later refresh
 * reads that config. UpdateConditionInfo rebuilds the material icons and recomputes the gold and
 * material flags that the promote button checks. A cost pet is picked through the pet list screen
 * and comes back through an event. A success event plays trail and burst effects, then replaces
 * this window and opens a result window built from before-and-after stat differences.
 */
using System.Collections;
using UnityEngine;

namespace MELVERIX
{
    public class QPetPromotionUIController : QBaseController
    {
        //消耗道具
        private const string COST_PET_STATUS_ADD = "ele_jh";
        private const string COST_PET_STATUS_REMOVE = "ele_jh2";

        #region UI 组件
        private UILabel LeftDesc;

        private UILabel CurrentGold;
        private UISprite MainPetIco;
        private UISprite MainPetBorder;
        private UILabel CurrentAptitudeLevel;
        private UILabel CurrentLevel;
        private UILabel NextLevel;
        /// <summary>
        /// Clones of the material prefab, in the same order as RequiredMaterial, because PlayEffect
        /// uses index i in both lists to start trail effects from the matching icon.
        /// </summary>
        private System.Collections.Generic.List<UnityEngine.Transform> materialTrans = new System.Collections.Generic.List<UnityEngine.Transform>();
        /// <summary>
        /// Hidden template that is cloned once per required material; its parent and local position
        /// are the anchor for the centred row of icons.
        /// </summary>
        private UnityEngine.Transform Prefab_Material;
        private UnityEngine.Transform BtnCostPet;
        private UISprite CostPetIcon;
        private UILabel CostPetCount;
        private UISprite CostPetStatus;
        private UnityEngine.Transform UpdateEffectTrans;

        private UILabel RequireQualification;

        private UILabel OldLevel;   //升级效果
        private UILabel NewLevel;
        private UILabel OldAttack;
        private UILabel NewAttack;
        private UILabel OldDefence;
        private UILabel NewDefence;
        private UILabel OldHp;
        private UILabel NewHp;

        private UIImageButton BtnPromotion;         //升级按钮
        #endregion

        #region 其他变量

        /// <summary>
        /// Starts false, so the stat-preview panel is hidden when InitUI calls ShowUpdateEffect,
        /// and each click on its button flips it.
        /// </summary>
        private bool IsShowUpdateEffect;
        /// <summary>
        /// Null means no cost pet is chosen; the slot icon, the promote checks and the cost pet id
        /// sent with the request all branch on this.
        /// </summary>
        private ProtoBuf.PetDto CostPetDto;
        private ProtoBuf.PetDto CurrentPetDto;
        private PetCfg petCfg;

        private PetPromotionCfg CurrentPromotionCfg;            //当前宠物升级等级配置
        private string ChallengeName;                       //需要挑战才达成条件的副本名称（年级+课程）
        private QPetData data;
        /// <summary>
        /// Pixel width of one condition icon border, used as the item width when the row of icons
        /// is centred.
        /// </summary>
        private int ConditionIconWidth;
        //材料信息
        private System.Collections.Generic.List<QDropParam> RequiredMaterial = new System.Collections.Generic.List<QDropParam>();
        /// <summary>
        /// Both flags are only ever cleared inside UpdateConditionInfo, so each caller sets them to
        /// true before a recount.
        /// </summary>
        private bool HaveEnoughGold;
        private bool HaveEnoughMaterial;

        //强化宠物可选宠物列表

        #endregion

        private System.Collections.Generic.List<ProtoBuf.PetDto> PromotionList;
        //初始化
        protected override void PreInit()
        {
            // InitUI resolves every UI reference here, so PostInit and the refresh methods can use
            // them.
            data = QPetData.Instance;

            InitUI();
        }

        protected override void PostInit()
        {
            // The pet shown is whichever one QPetData holds as selected when the window opens; the
            // rest of the screen reads only this DTO.
            CurrentPetDto = data.SelectedPet.petDto;
            petCfg = CfgManager.GetConfigById<PetCfg>(CurrentPetDto.cfg_id);

            // UpdateInfoCompletely must run first because UpdateCostPetIcon reads
            // CurrentPromotionCfg.PetCostMinId, which it assigns.
            UpdateInfoCompletely();
            UpdateCostPetIcon();
        }

        protected override void DoDestroy() { }

        #region 事件处理
        //Register Event
        protected override void RegisterEvent()
        {
            // Promotion info updates and bag updates share one handler, since either can change
            // owned gold or materials.
            QEventCenter.Instance.RegisterEvent(QEventType.eEvent_Pet_Update_PromotionInfo, new QEventCenter.Event_Handler(UpdateBagData_Handler));           //强化宠物后更新界面
            QEventCenter.Instance.RegisterEvent(QEventType.eEvent_Pet_Select_Cost_Pet, new QEventCenter.Event_Handler(SelectedCostPet_Handler));     //选择消耗的宠物
            // Only a success event starts the effect sequence that ends in the result window.
            QEventCenter.Instance.RegisterEvent(QEventType.LEVELUP_QUALIFICATION_SUCCESS, new QEventCenter.Event_Handler(PromotionSuccess_Handler));    //宠物升级资质成功          
            QEventCenter.Instance.RegisterEvent(QEventType.eEvent_BagItemData_Update, new QEventCenter.Event_Handler(UpdateBagData_Handler));         //背包更新
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.eEvent_Pet_Update_PromotionInfo, new QEventCenter.Event_Handler(UpdateBagData_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.eEvent_Pet_Select_Cost_Pet, new QEventCenter.Event_Handler(SelectedCostPet_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.LEVELUP_QUALIFICATION_SUCCESS, new QEventCenter.Event_Handler(PromotionSuccess_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.eEvent_BagItemData_Update, new QEventCenter.Event_Handler(UpdateBagData_Handler));
        }
        #endregion

        #region 初始化
        private void InitUI()
        {
            // Every lookup below is a fixed path in the window prefab, so renaming or moving a
            // node there leaves Find returning null and the following GetComponent call throws.
            var root = this.transform.Find("Root");
            var panel = root.Find("Panel");
            var btnClose = panel.Find("BtnClose");
            UIEventListener.Get(btnClose.gameObject).onClick = OnClick_BtnClose;
            var left = panel.Find("Left");
            var topContainer = left.Find("Top");

            var mainPet = topContainer.Find("MainPet");
            MainPetIco = mainPet.Find("Ico").GetComponent<UISprite>();
            MainPetBorder = mainPet.Find("Border").GetComponent<UISprite>();
            CurrentAptitudeLevel = mainPet.Find("CurrentAptitude/Count").GetComponent<UILabel>();

            Transform conditionContainer = topContainer.Find("Condition");
            Prefab_Material = conditionContainer.Find("MaterialPrefab");
            // The template is hidden so that only the clones built in UpdateConditionInfo appear.
            Prefab_Material.gameObject.SetActive(false);
            ConditionIconWidth = Prefab_Material.Find("Icon/Border").GetComponent<UIWidget>().width;
            BtnCostPet = conditionContainer.Find("Pet");
            UIEventListener.Get(BtnCostPet.gameObject).onClick = OnClick_BtnAddCostPet;
            CostPetIcon = BtnCostPet.Find("Icon").GetComponent<UISprite>();
            CostPetCount = BtnCostPet.Find("Count").GetComponent<UILabel>();
            CostPetStatus = BtnCostPet.Find("Status").GetComponent<UISprite>();

            var updateEffectBtn = left.Find("BtnUpgradeEffect");

            UIEventListener.Get(updateEffectBtn.gameObject).onClick = OnClick_BtnUpdateEffect;
            UpdateEffectTrans = left.Find("UpgradeEffect");

            OldLevel = UpdateEffectTrans.Find("Level/Old").GetComponent<UILabel>();
            NewLevel = UpdateEffectTrans.Find("Level/New").GetComponent<UILabel>();
            OldAttack = UpdateEffectTrans.Find("Attack/Old").GetComponent<UILabel>();
            NewAttack = UpdateEffectTrans.Find("Attack/New").GetComponent<UILabel>();
            OldDefence = UpdateEffectTrans.Find("Defence/Old").GetComponent<UILabel>();
            NewDefence = UpdateEffectTrans.Find("Defence/New").GetComponent<UILabel>();
            OldHp = UpdateEffectTrans.Find("Hp/Old").GetComponent<UILabel>();
            NewHp = UpdateEffectTrans.Find("Hp/New").GetComponent<UILabel>();
            // IsShowUpdateEffect is still false at this point, so the preview panel starts
            // collapsed.
            ShowUpdateEffect();
            RequireQualification = left.Find("RequireQualification/Count").GetComponent<UILabel>();

            CurrentGold = panel.Find("Gold/Count").GetComponent<UILabel>();
            LeftDesc = left.Find("Desc").GetComponent<UILabel>();
            CurrentLevel = mainPet.Find("Promoting/Current").GetComponent<UILabel>();
            NextLevel = mainPet.Find("Promoting/Next").GetComponent<UILabel>();
            BtnPromotion = panel.Find("BtnPromotion").GetComponent<UIImageButton>();
            UIEventListener.Get(BtnPromotion.gameObject).onClick = OnClick_BtnLevelupQualification;


            var title = panel.Find("LabelTitle").GetComponent<UILabel>();
            title.text = QLanguage.GetLangCustom("Pet_GrowUpTitle");
            var level = mainPet.Find("CurrentAptitude/Label").GetComponent<UILabel>();
            level.text = QLanguage.GetLangCustom("PetResult_GrowupLevel");
            var requireQualification = left.Find("RequireQualification").GetComponent<UILabel>();
            requireQualification.text = QLanguage.GetLangCustom("PetEvolution_GrowupNeed");
            var updateEffectLabel = updateEffectBtn.Find("Label").GetComponent<UILabel>();
            updateEffectLabel.text = QLanguage.GetLangCustom("PetEvolution_GrowupEff");
            var btnLabel = BtnPromotion.transform.Find("Label").GetComponent<UILabel>();
            btnLabel.text = QLanguage.GetLangCustom("Pet_GrowUpTitle");
            var attackLabel = UpdateEffectTrans.Find("Attack/Name").GetComponent<UILabel>();
            attackLabel.text = QLanguage.GetLangCustom("Common_Attack");
            var defLabel = UpdateEffectTrans.Find("Defence/Name").GetComponent<UILabel>();
            defLabel.text = QLanguage.GetLangCustom("Common_Defence");
            var hpLabel = UpdateEffectTrans.Find("Hp/Name").GetComponent<UILabel>();
            hpLabel.text = QLanguage.GetLangCustom("Common_Hp");

            var rightNote = panel.Find("Right/Label").GetComponent<UILabel>();
            rightNote.text = QLanguage.GetLangCustom("PetPromotion_Desc");
        }


        //点击宠物升级资质（强化包含[资质 + 属性]）
        void OnClick_BtnLevelupQualification(GameObject obj)
        {
            // Checks run in a fixed order and the first failure shows its message and stops, so a
            // pet at max level never reaches the level, gold or material checks.
            if (data.IsPetMaxQualificationLevel(CurrentPetDto.qualification_level))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Promotion_Max_Level"), QAutoTipType.ERROR); 
                return;
            }
            //等级不足
            if (!QYPlayerInfoData.Instance.IsLevelEnough(CurrentPromotionCfg.RequirePlayerLvl))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Level_Not_Enough"), QAutoTipType.ERROR); 
                return;
            }
            //金币不足
            if (!HaveEnoughGold)
            {
                // A gold shortage opens the buy-gold flow instead of a tip; HaveEnoughGold is
                // false when any ATTRIBUTE-type cost is short, not only gold.
                QCommon.CreateBuyGold();
                return;
            }
            //材料不足
            if (!HaveEnoughMaterial)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Promotion_Fail_Not_Enough_Material"), QAutoTipType.ERROR);   
                return;
            }
            //需要进阶宠物但是没有选择
            if (CurrentPromotionCfg.PetCostMinId != 0 && CostPetDto == null)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Promotion_Fail_Not_Enough_Material"), QAutoTipType.ERROR); 
                return;
            }
            //挑战不足
            if (CurrentPromotionCfg.ChallengeId != 0 && QSelectLevelData.Instance.getLevelStars(CurrentPromotionCfg.ChallengeId) <= 0)
            {
                System.Collections.Generic.List<string> btnLabels = new System.Collections.Generic.List<string> { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Quick_Buy_Btn_Goto") };
                // Callbacks line up with the button labels by index: Cancel has no callback and
                // the second button runs callback_GoChallenge.
                System.Collections.Generic.List<QCommonPopupUIController.Callback> callbacks = new System.Collections.Generic.List<QCommonPopupUIController.Callback>
                {
                    null,
                    callback_GoChallenge,
                };
                var des = QLanguage.GetLangCustom("Pet_Confirm_Go_Challenge");
                des = des.Replace("%1", ChallengeName);
                QCommon.CreateCommonPopup(des, btnLabels, callbacks, 0);
                return;
            }

            //强化宠物
            int costPetId = 0;
            if (CostPetDto != null)
                costPetId = CostPetDto.pet_id;
            // A copy of the pet is taken before the request so that PlayEffectFinish can later
            // subtract the old stats from the new ones.
            data.m_BeforePromotionPetDto = data.CopyPetDto(CurrentPetDto);
            // A costPetId of 0 is sent when no cost pet is chosen.
            data.RequestLevelUpQualification(CurrentPetDto.pet_id, costPetId);

        }

        void callback_GoChallenge()
        {
            // Sets the required challenge level as the initial selection before opening the
            // chapter screen, so the player lands on it.
            QSelectLevelData.Instance.SetInitLevel(CurrentPromotionCfg.ChallengeId);
            QGameModeManager.Instance.OpenUI(FunctionId.CHAPTER);
        }

        #endregion

        #region button事件
        void OnClick_BtnAddCostPet(GameObject obj)
        {
            // The slot toggles: with no pet chosen it opens the pet list, and with one chosen a
            // click clears it and redraws the slot.
            if (CostPetDto == null)
            {
                var upd = QUIManager.Instance.CreateUI("UI_PetList");
                var ui = upd.objRoot.GetComponent<QPetListUIController>();
                var nextPetCfg = CfgManager.GetConfigById<PetCfg>(CurrentPromotionCfg.PetCostMinId);
                //条件筛选 品质-名称
                ui.RequiredPetQuality = nextPetCfg.Quality;
                ui.RequiredPetName = QLanguage.GetLang(LangConfig.PETDESC_NAME, nextPetCfg.PetDescId);
                
                // The list's filter hook returns PromotionList, which UpdateInfoCompletely built,
                // so the list shows only those candidates.
                ui.filterFunc = OnFifterPetist;
                
            }
            else
            {
                CostPetDto = null; UpdateCostPetIcon();
            }

        }


        #endregion

        #region 事件处理
        void SelectedCostPet_Handler(object obj)
        {
            // The event payload must be a PetDto; the cast throws on any other type.
            CostPetDto = (ProtoBuf.PetDto)(obj);
            UpdateCostPetIcon();
        }

        void UpdateBagData_Handler(object obj)
        {
            if (CurrentGold != null)
            {
                CurrentGold.text = QYPlayerInfoData.Instance.Gold.ToString();
            }
            // Flags are reset to true because UpdateConditionInfo only sets them to false for a
            // material that is short.
            HaveEnoughMaterial = true;
            HaveEnoughGold = true;
            UpdateConditionInfo();
        }


        void PromotionSuccess_Handler(object obj)
        {
            // Disabling the button first stops a second request while the effects play.
            BtnPromotion.isEnabled = false;
            // StartCoroutine fails on an inactive GameObject, so the effects are skipped when the
            // window is hidden.
            if(gameObject.activeInHierarchy)
            StartCoroutine(PlayEffect());
        }

        IEnumerator PlayEffect()
        {
            // One trail effect per material plus one for the cost pet; for example two materials
            // and a chosen pet give count 3.
            int count = RequiredMaterial.Count;
            if (CostPetDto != null)
                count += 1;
            QFxManager.FxInfo[] effect = new QFxManager.FxInfo[count];
            for (int i = 0; i < count; ++i)
            {
                effect[i] = QFxManager.Instance.CreateFxWithPool("8_SJ_tuowei_01", (int)QFxType.UI, MainPetIco.transform.parent);
                if (effect[i] != null && effect[i].fxObject != null)
                {
                    QSoundManager.Instance.PlaySfx(12010);
                    Transform effectTrans = effect[i].fxObject.transform;
                    effectTrans.localScale = Vector3.one;

                    // The cost pet's trail is always the last one; with count 3, trails 0 and 1
                    // start at materialTrans[0] and [1] and trail 2 at BtnCostPet.
                    if (CostPetDto != null && i == count - 1)
                        effectTrans.position = BtnCostPet.position;
                    else
                        effectTrans.position = materialTrans[i].position;
                    QCommon.ChangeParticleRenderQueue(effectTrans, 3105);
                    // The trail tweens from its start point to the main pet icon over one second;
                    // the icon's local position matches because both share MainPetIco's parent.
                    TweenPosition.Begin(effectTrans.gameObject, 1f, MainPetIco.transform.localPosition);
                }
                // Waits 0.5 s between trails and 1 s after the last, so three trails take 2 s
                // before they are released.
                yield return new WaitForSeconds(i < count - 1 ? 0.5f : 1f);
            }

            //release
            for (int i = 0; i < count; i++)
                QFxManager.Instance.ReleaseFx(effect[i]);

            var effect1 = QFxManager.Instance.CreateFxWithPool("8_SJ_baodian_01", (int)QFxType.UI, MainPetIco.transform.parent, Vector3.zero, Quaternion.identity, true, 3.0f);
            if (effect1 != null && effect1.fxObject != null)
            {
                QSoundManager.Instance.PlaySfx(12011);
                Transform transFx = effect1.fxObject.transform;
                QCommon.ChangeParticleRenderQueue(transFx, 3105);
                transFx.position = MainPetIco.transform.position;
                // The timer fires 0.2 s after the burst particle's duration and passes the burst
                // effect as its parameter so PlayEffectFinish can release it.
                var dur = QFxManager.GetParticleDuration(transFx) + 0.2f;
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.eEvent_Pet_PromotionSuccess_Effect, PlayEffectFinish, effect1, dur);
            }
            yield return null;
        }
        void PlayEffectFinish(object param)
        {
            var effect = (QFxManager.FxInfo)param;
            QFxManager.Instance.ReleaseFx(effect);
            QSoundManager.Instance.PlaySfx(12210);
            // This window is removed, then a window matching the pet's new upgrade status is
            // opened, which can be a fresh promotion window when another level is available.
            QUIManager.Instance.RemoveUIByName("UI_PetPromotion");
            var type = QPetData.Instance.GetPetUpgradeStatus(CurrentPetDto);
            if (type == (int)QPetData.PetUpgradeStatus.Promotion)
            {
                QUIManager.Instance.CreateUI("UI_PetPromotion");
            }
            else if (type == (int)QPetData.PetUpgradeStatus.Evolution)
            {
                QUIManager.Instance.CreateUI("UI_PetEvolution");
            }
            else
            {
                QUIManager.Instance.CreateUI("UI_PetInfo");
            }

            var param2 = new System.Collections.Generic.Dictionary<string, System.Object>();
            var equipItem = new OpenEggDropItem()
            {
                pet = data.SelectedPet.petDto,
            };
            param2.Add("pet", equipItem);
            // Snapshot taken in OnClick_BtnLevelupQualification before the request; each
            // difference below is the new value minus this one, for example attack 120 before and
            // 150 after gives atk_add 30.
            ProtoBuf.PetDto lastPetDto = data.m_BeforePromotionPetDto;

            // Aptitude gain compares GetLevelQualification of the two DTOs rather than their
            // qualification levels, which are passed separately as last_level and next_level.
            int equipAptitude = data.GetLevelQualification(data.SelectedPet.petDto);
            int lastAptitude = data.GetLevelQualification(lastPetDto);
            int add_aptitude = 0;
            int add_attack = 0, add_defense = 0, add_hp = 0, add_speed = 0;

            add_aptitude = equipAptitude - lastAptitude;
            add_attack = data.SelectedPet.petDto.combat_props.attack - lastPetDto.combat_props.attack;
            add_defense = data.SelectedPet.petDto.combat_props.defense - lastPetDto.combat_props.defense;
            add_hp = data.SelectedPet.petDto.combat_props.hp - lastPetDto.combat_props.hp;
            add_speed = data.SelectedPet.petDto.combat_props.speed - lastPetDto.combat_props.speed;

            param2.Add("last_level", lastPetDto.qualification_level);
            param2.Add("next_level", data.SelectedPet.petDto.qualification_level);
            param2.Add("aptitude_add", add_aptitude);
            param2.Add("atk_add", add_attack);
            param2.Add("def_add", add_defense);
            param2.Add("hp_add", add_hp);
            param2.Add("spd_add", add_speed);
            // The result window reads the dictionary keys set above, so renaming a key changes
            // what it receives.
            var ui = QUIManager.Instance.CreateUI("UI_PetResult");
            var test = ui.objRoot.GetComponent<QPetResultUIController>();
            test.ShowResultByType(param2, QPetResultUIController.WindowType.Promotion);
        }
        #endregion

        #region UI界面刷新
        /// <summary>
        /// 外部的筛选
        /// </summary>
        /// <param name="petList"></param>
        /// <returns></returns>
        System.Collections.Generic.List<ProtoBuf.PetDto> OnFifterPetist(System.Collections.Generic.List<ProtoBuf.PetDto> petList)
        {
            // The petList passed in is ignored; the list screen always gets PromotionList.
            return PromotionList;
        }

        System.Collections.Generic.List<ProtoBuf.PetDto> SortPetPromotionList(int min_pet_id, int max_pet_id)
        {
            System.Collections.Generic.List<ProtoBuf.PetDto> dtoLst = new System.Collections.Generic.List<ProtoBuf.PetDto>();
            // This local refers to the same QPetData.Instance as the data field.
            QPetData data = QPetData.Instance;
            for (int i = 0; i < QYPetData.Instance.PetList.Count; ++i)
            {
                var item = QYPetData.Instance.PetList[i];
               // Because && binds tighter than ||, a pet passes either when the shown pet's config
               // has Quality 5 and IsBBW holds for the candidate, or when it is allowed in lists,
               // is not the selected pet, and has a cfg_id inside the inclusive min to max range.
               if((petCfg != null && petCfg.Quality == 5 && QCommon.IsBBW(item.cfg_id)) || data.AllowShowInList(item) == true && data.SelectedPet.petDto.pet_id != item.pet_id && item.cfg_id >= min_pet_id && item.cfg_id <= max_pet_id)
                    dtoLst.Add(item);
            }
            // The candidates are sorted by the sort type that QPetData holds for this list.
            data.SortPetList(dtoLst, QPetData.Instance.m_SortCurrentTypeSpiritUpgradeList);
            return dtoLst;
        }

        //更新UI
        void UpdateInfoCompletely()
        {

            // Reset before UpdateConditionInfo recounts, because it only ever clears these flags.
            HaveEnoughMaterial = true;
            HaveEnoughGold = true;
            // The promotion config depends on both cfg_id and the current qualification level, so
            // it is fetched again on every full refresh.
            CurrentPromotionCfg = data.GetPetPromotionCfg(CurrentPetDto.cfg_id, CurrentPetDto.qualification_level);
            SetUpdateChange();
            // Candidates for the cost pet fall between PetCostMinId and PetCostMaxId inclusive;
            // both are 0 when no pet is consumed.
            PromotionList = SortPetPromotionList(
                CurrentPromotionCfg.PetCostMinId,
                CurrentPromotionCfg.PetCostMaxId);
            UpdatePetPromotionInfo();
        }

        void UpdatePetPromotionInfo()
        {
            UpdateSelectedPetInfo();
            UpdateConditionInfo();
            UpdatePromotionIncrease();
        }

        void UpdateSelectedPetInfo()
        {
            int level = CurrentPetDto.qualification_level;
            // Shows the level followed by its qualification bonus, for example level 3 with a
            // value of 40 gives the prefix, then "3 +40".
            CurrentAptitudeLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + level + " +" + data.GetLevelQualification(CurrentPetDto);
            CurrentLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + level;
            // The next level is always shown as current plus one.
            NextLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + (level + 1);
            QCommon.SetIconSprite(MainPetIco, (int)petCfg.Icon, "atlas_pet_icon");
            QCommon.SetBorderSprite(MainPetBorder, petCfg.Quality);
            
            RequireQualification.text = (data.GetRequireQualificationToLevelup(CurrentPetDto)).ToString();
       
            LeftDesc.text = string.Empty;

            CurrentGold.text = QYPlayerInfoData.Instance.Gold.ToString();

            //可左下角说明文字
            //等级不足
            if (CurrentPromotionCfg.RequirePlayerLvl > 0)
            {
                string str = QLanguage.GetLangCustom("Equipment_Role_Level");
                string key = "%1";
                // The placeholder is first wrapped in red colour markup and then replaced with the
                // number, so only the level value turns red when the player is too low.
                if (!QYPlayerInfoData.Instance.IsLevelEnough(CurrentPromotionCfg.RequirePlayerLvl))
                    str = str.Replace(key, QCommon.GetColorString(key, Color.red));
                str = str.Replace(key, CurrentPromotionCfg.RequirePlayerLvl.ToString());
                LeftDesc.text = str;
            }
            else if (CurrentPromotionCfg.ChallengeId == 0)
            {
                LeftDesc.text = QLanguage.GetLangCustom("Pet_Tips_Can_Promote");
            }
            else
            {
                LeftDesc.text = QLanguage.GetLangCustom("Pet_Tips_Challenge_To_Promote");
                // ChallengeName is assigned only here, and the challenge popup in
                // OnClick_BtnLevelupQualification reads it.
                ChallengeName = GetChapterLevelNameById(CurrentPromotionCfg.ChallengeId);
                LeftDesc.text = LeftDesc.text.Replace("%1", ChallengeName);
            }
        }
        //根据副本Id获得副本名称
        string GetChapterLevelNameById(int id)
        {
            // Integer division keeps the digits above the last four as the chapter id, for example
            // 30205 gives chapter 3; the full id still names the level.
            int chapterId = id / 10000;
            string chapterName = QLanguage.GetLang(LangConfig.CHAPTER_NAME, chapterId);
            var levelName = QLanguage.GetLang(LangConfig.CHAPTERLEVEL_NAME, id);
            return chapterName + levelName;
        }

        void UpdateConditionInfo()
        {
            // Materials come from the two fixed item slots of the config, and a slot whose
            // ConfigId is 0 is left out.
            RequiredMaterial.Clear();
            //加入材料
            QDropParam item;
            item = new QDropParam 
            { 
                ConfigId = CurrentPromotionCfg.ItemCost1, 
                Count = CurrentPromotionCfg.ItemNum1,
            };
            if (item.ConfigId != 0)
                RequiredMaterial.Add(item);
            item = new QDropParam
            {
                ConfigId = CurrentPromotionCfg.ItemCost2,
                Count = CurrentPromotionCfg.ItemNum2,
            };
            if (item.ConfigId != 0)
                RequiredMaterial.Add(item);

            ClearMaterialTrans();

            // The cost-pet slot takes one position in the row only when both the min and max pet
            // ids are set.
            int maxCount = 1;
            if (CurrentPromotionCfg.PetCostMinId == 0 || CurrentPromotionCfg.PetCostMaxId == 0)
                maxCount = 0;
            // Positions are centred for materials plus the pet slot; with two materials and a pet
            // slot, three positions come back and the slot gets index 2.
            var posArray = QCommon.GetAlignCenterPos_Horizontal(Prefab_Material.localPosition, RequiredMaterial.Count + maxCount, ConditionIconWidth, 45);
            int i = 0;
            for (; i < RequiredMaterial.Count; ++i)
            {
                var tr = ((UnityEngine.GameObject)Instantiate(Prefab_Material.gameObject)).transform;
                tr.gameObject.SetActive(true);
                tr.parent = Prefab_Material.parent;
                tr.localRotation = Prefab_Material.localRotation;
                tr.localScale = Vector3.one;
                tr.localPosition = posArray[i];
                tr.name = "Material_" + i;
                var icon = tr.Find("Icon");
                var param = RequiredMaterial[i];

                var iconparam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(param.ConfigId);

                QCommon.SetCommonItemSprite(icon, iconparam, param.Count);
                // The config id is stored at the end of the icon name because OnClick_ItemTips
                // reads it back from there.
                icon.name = "Icon_" + param.ConfigId;
                UIEventListener.Get(icon.gameObject).onClick = OnClick_ItemTips;

                var labelCount = tr.Find("Count").GetComponent<UILabel>();
                var ownCount = QYGameDataManager.Instance.GetItemCountByCfgId(iconparam.ConfigId);
                // ATTRIBUTE costs show only the required amount; other items show owned over
                // required.
                if (iconparam.ConfigType == QConfigType.ATTRIBUTE)          //属性 如金币,宠物魂等
                {
                    labelCount.text = (param.Count).ToString();
                }
                else
                {
                    // Owned items are capped at the requirement, so 5 owned of 3 needed shows
                    // "3/3"; the cap never changes the shortfall test below.
                    ownCount = Mathf.Min(ownCount, param.Count);
                    labelCount.text = ownCount + "/" + param.Count;
                }
                // A shortfall in an ATTRIBUTE cost clears HaveEnoughGold, any other clears
                // HaveEnoughMaterial, and the count turns red.
                if (ownCount < param.Count)
                {
                    if (iconparam.ConfigType == QConfigType.ATTRIBUTE)
                        HaveEnoughGold = false;
                    else
                        HaveEnoughMaterial = false;
                    labelCount.color = Color.red;
                }
                else
                {
                    labelCount.color = Color.white;
                }
               
                materialTrans.Add(tr);
            }
            if (maxCount == 1)
            {
                BtnCostPet.gameObject.SetActive(true);
                // After the loop i equals RequiredMaterial.Count, which is the last position
                // reserved for the pet slot.
                BtnCostPet.localPosition = posArray[i];
                UpdateCostPetIcon();
            }
            else
            {
                BtnCostPet.gameObject.SetActive(false);
            }

        }

        void UpdateCostPetIcon()
        {
            // With no pet chosen the slot shows the PetCostMinId pet's icon tinted black with
            // "0/1"; once a pet is chosen it shows that pet's own icon in white with "1/1".
            CostPetStatus.spriteName = (CostPetDto == null) ? COST_PET_STATUS_ADD : COST_PET_STATUS_REMOVE;
            CostPetCount.text = (CostPetDto == null) ? "0/1" : "1/1";
            CostPetIcon.color = (CostPetDto == null) ? Color.black : Color.white;
            int petId = (CostPetDto == null) ? CurrentPromotionCfg.PetCostMinId : CostPetDto.cfg_id;
            // When no cost pet is configured PetCostMinId is 0 and the icon sprite is left as it
            // was.
            if (petId > 0)
            {
                var cfg = CfgManager.GetConfigById<PetCfg>(petId);
                QCommon.SetIconSprite(CostPetIcon, (int)cfg.Icon, "atlas_pet_icon");
            }
        }

        void UpdatePromotionIncrease()
        {
            // Sets the same level labels that SetUpdateChange writes.
            OldLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + (CurrentPetDto.qualification_level).ToString();
            NewLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + (CurrentPetDto.qualification_level + 1).ToString();
        }
        void ClearMaterialTrans()
        {
            // Unity's Destroy takes effect at the end of the frame; clearing the list at once
            // keeps its indices aligned with the new RequiredMaterial.
            for (int i = 0; i < materialTrans.Count; ++i)
            {
                Destroy(materialTrans[i].gameObject);
            }
            materialTrans.Clear();
        }



        void OnClick_BtnUpdateEffect(GameObject obj)
        {
            // Toggling the flag and reapplying it opens and closes the stat preview on alternate
            // clicks.
            IsShowUpdateEffect = !IsShowUpdateEffect;
            ShowUpdateEffect();
        }

        void ShowUpdateEffect()
        {
            UpdateEffectTrans.gameObject.SetActive(IsShowUpdateEffect);
        }

        /// <summary>
        /// 设置升级等级/所得属性的变化
        /// </summary>
        void SetUpdateChange()
        {
            OldLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + CurrentPetDto.qualification_level.ToString();
            NewLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + (CurrentPetDto.qualification_level + 1).ToString();
            // Old values come from the pet's current combat_props and new ones from the
            // next_qlevel fields the pet DTO carries, so the preview needs no calculation here.
            OldAttack.text = CurrentPetDto.combat_props.attack.ToString();
            NewAttack.text = CurrentPetDto.next_qlevel_attack.ToString();
            OldDefence.text = CurrentPetDto.combat_props.defense.ToString();
            NewDefence.text = CurrentPetDto.next_qlevel_defense.ToString();
            OldHp.text = CurrentPetDto.combat_props.hp.ToString();
            NewHp.text = CurrentPetDto.next_qlevel_hp.ToString();
        }
        //需求物品tips（捏Id）
        void OnClick_ItemTips(GameObject obj)
        {
            // The trailing number of the clicked icon's name is the config id set in
            // UpdateConditionInfo, for example "Icon_1203" gives 1203, even though the variable is
            // named pos.
            var pos = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(pos);
        }


        void CloseCurrentUi()
        {
            // Removes the window by the same name that PlayEffectFinish uses to close and reopen
            // it.
            QUIManager.Instance.RemoveUIByName("UI_PetPromotion");
        }

        void OnClick_BtnClose(GameObject obj)
        {
            CloseCurrentUi();
        }
        #endregion
    }
}
