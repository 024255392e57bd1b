/*
 * Builds the More menu. SetTabPrefab clones TabCount tabs from a hidden prefab. Each tab's config
 * row supplies its icon, and the list of rows after it supplies the tab's button count.
 * SetBtnPrefab then clones one button for each unlocked function, with extra level and package
 * checks for the share and annual sign-in entries. Each button is stored under its function id in
 * m_TransBtns, and UpdateAllNewRemind looks there to show New markers and the share effect. The
 * calls must run in order: InitUI in PreInit, then SetTabPrefab, SetBtnPrefab and
 * UpdateAllNewRemind in PostInit. On destroy, the MORE remind is reported with whether any marker
 * was shown.
 */
using System.Collections.Generic;
using UnityEngine;

using ProtoBuf;
using ProtoBuf.Meta;

namespace MELVERIX
{
    public class QMoreUIController : QBaseController
    {
        /// <summary>
        /// Tab i reads config row 212000 + i * 100, so tab 3 reads 212300.
        /// </summary>
        private const int TabCount = 4;
        private const string TAB_LABEL_NAME = "main_hud_label_";

        private Transform BtnExit;
        private Transform TabPrefab;
        private Transform BtnPrefab;
        private UIGrid TabGrid;
        /// <summary>
        /// m_BtnsGrid and m_ChildCount are parallel lists filled per tab in SetTabPrefab; index i
        /// in each refers to the same tab.
        /// </summary>
        private List<UIGrid> m_BtnsGrid = new List<UIGrid>();
        /// <summary>
        /// Only buttons that passed every filter in SetBtnPrefab get an entry here.
        /// </summary>
        private Dictionary<int, Transform> m_TransBtns = new Dictionary<int, Transform>();
        /// <summary>
        /// Only the share id 210053 is ever stored here.
        /// </summary>
        private Dictionary<int, Transform> m_Effect = new Dictionary<int, Transform>();
        private QTaskFunctionData functionData;
        private List<int> m_ChildCount = new List<int>();

        /// <summary>
        /// This is set only when a non-share button shows its New marker, and it is sent as hasNew
        /// on destroy.
        /// </summary>
        private bool HaveNewRemind;

        protected override void PreInit()
        {
            functionData = QTaskFunctionData.Instance;
            InitUI();
        }

        protected override void PostInit()
        {
            SetTabPrefab();
            SetBtnPrefab();

            UpdateAllNewRemind();
        }

        /// <summary>
        /// Share reminds never set HaveNewRemind, so a share-only remind reports false here.
        /// </summary>
        protected override void DoDestroy()
        {
            // 通知小红点界面关闭
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { type = QRemindType.MORE, hasNew = HaveNewRemind });
        }

        #region UI
        private void InitUI()
        {
            Transform target = this.transform.Find("Root/Panel");

            //退出按钮
            BtnExit = target.Find("BtnExit");
            UIEventListener.Get(BtnExit.gameObject).onClick = OnClick_BtnExit;

            //Grid父物体
            TabGrid = target.Find("ScrollView/TabGrid").GetComponent<UIGrid>();

            //Tab预制
            TabPrefab = TabGrid.transform.Find("TabPrefab");
            // Both prefabs are hidden so that only the clones appear; each clone is activated
            // after it is set up.
            TabPrefab.gameObject.SetActive(false);

            //按钮预制
            BtnPrefab = target.Find("BtnPrefab");
            BtnPrefab.gameObject.SetActive(false);
        }

        private void SetTabPrefab()
        {
            // Both lists are cleared first so that a repeated call does not append a second set;
            // tab objects already created are not removed.
            m_BtnsGrid.Clear();
            m_ChildCount.Clear();
            for (int i = 0; i < TabCount; i++)
            {
                Transform T = Instantiate(TabPrefab.gameObject).transform;
                T.parent = TabGrid.transform;
                T.LocalNormalize();

                int id = 212000 + i * 100;
                MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(id);

                var Icon = T.Find("Bg/Type/Sprite").GetComponent<UISprite>();
                // Para1 of the tab row must parse as an integer. For example, "2" gives the sprite
                // main_hud_label_2; a non-numeric value makes int.Parse throw.
                Icon.spriteName = TAB_LABEL_NAME + int.Parse(cfg.Para1);

                T.gameObject.SetActive(true);
                T.name = "Parent_" + i;

                // 子物体
                UIGrid Grid = T.Find("BtnGrid").GetComponent<UIGrid>();
                // The tab index goes into the grid's name because SetBtnPrefab reads it back from
                // the end of the name.
                Grid.name = "BtnGrid_" + i;
                m_BtnsGrid.Add(Grid);

                // The tab's button count is the size of the config list starting at the row after
                // the tab row, for example 212101 for tab 1.
                var childList =
                    CfgManager.GetCfgItemListByStartIndex<MiscCfg>(id + 1);
                int count = childList.Count;
                m_ChildCount.Add(count);
            }
            // This asks the tab grid to lay out the new tabs.
            TabGrid.repositionNow = true;
        }

