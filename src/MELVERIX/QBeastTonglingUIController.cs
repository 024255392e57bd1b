/*
 * Runs the beast "tongling" panel, where the player spends stone items to raise the beast's soul
 * level and watches a ring fill toward the next level. PreInit reads the level cap and binds
 * widgets. PostInit loads the config for the current soul level, fills every label and places a
 * rotating effect on the button. Pressing the button either sends one request (a short tap) or
 * starts a timer event that repeats the request while held. waitingTongling blocks new requests
 * until a BEAST_SOUL_UPDATE event arrives. Changes to the ring's progress bar only record a
 * target, and Update animates the sprite fill toward it, wrapping through a full ring when the
 * value drops.
 */
using UnityEngine;
using System.Collections;
using ProtoBuf;
using System.Text;
using System;

namespace MELVERIX
{
    public class QBeastTonglingUIController : QBaseController
    {
        #region UI声明

        private UILabel Label_Title;

        private GameObject BtnTongling;
        private GameObject BtnClose;

        private UILabel ProgressText;
        private UISprite ProgressImg;
        private UIProgressBar CircleProgressBar;
        private UILabel LevelValue;
        private UILabel LevelDesc;

        private UILabel StoneValue;
        private UILabel StoneDesc;
        private Transform PointFxTrans;

        #endregion

        /// <summary>
        /// beastDto and beastSoulCfg are re-read from QBeastData before each use, so they reflect
        /// the latest soul level rather than the state at open time.
        /// </summary>
        private BeastDto beastDto;
        private BeastSoulCfg beastSoulCfg;
        private QBeastData data;
        private int maxTonglingLevel;
        /// <summary>
        /// Set after a level-up request is sent and cleared only by TonglingSuccess_Handler; while
        /// true, every tap and timer tick is ignored.
        /// </summary>
        private bool waitingTongling = false;

        /// <summary>
        /// This equals π/2, so a percent of 0 puts the point effect at the top of the circle
        /// centred on (X0, Y0) with radius Radius.
        /// </summary>
        private const float AngleZeroPI = 1.5707964f;
        private const float Radius = 188f;
        private const float X0 = -2f;
        private const float Y0 = 38f;
        /// <summary>
        /// Time of the last press, used on release to tell a tap (0.2 s or less) from a hold.
        /// </summary>
        private float StartPressTime = 0;

        /// <summary>
        /// Current-level bonus text from the most recent UpdateBeastTonglingInfo, handed to the
        /// level-up popup.
        /// </summary>
        private string levelUpDesc;

        protected override void PreInit()
        {
            data = QBeastData.Instance;
            // The level cap is read once, so every max-level check in this panel compares against
            // this cached value.
            maxTonglingLevel = QCommon.GetLimitMaxLevel(QMaxLevelLimitType.BEAST_TONGLING);
            InitUI();
        }

        protected override void PostInit()
        {
            InitConfig();

            UpdateBeastTonglingInfo();

            // The effect is created under PointFxTrans, then reparented to transUiFx and moved
            // onto the button; if creation returns null or has no object, nothing is placed.
            QFxManager.FxInfo fx = QFxManager.Instance.CreateFx("8_tonglingxuanzhuan_01",
                                                       QFxType.UI, PointFxTrans, Vector3.zero, Quaternion.identity,
                                                       false, 999999);

            if (fx != null && fx.fxObject != null)
            {
                Transform fxTrans = fx.fxObject.transform;
                fxTrans.parent = transUiFx;
                fxTrans.position = BtnTongling.transform.position;
            }
        }

        protected override void DoDestroy()
        {
            // Stops the hold-repeat timer so it cannot keep calling OnClick_BtnTongling after the
            // panel is gone.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.BEAST_TONGLING_ING);
        }

        void OnClickBtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(130201);
        }

