/*
 * Builds and drives the overhead display of one fight actor: name, quality, HP, energy and speed
 * bars, up to three buff icons, hit-effect pop-ups, floating HUD text and a speech bubble. Create
 * clones the HeadInfo template under the given root and binds a UIFollowTarget to the actor's root
 * bone. The HUD text and FloatFx nodes are moved out of the Basic node, so hiding Basic when HP
 * reaches zero does not hide them. Monsters whose config id is found in a misc config entry are
 * hidden for good through showHp, and while IsLimitSummonDeath is true the show and update calls
 * do nothing. Destroy must be called to remove both the head info object and the detached HUD text
 * object.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    public class QFightActorHeadInfo
    {
        private UnityEngine.Transform transHeadInfo;
        private UnityEngine.Transform transBasic;
        private UnityEngine.Transform transHUDText;

        private UIProgressBar hpBarProgress;
        private UIProgressBar energyBarProgress;//怒气值

        private UnityEngine.Transform BuffTrans;
        private UISprite speedBarImg;//速度值
        private QFightActorController actorController;

        /// <summary>
        /// Number of buff slots; both slot arrays and the loops in Init and UpdateBuffIcon take
        /// their size from this.
        /// </summary>
        private const int BUFF_DISPLAY_NUM = 3;
        private UISprite[] BuffIconArray = new UISprite[BUFF_DISPLAY_NUM];
        private UILabel[] BuffLabelArray = new UILabel[BUFF_DISPLAY_NUM];

        public Transform FloatFx { get; set; }

        private HUDText hudText;


        private Transform transComponent;

        private bool showHp = true;
        private Transform dialogTrans;


        private UIFollowTarget _uiFollowTarget;

        /// <summary>
        /// Factory entry point; the instance is only usable after Init has wired every child
        /// reference.
        /// </summary>
        public static QFightActorHeadInfo Create(UnityEngine.Transform transHeadInfoRoot, UnityEngine.Transform transComponent, QFightActorController actorController)
        {
            QFightActorHeadInfo ret = new QFightActorHeadInfo();
            ret.Init(transHeadInfoRoot, transComponent, actorController);
            return ret;
        }

        private void Init(UnityEngine.Transform transHeadInfoRoot, UnityEngine.Transform transComponent1,
            QFightActorController actor)
        {
            transComponent =transComponent1;
            var tempHeadInfo = transComponent1.Find("HeadInfo");
            // The UI camera is looked up as a "Camera" sibling of the head-info root, so the root
            // must have a parent that holds one.
            var uiCamera = transHeadInfoRoot.parent.Find("Camera").GetComponent<Camera>();
            transHeadInfo = NGUITools.AddChild(transHeadInfoRoot.gameObject, tempHeadInfo.gameObject).transform;
            transHeadInfo.name = "HeadInfo_"+actor.PositionId;
            var heightOffset = actor.actorBase.AnimConfig.HeightOffset;
            _uiFollowTarget = transHeadInfo.GetComponent<UIFollowTarget>();
            _uiFollowTarget.target = actor.transRootBone;
            _uiFollowTarget.uiCamera = uiCamera;
            // Height above the root bone comes from the actor's height plus the animation config's
            // offset; for example 1.8 + 0.2 puts the bar 2.0 up, and the HUD text below sits 0.3
            // higher at 2.3.
            _uiFollowTarget.offset = new Vector3(0, 0, actor.Height + heightOffset);
           
            transBasic = transHeadInfo.Find("Basic");
            hpBarProgress = transBasic.Find("HpBar").GetComponent<UIProgressBar>();

            hpBarProgress.alpha = 1;

            energyBarProgress = transBasic.Find("EnergyBar").GetComponent<UIProgressBar>();

            energyBarProgress.alpha = 1;

            FloatFx = transBasic.Find("FloatFx");
            // FloatFx becomes a sibling of Basic under the head info, so hit effects stay visible
            // when SetBasicActive hides Basic.
            FloatFx.parent = transBasic.parent;

            var labelName = transBasic.Find("Name").GetComponent<UILabel>();
            labelName.text = actor.Name;

            var spriteQuallity = transBasic.Find("Quality").GetComponent<UISprite>();
            // Cleared first, so actors that are neither pet nor monster show no quality frame.
            spriteQuallity.spriteName = string.Empty;
            if (actor.IsPet)
            {
                var petCfg = CfgManager.GetConfigById<PetCfg>(actor.ConfigId);
                QCommon.SetQualitySprite(spriteQuallity, petCfg.Quality);
            }
            else if (actor.IsMonster)
            {


                var miscCfg = CfgManager.GetConfigById<MiscCfg>(680001);
                var monConfig = CfgManager.GetConfigById<MonsterDescCfg>(actor.ConfigId);
                if (miscCfg!=null)
                {
                    // A match sets showHp to false and hides the whole head info. SetActive then
                    // returns early for good, so this actor's bar never shows again.
                    if (miscCfg.ClientPara1.Contains(actor.ConfigId.ToString()))
                    {
                        showHp = false;
                        this.transHeadInfo.gameObject.SetActive(false);
                    }
                }
                QCommon.SetQualitySprite(spriteQuallity, monConfig.Quality);
            }
            speedBarImg = transBasic.Find("SpeedBar").GetComponent<UISprite>();
            // Starts empty until the first UpdateSpeed call.
            speedBarImg.fillAmount = 0f;

            BuffTrans = transBasic.Find("Buffs");
            for (int i = 0; i < BuffIconArray.Length; i++)
            {
                // Slot children are named from 1 ("Buff1" to "Buff3") while the array is indexed
                // from 0.
                BuffIconArray[i] = BuffTrans.Find("Buff" + (i + 1)).GetComponent<UISprite>();
                BuffIconArray[i].spriteName = string.Empty;
                BuffLabelArray[i] = BuffIconArray[i].transform.Find("Label").GetComponent<UILabel>();
                BuffLabelArray[i].text = string.Empty;
            }

            // hudText
            transHUDText = transBasic.Find("HUDText");
            // Moved up next to the head info clone, so it is not a child of it; this is why
            // Destroy removes it separately.
            transHUDText.parent = transHeadInfo.parent;
            transHUDText.LocalNormalize();
            var tempFollow = transHUDText.GetComponent<UIFollowTarget>();
            tempFollow.target = actor.transRootBone;
            tempFollow.uiCamera = uiCamera;
            tempFollow.offset = new Vector3(0, 0, actor.Height + heightOffset + 0.3f);
            transHUDText.gameObject.name = "HUDText_" + actor.PositionId;
            hudText = transHUDText.GetComponent<HUDText>();
            hudText.gameObject.SetActive(true);

            actorController = actor;
        }

        /// <summary>
        /// Hiding is still allowed for a limit-summon death, but showing is refused; when showHp is
        /// false, both are refused.
        /// </summary>
        public void SetActive(bool value)
        {
            if (!showHp || (value && actorController.IsLimitSummonDeath()))
            {
                return;
            }
            if (transHeadInfo != null)
            {
                transHeadInfo.gameObject.SetActive(value);

                SetBasicActive(value);
            }
            
        }
        /// <summary>
        /// Alpha is set along with the active state, so Basic is also fully transparent when it is
        /// next activated.
        /// </summary>
        private void SetBasicActive(bool value)
        {

            if (value && actorController.IsLimitSummonDeath())
            {
                return;
            }

            if (transBasic != null)
            {
                var basicAlpha = transBasic.GetComponent<UIWidget>();
                basicAlpha.alpha = value ? 1 : 0;
                transBasic.gameObject.SetActive(value);
            }
        }

        //更新血条
        public void UpdateHp(float percent)
        {
            if (actorController.IsLimitSummonDeath())
            {
                return;
            }
            // Zero or less hides the Basic node, and anything above shows it; 0 hides the bars,
            // while 0.35 shows them with the HP bar at 35%.
            SetBasicActive(percent > 0 ? true : false);
            hpBarProgress.alpha = 1;

            hpBarProgress.value = percent;
        }

        public void UpdateEnergy(float percent)
        {
            if (actorController.IsLimitSummonDeath())
            {
                return;
            }
            energyBarProgress.alpha = 1;
            energyBarProgress.value = percent;
        }

        //更新速度条
        public void UpdateSpeed(float percent)
        {
            speedBarImg.fillAmount = percent;
            // Above half, the fill uses "speed1": 0.6 gives "speed1", and exactly 0.5 still gives
            // "speed0".
            speedBarImg.spriteName = percent > 0.5f ? "speed1" : "speed0";
        }

        /// <summary>
        /// Reused on every call, so each update clears it first instead of allocating a new list.
        /// </summary>
        private List<QBuffInfo> tempBuffList=new List<QBuffInfo>();
        public void UpdateBuffIcon(List<QBuffInfo> buffList)
        {
            // Only non-null buffs with a positive icon id count. The first three in list order
            // fill the slots and the rest are ignored; with one such buff, slots 2 and 3 are
            // blanked.
            tempBuffList.Clear();
            for (int i = 0; i < buffList.Count; i++)
            {
                if (buffList[i] != null && buffList[i].buffCfg.Icon > 0)
                {
                    tempBuffList.Add(buffList[i]);
                }
            }
            for (int i = 0; i < BuffIconArray.Length; i++)
            {
                // Each slot is cleared before it is filled, so stale icons and counts from the
                // last update never remain.
                BuffIconArray[i].spriteName = string.Empty;
                BuffLabelArray[i].text = string.Empty;

                if (i >= tempBuffList.Count)
                    continue;

                QBuffInfo tempBuff = tempBuffList[i];

                if (tempBuff == null)
                    continue;

                if (tempBuff.buffCfg.Icon <= 0)
                    continue;

                // The icon id becomes the sprite name, so id 1203 shows the sprite "icon1203".
                BuffIconArray[i].spriteName = "icon" + tempBuff.buffCfg.Icon;
                ShowBuffLabel(tempBuff, BuffLabelArray[i]);
            }
        }

        /// <summary>
        /// Only two buff types get a label: it shows the owning controller's stack counter, and
        /// only when that counter is above 1. Every other buff type keeps the empty text set by
        /// UpdateBuffIcon.
        /// </summary>
        private void ShowBuffLabel(QBuffInfo buff, UILabel label)
        {
            QFightActorController controller = buff.actorController;
            if (controller != null)
            {
                switch (buff.buffType)
                {
                    case BuffType.BUFF_ADD_ATTACK_PER_ATTACK:
                        label.text = controller.AddAttackCount > 1 ? controller.AddAttackCount.ToString() : string.Empty;
                        break;
                    case BuffType.BUFF_ADD_CRIT_WHEN_MISS:
                        label.text = controller.AddCritCount > 1 ? controller.AddCritCount.ToString() : string.Empty;
                        break;
                }
            }
        }

        #region 受击特效

        //受击特效配置(0.不显示 1.闪避 2.暴击 3.格挡 4.吸收 5.反弹 6.免疫 7.铁壁 8.绝杀 9.不死 10.逐辅 11.穿透)
        private readonly string[] ATTACK_FX_NAME = new string[] { "8_ZD_shanbi", "8_ZD_baoji", "8_ZD_gedang", "8_ZD_xishou", "8_ZD_fantan", 
            "8_ZD_mianyi", "8_ZD_tiebi", "8_ZD_juesha", "8_ZD_busi", "8_ZD_zhufu", "8_ZD_chuantou" };

        public void ShowInjureState(QAttackedType type)
        {
            // 类型为不显示或类型判断错误时不生成
            int typeIndex = (int)type - 1;
            if (typeIndex >= 0 && typeIndex < ATTACK_FX_NAME.Length)
            {
                // 获取盾击的特效，Buff属性中获取
                string fxName = null;
                // Iron body and fake death may take their effect name from the active buff's
                // config. If no name is found, fxName stays null and the default name from the
                // array is used.
                switch (type)
                {
                    case QAttackedType.IRON_BODY:
                        fxName = GetSpecialHeadFxName(BuffType.BUFF_IRON_BODY);
                        break;
                    case QAttackedType.FAKE_DEATH:
                        fxName = GetSpecialHeadFxName(BuffType.BUFF_FAKE_DEATH);
                        break;
                    case QAttackedType.REBOUND:
                        // Rebound also sends the skill effect whose id is stored under key 11 of
                        // the bounce buff's special effects, using this actor as both source and
                        // target. Because fxName is left null, the default rebound effect still
                        // plays as well.
                        QBuffInfo buff = actorController.FindBuffByType((int)BuffType.BUFF_BOUNCE_DAMAGE);
                        if (buff != null)
                        {
                            Dictionary<int, string> dicSpecialEffect = buff.buffCfg.DicSpecialEffect;
                            if (dicSpecialEffect != null && dicSpecialEffect.ContainsKey(11))
                            {
                                int skilleEffectId = 0;
                                int.TryParse(dicSpecialEffect[11], out skilleEffectId);
                                // A missing or non-numeric entry leaves the id at 0, so no event
                                // is sent.
                                if (skilleEffectId > 0)
                                {
                                    SkillEffectStruct effectStruct = new SkillEffectStruct(skilleEffectId, 0f, 0f);
                                    QShowEffectParam param =  ObjectPool<QShowEffectParam>.Get();
                                    param.Reset(1, actorController, actorController, effectStruct);
                                    QEventCenter.Instance.SendEvent(QEventType.OnSceneShowSkillEffect, param);
                                }
                            }
                        }
                        break;
                }
                if (string.IsNullOrEmpty(fxName))
                {
                    fxName = ATTACK_FX_NAME[typeIndex];
                }
                var fxInfo = QFxManager.Instance.CreateFx(fxName, (int)QFxType.UI, true, 3f);
                if (fxInfo != null && fxInfo.fxObject != null)
                {
                    Transform tempTrans = fxInfo.fxObject.transform;
                    // Parented under FloatFx so the effect follows the actor's head position.
                    tempTrans.parent = FloatFx;
                    tempTrans.LocalNormalize();
                    tempTrans.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Returns null when the actor has no buff of that type or the buff config has no
        /// head-effect entry; the caller then falls back to the default name.
        /// </summary>
        private string GetSpecialHeadFxName(BuffType buffType)
        {
            string fxName = null;
            QBuffInfo ironBuff = actorController.FindBuffByType((int)buffType);
            if (ironBuff != null)
            {
                Dictionary<int, string> dictionary = ironBuff.buffCfg.DicSpecialEffect;
                if (dictionary != null && dictionary.ContainsKey((int)SpecialEffectType.HeadFxType))
                {
                    fxName = dictionary[(int) SpecialEffectType.HeadFxType];
                }
            }
            return fxName;
        }
            #endregion

        public UILabel AddHudText(string text, Color color, float stayDuration)
        {
            // Returns the label created by HUDText, so the caller can style it further.
            return hudText.Add(text, color, stayDuration, 0f);
        }

        public void Destroy()
        {
            // The two objects are destroyed separately because the HUD text no longer sits under
            // the head info; FloatFx and the dialog are children of the head info and go with it.
            UnityEngine.Object.Destroy(this.transHeadInfo.gameObject);
            UnityEngine.Object.Destroy(this.transHUDText.gameObject);
        }

        public UnityEngine.Transform GetHeadInfoTrans()
        {
            return transHeadInfo;
        }

        /// <summary>
        /// Only the head info's follow target gets the forced depth, not the HUD text's.
        /// </summary>
        public void SetBattleHeadInfoDepth(int depth)
        {
            if (_uiFollowTarget!=null)
            {
                _uiFollowTarget.SetForcedUIDepth(depth);
            }

        }

        public void ShowDialog(bool isShow,float duration,string ctx="")
        {
            // The bubble is cloned from the component's "Dialog" template on first use, 80 units
            // above the head info, and is reused on later calls.
            if (dialogTrans==null)
            {
                var tempDialog = transComponent.Find("Dialog");
                dialogTrans = NGUITools.AddChild(transHeadInfo.gameObject, tempDialog.gameObject).transform;
                dialogTrans.gameObject.SetActive(true);
                dialogTrans.LocalNormalize();
                dialogTrans.localPosition = new Vector3(0,80,0);
            }

            var label=dialogTrans.GetComponent<UILabel>();
            if (label!=null)
            {
                if (isShow)
                {
                    label.alpha = 1;
                    label.text = ctx;
                    // A timer event fades the bubble out after the given duration. Each show
                    // schedules its own timer, so an earlier timer can hide text set later.
                    QEventCenter.Instance.SendTimerActionEvent(QEventType.OnBuildEffect, delegate (object o)
                    {
                        UILabel tempLabel = (UILabel)o;
                        tempLabel.alpha = 0;
                    }, label, duration, false, 1);
                }
                else
                {
                    // Hiding sets alpha to 0 at once and keeps the object, so the next show only
                    // has to restore the alpha.
                    label.alpha = 0;
                }


            }
            

        }
        

    }
}