        private void SetBtnPrefab()
        {
            for (int i = 0; i < m_BtnsGrid.Count; i++)
            {
                Transform currentTab = m_BtnsGrid[i].transform;
                // Recovers i from the name BtnGrid_i that SetTabPrefab gave the grid.
                int currentTabId = QCommon.GetIntFromStringEnding(currentTab.name);
                for (int j = 0; j < m_ChildCount[i]; j++)
                {
                    int index = j + 1;

                    // 按id解析
                    int id = 212000 + currentTabId * 100 + index;

                    // Button rows are numbered from 1 under the tab row: tab 1 with j = 0 reads
                    // 212101, and with j = 2 reads 212103. Para1 holds the function id that must
                    // be unlocked.
                    MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(id);
                    int unlockFunctionId = int.Parse(cfg.Para1);

                    // A locked function gets no button and no m_TransBtns entry, so remind lookups
                    // for it return null.
                    if(!QTaskDataNew.IsFunctionUnlock(unlockFunctionId, 0, 0, QTaskDataNew.UnlockType.OnlyId))
                    {
                        continue;
                    }

                    // 分享
                    if (unlockFunctionId == 210053)
                    {
                        MiscCfg shareCfg = CfgManager.GetConfigById<MiscCfg>(410002);
                        // The share button needs the level in row 410002 Para1. Its package must
                        // also appear in the semicolon-separated Para2: Para2 "a;b" with package b
                        // passes, and an empty Para2 hides the button.
                        if( QYPlayerInfoData.Instance.Level < int.Parse(shareCfg.Para1))
                        {
                            continue;
                        }

                        bool bCanShare = false;
                        if (!string.IsNullOrEmpty(shareCfg.Para2))
                        {
                            string[] packageNames = shareCfg.Para2.Split(';');
                            if (packageNames != null)
                            {
                                for (int k = 0; k < packageNames.Length; k++)
                                {
                                    if (packageNames[k].Equals(SDKManager.PackageName))
                                    {
                                        bCanShare = true;
                                        break;
                                    }
                                }

                            }
                        }

                        if (!bCanShare)
                            continue;
                    }

                    //年内签到
                    if (unlockFunctionId == 210045)
                    {
                        MiscCfg annualSignCfg = CfgManager.GetConfigById<MiscCfg>(220018);
                        // The annual sign-in button shows only while the player's level is below
                        // the threshold in row 220018 Para1; once the threshold is reached, the
                        // button is skipped.
                        if( QYPlayerInfoData.Instance.IsLevelEnough(int.Parse(annualSignCfg.Para1)))
                        {
                            continue;
                        }
                    }
                    // The button's icon and name come from this id's entry in the unlock function
                    // group data.
                    QTaskFunctionData.FunctionData data = functionData.m_UnlockFunctionGroupData[unlockFunctionId];
                    Transform T = Instantiate(BtnPrefab.gameObject).transform;
                    T.parent = currentTab;
                    T.LocalNormalize();
                    // The name ends in the function id so that OnClick_BtnFunction can read it
                    // back.
                    T.name = "Btn_" + unlockFunctionId;

                    UISprite Icon = T.Find("Icon").GetComponent<UISprite>();
                    UISprite Bg = T.Find("Bg").GetComponent<UISprite>();
                    UILabel Lab = T.Find("Label").GetComponent<UILabel>();
                    Icon.spriteName = data.IconSpriteName;
                    Icon.MakePixelPerfect();
                    Bg.spriteName = "main_hud_bg" + 1;
                    Bg.MakePixelPerfect();
                    Lab.text = data.Name;
                    if (unlockFunctionId == 210024)
                    {
                        // For function 210024, the Full marker is shown once the total mail count
                        // reaches 99.
                        if (QMailData.Instance.totalMailCount >= 99)
                        {
                            T.Find("Full").gameObject.SetActive(true);
                        }
                    }
                    T.gameObject.SetActive(true);
                    // The indexer assignment means that if the same id appeared under two tabs,
                    // the later button would replace the earlier one here.
                    m_TransBtns[unlockFunctionId] = T;

                    UIEventListener.Get(T.gameObject).onClick = OnClick_BtnFunction;
                }

                // Each tab's button grid is laid out again after its buttons are added.
                m_BtnsGrid[i].repositionNow = true;
            }
        }
        #endregion

        #region BtnHandler
        void OnClick_BtnFunction(GameObject obj)
        {
            // The function id is parsed from the Btn_<id> name. Its callback runs first, and then
            // the menu closes.
            int index = QCommon.GetIntFromStringEnding(obj.name);
            functionData.m_UnlockFunctionGroupData[index].callback(index);
            CloseCurrentUi();
        }
        #endregion

        #region Update

