/*
 * Runs a task-completion screen that shows either a beast seal stone claim panel or the task
 * rewards revealed in sequence. InitUI caches the UI and builds the header reveal order and unlock
 * tip from the current task config. The ECTaskType_TaskPack event calls ShowContents, which picks
 * a panel from HaveBeastSealStone. For rewards, SetDropCommonItem splits the drops into currency
 * labels and icon items, and ShowRewardList clones one hidden icon per item. Update then reveals
 * DisplaySequence entries one at a time on a timer. After that, StartTweenScale chains scale
 * tweens across the icons and finally enables the exit button.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{

    public class QTaskUIControllerReward : QBaseController
    {

        /// <summary>
        /// Selects what Update animates: only Reward drives the reveal timer, while SealStone
        /// leaves Update just keeping the camera enabled.
        /// </summary>
        public enum E_Content_Type
        {
            Reward = 0,
            SealStone = 1,
        }


        private const string PATH_BTN_EXIT = "BtnExit";
        private const string PATH_REWARDLIST = "RewardList";
        private const string NAME_REWARD_GROUP = "Item_";
        /// <summary>
        /// Seconds each icon's scale tween lasts; tweens run one after another, so three icons take
        /// 1.5 seconds before the exit button enables.
        /// </summary>
        private const float m_TweenDuration = 0.5f;
        UICamera m_UiCamera;

        Transform m_BeastSealStone;
        Transform m_BtnGet;

        Transform m_TaskBoard;
        Transform m_BtnExit;

        Transform Pot;
        UILabel RewardTips;

        private Transform m_RewardList;
        private Transform[] m_RewardGroup;
        private int m_RewardGroupCount;
        private Transform Prefab_PetListItem;

        /// <summary>
        /// Order in which Update reveals objects: Pot and the task text first, then RewardTips when
        /// an unlock applies, then the gold, essence and exp labels that SetDropCommonItem appends.
        /// </summary>
        private List<Transform> DisplaySequence = new List<Transform>();

        E_Content_Type m_ContentType = E_Content_Type.Reward;
        UILabel m_Gold;
        UILabel m_Essence;
        UILabel m_Exp;
        QTaskDataNew data;

        /// <summary>
        /// Seconds accumulated since the last reveal in Update; it is reset after each reveal and
        /// on each reward refresh.
        /// </summary>
        float duration = 0f;

        protected override void PreInit()
        {

            data = QTaskDataNew.Instance;
            InitUI();
        }


        protected override void PostInit()
        {
            QSoundManager.Instance.PlaySfx(12212);
        }


        protected override void DoDestroy()
        {
        }
        /// <summary>
        /// Index of the next DisplaySequence entry to reveal; reaching Count ends the reveal and
        /// starts the icon tweens.
        /// </summary>
        int displayIndex = 0;
        void InitUI()
        {
            Transform Camera = transform.Find("Root/Camera");
            m_UiCamera = Camera.GetComponent<UICamera>();

            // 托盘
            Transform Panel = transform.Find("Root/Panel");
            m_TaskBoard = Panel.Find("Task");
            // 按键
            m_BtnExit = m_TaskBoard.Find(PATH_BTN_EXIT);
            UIEventListener.Get(m_BtnExit.gameObject).onClick = OnClick_BtnExit;
            // 任务报酬
            m_RewardList = m_TaskBoard.Find(PATH_REWARDLIST);

            Transform TaskFinsh = m_TaskBoard.Find("Top");
            Pot = TaskFinsh.Find("Pot");
            DisplaySequence.Add(Pot);
            Transform TaskText = TaskFinsh.Find("TaskFinish");
            DisplaySequence.Add(TaskText);
            //& 解锁奖励
            RewardTips = TaskFinsh.Find("RewardTips").GetComponent<UILabel>();
            // Hidden here; it becomes visible only if it is added to DisplaySequence and Update
            // reaches it.
            RewardTips.gameObject.SetActive(false);
            // The tip is chosen by UnlockId range. Values 1 to 99 name a map through MAP_NAME.
            // Values 101 to 199 name a formation by UnlockId % 100, so 103 gives 3. Any other
            // nonzero id still adds RewardTips to the sequence, but with empty text.
            int unLockId = data.m_TaskCfg.UnlockId;
            if(unLockId != 0)
            {
                DisplaySequence.Add(RewardTips.transform);
                string tips = string.Empty;
                if(unLockId > 0 && unLockId < 100 )
                {
                    //解锁地图
                    tips = QLanguage.GetLangCustom("Task_Reward_Unlock_Map");
                    string mapName = QLanguage.GetLang(LangConfig.MAP_NAME, unLockId);
                    tips = tips.Replace("%1", mapName);
                }
                else if(unLockId > 100 && unLockId < 200)
                {
                    //解锁阵型
                    tips = QLanguage.GetLangCustom("Task_Reward_Unlock_Formation");
                    tips = tips.Replace("%1", (unLockId % 100).ToString());
                }
                RewardTips.text = tips;
            }
            else if(data.m_TaskCfg.UnlockMapguardian > 0)
            {
               //解锁地图神兽
                DisplaySequence.Add(RewardTips.transform);
                // Reached only when UnlockId is 0; the guardian's chat name replaces %1 just as in
                // the other tips.
                string tips = QLanguage.GetLangCustom("Task_Reward_Unlock_Guardian");
                string mapGuardianName = QLanguage.GetLang(LangConfig.MAPGUARDIAN_CHATNAME, data.m_TaskCfg.UnlockMapguardian);
                tips = tips.Replace("%1", mapGuardianName);
                RewardTips.text = tips;
            }
            //& 奖励展示
            m_Gold = m_RewardList.Find("Gold").GetComponent<UILabel>();
            m_Essence = m_RewardList.Find("Essence").GetComponent<UILabel>();
            m_Exp = m_RewardList.Find("Exp").GetComponent<UILabel>();

            Prefab_PetListItem = m_RewardList.Find("Icon");
            // The Icon child serves as a template. It stays hidden, and ShowRewardList clones it
            // per item, using its width and local position for layout.
            Prefab_PetListItem.gameObject.SetActive(false);


            m_BtnExit.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("Common_OK", 1);
            // Exit stays disabled until StartTweenScale runs out of icons, or until ShowContents
            // switches to the seal stone panel.
            m_BtnExit.GetComponent<UIImageButton>().isEnabled = false;

            m_BeastSealStone = Panel.Find("BeastSealStone");
            m_BtnGet = m_BeastSealStone.Find("BtnGet");
            UIEventListener.Get(m_BtnGet.gameObject).onClick = OnClick_BtnGet;
            m_BtnGet.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("Common_Claim", 1);
            m_BtnGet.GetComponent<UIImageButton>().isEnabled = true;
        }


        void ShowContents()
        {
            // Any positive HaveBeastSealStone shows the seal panel instead of the rewards, and the
            // same value is passed as the step that picks the effect name.
            if (QTaskDataNew.Instance.HaveBeastSealStone > 0)
            {
                // 神兽印记
                m_ContentType = E_Content_Type.SealStone;
                m_BtnExit.GetComponent<UIImageButton>().isEnabled = true;
                m_TaskBoard.gameObject.SetActive(false);
                m_BeastSealStone.gameObject.SetActive(true);
                ShowBeastSealStone(QTaskDataNew.Instance.HaveBeastSealStone);
            }
            else
            {
                // 任务报酬
                m_ContentType = E_Content_Type.Reward;
                m_BtnExit.GetComponent<UIImageButton>().isEnabled = false;
                m_BeastSealStone.gameObject.SetActive(false);
                m_TaskBoard.gameObject.SetActive(true);
                UpdateRewardInfo();
                // The effect is created under Pot's parent and then moved to Pot's world position.
                PlaySunEffect(Pot.position);
            }
        }

        void PlaySunEffect(Vector3 position)
        {
            // CreateFx may return null or an info without an object; positioning and the render
            // queue change are skipped in that case.
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_ZD_zhandoujiesuan_01", 3, Pot.parent, Vector3.zero, Quaternion.identity, false, 0.0f);
            if(fxInfo != null && fxInfo.fxObject != null)
            {
                Transform t = fxInfo.fxObject.transform;
                t.position = position;

                QCommon.ChangeParticleRenderQueue(t, 1700);
            } 
        }

        #region Event Region
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.ECTaskType_TaskPack, UpdateTaskReward_Handler);
        }



        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.ECTaskType_TaskPack, UpdateTaskReward_Handler);
        }



        private void UpdateTaskReward_Handler(object param)
        {

            // Each TaskPack event rebuilds whichever panel applies; for rewards this restarts the
            // reveal from the first entry.
            ShowContents();
        }
        #endregion



        #region Reward Region
        private void UpdateRewardInfo()
        {
            // Old icons are destroyed before the new drops are computed. The counters are reset so
            // Update restarts from the first entry. Every sequenced entry is hidden before
            // ShowRewardList creates the new hidden icons.
            ClearRewardList();
            displayIndex = 0;
            duration = 0f;
            m_TweenIndex = 0;

            SetDropCommonItem();

            for (int i = 0; i < DisplaySequence.Count; i++)
            {
                DisplaySequence[i].gameObject.SetActive(false);
            }
            ShowRewardList();
        }

        private void ClearRewardList()
        {
            if (m_RewardGroup != null)
            {
                for (int i = 0; i < m_RewardGroupCount; i++)
                {
                    // m_RewardGroupCount still holds the count from the previous ShowRewardList,
                    // which matches the array it allocated.
                    GameObject.DestroyObject(m_RewardGroup[i].gameObject);
                }

                m_RewardGroup = null;
            }
        }

        private void ShowRewardList()
        {
            // With no items the array stays null and the count is 0, so StartTweenScale enables
            // exit as soon as the reveal ends.
            m_RewardGroupCount = m_DropItem.Count;
            if (m_RewardGroupCount == 0)
            {
                return;
            }
            m_RewardGroup = new Transform[m_RewardGroupCount];
            int iconWidth = Prefab_PetListItem.GetComponent<UISprite>().width;
            // Layout comes from QCommon using the template position, item count, icon width and
            // 20; icon i is placed at the i-th returned position.
            Vector3[] posArray = QCommon.GetAlignCenterPos_Horizontal(Prefab_PetListItem.localPosition, m_RewardGroupCount, iconWidth, 20);
            for (int i = 0; i < m_RewardGroupCount; i++)
            {
                QDropParam drop = m_DropItem[i];
                Transform goodsTrans = (GameObject.Instantiate(Prefab_PetListItem.gameObject) as GameObject).transform;
                m_RewardGroup[i] = goodsTrans;
                goodsTrans.parent = m_RewardList;
                goodsTrans.localPosition = posArray[i];
                // Clones start hidden at 1.5 scale; StartTweenScale later shows each one and
                // tweens it to scale 1.
                goodsTrans.localScale = Vector3.one * 1.5f;
                goodsTrans.localRotation = Quaternion.identity;
                goodsTrans.gameObject.layer = m_RewardList.gameObject.layer;
                goodsTrans.gameObject.SetActive(false);
                // The numeric suffix is how OnClick_BtnRewardItemTips maps a clicked icon back to
                // its m_DropItem entry.
                goodsTrans.name = NAME_REWARD_GROUP+i;

                QGoodsIconParamStruct goodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(drop.ConfigId, null);

                QCommon.SetCommonItemSprite(goodsTrans, goodsIconParam, drop.Count, false);
                UIEventListener.Get(goodsTrans.gameObject).onClick = OnClick_BtnRewardItemTips;
            }
        }

        

        List<QDropParam> m_DropItem = new List<QDropParam>();
        void SetDropCommonItem()
        {   
            m_DropItem.Clear();
            int gold = 0;
            int dig = 0;
            int exp = 0;
            List<QDropParam> normalDrop = new List<QDropParam>();
            for (int i = 0; i < data.m_RewardList.Count; i++)
            {
                QDropParam qDrop = data.m_RewardList[i];

                int id = qDrop.ConfigId;
                int num = qDrop.Count;
                // Exp, gold and essence become label values. A later duplicate overwrites an
                // earlier one rather than adding to it. Every other drop goes on to be sorted
                // below.
                if (id == (int)QAttributeType.CFG_ID_EXP)
                {
                    exp = num;
                }
                else if (id == (int)QAttributeType.CFG_ID_GOLD)
                {
                    gold = num;
                }
                else if (id == (int)QAttributeType.CFG_ID_ESSENCE)
                {
                    dig = num;
                }
                else
                {
                    normalDrop.Add(qDrop);
                }
            }

            List<QDropParam> weapon = new List<QDropParam>();
            List<QDropParam> armor = new List<QDropParam>();

            for (int i = 0; i < normalDrop.Count; i++)
            {
                QDropParam qDrop = normalDrop[i];
                //只从装备中筛选战宠饰品
                if (QCommon.GetConfigTypeByCfgId(qDrop.ConfigId) == QConfigType.EQUIPMENT)
                {
                    weapon.Add(qDrop);
                    continue;
                }
                else if (qDrop.ConfigId >= 211029 && qDrop.ConfigId <= 211052)
                {
                    // Equipment drops and ids 211029 to 211052 each collect into their own list,
                    // from which at most one entry is kept; anything else becomes an icon
                    // directly.
                    armor.Add(qDrop);
                }
                else
                {
                    // m_DropItem is cleared at the start of each reward refresh.
                    m_DropItem.Add(normalDrop[i]);
                }

            }
            // The player's profession index picks one entry from each list. With index 1 and three
            // equipment drops, the second is kept. If the index is past a list's end, that list
            // adds nothing.
            int unitIndex = QCommon.GetProfessionIndexById(QYPlayerInfoData.Instance.ConfigId);
            if (weapon.Count > 0)
            {
                if(unitIndex < weapon.Count)
                    m_DropItem.Add(weapon[unitIndex]);
            } 
            if (armor.Count > 0)
            {
                if (unitIndex < armor.Count)
                    m_DropItem.Add(armor[unitIndex]);
            } 

            m_Gold.text = gold.ToString();
            // The currency labels are appended after the header entries added in InitUI, so they
            // are revealed last; calling this again does not append them a second time.
            if (!DisplaySequence.Contains(m_Gold.transform)) DisplaySequence.Add(m_Gold.transform);
            m_Essence.text = dig.ToString();
            if (!DisplaySequence.Contains(m_Essence.transform)) DisplaySequence.Add(m_Essence.transform);
            m_Exp.text = exp.ToString();
            if (!DisplaySequence.Contains(m_Exp.transform)) DisplaySequence.Add(m_Exp.transform);

        }


        void OnClick_BtnRewardItemTips(GameObject obj)
        {
            // The index comes from the Item_ suffix set in ShowRewardList, and it matches the
            // m_DropItem order used when the icons were built.
            int num = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(m_DropItem[num].ConfigId, false, null, 2);
        }
        #endregion

        #region Button
        void OnClick_BtnGet(GameObject obj)
        {
            QTaskDataNew.Instance.AquireSealStone();
            // AquireSealStone runs first, so these checks see the data after claiming; the screen
            // refreshes only when both a seal stone and a reward remain, and otherwise closes.
            if (data.HaveBeastSealStone > 0 && data.HaveReward)
            {//神兽印记和奖励共存
                ShowContents();
            }
            else
            {//可能是都没有或者其中之一
                OnClick_BtnExit(null);
            }
        }

        void OnClick_BtnExit(GameObject obj)
        {
            // Closing also clears HaveReward and sends ECTaskType_OpenTaskBt after the UI is
            // removed.
            QUIManager.Instance.RemoveUIByName("UI_TaskReward");
            QTaskDataNew.Instance.HaveReward = false;
            QEventCenter.Instance.SendEvent(QEventType.ECTaskType_OpenTaskBt);
        }
        #endregion Button end


        void CreateRefreshEffect(Transform parent)
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_UI_PetResult", 3, parent, Vector3.zero, Quaternion.identity, false, 0.0f);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform t = fxInfo.fxObject.transform;
                t.position = parent.position;
            } 
        }

        bool ShowDisplayEffect(Transform trans)
        {
            // Only the three currency labels get the refresh effect when revealed; the header
            // entries appear without one.
            if (m_Gold.transform == trans || m_Essence.transform == trans || m_Exp.transform == trans)
            {
                return true;
            }
            return false;
        }

        void Update()
        {
            if (m_ContentType == E_Content_Type.Reward)
            {
                if (displayIndex < DisplaySequence.Count)
                {
                    // The first entry waits 0.5 seconds and each later one waits 0.1. With Pot,
                    // the task text and three labels, the last label appears about 0.9 seconds
                    // after a refresh.
                    float intial = displayIndex == 0 ? 0.5f : 0.1f;
                    duration += Time.deltaTime;
                    if (duration >= intial)
                    {
                        if (ShowDisplayEffect(DisplaySequence[displayIndex]))
                        {
                            CreateRefreshEffect(DisplaySequence[displayIndex].transform);
                        }

                        DisplaySequence[displayIndex].gameObject.SetActive(true);
                        displayIndex++;
                        duration = 0;
                        // Icon tweens start only after the last sequenced entry is shown;
                        // displayIndex is reset on each reward refresh, so this fires once per refresh.
                        if (displayIndex >= DisplaySequence.Count)
                        {
                            StartTweenScale();
                        }
                    }
                }
            }

            // Runs every frame for either content type, turning the UI camera back on whenever it
            // has been disabled.
            if (!m_UiCamera.enabled)
            {
                m_UiCamera.enabled = true;
            }
        }

        int m_TweenIndex = 0;

        /// <summary>
        /// Each finished tween calls this again, so icons appear one after another; once
        /// m_TweenIndex reaches the icon count, the chain stops and exit is enabled.
        /// </summary>
        private void StartTweenScale()
        {
            if (m_TweenIndex >= m_RewardGroupCount)
            {
                m_BtnExit.GetComponent<UIImageButton>().isEnabled = true;
                return;
            }
            m_RewardGroup[m_TweenIndex].gameObject.SetActive(true);
            UITweener tweener = TweenScale.Begin(m_RewardGroup[m_TweenIndex].gameObject, m_TweenDuration, Vector3.one);
            m_TweenIndex++;
            tweener.AddOnFinished(StartTweenScale);
        }

        #region 神兽印记
        /// <summary>
        /// An UnlockId above 99 is returned as is. Otherwise FunctionId 210005 or 210020 is
        /// returned, and any other case gives 0.
        /// </summary>
        int GetBeastSealType()
        {
            TaskCfg cfg = data.m_TaskCfg;
            if (cfg.UnlockId > 99 )
            {
               return cfg.UnlockId ;
            }
            else
            {
                switch (cfg.FunctionId)
                {
                    case 210005://炎魔
                        return 210005;
                    case 210020://左青龙
                        return 210020;
                }
            }
            return 0;
        }

        void ShowBeastSealStone(int step)
        {
            UILabel label = m_BeastSealStone.Find("Label").GetComponent<UILabel>();
            string lang = QLanguage.GetLang(LangConfig.MISC_DESC, 960002);
            string[] desc = lang.Split(';');
            // curSealStep indexes the semicolon-separated parts of MISC_DESC text 960002; a step
            // past the last part leaves the label empty.
            if(desc.Length > QTaskDataNew.Instance.curSealStep)
            {
                label.text = desc[QTaskDataNew.Instance.curSealStep];
            }
            else
            {
                label.text = string.Empty;
            }

            Transform FX_Parent = m_BeastSealStone.Find("FX");
            // The step picks the effect name, so step 2 loads UI_TaskReward_linghun_2; the effect
            // is then attached under the FX child.
            QFxManager.FxInfo info = QFxManager.Instance.CreateFx(string.Format("UI_TaskReward_linghun_{0}", step), 3);
            if (info != null && info.fxObject != null)
            {
                Transform t = info.fxObject.transform;
                t.parent = FX_Parent;
                t.LocalNormalize();
            }
        }
        #endregion
    }
}
