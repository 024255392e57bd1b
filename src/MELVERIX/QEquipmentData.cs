/*
 * Client-side equipment state and requests: it sends enhance, star-rising, level-up, refine, gem
 * and achievement requests to the logic server, and handles the matching responses. Each handler
 * updates shared player or equipment data, refreshes task and seven-goal progress, and raises UI
 * events. Gem-slot edits depend on the operated equipment and gem DTOs being set by the caller,
 * and on the slot stored when the request goes out, before the response arrives. Gem lists are
 * rebuilt from QYGemData into buckets by quality and main property. Equipment types are 1-based,
 * while slots and bucket indices are 0-based.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    public class QEquipmentData : QBaseData
    {
        /// <summary>
        /// -1 means no selection; GetDefaultDisplayEquipmentIndex treats -1 or an out-of-range
        /// index as unset and picks a default.
        /// </summary>
        public int SelectedEquipmentSlot = -1;
        public int SelectedEquipmentIndex = -1;

        public bool isEquipGem;
        public int EquipmentOperation;
        public int SlotId;
        public bool useAutoBuy;

        /// <summary>
        /// Keyed by equipment slot 0 to EQUIPMENT_NUM-1, each holding LOCK_NUM flags, all false
        /// after DoInit.
        /// </summary>
        public Dictionary<int, List<bool>> LockStateDic = new Dictionary<int, List<bool>>();
        private List<List<List<GemDto>>> gemList;
        private List<List<GemDto>> equipableGemList;

        public EquipmentDto m_OperateEquipmentDto;
        public GemDto m_OperateGemDto;
        /// <summary>
        /// Slot from the latest equip or unequip request, read by the response handler; a second
        /// request before the first response overwrites it.
        /// </summary>
        private int OperateGemSlot;

        #region singleton
        private static QEquipmentData instance;
        public QEquipmentData()
        {

        }
        public static QEquipmentData Instance
        {
            get
            {
                // Created on first access; after Destroy nulls it, the next access builds a fresh,
                // uninitialised-by-this-class instance.
                return instance ?? (instance = new QEquipmentData());
            }
        }
        #endregion

        /// <summary>
        /// Uses Dictionary.Add, so running it again on the same instance would throw for duplicate
        /// keys 0 to 5.
        /// </summary>
        protected override void DoInit()
        {
            for (int i = 0; i < EQUIPMENT_NUM; i++)
            {
                LockStateDic.Add(i, new List<bool>());
                for (int j = 0; j < LOCK_NUM; j++)
                {
                    LockStateDic[i].Add(false);
                }
            }
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Handlers are unregistered before Cleanup and nulling, so no response can reach an
        /// instance that has been discarded.
        /// </summary>
        public static void Destroy()
        {
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        /// <summary>
        /// Each registration is mirrored in UnregisterMsgHandler with the same method group; adding
        /// a message here without the matching unregister would leave the handler attached after
        /// Destroy.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_ENHANCE_EQUIPMENT, EnhanceEquipmentResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_LEVEL_UP_EQUIPMENT, LevelUpEquipmentResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_REFINE_EQUIPMENT, RefineEquipmentResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_SAVE_EQUIPMENT_REFINEMENT, SaveEquipmentRefinementResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_EQUIP_GEM, EquipGemResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_UNEQUIP_GEM, UnequipGemResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_EQUIPMENT_RISING_STAR, EquipmentRisingStarResponse_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_ENHANCE_EQUIPMENT, EnhanceEquipmentResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_LEVEL_UP_EQUIPMENT, LevelUpEquipmentResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_REFINE_EQUIPMENT, RefineEquipmentResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_SAVE_EQUIPMENT_REFINEMENT, SaveEquipmentRefinementResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_EQUIP_GEM, EquipGemResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_UNEQUIP_GEM, UnequipGemResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_EQUIPMENT_RISING_STAR, EquipmentRisingStarResponse_Handler);
        }

        /// <summary>
        /// Reads the live list from QYEquipmentData on every access, so counts and indices reflect
        /// that data at call time.
        /// </summary>
        public List<EquipmentDto> EquippedEquipments
        {
            get
            {
                return QYEquipmentData.Instance.EquippedEquipmentList;
            }
        }

        public List<List<List<GemDto>>> GemList
        {
            get { return gemList;}
            set { gemList = value; }
        }

        public List<List<GemDto>> EquipableGemList
        {
            get { return equipableGemList; }
            set { equipableGemList = value; }
        }

        /// <summary>
        /// Finds the first equipped item whose type equals the argument; the slot is type-1. For
        /// example, type 3 found at list position 1 gives index 1 and slot 2. If nothing matches,
        /// both selections keep their old values.
        /// </summary>
        public void SetDefaultEquipmentIndex(int type)
        {
            for (int i = 0; i < QYEquipmentData.Instance.EquippedEquipmentList.Count; i++)
            {
                if (QYEquipmentData.Instance.EquippedEquipmentList[i].type == type)
                {
                    SelectedEquipmentIndex = i;
                    SelectedEquipmentSlot = type - 1;
                    break;
                }
            }
        }
        /// <summary>
        /// Six equipment slots, matching the six types scanned in GetDefaultDisplayEquipmentIndex.
        /// </summary>
        public int EQUIPMENT_NUM
        {
            get { return 6; }
        }
        public int LOCK_NUM
        {
            get { return 3; }
        }

        /// <summary>
        /// 强化装备
        /// </summary>
        /// <param name="equipment_id"></param>
        public void RequestEnhanceEquipment(int equipment_id)
        {
            EnhanceEquipmentRequest request = new EnhanceEquipmentRequest();
            request.equipment_id = equipment_id;
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_ENHANCE_EQUIPMENT, request);
        }
        private void EnhanceEquipmentResponse_Handler(QProtoMessage msg)
        {
            // The response carries the absolute enhance level and progress, not deltas, so the UI
            // event and the player data both get final values.
            EnhanceEquipmentResponse response = (EnhanceEquipmentResponse)msg.Msg;
            int equipment_type = response.equipment_type;
            int enhancedLevel = response.enhanced_level;
            int progress = response.enhanced_progress;
            // UI listeners read these two string keys from the event payload.
            Dictionary<string, int> dic = new Dictionary<string, int> { { "enhanced_level", enhancedLevel }, { "enhanced_progress", progress } };
            QEventCenter.Instance.SendEvent(MELVERIX.QEventType.EVENT_UI_EQUIPMENT_ENHANCE_SUCCESS, dic);
            QYPlayerInfoData.Instance.EnhanceEquipment(equipment_type, enhancedLevel, progress);
            MELVERIX.QTaskDataNew.Instance.UpdateCountTaskProgress(TaskType.TASK_ENHANCE_EQUIPMENT);
            // Passes the total enhance level across all equipment as the progress value, unlike
            // the other goals here, which add 1 per response.
            QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.ENCHACE_EQUIP, QYPlayerInfoData.Instance.GetEquipmentTotalEnhanceLevel());

        }

        /// <summary>
        /// 进阶装备
        /// </summary>
        /// <param name="equipmentId"></param>
        public void RequestEquipmentRisingStar(int equipmentId)
        {
            EquipmentRisingStarRequest request = new EquipmentRisingStarRequest();
            request.equipment_id = equipmentId;
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_EQUIPMENT_RISING_STAR, request);
        }
        private void EquipmentRisingStarResponse_Handler(QProtoMessage msg)
        {
            EquipmentRisingStarResponse response = (EquipmentRisingStarResponse)msg.Msg;
            int equipment_type = response.equipment_type;
            int star = response.star;
            QYPlayerInfoData.Instance.EquipmentRisingStar(equipment_type, star);
            QEventCenter.Instance.SendEvent(MELVERIX.QEventType.EVENT_UI_EQUIPMENT_RISING_STAR_SUCCESS);
            QEventCenter.Instance.SendEvent(MELVERIX.QEventType.REFRESH_EQUIPMENT_MAIN);
            // Pets are re-requested only when the total star count is even after this rise; for
            // example, a total of 4 triggers the request and 5 does not.
            if (QYPlayerInfoData.Instance.GetEquipmentTotalStar()%2==0)
            {
                QYPetData.Instance.RequestGetPetList();
            }
            QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.UP_STAR_EQUIPMENT, 1);
        }


        /// <summary>
        /// 升级装备
        /// </summary>
        /// <param name="equipment_id"></param>
        public void RequestLevelUpEquipment(int equipment_id)
        {
            LevelUpEquipmentRequest request = new LevelUpEquipmentRequest();
            request.equipment_id = equipment_id;
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_LEVEL_UP_EQUIPMENT, request);
        }
        private void LevelUpEquipmentResponse_Handler(QProtoMessage msg)
        {
            // The response body is not read; only an event and one goal tick follow.
            QEventCenter.Instance.SendEvent(MELVERIX.QEventType.EQUIPMENT_UPGRADE);
            QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.CUILIAN_EQUIP, 1);
        }
        /// <summary>
        /// 洗炼装备
        /// </summary>
        /// <param name="equipment_id"></param>
        /// <param name="lock_list"></param>
        public void RequestRefineEquipment(int equipment_id, List<bool> lock_list)
        {
            RefineEquipmentRequest request = new RefineEquipmentRequest();
            request.equipment_id = equipment_id;
            // The lock flags are copied in order, one per refinable attribute, into the request's
            // locked list.
            request.locked.AddRange(lock_list);
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_REFINE_EQUIPMENT, request);
        }
        private void RefineEquipmentResponse_Handler(QProtoMessage msg)
        {
            QEventCenter.Instance.SendEvent(MELVERIX.QEventType.EVENT_UI_EQUIPMENT_EXREFINE);
            QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.REFINE_EQUIPMENT, 1);
        }
        /// <summary>
        /// 保存洗炼属性
        /// </summary>
        /// <param name="equipment_id"></param>
        /// <param name="save"></param>
        public void RequestSaveEquipmentRefinement(int equipment_id, bool save)
        {
            SaveEquipmentRefinementRequest request = new SaveEquipmentRefinementRequest();
            request.equipment_id = equipment_id;
            request.save = save;
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_SAVE_EQUIPMENT_REFINEMENT, request);
        }
        /// <summary>
        /// Ignores the response body; listeners on this event must fetch fresh data themselves.
        /// </summary>
        private void SaveEquipmentRefinementResponse_Handler(QProtoMessage msg)
        {
            QEventCenter.Instance.SendEvent(MELVERIX.QEventType.EVENT_UI_EQUIPMENT_EXREFINE_SAVE);
        }
        /// <summary>
        /// 请求修改成就属性
        /// </summary>
        /// <param name="id">装备id</param>
        /// <param name="achievement_id">成就id</param>
        public void RequestChangeAchievement(int id, int achievement_id)
        {
            ChangeAchievementRequest request = new ChangeAchievementRequest();
            request.equipment_id = id;
            request.achievement_id = achievement_id;
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_CHANGE_ACHIEVEMENT, request);
        }

        /// <summary>
        /// Builds a 4×4 grid: the outer index is Quality-2 and the inner index is MainProperty-1. A
        /// gem with Quality 3 and MainProperty 2 lands in list[1][1]. Quality outside 2 to 5 or
        /// MainProperty outside 1 to 4 throws ArgumentOutOfRangeException.
        /// </summary>
        public void GetGemList()
        {
            List<GemDto> allGem = QYGemData.Instance.GemList;
            List<List<List<GemDto>>> list = new List<List<List<GemDto>>>();
            for (int i = 0; i < 4; i++)
            {
                list.Add(new List<List<GemDto>>());
                for (int j = 0; j < 4; j++)
                {
                    list[i].Add(new List<GemDto>());
                }
            }
            for (int i = 0; i < allGem.Count; i++)
            {
                GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(allGem[i].config_id);
                list[gemCfg.Quality - 2][gemCfg.MainProperty - 1].Add(allGem[i]);
            }
            // The whole grid is replaced, not edited in place, so callers holding the previous
            // GemList keep a stale snapshot.
            GemList = list;
        }
        /// <summary>
        /// Buckets every gem by MainProperty-1 into four lists, so MainProperty 1 to 4 maps to
        /// index 0 to 3.
        /// </summary>
        public void GetEquipableGemList(int gemType)
        {
            List<GemDto> allGem = QYGemData.Instance.GemList;
            List<List<GemDto>> list = new List<List<GemDto>>();
            for (int i = 0; i < 4; i++)
            {
                list.Add(new List<GemDto>());
            }
            for (int i = 0; i < allGem.Count; i++)
            {
                GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(allGem[i].config_id);
                list[gemCfg.MainProperty - 1].Add(allGem[i]);
            }
            EquipableGemList = list;
        }
        /// <summary>
        /// The slot is stored before sending, so the response handler knows which equipped_gem
        /// entry to write.
        /// </summary>
        public void RequestEquipGem(int equipment_id, int gem_id, int slot)
        {
            EquipGemRequest request = new EquipGemRequest();
            request.equipment_id = equipment_id;
            request.gem_cfgId = gem_id;
            request.slot = slot;
            OperateGemSlot = slot;
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_EQUIP_GEM, request);
        }
        /// <summary>
        /// Requires m_OperateEquipmentDto and m_OperateGemDto to be set before the response
        /// arrives. It stores the gem's config id, not an instance id, in the slot, which matches
        /// how GetEquippedGemCount looks up GemCfg by that value.
        /// </summary>
        private void EquipGemResponse_Handler(QProtoMessage msg)
        {
            //使本地数据中装备槽信息正确
            m_OperateEquipmentDto.equipped_gem[OperateGemSlot] = m_OperateGemDto.config_id;
            // Regrouped after the slot update so listeners of the events below see the current gem
            // grid.
            GetGemList();
            QEventCenter.Instance.SendEvent(MELVERIX.QEventType.EVENT_UI_EQUIPMENT_EQUIP_GEM_SUCCESS);
            QEventCenter.Instance.SendEvent(MELVERIX.QEventType.REFRESH_EQUIPMENT_MAIN);

            QTaskDataNew.Instance.UpdateCountTaskProgress(TaskType.TASK_EMBED_GEM);
            // Runs after the local slot edit, so the remind state is computed from the new gem
            // layout.
            QYEquipmentData.Instance.UpdateEquipmentRemind();
        }
        public void RequestUnequipGem(int equipId, int slot)
        {
            UnequipGemRequest request = new UnequipGemRequest();
            request.equipId = equipId;
            // The request field is spelled solt, and the slot value goes there.
            request.solt = slot;
            OperateGemSlot = slot;
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_UNEQUIP_GEM, request);
        }
        private void UnequipGemResponse_Handler(QProtoMessage msg)
        {
            GetGemList();
            // Zero marks an empty slot; GetEquippedGemCount skips ids that are not above 0.
            m_OperateEquipmentDto.equipped_gem[OperateGemSlot] = 0;
            QEventCenter.Instance.SendEvent(MELVERIX.QEventType.REFRESH_EQUIPMENT_MAIN);
            QYEquipmentData.Instance.UpdateEquipmentRemind();
        }

        /// <summary>
        /// With no valid selection, it scans slots 0 to 5 in order and returns the list position of
        /// the lowest-typed equipped item, also setting SelectedEquipmentSlot. For example,
        /// equipped types [4,2] give slot 1 and position 1. It returns -1 when nothing is equipped
        /// and never writes SelectedEquipmentIndex.
        /// </summary>
        public int GetDefaultDisplayEquipmentIndex()
        {
            if (SelectedEquipmentIndex == -1 || SelectedEquipmentIndex >= EquippedEquipments.Count)
            {
                for (int i=0;i<6;i++)
                {
                    for (int j=0;j<EquippedEquipments.Count;j++)
                    {
                        if (EquippedEquipments[j].type-1==i)
                        {
                            SelectedEquipmentSlot = i;
                            return j;
                        }
                    }
                }
                return -1;
            }
            else
            {
                return SelectedEquipmentIndex;
            }
        }

        /// <summary>
        /// Maps a 0-based slot to its position in the equipped list, or -1 if that slot is empty;
        /// slot 2 looks for type 3.
        /// </summary>
        public int GetSelectedIndexInEquippedEquipments(int index)
        {
            for (int i=0;i<EquippedEquipments.Count;i++)
            {
                if (EquippedEquipments[i].type - 1 == index)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 已穿戴装备中符合等级的装备数量 随从信仰显示用
        /// </summary>
        /// <param name="required_equip_level"></param>
        /// <returns></returns>
        public int EquipedEquipmentCount(int required_equip_level)
        {
            int count = 0;
            for (int i = 0; i < EquippedEquipments.Count; i++)
            {
                EquipmentCfg eq = CfgManager.GetConfigById<EquipmentCfg>(EquippedEquipments[i].config_id);
                if (eq.RequiredLevel >= required_equip_level)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 获得装备强化等级
        /// </summary>
        /// <param name="type">装备套装类型</param>
        /// <returns></returns>
        public int GetEquipmentEnhanceLevel(int type)
        {
            // The 1-based type indexes EquipmentSlotInfoList at type-1; type 0 or a type beyond
            // the list size throws.
            return QYPlayerInfoData.Instance.EquipmentSlotInfoList[type - 1].enhance_level;
        }

        /// <summary>
        /// 装备上有指定等级宝石的数量
        /// </summary>
        /// <param name="gemLevel"></param>
        /// <returns></returns>
        public int GetEquippedGemCount(int gemLevel)
        {
            int count = 0;
            for (int i = 0; i < EquippedEquipments.Count; i++)
            {
                for (int j = 0; j < EquippedEquipments[i].equipped_gem.Count; j++)
                {
                    int id = EquippedEquipments[i].equipped_gem[j];
                    if (id > 0)
                    {
                        GemCfg cfg = CfgManager.GetConfigById<GemCfg>(id);
                        if (cfg.GemLv >= gemLevel)
                        {
                            count++;
                        }
                    }
                    
                }
            }
            return count;
        }

        /// <summary>
        /// 打开装备洗炼-十自篆刻共用的界面
        /// </summary>
        /// <param name="operationType"></param>
        public void OpenEquipmentOperationUI(QEquipmentOperationType operationType)
        {
            // isEquipGem is set on the singleton before the UI is created and SetParam is called,
            // so the flag is already in place when the controller receives its parameter.
            if (operationType == QEquipmentOperationType.EQUIP_GEM)
            {
                Instance.isEquipGem = true;
            }
            else
            {
                Instance.isEquipGem = false;
            }
            // The UI prefab's root must carry QEquipmentOperationUIController; otherwise
            // GetComponent returns null and SetParam throws.
            QUIManager.UI_Instance uiInstance = QUIManager.Instance.CreateUI("UI_EquipmentOperation");
            QEquipmentOperationUIController pC = uiInstance.objRoot.GetComponent<QEquipmentOperationUIController>();
            pC.SetParam(operationType);
        }
    }
}