        private void UpdateAllNewRemind()
        {
            Dictionary<QRemindType, QRemindParam> infos = QNewEventRemindManager.Instance.NewRemindDic;
            // This runs once in PostInit, so markers reflect only the reminds present when the
            // menu opens.
            foreach (KeyValuePair<QRemindType, QRemindParam> pair in infos)
            {
                Transform newTrans = null;
                // 分享按钮特殊处理
                if (pair.Value.type == QRemindType.SHARE)
                {
                    // Share reminds use a particle effect instead of the New child, and they skip
                    // the HaveNewRemind update.
                    if (pair.Value.hasNew)
                    {
                        Transform btnTrans = GetBtnTransform(FunctionId.SHARE);
                        Transform searchTrans = CreateEffectBtn(btnTrans);
                        // The effect is stored only if no share effect is recorded yet; if no
                        // share button exists, CreateEffectBtn returns null and nothing is stored.
                        if (searchTrans != null && !m_Effect.ContainsKey(210053))
                        {
                            m_Effect[210053] = searchTrans;
                        }
                    }
                    else
                    {
                        if (m_Effect.ContainsKey(210053))
                        {
                            // The stored effect is hidden rather than destroyed.
                            m_Effect[210053].gameObject.SetActive(false);
                        }
                    }
                    continue;
                }

                // Sets newTrans to the New child of the button for this remind, or to null when no
                // such button exists here.
                GetTransformByRemindType(pair.Key, out newTrans);
                if (newTrans != null)
                {
                    newTrans.gameObject.SetActive(pair.Value.hasNew);
                    if (pair.Value.hasNew)
                    {
                        HaveNewRemind = true;
                    }
                }
            }
        }

        Transform CreateEffectBtn(Transform new_trans)
        {
            if( new_trans == null)
            {
                return null;
            }

            // The effect is parented to the button, then reset to the button's origin at unit
            // scale.
            var fx = QFxManager.Instance.CreateFx("8_fenxiang02", QFxType.UI, new_trans, Vector3.zero, Quaternion.identity, false);
            if (fx != null && fx.fxObject != null)
            {
                Transform tf = fx.fxObject.transform;
                tf.localPosition = Vector3.zero;
                tf.localScale = new Vector3(1f, 1f, 1f);

                return tf;
            }

            return null;
        }

        void GetTransformByRemindType(QRemindType type, out Transform new_trans)
        {
            string childName = "New";
            new_trans = null;

            // Each listed remind type maps to its function's button; any unlisted type leaves
            // new_trans null.
            switch (type)
            {
                case QRemindType.PLAYER_INFO:
                    new_trans = GetBtnTransform(FunctionId.PLAYER_INFO);
                    break;
                case QRemindType.SKILL:
                    new_trans = GetBtnTransform(FunctionId.SKILL);
                    break;
                case QRemindType.BEAST:
                    new_trans = GetBtnTransform(FunctionId.BEAST);
                    break;
                case QRemindType.TOTEM:
                    new_trans = GetBtnTransform(FunctionId.TOTEM);
                    break;
                case QRemindType.GUILD:
                    new_trans = GetBtnTransform(FunctionId.GUILD);
                    break;
                case QRemindType.MAIL:
                    new_trans = GetBtnTransform(FunctionId.MAIL);
                    break;
                case QRemindType.NORMAL_SHOP:
                    new_trans = GetBtnTransform(FunctionId.SHOP);
                    break;
                case QRemindType.SECRET_SHOP:
                    new_trans = GetBtnTransform(FunctionId.SECRET_SHOP);
                    break;
                case QRemindType.WORLDBOSS:
                    new_trans = GetBtnTransform(FunctionId.WORLD_BOSS);
                    break;
                case QRemindType.SIGNET:
                    new_trans = GetBtnTransform(FunctionId.SIGNET);
                    break;
                 case QRemindType.POKEDEX_SHOW:
                    new_trans = GetBtnTransform(FunctionId.POKEDEX_SHOW);
                    break;
                 case QRemindType.SHARE:
                    new_trans = GetBtnTransform(FunctionId.SHARE);
                    break;
            }

            if (new_trans != null)
            {
                // The button transform is replaced by its New child, which is null if that child
                // is missing.
                new_trans = new_trans.Find(childName);
            }
            return;
        }

        Transform GetBtnTransform(FunctionId functionId)
        {
            // Returns null for functions that were filtered out or never configured.
            if (m_TransBtns.ContainsKey((int)functionId))
            {
                return m_TransBtns[(int)functionId];
            }

            return null;
        }
        #endregion

        #region BtnHandler
        void OnClick_BtnExit(GameObject obj)
        {
            CloseCurrentUi();
        }
        #endregion

        #region Other
        void CloseCurrentUi()
        {
            // The menu removes itself by its UI name; both the exit button and the function
            // buttons close it this way.
            QUIManager.Instance.RemoveUIByName("UI_More");
        }
        #endregion
    }
}