        /// <summary>
        /// Each registration here has a matching removal in UnregisterEvent; a handler added to one
        /// list must be added to the other.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.BEAST_DATA_UPDATE, UpdateBeastTonglingUI_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.UI_BEAST_TONGLING_UPDATE_LEVEL, TonglingLevelUp_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.BEAST_SOUL_UPDATE, TonglingSuccess_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.BEAST_TONGLING_REFRESH_STONE, UpdateBeastStoneNum_Handler);
        }
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.BEAST_DATA_UPDATE, UpdateBeastTonglingUI_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.UI_BEAST_TONGLING_UPDATE_LEVEL, TonglingLevelUp_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.BEAST_SOUL_UPDATE, TonglingSuccess_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.BEAST_TONGLING_REFRESH_STONE, UpdateBeastStoneNum_Handler);
        }

        protected override void DoSleepUI()
        {

        }

        private void InitUI()
        {
            // All widget paths are relative to this node and must match the prefab, since
            // Transform.Find returns null for a missing child.
            Transform root = transform.Find("Root/Panel");

            BtnClose = root.Find("BtnClose").gameObject;
            UIEventListener.Get(BtnClose).onClick = OnClick_BtnExit;

            Transform btnHelpTrans = root.Find("BtnHelp_1");
            UIEventListener.Get(btnHelpTrans.gameObject).onClick = OnClickBtnHelp;

            Label_Title = root.Find("Title/Label").GetComponent<UILabel>();

            Transform leftRoot = root.Find("Left");
            BtnTongling = leftRoot.Find("BtnTongling").gameObject;
            // The button uses onPress rather than onClick because both press and release are
            // needed to support tap and hold.
            UIEventListener.Get(BtnTongling).onPress = OnPress_BtnTongling;

            CircleProgressBar = leftRoot.Find("Circle").GetComponent<UIProgressBar>();
            // onChange fires whenever CircleProgressBar.value is set, which happens in
            // UpdateBeastTonglingInfo; the handler only records a target.
            EventDelegate.Add(CircleProgressBar.onChange, OnChange_CircleProgressBar);

            ProgressText = leftRoot.Find("Circle/Percent").GetComponent<UILabel>();
            ProgressImg = leftRoot.Find("Circle/Front").GetComponent<UISprite>();
            PointFxTrans = leftRoot.Find("Circle/PointEffectPos");

            Transform rightRoot = root.Find("Right");
            Transform levelRoot = rightRoot.Find("Level");
            LevelValue = levelRoot.Find("Value").GetComponent<UILabel>();
            LevelDesc = levelRoot.Find("Desc").GetComponent<UILabel>();

            Transform stoneRoot = rightRoot.Find("Stone");
            StoneValue = stoneRoot.Find("Value").GetComponent<UILabel>();
            StoneDesc = stoneRoot.Find("Desc").GetComponent<UILabel>();

            Label_Title.text = QLanguage.GetLangCustom("Beast_Title_Tongling");

            UILabel levelLabel = levelRoot.Find("Name").GetComponent<UILabel>();
            levelLabel.text = QLanguage.GetLangCustom("Beast_PsychicDegree");

            UILabel stoneLabel = stoneRoot.Find("Name").GetComponent<UILabel>();
            stoneLabel.text = QLanguage.GetLangCustom("Tongling_Stone");

            UILabel btnTonglingLabel = BtnTongling.transform.Find("Label").GetComponent<UILabel>();
            btnTonglingLabel.text = QLanguage.GetLangWithSpace("Beast_Btn_Tongling", 1);
        }

        private void InitConfig()
        {
            beastDto = data.BeastInfo;
            // Config rows are looked up by soul level, so the row for level N gives the costs and
            // rates at N.
            beastSoulCfg = CfgManager.GetConfigById<BeastSoulCfg>(beastDto.soul_level);
        }

        void UpdateBeastStoneNum_Handler(object param)
        {
            // Shows the bag count for item 205001, the same id used by UpdateBeastTonglingInfo.
            StoneValue.text = "" + QYBagData.Instance.GetGoodsCountInBag(205001);
        }

        void UpdateBeastTonglingUI_Handler(object param)
        {
            UpdateBeastTonglingInfo();
        }

        /// <summary>
        /// Stops the hold-repeat so holding the button does not keep requesting after a level-up,
        /// then shows the popup.
        /// </summary>
        void TonglingLevelUp_Handler(object param)
        {
            CreateLevelUpUI();
            QEventCenter.Instance.RemoveTimerEvent(QEventType.BEAST_TONGLING_ING);
        }

        void TonglingSuccess_Handler(object param)
        {
            waitingTongling = false;
        }

        /// <summary>
        /// Called by the timer every 0.1 s while held, or directly on a short tap. The order is:
        /// max-level check, then stone check, then request. The first two stop the repeat timer, so
        /// their messages appear once instead of every tick. Example: ItemNum 5 with 3 in the bag
        /// opens quick-buy text with %1 replaced by 5.
        /// </summary>
        void OnClick_BtnTongling(object param1)
        {
            if (waitingTongling)
                return;

            // Stopping before playing restarts the sound on each repeat instead of layering
            // copies.
            QSoundManager.Instance.StopSfx(QSoundEffectIdDefine.BEAST_TONGLING_ED);
            QSoundManager.Instance.PlaySfx(QSoundEffectIdDefine.BEAST_TONGLING_ED);

            beastDto = QBeastData.Instance.BeastInfo;
            beastSoulCfg = CfgManager.GetConfigById<BeastSoulCfg>(beastDto.soul_level);

            bool isReachMaxLv = beastDto.soul_level >= maxTonglingLevel;
            if (isReachMaxLv)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Beast_Tongling_Level_Max"), AutoTipsType.TEXT);
                QEventCenter.Instance.RemoveTimerEvent(QEventType.BEAST_TONGLING_ING);
                return;
            }

            if (QYBagData.Instance.GetGoodsCountInBag(beastSoulCfg.ItemId) < beastSoulCfg.ItemNum)
            {
                string content = QLanguage.GetLangCustom("Quick_Buy_Stone_Not_Enough").Replace("%1", beastSoulCfg.ItemNum.ToString());
                QQuickBuyParam info = new QQuickBuyParam()
                {
                    BuyType = QQuickBuyType.GOTO_SHOP,
                    Content = content
                };
                QUIManager.Instance.CreateQuickBuyUI(info);
                QEventCenter.Instance.RemoveTimerEvent(QEventType.BEAST_TONGLING_ING);
                return;
            }

            QBeastData.Instance.RequestLevelUpBeast();
            // Until the answer event clears this flag, later ticks return at the top of this
            // method.
            waitingTongling = true;
        }

        void OnPress_BtnTongling(GameObject go, bool state)
        {
            if (state)
            {
                StartPressTime = Time.time;
                // The hold-repeat is keyed by BEAST_TONGLING_ING, which is also the key every
                // RemoveTimerEvent call in this class uses.
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.BEAST_TONGLING_ING, OnClick_BtnTongling, null, 0.1f, 10000);
            }
            else
            {
                // A release within 0.2 s also sends one request directly; if the timer already
                // sent one, waitingTongling makes this call return early.
                if (Time.time - StartPressTime <= 0.2f)
                {
                    OnClick_BtnTongling(null);
                    StartPressTime = 0f;
                }
                QEventCenter.Instance.RemoveTimerEvent(QEventType.BEAST_TONGLING_ING);
            }
        }

        void OnClick_BtnExit(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_BeastTongling");
            // Broadcasts BEAST_DATA_UPDATE after the panel is removed, so any remaining listeners
            // refresh from current beast data.
            QEventCenter.Instance.SendEvent(QEventType.BEAST_DATA_UPDATE);
        }

        void CreateLevelUpUI()
        {
            QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_BeastLevelUp");
            QBeastLevelUpUIController control = ui.objRoot.GetComponent<QBeastLevelUpUIController>();
            // Assumes soul_level has already increased when this runs; for example, a level now at
            // 6 shows 5 → 6.
            control.SetParam(QBeastData.Instance.BeastInfo.soul_level - 1, QBeastData.Instance.BeastInfo.soul_level, levelUpDesc);
        }

        void UpdateBeastTonglingInfo()
        {
            // Re-reads the beast and its level config before rebuilding, so the labels follow the
            // latest server data.
            InitConfig();

            beastDto = QBeastData.Instance.BeastInfo;
            beastSoulCfg = CfgManager.GetConfigById<BeastSoulCfg>(beastDto.soul_level);
            bool isReachMaxLv = beastDto.soul_level >= maxTonglingLevel;

            // The 1f forces float division; soul 30 of NextLevelSoul 120 gives 0.25.
            float percent = beastDto.soul * 1f / beastSoulCfg.NextLevelSoul;
            if (isReachMaxLv)
            {
                ProgressText.text = QLanguage.GetLangCustom("Common_Level_Max");
                // At the cap the sprite is set directly to full without touching the progress bar,
                // so no onChange animation runs.
                ProgressImg.fillAmount = 1f;
            }
            else
            {
                ProgressText.text = "" + beastDto.soul + "/" + beastSoulCfg.NextLevelSoul;                
                // Setting the value fires OnChange_CircleProgressBar, which starts the fill
                // animation in Update.
                this.CircleProgressBar.value = percent;
            }            

            StringBuilder builder = new StringBuilder();
            string strDes = string.Empty;
            LevelValue.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + beastDto.soul_level;

            strDes = QLanguage.GetLangCustom("Beast_Tongling_Level_Des_1");
            builder.Append(strDes + "\n");

            strDes = QLanguage.GetLangCustom("Beast_Tongling_Level_Des_2");
            strDes = strDes.Replace("%1", beastSoulCfg.AttackRate + "");
            strDes = strDes.Replace("%2", beastSoulCfg.DefenceRate + "");
            strDes = strDes.Replace("%3", beastSoulCfg.CureRate + "");
            builder.Append(strDes + "\n");

            // Only the current-level line is kept for the popup, not the next-level line built
            // below.
            levelUpDesc = strDes;

            if (!isReachMaxLv)
            {
                // The next row is read only below the cap, so no row past maxTonglingLevel is
                // requested.
                var nextBeastCfg = CfgManager.GetConfigById<BeastSoulCfg>(beastDto.soul_level + 1);
                strDes = QLanguage.GetLangCustom("Beast_Tongling_Level_Des_3");
                strDes = strDes.Replace("%1", nextBeastCfg.AttackRate + "");
                strDes = strDes.Replace("%2", nextBeastCfg.DefenceRate + "");
                strDes = strDes.Replace("%3", nextBeastCfg.CureRate + "");
            }
            else
            {
                strDes = string.Empty;
            }

            builder.Append(strDes);
            LevelDesc.text = builder.ToString();

            builder = new System.Text.StringBuilder();
            StoneValue.text = "" + QYBagData.Instance.GetGoodsCountInBag(205001);

            strDes = QLanguage.GetLangCustom("Beast_Tongling_Stone_Des_1");
            strDes = strDes.Replace("%1", "" + beastSoulCfg.ItemNum);
            builder.Append(strDes + "\n");

            if (!isReachMaxLv)
            {
                strDes = QLanguage.GetLangCustom("Beast_Tongling_Stone_Des_2");
                // The shown chance grows with progress above 20%. Soul 60 of 100 gives (0.6 − 0.2)
                // × 0.1 + 0.005 = 0.045. At or below 20% it stays at 0.005, and at full it reaches
                // 0.085.
                float prob = Math.Max((beastDto.soul * 1f / beastSoulCfg.NextLevelSoul) - 0.2f, 0f) * 0.1f + 0.005f;
                strDes = strDes.Replace("%1", QCommon.ConvertToPercent(prob));
                builder.Append(strDes);
            }

            StoneDesc.text = builder.ToString();
        }

        /// <summary>
        /// Moves the point clockwise from the top. At percent 0.25, angle is π, so x = −2 + 188 =
        /// 186 and y = 38, the right side of the ring.
        /// </summary>
        void SetPointFxPos(float percent)
        {
            float x = 0f;
            float y = 0f;
            float angle = AngleZeroPI + percent * 2f * Mathf.PI;
            x = X0 - Radius * Mathf.Cos(angle);
            y = Y0 + Radius * Mathf.Sin(angle);
            PointFxTrans.localPosition = new Vector3(x, y, 0f);
        }

        /// <summary>
        /// newValue is the fill target, isOnChange marks a running animation, and
        /// PointEffectTransform caches the trailing effect once created.
        /// </summary>
        float newValue;
        bool isOnChange;
        Transform PointEffectTransform;

        void OnChange_CircleProgressBar()
        {
            // A value below the current target, such as 0.9 dropping to 0.1 after a level-up, sets
            // the target to 1. The ring then fills to full first, and DelayTime restarts it from
            // zero.
            newValue = (UIProgressBar.current.value < newValue) ? 1 : UIProgressBar.current.value;
            isOnChange = true;
        }

        void Update()
        {
            if (isOnChange)
            {
                // Fill only grows here, at 0.5 per second, so an empty-to-full ring takes 2
                // seconds.
                ProgressImg.fillAmount += Time.deltaTime * 0.5f;
                if (ProgressImg.fillAmount >= newValue)
                {
                    ProgressImg.fillAmount = newValue;
                    isOnChange = false;

                    // True when the target was exactly 1, the wrap case; it plays a burst effect
                    // and schedules the reset to zero.
                    if (Mathf.Abs(newValue - 1) < float.Epsilon)
                    {
                        QFxManager.Instance.CreateFxWithPool("8_xinqingdian_03", QFxType.UI, PointFxTrans, Vector3.zero, Quaternion.identity,
                                                            true, 0.5f);

                        StartCoroutine(DelayTime(0.5f));
                    }
                }

                SetPointFxPos(ProgressImg.fillAmount);

                // The trailing effect is created once and reparented to transUiFx. On later frames
                // it is moved to follow PointFxTrans.
                if (PointEffectTransform == null)
                {
                    QFxManager.FxInfo fx = QFxManager.Instance.CreateFxWithPool("8_yuanmao_01", QFxType.UI,
                                                               PointFxTrans, Vector3.zero, Quaternion.identity,
                                                               true, 999999);
                    PointEffectTransform = fx.fxObject.transform;
                    PointEffectTransform.parent = transUiFx;
                }
                else
                {
                    PointEffectTransform.position = PointFxTrans.position;
                }

                // Runs on the frame the animation reaches its target, playing a short finishing
                // effect.
                if (!isOnChange)
                {
                    QFxManager.Instance.CreateFxWithPool("8_xinqingdian_04", QFxType.UI, PointFxTrans, Vector3.zero, Quaternion.identity,
                                                            true, 0.5f);
                }
            }
        }

        /// <summary>
        /// After the delay, empties the ring and targets the bar's current value, so a wrapped fill
        /// continues from zero to the real progress.
        /// </summary>
        IEnumerator DelayTime(float delay)
        {
            yield return new WaitForSeconds(delay);
            ProgressImg.fillAmount = 0;
            newValue = CircleProgressBar.value;
            isOnChange = true;
        }
    }
}
