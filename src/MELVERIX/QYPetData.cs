/*
 * Keeps the client's copy of the player's pets: the owned list, the warehouse list, lists built
 * from them for evolving and composing, and a cache of each pet's combat power. Server replies
 * come in through the handlers hooked up in RegisterMsgHandler; they replace or patch the lists,
 * and RefreshPetList then re-sorts, rebuilds the built lists and raises QEventCenter events.
 * UpdateData applies incremental PlayerChangeDto changes, and it does nothing until a full list
 * reply has filled PetList. Combat power mixes each pet's stats with guild tree levels, beast soul
 * level, passive skills and the player's pierce level, and is cached by pet id in
 * DicPetCombatEffect. Guardians are the strongest non-front pets, up to ProtectOpenedCount of
 * them, and their summed power becomes bonuses added to front pets, so the guardian list must be
 * rebuilt before front power is summed.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// 宠物系统的数据
    /// </summary>
	public class QYPetData : QBaseData
    {
        public const int MAX_PROTECT_COUNT = 3;

        /// <summary>
        /// 当前开放的异界守护数量
        /// </summary>
        public int ProtectOpenedCount = 0;

        /// <summary>
        /// 异界守护功能的开放等级
        /// </summary>
        public int ProtectFunctionOpenLevel = 0;

        /// <summary>
        /// 宠物仓库的数量
        /// </summary>
        public int DepositPetCount = 0;

        /// <summary>
        /// 第一个史莱姆，是否一定进化成功
        /// </summary>
        public bool IsFirstEvolution = false;

        /// <summary>
        /// 前台宠物的总战力
        /// </summary>
        public float PetFrontTotalCombatEffect = 0f;

        /// <summary>
        /// 异界守护总战力
        /// </summary>
        public float PetProtectTotalCombatEffect = 0f;

        /// <summary>
        /// 异界守护增加玩家的攻击力
        /// </summary>
        public float PetProtectAddPlayerAtt = 0f;

        /// <summary>
        /// 异界守护增加玩家的防御力
        /// </summary>
        public float PetProtectAddPlayerDef = 0f;

        /// <summary>
        /// 异界守护增加玩家的生命
        /// </summary>
        public float PetProtectAddPlayerHp = 0f;

        /// <summary>
        /// 异界守护增加前台宠物的攻击力
        /// </summary>
        public float PetProtectAddPetAtt = 0f;

        /// <summary>
        /// 异界守护增加前台宠物的防御力
        /// </summary>
        public float PetProtectAddPetDef = 0f;

        /// <summary>
        /// 异界守护增加前台宠物的生命
        /// </summary>
        public float PetProtectAddPetHp = 0f;

        /// <summary>
        /// 异界守护的宠物集合（根据当前开放的数量、战力排序后得到）
        /// </summary>
        public List<PetDto> PetProtectList = new List<PetDto>();

        /// <summary>
        /// 战斗结束，更新宠物战力后要刷新战力的宠物Id集合
        /// </summary>
        public Dictionary<int, float> DicPetCombatEffect = new Dictionary<int, float>();

        /// <summary>
        /// Row id of the PetGuardianCfg that UpdatePetProtectList reads to turn total guardian
        /// power into bonuses; it starts at 1 and nothing in this class changes it.
        /// </summary>
        public int PetProtectLevel = 1;

        public QYPetData()
        {
        }

        /// <summary>
        /// Created lazily by the Instance getter; Destroy sets it back to null, so the next read of
        /// Instance builds a fresh, empty object.
        /// </summary>
        private static QYPetData instance = null;
        public static QYPetData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QYPetData();
                }
                return instance;
            }
        }

        protected override void DoInit()
        {
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Handlers are unregistered before Cleanup and before the reference is dropped, so replies
        /// that arrive later can't reach the discarded instance.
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
        /// Both list requests (ALL and NPC) use MSG_GET_PET_LIST, so a single handler receives both
        /// and branches on list_type.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            // 宠物列表（战士、法师、射手、孵化蛋、召唤兽）
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_PET_LIST, GetPetListResponse_Handler); 

            // 宠物详情
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_PET_DETAIL, GetPetDetailResponse_Handler);

            // 宠物仓库中存取宠物
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CHANGE_PET_PLACE, ChangePetPlaceResponse_Handler); 

            // 宠物雇库容购买数量
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_QUICKLY_BUY, QuicklyBuyResponse_Handler); 
        }

        /// <summary>
        /// Must mirror RegisterMsgHandler exactly, passing the same message ids and handler
        /// methods, or a handler stays attached.
        /// </summary>
        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_PET_LIST, GetPetListResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_PET_DETAIL, GetPetDetailResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CHANGE_PET_PLACE, ChangePetPlaceResponse_Handler); 
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_QUICKLY_BUY, QuicklyBuyResponse_Handler); 
        }

        /// <summary>
        /// Stays null until the first ALL list reply arrives. UpdateData checks for null, but
        /// GetPetIndexById, SortPetComposeList, GetPetProtectList and the warehouse reply handler
        /// read it without checking.
        /// </summary>
        private List<PetDto> petList = null;
        /// <summary>
        /// 自己的宠物（退出游戏前未遣散的金宠或守护）
        /// </summary>
        public List<PetDto> PetList
        {
            get
            {
                return petList;
            }
            set
            {
                petList = value;
            }
        }

        /// <summary>
        /// Replaced as a whole only by the NPC list reply; the warehouse move handler edits it in
        /// place and needs it to be loaded first.
        /// </summary>
        private List<SimplePetDto> depositPet_list = null;
        /// <summary>
        /// 宠物仓库中的宠物
        /// </summary>
        public List<SimplePetDto> DepositPetList
        {
            get
            {
                return depositPet_list;
            }
            set
            {
                depositPet_list = value;
            }
        }

        private List<PetDto> pet_evolve_list = null;
        /// <summary>
        /// 可以用来进化的宠物
        /// </summary>
        public List<PetDto> PetEvolveList
        {
            get
            {
                return pet_evolve_list;
            }
            // The event is raised on every assignment, even when the same list is assigned again.
            set
            {
                pet_evolve_list = value;
                QEventCenter.Instance.SendEvent(QEventType.PET_EVOLVELIST_CHANGED);
            }

        }

        private List<PetDto> pet_compose_list = null;
        /// <summary>
        /// 可以用来合成的宠物
        /// </summary>
        public List<PetDto> PetComposeList
        {
            get
            {
                return pet_compose_list;
            }
            set
            {
                // Like PetEvolveList, this raises its event on every assignment.
                pet_compose_list = value;
                QEventCenter.Instance.SendEvent(QEventType.PET_COMPOSELIST);
            }
        }
 
        private List<PetDto> exceptSlimeAPetList = null;
        /// <summary>
        /// 除史莱姆A外的所有宠物
        /// </summary>
        public List<PetDto> ExceptSlimeAPetList
        {
            get
            {
                return exceptSlimeAPetList;
            }
            // The setter sorts the assigned list in place, so assigning null throws at Sort.
            // Order: pets in a formation (formation_slot other than -1) first, then higher
            // qualification_level, then higher extra_qualification, then higher config Quality,
            // then ascending config Id / 1000. Example: pets with cfg ids 11003 and 12005 tie on
            // all else; 11 - 12 is negative, so 11003 comes first. Pets with equal Id / 1000
            // compare equal, and List.Sort is unstable, so their order may change.
            set
            {
                exceptSlimeAPetList = value;
                exceptSlimeAPetList.Sort(delegate(PetDto pet1, PetDto pet2)
                {
                    int pet1InFormation = pet1.formation_slot != -1 ? 1 : 0;
                    int pet2InFormation = pet2.formation_slot != -1 ? 1 : 0;
                    if (pet1InFormation == pet2InFormation)
                    {
                        if (pet1.qualification_level == pet2.qualification_level)
                        {
                            if (pet1.extra_qualification == pet2.extra_qualification)
                            {
                                PetCfg pet_cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
                                // When both pets share a cfg_id the first config is reused, which
                                // saves a second lookup.
                                PetCfg pet_cfg2 = pet2.cfg_id == pet1.cfg_id ? pet_cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
                                if (pet_cfg1.Quality == pet_cfg2.Quality)
                                {
                                    return pet_cfg1.Id / 1000 - pet_cfg2.Id / 1000;
                                }
                                else
                                {
                                    return pet_cfg2.Quality - pet_cfg1.Quality;
                                }
                            }
                            else
                            {
                                return pet2.extra_qualification - pet1.extra_qualification;
                            }
                        }
                        else
                        {
                            return pet2.qualification_level - pet1.qualification_level;
                        }
                    }
                    else
                    {
                        return pet2InFormation - pet1InFormation;
                    }
                });
            }
        }

        /// <summary>
        /// Assigning the current list to itself runs the setter's sort again, for example after
        /// formation slots change.
        /// </summary>
        public void RefreshExceptSlimeAPetList()
        {
            ExceptSlimeAPetList = exceptSlimeAPetList;
        }

        /// <summary>
        /// 获取宠物列表
        /// </summary>
        public void RequestGetPetList()
        {
            // The reply is handled by the ALL branch of GetPetListResponse_Handler, which replaces
            // PetList completely.
            GetPetListRequest msg = new GetPetListRequest();
            msg.list_type = PetListType.ALL;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_PET_LIST, msg);
        }

        /// <summary>
        /// 获取梦幻城堡-宠物仓库中的宠物列表
        /// </summary>
        public void RequestGetDepositPetList()
        {
            GetPetListRequest msg = new GetPetListRequest();
            msg.list_type = PetListType.NPC;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_PET_LIST, msg);
        }


        /// <summary>
        /// Both pet list replies land here. ALL replaces the owned pets, fills the power cache and
        /// refreshes; NPC only sets the warehouse capacity and contents.
        /// </summary>
        void GetPetListResponse_Handler(QProtoMessage msg)
        {
            GetPetListResponse response = (GetPetListResponse)msg.Msg;
            if (response.list_type == PetListType.ALL)
            {
                // The evolve_must_success flag from the reply is stored along with the list.
                IsFirstEvolution = response.evolve_must_success;
                PetList = response.pet;

                for (int i = 0; i < PetList.Count; ++i)
                {
                    PetDto dto = PetList[i];
                    // Computes this pet's power and stores it in DicPetCombatEffect before the
                    // spirit link below.
                    CalculatePetCombatEffectForFirst(dto);
                    // If the pet has an equipped spirit, it is swapped for the bag's PetSpiritDto
                    // with the same id, so the pet and the bag then point to one object.
                    // Unequipped spirits, or ones not in the bag, stay as received.
                    for (int m = 0; m < QYBagData.Instance.BagGoods.PetSpiritList.Count; m++)
                    {
                        PetSpiritDto pet_spiritdto = QYBagData.Instance.BagGoods.PetSpiritList[m];
                        if (dto.pet_spirit != null && dto.pet_spirit.is_equipped && dto.pet_spirit.id == pet_spiritdto.id)
                        {
                            dto.pet_spirit = pet_spiritdto;
                        }
                    }
                    
                }
                // Called with the default need_sort = true, so every built list is rebuilt and
                // re-sorted.
                RefreshPetList();
            }
            else if (response.list_type == PetListType.NPC)
            {
                // The NPC branch sets warehouse capacity and contents, then raises
                // UPDATE_MANOR_PET_COUNT with true; UpdateData raises the same event with false.
                DepositPetCount = response.NPC_bag_num;
                DepositPetList = response.simple_pet;
                QEventCenter.Instance.SendEvent(QEventType.UPDATE_MANOR_PET_COUNT, true);
            }
        }

        /// <summary>
        /// 查看宠物详情
        /// </summary>
        /// <param name="pet_id"></param>
        public void RequestGetPetDetail(int pet_id)
        {
            GetPetDetailRequest msg = new GetPetDetailRequest();
            msg.pet_id = pet_id;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_PET_DETAIL, msg);
        }
 
        /// <summary>
        /// Applies the same equipped-spirit link as the list reply. The detailed pet is not stored
        /// in any list; it only goes out with EVENT_DEPOSITPET_DETAIL.
        /// </summary>
        void GetPetDetailResponse_Handler(QProtoMessage msg)
        {
            GetPetDetailResponse response = (GetPetDetailResponse)msg.Msg;
            PetDto pet_dto = response.pet_dto;
            List<PetSpiritDto> pet_spirit_list = QYBagData.Instance.BagGoods.PetSpiritList;
            for (int i = 0; i < pet_spirit_list.Count; ++i)
            {
                PetSpiritDto pet_spiritdto = pet_spirit_list[i];
                if (pet_dto.pet_spirit != null && pet_dto.pet_spirit.is_equipped && pet_dto.pet_spirit.id == pet_spiritdto.id)
                {
                    pet_dto.pet_spirit = pet_spiritdto;
                }
            }

            QEventCenter.Instance.SendEvent(QEventType.EVENT_DEPOSITPET_DETAIL, pet_dto);
        }       

        /// <summary>
        /// 在梦幻城堡-宠物仓库中存取宠物
        /// </summary>
        /// <param name="optionType"></param>
        /// <param name="pet_ids"></param>
        public void RequestChangePetPlace(int optionType, List<int> pet_ids)
        {
            // optionType is sent as given. The reply handler treats 2 as moving pets into the
            // warehouse and 1 as taking them out.
            ChangePetPlaceRequest msg = new ChangePetPlaceRequest();
            msg.optionType = optionType;
            msg.pet_id.AddRange(pet_ids);
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CHANGE_PET_PLACE, msg);
          
        }

        /// <summary>
        /// Moves entries between petList and depositPet_list based on the reply, not the request,
        /// and then refreshes power and counts. Any other optionType leaves both lists as they are
        /// but still runs the refresh steps below.
        /// </summary>
        void ChangePetPlaceResponse_Handler(QProtoMessage msg)
        {
            ChangePetPlaceResponse response = (ChangePetPlaceResponse)msg.Msg;
            if (response.optionType == 2)//从背包放入仓库
            {
                // Removes every owned pet whose id is in response.simplePet, then appends those
                // simple entries to the warehouse list; both lists must already be loaded.
                this.petList.RemoveAll(delegate(PetDto dto)
                {
                    for (int i = 0; i < response.simplePet.Count; i++)
                    {
                        if (response.simplePet[i].pet_id == dto.pet_id)
                        {
                            return true;
                        }
                    }

                    return false;
                });

                this.depositPet_list.AddRange(response.simplePet);
            }
            else if (response.optionType == 1)//从仓库到背包
            {
                // The reverse move: warehouse entries whose id is in response.pet are removed, and
                // the full PetDto objects are appended to petList.
                this.depositPet_list.RemoveAll(delegate(SimplePetDto simPetDto)
                {
                    for (int i = 0; i < response.pet.Count; i++)
                    {
                        if (response.pet[i].pet_id == simPetDto.pet_id)
                        {
                            return true;
                        }
                    }

                    return false;
                });

                this.petList.AddRange(response.pet);
            }

            // Runs after either branch: re-sorts and rebuilds the built lists, recomputes cached
            // power for the pets in response.pet, updates the player's total combat power and
            // refreshes the battle frame and castle pet count.
            RefreshPetList();
            UpdatePetCombatEffectByList(response.pet);
            QYGlobalData.Instance.UpdateTotalCombatEffect(true);
            //刷新出战边框展示
            QEventCenter.Instance.SendEvent(QEventType.UPDATE_PET_COMBB);
            QEventCenter.Instance.SendEvent(QEventType.UPDATE_MANOR_PET_COUNT, true);
        }

        /// <summary>
        /// 尝试雇佣增加梦幻城堡的宠物仓库格子数量，只是尝试，不保证成功
        /// </summary>
        public void RequestQuicklyBuy()
        {
            QuicklyBuyRequest msg = new QuicklyBuyRequest();
            // The buy_type value is sent as it stands; the reply handler reads new_value from the
            // answer.
            msg.buy_type = 12;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_QUICKLY_BUY, msg);
        }

        void QuicklyBuyResponse_Handler(QProtoMessage msg)
        {
            QuicklyBuyResponse response = (QuicklyBuyResponse)msg.Msg;
            // The new_value from the reply overwrites the warehouse capacity before
            // PET_DEPOSIT_RESTORED_SUCCESS is raised.
            this.DepositPetCount = response.new_value;

            QEventCenter.Instance.SendEvent(QEventType.PET_DEPOSIT_RESTORED_SUCCESS);
        }

        /// <summary>
        /// Linear scan by pet_id that returns the first match's index, or -1 if none. UpdateData
        /// calls it once for each modified or removed entry.
        /// </summary>
        private int GetPetIndexById(int petId)
        {
            for (int m = 0; m < petList.Count; m++)
            {
                PetDto dtoM = petList[m];
                if (petId == dtoM.pet_id)
                {
                    return m;
                }
            }

            return -1;
        }

        /// <summary>
        /// 自己的宠物数据，如果有更新返回ture
        /// </summary>
        /// <param name="dto"></param>
        public bool UpdateData(PlayerChangeDto dto)
        {
            // Nothing is applied before the first full list has loaded petList; a null change
            // object is also ignored. Both cases return false.
            if (dto == null || petList == null)
                return false;

            // Three flags: necessary_refresh becomes the return value, need_sort is passed to
            // RefreshPetList, and need_update_total_combat triggers the player-wide power update.
            bool necessary_refresh = false;
            bool need_sort = false;
            bool need_update_total_combat = false;

            // New pets are appended without a duplicate check and their power is cached. New pets
            // alone do not set necessary_refresh, so a change holding only two new pets returns
            // false even though petList grew.
            if (dto.new_pet.Count > 0)
            {
                need_sort = true;
                for (int i = 0; i < dto.new_pet.Count; ++i)
                {
                    PetDto new_pet_dto = dto.new_pet[i];
                    petList.Add(new_pet_dto);
                    // Caches the pet's power; if the pet is in the front team, it also rebuilds
                    // guardians and the front total and shows the power popup.
                    AddOrForceUpdatePetCombatEffectToDic(new_pet_dto);
                    need_update_total_combat = true;

                }
            }

            // A modified pet replaces the entry with the same pet_id, or is appended if no such
            // entry exists, and its power is recomputed.
            if (dto.modified_pet.Count > 0)
            {
                necessary_refresh = true;
                need_sort = true;
                for (int i = 0; i < dto.modified_pet.Count; ++i)
                {
                    PetDto modified_pet_dto = dto.modified_pet[i];
                    int index = GetPetIndexById(modified_pet_dto.pet_id);
                    if (index >= 0)
                    {
                        petList[index] = modified_pet_dto;
                    }
                    else
                    {
                        petList.Add(modified_pet_dto);
                    }
                    AddOrForceUpdatePetCombatEffectToDic(modified_pet_dto);
                    need_update_total_combat = true;
                }
            }
            // A non-empty removed list sets necessary_refresh even when no entry is a pet; sorting
            // is requested only when a pet is actually found and removed.
            if (dto.removed_item.Count > 0)
            {
                necessary_refresh = true;
                for (int i = 0; i < dto.removed_item.Count; ++i)
                {
                    RemovedItemDto removed = dto.removed_item[i];
                    QConfigType cfgType = QCommon.GetConfigTypeByCfgId(removed.cfg_id);
                    if (cfgType == QConfigType.PET)
                    {
						int index = GetPetIndexById(removed.item_id);
						if(index >= 0)
						{
                            need_sort = true;
							petList.RemoveAt(index);
                            RemoveFromCombatEffectDic(removed.item_id);
                            // PetProtectList has not been rebuilt yet, so this checks whether the
                            // removed pet was a guardian before the change.
                            if (IsProtectPet(removed.item_id))
                            {
                                need_update_total_combat = true;
                            }
						}

                    }

                }
            }

            // Always runs. When need_sort is false, only the slime-excluded list is rebuilt and
            // the refresh events are raised.
            RefreshPetList(need_sort);

            if (need_update_total_combat)
            {
                QYGlobalData.Instance.UpdateTotalCombatEffect(true);
            }

            QEventCenter.Instance.SendEvent(QEventType.UPDATE_PET_COMBB);
            QEventCenter.Instance.SendEvent(QEventType.UPDATE_MANOR_PET_COUNT, false);

            // The pet target reminder is checked again only while that target is still unfinished.
            if (!QPetData.Instance.petTargetFinished)
            {
                QRemindParam remindParam = new QRemindParam();
                remindParam.type = QRemindType.Pet_TARGET;
                remindParam.hasNew = QPetData.Instance.CheckPetTargetCompleted();
                QNewEventRemindManager.Instance.UpdateRemind(remindParam);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UPDATE_PET_TARGET, -1);
            }

            return necessary_refresh;
        }

        private void RefreshPetList(bool need_sort = true)
        {
            // The selected pet is re-found in the new list (or the first pet taken) before anything reads it.
            QEventCenter.Instance.SendEvent(QEventType.UPDATE_SELECT_PET);
            // Sorting rebuilds the compose and evolve lists, whose setters raise their own change
            // events.
            if (need_sort)
            {
                QPetData.Instance.SortAllPet(QPetData.Instance.m_SortCurrentTypePetInfoList);
                SortPetComposeList();
                SortPetEvolutionList();
            }
            // Rebuilt on every refresh, whether or not need_sort is set; the setter sorts the new
            // list.
            ExceptSlimeAPetList = GetPetListExceptSlimeA();
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_UPDATE_PET_LIST);
            QEventCenter.Instance.SendEvent(QEventType.PET_NOTICE_LIST_UPDATE);
            QEventCenter.Instance.SendEvent(QEventType.UPDATE_COMBAT_EFFECT);
        }

        /// <summary>
        /// 根据宠物合并规则，找出能用来合成的宠物列表
        /// </summary>
        public void SortPetComposeList()
        {
            // A pet is kept when AllowShowInList accepts it and its config Quality lies between
            // ComposeMinQuality and ComposeMaxQuality, both ends included. When
            // m_bUnuseHighQualification is set, it must also have extra_qualification below 3.
            // Example: with the range 2..4 and the flag on, a quality 3 pet with
            // extra_qualification 3 is left out and one with 2 is kept.
            List<PetDto> petlist = new List<PetDto>();
            QPetData petData = QPetData.Instance;
            for (int i = 0; i < petList.Count; i++)
            {
                PetDto dto = petList[i];
                PetCfg pet_cfg = CfgManager.GetConfigById<PetCfg>(dto.cfg_id);
                if (petData.AllowShowInList(dto))
                {
                    if (pet_cfg.Quality >= petData.ComposeMinQuality && pet_cfg.Quality <= petData.ComposeMaxQuality)
                    {
                        if (petData.m_bUnuseHighQualification)
                        {
                            if (dto.extra_qualification < 3)
                            {
                                petlist.Add(dto);
                            }
                        }
                        else
                        {
                            petlist.Add(dto);
                        }
                    }

                }
            }
            // The filtered list is sorted by the compose sort type before it is assigned, and the
            // assignment raises PET_COMPOSELIST.
            petData.SortPetList(petlist, petData.m_SortCurrentTypePetComposeList);
            PetComposeList = petlist;

        }

        /// <summary>
        /// 找出能用来进化当前选中宠物的宠物列表
        /// </summary>
        public void SortPetEvolutionList()
        {
            List<PetDto> petlist = new List<PetDto>();
            QPetData petData = QPetData.Instance;
            // SelectedPet itself must be non-null; if its petDto is null, no pet passes the check
            // below and the evolve list ends up empty.
            PetDto main_dto = petData.SelectedPet.petDto;
            
            for (int i = 0; i < petList.Count; i++)
            {
                PetDto dto = petList[i];
                // The selected pet is never offered as material for its own evolution.
                if (main_dto != null && main_dto.pet_id != dto.pet_id)
                {
                    if (petData.AllowShowInList(dto))
                    {
                        petlist.Add(dto);
                    }
                }
            }
            petData.SortPetList(petlist, petData.m_SortCurrentTypePetEvoluteList);
            PetEvolveList = petlist;
        }

        /// <summary>
        /// 返回除史莱姆A的所有宠物
        /// </summary>
        /// <returns></returns>
        public List<PetDto> GetPetListExceptSlimeA()
        {
            // Returns a new list holding pets for which QCommon.IsSlime is false, so sorting the
            // result does not reorder PetList.
            List<PetDto> retList = new List<PetDto> ();
            for (int i = 0; i < PetList.Count; ++i)
            {
                if (!QCommon.IsSlime(PetList[i].cfg_id))
                {
                    retList.Add(PetList[i]);
                }
            }
            return retList;
        }

        /// <summary>
        /// 增加宠物的属性
        /// </summary>
        /// <param name="pet"></param>
        /// <param name="attType"></param>
        /// <param name="points"></param>
        public static void AddCombatProperty(PetDto pet, int attType, float points)
        {
            // Changes pet.combat_props in place and does not touch DicPetCombatEffect. Flat stats
            // are truncated by the int cast, so 12.9 points adds 12, while the odds fields take
            // the float as is. The two BONUS_METAL cases, and any type not listed, add nothing.
            switch ((QPropertyType)attType)
            {
                case QPropertyType.ATTACK:
                    pet.combat_props.attack += (int)points;
                    break;
                case QPropertyType.HP:
                    pet.combat_props.hp += (int)points;
                    break;
                case QPropertyType.DEFENSE:
                    pet.combat_props.defense += (int)points;
                    break;
                case QPropertyType.SPEED:
                    pet.combat_props.speed += (int)points;
                    break;
                case QPropertyType.HIT:
                    pet.combat_props.hit_odds += points;
                    break;
                case QPropertyType.DODGE:
                    pet.combat_props.dodge_odds += points;
                    break;
                case QPropertyType.CRITICAL:
                    pet.combat_props.critical_odds += points;
                    break;
                case QPropertyType.TOUGHNESS:
                    pet.combat_props.toughness_odds += points;
                    break;
                case QPropertyType.PARRY:
                    pet.combat_props.parry_odds += points;
                    break;
                case QPropertyType.WRECK:
                    pet.combat_props.wreck_odds += points;
                    break;
                case QPropertyType.CRIT_DAMAGE:
                    pet.combat_props.criti_damage_factor += points;
                    break;

                case QPropertyType.BONUS_METAL_PHYSIC_ATTACK://宠物晶魄加成攻击
                    break;
                case QPropertyType.BONUS_METAL_PHYSIC_DEFENSE://宠物晶魄加成防御
                    break;
            }
        }

        /// <summary>
        /// 获取所有宠物中，没有上阵的，战力最强的几个宠物
        /// </summary>
        /// <param name="frontPetList">上阵的宠物的列表</param>
        /// <returns></returns>
        public List<PetDto> GetPetProtectList(List<PetDto> frontPetList)
        {
            // Three passes. First, drop every pet that is in the front list or shares a config
            // Model with a front pet. Second, after sorting by power, keep only the first pet met
            // for each Model. Third, take the first ProtectOpenedCount pets.
            List<PetDto> notInTeam = new List<PetDto>();
            List<PetDto> notInProtectList = new List<PetDto>();
            for (int i = 0; i <this.petList.Count; i++)
            {
                PetDto petDto = this.petList[i];
                PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(petDto.cfg_id);
                bool inTeam = false;
                for (int j = 0; j < frontPetList.Count; j++)
                {
                    PetDto dtoTeam = frontPetList[j];
                    PetCfg petCfgTeam = CfgManager.GetConfigById<PetCfg>(dtoTeam.cfg_id);
                    // Model matching means a pet of the same model as a front pet is left out even
                    // if its pet_id differs.
                    if (petDto.pet_id == dtoTeam.pet_id || petCfg.Model == petCfgTeam.Model)
                    {
                        inTeam = true;
                        break;
                    }
                }

                if (!inTeam)
                {
                    notInTeam.Add(petDto);
                }
            }
            QPetData.Instance.SortPetListOnlyByCombatEffect(notInTeam);

            for (int i = 0; i < notInTeam.Count; i++)
            {
                PetDto petDto = notInTeam[i];
                PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(petDto.cfg_id);
                bool inProtect = false;
                // Because the candidates were just sorted by power, the pet kept for each Model is
                // the one that comes first in that order.
                for (int j = 0; j < notInProtectList.Count; j++)
                {
                    PetDto dtoTeam = notInProtectList[j];
                    PetCfg petCfgTeam = CfgManager.GetConfigById<PetCfg>(dtoTeam.cfg_id);
                    if (petDto.pet_id == dtoTeam.pet_id || petCfg.Model == petCfgTeam.Model)
                    {
                        inProtect = true;
                        break;
                    }
                }

                if (!inProtect)
                {
                    notInProtectList.Add(petDto);
                }
            }
            QPetData.Instance.SortPetListOnlyByCombatEffect(notInProtectList);


            List<PetDto> listProtectPet = new List<PetDto>();
            //获取开放的异界守护位置数量的 队列
            for (int i = 0; i < this.ProtectOpenedCount; i++)
            {
                if (i < notInProtectList.Count)
                {
                    listProtectPet.Add(notInProtectList[i]);
                }
            }

            return listProtectPet;
        }

        /// <summary>
        /// Zeroes the guardian bonuses first, so any power computed while the list is rebuilt reads
        /// no guardian bonus. It then rebuilds the guardian list from the current front team, sums
        /// the guardians' power without caching it, and turns that sum into bonuses.
        /// </summary>
        public void UpdatePetProtectList()
        {
            PetProtectAddPlayerAtt = 0;
            PetProtectAddPlayerDef = 0;
            PetProtectAddPlayerHp = 0;
            PetProtectAddPetAtt = 0;
            PetProtectAddPetDef = 0;
            PetProtectAddPetHp = 0;
            List<PetDto> listFront = QFormationData.Instance.GetFrontPetInfo();
            this.PetProtectList = this.GetPetProtectList(listFront);

            PetProtectTotalCombatEffect = 0;
            for (int i = 0; i < this.PetProtectList.Count; i++)
            {
                float combatEffect = CalculatePetCombatEffect(this.PetProtectList[i]);
                PetProtectTotalCombatEffect += combatEffect;
            }

            PetGuardianCfg cfg = CfgManager.GetConfigById<PetGuardianCfg>(PetProtectLevel);
            // Each bonus is the guardian total times a ratio from the config. Example: a total of
            // 10000 and a PetAttackImprove of 0.05 gives PetProtectAddPetAtt 500, which
            // CalculatePrepValue adds to every front pet's attack.
            PetProtectAddPlayerAtt = PetProtectTotalCombatEffect * cfg.PlayerAttackImprove;
            PetProtectAddPlayerDef = PetProtectTotalCombatEffect * cfg.PlayerDefenseImprove;
            PetProtectAddPlayerHp = PetProtectTotalCombatEffect * cfg.PlayerHpImprove;
            PetProtectAddPetAtt= PetProtectTotalCombatEffect * cfg.PetAttackImprove;
            PetProtectAddPetDef= PetProtectTotalCombatEffect * cfg.PetDefenseImprove;
            PetProtectAddPetHp   = PetProtectTotalCombatEffect * cfg.PetHpImprove;

            //刷新宠物战力的总值
            QEventCenter.Instance.SendEvent(QEventType.UPDATE_PET_PROTECT_LIST);
        }

        /// <summary>
        /// Appends guardian pet ids to the caller's list without clearing it first; a null list is
        /// ignored and null guardian entries are skipped.
        /// </summary>
        public void SetProtectPetIdListForCombat(List<int> pet_id_list)
        {
            if (pet_id_list != null)
            {
                for (int i = 0; i < PetProtectList.Count; i++)
                {
                    PetDto dto = PetProtectList[i];
                    if (dto != null)
                    {
                        pet_id_list.Add(dto.pet_id);
                    }
                }
            }
        }

        /// <summary>
        /// 重新计算列表中宠物的战力并更新缓存
        /// </summary>
        /// <param name="list"></param>
        private void UpdatePetCombatEffectByList(List<PetDto> list)
        {
            // Overwrites or adds a cache entry for each pet in the list; the list must not be
            // null.
            for (int i = 0; i < list.Count; i++)
            {
                PetDto dto = list[i];
                DicPetCombatEffect[dto.pet_id] = CalculatePetCombatEffect(dto);
            }
        }

        /// <summary>
        /// 从战力缓存中返回单个宠物的战力
        /// </summary>
        /// <param name="pet_id"></param>
        /// <returns></returns>
        public float GetPetCombatEffectById(int pet_id)
        {
            // A cache hit returns the stored value as it is. A miss looks the pet up in QPetData,
            // computes and caches its power. An unknown id returns 0 and is not cached.
            if (DicPetCombatEffect.ContainsKey(pet_id))
            {
                return DicPetCombatEffect[pet_id];
            }
            else
            {
                PetDto dto = QPetData.Instance.GetPetDtoByPetId(pet_id);
                if (dto != null)
                {
                    float effect = CalculatePetCombatEffect(dto);
                    DicPetCombatEffect[dto.pet_id] = effect;
                    return effect;
                }
                return 0f;
            }
        }

        /// <summary>
        /// 第一次请求数据，没推送前台宠物战力的
        /// </summary>
        /// <param name="dto"></param>
        private void CalculatePetCombatEffectForFirst(PetDto dto)
        {
            DicPetCombatEffect[dto.pet_id] = CalculatePetCombatEffect(dto);
        }
        
        /// <summary>
        /// 带入经脉、晶魄、人鬼附体的加成，计算出所有宠物的战力
        /// </summary>
        public void UpdateAllPetCombatEffect()
        {
            // Clears the whole cache so removed pets lose their entries, recomputes every pet,
            // then rebuilds guardians and the front total.
            this.DicPetCombatEffect.Clear();

            for (int i = 0; i < PetList.Count; ++i)
            {
                PetDto dto = PetList[i];

                // Front pets are computed here with the old guardian bonuses;
                // UpdateFrontTotalCombatEffect recomputes and overwrites them with the fresh ones.
                DicPetCombatEffect[dto.pet_id] = CalculatePetCombatEffect(dto);
            }

            UpdateFrontTotalCombatEffect();
        }

        /// <summary>
        /// 加入宠物战力缓存（新宠物产生时）
        /// </summary>
        private void AddOrForceUpdatePetCombatEffectToDic(PetDto petDto)
        {
            // Null is ignored. Only a pet for which IsPetFront is true triggers the guardian
            // rebuild, the front total update and the power popup.
            if (petDto != null)
            {
                DicPetCombatEffect[petDto.pet_id] = CalculatePetCombatEffect(petDto);
                //如果是前台宠物，更新前台宠物编队的总战力
                if (QPetData.Instance.IsPetFront(petDto))
                {
                    UpdateFrontTotalCombatEffect();
                    QCommon.PopupCombatEffectiveness();
                }
            }
        }

        /// <summary>
        /// 设置编队的前台宠物总战力
        /// </summary>
        private void UpdateFrontTotalCombatEffect()
        {
            // The guardian list and its PetProtectAddPet* bonuses must be rebuilt first, because
            // each front pet's power below includes those bonuses; it is cached again with them.
            UpdatePetProtectList();
            // Only pets for which IsPetFront is true are counted, and their cache entries are
            // replaced. Example: two front pets at 3000 and 4500 give a total of 7500.
            PetFrontTotalCombatEffect = 0;
            QPetData dataPet = QPetData.Instance;
            for (int i = 0; i < PetList.Count; ++i)
            {
                PetDto dto = PetList[i];
                if (dataPet.IsPetFront(dto))
                {
                    DicPetCombatEffect[dto.pet_id] = CalculatePetCombatEffect(dto);
                    PetFrontTotalCombatEffect += DicPetCombatEffect[dto.pet_id];
                }
            }
        }

        /// <summary>
        /// 放生宠物后，删除宠物战力缓存（放生宠物时）
        /// </summary>
        private void RemoveFromCombatEffectDic(int pet_id)
        {
            // Called when a pet is released, so its cached power is no longer returned by
            // GetPetCombatEffectById.
            if (DicPetCombatEffect.ContainsKey(pet_id))
            {
                DicPetCombatEffect.Remove(pet_id);
            }
        }

        /// <summary>
        /// 计算宠物的战力
        /// </summary>
        /// <param name="petDto"></param>
        /// <returns></returns>
        public float CalculatePetCombatEffect(PetDto petDto)
        {
            // The power formula is (prep + passive value) × (1 + passive rate + the pierce
            // config's ForcePara) × CombatEffectPetParam. Example: prep 2000, value 100, rate 0.1,
            // ForcePara 0.05 and a param of 1 give 2100 × 1.15 = 2415.
            float prepValue = CalculatePrepValue(petDto);

            //如果为0，不用计算战力
            if (prepValue > 0)
            {
                float passiveskillValue = 0f;
                float passiveskillRate = 0f;
                CalculatePassiveSkillParam(petDto, out passiveskillValue, out passiveskillRate);
                int level = QYPlayerInfoData.Instance.PlayerInfo.properties_dto.pierce_level;
                // The config row is looked up by the player's pierce_level, and its ForcePara is
                // used without a null check.
                PierceLvUpCfg pierceCfg = CfgManager.GetConfigById<PierceLvUpCfg>(level);
                float combatEffect =
                    (prepValue + passiveskillValue) * (1 + passiveskillRate + pierceCfg.ForcePara) * QYPlayerInfoData.Instance.CombatEffectPetParam;

                return combatEffect;
            }
            return 0;
        }

        private float CalculatePrepValue(PetDto petDto)
        {
            // Stays 0 when combat_props is null.
            float prepValue = 0;

            CombatPropertiesDto pro = petDto.combat_props;
            QGuildData data_guild = QGuildData.Instance;
            
            float soulLv = 0f;
            // Beast soul level counts only when beast info is loaded; otherwise it contributes 0.
            if (QBeastData.Instance.BeastInfo != null)
            {
                soulLv = QBeastData.Instance.BeastInfo.soul_level;
            }

            float taolv = 0f;
            float lelv = 0f;
            float yilv = 0f;
            // Guild tree levels count only when guild data exists and guild science is usable;
            // otherwise all three stay 0.
            if (data_guild.guildDto != null && QYPlayerInfoData.Instance.IsGuildScienceUsable())
            {
                taolv = data_guild.guildDto.my_guild_info.courage_tree_level;
                lelv = data_guild.guildDto.my_guild_info.wisdom_tree_level;
                yilv = data_guild.guildDto.my_guild_info.justice_tree_level;
            }

            if (pro != null)
            {
                //基础攻击
                float atk = pro.attack;
                //基础防御
                float def = pro.defense;
                //基础生命
                float hp = pro.hp;
                
                //异界守护的加成
                if (QPetData.Instance.IsPetFront(petDto))
                {
                    atk += PetProtectAddPetAtt;
                    def += PetProtectAddPetDef;
                    hp += PetProtectAddPetHp;
                }

                // The odds fields are per-mille, so they are divided by 1000; for example,
                // hit_odds 150 becomes 0.15.
                float addHit = (pro.hit_odds / 1000f);
                float addWreck = (pro.wreck_odds / 1000f);
                float addCriticalOdds = (pro.critical_odds / 1000f);
                float addCriDam = (pro.criti_damage_factor / 1000f);

                float addDodgeOdds = (pro.dodge_odds / 1000f);
                float addParryOdds = (pro.parry_odds / 1000f);
                float addToughness = (pro.toughness_odds / 1000f);
                // Attack part: atk × (1 + speed / 2000) / (1 − justice level × ScienceParamSpd) ×
                // (1 + offence odds) + offence odds × 1000, all × (1 + soul / 100 + courage level
                // × ScienceParamAtt). Defence part: (def + hp / 8) × (1 + defence odds) + defence
                // odds × 1000, × (1 + soul / 100 + wisdom level × ScienceParamDef). Example: atk
                // 1000, def 200, hp 800, nothing else gives 1000 + 300 = 1300.
                prepValue = (atk * ((1 + pro.speed / 20f * 0.01f) / (1 - yilv * data_guild.ScienceParamSpd)) 
                        * (1 + addHit + addWreck * 0.5f + addCriticalOdds * (0.5f + addCriDam)) + (addHit + addWreck * 0.5f + addCriticalOdds * (0.5f + addCriDam)) * 1000f
                        ) * (1 + soulLv / 100.0f + taolv * data_guild.ScienceParamAtt) +
                       ((def + hp / 8f) * (1 + addDodgeOdds + addParryOdds * 0.5f + addToughness) + (addDodgeOdds + addParryOdds * 0.5f + addToughness) * 1000f
                        ) * (1 + soulLv / 100.0f + lelv * data_guild.ScienceParamDef);
            }

            return prepValue;
        }

        /// <summary>
        /// 以把宠物已经学会的技能（包括被动技能书技能、晶魄的技能、特性的技能）进行数据表的解析后得到的总的数值加成
        /// </summary>
        /// <param name="petDto">宠物的数据</param>
        /// <param name="value">被动技能提供的属性值</param>
        /// <param name="rate">被动技能提供的属性加倍比率</param>
        private void CalculatePassiveSkillParam(PetDto petDto, out float value, out float rate)
        {
            // Adds up value and rate from three sources: skill books, the equipped spirit's
            // activated skills and active features.
            float bookValue = 0f;
            float bookRate = 0f;
            for (int i = 0; i < petDto.skill_books.Count; ++i)
            {
                SkillBookDto skillBook = petDto.skill_books[i];
                if (skillBook != null)
                {
                    SkillBookCfg cfg = CfgManager.GetConfigById<SkillBookCfg>(skillBook.config_id);
                    string[] skillStrs = new string[] {cfg.PassiveskilId1,
                            cfg.PassiveskilId2, cfg.PassiveskilId3, cfg.PassiveskilId4, cfg.PassiveskilId5,
                            cfg.PassiveskilId6, cfg.PassiveskilId7, cfg.PassiveskilId8
                        };

                    // Star 1 selects PassiveskilId1 and star 8 selects PassiveskilId8; a star
                    // outside 1..8 throws IndexOutOfRangeException.
                    int level = skillBook.star - 1;

                    string skillIdStr = skillStrs[level];
                    float vv = 0f;
                    float rr = 0f;
                    // The chosen column holds passive skill ids separated by ';'. Each piece must
                    // parse as an int, or int.Parse throws, and every id's value and rate are
                    // added in.
                    string[] skillIdFuNumStrs = skillIdStr.Split(';');
                    for (int j = 0; j < skillIdFuNumStrs.Length; j++)
                    {
                        int skillId = int.Parse(skillIdFuNumStrs[j]);
                        QCommon.GetCombatEffectByPassiveSkill(skillId, out vv, out rr);
                        bookValue += vv;
                        bookRate += rr;
                    }
                }
            }

            float spiritValue = 0f;
            float spiritRate = 0f;
            PetSpiritDto spirit = petDto.pet_spirit;
            if (spirit != null)
            {
                float vv = 0f;
                float rr = 0f;
                // Uses the skills at indexes 0 through activate_index: an activate_index of 2
                // counts three skills and -1 counts none.
                for (int i = 0; i < spirit.activate_index + 1; i++)//激活数量
                {
                    int passiveSkillId = spirit.can_activate_skill_id[i];
                    QCommon.GetCombatEffectByPassiveSkill(passiveSkillId, out vv, out rr);
                    
                    spiritValue += vv;
                    spiritRate += rr;
                }
            }

            float featureValue = 0f;
            float featureRate = 0f;
            for (int i = 0; i < petDto.features.Count; i++)
            {
                float vv = 0f;
                float rr = 0f;

                var feature = petDto.features[i];
                // Only non-null features with is_ok set add their config's passive skill.
                if (feature != null && feature.is_ok)
                {
                    var cfg = CfgManager.GetConfigById<PetFeatureCfg>(feature.cfg_id);

                    QCommon.GetCombatEffectByPassiveSkill(cfg.PassiveSkillId, out vv, out rr);

                    featureValue += vv;
                    featureRate += rr;
                }
            }

            // Rates from all sources are added together, not multiplied; CalculatePetCombatEffect
            // then adds 1 to the total rate.
            value = bookValue + spiritValue + featureValue;
            rate = bookRate + spiritRate + featureRate;
        }

        /// <summary>
        /// 按照当前玩家的异界守护等级，判断当前开放了几个守护
        /// </summary>
        public void UpdateProtectOpenedCount()
        {
            // Reads the fixed MiscCfg row whose Para1 lists levels separated by ';'. The count is
            // the number of listed levels the player meets. Example: with "30;45;60" and a player
            // who meets 30 and 45, the count is 2. The first entry always becomes
            // ProtectFunctionOpenLevel.
            this.ProtectOpenedCount = 0;
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(960001);
            string[] str = cfg.Para1.Split(';');
            for (int i = 0; i < str.Length; i++)
            {
                int level = int.Parse(str[i]);
                if (QYPlayerInfoData.Instance.IsLevelEnough(level))
                {
                    // Every entry is checked, not just a leading run, so the count does not depend
                    // on the order of the entries.
                    this.ProtectOpenedCount++;
                }

                if (i == 0)
                {
                    ProtectFunctionOpenLevel = level;
                }
            }
        }

        private bool IsProtectPet(int pet_id)
        {
            // Linear scan of the current guardian list by pet_id; the result is only as current as
            // the last UpdatePetProtectList call.
            for (int i = 0; i < this.PetProtectList.Count; i++)
            {
                PetDto dto = PetProtectList[i];
                if (dto.pet_id == pet_id)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
