/*
 * Runs the daily challenge window. It asks the server for the day's challengers and turns the
 * reply into locally indexed entries. It then works out which challenger can be fought now, sorts
 * the list, and shows the selected challenger on the left with a 3D model and all entries on the
 * right in a grid. The info reply handler fills m_QDailyChallengeInfoList, m_CurrentChallengeIndex
 * and m_SelectedChallenger, and grid rows read all three while they draw. Clicks are routed back
 * through numbers kept at the end of object names: row names hold player_index, challenge buttons
 * hold player_id and reward icons hold item config ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QDailyChallengeUIController : QBaseController
    {
        /// <summary>
        /// Rewards per challenger: the reward config row has three id/count pairs, and each row
        /// clones this many reward icons.
        /// </summary>
        const int REWARD_NUM = 3;
        /// <summary>
        /// Scale passed to ScaleActorWithFx for the hero model in the left panel.
        /// </summary>
        const float BASE_SCALE = 140f;

        UILabel lblWarriorName;
        UILabel lblWarriorLevel;
        UILabel lblWarriorCombatEff;

        Transform ModelPosition;
        Transform ModelEffectPosition;
        Transform ItemPrefab;
        QGridLoop m_GridLoop;

        /// <summary>
        /// Hero model for the selected challenger. It is replaced on each selection and released in
        /// DestroyEffect or CreateModelObj.
        /// </summary>
        ActorBase actorBase;
        /// <summary>
        /// Question-mark effect shown in place of a model while a challenger's details are hidden.
        /// </summary>
        Transform QuestionEffect;
        Transform RoleEffect;

        /// <summary>
        /// Built by the info reply and sorted in place. Entries keep their 1-based player_index
        /// from server order after the sort.
        /// </summary>
        List<QDailyChallengePlayerInfo> m_QDailyChallengeInfoList;
        /// <summary>
        /// The player_index of the challenger who can be fought now. A value of 0 matches no entry,
        /// so no row counts as current.
        /// </summary>
        int m_CurrentChallengeIndex;
        private ActorBase _wingBase;
        /// <summary>
        /// Challenger shown on the left. It must be set before the grid draws, because SetItemState
        /// reads it to set each row's toggle.
        /// </summary>
        QDailyChallengePlayerInfo m_SelectedChallenger;

        #region life cycle
        /// <summary>
        /// Binds and labels the widgets here, so the reply handler started from PostInit has labels
        /// and a grid to fill.
        /// </summary>
        protected override void PreInit()
        {
            InitUI();
        }

        protected override void PostInit()
        {
            RequestDailyChallengeInfo();
        }
        #endregion

        #region init ui
        private void InitUI()
        {
            // Every widget is found by child path under Root/Panel, so these names must match the
            // prefab hierarchy.
            Transform trans = transform.Find("Root/Panel");

            Transform transClose = trans.Find("BtnClose");
            UIEventListener.Get(transClose.gameObject).onClick = OnClick_BtnClose;

            Transform trans_left = trans.Find("Left");
            lblWarriorName = trans_left.Find("Name").GetComponent<UILabel>();
            lblWarriorName.text = string.Empty;
            lblWarriorLevel = trans_left.Find("Level").GetComponent<UILabel>();
            Transform trans_efficency = trans_left.Find("CombatEff");
            lblWarriorCombatEff = trans_efficency.Find("Value").GetComponent<UILabel>();
            lblWarriorCombatEff.text = string.Empty;
            ModelPosition = trans_left.Find("ModelPosition");
            ModelEffectPosition = trans_left.Find("ModelEffectPosition");

            Transform trans_right = trans.Find("Right");
            m_GridLoop = trans_right.Find("ScrollView/UIGrid").GetComponent<QGridLoop>();
            ItemPrefab = m_GridLoop.transform.Find("ItemPrefab");
            // The template row stays hidden; it is handed to the grid in UpdateWarriorListInfo.
            ItemPrefab.gameObject.SetActive(false);

            UILabel lblTitle = trans.Find("LabelTitle").GetComponent<UILabel>();
            lblTitle.text = QLanguage.GetLangCustom("DailyChallenge_Title");

            UILabel lblLeftTitle = trans_efficency.Find("Label").GetComponent<UILabel>();
            lblLeftTitle.text = QLanguage.GetLangCustom("DailyChallenge_CombatHero");

            // These two texts are set once on the template row; SetItemState never changes them.
            UILabel lblWarriorRank = ItemPrefab.Find("Name").GetComponent<UILabel>();
            lblWarriorRank.text = QLanguage.GetLangCustom("DailyChallenge_WarriorRank");

            UILabel lblBtn = ItemPrefab.Find("BtnChallenge/Label").GetComponent<UILabel>();
            lblBtn.text = QLanguage.GetLangWithSpace("PVP_UI_Ladder_Rival_Item_Button");

            UILabel lblDesc = trans_right.Find("Desc").GetComponent<UILabel>();
            lblDesc.text = QLanguage.GetLangCustom("DailyChallenge_Desc");
        }
        #endregion

        #region event handler
        /// <summary>
        /// UnregisterEvent mirrors this list, so a handler added here must also be removed there.
        /// </summary>
        protected override void RegisterEvent()
        {
            QMessageService.Instance.RegisterMsg((ushort)ProtoBuf.MsgIdEnum.MSG_GET_DAILY_CHALLENGE_INFO, DailyChallengeInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((ushort)ProtoBuf.MsgIdEnum.MSG_PK_DAILY_CHALLENGE, PkDailyChallengeResponse_Handler);
        }

        protected override void UnregisterEvent()
        {
            QMessageService.Instance.UnregisterMsg((ushort)ProtoBuf.MsgIdEnum.MSG_GET_DAILY_CHALLENGE_INFO, DailyChallengeInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((ushort)ProtoBuf.MsgIdEnum.MSG_PK_DAILY_CHALLENGE, PkDailyChallengeResponse_Handler);
        }
        #endregion

        #region messages
        void RequestDailyChallengeInfo()
        {
            ProtoBuf.GetDailyChallengeInfoRequest _msgbody = new ProtoBuf.GetDailyChallengeInfoRequest();
            QMessageService.Instance.SendLogicMsg((ushort)ProtoBuf.MsgIdEnum.MSG_GET_DAILY_CHALLENGE_INFO, _msgbody);
        }

        /// <summary>
        /// Order matters. The current index is computed before sorting, the sort comparison reads
        /// it, and the first sorted entry (the current challenger when one exists) is selected
        /// before the grid draws, because rows read m_SelectedChallenger.
        /// </summary>
        void DailyChallengeInfoResponse_Handler(QProtoMessage msg)
        {
            ProtoBuf.GetDailyChallengeInfoResponse _msg = (ProtoBuf.GetDailyChallengeInfoResponse)msg.Msg;

            m_QDailyChallengeInfoList = GetQDailyChallengeDto(_msg.daily_challenge);
            m_CurrentChallengeIndex = GetCurrentChallengeIndex();
            SortChallengeInfoList();

            UpdateSelectedWarriorInfo(m_QDailyChallengeInfoList[0]);
            UpdateWarriorListInfo();
        }

        /// <summary>
        /// playerId is parsed from the challenge button's name, which SetItemState sets.
        /// </summary>
        void RequestPkDailyChallengeRequest(int playerId)
        {
            ProtoBuf.PkDailyChallengeRequest _msgbody = new ProtoBuf.PkDailyChallengeRequest();
            _msgbody.player_id = playerId;
            QMessageService.Instance.SendLogicMsg((ushort)ProtoBuf.MsgIdEnum.MSG_PK_DAILY_CHALLENGE, _msgbody);
        }

        /// <summary>
        /// The reply's combat data goes straight to EnterCombat as a daily challenge fight.
        /// </summary>
        void PkDailyChallengeResponse_Handler(QProtoMessage msg)
        {
            ProtoBuf.PkDailyChallengeResponse _msg = (ProtoBuf.PkDailyChallengeResponse)msg.Msg;

            QMapData.Instance.EnterCombat(ProtoBuf.CombatType.COMBAT_DAILY_CHALLENGE, _msg.combat);
        }
        #endregion

        #region get/sort data
        /// <summary>
        /// player_index is the 1-based position in the server list, so the first dto gets 1. It
        /// survives sorting and is used for reward config lookup, row names and selection.
        /// </summary>
        private List<QDailyChallengePlayerInfo> GetQDailyChallengeDto(List<ProtoBuf.DailyChallengeDto> srcList)
        {
            List<QDailyChallengePlayerInfo> outList = new List<QDailyChallengePlayerInfo>();

            for (int i = 0; i < srcList.Count; i++)
            {
                ProtoBuf.DailyChallengeDto dto = srcList[i];
                QDailyChallengePlayerInfo info = new QDailyChallengePlayerInfo();
                info.player_index = i + 1;
                info.dto = dto;
                outList.Add(info);
            }

            return outList;
        }

        /// <summary>
        /// Returns the smallest player_index among challenged entries minus one. It starts from
        /// Count + 1, so with nothing challenged the result is Count. Example: five entries with 3,
        /// 4 and 5 challenged give 3 - 1 = 2; none challenged gives 6 - 1 = 5; entry 1 challenged
        /// gives 0, which matches no entry.
        /// </summary>
        private int GetCurrentChallengeIndex()
        {
            int minIndex = m_QDailyChallengeInfoList.Count + 1;
            for (int i = 0; i < m_QDailyChallengeInfoList.Count; i++)
            {
                QDailyChallengePlayerInfo st = m_QDailyChallengeInfoList[i];
                if (st.dto.is_challenged)
                {
                    minIndex = Mathf.Min(minIndex, st.player_index);
                }
            }
            return minIndex - 1;
        }

        /// <summary>
        /// Puts the current challenger first, then unchallenged entries by descending player_index,
        /// then challenged ones by ascending player_index. With five entries, 3 to 5 challenged and
        /// current 2, the order is 2, 1, 3, 4, 5.
        /// </summary>
        private void SortChallengeInfoList()
        {
            m_QDailyChallengeInfoList.Sort(delegate(QDailyChallengePlayerInfo st1, QDailyChallengePlayerInfo st2)
            {
                int st1IsCurrPlayer = IsCurrentWarrior(st1.player_index) ? 1 : 0;
                int st2IsCurrPlayer = IsCurrentWarrior(st2.player_index) ? 1 : 0;
                int st1IsChallenged = st1.dto.is_challenged ? 1 : 0;
                int st2IsChallenged = st2.dto.is_challenged ? 1 : 0;
                if (st1IsCurrPlayer == st2IsCurrPlayer)
                {
                    if (st1IsChallenged == st2IsChallenged)
                    {
                        if (st1IsChallenged == 1)
                        {
                            // Challenged entries ascend by player_index.
                            return st1.player_index - st2.player_index;
                        }
                        else
                        {
                            // Unchallenged entries descend by player_index.
                            return st2.player_index - st1.player_index;
                        }
                    }
                    // Unchallenged (0) sorts before challenged (1).
                    return st1IsChallenged - st2IsChallenged;
                }
                // Reversed subtraction, so a current entry (1) sorts before a non-current one (0).
                return st2IsCurrPlayer - st1IsCurrPlayer;
            });
        }

        private bool IsCurrentWarrior(int playerIndex)
        {
            return m_CurrentChallengeIndex == playerIndex;
        }

        /// <summary>
        /// Name, level, icon and model are revealed for the current challenger and for ones already
        /// challenged; the rest show placeholders.
        /// </summary>
        private bool ShowWarriorDetail(QDailyChallengePlayerInfo st)
        {
            return IsCurrentWarrior(st.player_index) || st.dto.is_challenged;
        }
        #endregion

        #region animation
        /// <summary>
        /// Releases the previous hero first, so only one model sits under ModelPosition. The
        /// 180-degree Y turn and BASE_SCALE are applied before the wing is attached to the actor's
        /// transform, and then the idle animation starts.
        /// </summary>
        void CreateModelObj(QDailyChallengePlayerInfo info)
        {
            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase);
                actorBase = null;
            }

            actorBase = QActorManager.Instance.CreateHero(info.dto.profession, info.dto.clothes_cfg_id, info.dto.weapon_cfg_id, 1, false);
            Transform actorTrans = actorBase.Instance.transform;
            actorTrans.name = "PlayerObj";
            actorTrans.parent = ModelPosition;
            actorTrans.localPosition = Vector3.zero;
            actorTrans.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            QActorManager.Instance.ScaleActorWithFx(actorBase, BASE_SCALE);
            CreateWing(info.dto.wing_cfg_id, actorBase);
            PlayIdleAct();
        }

        /// <summary>
        /// Drops any earlier wing first. A missing actor or actor instance logs a warning and
        /// leaves no wing.
        /// </summary>
        void CreateWing(int cfgID, ActorBase actor)
        {
            ReleaseWing();

            if (actor == null || null == actor.Instance)
            {
                Debug.LogWarning("Actor not found!");
                return;
            }

            _wingBase = QAuxiliaryEquipment.CreateWingOnUI(cfgID, actor.Instance.transform, actor.Config as ProfessionCfg);
        }

        void ReleaseWing()
        {
            if (_wingBase != null)
            {
                // Wings are released with reuse: true, unlike the hero model.
                QActorManager.Instance.ReleaseActor(_wingBase, reuse: true);
                _wingBase = null;
            }
        }

        /// <summary>
        /// Spawned under ModelPosition, then moved to ModelEffectPosition's world position. It is
        /// kept in RoleEffect only when an object comes back, so DestroyEffect can remove it later.
        /// </summary>
        void CreateRoleEffect()
        {
            QFxManager.FxInfo _fi = QFxManager.Instance.CreateFx("8_RealPVP_star", 3, ModelPosition, Vector3.zero, Quaternion.identity, false);
            if (_fi != null)
            {
                if (_fi.fxObject != null)
                {
                    RoleEffect = _fi.fxObject.transform;
                    RoleEffect.position = ModelEffectPosition.position;
                }
            }
        }

        void PlayIdleAct()
        {
            if (actorBase != null)
            {
                QCommon.PlayAnimation(actorBase, "idle", false);
            }
        }

        /// <summary>
        /// Spawned at ModelPosition and kept in QuestionEffect for DestroyEffect when an object
        /// comes back.
        /// </summary>
        void CreateQuestion()
        {
            QFxManager.FxInfo _fi = QFxManager.Instance.CreateFx("8_wenhao_2", 3, ModelPosition, Vector3.zero, Quaternion.identity, false);
            if (_fi != null)
            {
                if (_fi.fxObject != null)
                {
                    QuestionEffect = _fi.fxObject.transform;
                    QuestionEffect.position = ModelPosition.position;
                }
            }
        }

        /// <summary>
        /// Clears everything the left panel spawned: both effects, the wing and the hero.
        /// UpdateSelectedWarriorInfo calls it first on each selection, so effects and models from
        /// earlier selections do not pile up.
        /// </summary>
        void DestroyEffect()
        {
            if (null != QuestionEffect)
            {
                GameObject.Destroy(QuestionEffect.gameObject);
                QuestionEffect = null;
            }

            if (null != RoleEffect)
            {
                GameObject.Destroy(RoleEffect.gameObject);
                RoleEffect = null;
            }

            ReleaseWing();

            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase);
                actorBase = null;
            }
        }
        #endregion

        #region grid
        /// <summary>
        /// While start is true, the grid gets OnItemChange as its row callback and is built from
        /// the entry count. Otherwise only the count is refreshed.
        /// </summary>
        void UpdateWarriorListInfo()
        {
            if (start)
            {
                m_GridLoop.SetDelegate(OnItemChange);
                m_GridLoop.Init(m_QDailyChallengeInfoList.Count, 10, ItemPrefab);
            }
            else
            {
                m_GridLoop.UpdateDataSource(m_QDailyChallengeInfoList.Count);
            }
        }

        private bool start = true;
        /// <summary>
        /// Grid callback for each row it shows. Indexes at or past the list end hide the row.
        /// Otherwise the row is filled and its click handler is set again, since a row can be
        /// refilled for another entry.
        /// </summary>
        void OnItemChange(QGridLoop.CellInfo cellInfo)
        {
            Transform trans = cellInfo.transCell;
            int showIndex = cellInfo.index;

            if (showIndex >= m_QDailyChallengeInfoList.Count)
            {
                trans.gameObject.SetActive(false);
            }
            else
            {
                QDailyChallengePlayerInfo info = m_QDailyChallengeInfoList[showIndex];
                SetItemState(cellInfo, info);
                UIEventListener.Get(trans.gameObject).onClick = OnClick_Item;
            }
        }

        /// <summary>
        /// Widget lookups are cached in cellInfo.param on first use, so each row is searched and
        /// its reward icons cloned only once.
        /// </summary>
        void SetItemState(QGridLoop.CellInfo cellInfo, QDailyChallengePlayerInfo info)
        {
            if (cellInfo.param == null)
            {
                SetCellParam(cellInfo);
            }
            if (cellInfo.param != null)
            {
                ListCell cell = (ListCell)cellInfo.param;
                cell.lblNum.text = info.player_index.ToString();
                // This first visibility is overridden by both branches below.
                cell.btnChallenge.gameObject.SetActive(!info.dto.is_challenged);
                // The name ends with player_id so OnClick_BtnChallenge can read it back.
                cell.btnChallenge.name = "BtnChallenge_" + info.dto.player_id;
                UIEventListener.Get(cell.btnChallenge.gameObject).onClick = OnClick_BtnChallenge;

                // The reward config is looked up by player_index, so rewards follow list position,
                // not the player.
                DailyChallengeCfg rewardCfg = CfgManager.GetConfigById<DailyChallengeCfg>(info.player_index);
                int[] arrItemCfgId = new int[] { rewardCfg.RewardId1, rewardCfg.RewardId2, rewardCfg.RewardId3 };
                int[] arrItemNum = new int[] { rewardCfg.RewardNum1, rewardCfg.RewardNum2, rewardCfg.RewardNum3 };
                for (int i = 0; i < REWARD_NUM; i++)
                {
                    cell.transReward[i].name = "Item_" + arrItemCfgId[i];
                    QGoodsIconParamStruct goodParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(arrItemCfgId[i]);
                    QCommon.SetCommonItemSprite(cell.transReward[i], goodParam, arrItemNum[i]);
                    UIEventListener.Get(cell.transReward[i].gameObject).onClick = OnClick_BtnItemTips;
                }

                // Current challenger: class icon and challenge button. Already challenged: class
                // icon and complete mark. Neither: placeholder sprite "000" with no button and no
                // mark.
                if (ShowWarriorDetail(info))
                {
                    ProfessionCfg cfg = CfgManager.GetConfigById<ProfessionCfg>(info.dto.profession);
                    if (cfg != null)
                    {
                        cell.icon.atlas = QUIManager.Instance.GetUIAtlas("atlas_role_icon");
                        cell.icon.spriteName = cfg.GetIconByEquip(info.dto.clothes_cfg_id).ToString();
                    }

                    if (IsCurrentWarrior(info.player_index))
                    {
                        cell.complete.gameObject.SetActive(false);
                        cell.btnChallenge.gameObject.SetActive(true);
                    }
                    else
                    {
                        cell.complete.gameObject.SetActive(true);
                        cell.btnChallenge.gameObject.SetActive(false);
                    }
                }
                else
                {
                    cell.icon.atlas = QUIManager.Instance.GetUIAtlas("atlas_role_icon");
                    cell.icon.spriteName = "000";
                    cell.complete.gameObject.SetActive(false);
                    cell.btnChallenge.gameObject.SetActive(false);
                }

                // Ticks only the selected challenger's row. The row name holds player_index for
                // OnClick_Item.
                cell.toggle.value = (m_SelectedChallenger.player_index == info.player_index);
                cellInfo.transCell.name = info.player_index.ToString();
            }
        }

        /// <summary>
        /// Hides the template reward icon and places REWARD_NUM clones centred on its position,
        /// spaced 10 apart using the sprite width.
        /// </summary>
        void SetCellParam(QGridLoop.CellInfo cellInfo)
        {
            ListCell cell = new ListCell();
            Transform trans = cellInfo.transCell;
            cell.toggle = trans.GetComponent<UIToggle>();
            cell.icon = trans.Find("Icon").GetComponent<UISprite>();
            cell.lblNum = trans.Find("WarriorNum").GetComponent<UILabel>();
            cell.complete = trans.Find("Complete");
            cell.btnChallenge = trans.Find("BtnChallenge");
            Transform transReward = trans.Find("Reward/ItemPrefab");
            transReward.gameObject.SetActive(false);

            int space = 10;
            int sprite_width = transReward.GetComponent<UISprite>().width;
            Vector3[] arrPos = QCommon.GetAlignCenterPos_Horizontal(transReward.localPosition, REWARD_NUM, sprite_width, space);
            for (int i = 0; i < REWARD_NUM; i++)
            {
                Transform tempTrans = ((GameObject)GameObject.Instantiate(transReward.gameObject)).transform;
                tempTrans.parent = transReward.parent;
                tempTrans.LocalNormalize();
                tempTrans.localPosition = arrPos[i];
                tempTrans.gameObject.SetActive(true);
                cell.transReward[i] = tempTrans;
            }

            cellInfo.param = cell;
        }

        /// <summary>
        /// Reads player_index back from the row name set in SetItemState and selects the matching
        /// entry. No match does nothing.
        /// </summary>
        void OnClick_Item(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);

            QDailyChallengePlayerInfo info = null;
            for (int i = 0; i < m_QDailyChallengeInfoList.Count; i++)
            {
                if (index == m_QDailyChallengeInfoList[i].player_index)
                {
                    info = m_QDailyChallengeInfoList[i];
                    break;
                }
            }

            if (info != null)
            {
                UpdateSelectedWarriorInfo(info);
            }
        }
        #endregion

        #region update info
        /// <summary>
        /// Combat effectiveness appears only after a challenge, so the current but unchallenged
        /// challenger shows name, level and model with "?" for it. Hidden challengers get "?"
        /// everywhere and a question-mark effect instead of a model.
        /// </summary>
        void UpdateSelectedWarriorInfo(QDailyChallengePlayerInfo info)
        {
            m_SelectedChallenger = info;

            DestroyEffect();
            string name, level, progressNum;
            if (ShowWarriorDetail(info))
            {
                name = info.dto.player_name;
                level = QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + info.dto.player_level.ToString();

                CreateModelObj(info);
                CreateRoleEffect();

                progressNum = info.dto.is_challenged ? info.dto.combat_effectiveness.ToString() : "?";
            }
            else
            {
                name = "?";
                level = QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + " ?";

                progressNum = "?";

                CreateQuestion();
            }

            lblWarriorName.text = name;
            lblWarriorLevel.text = level;
            lblWarriorCombatEff.text = progressNum;
        }

        /// <summary>
        /// The trailing number of "BtnChallenge_" plus player_id becomes the target of the PK
        /// request.
        /// </summary>
        void OnClick_BtnChallenge(GameObject obj)
        {
            int playerId = QCommon.GetIntFromStringEnding(obj.name);
            RequestPkDailyChallengeRequest(playerId);
        }
        #endregion

        #region event
        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_DailyChallenge");
        }

        /// <summary>
        /// The item config id comes from the "Item_" plus id name given in SetItemState.
        /// </summary>
        private void OnClick_BtnItemTips(GameObject obj)
        {
            int itemCfgId = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(itemCfgId, false);
        }
        #endregion

        /// <summary>
        /// Pairs a server dto with its 1-based position in the server list.
        /// </summary>
        private class QDailyChallengePlayerInfo
        {
            public int player_index;
            public ProtoBuf.DailyChallengeDto dto;
        }

        /// <summary>
        /// Widget references for one grid row, cached in CellInfo.param.
        /// </summary>
        private class ListCell
        {
            public UILabel lblNum;
            public UISprite icon;
            public UIToggle toggle;
            public Transform btnChallenge;
            public Transform complete;
            public Transform[] transReward = new Transform[REWARD_NUM];
        }
    }
}
