/*
 * Caches the player's gem stacks, each a GemDto with a count and looked up by config id, and
 * serves the gem, carve, quick-compose and pierce screens. The list is filled whole from the
 * gem-list response or patched from player-change records through UpdateData. Every change ends by
 * assigning the GemList setter, which re-sorts, rebuilds the four per-color buckets, raises
 * OnItemsChanged and asks equipment data to recheck gem slots. The carve and compose mode fields
 * and their cfg fields are set by callers and must be set before the carve and compose helpers
 * read them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QYGemData : QBaseData
    {
        private static QYGemData instance;
        /// <summary>
        /// Created on first read; Destroy unhooks the handler, runs Cleanup and drops the
        /// reference, so the next read builds a fresh store.
        /// </summary>
        public static QYGemData Instance { get { return instance ?? (instance = new QYGemData()); } }

        static int GEM_CLOR_COUNT = 4;
        /// <summary>
        /// Bucket i holds gems whose MainProperty is i + 1. The lists are created in DoInit and
        /// afterwards only cleared and refilled, so they must exist before GemList is first
        /// assigned.
        /// </summary>
        List<GemDto>[] m_GemListColor = new List<GemDto>[GEM_CLOR_COUNT];
        List<GemDto> gemList = new List<GemDto>();
        public int carve_gem_type = 0;//0 不是雕刻  1 弱化 2增强
        public GemCfg carved_gem_cfg;//雕刻替换宝石

        public int compose_gem_type = 0;//0 非装备合成  1 单件装备  2 整套装备
        /// <summary>
        /// Gem chosen for quick compose; GetQuickComposeGemCfg, GetQuickComposeGemList and
        /// CheckIsEquip read it, so it must be set before they run.
        /// </summary>
        public GemCfg composed_gem_cfg;

        protected override void DoInit()
        {
            for (int i = 0; i < GEM_CLOR_COUNT; i++)
                m_GemListColor[i] = new List<GemDto>();
        }

        public override void Cleanup()
        {
        }

        public static void Destroy()
        {
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_GEM_LIST, GetGemListResponse_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_GEM_LIST, GetGemListResponse_Handler);
        }

        /// <summary>
        /// Assigning the property, not the field, is what refreshes derived state: the list is
        /// sorted in place, the buckets are rebuilt, OnItemsChanged is raised and equipment gem
        /// checks rerun.
        /// </summary>
        public List<GemDto> GemList
        {
            get { return gemList; }
            set
            {
                gemList = value;
                // Sorts the assigned list object itself, so any caller holding that list sees the
                // new order.
                SortByQuality(gemList);
                GetAllGemListByColor();
                QEventCenter.Instance.SendEvent(QEventType.OnItemsChanged);
                QYEquipmentData.Instance.CheckCanEquipGem();
            }
        }

        public void RequestGetGemList()
        {
            GetGemListRequest request = new GetGemListRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_GEM_LIST, request);
        }

        void GetGemListResponse_Handler(QProtoMessage msg)
        {
            GetGemListResponse respose_info = msg.Msg as GetGemListResponse;
            GemList = respose_info.gemsList;
        }

        /// <summary>
        /// Reassigns the current list to rerun the setter's side effects after an in-place edit,
        /// then refreshes equipment reminders.
        /// </summary>
        void Refresh()//数据刷新
        {
            GemList = gemList;
            QYEquipmentData.Instance.UpdateEquipmentRemind();
        }

        void SortByQuality(List<GemDto> list)
        {
            // Orders descending by GemLv, then Type, then Quality, then config Id. A level 5 gem
            // comes before a level 3 one, and on equal level, type and quality the higher Id comes
            // first. Each comparison looks up both configs.
            list.Sort((GemDto dto1, GemDto dto2) =>
            {
                GemCfg between1 = CfgManager.GetConfigById<GemCfg>(dto1.config_id);
                GemCfg between2 = CfgManager.GetConfigById<GemCfg>(dto2.config_id);

                if (between1.GemLv == between2.GemLv)
                {
                    if (between1.Type == between2.Type)
                    {
                        if (between1.Quality == between2.Quality)
                        {
                            return (between2.Id - between1.Id);
                        }
                        else
                            return (between2.Quality - between1.Quality);
                    }
                    else
                        return (between2.Type - between1.Type);
                }
                else
                    return (between2.GemLv - between1.GemLv);
            });
        }
        /// <summary>
        /// Returns the first stack with the given config id, or null; GetDropList diffs modified
        /// gems against this copy.
        /// </summary>
        public GemDto GetGemFromGemBag(int cfg_id)
        {
            for (int i = 0; i < GemList.Count; ++i)
            {
                GemDto dto = GemList[i];
                if (cfg_id == dto.config_id)
                    return dto;
            }
            return null;
        }

        /// <summary>
        /// Applies one change record in place and then calls Refresh. New gems are appended and
        /// passed to SetGoodsState. A modified gem replaces the first entry with its config id,
        /// calling SetGoodsState only when its count grew, or is appended if no entry exists.
        /// Removed items of GEM config type drop the first matching entry and call UnsetGoodsState.
        /// Always returns false, so gem changes never request a combat-effect recompute.
        /// </summary>
        public bool UpdateData(PlayerChangeDto dto)//不需刷新当前界面
        {
            if (dto == null || gemList == null)
                return false;
            QYBagData bagData = QYBagData.Instance;
            if (dto.new_gem.Count > 0)
            {
                for (int i = 0; i < dto.new_gem.Count; ++i)
                {
                    GemDto newDto = dto.new_gem[i];
                    gemList.Add(newDto);
                    bagData.SetGoodsState(QConfigType.GEM, newDto.config_id, newDto.config_id);
                }
            }
            if (dto.modified_gem.Count > 0)
            {
                for (int i = 0; i < dto.modified_gem.Count; ++i)
                {
                    GemDto newDto = dto.modified_gem[i];

                    GemDto oldDto = GetGemDtoByItemId(newDto.config_id);

                    if (oldDto != null)
                    {
                        // Example: old count 2 and new count 5 call SetGoodsState; a new count of
                        // 2 or 1 only replaces the entry.
                        if (newDto.count > oldDto.count)
                        {
                            bagData.SetGoodsState(QConfigType.GEM, newDto.config_id, newDto.config_id);
                        }
                        for (int j = 0; j < gemList.Count; ++j)
                        {
                            if (gemList[j].config_id == newDto.config_id)
                            {
                                gemList[j] = newDto;
                                break;
                            }
                        }
                    }
                    else
                        gemList.Add(newDto);
                }
            }


            if (dto.removed_item.Count > 0)
            {
                for (int i = 0; i < dto.removed_item.Count; ++i)
                {
                    RemovedItemDto removedDto = dto.removed_item[i];
                    QConfigType cfgType = QCommon.GetConfigTypeByCfgId(removedDto.cfg_id);
                    switch (cfgType)
                    {
                        case QConfigType.GEM:
                            {
                                GemDto gdto = GetGemDtoByItemId(dto.removed_item[i].cfg_id);
                                if (gdto != null)
                                {
                                    gemList.Remove(gdto);
                                    bagData.UnsetGoodsState(gdto.config_id, gdto.config_id);
                                }
                                break;
                            }
                    }
                }
            }

            Refresh();

            return false;
        }

        /// <summary>
        /// Rebuilds the color buckets from gemList; empty stacks (count 0) and gems whose
        /// MainProperty is outside 1 to 4 go into no bucket.
        /// </summary>
        void GetAllGemListByColor()
        {
            for (int i = 0; i < GEM_CLOR_COUNT; i++)
                m_GemListColor[i].Clear();

            for (int i = 0; i < gemList.Count; i++)
            {
                GemDto dto = gemList[i];
                GemCfg cfg = CfgManager.GetConfigById<GemCfg>(dto.config_id);

                for (int col = 0; col < GEM_CLOR_COUNT; col++)
                {
                    if (dto.count != 0 && GetColorByIndex(col) == cfg.MainProperty)
                    {
                        m_GemListColor[col].Add(dto);
                        break;
                    }
                }
            }
        }
        int GetColorByIndex(int index)
        {
            return (index + 1);
        }

        GemDto GetGemDtoByItemId(int config_id)
        {
            GemDto dto = null;

            for (int i = 0; i < gemList.Count; i++)
            {
                if (gemList[i].config_id == config_id)
                {
                    dto = gemList[i];
                    break;
                }
            }
            return dto;
        }

        #region 雕刻相关
        /// <summary>
        /// Finds the first config, in config order, that CheckIsCarveGem accepts (Type 2) with the
        /// same MainProperty and GemLv as carved_gem_cfg, or returns null if none matches.
        /// </summary>
        public GemCfg GetCarveGemCfg()
        {
            GemCfg old_gem_cfg = carved_gem_cfg;

            List<CfgBase> cfgs = new List<CfgBase>(CfgManager.GetConfig<GemCfg>());
            for (int i = 0; i < cfgs.Count; i++)
            {
                GemCfg temp_cfg = cfgs[i] as GemCfg;
                if (CheckIsCarveGem(temp_cfg) && old_gem_cfg.MainProperty == temp_cfg.MainProperty && old_gem_cfg.GemLv == temp_cfg.GemLv)
                {
                    return temp_cfg;
                }
            }
            return null;
        }
        #endregion

        #region 快速合成相关
        /// <summary>
        /// Works out the gem one compose step would yield: same MainProperty and Type as
        /// composed_gem_cfg, one level higher but capped. Mode 1 caps at the GemLvl of the selected
        /// equipped item and mode 2 at 12; with compose_gem_type 0 the level stays 0. Example: mode
        /// 2 from level 11 gives 12, and from 12 still gives 12, so a gem at the cap maps to its
        /// own level.
        /// </summary>
        public GemCfg GetQuickComposeGemCfg()
        {
            GemCfg old_gem_cfg = composed_gem_cfg;

            int main_property = 0;
            int gem_lv = 0;
            int gem_type = 0;

            main_property = old_gem_cfg.MainProperty;

            if (compose_gem_type == 1)
            {
                QEquipmentData equipmentData = QEquipmentData.Instance;
                EquipmentDto dto = equipmentData.EquippedEquipments[equipmentData.SelectedEquipmentIndex];
                EquipmentCfg equipmentCfg = CfgManager.GetConfigById<EquipmentCfg>(dto.config_id);

                int equip_can_enhance_lv = equipmentCfg.GemLvl;

                gem_lv = Mathf.Min(old_gem_cfg.GemLv + 1, equip_can_enhance_lv);
            }
            else if (compose_gem_type == 2)
            {
                int can_enhance_lv = 12;

                gem_lv = Mathf.Min(old_gem_cfg.GemLv + 1, can_enhance_lv);
            }

            gem_type = old_gem_cfg.Type;

            List<CfgBase> cfgs = new List<CfgBase>(CfgManager.GetConfig<GemCfg>());
            for (int i = 0; i < cfgs.Count; i++)
            {
                GemCfg temp_cfg = cfgs[i] as GemCfg;
                if (main_property == temp_cfg.MainProperty && gem_type == temp_cfg.Type && gem_lv == temp_cfg.GemLv)
                {
                    return temp_cfg;
                }
            }
            return null;
        }
        /// <summary>
        /// Mode 1 starts from a new entry for the composed gem with count 1, merges any bag stacks
        /// of that config into it and copies the rest. Composing 301 with four 301 in the bag gives
        /// a first entry of 301 with count 5; the merged entry is a new GemDto, so bag counts stay
        /// unchanged. Mode 2 copies the whole bag and mode 0 returns an empty list. The result is
        /// sorted like the bag.
        /// </summary>
        public List<GemDto> GetQuickComposeGemList()
        {
            List<GemDto> gem_list_temp = new List<GemDto>();

            if (compose_gem_type == 1)
            {
                gem_list_temp.Add(new GemDto { config_id = composed_gem_cfg.Id, count = 1 });
                for (int i = 0; i < gemList.Count; i++)
                {
                    if (gem_list_temp[0].config_id == gemList[i].config_id)
                        gem_list_temp[0].count += gemList[i].count;
                    else
                        gem_list_temp.Add(gemList[i]);
                }
            }
            else if (compose_gem_type == 2)
            {
                gem_list_temp.AddRange(gemList);
            }

            SortByQuality(gem_list_temp);

            return gem_list_temp;
        }
        public bool CheckCarveGemIsOpen()
        {
            int player_level = QYPlayerInfoData.Instance.PlayerInfo.public_info.level;
            // Para1 of the misc config holds the required player level as text; int.Parse throws
            // if it is not a whole number.
            int level_need = int.Parse(CfgManager.GetConfigById<MiscCfg>(MiscCfgDefine.MiscCfg.CARVE_IS_OPEN).Para1);

            return player_level >= level_need;
        }
        public bool CheckIsCanCarveGem(GemCfg gem_cfg)
        {
            return gem_cfg.GemLv >= 5;
        }
        public bool CheckIsCarveGem(GemCfg gem_cfg)
        {
            return gem_cfg.Type == 2;
        }
        public bool CheckQuickComposeGemIsOpen()
        {
            int player_level = QYPlayerInfoData.Instance.PlayerInfo.public_info.level;
            int level_need = int.Parse(CfgManager.GetConfigById<MiscCfg>(MiscCfgDefine.MiscCfg.COMPOSE_IS_OPEN).Para1);

            return player_level >= level_need;
        }
        public bool CheckIsEquip(GemCfg gem_cfg)
        {
            // True only in single-equipment compose mode and only for the gem being composed.
            return compose_gem_type == 1 && composed_gem_cfg.Id == gem_cfg.Id;
        }
        #endregion
        #region 穿刺相关
        /// <summary>
        /// Returns the Id of the last config, in enumeration order, whose PierceXp is at most Exp,
        /// or 0 if none is. With thresholds 0, 100 and 250 on Ids 1, 2 and 3, Exp 120 gives 2.
        /// </summary>
        public int GetPierceLvFromExp(float Exp)
        {
            List<CfgBase> listcfg = new List<CfgBase>(CfgManager.GetConfig<PierceLvUpCfg>());
            int Lv = 0;
            for (int i = 0; i < listcfg.Count; ++i)
            {
                PierceLvUpCfg cfg = listcfg[i] as PierceLvUpCfg;
                if (Exp >= cfg.PierceXp)
                {
                    Lv = cfg.Id;
                }
            }
            return Lv;
        }
        /// <summary>
        /// Returns the first PierceXp threshold above Exp, or the last config's threshold once Exp
        /// reaches all of them. With thresholds 0, 100 and 250, Exp 120 gives 250 and Exp 300 also
        /// gives 250.
        /// </summary>
        public int GetPierceNextFromExp(float Exp)
        {
            List<CfgBase> listcfg = new List<CfgBase>(CfgManager.GetConfig<PierceLvUpCfg>());
            int Num = (listcfg[listcfg.Count - 1] as PierceLvUpCfg).PierceXp;
            for (int i = 0; i < listcfg.Count; ++i)
            {
                PierceLvUpCfg cfg = listcfg[i] as PierceLvUpCfg;
                if (Exp < cfg.PierceXp)
                {
                    Num = cfg.PierceXp;
                    break;
                }
            }
            return Num;
        }
        #endregion
    }
}
