/*
 * Drives a pet detail panel that shows a pet's name, combat power, qualification, lock state,
 * spirit, 3D model, skills, features, skill books and pokedex bonuses. PreInit caches three
 * function-unlock flags and then InitUI resolves every widget and wires click handlers.
 * CreatePetTipsUi builds the panel, sets the owner type and fashion flag, and sends
 * EVENT_PET_UPDATE_INFO; UpdatePetInfo_Handler then stores the PetDto in m_PetDto and refreshes
 * each section from it. The three pop-up tips panels are only filled while visible, and opening
 * one from its button closes the other two. OldCfgId remembers the last shown pet config so the
 * skill list is not rebuilt for the same pet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ProtoBuf;
using ProtoBuf.Meta;
using UnityEngine;


namespace MELVERIX
{
    public class QPetInfoTipsUIController : QBaseController
    {
        /// <summary>
        /// When false the panel is view-only: HideOperateBtns runs on each update, lock toggles
        /// send nothing, evolution clicks do nothing, and the spirit and skill book buttons show
        /// read-only tips instead of opening management UIs. CreatePetTipsUi does not set it.
        /// </summary>
        public bool OperateEnable { get; set; }

        /// <summary>
        /// Read by LoadPet to decide whether the pet's model id is used to pick an AnimationCfg;
        /// CreatePetTipsUi writes the field directly.
        /// </summary>
        private bool isShowFashion = false;
        public bool IsShowFashion
        {
            get { return isShowFashion; }
            set { isShowFashion = value; }
        }

        UIInput Pet_Input;
        UILabel lblPet_InputName;
        Transform CombatEffectTrans;
        UILabel lblCombatEffect;
        UILabel lblBasicQualificatioin;
        UILabel lblQualificationLevel;
        UILabel lblFeatureCount;
        UISprite imgPet_Quality;
        UISprite imgPetSpiritIcon;
        UISprite imgPetSpiritBg;
        UISprite imgPetSpiritBorder;
        Transform m_BtnChangeName;
        Transform PetPos;
        UILabel lblPetName;
        Transform m_BasicPropTips;
        Transform m_SkillBookTips;
        Transform m_FeatureTips;
        UITable FeatureTable;
        Transform FeaturePrefab;
        GameObject SkillBook_Circle;
        UISprite m_FeatureBg;

        Transform m_BtnClose;
        Transform m_BtnEvolution;
        Transform m_PokedexInfoTips;
        Transform BtnPokeInfo;

        UIToggle LockToggle;

        #region 技能
        Transform m_SkillPrefab;
        UIGrid SkillGrid;
        #endregion

        /// <summary>
        /// The pet model shown in the center, created by LoadPet and released by DestroyPetObj,
        /// which also sets it back to null.
        /// </summary>
        private ActorBase actorBase;
        /// <summary>
        /// Set by UpdatePetInfo_Handler. Most methods here dereference it without a null check, so
        /// they only work after a non-null PetDto has arrived.
        /// </summary>
        private ProtoBuf.PetDto m_PetDto;
        PetCfg m_PetCfg;
        Transform m_transform;

        /// <summary>
        /// Computed once in PreInit and not refreshed while the controller lives; UpdateSpiritInfo
        /// queries the spirit unlock again instead of reading UnlockSpirit.
        /// </summary>
        private bool UnlockEvolution;
        private bool UnlockSkillBook;
        private bool UnlockSpirit;

        /// <summary>
        /// Its MeshFilter mesh is read into _mesh in InitUI; in Unity, reading MeshFilter.mesh
        /// gives the filter its own mesh instance, which DoDestroy then destroys.
        /// </summary>
        private Transform _PetAttPrem;
        /// <summary>
        /// Rows cloned from FeaturePrefab; UpdateFeature destroys and rebuilds them on each
        /// refresh.
        /// </summary>
        List<Transform> FeatureList = new List<Transform>();
        /// <summary>
        /// Skill icons cloned from m_SkillPrefab; UpdateSkills destroys and rebuilds them unless
        /// the pet config is unchanged.
        /// </summary>
        List<Transform> PetSkills = new List<Transform>();

        /// <summary>
        /// Config id of the pet last shown, 0 before any pet. UpdatePetInfo_Handler writes it only
        /// after UpdateSkills and LoadPet, so IsOldPet compares against the previously shown pet.
        /// </summary>
        private int OldCfgId = 0;

        /// <summary>
        /// Index i holds the value label of child "Prop(i+1)", so index 0 is property type 1 and
        /// index 10 is type 11, matching the cases in GetPropValueString.
        /// </summary>
        private UILabel[] PropValue = new UILabel[PROP_NUM];

        private UILabel[] proplabel = new UILabel[PROP_NUM];//属性前面的属性名

        /// <summary>
        /// Maximum name length passed to QCommon.InputValidation when a rename is submitted.
        /// </summary>
        private const int PET_NAME_INPUT_LIMIT = 8;
        /// <summary>
        /// UpdateFeature always creates exactly this many rows; features past the sixth are not
        /// shown.
        /// </summary>
        private const int MAX_FEATURE_NUM = 6;
        /// <summary>
        /// At this pokedex star count or above, features go through GetNewFeatureId to flag new
        /// ones, and SetPokeInfo highlights the extra bonus lines.
        /// </summary>
        private const int MID_POKEDEX_NUM = 8;
        /// <summary>
        /// Pokedex star count at which the spirit state markers are shown.
        /// </summary>
        private const int MAX_POKEDEX_NUM = 12;
        /// <summary>
        /// Number of combat properties, types 1 to 11, used to size PropValue and proplabel.
        /// </summary>
        private const int PROP_NUM = 11;
        /// <summary>
        /// Base factor of the model scale formula in LoadPet.
        /// </summary>
        private const float BASE_SCALE = 150f;

        /// <summary>
        /// Set by CreatePetTipsUi. Bag switches UpdateBasicInfo to the standard qualification
        /// string, and Chat lets UpdateSpiritInfo show the spirit even when the spirit function is
        /// locked.
        /// </summary>
        private OwnerType _ownerType;

        private QPetData data;

        private bool isInBag
        {
            get { return _ownerType == OwnerType.Bag; }
        }

        private bool isInChat
        {
            get { return _ownerType == OwnerType.Chat; }
        }

        /// <summary>
        /// The unlock flags must be read before InitUI, because InitUI darkens the skill book,
        /// evolution and spirit buttons based on them.
        /// </summary>
        protected override void PreInit()
        {
            data = QPetData.Instance;

            UnlockEvolution = QTaskDataNew.IsFunctionUnlock((int)FunctionId.PET_EVOLUTION, 0, 0, QTaskDataNew.UnlockType.OnlyId);
            UnlockSkillBook = QTaskDataNew.IsFunctionUnlock((int)FunctionId.PET_SKILLBOOK, 0, 0, QTaskDataNew.UnlockType.OnlyId);
            UnlockSpirit = QTaskDataNew.IsFunctionUnlock((int)FunctionId.PET_SPIRIT, 0, 0, QTaskDataNew.UnlockType.OnlyId);

            InitUI();
        }

        /// <summary>
        /// Releases the pet model and destroys the mesh instance taken from the attribute
        /// MeshFilter in InitUI.
        /// </summary>
        protected override void DoDestroy()
        {
            DestroyPetObj();
            if (_mesh != null)
            {
                UnityEngine.Object.Destroy(_mesh);
            }
        }

        /// <summary>
        /// The three handlers are the entry points for new data: full refresh, rename confirmation
        /// and pokedex change.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_UPDATE_INFO, UpdatePetInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_CHANGE_NAME, UpdatePetName_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_POKEDEX_PET_UI_UPDATE, UpdatePetInfoByPokedex_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_UPDATE_INFO, UpdatePetInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_CHANGE_NAME, UpdatePetName_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_POKEDEX_PET_UI_UPDATE, UpdatePetInfoByPokedex_Handler);
        }

        /// <summary>
        /// When the panel is woken again with a model still present, the idle animation is
        /// restarted on it.
        /// </summary>
        protected override void DoAwakeUI()
        {
            if (actorBase != null)
            {
                QCommon.PlayAnimation(actorBase, "idle", false, -1, false);
            }
        }

        /// <summary>
        /// Looks up each widget by fixed child paths under "Root/Panel", or under this transform
        /// when that path is absent, so a renamed child makes Find return null and the following
        /// access throws.
        /// </summary>
        private void InitUI()
        {
            m_transform = this.transform;

            Transform Panel = m_transform.Find("Root/Panel");
            if (null == Panel)
            {
                Panel = m_transform;
            }

            m_BtnClose = Panel.Find("BtnClose");
            UIEventListener.Get(m_BtnClose.gameObject).onClick = OnClick_BtnClose;

            Transform Left = Panel.Find("Left");

            #region LeftTopDrawPet
            Transform Basic = Left.Find("Basic");

            CombatEffectTrans = Basic.Find("CombatEffect");
            lblCombatEffect = CombatEffectTrans.Find("Count").GetComponent<UILabel>();
            lblBasicQualificatioin = Basic.Find("BasicQualificatioin/Count").GetComponent<UILabel>();
            lblQualificationLevel = Basic.Find("QualificationLevel/Count").GetComponent<UILabel>();
            lblFeatureCount = Basic.Find("FeatureCount/Count").GetComponent<UILabel>();

            imgPet_Quality = Basic.Find("Quality").GetComponent<UISprite>();
            imgPet_Quality.atlas = QUIManager.Instance.GetUIAtlas("atlas_pet_icon");

            LockToggle = Basic.Find("Lock").GetComponent<UIToggle>();
            // Set before EventDelegate.Add attaches OnChange_Lock further down, so this initial
            // value does not reach the lock handler.
            LockToggle.value = false;

            Transform Btns = Left.Find("Btns");

            Transform BtnSkillBook = Btns.Find("BtnSkillBook");
            // A locked feature only turns the button black; the click handler is still attached so
            // a click can show the not-open tip.
            if (!UnlockSkillBook)
            {
                UISprite bsprite = BtnSkillBook.GetComponent<UISprite>();
                bsprite.color = Color.black;
            }
            UIEventListener.Get(BtnSkillBook.gameObject).onClick = OnClick_BtnSkillBook;

            m_BtnEvolution = Btns.Find("BtnEvolution");
            if (!UnlockEvolution)
            {
                UISprite BtnEvolution = m_BtnEvolution.GetComponent<UISprite>();
                BtnEvolution.color = Color.black;
            }

            UIEventListener.Get(m_BtnEvolution.gameObject).onClick = OnClick_BtnEvolution;

            Transform BtnPetSpirit = Btns.Find("BtnPetSpirit");
            imgPetSpiritBg = BtnPetSpirit.Find("Bg").GetComponent<UISprite>();
            imgPetSpiritIcon = BtnPetSpirit.Find("Icon").GetComponent<UISprite>();
            imgPetSpiritBorder = imgPetSpiritIcon.transform.Find("Border").GetComponent<UISprite>();
            if (!UnlockSpirit)
            {
                imgPetSpiritIcon.color = Color.black;
                imgPetSpiritBg.color = Color.black;
            }
            spiritStateTrans = BtnPetSpirit.Find("SpiritState");
            spiritMain = spiritStateTrans.Find("Main").GetComponent<UISprite>();
            spiritSub = spiritStateTrans.Find("Sub").GetComponent<UISprite>();
            // Hidden until UpdatePetInfo_Handler sees a pokedex at MAX_POKEDEX_NUM stars.
            spiritStateTrans.gameObject.SetActive(false);
            BtnPokeInfo = Btns.Find("BtnPokeInfo");
            #endregion

            #region CenterDrawPet
            Transform Center = Panel.Find("Center");

            Pet_Input = Center.Find("Input").GetComponent<UIInput>();
            // No limit is set on the input itself; length is checked by InputValidation with
            // PET_NAME_INPUT_LIMIT when the rename is submitted.
            Pet_Input.characterLimit = 0;
            lblPet_InputName = Center.Find("Input/Label").GetComponent<UILabel>();
            m_BtnChangeName = Pet_Input.transform.Find("BtnChangeName");

            PetPos = Center.Find("Pos");
            Transform Mask = Center.Find("Mask");

            lblPetName = Center.Find("Name").GetComponent<UILabel>();
            // The plain name label only appears in view-only mode, where HideOperateBtns turns it
            // on in place of the input.
            lblPetName.gameObject.SetActive(false);
            #endregion

            #region RightTopDrawPet
            Transform Right = Panel.Find("Right");

            #region 技能

            SkillGrid = Right.Find("Skill/Grid").GetComponent<UIGrid>();

            m_SkillPrefab = Right.Find("Skill/SkillPrefab");
            // The template stays inactive; UpdateSkills activates each clone.
            m_SkillPrefab.gameObject.SetActive(false);

            #endregion

            #region CenterDrawPet
            Transform TopDraw = Right.Find("TopDraw");

            _PetAttPrem = TopDraw.Find("Prem");
            _mesh = _PetAttPrem.GetComponent<MeshFilter>().mesh;

            Transform BtnBasicProp = Right.Find("BtnBasicProp");
            BtnBasicProp.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Attribute");
            UIEventListener.Get(BtnBasicProp.gameObject).onClick = OnClick_BtnShowBasicPropTips;

            Transform BtnFeature = Right.Find("BtnFeature");
            BtnFeature.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Feature");
            UIEventListener.Get(BtnFeature.gameObject).onClick = OnClick_BtnShowFeatureTips;

            #endregion

            #endregion

            Transform Tips = Panel.Find("Tips");

            #region Temp
            m_BasicPropTips = Tips.Find("BasicProp");
            Transform Prop = m_BasicPropTips.Find("Prop");

            UILabel BasicPropTitle = m_BasicPropTips.Find("Title").GetComponent<UILabel>();
            BasicPropTitle.text = QLanguage.GetLangCustom("Common_Attribute");


            // Children are named from 1, so i = 0 finds "Prop1".
            for (int i = 0; i < PropValue.Length; ++i)
            {
                int num = i + 1;
                Transform PropNum = Prop.Find("Prop" + num);

                PropValue[i] = PropNum.Find("Value").GetComponent<UILabel>();
            }

            Transform BtnClose1 = m_BasicPropTips.Find("BtnClose");
            UIEventListener.Get(BtnClose1.gameObject).onClick = OnClick_BtnCloseBasicPropTips;
            // All three tips panels start hidden, so UpdateBasicProp, UpdateFeature and
            // UpdateSkillBook return early until one is opened.
            m_BasicPropTips.gameObject.SetActive(false);

            m_FeatureTips = Tips.Find("Feature");

            FeatureTable = m_FeatureTips.Find("Table").GetComponent<UITable>();
            FeaturePrefab = FeatureTable.transform.Find("ItemPrefab");
            FeaturePrefab.gameObject.SetActive(false);
            Transform BtnClose2 = m_FeatureTips.Find("BtnClose");
            UIEventListener.Get(BtnClose2.gameObject).onClick = OnClick_BtnCloseFeatureTips;
            m_FeatureTips.gameObject.SetActive(false);

            m_FeatureBg = m_FeatureTips.Find("Bg").GetComponent<UISprite>();

            m_SkillBookTips = Tips.Find("SkillBook");
            SkillBook_Circle = m_SkillBookTips.Find("Circle").gameObject;

            Transform BtnClose3 = m_SkillBookTips.Find("BtnClose");
            UIEventListener.Get(BtnClose3.gameObject).onClick = OnClick_BtnCloseSkillBookTips;
            m_SkillBookTips.gameObject.SetActive(false);

            m_PokedexInfoTips = Tips.Find("Pokedex");
            m_PokedexInfoTips.gameObject.SetActive(false);

            UIEventListener.Get(m_PokedexInfoTips.Find("Sprite").gameObject).onClick = OnClick_PokedexInfo;
            #endregion
            UIEventListener.Get(m_BtnChangeName.gameObject).onClick = OnClick_BtnChangeName;
            UIEventListener.Get(BtnPetSpirit.gameObject).onClick = OnClick_BtnSpirit;
            // Dragging on the mask rotates the model; see OnDrag_MaskToDrag.
            UIEventListener.Get(Mask.gameObject).onDrag = OnDrag_MaskToDrag;
            EventDelegate.Add(LockToggle.onChange, OnChange_Lock);

            //help
            Basic.Find("CombatEffect").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_CombatEffect");
            Basic.Find("BasicQualificatioin").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_BasicQualification");
            Basic.Find("QualificationLevel").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Qualification");
            Basic.Find("FeatureCount").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Feature");

            for (int i = 0; i < proplabel.Length; i++)
            {
                int num = i + 1;
                Transform PropNum = Prop.Find("Prop" + num);
                proplabel[i] = PropNum.Find("Label").GetComponent<UILabel>();
                // GetPropName gets the same 1-based property type as GetPropValueString, so each
                // name lines up with its value label.
                proplabel[i].text = QCommon.GetPropName(num);
            }
            Basic.Find("Lock/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Collected");
            FeaturePrefab.Find("Content/EffectLabel").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Effect") + QLanguage.GetLangCustom("Common_Symbol");
            FeaturePrefab.Find("Content/ConditionLabel").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Skill_Condition") + QLanguage.GetLangCustom("Common_Symbol");
            m_FeatureTips.Find("Title").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Feature");
            FeaturePrefab.Find("NoItem/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("NULL");
            m_SkillBookTips.Find("Title").GetComponent<UILabel>().text = QLanguage.GetLangCustom("SkillBook_Name");

            TopDraw.Find("Att/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Attack");
            TopDraw.Find("Def/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Defence");
            TopDraw.Find("Hp/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Hp");
            TopDraw.Find("Spd/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Speed");
            FeaturePrefab.Find("Content/EffectLabel").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Feature_Effect_Label");
            FeaturePrefab.Find("Content/ConditionLabel").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Feature_Condition_Label");
        }

        /// <summary>
        /// Ignores the event parameter and copies the current input text into the DTO, so the shown
        /// name persists after the server confirms a rename.
        /// </summary>
        private void UpdatePetName_Handler(System.Object param)
        {
            m_PetDto.name = Pet_Input.value;
        }

        /// <summary>
        /// View-only layout: the close button stays, the evolution button and name editor are
        /// hidden, the lock toggle's collider is disabled so it cannot be clicked, and the
        /// read-only name label is shown.
        /// </summary>
        private void HideOperateBtns()
        {
            m_BtnClose.gameObject.SetActive(true);
            m_BtnEvolution.gameObject.SetActive(false);
            m_BtnChangeName.gameObject.SetActive(false);
            Pet_Input.gameObject.SetActive(false);
            LockToggle.transform.GetComponent<BoxCollider>().enabled = false;
            lblPetName.gameObject.SetActive(true);
        }

        /// <summary>
        /// A request is only sent when the toggle differs from the DTO's protection status.
        /// UpdateBasicInfo sets the toggle to match the DTO, so that sync triggers this handler
        /// without sending anything.
        /// </summary>
        private void OnChange_Lock()
        {
            if (!OperateEnable) return;
            bool value = UIToggle.current.value;
            if (m_PetDto == null) return;
            var locked = data.IsPetLocked(m_PetDto.protection_status);

            if (value != locked)
            {
                ProtectionLockDto dto = new ProtectionLockDto()
                {
                    pet_id = m_PetDto.pet_id,
                    protection_status = data.GetProtectionStatus(value)
                };

                data.RequestSetPetProtectionLock(dto);
            }
        }

        /// <summary>
        /// The operate/view layout is applied before the null check, so a null parameter still
        /// changes button visibility. The order of refresh calls matters: UpdateSkills and LoadPet
        /// must run before OldCfgId is set to the new config id.
        /// </summary>
        private void UpdatePetInfo_Handler(System.Object param)
        {
            //operating
            if (!OperateEnable)
            {
                HideOperateBtns();
            }
            else
            {
                m_BtnClose.gameObject.SetActive(false);
            }
            // A parameter that is not a PetDto makes m_PetDto null and the refresh stops here.
            m_PetDto = param as PetDto;

            if (m_PetDto == null)
            {
                return;
            }

            m_PetCfg = CfgManager.GetConfigById<PetCfg>(m_PetDto.cfg_id, false);
            UpdateBasicInfo();
            UpdateBasicProp();
            UpdateSpiritInfo();
            UpdateFeature(m_PetDto);
            UpdateSkillBook();
            LoadPet(m_PetCfg, true);
            UpdateSkills(m_PetCfg);
            QCommon.ShowPetAtt(_PetAttPrem, m_PetCfg);

            OldCfgId = m_PetCfg.Id;

            // pokedex info
            SetPokeInfo(BtnPokeInfo);

            spiritStateTrans.gameObject.SetActive(false);
            // Example: a pokedex at 12 stars shows both markers, each picking one of two sprites
            // depending on whether the main or sub spirit exists; below 12 stars they stay hidden.
            if (m_PetDto.pokedex != null && m_PetDto.pokedex.star == MAX_POKEDEX_NUM)
            {
                spiritStateTrans.gameObject.SetActive(true);
                spiritMain.spriteName = m_PetDto.pet_spirit != null ? "pet_ui_066" : "pet_ui_067";
                spiritSub.spriteName = m_PetDto.sub_pet_spirit != null ? "pet_ui_066" : "pet_ui_067";
            }
        }

        /// <summary>
        /// Acts only when the incoming DTO has the same pokedex id as the shown pet. It copies the
        /// star and model index into m_PetDto and refreshes basic info, features, model and pokedex
        /// button, but not skills, properties or spirit.
        /// </summary>
        private void UpdatePetInfoByPokedex_Handler(System.Object param)
        {
            PetDto tempPetDto = param as PetDto;
            if (m_PetDto.pokedex != null && m_PetDto.pokedex.id == tempPetDto.pokedex.id)
            {
                m_PetDto.pokedex.star = tempPetDto.pokedex.star;
                m_PetDto.pokedex.model_index = tempPetDto.pokedex.model_index;
            }
            else
            {
                return;
            }

            m_PetCfg = CfgManager.GetConfigById<PetCfg>(m_PetDto.cfg_id, false);
            UpdateBasicInfo();
            UpdateFeature(m_PetDto);
            LoadPet(m_PetCfg, true);

            // pokedex info
            SetPokeInfo(BtnPokeInfo);
        }

        /// <summary>
        /// Fills the name, combat power, qualification, feature count, quality sprite and lock
        /// state. m_PetCfg is loaded here if the caller has not set it yet.
        /// </summary>
        private void UpdateBasicInfo()
        {
            if (m_PetCfg == null)
            {
                m_PetCfg = CfgManager.GetConfigById<PetCfg>(m_PetDto.cfg_id, false);
            }

            string petName = QLanguage.GetLang(LangConfig.PETDESC_NAME, m_PetCfg.PetDescId);

            // A non-empty custom name replaces the config name in the input; the read-only label
            // is built by QCommon.GetPetName instead.
            if (m_PetDto.name.Length > 0)
            {
                petName = m_PetDto.name;
            }

            lblPet_InputName.text = petName;
            Pet_Input.value = petName;
            lblPetName.text = QCommon.GetPetName(m_PetDto);

            //set color by quality
            lblPetName.color = QCommon.GetQualityColor(m_PetCfg.Quality);

            lblBasicQualificatioin.text = m_PetCfg.BasicQualification.ToString();

            // The cached combat power is used first; a result of 0 falls back to computing it from
            // the DTO, and if that is also 0 the whole row is hidden.
            int combatEffect = (int)QYPetData.Instance.GetPetCombatEffectById(m_PetDto.pet_id);
            if (combatEffect == 0)
            {
                combatEffect = (int)QYPetData.Instance.CalculatePetCombatEffect(m_PetDto);
            }

            if (combatEffect == 0)
            {
                CombatEffectTrans.gameObject.SetActive(false);
            }
            else
            {
                CombatEffectTrans.gameObject.SetActive(true);
                lblCombatEffect.text = combatEffect.ToString();
            }

            if (m_PetDto.pokedex != null)
            {
                int star = m_PetDto.pokedex.star;
                // Appends the pokedex bonus in NGUI red markup: base qualification 100 with a
                // bonus of 15 shows "100 + [FF0000]15[-]".
                lblBasicQualificatioin.text = lblBasicQualificatioin.text + " + [FF0000]" + GetQualificatioin(star) + "[-]";
            }

            if (isInBag)
            {
                lblQualificationLevel.text = data.GetStandardQualificationString(m_PetDto);
            }
            else
            {
                // Outside the bag the text is the localized level prefix, then
                // qualification_level, then "  +" plus the qualification description (or just "
                // +" when that config is missing) colored white.
                string addition = "  +";
                PetQualificationLibCfg cfg = CfgManager.GetConfigById<PetQualificationLibCfg>((int)m_PetCfg.QualificationList, false);
                if (cfg != null)
                {
                    addition += cfg.Desc;
                }

                string mulity = QCommon.GetColorString(addition, Color.white);
                lblQualificationLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + m_PetDto.qualification_level + mulity;
            }

            lblFeatureCount.text = m_PetDto.features.Count.ToString();

            QCommon.SetQualitySprite(imgPet_Quality, m_PetCfg.Quality, "atlas_guardian_spirit_icon");
            // This assignment fires OnChange_Lock, which sends nothing because the value already
            // matches the DTO.
            LockToggle.value = data.IsPetLocked(m_PetDto.protection_status);
        }

        /// <summary>
        /// Sums the qualification bonuses unlocked by the first Star pokedex stars. The pokedex row
        /// is the last one scanned before the first row whose Id is at least the pet's cfg_id, so
        /// table order decides it: with rows 1000, 2000, 3000, pet 2500 picks 2000 and pet 2000
        /// picks 1000. If no such row exists the bonus is 0. StarType and StarValue are parallel
        /// semicolon lists, and only type 0 adds: types "0;1;0", values "5;3;7" give 12 at 3 stars
        /// and 5 at 1 star.
        /// </summary>
        private int GetQualificatioin(int Star)
        {
            int star_add_qua = 0;
            int id = m_PetDto.cfg_id;
            IList<CfgBase> pokeTable = CfgManager.GetConfig<PokedexCfg>() as IList<CfgBase>;

            PokedexCfg tempCfg = new PokedexCfg();
            PokedexCfg thePokedex = null;

            for (int i = 0; i < pokeTable.Count; ++i)
            {
                tempCfg = pokeTable[i] as PokedexCfg;
                if (id <= tempCfg.Id)
                {
                    break;
                }
                thePokedex = tempCfg;
            }

            if (thePokedex != null)
            {
                string[] starType = thePokedex.StarType.Split(';');
                string[] starValue = thePokedex.StarValue.Split(';');

                for (int i = 0; i < starType.Length && i < Star; ++i)
                {
                    if (int.Parse(starType[i]) == 0 && i < starValue.Length)
                    {
                        star_add_qua += int.Parse(starValue[i]);
                    }
                }
            }

            return star_add_qua;
        }

        /// <summary>
        /// Skips work while the property panel is hidden, so OnClick_BtnShowBasicPropTips calls it
        /// after showing the panel. Server combat properties are used when present, with the
        /// front-position bonus; otherwise the config's base stats are shown.
        /// </summary>
        private void UpdateBasicProp()
        {
            if (!m_BasicPropTips.gameObject.activeSelf)
            {
                return;
            }

            for (int i = 0; i < PROP_NUM; ++i)
            {
                int type = i + 1;
                string value;

                if (m_PetDto.combat_props != null)
                {
                    bool forFront = QPetData.Instance.IsPetFront(m_PetDto);
                    value = GetPropValueString(type, m_PetDto.combat_props, forFront);
                }
                else
                {
                    value = GetPropValueString(type, m_PetCfg);
                }

                PropValue[i].text = value;
            }
        }

        /// <summary>
        /// The spirit slot shows contents when the spirit function is unlocked, when another
        /// player's info is loaded, or when opened from chat. A present spirit shows its icon and
        /// quality border, an empty slot shows a white background, and a locked slot a black
        /// background.
        /// </summary>
        private void UpdateSpiritInfo()
        {
            if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.PET_SPIRIT, 0, 0, QTaskDataNew.UnlockType.OnlyId) || 
                QPlayerInfoData.Instance.OtherPlayerInfo != null  || 
                isInChat)
            {
                if (m_PetDto.pet_spirit != null)
                {
                    imgPetSpiritBg.gameObject.SetActive(false);
                    imgPetSpiritIcon.gameObject.SetActive(true);
                    PetSpiritCfg psc = CfgManager.GetConfigById<PetSpiritCfg>(m_PetDto.pet_spirit.cfg_id, false);
                    QCommon.SetIconSprite(imgPetSpiritIcon, (int)psc.Icon, "atlas_guardian_spirit_icon");
                    QCommon.SetBorderSprite(imgPetSpiritBorder, psc.Quality);
                }
                else
                {
                    imgPetSpiritBg.gameObject.SetActive(true);
                    imgPetSpiritBg.color = Color.white;
                    imgPetSpiritIcon.gameObject.SetActive(false);
                }
            }
            else
            {
                imgPetSpiritBg.gameObject.SetActive(true);
                imgPetSpiritBg.color = Color.black;
                imgPetSpiritIcon.gameObject.SetActive(false);
            }

        }
        /// <summary>
        /// Skips work while the feature panel is hidden. It destroys the old rows and creates
        /// MAX_FEATURE_NUM new ones: a filled row is 18 plus the heights of its two descriptions,
        /// an empty row is 54, and the background is 54 plus all rows. Example: two features whose
        /// descriptions are 20 and 20 high give 58 each, four empty rows give 216, so the
        /// background is 54 + 116 + 216 = 386.
        /// </summary>
        private void UpdateFeature(ProtoBuf.PetDto petDto)
        {
            if (!m_FeatureTips.gameObject.activeSelf)
            {
                return;
            }

            for (int i = 0; i < FeatureList.Count; ++i)
            {
                UnityEngine.Object.Destroy(FeatureList[i].gameObject);
            }
            FeatureList.Clear();

            int height;
            int total_height = 54;

            int feature_num = petDto.features.Count;
            for (int i = 0; i < MAX_FEATURE_NUM; ++i)
            {
                GameObject gameObject = UnityEngine.Object.Instantiate(FeaturePrefab.gameObject) as GameObject;
                Transform Item = gameObject.transform;
                Item.gameObject.SetActive(true);
                Item.parent = FeatureTable.transform;
                Item.LocalNormalize();
                Item.name = i.ToString();

                UISprite Frame = Item.Find("Frame").GetComponent<UISprite>();
                Frame.gameObject.SetActive(false);
                Transform Note = Item.Find("Note");
                Note.gameObject.SetActive(false);

                height = 18;

                Transform NoItem = Item.Find("NoItem");
                if (i < feature_num)
                {
                    NoItem.gameObject.SetActive(false);

                    UILabel name = Item.Find("Content/Name").GetComponent<UILabel>();
                    UILabel effectDesc = Item.Find("Content/EffectDesc").GetComponent<UILabel>();
                    UILabel conditionDesc = Item.Find("Content/ConditionDesc").GetComponent<UILabel>();
                    UISprite bg = Item.Find("Bg").GetComponent<UISprite>();
                    UISprite mask = Item.Find("mask").GetComponent<UISprite>();

                    // Cleared for each row because GetNewFeatureId only sets it when called, and
                    // the low-star branch does not call it.
                    isFindNewFeature = false;
                    PetFeatureCfg petFeatureCfg;
                    // Both branches load the same feature id; the high-star branch also marks
                    // whether the feature counts as new.
                    if (petDto.pokedex == null || petDto.pokedex.star < MID_POKEDEX_NUM)
                    {
                        petFeatureCfg = CfgManager.GetConfigById<PetFeatureCfg>(petDto.features[i].cfg_id, false);
                    }
                    else
                    {
                        int oldid = GetNewFeatureId((int)petDto.features[i].cfg_id, petDto);
                        petFeatureCfg = CfgManager.GetConfigById<PetFeatureCfg>(oldid, false);
                    }
                    name.text = QLanguage.GetLang(LangConfig.PETFEATURE_NAME, petFeatureCfg.Id);
                    effectDesc.text = QLanguage.GetLang(LangConfig.PETFEATURE_DESC, petFeatureCfg.Id);
                    conditionDesc.text = QLanguage.GetLang(LangConfig.PETFEATURE_DESC2, petFeatureCfg.Id);
                    // Features whose is_ok is false are covered by the mask.
                    mask.gameObject.SetActive(!(petDto.features[i].is_ok));

                    height += effectDesc.height;
                    height += conditionDesc.height;

                    name.color = QCommon.GetQualityColor(petFeatureCfg.Quality);
                    // A new feature gets a frame as tall as the row and the "new" note.
                    if (isFindNewFeature)
                    {
                        // 展示背景框
                        Frame.gameObject.SetActive(true);
                        Frame.height = height;
                        // 展示"新"标志
                        Note.gameObject.SetActive(true);
                    }

                    bg.height = height;
                    mask.height = height;
                }
                else
                {
                    height = 54;
                    NoItem.gameObject.SetActive(true);
                    Transform Content = Item.Find("Content");
                    Content.gameObject.SetActive(false);
                }

                FeatureList.Add(Item);
                total_height += height;
            }

            // Lets the NGUI table lay out the rebuilt rows on its next update.
            FeatureTable.repositionNow = true;
            m_FeatureBg.height = total_height;
        }

        /// <summary>
        /// Returns the id unchanged and only sets isFindNewFeature. The id is searched in the
        /// pokedex OldFeature list, and the flag is true only for a match past the first position.
        /// With OldFeature "11;22;33", id 22 sets it, while 11 or an absent 44 both leave it false.
        /// </summary>
        private int GetNewFeatureId(int oldFeatureId, PetDto petDto)
        {
            PokedexCfg pokedexCfg = CfgManager.GetConfigById<PokedexCfg>(petDto.pokedex.id, false);
        
            int index = 0;
            string[] oldIds = pokedexCfg.OldFeature.Split(';');
            for (int i = 0; i < oldIds.Length; ++i)
            {
                int id = int.Parse(oldIds[i]);
                if (oldFeatureId == id)
                {
                    index = i;
                    break;
                }
            }
    
            isFindNewFeature = index != 0;
            return oldFeatureId;
        }

        /// <summary>
        /// Skips work while the skill book panel is hidden. It fills the eight slot widgets
        /// "List/1" to "List/8" from the DTO's books by slot number. A book with Max 0 shows its
        /// star level, other books show the max label, and empty slots are cleared and lose their
        /// click handler.
        /// </summary>
        private void UpdateSkillBook()
        {
            if (!m_SkillBookTips.gameObject.activeSelf)
            {
                return;
            }

            for (int i = 0; i < 8; ++i)
            {
                int slot = i + 1;
                Transform RListItem = SkillBook_Circle.transform.Find("List/" + slot);
                UISprite Icon = RListItem.Find("Icon").GetComponent<UISprite>();
                UISprite InnerBorder = RListItem.Find("InnerBorder").GetComponent<UISprite>();
                UISprite OutlineBorder = RListItem.Find("OutlineBorder").GetComponent<UISprite>();
                UILabel Name = RListItem.Find("Name").GetComponent<UILabel>();
                UILabel LvLabel = RListItem.Find("Lv").GetComponent<UILabel>();
                UILabel TipLabel = RListItem.Find("Tip").GetComponent<UILabel>();

                // The child's name is its slot number, and OnClick_SkillbookItem parses it back
                // from the clicked object's name.
                ProtoBuf.SkillBookDto book = GetSkillBookInfoFromSlot(slot);
                if (book != null)
                {
                    SkillBookCfg skillBookCfg = CfgManager.GetConfigById<SkillBookCfg>(book.config_id, false);
                    QCommon.SetIconSprite(Icon, (int)skillBookCfg.Icon, "atlas_skillbook_icon");
                    QCommon.SetBorderSprite(InnerBorder, skillBookCfg.Quality, "atlas_skillbook_icon");
                    QCommon.SetBorderSprite(OutlineBorder, skillBookCfg.Quality);
                    Name.text = QCommon.GetSkillBookShortName(skillBookCfg);

                    if (skillBookCfg.Max == 0)
                    {
                        LvLabel.text = QLanguage.GetLangCustom("Common_Level_Backup") + book.star;
                    }
                    else
                    {
                        LvLabel.text = QLanguage.GetLangCustom("Common_Max_Backup");
                    }

                    TipLabel.text = string.Empty;

                    UIEventListener.Get(RListItem.gameObject).onClick = OnClick_SkillbookItem;
                }
                else
                {
                    QCommon.SetIconSprite(Icon, 0);
                    QCommon.SetBorderSprite(InnerBorder, -1);
                    QCommon.SetBorderSprite(OutlineBorder, -1);
                    Name.text = string.Empty;
                    LvLabel.text = string.Empty;
                    TipLabel.text = QLanguage.GetLangCustom("No_Skillbook");

                    UIEventListener.Get(RListItem.gameObject).onClick = null;
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first book with this slot, or null when the slot is
        /// empty.
        /// </summary>
        private SkillBookDto GetSkillBookInfoFromSlot(int slot)
        {
            List<SkillBookDto> skillBooks = m_PetDto.skill_books;
            for (int i = 0; i < skillBooks.Count; ++i)
            {
                if (slot == skillBooks[i].slot)
                {
                    return skillBooks[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Registered only on occupied slots, so the parsed slot had a book when the handler was
        /// attached.
        /// </summary>
        private void OnClick_SkillbookItem(UnityEngine.GameObject obj)
        {
            int slot = int.Parse(obj.name);
            SkillBookDto book = GetSkillBookInfoFromSlot(slot);
            QUIManager.Instance.CreateCommonGoodsTips((int)book.config_id, false, book);
        }

        /// <summary>
        /// The input is trimmed and must pass validation before the rename request goes out. The
        /// DTO itself is updated when EVENT_PET_CHANGE_NAME arrives.
        /// </summary>
        private void OnClick_BtnChangeName(UnityEngine.GameObject obj)
        {
            string input = Pet_Input.value.Trim();
            if (QCommon.InputValidation(input, PET_NAME_INPUT_LIMIT))
            {
                data.RequestChangePetName(m_PetDto.pet_id, input);
            }
        }

        /// <summary>
        /// Requires owner mode, the evolution unlock and an evolvable config. The status comes from
        /// data.SelectedPet rather than m_PetDto: 1 opens promotion, 0 opens evolution, and any
        /// other value shows the max-level tip.
        /// </summary>
        void OnClick_BtnEvolution(UnityEngine.GameObject obj)
        {
            if (!OperateEnable) return;

            if (UnlockEvolution)
            {
                if (m_PetCfg.Evolvable > 0)
                {
                    int status = data.GetPetUpgradeStatus(data.SelectedPet.petDto);
                    if (status == 1)
                    {
                        QUIManager.Instance.CreateUI("UI_PetPromotion");
                        QNewbieGuideData.Instance.InformEvent("ET_UI_PetInfo_001");
                    }
                    else if (status == 0)
                    {
                        QUIManager.Instance.CreateUI("UI_PetEvolution");
                        QNewbieGuideData.Instance.InformEvent("ET_UI_PetInfo_001");
                    }
                    else
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Promotion_Max_Level"));
                    }
                }
                else
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Evolution_Can_Not_Evlute"));
                }
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_PetEvolution_NotOpen"));
            }
        }

        /// <summary>
        /// Owners open the spirit management UI; viewers see item tips for the pet's spirit, and
        /// nothing happens when it has none.
        /// </summary>
        private void OnClick_BtnSpirit(UnityEngine.GameObject obj)
        {
            if (UnlockSpirit)
            {
                if (OperateEnable)
                {
                    QUIManager.Instance.CreateUI("UI_PetSpirit");
                }
                else
                {
                    // 他人宠物足魂
                    if (m_PetDto.pet_spirit != null)
                    {
                        QUIManager.Instance.CreateCommonGoodsTips((int)m_PetDto.pet_spirit.cfg_id, false, m_PetDto.pet_spirit);
                    }
                }
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_PetSpirit_NotOpen"));
            }
        }

        /// <summary>
        /// Does nothing when the config matches OldCfgId, which keeps the current icons. Otherwise
        /// each skill from data.GetPetSkill becomes a clone named "Skill_" plus its id, so
        /// OnClick_PetSkill can parse the id back, and the passive marker shows for skills that are
        /// not active.
        /// </summary>
        void UpdateSkills(PetCfg cfg)
        {
            if (IsOldPet((int)cfg.Id))
                return;

            for (int i = 0; i < PetSkills.Count; i++)
            {
                UnityEngine.Object.Destroy(PetSkills[i].gameObject);
                PetSkills[i] = null;
            }
            PetSkills.Clear();

            List<int> skills = data.GetPetSkill(cfg);
            for (int i = 0; i <= skills.Count - 1; ++i)
            {
                int skillId = skills[i];
                GameObject gameObject = UnityEngine.Object.Instantiate(m_SkillPrefab.gameObject) as GameObject;
                Transform meritListItem = gameObject.transform;
                meritListItem.name = "Skill_" + skillId;
                meritListItem.parent = SkillGrid.transform;
                meritListItem.LocalNormalize();
                meritListItem.gameObject.SetActive(true);

                QSkillData.QSkillInfoStruct skillInfo = QSkillData.Instance.GetSkillInfoStruct(skillId);

                UISprite icon = meritListItem.GetComponent<UISprite>();
                QCommon.SetIconSprite(icon, skillInfo.icon_sprite_name, skillInfo.atlas_name);

                UILabel skill_name = meritListItem.Find("Name").GetComponent<UILabel>();
                skill_name.text = skillInfo.name;

                Transform IsPassiveSkill = meritListItem.Find("IsPassiveSkill");
                IsPassiveSkill.gameObject.SetActive(!skillInfo.is_active_skill);

                UIEventListener.Get(meritListItem.gameObject).onClick = OnClick_PetSkill;
                PetSkills.Add(meritListItem);
            }
            SkillGrid.repositionNow = true;
        }

        private void OnClick_PetSkill(GameObject obj)
        {
            int skillId = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateSkillTipsUI(skillId);
        }

        /// <summary>
        /// An existing model for the same config only replays idle, unless isChangeFasion forces a
        /// reload; both update handlers pass true, so they always recreate it. The fashion model id
        /// is used only when it is nonzero and isShowFashion is set, otherwise animCfg stays null.
        /// </summary>
        private void LoadPet(PetCfg petCfg, bool isChangeFasion = false)
        {
            if (IsOldPet((int)petCfg.Id) && actorBase != null && !isChangeFasion)
            {
                //already exist
                QCommon.PlayAnimation(actorBase, "idle", false, -1, false);
                return;
            }

            DestroyPetObj();

            AnimationCfg animCfg = null;
            int modelId = data.GetPetModelId(m_PetDto);

            if (modelId != 0 && isShowFashion)
            {
                animCfg = CfgManager.GetConfigById<AnimationCfg>(modelId, false);
            }

            actorBase = QActorManager.Instance.CreatePet(petCfg, animCfg, false, false);
            // When the actor has no instance, actorBase is still kept but nothing is positioned or
            // scaled.
            if (actorBase.Instance != null)
            {
                actorBase.Instance.name = "PetObj";
                var motor = actorBase.Instance.transform;
                motor.parent = PetPos;
                if (petCfg.Locate.Length > 0)
                {
                    // Locate is "x;y" in local units, so "10;-20" places the model at (10, -20,
                    // 0).
                    string[] pos = petCfg.Locate.Split(';');
                    motor.localPosition = new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), 0f);
                }
                else
                {
                    motor.localPosition = Vector3.zero;
                }
                motor.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
                // Example: config Scale 2 and animation Width 100 give 150 * 2 * 0.4 / 100 = 1.2.
                float beScale = BASE_SCALE * petCfg.Scale * 0.4f / actorBase.AnimConfig.Width;
                QActorManager.Instance.ScaleActorWithFx(actorBase, beScale);
                QCommon.PlayAnimation(actorBase, "idle", false, -1, false);
            }
        }

        /// <summary>
        /// Compares against the config id stored by the last full update, 0 before any.
        /// </summary>
        bool IsOldPet(int new_pet_cfg_id)
        {
            return new_pet_cfg_id == OldCfgId;
        }

        /// <summary>
        /// Each flag mirrors whether its tips panel is active, so the toggles open a panel that is
        /// closed and close one that is open.
        /// </summary>
        private bool show_feature_tips = false;
        private bool show_skillbook_tips = false;
        private bool show_basic_prop_tips = false;

        /// <summary>
        /// The other two panels are closed first, then this one toggles, and the refresh comes last
        /// because UpdateBasicProp does nothing while the panel is hidden.
        /// </summary>
        private void OnClick_BtnShowBasicPropTips(UnityEngine.GameObject obj)
        {
            ShowFeatureTips(false);
            ShowSkillBookTips(false);
            ShowBasicPropTips(!show_basic_prop_tips);
            UpdateBasicProp();
        }

        private void ShowBasicPropTips(bool show)
        {
            show_basic_prop_tips = show;
            ShowTips(m_BasicPropTips, show_basic_prop_tips);
        }

        private void OnClick_BtnShowFeatureTips(UnityEngine.GameObject obj)
        {
            ShowSkillBookTips(false);
            ShowBasicPropTips(false);
            ShowFeatureTips(!show_feature_tips);
            UpdateFeature(m_PetDto);
        }

        private void ShowFeatureTips(bool show)
        {
            show_feature_tips = show;
            ShowTips(m_FeatureTips, show_feature_tips);
        }

        /// <summary>
        /// Owners open the skill book manager; viewers toggle the inline skill book panel the same
        /// way the other tips buttons do.
        /// </summary>
        private void OnClick_BtnSkillBook(UnityEngine.GameObject obj)
        {
            if (UnlockSkillBook)
            {
                if (OperateEnable)
                {
                    QUIManager.Instance.CreateUI("UI_NewPetSkillBookManager");
                }
                else
                {
                    ShowFeatureTips(false);
                    ShowBasicPropTips(false);
                    ShowSkillBookTips(!show_skillbook_tips);
                    UpdateSkillBook();
                }
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_PetSkillBook_NotOpen"));
            }
        }

        private void ShowSkillBookTips(bool show)
        {
            show_skillbook_tips = show;
            ShowTips(m_SkillBookTips, show_skillbook_tips);
        }

        /// <summary>
        /// Each close button clears its flag along with hiding the panel, so the next toggle
        /// reopens it.
        /// </summary>
        private void OnClick_BtnCloseFeatureTips(UnityEngine.GameObject obj)
        {
            show_feature_tips = false;
            ShowTips(m_FeatureTips, show_feature_tips);
        }

        private void OnClick_BtnCloseSkillBookTips(UnityEngine.GameObject obj)
        {
            show_skillbook_tips = false;
            ShowTips(m_SkillBookTips, show_skillbook_tips);
        }

        private void OnClick_BtnCloseBasicPropTips(UnityEngine.GameObject obj)
        {
            show_basic_prop_tips = false;
            ShowTips(m_BasicPropTips, show_basic_prop_tips);
        }

        private void ShowTips(Transform tips, bool show)
        {
            tips.gameObject.SetActive(show);
        }

        /// <summary>
        /// Horizontal drag turns the model about its Y axis, with a negative angle for a rightward
        /// drag.
        /// </summary>
        private void OnDrag_MaskToDrag(UnityEngine.GameObject obj, UnityEngine.Vector2 delta)
        {
            if (actorBase != null && actorBase.Instance != null)
            {
                actorBase.Instance.transform.Rotate(new Vector3(0, -delta.x, 0));
            }
        }

        /// <summary>
        /// Hides the panel and releases the model, calls SensitiveFilter.Instance.Uninit, then
        /// removes the "UI_PetTips" UI by name.
        /// </summary>
        private void OnClick_BtnClose(UnityEngine.GameObject obj)
        {
            CloseTipsUi();
            SensitiveFilter.Instance.Uninit();
            QUIManager.Instance.RemoveUIByName("UI_PetTips");
        }

        /// <summary>
        /// Does nothing when InitUI has not run. Otherwise it hides the panel, broadcasts
        /// EVENT_PET_CLOSE_PET_INFO_TIPS and releases the model.
        /// </summary>
        public void CloseTipsUi()
        {
            if (null != m_transform)
            {
                m_transform.gameObject.SetActive(false);

                QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_CLOSE_PET_INFO_TIPS, null);
                DestroyPetObj();
            }
        }

        public void ShowPrem(bool show)
        {
            if (null != _PetAttPrem)
            {
                _PetAttPrem.gameObject.SetActive(show);
            }
        }

        /// <summary>
        /// Passes isChangeFasion false, so a model already present for the current config is kept;
        /// with no model a new one is built.
        /// </summary>
        public void CreatePetObj()
        {
            if (m_PetCfg != null)
            {
                LoadPet(m_PetCfg);
            }
        }

        /// <summary>
        /// Clearing actorBase makes a second call do nothing.
        /// </summary>
        public void DestroyPetObj()
        {
            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase, false);
                actorBase = null;
            }
        }

        public string GetPetInputName()
        {
            return lblPet_InputName.text;
        }

        /// <summary>
        /// The owner type and fashion flag are set before the update event goes out because
        /// UpdateBasicInfo, UpdateSpiritInfo and LoadPet read them. OperateEnable is left unset
        /// here.
        /// </summary>
        public static void CreatePetTipsUi(PetDto petDto, OwnerType ownerType = OwnerType.Else, bool isShowFashion = false)
        {
            QUIManager.UI_Instance ret = QUIManager.Instance.CreateUI("UI_PetTips");

            Transform Root = ret.objRoot.transform.Find("Root");

            QPetInfoTipsUIController bCtrl = QUIManager.Instance.CreatePetInfoTipsUiController(Root.Find("Panel"), false);
            bCtrl._ownerType = ownerType;
            bCtrl.isShowFashion = isShowFashion;

            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_UPDATE_INFO, petDto);
        }

        /// <summary>
        /// Hidden with no pokedex or fewer than 4 stars. The first line's count is 5 for 4 to 7
        /// stars, 10 for 8 to 11 and 20 from 12. The next two lines use the highlight color from 8
        /// stars and the last from exactly 12, otherwise nowColor.
        /// </summary>
        private void SetPokeInfo(Transform button)
        {
            if (m_PetDto.pokedex == null)
            {
                button.gameObject.SetActive(false);
                return;
            }

            int star = m_PetDto.pokedex.star;
            PokedexCfg pokeCfg = CfgManager.GetConfigById<PokedexCfg>(m_PetDto.pokedex.id, false);

            if (star < 4)
            {
                button.gameObject.SetActive(false);
                return;
            }

            StringBuilder info = new StringBuilder();
            int total = (star < 8) ? 5 : (star < 12) ? 10 : 20;
            string color = "[e0aa21]";
            string nowColor = "[807d7a]";
            info.Append(color);
            info.Append(QLanguage.GetLangCustom("Pokedex_PetInfo_Des1").Replace("%1", total.ToString()));
            info.Append("[-]\n");

            info.Append((star >= 8) ? color : nowColor);
            info.Append(QLanguage.GetLangCustom("Pokedex_PetInfo_Des2").Replace("%1", QLanguage.GetLang(LangConfig.POKEDEX_FASHIONNAME, pokeCfg.Id)));
            info.Append("[-]\n");

            info.Append((star >= 8) ? color : nowColor);
            info.Append(QLanguage.GetLangCustom("Pokedex_PetInfo_Des3").Replace("%1", QLanguage.GetLang(LangConfig.POKEDEX_NEWFEATUREDESC, pokeCfg.Id)));
            info.Append("[-]\n");

            info.Append((star == 12) ? color : nowColor);
            info.Append(QLanguage.GetLangCustom("Pokedex_Info_Power_Des7"));
            info.Append("[-]");

            UILabel label = m_PokedexInfoTips.Find("Label").GetComponent<UILabel>();
            label.color = Color.white;
            label.text = info.ToString();

            button.gameObject.SetActive(true);
            // Each click on the button toggles the pokedex tips panel.
            UIEventListener.Get(button.gameObject).onClick = OnClick_BtnPokedexInfo;
        }

        private void OnClick_BtnPokedexInfo(System.Object button)
        {
            m_PokedexInfoTips.gameObject.SetActive(!m_PokedexInfoTips.gameObject.activeSelf);
        }

        /// <summary>
        /// Clicking the tips panel's sprite hides the panel.
        /// </summary>
        private void OnClick_PokedexInfo(System.Object button)
        {
            m_PokedexInfoTips.gameObject.SetActive(false);
        }

        #region Prop
        /// <summary>
        /// Types 1 to 3 add the front-position protect bonus and round up, so attack 100 with bonus
        /// 12.3 shows 113. Types 4 to 11 are shown as stored, and any other type gives an empty
        /// string.
        /// </summary>
        private string GetPropValueString(int type, ProtoBuf.CombatPropertiesDto dto, bool is_front)
        {
            string value = string.Empty;
            switch (type)
            {
                case 1:
                    if (is_front)
                    {
                        value = ((int)Mathf.Ceil(dto.attack + QYPetData.Instance.PetProtectAddPetAtt)).ToString();
                    }
                    else
                    {
                        value = dto.attack.ToString();
                    }
                    break;
                case 2:
                    if (is_front)
                    {
                        value = ((int)Mathf.Ceil(dto.defense + QYPetData.Instance.PetProtectAddPetDef)).ToString();
                    }
                    else
                    {
                        value = dto.defense.ToString();
                    }
                    break;
                case 3:
                    if (is_front)
                    {
                        value = ((int)Mathf.Ceil(dto.hp + QYPetData.Instance.PetProtectAddPetHp)).ToString();
                    }
                    else
                    {
                        value = dto.hp.ToString();
                    }
                    break;
                case 4:
                    value = dto.speed.ToString();
                    break;
                case 5:
                    value = dto.hit_odds.ToString();
                    break;
                case 6:
                    value = dto.dodge_odds.ToString();
                    break;
                case 7:
                    value = dto.critical_odds.ToString();
                    break;
                case 8:
                    value = dto.toughness_odds.ToString();
                    break;
                case 9:
                    value = dto.parry_odds.ToString();
                    break;
                case 10:
                    value = dto.wreck_odds.ToString();
                    break;
                case 11:
                    value = dto.criti_damage_factor.ToString();
                    break;
            }
            return value;
        }

        /// <summary>
        /// Same type numbering as the DTO version, using base config stats with no bonus; unknown
        /// types give an empty string.
        /// </summary>
        private string GetPropValueString(int type, PetCfg cfg)
        {
            string value = string.Empty;
            switch (type)
            {
                case 1:
                    value = cfg.Attack.ToString();
                    break;
                case 2:
                    value = cfg.Defense.ToString();
                    break;
                case 3:
                    value = cfg.Hp.ToString();
                    break;
                case 4:
                    value = cfg.Speed.ToString();
                    break;
                case 5:
                    value = cfg.Hit.ToString();
                    break;
                case 6:
                    value = cfg.Dodge.ToString();
                    break;
                case 7:
                    value = cfg.Critical.ToString();
                    break;
                case 8:
                    value = cfg.Toughness.ToString();
                    break;
                case 9:
                    value = cfg.Parry.ToString();
                    break;
                case 10:
                    value = cfg.Wreck.ToString();
                    break;
                case 11:
                    value = cfg.CriticalDamage.ToString();
                    break;
            }
            return value;
        }
        #endregion

        #region Spirit
        /// <summary>
        /// Assigned in InitUI and shown by UpdatePetInfo_Handler only at MAX_POKEDEX_NUM stars.
        /// </summary>
        Transform spiritStateTrans;
        UISprite spiritMain;
        UISprite spiritSub;

        /// <summary>
        /// Scratch flag written by GetNewFeatureId and read straight after it for the same feature
        /// row in UpdateFeature.
        /// </summary>
        bool isFindNewFeature = false;
        #endregion

        /// <summary>
        /// Mesh instance taken from the attribute MeshFilter in InitUI, destroyed in DoDestroy.
        /// </summary>
        private Mesh _mesh;
    }
}
