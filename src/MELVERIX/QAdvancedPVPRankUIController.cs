/*
 * Shows the advanced PVP leaderboard for the 2v2, 3v3 and 5v5 modes. PreInit caches the row
 * template, the six content roots and the three tab toggles. PostInit turns on the tab that
 * matches the data singleton's current type and sends a rank request for that mode. The reply
 * comes back through the registered rank-update event. Its handler stores the rank list, picks one
 * content root to show and binds a QGridLoop there, which fills rows lazily through SetCellItem.
 * When the local player sits fourth or lower, the handler also clones a separate highlighted copy
 * of their row into that root.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using ProtoBuf;

namespace MELVERIX
{
    public class QAdvancedPVPRankUIController : QBaseController
    {
        /// <summary>
        /// Widget references for one row. They are built once per cell transform and stored in
        /// cellInfo.param, so later refills of a recycled cell skip the Find lookups.
        /// </summary>
        private class ListCell
        {
            public UISprite imgHeadIcon;
            public UISprite imgRank;
            public UILabel lblRank;
            public UILabel lblName;
            public UILabel lblLevel;
            public UILabel lblGuild;
            public UILabel lblWin;
            public UILabel lblMaxWin;
            public UILabel lblScore;

            public UISprite Bg;
        }
        
        /// <summary>
        /// Hidden row prefab. Both the grid rows and the pinned self row are made from it.
        /// </summary>
        private Transform mTemplate;
        private Transform mContent2v2;
        private Transform mContent3v3;
        private Transform mContent5v5;

        /// <summary>
        /// Second set of content roots, shown when the local player's index is above 2. The first
        /// set is used when the player is in the top three or not in the list at all.
        /// </summary>
        private Transform mContent2v22;
        private Transform mContent3v32;
        private Transform mContent5v52;

        /// <summary>
        /// Toggles in the order 2v2, 3v3, 5v5. PostInit and SetCellItem address them by position,
        /// so this order must match the Add calls in InitUI.
        /// </summary>
        private List<UIToggle> mTab = new List<UIToggle>();

        private QAdvancedPVPData mdata;
        /// <summary>
        /// Latest rank list from the server. A player's list position is their rank minus one.
        /// </summary>
        private List<ProtoBuf.AdvancedPvpDto> listRankInfos;
        /// <summary>
        /// Pinned self-row clones currently alive. They are destroyed before a new one is made, so
        /// at most one exists at a time.
        /// </summary>
        private List<Transform> mClone = new List<Transform>();

        protected override void PreInit()
        {
            mdata = QAdvancedPVPData.Instance;
            InitUI();
        }

        private void InitUI()
        {
            Transform trans_Panel = transform.Find("Root/Panel");

            Transform Btn_exit = trans_Panel.Find("Btn_Exit");
            UIEventListener.Get(Btn_exit.gameObject).onClick = OnClickClose;

            mTemplate = trans_Panel.Find("List/Template");
            mTemplate.gameObject.SetActive(false);

            mContent2v2 = trans_Panel.Find("List/Content2v2");
            mContent3v3 = trans_Panel.Find("List/Content3v3");
            mContent5v5 = trans_Panel.Find("List/Content5v5");

            mContent2v22 = trans_Panel.Find("List/Content2v22");
            mContent3v32 = trans_Panel.Find("List/Content3v32");
            mContent5v52 = trans_Panel.Find("List/Content5v52");

            // The tabs must be added in this order: mTab[0] is 2v2, mTab[1] is 3v3 and mTab[2] is
            // 5v5.
            Transform tmpTran = trans_Panel.Find("2V2");
            UIToggle tmpBtn = tmpTran.GetComponent<UIToggle>();
            mTab.Add(tmpBtn);

            Transform tmpTran2 = trans_Panel.Find("3V3");
            tmpBtn = tmpTran2.GetComponent<UIToggle>();
            mTab.Add(tmpBtn);


            Transform tmpTran3 = trans_Panel.Find("5V5");
            tmpBtn = tmpTran3.GetComponent<UIToggle>();
            mTab.Add(tmpBtn);

            UIEventListener.Get(tmpTran.gameObject).onClick = OnClick2v2Btn;
            UIEventListener.Get(tmpTran2.gameObject).onClick = OnClick3v3Btn;
            UIEventListener.Get(tmpTran3.gameObject).onClick = OnClick5v5Btn;

            UILabel lblBtn = tmpTran.Find("RankNum").GetComponent<UILabel>();
            lblBtn.text = QLanguage.GetLangCustom("AdvancePvp_2v2Name");
            UILabel lblBtn2 = tmpTran2.Find("RankNum").GetComponent<UILabel>();
            lblBtn2.text = QLanguage.GetLangCustom("AdvancePvp_3v3Name");
            UILabel lblBtn3 = tmpTran3.Find("RankNum").GetComponent<UILabel>();
            lblBtn3.text = QLanguage.GetLangCustom("AdvancePvp_5v5Name");

        }

        protected override void PostInit()
        {
            // Each case sets the toggle before sending the request. SetCellItem reads the toggles
            // to choose the score table, so the active tab must already match the mode when rows
            // are filled. Unknown types fall back to 5v5.
            switch(mdata.nType)
            {
                // 5v5
                case ProtoBuf.AdvancedPvpType.ADVANCED_PVP_PET_5:
                    mTab[2].value = true;
                    // The click handlers ignore their GameObject argument, so passing null only
                    // triggers the request.
                    OnClick5v5Btn(null);
                    break;
                // 3v3
                case ProtoBuf.AdvancedPvpType.ADVANCED_PVP_PET_3:
                    mTab[1].value = true;
                    OnClick3v3Btn(null);
                    break;
                // 2v2
                case ProtoBuf.AdvancedPvpType.ADVANCED_PVP_PET_2:
                    mTab[0].value = true;
                    OnClick2v2Btn(null);
                    break;
                default:
                    // 默认5v5
                    mTab[2].value = true;
                    OnClick5v5Btn(null);
                    break;
            }
        }

        protected override void RegisterEvent()
        {
            // UnregisterEvent removes this same handler, so rank replies reach the panel only
            // while it is registered.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_ADVANCED_RANK_INFO, UpdateAdvanceRankInfo_handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_ADVANCED_RANK_INFO, UpdateAdvanceRankInfo_handler);
        }

        private void OnClick2v2Btn(GameObject obj)
        {
            // The argument is the pet count. The result arrives later through
            // EVENT_UI_UPDATE_ADVANCED_RANK_INFO, not as a return value.
            mdata.RequestGetAdvancedPvpRank(2);
        }

        private void OnClick3v3Btn(GameObject obj)
        {
            mdata.RequestGetAdvancedPvpRank(3);
        }

        private void OnClick5v5Btn(GameObject obj)
        {
            mdata.RequestGetAdvancedPvpRank(5);
        }

        /// <summary>
        /// Looks up a row's child widgets once and caches them in cellInfo.param. It also hides the
        /// Win, MaxWin and Score children when they exist, so each row shows only the label1 to
        /// label3 texts.
        /// </summary>
        private void SetCellParam(QGridLoop.CellInfo cellInfo)
        {
            ListCell cell = new ListCell();

            Transform trans = cellInfo.transCell;

            cell.imgRank = trans.Find("Ranksprite").GetComponent<UISprite>();
            cell.lblRank = trans.Find("RankNum").GetComponent<UILabel>();

            cell.imgHeadIcon = trans.Find("Role").GetComponent<UISprite>();
            cell.lblLevel = trans.Find("Role/Level").GetComponent<UILabel>();

            cell.lblName = trans.Find("Name").GetComponent<UILabel>();
            cell.lblGuild = trans.Find("GuildName").GetComponent<UILabel>();

            cell.lblWin = trans.Find("label1").GetComponent<UILabel>();
            cell.lblMaxWin = trans.Find("label2").GetComponent<UILabel>();

            cell.lblScore = trans.Find("label3").GetComponent<UILabel>();
            cell.Bg = trans.GetComponent<UISprite>();

            Transform tmpTran = null ;

            tmpTran = trans.Find("Win");
            if(tmpTran != null)
                tmpTran.gameObject.SetActive(false);

            tmpTran = trans.Find("MaxWin");
            if (tmpTran != null)
                tmpTran.gameObject.SetActive(false);

            tmpTran = trans.Find("Score");
            if (tmpTran != null)
                tmpTran.gameObject.SetActive(false);

            cellInfo.param = cell;

        }

        private void SetCellItem(QGridLoop.CellInfo cellInfo, AdvancedPvpDto pvpDto)
        {
            // The first fill of a cell transform builds its cache. Every later fill reuses it.
            if (cellInfo.param == null)
            {
                SetCellParam(cellInfo);
            }

            if (cellInfo.param != null)
            {
                ListCell cell = (ListCell)cellInfo.param;

                int index = cellInfo.index;

                // The top three ranks show a medal sprite instead of a number. Index 0, 1 and 2
                // each get their own sprite. Index 3 hides the sprite and shows the text "4".
                cell.imgRank.gameObject.SetActive(index < 3);
                if (index < 3)
                {
                    cell.imgRank.spriteName = index == 0 ? "AdvancedPVP_ui_020" : index == 1 ? "AdvancedPVP_ui_018" : "AdvancedPVP_ui_019";
                }

                cell.lblRank.gameObject.SetActive(index >= 3);
                // The rank text is written every time but is visible only from the fourth rank on.
                cell.lblRank.text = (index + 1).ToString();

                // A list row is highlighted only when the local player is within the top three. A
                // lower own rank is highlighted on the pinned copy instead. Because cells are
                // recycled, the else branch must reset the background of rows that were
                // highlighted earlier.
                if (index < 3 && index == GetSelfRank(listRankInfos) )
                {
                    cell.Bg.spriteName = "bg_16";
                }
                else
                {
                    cell.Bg.spriteName = "bg_15";
                }
               
                // The head icon is changed only when a profession config is found. Otherwise a
                // recycled cell keeps whatever sprite it showed before.
                ProfessionCfg prof = CfgManager.GetConfigById<ProfessionCfg>(pvpDto.profession);
                if (prof != null)
                {
                    cell.imgHeadIcon.atlas = QUIManager.Instance.GetUIAtlas("atlas_role_icon");
                    cell.imgHeadIcon.spriteName = prof.GetIconByEquip(0).ToString();
                }

                cell.lblLevel.text = pvpDto.lvl.ToString();
                cell.lblName.text = pvpDto.name;

                // The guild name is wrapped in localized brackets. With no guild the label is
                // cleared, so stale text from a recycled cell does not remain.
                if (!String.IsNullOrEmpty(pvpDto.guild_name))
                {
                    cell.lblGuild.text = QLanguage.GetLangCustom("Square_Brackets_Left") + pvpDto.guild_name + QLanguage.GetLangCustom("Square_Brackets_Right");
                }
                else
                {
                    cell.lblGuild.text = string.Empty;
                }

                // Each localized template carries a %1 placeholder that is replaced with the
                // number.
                cell.lblWin.text = QLanguage.GetLangCustom("Win_Total_Count").Replace("%1", pvpDto.win_count.ToString());
                cell.lblMaxWin.text = QLanguage.GetLangCustom("Alawy_Win_Total_Count").Replace("%1", pvpDto.max_win_combo.ToString());             
                int score = 0;
                // The reward score depends on the active tab and the one-based rank. For example,
                // index 4 on the 3v3 tab calls getRankScore(3, 5). The pinned row passes the
                // player's real index, so its score matches their list row.
                if(mTab[2].value)
                {
                    score = QAdvancedPVPData.Instance.getRankScore(5, index + 1);
                }
                else if (mTab[1].value)
                {
                    score = QAdvancedPVPData.Instance.getRankScore(3, index + 1);
                }
                else
                {
                    score = QAdvancedPVPData.Instance.getRankScore(2, index + 1);
                }

                cell.lblScore.text = QLanguage.GetLangCustom("AdvancePvp_GetScore").Replace("%1", score.ToString());
                
            }
        }

        /// <summary>
        /// Grid delegate. It hides cells when there is no list or the index is past its end.
        /// Otherwise it shows the cell and fills it from the entry at the same index.
        /// </summary>
        private void SetCellItem(QGridLoop.CellInfo cellInfo)
        {
            int index = cellInfo.index;

            if (listRankInfos == null || index >= listRankInfos.Count)
            {
                cellInfo.transCell.gameObject.SetActive(false);
                return;
            }
            cellInfo.transCell.gameObject.SetActive(true);

            SetCellItem(cellInfo, listRankInfos[index]);
         
        }

        /// <summary>
        /// Rebuilds the pinned copy of the player's own row. Old clones are destroyed first. The
        /// new one is filled through SetCellItem with the player's real index, so its rank number
        /// and score match the list.
        /// </summary>
        private void SetSelfRankTop(Transform transParent, AdvancedPvpDto selfDto, int index)
        {
            //删除之前创建的
            for(int i = 0 ; i < mClone.Count ; i++)
            {
                UnityEngine.Object.Destroy(mClone[i].gameObject);
            }
            mClone.Clear();

            //创建新的
            GameObject cloneObj = (GameObject)UnityEngine.Object.Instantiate(mTemplate.gameObject);
            QGridLoop.CellInfo cellInfo2 = new QGridLoop.CellInfo()
            {
                transCell = cloneObj.transform,
                index =  index
            };
            SetCellItem(cellInfo2, selfDto);
            // The clone is reparented under the shown content root and normalized locally. Its
            // world position is then copied from the template.
            cloneObj.transform.parent = transParent;
            cloneObj.transform.LocalNormalize();
            cloneObj.SetActive(true);
            cloneObj.transform.position = mTemplate.position;

            //修改背景颜色
            ListCell cell = (ListCell)cellInfo2.param;
            cell.Bg.spriteName = "bg_16";

            mClone.Add(cloneObj.transform);
        }

        private void UpdateAdvanceRankInfo_handler(System.Object param)
        {
            // The event payload is expected to be a GetAdvancedPvpRankResponse. Any other object
            // makes this cast throw.
            GetAdvancedPvpRankResponse rankResponse = (GetAdvancedPvpRankResponse)param;

            // All six roots are hidden first, so exactly one is visible after this handler.
            mContent2v2.gameObject.SetActive(false);
            mContent3v3.gameObject.SetActive(false);
            mContent5v5.gameObject.SetActive(false);
            mContent2v22.gameObject.SetActive(false);
            mContent3v32.gameObject.SetActive(false);
            mContent5v52.gameObject.SetActive(false);

            listRankInfos = rankResponse.ranks;

            // The value is -1 when the player is absent, which fails the "> 2" checks and selects
            // the top-three variant.
            int selfIndexth = GetSelfRank(listRankInfos);
            Transform content = mContent2v2;
            // Types 2 and 3 map to their own roots, and every other type, 5 included, uses the 5v5
            // roots. For example, type 3 with the player at index 7 shows mContent3v32 plus a
            // pinned row reading rank 8.
            switch (rankResponse.type)
            {
                case 2: content = selfIndexth > 2 ? mContent2v22 : mContent2v2; break;
                case 3: content = selfIndexth > 2 ? mContent3v32 : mContent3v3; break;
                default: content = selfIndexth > 2 ? mContent5v52 : mContent5v5; break;
            }

            content.gameObject.SetActive(true);
            if(selfIndexth > 2)
            {
                SetSelfRankTop(content, listRankInfos[selfIndexth], selfIndexth);
            }
            
            QGridLoop grid = content.Find("ScrollView/UIGrid").GetComponent<QGridLoop>();
            // The grid is re-initialized on every response with the new count and the shared
            // template, then bound to the list-driven SetCellItem.
            grid.Init(listRankInfos.Count, 10, mTemplate);
            grid.SetDelegate(SetCellItem, null);

            grid.UpdateDataSource(listRankInfos.Count);
        }

        /// <summary>
        /// Linear search by player id. It returns the zero-based index of the first match, or -1
        /// when the list is null or the player is absent.
        /// </summary>
        private int GetSelfRank( List<ProtoBuf.AdvancedPvpDto> listPvpDto)
        {
            if (listPvpDto == null)
            {
                return -1;
            }
            int nSelfId = QYPlayerInfoData.Instance.PlayerId;

            for (int i = 0; i < listPvpDto.Count; i++)
            {
                if (nSelfId == listPvpDto[i].id)
                {                 
                    return i;
                }
            }

            return -1;

        }

        private void OnClickClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_AdvancedPVPRank");
        }
    }
}
