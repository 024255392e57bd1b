/*
 * Drives the pet result popup shown after evolution, promotion, composing, egg opening or fragment
 * opening. A caller passes a parameter dictionary and a WindowType to ShowResultByType.
 * ChangeWindowType first records the type in m_winType and toggles the visible rows, banner sprite
 * and background. UpdateContent then reads the pet from the dictionary, fills names, stats and
 * increase labels, and spawns the 3D pet model and effects. The spawned actor, fragment model and
 * special effect are held in fields and released together by DestroyPetModelFX, both before each
 * content update and when the window is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QPetResultUIController : QBaseController
    {

        /// <summary>
        /// Used both as the yaw angle in degrees applied to the spawned pet and as the numerator of
        /// its scale factor in ShowPetModel.
        /// </summary>
        const float BASE_SCALE = 150;
        /// <summary>
        /// Shared pet data singleton, fetched in Init; it supplies model ids, level qualification
        /// values, max-level checks and upgrade status.
        /// </summary>
        private QPetData data = null;

        private Transform BtnContinue;
        private UILabel labelBtnContinue;

        /// <summary>
        /// Starts hidden in Init and is switched on only by a critical evolution success.
        /// </summary>
        private Transform Critical; // 暴击
        private UILabel Name; // 名字
        private UISprite Quality; // 品质
        private Transform ItemBasicQualification; // 基础资质
        private Transform ItemQualification; // 资质
        private Transform ItemPetLevel; // 培养等级
        private Transform ItemLvQualification; // 培养等级
        private UILabel Desc; // 描述
        private UISprite ImgResult; // 结果张贴画
        private UISprite StreamerStreamerLeft;
        private UISprite StreamerStreamerRight;
        private Transform Title;
        private Transform petTrigger;

        /// <summary>
        /// petPos anchors the pet model and the fragment model; petFXPos anchors the result
        /// particle effects.
        /// </summary>
        private Transform petPos, petFXPos; // 宠物放置的位置
        private Transform PropsAtt; // 攻击
        private Transform PropsDef; // 防御
        private Transform PropsHp; // 生命
        private Transform PropsSpd; // 速度

        private UISprite BGWin;
        private UISprite BGLarge;
        /// <summary>
        /// Pet actor spawned by ShowPetModel; it is released through QActorManager in
        /// DestroyPetModelFX.
        /// </summary>
        private ActorBase actorBase = null;

        /// <summary>
        /// Fragment model loaded from the OPENEGG_FRAG_MODEL bundle when a fragment is shown; the
        /// instance is destroyed and the bundle unloaded together.
        /// </summary>
        private GameObject fragObj = null;
        /// <summary>
        /// Latest effect created by PlayEffect_PetSpecialFX; each call replaces the stored
        /// reference.
        /// </summary>
        private QFxManager.FxInfo petFx = null;
        /// <summary>
        /// Guards Init so node lookups and listener registration run once, even though PreInit,
        /// ChangeWindowType and UpdateContent may each call it.
        /// </summary>
        private bool isInited = false;
        /// <summary>
        /// Drop item currently displayed, set by UpdateContent and read by ShowPetModel and the
        /// click handlers; it is either a fragment (isFrag with a frag id) or a full pet.
        /// </summary>
        private OpenEggDropItem _pet;
        private Transform main;

        /// <summary>
        /// Selects the layout in ChangeWindowType and the fields UpdateContent fills; it also
        /// decides how the continue button and pet tips behave.
        /// </summary>
        public enum WindowType
        {
            PetEvolutionSuccess, // 宠物进化成功
            PetEvolutionFailure, // 宠物进化失败
            OpenEgg,
            Promotion, // 宠物升级显示
            Compose, // 宠物合成
            OpenPetFragment,
        }

        /// <summary>
        /// Written only by ChangeWindowType; UpdateContent, ShowPetModel and the click handlers
        /// branch on it, so ChangeWindowType has to run before UpdateContent.
        /// </summary>
        WindowType m_winType = WindowType.PetEvolutionFailure;

        /// <summary>
        /// The same name is used for both loading and unloading, which keeps the bundle load and
        /// unload paired.
        /// </summary>
        static string OPENEGG_FRAG_MODEL { get { return "5_PinTu_01"; } }

        /// <summary>
        /// Builds the cached references as soon as the base controller initialises.
        /// </summary>
        protected override void PreInit()
        {
            Init();
        }

        /// <summary>
        /// Releases whatever model and effect the window still holds when it is torn down.
        /// </summary>
        protected override void DoDestroy()
        {
            DestroyPetModelFX();
        }

        /// <summary>
        /// Resolves child nodes under Root/Panel by fixed paths and registers listeners; if a node
        /// is renamed in the prefab, Find returns null and the following GetComponent or Find call
        /// throws.
        /// </summary>
        void Init()
        {
            if (isInited)
            {
                return;
            }
            data = QPetData.Instance;
            Transform transPanel = transform.Find("Root/Panel");
            BtnContinue = transPanel.Find("BtnContinue");
            UIEventListener.Get(BtnContinue.gameObject).onClick = OnClick_BtnContinue;
            labelBtnContinue = BtnContinue.Find("Label").GetComponent<UILabel>();
            Title = transPanel.Find("LabelTitle");
            ImgResult = transPanel.Find("LabelTitle").GetComponent<UISprite>();
            StreamerStreamerLeft = ImgResult.transform.Find("Streamerleft").GetComponent<UISprite>();
            StreamerStreamerRight = ImgResult.transform.Find("StreamerRight").GetComponent<UISprite>();
            main = transPanel.Find("Main");
            petTrigger = main.Find("PetTipTrigger");
            // The trigger over the pet receives both drag, which rotates the model, and click,
            // which opens tips.
            UIEventListener.Get(petTrigger.gameObject).onDrag = OnDrag_MaskToDrag;
            UIEventListener.Get(petTrigger.gameObject).onClick = OnClicked_Pet;
            petPos = main.Find("PetPos");
            petFXPos = main.Find("PetFXPos");
            Name = main.Find("Name/Label").GetComponent<UILabel>();
            Desc = main.Find("LabelDesc").GetComponent<UILabel>();
            Quality = main.Find("Name/Quality").GetComponent<UISprite>();
            ItemBasicQualification = main.Find("BasicQualification");
            ItemQualification = main.Find("Qualification");
            ItemPetLevel = main.Find("Lv");
            ItemLvQualification = main.Find("LvQualification");
            Critical = main.Find("Critical");
            Critical.gameObject.SetActive(false);

            Transform transProps = main.Find("Props");
            PropsAtt = transProps.Find("Attack");
            PropsDef = transProps.Find("Defense");
            PropsHp = transProps.Find("Hp");
            PropsSpd = transProps.Find("Speed");

            BGWin = transPanel.Find("BG_Win").GetComponent<UISprite>();
            BGLarge = transPanel.Find("BG_Large").GetComponent<UISprite>();

            isInited = true;

            //--静态文本处理-------------------------------
            UILabel PropsAtt_Tag = PropsAtt.Find("Tag").GetComponent<UILabel>();
            // Tag captions are localised once here and stay the same for every window type.
            UILabel PropsDef_Tag = PropsDef.Find("Tag").GetComponent<UILabel>();
            UILabel PropsHp_Tag = PropsHp.Find("Tag").GetComponent<UILabel>();
            UILabel PropsSpd_Tag = PropsSpd.Find("Tag").GetComponent<UILabel>();
            UILabel ItemBasicQualification_Tag = ItemBasicQualification.Find("Tag").GetComponent<UILabel>();
            UILabel ItemQualification_Tag = ItemQualification.Find("Tag").GetComponent<UILabel>();
            UILabel ItemLvQualification_Tag = ItemLvQualification.Find("Tag").GetComponent<UILabel>();
            UILabel ItemPetLevel_Tag = ItemPetLevel.Find("Tag").GetComponent<UILabel>();
            ItemPetLevel_Tag.text = QLanguage.GetLangCustom("PetResult_GrowupLevel");
            ItemBasicQualification_Tag.text = QLanguage.GetLangCustom("Pet_BasicQualifications");
            ItemQualification_Tag.text = QLanguage.GetLangCustom("Pet_Qualification");
            PropsAtt_Tag.text = QLanguage.GetLangCustom("Common_Attack");
            PropsDef_Tag.text = QLanguage.GetLangCustom("Common_Defence");
            PropsHp_Tag.text = QLanguage.GetLangCustom("Common_HPValue");
            PropsSpd_Tag.text = QLanguage.GetLangCustom("Common_Speed");
            ItemLvQualification_Tag.text = QLanguage.GetLangCustom("Pet_Growup");
            labelBtnContinue.text = QLanguage.GetLangWithSpace("Common_OK", 1);

        }

        /// <summary>
        /// Evolution and promotion show the level and qualification rows over BGWin. Egg, compose
        /// and fragment results show the basic and level qualification rows instead.
        /// </summary>
        void ChangeWindowType(WindowType wt)
        {
            if (!isInited)
            {
                Init();
            }

            m_winType = wt;

            switch (wt)
            {
                case WindowType.PetEvolutionSuccess:
                    StreamerStreamerLeft.color = Color.white;
                    StreamerStreamerRight.color = Color.white;
                    // Each type gets its own banner sprite, and the streamers stay white for every
                    // type except failure.
                    ImgResult.spriteName = "pei_ui_109";
                    ItemPetLevel.gameObject.SetActive(true);
                    // Evolution shows only the current level and hides the arrow and next-level
                    // label that Promotion uses.
                    ItemPetLevel.Find("Arrow").gameObject.SetActive(false);
                    ItemPetLevel.Find("Next").gameObject.SetActive(false);
                    ItemQualification.gameObject.SetActive(true);
                    ItemBasicQualification.gameObject.SetActive(false);
                    ItemLvQualification.gameObject.SetActive(false);
                    BGWin.gameObject.SetActive(true);
                    BGLarge.gameObject.SetActive(false);
                    break;
                case WindowType.PetEvolutionFailure:
                    // Failure darkens both streamers to black.
                    StreamerStreamerLeft.color = Color.black;
                    StreamerStreamerRight.color = Color.black;
                    ImgResult.spriteName = "pei_ui_111";
                    ItemPetLevel.gameObject.SetActive(true);
                    ItemPetLevel.Find("Arrow").gameObject.SetActive(false);
                    ItemPetLevel.Find("Next").gameObject.SetActive(false);
                    ItemQualification.gameObject.SetActive(true);
                    ItemBasicQualification.gameObject.SetActive(false);
                    ItemLvQualification.gameObject.SetActive(false);
                    BGWin.gameObject.SetActive(true);
                    BGLarge.gameObject.SetActive(false);
                    break;
                // Only OpenEgg uses the large background, and it plays the egg-opening effect
                // immediately.
                case WindowType.OpenEgg:
                    StreamerStreamerLeft.color = Color.white;
                    StreamerStreamerRight.color = Color.white;
                    ImgResult.spriteName = "ele_ui106";
                    ItemPetLevel.gameObject.SetActive(false);
                    ItemQualification.gameObject.SetActive(false);
                    ItemBasicQualification.gameObject.SetActive(true);
                    ItemLvQualification.gameObject.SetActive(true);
                    BGWin.gameObject.SetActive(false);
                    BGLarge.gameObject.SetActive(true);
                    PlayEffect_OpenEgg();
                    break;
                case WindowType.Promotion:
                    StreamerStreamerLeft.color = Color.white;
                    StreamerStreamerRight.color = Color.white;
                    ImgResult.spriteName = "pei_ui_110";
                    ItemPetLevel.gameObject.SetActive(true);
                    // Promotion is the only type that shows the arrow and next level;
                    // UpdateContent fills them from last_level and next_level.
                    ItemPetLevel.Find("Arrow").gameObject.SetActive(true);
                    ItemPetLevel.Find("Next").gameObject.SetActive(true);
                    ItemQualification.gameObject.SetActive(true);
                    ItemBasicQualification.gameObject.SetActive(false);
                    ItemLvQualification.gameObject.SetActive(false);
                    BGWin.gameObject.SetActive(true);
                    BGLarge.gameObject.SetActive(false);
                    break;
                case WindowType.Compose:
                    StreamerStreamerLeft.color = Color.white;
                    StreamerStreamerRight.color = Color.white;
                    ImgResult.spriteName = "pei_ui_108";
                    ItemPetLevel.gameObject.SetActive(false);
                    ItemQualification.gameObject.SetActive(false);
                    ItemBasicQualification.gameObject.SetActive(true);
                    ItemLvQualification.gameObject.SetActive(true);
                    BGWin.gameObject.SetActive(true);
                    BGLarge.gameObject.SetActive(false);
                    break;
                case WindowType.OpenPetFragment:
                    StreamerStreamerLeft.color = Color.white;
                    StreamerStreamerRight.color = Color.white;
                    ImgResult.spriteName = "pei_ui_114";
                    ItemPetLevel.gameObject.SetActive(false);
                    ItemQualification.gameObject.SetActive(false);
                    ItemBasicQualification.gameObject.SetActive(true);
                    ItemLvQualification.gameObject.SetActive(true);
                    BGWin.gameObject.SetActive(true);
                    BGLarge.gameObject.SetActive(false);
                    break;
            }
            ImgResult.MakePixelPerfect(); // 类型变化之后张贴画才会被重新Reset,所以这里要强制修改一次
        }
        /// <summary>
        /// Tears down what the previous result spawned; the actor and fragment fields are nulled
        /// after release, so calling this twice does not release them again.
        /// </summary>
        void DestroyPetModelFX()
        {
            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase, false);
                actorBase = null;
            }
            if (fragObj != null)
            {
                // Destroys the instance before unloading its bundle, using the same name that was
                // used at load time.
                GameObject.Destroy(fragObj);
                QResourceManager.Instance.Unload(OPENEGG_FRAG_MODEL, QAssetBundleType.Character, false, false);
                fragObj = null;
            }
            if (petFx != null)
            {
                if (petFx.fxObject != null)
                {
                    GameObject.Destroy(petFx.fxObject);
                    petFx = null;
                }
            }
        }

        /// <summary>
        /// Plays the special effect, spawns the pet actor under parent with an idle loop,
        /// optionally adds the fragment model, and plays the pet sound for egg results.
        /// </summary>
        void ShowPetModel(PetCfg petCfg, Transform parent, bool isFragment, WindowType type)
        {
            // Runs on every call, whatever the pet's quality.
            PlayEffect_PetSpecialFX();
            if (petCfg != null)
            {
                AnimationCfg animCfg = null;
                // Egg results pass a null animCfg. Other types look up the pet's model id, and an
                // id of 0 also leaves animCfg null.
                if (type != WindowType.OpenEgg)
                {
                    int animid = data.GetPetModelId(_pet.pet);
                    if (animid != 0)
                    {
                        animCfg = CfgManager.GetConfigById<AnimationCfg>(animid);
                    }
                }


                actorBase = QActorManager.Instance.CreatePet(petCfg, animCfg, false, false);
                // Placement, scaling and the idle animation run only when the actor has a scene
                // instance.
                if (actorBase.Instance != null)
                {
                    actorBase.Instance.name = "MyPet";
                    Transform _transform = actorBase.Instance.transform;
                    _transform.parent = parent;
                    // Lowers the model by its configured HeightOffset below parent's origin.
                    _transform.localPosition = new Vector3(0, -actorBase.AnimConfig.HeightOffset, 0);
                    _transform.rotation = Quaternion.Euler(new Vector3(0, BASE_SCALE, 0));
                    // Normalises displayed width. With Scale 1 and Width 2, equalWidth = 150 × 1 ×
                    // 0.4 / 2 = 30; a model twice as wide gets half the factor.
                    float equalWidth = BASE_SCALE * petCfg.Scale * 0.4f / actorBase.AnimConfig.Width;
                    QActorManager.Instance.ScaleActorWithFx(actorBase, equalWidth);
                    QCommon.PlayAnimation(actorBase, "idle", true);

                }


                // Fragment results also load the shared fragment model and place it under petPos
                // rather than under parent, at z -200 with unit scale.
                if (isFragment)
                {
                    fragObj = QResourceManager.Instance.LoadMainAssetBundle(OPENEGG_FRAG_MODEL, QAssetBundleType.Character);
                    if (fragObj != null)
                    {
                        fragObj.transform.ChangeLayer(GameConfig.LAYER_Actor);
                        Transform _transform = fragObj.transform;
                        _transform.parent = petPos;
                        _transform.localPosition = new Vector3(0, 0, -200);
                        _transform.localScale = Vector3.one;
                        _transform.localRotation = Quaternion.identity;
                    }

                }
            }
            // The pet sound, keyed by PetDescId, plays only for egg results. It checks m_winType
            // rather than the type argument, which ShowResultByType sets to the same value.
            if (m_winType == WindowType.OpenEgg)
            {
                if (petCfg != null)
                {
                    QSoundManager.Instance.PlayPetSfx(petCfg.PetDescId);
                }
            }

        }

        /// <summary>
        /// Fills the content from dic, which must map "pet" to an OpenEggDropItem plus
        /// type-specific keys read below. A missing key throws from the indexer, and a boxed value
        /// of another type throws at the cast.
        /// </summary>
        void UpdateContent(Dictionary<string, object> dic, WindowType type)
        {
            if (!isInited)
            {
                Init();
            }

            if (dic == null)
            {
                Debug.LogError("[PetResult] UpdateContent : <Invalid param> dic is null!");
                return;
            }

            // Clears the previous model and effects so repeated calls do not stack instances.
            DestroyPetModelFX();

            _pet = (OpenEggDropItem)dic["pet"];
            PetCfg petCfg = null;
            string petName = string.Empty;
            // For a fragment, the name comes from its material config and the pet config id is
            // parsed from Para3; for example, a Para3 of "1001" gives pet config 1001.
            if (_pet.isFrag)
            {
                MaterialCfg mcfg = CfgManager.GetConfigById<MaterialCfg>(_pet.frag);
                petName = QLanguage.GetLang(LangConfig.MATERIAL_NAME, mcfg.Id);
                int petCfgId;
                // On a parse failure TryParse leaves petCfgId at 0, the error is logged, and the
                // lookup still runs with that value.
                if (!int.TryParse(mcfg.Para3, out petCfgId))
                {
                    Debug.LogError("Para3 doesnot contain valid pet cfg_id! " + mcfg.Id);
                }
                petCfg = CfgManager.GetConfigById<PetCfg>(petCfgId);
            }
            else
            {
                petCfg = CfgManager.GetConfigById<PetCfg>(_pet.pet.cfg_id);
                petName = QLanguage.GetLang(LangConfig.PETDESC_NAME, petCfg.PetDescId);
            }
            if (petCfg != null)
            {
                bool isOpenEggNeedWaitQuality = false;
                // A quality above 4 adds the special effect except on failure. ShowPetModel plays
                // it again, and petFx keeps the later one.
                if (m_winType != WindowType.PetEvolutionFailure)
                {
                    if (petCfg.Quality > 4)
                    {
                        PlayEffect_PetSpecialFX();
                    }
                }
                QCommon.SetQualitySprite(Quality, petCfg.Quality);
                Name.text = petName;
                Desc.text = QLanguage.GetLang(LangConfig.PETDESC_DESC, petCfg.PetDescId);
                // Both normal (Addi) and crit (Addi_G) increase labels are blanked first, so
                // values from an earlier result never remain.
                UILabel ItemQualification_AddiLabel = ItemQualification.Find("Addi").GetComponent<UILabel>();
                UILabel ItemQualification_CriticalLabel = ItemQualification.Find("Addi_G").GetComponent<UILabel>();
                ItemQualification_AddiLabel.text = string.Empty;
                ItemQualification_CriticalLabel.text = string.Empty;
                UILabel PropsAtt_Label = PropsAtt.Find("Addi").GetComponent<UILabel>();
                UILabel PropsDef_Label = PropsDef.Find("Addi").GetComponent<UILabel>();
                UILabel PropsHp_Label = PropsHp.Find("Addi").GetComponent<UILabel>();
                UILabel PropsSpd_Label = PropsSpd.Find("Addi").GetComponent<UILabel>();
                UILabel PropsAtt_Critical_Label = PropsAtt.Find("Addi_G").GetComponent<UILabel>();
                UILabel PropsDef_Critical_Label = PropsDef.Find("Addi_G").GetComponent<UILabel>();
                UILabel PropsHp_Critical_Label = PropsHp.Find("Addi_G").GetComponent<UILabel>();
                UILabel PropsSpd_Critical_Label = PropsSpd.Find("Addi_G").GetComponent<UILabel>();
                PropsAtt_Label.text = string.Empty;
                PropsDef_Label.text = string.Empty;
                PropsHp_Label.text = string.Empty;
                PropsSpd_Label.text = string.Empty;
                PropsAtt_Critical_Label.text = string.Empty;
                PropsDef_Critical_Label.text = string.Empty;
                PropsHp_Critical_Label.text = string.Empty;
                PropsSpd_Critical_Label.text = string.Empty;
                // Full pets show their combat_props values, while fragments show ??? for every
                // count instead of reading _pet.pet.
                if (!_pet.isFrag)
                {
                    PropsAtt.Find("Count").GetComponent<UILabel>().text = _pet.pet.combat_props.attack.ToString();
                    PropsDef.Find("Count").GetComponent<UILabel>().text = _pet.pet.combat_props.defense.ToString();
                    PropsHp.Find("Count").GetComponent<UILabel>().text = _pet.pet.combat_props.hp.ToString();
                    PropsSpd.Find("Count").GetComponent<UILabel>().text = _pet.pet.combat_props.speed.ToString();
                }
                else
                {
                    PropsAtt.Find("Count").GetComponent<UILabel>().text = "???";
                    PropsDef.Find("Count").GetComponent<UILabel>().text = "???";
                    PropsHp.Find("Count").GetComponent<UILabel>().text = "???";
                    PropsSpd.Find("Count").GetComponent<UILabel>().text = "???";
                }
                UILabel lvLastLabel = null;
                UILabel lvNextLabel = null;
                UILabel lvQualificationLabel = null;
                switch (m_winType)
                {
                    // Failure shows the current level and qualification but no increases.
                    case WindowType.PetEvolutionFailure:
                        lvLastLabel = ItemPetLevel.Find("Last").GetComponent<UILabel>();
                        lvQualificationLabel = ItemQualification.Find("Count").GetComponent<UILabel>();
                        lvLastLabel.text = QLanguage.GetLangCustom("Common_Level_Backup") + _pet.pet.qualification_level;
                        lvQualificationLabel.text = data.GetLevelQualification(_pet.pet).ToString();
                        break;
                    case WindowType.PetEvolutionSuccess:
                        lvLastLabel = ItemPetLevel.Find("Last").GetComponent<UILabel>();
                        lvQualificationLabel = ItemQualification.Find("Count").GetComponent<UILabel>();
                        // 宠物突破成功
                        lvLastLabel.text = QLanguage.GetLangCustom("Common_Level_Backup") + ("" + _pet.pet.qualification_level);
                        lvQualificationLabel.text = data.GetLevelQualification(_pet.pet).ToString();
                        // is_crit must be a boxed bool. True shows Critical and routes increases
                        // to the Addi_G labels; false routes them to the plain Addi labels.
                        bool _crit = (bool)dic["is_crit"];
                        Critical.gameObject.SetActive(_crit);
                        PlayEffect_PetGetS();
                        if (_crit)
                        {
                            // ShowValueIncreasementString leaves the label blank for amounts that
                            // are not positive.
                            ItemQualification_CriticalLabel.text = ShowValueIncreasementString((int)dic["aptitude_add"]);
                            PropsAtt_Critical_Label.text = ShowValueIncreasementString((int)dic["atk_add"]);
                            PropsDef_Critical_Label.text = ShowValueIncreasementString((int)dic["def_add"]);
                            PropsHp_Critical_Label.text = ShowValueIncreasementString((int)dic["hp_add"]);
                            PropsSpd_Critical_Label.text = ShowValueIncreasementString((int)dic["spd_add"]);
                        }
                        else
                        {
                            ItemQualification_AddiLabel.text = ShowValueIncreasementString((int)dic["aptitude_add"]);
                            PropsAtt_Label.text = ShowValueIncreasementString((int)dic["atk_add"]);
                            PropsDef_Label.text = ShowValueIncreasementString((int)dic["def_add"]);
                            PropsHp_Label.text = ShowValueIncreasementString((int)dic["hp_add"]);
                            PropsSpd_Label.text = ShowValueIncreasementString((int)dic["spd_add"]);
                        }
                        break;
                    // Egg, compose and fragment results show basic and level qualification, and
                    // fragments show ??? there instead.
                    case WindowType.OpenEgg:
                    case WindowType.Compose:
                    case WindowType.OpenPetFragment:
                        UILabel BasicQualificationLabel = ItemBasicQualification.Find("Count").GetComponent<UILabel>();
                        UILabel LvQualificationLabel = ItemLvQualification.Find("Count").GetComponent<UILabel>();
                        UILabel LvQualificationAddiLabel = ItemLvQualification.Find("Addi").GetComponent<UILabel>();
                        if (!_pet.isFrag)
                        {
                            BasicQualificationLabel.text = petCfg.BasicQualification.ToString();
                            LvQualificationLabel.text = QLanguage.GetLangCustom("Common_Level_Backup") + _pet.pet.qualification_level;
                            // The level qualification is shown as an addition; for example, a
                            // value of 12 displays "+ 12".
                            LvQualificationAddiLabel.text = "+ " + data.GetLevelQualification(_pet.pet);
                            int addQualification = data.GetLevelQualification(_pet.pet);
                            // A quality 5 full pet from an egg or fragment opening delays its
                            // model. The S effect plays now, and ShowPetModel runs later from
                            // OnTimerShowPetModel with the cached arguments.
                            if (petCfg.Quality == 5)
                            {
                                if (m_winType == WindowType.OpenEgg || m_winType == WindowType.OpenPetFragment)
                                {
                                    isOpenEggNeedWaitQuality = true;
                                    PlayEffect_PetGetS();
                                    // 开蛋获得橙色宠物，显示的时候需要等级
                                    cached_petCfg = petCfg;
                                    // Arguments for the deferred ShowPetModel are stored in fields
                                    // because the timer callback receives only a null param.
                                    cached_petPos = petPos;
                                    cached_petIsFrag = _pet.isFrag;
                                    cached_type = type;
                                    // Schedules OnTimerShowPetModel through the event center
                                    // timer, and isOpenEggNeedWaitQuality keeps the direct
                                    // ShowPetModel call below from also running.
                                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, OnTimerShowPetModel, null, 0.45f, 1);
                                }
                            }
                        }
                        else
                        {
                            BasicQualificationLabel.text = "???";
                            LvQualificationLabel.text = "???";
                            LvQualificationAddiLabel.text = string.Empty;
                        }
                        break;
                    case WindowType.Promotion:
                        lvLastLabel = ItemPetLevel.Find("Last").GetComponent<UILabel>();
                        lvNextLabel = ItemPetLevel.Find("Next").GetComponent<UILabel>();
                        lvQualificationLabel = ItemQualification.Find("Count").GetComponent<UILabel>();
                        // last_level and next_level are read from dic without a cast and
                        // concatenated as text.
                        lvLastLabel.text = QLanguage.GetLangCustom("Common_Level_Backup") + dic["last_level"];
                        lvNextLabel.text = QLanguage.GetLangCustom("Common_Level_Backup") + dic["next_level"];
                        // At max qualification level, the row shows the max caption instead of a
                        // number.
                        if (data.IsPetMaxQualificationLevel(_pet.pet.qualification_level))
                        {
                            lvQualificationLabel.text = QLanguage.GetLangCustom("Common_Max_Backup");
                        }
                        else
                        {
                            lvQualificationLabel.text = data.GetLevelQualification(_pet.pet).ToString();
                        }

                        ItemQualification_AddiLabel.text = ShowValueIncreasementString((int)dic["aptitude_add"]);
                        PropsAtt_Label.text = ShowValueIncreasementString((int)dic["atk_add"]);
                        PropsDef_Label.text = ShowValueIncreasementString((int)dic["def_add"]);
                        PropsHp_Label.text = ShowValueIncreasementString((int)dic["hp_add"]);
                        PropsSpd_Label.text = ShowValueIncreasementString((int)dic["spd_add"]);
                        break;
                }
                // Every path that did not defer calls ShowPetModel now; a null petCfg skips the
                // whole block, including the model.
                if (!isOpenEggNeedWaitQuality)
                {
                    ShowPetModel(petCfg, petPos, _pet.isFrag, type);
                }
            }
        }

        /// <summary>
        /// Completes the deferred model display with whatever arguments were cached last.
        /// </summary>
        void OnTimerShowPetModel(object param)
        {
            ShowPetModel(cached_petCfg, cached_petPos, cached_petIsFrag, cached_type);
        }

        /// <summary>
        /// Cached arguments for OnTimerShowPetModel; a later deferring UpdateContent overwrites
        /// them before the timer fires.
        /// </summary>
        PetCfg cached_petCfg;
        Transform cached_petPos;
        bool cached_petIsFrag;
        WindowType cached_type;

        /// <summary>
        /// Formats a positive increase as "+ N", so 7 gives "+ 7"; 0 and negative values return an
        /// empty string, which leaves the label blank.
        /// </summary>
        string ShowValueIncreasementString(int v)
        {
            if (v > 0)
            {
                return "+ " + v.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Creates the egg-opening effect under transUiFx and moves it to the title's world
        /// position. It is not stored in a field, so DestroyPetModelFX does not remove it.
        /// </summary>
        void PlayEffect_OpenEgg()
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_CW_ronglian_01", QFxType.ActorBottom, transUiFx, Vector3.zero, Quaternion.identity, false, 0);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform t = fxInfo.fxObject.transform;
                QCommon.ChangeParticleRenderQueue(t, 1798);
                t.parent = transUiFx;
                t.position = Title.position;
            }
        }

        /// <summary>
        /// Places the special effect at the origin of petFXPos and stores it in petFx so
        /// DestroyPetModelFX can release it.
        /// </summary>
        void PlayEffect_PetSpecialFX()
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_PetResult_fx", QFxType.ActorBottom, transUiFx, Vector3.zero, Quaternion.identity, false, 0);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform t = fxInfo.fxObject.transform;
                QCommon.ChangeParticleRenderQueue(t, 3100);
                t.parent = petFXPos;
                t.LocalNormalize();
                t.localPosition = Vector3.zero;
                petFx = fxInfo;
            }
        }

        /// <summary>
        /// Places the S effect under petFXPos at z -500; it is not stored in a field.
        /// </summary>
        void PlayEffect_PetGetS()
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_UI_PetResult_01", QFxType.ActorBottom, transUiFx, Vector3.zero, Quaternion.identity, false, 0);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform t = fxInfo.fxObject.transform;
                QCommon.ChangeParticleRenderQueue(t, 3100);
                t.parent = petFXPos;
                t.LocalNormalize();
                t.localPosition = new Vector3(0, 0, -500);
            }
        }


        /// <summary>
        /// ChangeWindowType must run first because UpdateContent reads the m_winType it sets and
        /// relies on Init having run.
        /// </summary>
        public void ShowResultByType(Dictionary<string, object> param, WindowType type)
        {
            ChangeWindowType(type);
            UpdateContent(param, type);
        }

        /// <summary>
        /// Closes this window. After a promotion it also closes the promotion window and opens the
        /// next screen by GetPetUpgradeStatus: 1 reopens promotion, 2 opens pet info, and any other
        /// value opens evolution.
        /// </summary>
        void OnClick_BtnContinue(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_PetResult");
            if (m_winType == WindowType.Promotion)
            {
                QUIManager.Instance.RemoveUIByName("UI_PetPromotion");
                int evolutionStatus = data.GetPetUpgradeStatus(_pet.pet);
                if (evolutionStatus == 1)
                {
                    QUIManager.Instance.CreateUI("UI_PetPromotion");
                }
                else if (evolutionStatus == 2)
                {
                    QCommon.OpenUiPetInfo();
                }
                else
                {
                    QUIManager.Instance.CreateUI("UI_PetEvolution");
                }



            }
        }
        /// <summary>
        /// Turns the model about its Y axis by the horizontal drag; for example, a drag of 20 to
        /// the right rotates it by -20 degrees.
        /// </summary>
        void OnDrag_MaskToDrag(GameObject obj, Vector2 delta)
        {
            if (actorBase != null && actorBase.Instance != null)
            {
                actorBase.Instance.transform.Rotate(new Vector3(0, -delta.x, 0));
            }
        }


        /// <summary>
        /// Fragments open generic item tips by fragment id. Full pets open pet tips, and the last
        /// argument is false only for egg results.
        /// </summary>
        void OnClicked_Pet(GameObject g)
        {
            if (_pet.isFrag)
            {
                QUIManager.Instance.CreateCommonGoodsTips(_pet.frag, false, null, 0);
            }
            else
            {
                if (m_winType != WindowType.OpenEgg)
                {
                    QPetInfoTipsUIController.CreatePetTipsUi(_pet.pet, OwnerType.Else, true);
                }
                else
                {
                    QPetInfoTipsUIController.CreatePetTipsUi(_pet.pet, OwnerType.Else, false);
                }
            }
        }

    }
}
