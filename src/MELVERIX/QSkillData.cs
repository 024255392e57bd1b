/*
 * Keeps a client-side cache of a player's skill tree. It requests skill data from the server,
 * builds per-talent skill tables from the level-up config, and overlays the server's learned and
 * equipped lists on them. It then keeps those tables in step as replies arrive for talent
 * switches, node openings, level-ups and equip changes. Most Request methods store what they sent
 * in private fields, because the matching handler does not read the reply and applies that stored
 * state locally instead. skillListInfo exists only after the first skill info reply, and after
 * each change the remind check recomputes upgradeable talents and whether the next node can open.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace MELVERIX
{
    [ExportToLua]
    public class QSkillData : QBaseData
    {
        /// <summary>
        /// Which talent slots have a remind: bit 1 the first, bit 2 the second, 3 both.
        /// </summary>
        public enum SkillRemindIndex
        {
            RemindIndex_1 = 1,
            RemindIndex_2 = 2,
            RemindIndex_Both = 3,
        }

        /// <summary>
        /// One skill entry in a table. cfgId is its current config row, and isActive is true once
        /// the server lists it as learned or equipped. sortKey is copied from that row's Serial at
        /// construction, so the constructor needs a SkillLvUpCfg row for cfgId.
        /// </summary>
        public class QSkillStruct
        {
            public int cfgId;
            public bool isActive;
            public int sortKey;
            public QSkillStruct(int _cfgId, bool _isActive)
            {
                this.cfgId = _cfgId;
                this.isActive = _isActive;
                SkillLvUpCfg configById = CfgManager.GetConfigById<SkillLvUpCfg>(this.cfgId, false);
                this.sortKey = configById.Serial;
            }
        }
        /// <summary>
        /// Display data for one skill. GetSkillInfoStruct fills it from either the active or the
        /// passive skill config, chosen by the id range.
        /// </summary>
        public struct QSkillInfoStruct
        {
            public int id;
            public string name;
            public string desc;
            public string atlas_name;
            public string icon_sprite_name;
            public int level;
            public string sType;
            public int needSkillNode;
            public bool is_active_skill;
        }
        /// <summary>
        /// Upgrade state reported by GetSkillStatus. Locked is 1, so CanUpgrade, CanNotUpgrade and
        /// Max follow as 2, 3 and 4.
        /// </summary>
        public enum StatusType
        {
            Locked = 1,
            CanUpgrade,
            CanNotUpgrade,
            Max
        }
        /// <summary>
        /// Outer index into skillListInfo: set 0 holds talent 1 and set 1 holds talent 2.
        /// </summary>
        public const int TALENT_INDEX_1 = 0;
        public const int TALENT_INDEX_2 = 1;
        /// <summary>
        /// Most skills one talent's equipped list may hold; the level-up handler enforces it with
        /// the literal 5.
        /// </summary>
        public const int MAX_EQUIPPED_ACTIVE_SKILL_NUM = 5;
        /// <summary>
        /// Inner indexes of a talent set. Slot 0 is the equipped list, and slots 1 and 2 are
        /// reached through a config row's Type. Type 2 rows are the ones never appended to the
        /// equipped list.
        /// </summary>
        public const int ACTIVE_INDEX = 0;
        public const int INITACTIVE_SKILL_INDEX = 1;
        public const int PASSIVE_SKILL_INDEX = 2;
        /// <summary>
        /// Result codes of CheckCanOpenNextNode, which returns them as literals; 0 means the next
        /// node can be opened.
        /// </summary>
        public const int OPEN_NEW_NODE_FAIL_TYPE_SUCCESS = 0;
        public const int OPEN_NEW_NODE_FAIL_TYPE_ESSENCE = 1;
        public const int OPEN_NEW_NODE_FAIL_TYPE_MATERIAL = 2;
        public const int OPEN_NEW_NODE_FAIL_TYPE_LEVEL = 3;
        public const int OPEN_NEW_NODE_FAIL_TYPE_MAX = 4;
        public const int OPEN_NEW_NODE_FAIL_TYPE_WRONG_CFG = 5;
        private static QSkillData instance;
        /// <summary>
        /// Two talent sets, each holding three SortedLists keyed by cfgId / 10. Ids that differ
        /// only in the last digit share one entry, e.g. 1001 and 1005 both use key 100. The field
        /// stays null until the first skill info reply builds it.
        /// </summary>
        public List<List<SortedList<int, QSkillData.QSkillStruct>>> skillListInfo;
        /// <summary>
        /// Id of the last skill node, set in DoInit as the SkillNodeCfg row count minus one; e.g.
        /// 11 rows give 10.
        /// </summary>
        public int m_FinalNodeId;
        /// <summary>
        /// Holds 0 or 1. It is set from talent_type - 1 on load and flipped by ChangeCurrentTalent.
        /// </summary>
        public int m_CurrentTalentIndex;
        private SkillInfoDto skill_info;
        /// <summary>
        /// Lists from the last RequestChangeActiveSkill call, reused by its reply handler; a second
        /// request before the reply replaces them.
        /// </summary>
        private List<int> changeSkillList1;
        private List<int> changeSkillList2;
        /// <summary>
        /// levelUpSkillId is the config row the level-up request started from, and nextSkillid is
        /// the one it asked for. They are equal when a skill is learned rather than upgraded.
        /// </summary>
        private int levelUpSkillId;
        private int nextSkillid;
        /// <summary>
        /// Cached result of the last CheckCanOpenNextNode call: true only when that call returned
        /// 0.
        /// </summary>
        public bool m_CanOpenNextNode;
        [ExportToLua]
        public static QSkillData Instance
        {
            // Created lazily on first access; after Destroy, the next access builds a new
            // instance.
            get
            {
                if (QSkillData.instance == null)
                {
                    QSkillData.instance = new QSkillData();
                }
                return QSkillData.instance;
            }
        }
        protected override void DoInit()
        {
            this.m_FinalNodeId = CfgManager.GetConfig<SkillNodeCfg>().Count - 1;
        }
        public override void Cleanup()
        {
        }
        /// <summary>
        /// Unregisters the handlers before dropping the instance, so replies that arrive later are
        /// not routed to the discarded object.
        /// </summary>
        public static void Destroy()
        {
            if (QSkillData.instance != null)
            {
                QSkillData.instance.UnregisterMsgHandler();
                QSkillData.instance.Cleanup();
                QSkillData.instance = null;
            }
        }
        protected override void RegisterMsgHandler()
        {
            // Each handler is registered per message id, and UnregisterMsgHandler removes the same
            // five pairs.
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_SKILL_INFO, new QMessageService.Message_Handler(this.GetSkillInfoResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CHANGE_TALENT_TYPE, new QMessageService.Message_Handler(this.ChangeTalentResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_OPEN_SKILL_NODE, new QMessageService.Message_Handler(this.OpenSkillNodeResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_LEVEL_UP_SKILL, new QMessageService.Message_Handler(this.SkillLevelUpResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE, new QMessageService.Message_Handler(this.ActiveSkillChangeResponse_Handler));
        }
        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_SKILL_INFO, new QMessageService.Message_Handler(this.GetSkillInfoResponse_Handler), null);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CHANGE_TALENT_TYPE, new QMessageService.Message_Handler(this.ChangeTalentResponse_Handler), null);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_OPEN_SKILL_NODE, new QMessageService.Message_Handler(this.OpenSkillNodeResponse_Handler), null);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_LEVEL_UP_SKILL, new QMessageService.Message_Handler(this.SkillLevelUpResponse_Handler), null);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE, new QMessageService.Message_Handler(this.ActiveSkillChangeResponse_Handler), null);
        }
        public SkillInfoDto SkillInfo
        {
            get
            {
                return this.skill_info;
            }
            set
            {
                this.skill_info = value;
            }
        }
        public void RequestSkillInfo()
        {
            GetSkillInfoRequest getSkillInfoRequest = new GetSkillInfoRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_SKILL_INFO, getSkillInfoRequest);
        }
        /// <summary>
        /// Replaces the whole cached state. The tables are rebuilt from config first and only then
        /// overlaid with learned and equipped skills, because UpdataSkillListInfo writes into lists
        /// that InitSkillListInfo creates. The - 1 turns the 1-based talent_type into the 0 or 1
        /// index.
        /// </summary>
        private void GetSkillInfoResponse_Handler(QProtoMessage msg)
        {
            GetSkillInfoResponse getSkillInfoResponse = (GetSkillInfoResponse)msg.Msg;
            this.SkillInfo = getSkillInfoResponse.skill_info;
            this.m_CurrentTalentIndex = (int)this.SkillInfo.talent_type - 1;
            this.InitSkillListInfo();
            this.UpdataSkillListInfo();
            this.CheckHasNewSkillRemind();
        }
        public void RequestChangeTalentType(int type)
        {
            ChangeTalentTypeRequest changeTalentTypeRequest = new ChangeTalentTypeRequest
            {
                new_talent_type = type
            };
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CHANGE_TALENT_TYPE, changeTalentTypeRequest);
        }
        /// <summary>
        /// The reply is not read; the local talent is simply toggled. This matches the request only
        /// when it asked for the talent not currently selected.
        /// </summary>
        private void ChangeTalentResponse_Handler(QProtoMessage msg)
        {
            this.ChangeCurrentTalent();
            QEventCenter.Instance.SendEvent(QEventType.UPDATE_TALENT_TYPE, null);
        }
        /// <summary>
        /// Flips between the two talents; any value other than TALENT1 is treated as the second
        /// talent and switches to TALENT1.
        /// </summary>
        private void ChangeCurrentTalent()
        {
            if (this.SkillInfo.talent_type == TalentType.TALENT1)
            {
                this.SkillInfo.talent_type = TalentType.TALENT2;
                this.m_CurrentTalentIndex = 1;
            }
            else
            {
                this.SkillInfo.talent_type = TalentType.TALENT1;
                this.m_CurrentTalentIndex = 0;
            }
        }
        /// <summary>
        /// Always asks for the node right after the last learned one, so nodes are opened strictly
        /// in order.
        /// </summary>
        public void RequesetOpenSkillNode()
        {
            OpenSkillNodeRequest openSkillNodeRequest = new OpenSkillNodeRequest
            {
                node_id = this.SkillInfo.learned_skill_node_id + 1
            };
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_OPEN_SKILL_NODE, openSkillNodeRequest);
        }
        /// <summary>
        /// The reply is not read; the learned node id is advanced by one locally, matching the id
        /// the request sent. CheckCanOpenNextNode here runs against the id before the increment.
        /// The call inside CheckHasNewSkillRemind at the end recomputes m_CanOpenNextNode for the
        /// new next node.
        /// </summary>
        private void OpenSkillNodeResponse_Handler(QProtoMessage msg)
        {
            this.CheckCanOpenNextNode();
            this.SkillInfo.learned_skill_node_id++;
            QEventCenter.Instance.SendEvent(QEventType.UPDATE_OPEN_SKILL_NODE, null);
            QYGlobalData.Instance.UpdateTotalCombatEffect(false);
            this.CheckHasNewSkillRemind();
        }
        /// <summary>
        /// Both lists are kept by reference and read again when the reply arrives, so callers
        /// should leave them unchanged until then. An empty list clears that talent's equipped
        /// skills once the reply lands.
        /// </summary>
        public void RequestChangeActiveSkill(List<int> _changeSkillList, List<int> _changeSkillList2)
        {
            ActiveSkillChangeRequest activeSkillChangeRequest = new ActiveSkillChangeRequest();
            this.changeSkillList1 = _changeSkillList;
            this.changeSkillList2 = _changeSkillList2;
            for (int i = 0; i < this.changeSkillList1.Count; i++)
            {
                activeSkillChangeRequest.talent_type_1_ids.Add(this.changeSkillList1[i]);
            }
            for (int j = 0; j < this.changeSkillList2.Count; j++)
            {
                activeSkillChangeRequest.talent_type_2_ids.Add(this.changeSkillList2[j]);
            }
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE, activeSkillChangeRequest);
        }
        /// <summary>
        /// Rebuilds both equipped lists from what was sent, with each entry marked active. If two
        /// sent ids share cfgId / 10, only the later one is kept.
        /// </summary>
        private void ActiveSkillChangeResponse_Handler(QProtoMessage msg)
        {
            this.skillListInfo[0][0].Clear();
            this.skillListInfo[1][0].Clear();
            for (int i = 0; i < this.changeSkillList1.Count; i++)
            {
                QSkillData.QSkillStruct set1Skill = new QSkillData.QSkillStruct(this.changeSkillList1[i], true);
                this.skillListInfo[0][0][this.changeSkillList1[i] / 10] = set1Skill;
            }
            for (int j = 0; j < this.changeSkillList2.Count; j++)
            {
                QSkillData.QSkillStruct set2Skill = new QSkillData.QSkillStruct(this.changeSkillList2[j], true);
                this.skillListInfo[1][0][this.changeSkillList2[j] / 10] = set2Skill;
            }
        }
        /// <summary>
        /// An unlearned skill asks to go from 0 to its own cfgId, which learns it; a learned one
        /// asks to go from its cfgId to NextSkillId. levelUpSkillId and nextSkillid are stored
        /// before the node check. If the check fails, a tip is shown and nothing is sent, yet both
        /// fields keep the new values.
        /// </summary>
        public void RequestSkillLevelUp(QSkillData.QSkillStruct _skillStruct)
        {
            this.levelUpSkillId = _skillStruct.cfgId;
            SkillLvUpCfg configById = CfgManager.GetConfigById<SkillLvUpCfg>(_skillStruct.cfgId, false);
            LevelUpSkillRequest levelUpSkillRequest = new LevelUpSkillRequest
            {
                current_cfg_id = 0,
                next_cfg_id = _skillStruct.cfgId
            };
            if (_skillStruct.isActive)
            {
                levelUpSkillRequest.current_cfg_id = _skillStruct.cfgId;
                levelUpSkillRequest.next_cfg_id = configById.NextSkillId;
            }
            this.nextSkillid = levelUpSkillRequest.next_cfg_id;
            SkillLvUpCfg configById2 = CfgManager.GetConfigById<SkillLvUpCfg>(this.nextSkillid, false);
            // The node requirement of the target row is checked on the client; e.g. a target
            // needing node 6 while learned_skill_node_id is 5 is refused here.
            if (configById2.RequireSkillnode > this.skill_info.learned_skill_node_id)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("SKILLLEVELUPFAIL"), 3, 1, 0f);
                return;
            }
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_LEVEL_UP_SKILL, levelUpSkillRequest);
        }
        /// <summary>
        /// Replaces the entry under levelUpSkillId / 10 with a struct for nextSkillid, in both the
        /// equipped slot and the Type slot. UpdataSkillInfo skips lists lacking that key, so a
        /// skill that is not equipped leaves slot 0 untouched. Talent 0 rows live in both sets and
        /// are updated in each.
        /// </summary>
        private void SkillLevelUpResponse_Handler(QProtoMessage msg)
        {
            SkillLvUpCfg configById = CfgManager.GetConfigById<SkillLvUpCfg>(this.levelUpSkillId, false);
            if (configById.Talent == 0)
            {
                this.UpdataSkillInfo(this.levelUpSkillId, this.skillListInfo[0][0], new QSkillData.QSkillStruct(this.nextSkillid, true));
                this.UpdataSkillInfo(this.levelUpSkillId, this.skillListInfo[0][(int)configById.Type], new QSkillData.QSkillStruct(this.nextSkillid, true));
                this.UpdataSkillInfo(this.levelUpSkillId, this.skillListInfo[1][0], new QSkillData.QSkillStruct(this.nextSkillid, true));
                this.UpdataSkillInfo(this.levelUpSkillId, this.skillListInfo[1][(int)configById.Type], new QSkillData.QSkillStruct(this.nextSkillid, true));
            }
            else
            {
                this.UpdataSkillInfo(this.levelUpSkillId, this.skillListInfo[configById.Talent - 1][0], new QSkillData.QSkillStruct(this.nextSkillid, true));
                this.UpdataSkillInfo(this.levelUpSkillId, this.skillListInfo[configById.Talent - 1][(int)configById.Type], new QSkillData.QSkillStruct(this.nextSkillid, true));
            }
            // Equal ids mean the skill was just learned, as set up in RequestSkillLevelUp; an
            // upgrade raises the other event instead.
            if (this.levelUpSkillId == this.nextSkillid)
            {
                QSoundManager.Instance.PlaySfx(12103, 1f, false, true);
                QEventCenter.Instance.SendEvent(QEventType.UPGRADE_SKILL_SUCCEEDBTN, this.levelUpSkillId);
                // A newly learned skill whose Type is not 2 is appended to the equipped list of
                // each talent it belongs to, unless that list already holds 5. Both lists are then
                // sent as an equip change. E.g. a talent 2 skill with list[1] holding 4 ids makes
                // it 5, while list[0] is resent unchanged.
                if (configById.Type != 2)
                {
                    List<List<int>> list = new List<List<int>>();
                    list.Add(this.GetFrontSkillList(0));
                    list.Add(this.GetFrontSkillList(1));
                    for (int i = 0; i < 2; i++)
                    {
                        // Talent 0 matches both values of i; any other talent matches only i ==
                        // Talent - 1.
                        if (configById.Talent == 0 || (configById.Talent != 0 && i == configById.Talent - 1))
                        {
                            if (list[i].Count < 5)
                            {
                                list[i].Add(this.levelUpSkillId);
                            }
                        }
                    }
                    this.RequestChangeActiveSkill(list[0], list[1]);
                }
            }
            else
            {
                QEventCenter.Instance.SendEvent(QEventType.UPGRADE_SKILL_SUCCEEDULIST, this.levelUpSkillId);
            }
            this.CheckHasNewSkillRemind();
            QTaskDataNew.Instance.UpdateCountTaskProgress(TaskType.TASK_LEARN_SKILL);
            // Only Type 2 rows refresh the total combat effect in this handler.
            if (configById.Type == 2)
            {
                QYGlobalData.Instance.UpdateTotalCombatEffect(false);
            }
        }
        /// <summary>
        /// Checks the next node in a fixed order and returns the first failing code: final node 4,
        /// missing config 5, level 3, essence 1, then materials 2. E.g. a player below the required
        /// level gets 3 even when essence is also short. Materials must pass both the bag count in
        /// CheckMaterialEnough and the item count from the game data manager. Also refreshes
        /// m_CanOpenNextNode.
        /// </summary>
        public int CheckCanOpenNextNode()
        {
            int result = 0;
            if (this.IsFinalNode())
            {
                result = 4;
            }
            else
            {
                int node_id = this.SkillInfo.learned_skill_node_id + 1;
                SkillNodeCfg configById = CfgManager.GetConfigById<SkillNodeCfg>(node_id, false);
                if (configById == null)
                {
                    result = 5;
                }
                else
                {
                    if (QYPlayerInfoData.Instance.Level < configById.RequiredLevel)
                    {
                        result = 3;
                    }
                    else
                    {
                        if (QYPlayerInfoData.Instance.Essence < configById.EssenceCost)
                        {
                            result = 1;
                        }
                        else
                        {
                            if (!this.CheckMaterialEnough(configById))
                            {
                                result = 2;
                            }
                            else
                            {
                                for (int i = 0; i < configById.listItemCost.Count; i++)
                                {
                                    QDropParam qDropParam = configById.listItemCost[i];
                                    int itemCountByCfgId = QYGameDataManager.Instance.GetItemCountByCfgId(qDropParam.ConfigId);
                                    if (itemCountByCfgId < qDropParam.Count)
                                    {
                                        result = 2;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            this.m_CanOpenNextNode = (result == 0);
            return result;
        }
        /// <summary>
        /// A learned_skill_node_id at or past m_FinalNodeId means no node is left to open.
        /// </summary>
        public bool IsFinalNode()
        {
            return this.SkillInfo.learned_skill_node_id >= this.m_FinalNodeId;
        }
        /// <summary>
        /// A row with no next level (NextSkillId 0 or less) is Max, and this is checked first, so
        /// it also applies to unlearned rows. Otherwise the target row is the next one for a
        /// learned skill, or the skill's own row when not yet learned. The target's node
        /// requirement decides Locked, then its item requirement decides CanUpgrade versus
        /// CanNotUpgrade. No item id (0 or less) counts as CanUpgrade.
        /// </summary>
        public QSkillData.StatusType GetSkillStatus(QSkillData.QSkillStruct skillStruct)
        {
            SkillLvUpCfg configById = CfgManager.GetConfigById<SkillLvUpCfg>(skillStruct.cfgId, false);
            if (configById.NextSkillId <= 0)
            {
                return QSkillData.StatusType.Max;
            }
            SkillLvUpCfg configById2 = CfgManager.GetConfigById<SkillLvUpCfg>(configById.NextSkillId, false);
            if (!skillStruct.isActive)
            {
                configById2 = CfgManager.GetConfigById<SkillLvUpCfg>(skillStruct.cfgId, false);
            }
            if (configById2.RequireSkillnode > this.SkillInfo.learned_skill_node_id)
            {
                return QSkillData.StatusType.Locked;
            }
            int goodsCountInBag = QYBagData.Instance.GetGoodsCountInBag(configById2.RequireItemId);
            if (configById2.RequireItemId > 0)
            {
                if (goodsCountInBag >= configById2.RequireItemNum)
                {
                    return QSkillData.StatusType.CanUpgrade;
                }
            }
            else
            {
                return QSkillData.StatusType.CanUpgrade;
            }
            return QSkillData.StatusType.CanNotUpgrade;
        }
        /// <summary>
        /// talentType is the 0-based set index. The match is by cfgId / 10, so any level of the
        /// skill counts as equipped.
        /// </summary>
        public bool IsSkillEquipment(int _skillId, int talentType)
        {
            return this.skillListInfo[talentType][0].ContainsKey(_skillId / 10);
        }
        /// <summary>
        /// Returns equipped cfgIds in ascending key order (cfgId / 10), as the SortedList
        /// enumerates them, not in sortKey order.
        /// </summary>
        public List<int> GetFrontSkillList(int talentType)
        {
            List<int> list = new List<int>();
            foreach (KeyValuePair<int, QSkillData.QSkillStruct> current in this.skillListInfo[talentType][0])
            {
                QSkillData.QSkillStruct value = current.Value;
                list.Add(value.cfgId);
            }
            return list;
        }
        /// <summary>
        /// Scans every SkillLvUpCfg row and keeps those that need exactly this node and match the
        /// player's profession modulo 10, the same filter InitSkillListInfo uses.
        /// </summary>
        public List<int> GetSkillIdBySkillNode(int _skillNode)
        {
            List<int> list = new List<int>();
            IList<CfgBase> config = CfgManager.GetConfig<SkillLvUpCfg>();
            for (int i = 0; i < config.Count; i++)
            {
                SkillLvUpCfg skillLvUpCfg = (SkillLvUpCfg)config[i];
                if (skillLvUpCfg.RequireSkillnode == _skillNode && skillLvUpCfg.Profession == QYPlayerInfoData.Instance.PlayerInfo.public_info.profession % 10)
                {
                    list.Add(skillLvUpCfg.Id);
                }
            }
            return list;
        }
        /// <summary>
        /// Talent 0 rows are looked up in set 0, which holds them as well as set 1. This needs
        /// skillListInfo built and the key present; otherwise the access throws.
        /// </summary>
        public QSkillData.QSkillStruct GetSkillStruct(int skillId)
        {
            SkillLvUpCfg configById = CfgManager.GetConfigById<SkillLvUpCfg>(skillId, false);
            int setIndex = System.Math.Max(0, configById.Talent - 1);
            return this.skillListInfo[setIndex][(int)configById.Type][skillId / 10];
        }
        /// <summary>
        /// Name, text and icon come from SkillCfg for active ids and from PassiveSkillCfg
        /// otherwise, so a row must exist in the matching table. needSkillNode is the next row's
        /// node requirement for a learned skill that has a next level, and this row's own
        /// requirement otherwise. It stays 0 when no SkillLvUpCfg row is found.
        /// </summary>
        [ExportToLua]
        public QSkillData.QSkillInfoStruct GetSkillInfoStruct(int skillId)
        {
            QSkillData.QSkillInfoStruct qSkillInfoStruct = default(QSkillData.QSkillInfoStruct);
            qSkillInfoStruct.id = skillId;
            qSkillInfoStruct.is_active_skill = this.IsActiveSkill(skillId);
            if (qSkillInfoStruct.is_active_skill)
            {
                SkillCfg configById = CfgManager.GetConfigById<SkillCfg>(skillId, false);
                qSkillInfoStruct.name = QLanguage.GetLang(LangConfig.SKILL_NAME, skillId);
                qSkillInfoStruct.desc = QLanguage.GetLang(LangConfig.SKILL_DESC, skillId);
                qSkillInfoStruct.icon_sprite_name = "icon" + configById.Icon;
                qSkillInfoStruct.level = configById.Level;
                qSkillInfoStruct.sType = QLanguage.GetLangCustom("Skill_Equip_ActiveSkill");
                qSkillInfoStruct.atlas_name = QCommon.GetSkillIconAtalsName(configById.Icon);
            }
            else
            {
                PassiveSkillCfg configById2 = CfgManager.GetConfigById<PassiveSkillCfg>(skillId, false);
                qSkillInfoStruct.name = QLanguage.GetLang(LangConfig.PASSIVESKILL_NAME, skillId);
                qSkillInfoStruct.desc = QLanguage.GetLang(LangConfig.PASSIVESKILL_DESC, skillId);
                qSkillInfoStruct.icon_sprite_name = "icon" + configById2.Icon;
                qSkillInfoStruct.level = configById2.SkillLevel;
                qSkillInfoStruct.sType = QLanguage.GetLangCustom("Skill_Equip_PassiveSkill");
                qSkillInfoStruct.atlas_name = QCommon.GetSkillIconAtalsName(configById2.Icon);
            }
            SkillLvUpCfg configById3 = CfgManager.GetConfigById<SkillLvUpCfg>(skillId, true);
            if (configById3 != null)
            {
                QSkillData.QSkillStruct skillStruct = this.GetSkillStruct(skillId);
                if (configById3.NextSkillId > 0 && skillStruct.isActive)
                {
                    SkillLvUpCfg configById4 = CfgManager.GetConfigById<SkillLvUpCfg>(configById3.NextSkillId, false);
                    qSkillInfoStruct.needSkillNode = configById4.RequireSkillnode;
                }
                else
                {
                    qSkillInfoStruct.needSkillNode = configById3.RequireSkillnode;
                }
            }
            return qSkillInfoStruct;
        }
        /// <summary>
        /// The split is purely by id value: e.g. 150000 is active and 200000 is passive.
        /// </summary>
        public bool IsActiveSkill(int skillId)
        {
            return skillId < 200000;
        }
        /// <summary>
        /// Only replaces an existing entry; a list without the key is left as it is.
        /// </summary>
        private void UpdataSkillInfo(int _skillId, SortedList<int, QSkillData.QSkillStruct> _dict, QSkillData.QSkillStruct value)
        {
            if (_dict.ContainsKey(_skillId / 10))
            {
                _dict[_skillId / 10] = value;
            }
        }
        /// <summary>
        /// Forced adds always overwrite. Otherwise an existing entry with a lower cfgId is kept, so
        /// the list ends up holding the lowest id of each key. E.g. adding 1003 then 1001 leaves
        /// 1001, and adding 1001 then 1003 also leaves 1001.
        /// </summary>
        private void AddSkillToDict(int _skillId, bool _isActive, SortedList<int, QSkillData.QSkillStruct> _dict, bool _isForce = false)
        {
            int skillKey = _skillId / 10;
            if (_isForce)
            {
                _dict[skillKey] = new QSkillData.QSkillStruct(_skillId, _isActive);
            }
            else
            {
                QSkillData.QSkillStruct qSkillStruct;
                if (_dict.TryGetValue(skillKey, out qSkillStruct) && qSkillStruct.cfgId < _skillId)
                {
                    return;
                }
                _dict[skillKey] = new QSkillData.QSkillStruct(_skillId, _isActive);
            }
        }
        /// <summary>
        /// Overlays server data on the config-built tables. Learned skills are forced in as active,
        /// replacing the unlearned starting row under the same key. Then each talent's equipped ids
        /// are forced into slot 0. Must run after InitSkillListInfo.
        /// </summary>
        private void UpdataSkillListInfo()
        {
            for (int i = 0; i < (int)this.skill_info.learned_skills.Count; i++)
            {
                int cfg_id = (int)this.skill_info.learned_skills[i];
                SkillLvUpCfg configById = CfgManager.GetConfigById<SkillLvUpCfg>(cfg_id, false);
                if (configById.Talent == 0)
                {
                    this.AddSkillToDict(configById.Id, true, this.skillListInfo[0][(int)configById.Type], true);
                    this.AddSkillToDict(configById.Id, true, this.skillListInfo[1][(int)configById.Type], true);
                }
                else
                {
                    this.AddSkillToDict(configById.Id, true, this.skillListInfo[configById.Talent - 1][(int)configById.Type], true);
                }
            }
            for (int j = 0; j < (int)this.skill_info.front_active_skill_1.Count; j++)
            {
                int cfg_id = (int)this.skill_info.front_active_skill_1[j];
                SkillLvUpCfg configById = CfgManager.GetConfigById<SkillLvUpCfg>(cfg_id, false);
                this.AddSkillToDict(configById.Id, true, this.skillListInfo[0][0], true);
            }
            for (int k = 0; k < (int)this.skill_info.front_active_skill_2.Count; k++)
            {
                int cfg_id = (int)this.skill_info.front_active_skill_2[k];
                SkillLvUpCfg configById = CfgManager.GetConfigById<SkillLvUpCfg>(cfg_id, false);
                this.AddSkillToDict(configById.Id, true, this.skillListInfo[1][0], true);
            }
        }
        /// <summary>
        /// Rebuilds skillListInfo from scratch, discarding earlier entries, and seeds it as not
        /// learned with every level-up row matching profession % 10. Only the lowest id per key is
        /// kept. Talent 0 rows go into both sets, talent 1 into set 0, and any other talent into
        /// set 1. A missing config leaves all six lists empty.
        /// </summary>
        private void InitSkillListInfo()
        {
            this.skillListInfo = new List<List<SortedList<int, QSkillData.QSkillStruct>>>();
            List<SortedList<int, QSkillData.QSkillStruct>> set1 = new List<SortedList<int, QSkillData.QSkillStruct>>();
            SortedList<int, QSkillData.QSkillStruct> set1Slot0 = new SortedList<int, QSkillData.QSkillStruct>();
            SortedList<int, QSkillData.QSkillStruct> set1Slot1 = new SortedList<int, QSkillData.QSkillStruct>();
            SortedList<int, QSkillData.QSkillStruct> set1Slot2 = new SortedList<int, QSkillData.QSkillStruct>();
            set1.Add(set1Slot0);
            set1.Add(set1Slot1);
            set1.Add(set1Slot2);
            List<SortedList<int, QSkillData.QSkillStruct>> set2 = new List<SortedList<int, QSkillData.QSkillStruct>>();
            SortedList<int, QSkillData.QSkillStruct> set2Slot0 = new SortedList<int, QSkillData.QSkillStruct>();
            SortedList<int, QSkillData.QSkillStruct> set2Slot1 = new SortedList<int, QSkillData.QSkillStruct>();
            SortedList<int, QSkillData.QSkillStruct> set2Slot2 = new SortedList<int, QSkillData.QSkillStruct>();
            set2.Add(set2Slot0);
            set2.Add(set2Slot1);
            set2.Add(set2Slot2);
            this.skillListInfo.Add(set1);
            this.skillListInfo.Add(set2);
            IList<CfgBase> config = CfgManager.GetConfig<SkillLvUpCfg>();
            if (config != null)
            {
                int profession = QYPlayerInfoData.Instance.PlayerInfo.public_info.profession;
                for (int i = 0; i < config.Count; i++)
                {
                    SkillLvUpCfg skillLvUpCfg = (SkillLvUpCfg)config[i];
                    if (skillLvUpCfg.Profession == profession % 10)
                    {
                        if (skillLvUpCfg.Talent == 0)
                        {
                            this.AddSkillToDict(skillLvUpCfg.Id, false, this.skillListInfo[0][(int)skillLvUpCfg.Type], false);
                            this.AddSkillToDict(skillLvUpCfg.Id, false, this.skillListInfo[1][(int)skillLvUpCfg.Type], false);
                        }
                        else
                        {
                            this.AddSkillToDict(skillLvUpCfg.Id, false, this.skillListInfo[(skillLvUpCfg.Talent == 1) ? 0 : 1][(int)skillLvUpCfg.Type], false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies the values out and orders them by sortKey, the config Serial, rather than by the
        /// list's key.
        /// </summary>
        public List<QSkillData.QSkillStruct> GetSortList(SortedList<int, QSkillData.QSkillStruct> sortList)
        {
            List<QSkillData.QSkillStruct> list = new List<QSkillData.QSkillStruct>();
            foreach (KeyValuePair<int, QSkillData.QSkillStruct> current in sortList)
            {
                list.Add(current.Value);
            }
            list.Sort(new System.Comparison<QSkillData.QSkillStruct>(this.Sort));
            return list;
        }
        private int Sort(QSkillData.QSkillStruct skillStructa, QSkillData.QSkillStruct skillStructb)
        {
            if (skillStructa.sortKey > skillStructb.sortKey)
            {
                return 1;
            }
            if (skillStructa.sortKey < skillStructb.sortKey)
            {
                return -1;
            }
            return 1;
        }
        /// <summary>
        /// Builds a mask in the form of SkillRemindIndex. Each CanUpgrade entry ORs in its Talent
        /// value, with 0 counted as 3 for both talents; e.g. one talent 1 skill and one talent 2
        /// skill give 1 | 2 = 3. Equipped-slot entries are visited too, but repeats only OR the
        /// same bits. Returns 0 before the tables exist.
        /// </summary>
        private int CheckHasSkillToUpgrade()
        {
            int talentMask = 0;
            if (this.skillListInfo != null)
            {
                for (int i = 0; i < this.skillListInfo.Count; i++)
                {
                    for (int j = 0; j < this.skillListInfo[i].Count; j++)
                    {
                        using (IEnumerator<KeyValuePair<int, QSkillData.QSkillStruct>> enumerator = this.skillListInfo[i][j].GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                KeyValuePair<int, QSkillData.QSkillStruct> current = enumerator.Current;
                                QSkillData.StatusType skillStatus = this.GetSkillStatus(current.Value);
                                if (skillStatus == QSkillData.StatusType.CanUpgrade)
                                {
                                    SkillLvUpCfg configById = CfgManager.GetConfigById<SkillLvUpCfg>(current.Value.cfgId, false);
                                    int talentBits = configById.Talent;
                                    if (talentBits == 0)
                                    {
                                        talentBits = 3;
                                    }
                                    talentMask |= talentBits;
                                }
                            }
                        }
                    }
                }
            }
            return talentMask;
        }
        /// <summary>
        /// Returns false at the first cost entry the bag cannot cover; an empty cost list passes.
        /// </summary>
        private bool CheckMaterialEnough(SkillNodeCfg cfg)
        {
            int count = cfg.listItemCost.Count;
            for (int i = 0; i < count; i++)
            {
                QDropParam qDropParam = cfg.listItemCost[i];
                int countInBag = QYBagData.Instance.GetGoodsCountInBag(qDropParam.ConfigId);
                countInBag = System.Math.Min(countInBag, qDropParam.Count);
                if (countInBag < qDropParam.Count)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// The open-node check is the left operand of ||, so it runs every time and keeps
        /// m_CanOpenNextNode current. Swapping the operands would skip it whenever an upgrade is
        /// available. The mask goes out as an event, and the combined flag drives the skill remind.
        /// </summary>
        public void CheckHasNewSkillRemind()
        {
            int upgradeMask = this.CheckHasSkillToUpgrade();
            bool hasRemind = upgradeMask != 0;
            hasRemind = (this.CheckCanOpenNextNode() == 0 || hasRemind);
            QEventCenter.Instance.SendEvent(QEventType.UPDATE_HAS_SKILL_TO_UPGRADE, upgradeMask);
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam
            {
                type = QRemindType.SKILL,
                hasNew = hasRemind
            });
        }
        /// <summary>
        /// Counts learned (isActive) entries in slot 1 of each talent and returns the larger count;
        /// e.g. 3 in set 0 and 4 in set 1 give 4. Talent 0 rows sit in both sets and are counted in
        /// each. Needs the tables built.
        /// </summary>
        public int GetLearnSkillCount()
        {
            int set1Count = 0;
            using (IEnumerator<KeyValuePair<int, QSkillData.QSkillStruct>> enumerator = this.skillListInfo[0][1].GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<int, QSkillData.QSkillStruct> current = enumerator.Current;
                    QSkillData.QSkillStruct skill = current.Value;
                    if (skill.isActive)
                    {
                        set1Count++;
                    }
                }
            }
            int set2Count = 0;
            using (IEnumerator<KeyValuePair<int, QSkillData.QSkillStruct>> enumerator = this.skillListInfo[1][1].GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<int, QSkillData.QSkillStruct> current = enumerator.Current;
                    QSkillData.QSkillStruct skill = current.Value;
                    if (skill.isActive)
                    {
                        set2Count++;
                    }
                }
            }
            return UnityEngine.Mathf.Max(set1Count, set2Count);
        }
    }
}
