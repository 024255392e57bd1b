/*
 * Lists the maps for a rare-monster hunt. PreInit caches the QRefreshMonsterData singleton, labels
 * the panel and builds one row per map id from that data. The build skips maps that are locked or
 * below the required world level, and the list is ordered unlocked first, then by descending id.
 * Each row shows the map name without its level, the level text cut from the full name, and a go
 * button that is enabled only in crusade state. Outside crusade state, a countdown to the next
 * refresh is shown instead. The UPDATEUISTATE event swaps between tip and countdown and rebuilds
 * the rows if the map set changed; otherwise it updates the buttons in place. Clicking a button
 * changes scene to that map, or closes the panel when the player is already there, if the game
 * mode allows it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace MELVERIX
{

    public class QRefreshMonsterController : QBaseController
    {
        private Transform mTemplate;
        /// <summary>
        /// Rows built by SetInfo, each named with its map id; IsNextRefresh and SetMapListState
        /// parse those names.
        /// </summary>
        private List<Transform> mMapTransform = new List<Transform>();
        private UIScrollBar mContentScrollBar;
        private UILabel mNextFefreshTime;
        private UIGrid mUIGrid;
        private UILabel mNextStartfont;
        /// <summary>
        /// Assigned in PreInit before InitUI runs, because InitUI reads mIsCrusadeState.
        /// </summary>
        private QRefreshMonsterData data;
        private UILabel LabelTip;
        private UILabel mNoMonsterTips;

        protected override void PreInit()
        {
            data = QRefreshMonsterData.Instance;
            InitUI();
            // SetInfo must follow InitUI, because it clones mTemplate into mUIGrid.
            SetInfo();
        }

        private void InitUI()
        {
            Transform panel = transform.Find("Root/Panel");
            mTemplate = panel.Find("Template");
            mTemplate.gameObject.SetActive(false);
            Transform btnClose = panel.Find("BtnClose");
            Transform btnHelp = panel.Find("BtnHelp_1");
            mUIGrid = panel.Find("Rbg02/ScrollView/UIGrid").GetComponent<UIGrid>();
            mNextFefreshTime = panel.Find("NextFefreshTime").GetComponent<UILabel>();
            mNextStartfont = panel.Find("NextFefreshTime/NextStartfont").GetComponent<UILabel>();
            mNextStartfont.text = QLanguage.GetLangCustom("Next_Monster");
            LabelTip = panel.Find("LabelTip").GetComponent<UILabel>();
            LabelTip.text = QLanguage.GetLangCustom("Current_Brush_Monster");
            mNoMonsterTips = panel.Find("NoMonsterTips").GetComponent<UILabel>();
            // Outside crusade state, the countdown is shown and LabelTip hidden; in crusade state,
            // the reverse.
            if (!data.mIsCrusadeState)
            {
                SetCutDownTime();
            }
            else
            {
                mNextFefreshTime.gameObject.SetActive(false);
                LabelTip.gameObject.SetActive(true);
            }
            UIEventListener.Get(btnHelp.gameObject).onClick = OnclickHelp;
            UIEventListener.Get(btnClose.gameObject).onClick = OnclickClose;

            UILabel mTitle = panel.Find("Title").GetComponent<UILabel>();
            mTitle.text = QLanguage.GetLangCustom("Hunt_InvasionAnimals");

            mNoMonsterTips.text = QLanguage.GetLangCustom("Hunt_NOMonsterTips");

            UILabel mTitleOpenMap = mTemplate.Find("Btn/BtnFont").GetComponent<UILabel>();
            mTitleOpenMap.text = QLanguage.GetLangCustom("Quick_Buy_Btn_Goto");

        }
        private void SetInfo()
        {
            // Rows from an earlier build are destroyed and the list is cleared, so a rebuild never
            // duplicates rows.
            if (mMapTransform.Count > 0)
            {
                for (int i = 0; i < mMapTransform.Count; i++)
                {
                    GameObject.Destroy(mMapTransform[i].gameObject);
                }
            }
            mMapTransform.Clear();
            List<int> mMapIdlist = data.GetMapIdData();
            // The list returned by GetMapIdData is sorted in place before rows are built from it.
            SortMapIdList(mMapIdlist);
            for (int i = 0; i < mMapIdlist.Count; i++)
            {
                MapCfg cfg = CfgManager.GetConfigById<MapCfg>(mMapIdlist[i]);
                // Maps below the required world level or not unlocked get no row at all.
                if ((QCommonData.Instance.WorldLevel < cfg.RaremonsterRequieWorldLvl)
                    || !QYGlobalData.Instance.IsMapUnlocked((mMapIdlist[i])))
                {
                    continue;
                }
                Transform mTransfrom = GameObject.Instantiate(mTemplate.gameObject).transform;
                mTransfrom.parent = mUIGrid.transform;

                mTransfrom.gameObject.SetActive(true);
                mTransfrom.localPosition = Vector3.zero;
                mTransfrom.localScale = Vector3.one;
                mTransfrom.name = mMapIdlist[i].ToString();
                string mMapLevel = QLanguage.GetLang(LangConfig.MAP_NAME, cfg.Id);
                // The level text runs from '(' to ')' inclusive. For "Forest (Lv.20)", '(' is at 7
                // and ')' at 13, so 7 characters give "(Lv.20)". If ')' is missing (-1) or does
                // not come after '(', the difference is 0 or less and the row is destroyed.
                int mIndex = mMapLevel.IndexOf('(');
                int mIndex1 = mMapLevel.IndexOf(')');
                if (mIndex1 - mIndex <= 0)
                {
                    GameObject.Destroy(mTransfrom.gameObject);
                    continue;
                }
                string mNewMapLevel = mMapLevel.Substring(mIndex, mIndex1 - mIndex + 1);
                mTransfrom.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLang(LangConfig.MAP_NAMEWITHOUTLVL, cfg.Id);
                Transform mButton = mTransfrom.Find("Btn");
                Transform mNoOpen = mTransfrom.Find("NoOpen");
                UILabel mTitleNoOpen = mNoOpen.GetComponent<UILabel>();
                mTitleNoOpen.text = QLanguage.GetLangCustom("Hunt_MapNotUnlock");
                // When unlocked, the button is enabled only in crusade state. Outside it, the
                // button is shown but disabled.
                if (QYGlobalData.Instance.IsMapUnlocked(mMapIdlist[i]))
                {
                    mButton.gameObject.SetActive(true);
                    mNoOpen.gameObject.SetActive(false);
                    if (data.mIsCrusadeState)
                    {
                        QCommon.SetBtnEnabled(mButton.transform, true);
                    }
                    else
                    {

                        QCommon.SetBtnEnabled(mButton.transform, false);
                    }
                }
                else
                {
                    mButton.gameObject.SetActive(false);
                    mNoOpen.gameObject.SetActive(true);

                }
                // The map id is stored as the button's "mapid" label text, which OnClickEnterMap
                // parses.
                mButton.Find("mapid").GetComponent<UILabel>().text = mMapIdlist[i].ToString();
                mTransfrom.Find("level").GetComponent<UILabel>().text = mNewMapLevel;
                UIEventListener.Get(mButton.gameObject).onClick = OnClickEnterMap;
                UISprite mSecen = mTransfrom.Find("Scene").GetComponent<UISprite>();
                // The scene sprite name is "big" followed by the map's Background value.
                mSecen.spriteName = "big" + cfg.Background;
                mMapTransform.Add(mTransfrom);
            }
            mUIGrid.repositionNow = true;
            if (!data.mIsCrusadeState)
            {
                SetCutDownTime();
            }
            else
            {
                mNextFefreshTime.gameObject.SetActive(false);
                LabelTip.gameObject.SetActive(true);
            }
            // The empty-list tip shows only when no row survived the filters.
            if (mMapTransform.Count == 0)
            {
                mNoMonsterTips.gameObject.SetActive(true);
            }
            else
            {
                mNoMonsterTips.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Unlocked maps sort before locked ones, and within each group ids descend: unlocked {3,
        /// 8} and locked {5} order as 8, 3, 5. This sort checks UnlockedMaps.Contains, while the
        /// filter in SetInfo calls IsMapUnlocked.
        /// </summary>
        private void SortMapIdList(List<int> list)
        {
            list.Sort((mapId1, mapId2) =>
                {
                    int isMap1Unlocked = QYGlobalData.Instance.UnlockedMaps.Contains(mapId1) ? 1 : 0;
                    int isMap2Unlocked = QYGlobalData.Instance.UnlockedMaps.Contains(mapId2) ? 1 : 0;
                    if (isMap1Unlocked == isMap2Unlocked)
                    {
                        return mapId2 - mapId1;
                    }
                    return isMap2Unlocked - isMap1Unlocked;
                });
        }


        /// <summary>
        /// MiscCfg 720003's Para3 is passed to GetNextRefreshTime, whose result is read as HHMM:
        /// 1430 becomes 14*3600 + 30*60 = 52200 seconds. GetCurrSeconds() is subtracted from that.
        /// A result more than 10 seconds negative gets a day (86400) added: 52200 - 80000 = -27800
        /// becomes 58600. Results from -10 to -1 are kept as they are.
        /// </summary>
        private void SetCutDownTime()
        {
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(720003);
            int time = data.GetNextRefreshTime(int.Parse(cfg.Para3));
            int tShi = time / 100;
            int tFen = time % 100;
            int tTime = tShi * 3600 + tFen * 60;
            int currTime = QYGlobalData.Instance.GetCurrSeconds();
            int tCntDwnTime = tTime - currTime;
            if (tCntDwnTime < -10)
            {
                tCntDwnTime += 86400;
            }
            QCountDownLabelController cdlabel = mNextFefreshTime.GetComponent<QCountDownLabelController>();
            cdlabel.SetCountDownTimeAux(tCntDwnTime, QCountDownLabelController.ShowTimeType.Normal, false);
            LabelTip.gameObject.SetActive(false);
            mNextFefreshTime.gameObject.SetActive(true);
        }
        protected override void PostInit()
        {
        }
        /// <summary>
        /// Returns true when the row count differs from the data's map count, or when a row's id is
        /// absent from the data. Because SetInfo skips filtered maps, any skipped map makes the
        /// counts differ, and every call then returns true.
        /// </summary>
        private bool IsNextRefresh()
        {
            if (mMapTransform.Count != data.GetMapIdData().Count)
            {
                return true;
            }
            for (int i = 0; i < mMapTransform.Count; i++)
            {
                int mId = int.Parse(mMapTransform[i].name);
                if (!data.GetMapIdData().Contains(mId))
                {
                    return true;
                }

            }
            return false;
        }
        /// <summary>
        /// Rebuilds everything when the map set changed. Otherwise, with an empty count list, each
        /// row's button follows its unlock state. With counts present, only rows that have a
        /// matching entry are changed.
        /// </summary>
        private void SetMapListState()
        {
            List<ProtoBuf.RareMonsterCountDto> list = data.GetMapMonsterNum();
            if (IsNextRefresh())
            {
                SetInfo();
            }
            else
            {
                for (int i = 0; i < mMapTransform.Count; i++)
                {
                    int id = int.Parse(mMapTransform[i].name);
                    Transform btn = mMapTransform[i].Find("Btn");
                    Transform noOpen = mMapTransform[i].Find("NoOpen");
                    if (list.Count == 0)
                    {
                        if (QYGlobalData.Instance.IsMapUnlocked((id)))
                        {
                            btn.gameObject.SetActive(true);
                            noOpen.gameObject.SetActive(false);
                            QCommon.SetBtnEnabled(btn, true);
                        }
                        else
                        {
                            btn.gameObject.SetActive(false);
                            noOpen.gameObject.SetActive(true);
                            QCommon.SetBtnEnabled(btn, false);
                        }
                    }
                    else
                    {
                        // With counts present, each cell applies only the entry for its own map.
                        for (int j = 0; j < list.Count; j++)
                        {
                            if (list[j].cfg_id != id)
                            {
                                continue;
                            }
                            // The unlock check uses the entry's cfg_id, which equals this row's id
                            // here.
                            if (QYGlobalData.Instance.IsMapUnlocked((list[j].cfg_id)))
                            {
                                noOpen.gameObject.SetActive(false);
                                btn.gameObject.SetActive(true);
                                QCommon.SetBtnEnabled(btn, true);
                            }
                            else
                            {
                                noOpen.gameObject.SetActive(true);
                                btn.gameObject.SetActive(false);
                            }
                        }
                    }

                }
            }
            mUIGrid.repositionNow = true;
        }

        /// <summary>
        /// obj is the row's button. If the game mode forbids changing maps, only the forbidden tip
        /// is shown. An empty "mapid" label does nothing.
        /// </summary>
        void OnClickEnterMap(GameObject obj)
        {
            if (QGameModeManager.Instance.CanChangeMapInRefreshMonster)
            {
                UILabel mapName = obj.transform.Find("mapid").GetComponent<UILabel>();
                if (!string.IsNullOrEmpty(mapName.text))
                {
                    int id = int.Parse(mapName.text);
                    // If the id is already the current map, the panel just closes and no scene
                    // change happens.
                    if (id == QYGlobalData.Instance.CurrentMapId)
                    {
                        QUIManager.Instance.RemoveUIByName("UI_RandomBattles");
                    }
                    else
                    {
                        MELVERIX.QSceneManager.Instance.ChangeScene((int)EScene.Map, -1, id);
                    }
                }
            }
            else
            {
                QGameModeManager.Instance.ShowForbiddenTips();
            }
        }

        protected override void DoDestroy()
        {
        }
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.UPDATEUISTATE, UpdateUIstate_handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.UPDATEUISTATE, UpdateUIstate_handler);
        }

        private void OnclickClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_RandomBattles");
        }
        private void OnclickHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi((int)HelpHandBook.Huntanimal);
        }

        /// <summary>
        /// The tip or countdown is updated first, then the rows, and the empty tip is set last so
        /// it reflects any rebuild.
        /// </summary>
        private void UpdateUIstate_handler(object param)
        {
            if (data.mIsCrusadeState)
            {
                LabelTip.gameObject.SetActive(true);
                mNextFefreshTime.gameObject.SetActive(false);
            }
            else
            {
                SetCutDownTime();
            }
            SetMapListState();
            mNoMonsterTips.gameObject.SetActive(mMapTransform.Count == 0);
        }
    }
}
