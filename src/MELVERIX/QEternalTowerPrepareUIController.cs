/*
 * Handles the eternal tower preparation screen's formation changes and the start of combat. A
 * change-pet event runs ChangeFormation_Handler, which splits the selected slot off the formation
 * list, caches the formation pets' configs, opens the pet list UI and gives it OnFifterPetist as
 * its filter. That filter reads the shared FrontIdList, FrontPetInfoDic, SelectedPetId and
 * SelectedPetCfg fields, so they must be filled before it runs. A challenge-combat response of the
 * matching type enters combat directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using Object = UnityEngine.Object;

namespace MELVERIX
{
    public class QEternalTowerPrepareUIController : QBaseController
    {
        /// <summary>
        /// 存阵容宠物配置信息 Key宠物ID Value配置信息
        /// </summary>
        private Dictionary<int, PetCfg> FrontPetInfoDic;

        /// <summary>
        /// 阵容宠物ID列表
        /// </summary>
        private List<int> FrontIdList;

        /// <summary>
        /// 被选中的宠物ID
        /// </summary>
        private int SelectedPetId;

        /// <summary>
        /// 被选中的宠物配置信息
        /// </summary>
        private PetCfg SelectedPetCfg;

        protected override void PreInit()
        {
        }

        protected override void RegisterEvent()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeCombatResponse_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_ETERNAL_TOWER_CHANGE_PET, ChangeFormation_Handler);
        }

        protected override void UnregisterEvent()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeCombatResponse_Handler, null);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_ETERNAL_TOWER_CHANGE_PET, ChangeFormation_Handler);
        }

        /// <summary>
        /// 修改阵容事件触发
        /// </summary>
        /// <param name="param">传入阵容宠物列表, 最后一位元素为选择的位置</param>
        private void ChangeFormation_Handler(object param)
        {
            // The cast list is shortened in place, so the sender's own list also loses its
            // trailing position element. Example: [101, 0, 205, 3] gives position 3, so
            // SelectedPetId is the third slot, 205, and the list becomes [101, 0, 205].
            FrontIdList = (List<int>)param;
            //选择的阵容位置
            int selectedPos = FrontIdList[FrontIdList.Count - 1];
            //阵容宠物ID
            SelectedPetId = FrontIdList[selectedPos - 1];
            FrontIdList.RemoveAt(FrontIdList.Count - 1);

            //存阵容宠物配置信息 Key宠物ID Value宠物配置信息
            FrontPetInfoDic = this.GetPetCfgDic(FrontIdList);

            QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_PetList");
            QPetListUIController controller = ui.objRoot.GetComponent<QPetListUIController>();
            controller.petListUseType = QPetListUIController.PetListUseType.EternalTower;

            //显示被选宠物信息
            QEventCenter.Instance.SendEvent(QEventType.EVENT_SET_PET_LIST_PARAM, SelectedPetId);

            //过滤不符合条件的宠物
            controller.filterFunc = OnFifterPetist;
        }

        /// <summary>
        /// 获取阵容宠物Dic
        /// </summary>
        private Dictionary<int, PetCfg> GetPetCfgDic(List<int> list)
        {
            Dictionary<int, PetCfg> result = new Dictionary<int, PetCfg>();
            for (int i = 0; i < list.Count; i++)
            {
                int frontPetId = list[i];
                // Ids of 0 or below are empty slots and get no entry. A repeated pet id overwrites
                // the same key.
                if (frontPetId > 0)
                {
                    PetDto petDto = QPetData.Instance.GetPetDtoByPetId(frontPetId);
                    PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(petDto.cfg_id);

                    result[petDto.pet_id] = petCfg;
                    if (petDto.pet_id == SelectedPetId)
                    {
                        SelectedPetCfg = petCfg;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 过滤宠物
        /// </summary>
        private List<PetDto> OnFifterPetist(List<PetDto> petList)
        {
            // Candidates come from QYPetData.Instance.ExceptSlimeAPetList. A candidate is dropped
            // when it shares a model with any filled formation slot, unless a pet is selected and
            // the candidate is that pet or has the selected pet's model, since it would take that
            // slot. Example: with formation models A (selected) and B, a model B candidate is
            // dropped, while models A and C are kept.
            List<PetDto> result = new List<PetDto>();
            for (int i = 0; i < QYPetData.Instance.ExceptSlimeAPetList.Count; i++)
            {
                PetDto petInfoItem = QYPetData.Instance.ExceptSlimeAPetList[i];
                PetCfg petInfoCfg = CfgManager.GetConfigById<PetCfg>(petInfoItem.cfg_id);

                bool isHave = true;
                for (int j = 0; j < FrontIdList.Count; j++)
                {
                    int petId = FrontIdList[j];
                    if (petId > 0)
                    {
                        PetCfg petCfg = FrontPetInfoDic[petId];

                        if (SelectedPetId > 0)
                        {
                            if (petInfoItem.pet_id == SelectedPetId || petInfoCfg.Model == SelectedPetCfg.Model) // 已上阵照样可以选择
                            {
                                isHave = true;
                                continue;
                            }
                        }

                        if (petInfoCfg.Model != petCfg.Model) // 模型符合条件
                        {
                            isHave = true;
                        }
                        else
                        {
                            isHave = false;
                            break;
                        }
                    }
                }

                // Skips a candidate already in the result, so no pet is listed twice.
                if (isHave && !result.Contains(petInfoItem))
                {
                    result.Add(petInfoItem);
                }
            }

            // The order puts the selected pet first, then higher extra_qualification, then higher
            // config Quality. Each return is second minus first, which sorts in descending order.
            // Example: qualifications 3 and 5 put the pet with 5 ahead.
            result.Sort((dto1, dto2) =>
            {
                int insertFormation1 = dto1.pet_id == SelectedPetId ? 1 : 0;
                int insertFormation2 = dto2.pet_id == SelectedPetId ? 1 : 0;

                PetCfg cfg1 = CfgManager.GetConfigById<PetCfg>(dto1.cfg_id);
                PetCfg cfg2 = CfgManager.GetConfigById<PetCfg>(dto2.cfg_id);
                if (insertFormation1 == insertFormation2)
                {
                    if (dto1.extra_qualification == dto2.extra_qualification)
                    {
                        return cfg2.Quality - cfg1.Quality;
                    }
                    else
                    {
                        return dto2.extra_qualification - dto1.extra_qualification;
                    }
                }
                else
                {
                    return insertFormation2 - insertFormation1;
                }
            });
            return result;
        }

        private void ChallengeCombatResponse_Handler(QProtoMessage msg)
        {
            ChallengeCombatResponse msgRsp = (ChallengeCombatResponse)msg.Msg;

            // Only COMBAT_AION_BATTLE responses with a fail_type of 0 start a fight here. Any
            // other response is ignored.
            if (msgRsp.combat_type == CombatType.COMBAT_AION_BATTLE && msgRsp.fail_type == 0)
            {
                int fightConfigId = msgRsp.combat_cfg_id;
                // A combat_cfg_id of 0 or below falls back to GameConfig.CombatId_EternalTower.
                if (fightConfigId <= 0)
                {
                    fightConfigId = GameConfig.CombatId_EternalTower;
                }
                // 直接进战斗
                QMapData.Instance.EnterCombat(msgRsp.combat_type, msgRsp.combat, msgRsp.combat_stage_count, fightConfigId);
            }
        }
    }
}
