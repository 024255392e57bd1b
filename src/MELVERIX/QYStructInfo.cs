/*
 * Builds the text, icon, atlas and quality values that an item icon or tooltip shows, drawing them
 * from game config tables and localized strings. QGoodsIconParamStruct holds a config id, a config
 * type and an optional runtime object. Each of its properties switches on the type and reads
 * either the lazily loaded Config record or a language entry keyed by the id. Material items hand
 * name, type, level and description work to QMaterialIconParamStruct, which is built fresh on each
 * call and can be given an already loaded MaterialCfg to skip a second lookup. Both are structs,
 * so a cached config record lives only in the copy that loaded it.
 */
using System;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// ConfigType must agree with ConfigId, because every property casts Config to the class its
    /// switch case expects; GetGoodsIconParamByCfgId sets both from the id so they stay consistent.
    /// </summary>
    public struct QGoodsIconParamStruct
    {
        /// <summary>
        /// Id of the MiscCfg record whose Para1 and Para2 hold the gain-way text shown for signets;
        /// GainWay picks one of the two by signet type.
        /// </summary>
        private const int GainWaySignetMiscID = 630003;

        /// <summary>
        /// 配置Id
        /// </summary>
        public int ConfigId;

        /// <summary>
        /// 配置类型
        /// </summary>
        public QConfigType ConfigType;

        /// <summary>
        /// Extra runtime data for the item. Only the SKILLBOOK cases read it, casting it to
        /// SkillBookDto: null gives a null dto, and an object of any other class makes that cast
        /// throw.
        /// </summary>
        public object Param;

        /// <summary>
        /// 是否技能书碎片
        /// </summary>
        public bool IsSkillBookFragment
        {
            get
            {
                // Any type other than MATERIAL returns false without checking the id.
                if (QConfigType.MATERIAL == ConfigType)
                {
                    // Both range ends are inclusive: 206501 and 206588 return true, and 206589
                    // falls through to the next check.
                    if (206501 <= ConfigId && ConfigId <= 206588)
                        return true;

                    if (209002 <= ConfigId && ConfigId <= 209004)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// 材料类型
        /// </summary>
        public QMaterialType MaterialType
        {
            get
            {
                // Integer division and modulo keep the thousands and ten-thousands digits of the
                // id, e.g. 206501 / 1000 = 206 and 206 % 100 = 6, so that id maps to material type
                // 6.
                if (QConfigType.MATERIAL == ConfigType)
                    return (QMaterialType)(ConfigId / 1000 % 100);

                return QMaterialType.NONE;
            }
        }

        /// <summary>
        /// 配置对象
        /// </summary>
        private CfgBase config;
        /// <summary>
        /// Lazily resolves the config record for the current type and caches it in the config
        /// field. A lookup that returns null is retried on the next read, and a type with no case
        /// here, such as ATTRIBUTE, always yields null.
        /// </summary>
        public CfgBase Config
        {
            get
            {
                if (null == config)
                {
                    switch (ConfigType)
                    {
                        case QConfigType.AUXILIARY_PET: config = CfgManager.GetConfigById<AuxiliaryPetCfg>(ConfigId);
                            break;
                        case QConfigType.WING: config = CfgManager.GetConfigById<WingCfg>(ConfigId);
                            break;
						// For fashion, ConfigId is a FashionPriceCfg id: its GroupId selects a
						// FashionCfg, whose ItemId selects the EquipmentCfg that becomes Config.
						// Both intermediate records must exist, since they are dereferenced
						// directly. Because of this, the fashion cases elsewhere key text by
						// Config.Id rather than ConfigId.
						case QConfigType.FASHION:
							FashionPriceCfg fpc = CfgManager.GetConfigById<FashionPriceCfg>(ConfigId);
							FashionCfg fc = CfgManager.GetConfigById<FashionCfg>((int)fpc.GroupId);
							config = CfgManager.GetConfigById<EquipmentCfg>(fc.ItemId);
							break;
						case QConfigType.EQUIPMENT: config = CfgManager.GetConfigById<EquipmentCfg>(ConfigId);
                            break;
                        case QConfigType.GEM: config = CfgManager.GetConfigById<GemCfg>(ConfigId);
                            break;
                        case QConfigType.MATERIAL: config = CfgManager.GetConfigById<MaterialCfg>(ConfigId);
                            break;
                        case QConfigType.PET: config = CfgManager.GetConfigById<PetCfg>(ConfigId);
                            break;
                        case QConfigType.SKILLBOOK: config = CfgManager.GetConfigById<SkillBookCfg>(ConfigId);
                            break;
                        case QConfigType.PET_SPIRIT: config = CfgManager.GetConfigById<PetSpiritCfg>(ConfigId);
                            break;
                        case QConfigType.SIGNET: config = CfgManager.GetConfigById<SignetMainCfg>(ConfigId);
                            break;
						case QConfigType.COMBAT_ITEM: config = CfgManager.GetConfigById<CombatItemCfg>(ConfigId);
							break;
						case QConfigType.MOUNT: config = CfgManager.GetConfigById<MountCfg>(ConfigId);
							break;
					}
                }

                return config;
            }
        }

        /// <summary>
        /// 需要等级或数量
        /// </summary>
        public string Level
        {
            get
            {
                // The "need level" prefix is built on every read. Only the pet, wing, equipment,
                // fashion and mount cases use it; the material and skill book cases build their
                // own strings.
                String prefix = QLanguage.GetLangCustom("Common_NeedLevel") + "  ";
                switch (ConfigType)
                {
                    case QConfigType.AUXILIARY_PET:
                        AuxiliaryPetCfg petCfg = (AuxiliaryPetCfg)Config;
                        // Pet, wing and mount levels go through GetColoredRequiredLevel, while
                        // equipment and fashion below append RequiredLevel as it is.
                        return prefix + QCommon.GetColoredRequiredLevel(petCfg.EquipLvl);

                    case QConfigType.WING:
                        WingCfg wingcfg = (WingCfg)Config;
                        return prefix + QCommon.GetColoredRequiredLevel(wingcfg.EquipLvl);

                        case QConfigType.EQUIPMENT:
					case QConfigType.FASHION:
						EquipmentCfg equipmentCfg = (EquipmentCfg)Config;
                        return prefix + equipmentCfg.RequiredLevel;

                    case QConfigType.MATERIAL:
                        MaterialCfg materialCfg = (MaterialCfg)Config;
                        // Passes the already resolved MaterialCfg so the material struct does not
                        // look the record up a second time.
                        QMaterialIconParamStruct param = QMaterialIconParamStruct.GetMaterialIconParamByCfg(ConfigId, materialCfg);
                        return param.Level;

                    case QConfigType.SKILLBOOK:
                        var skillBookInfo = (SkillBookDto)Param;
                        // Reads SkillBookCfg straight from CfgManager rather than through Config,
                        // and dereferences it directly, so the record must exist.
                        var cfg = CfgManager.GetConfigById<SkillBookCfg>(ConfigId);
                        // A positive Max selects the fixed max-level text. Otherwise the star from
                        // the dto is shown, or "1" when no dto was given.
                        if (cfg.Max > 0)
                        {
							return QLanguage.GetLangCustom("Common_Level") + QLanguage.GetLangCustom("Common_Max_Backup");
                        }
						return QLanguage.GetLangCustom("Common_Level") + "  " + QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + (skillBookInfo != null ? skillBookInfo.star.ToString() : "1");

					case QConfigType.MOUNT:
						MountCfg mountCfg = (MountCfg)Config;
						return prefix + QCommon.GetColoredRequiredLevel(mountCfg.EquipLvl);
				}

                return string.Empty;
            }
        }


        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            // Most cases use ConfigId as the language key. PET and PET_SPIRIT key by a description
            // id stored in their config and return empty when that config is missing; any type
            // without a case returns empty.
            get
            {
                switch (ConfigType)
                {
                    case QConfigType.AUXILIARY_PET:
                        return QLanguage.GetLang(LangConfig.AUXILIARYPET_NAME, ConfigId);

                    case QConfigType.WING:
                        return QLanguage.GetLang(LangConfig.WING_NAME, ConfigId);

                    case QConfigType.FASHION:
                        // Config.Id here is the equipment id reached through the fashion chain,
                        // not the fashion price id held in ConfigId.
                        return QLanguage.GetLang(LangConfig.EQUIPMENT_NAME, Config.Id);

                        case QConfigType.EQUIPMENT:
                        return QLanguage.GetLang(LangConfig.EQUIPMENT_NAME, ConfigId);
                            
                    case QConfigType.GEM:
                        return QLanguage.GetLang(LangConfig.GEM_NAME, ConfigId);

                    case QConfigType.MATERIAL:
                        MaterialCfg materialCfg = (MaterialCfg)Config;
                        QMaterialIconParamStruct param = QMaterialIconParamStruct.GetMaterialIconParamByCfg(ConfigId, materialCfg);
                        return param.Name;
                        
                    case QConfigType.PET:
                        PetCfg petcfg = (PetCfg)Config;
                        return petcfg != null ? QLanguage.GetLang(LangConfig.PETDESC_NAME, petcfg.PetDescId) : string.Empty;

                    case QConfigType.SKILLBOOK:
                        return QLanguage.GetLang(LangConfig.SKILLBOOK_NAME, ConfigId);

                    case QConfigType.PET_SPIRIT: 
                        var cfg = (PetSpiritCfg)Config;
                        return cfg != null ? QLanguage.GetLang(LangConfig.PETSPIRITDESC_NAME, cfg.PetSpiritDesc) : string.Empty;

                    case QConfigType.SIGNET:
                        return QLanguage.GetLang(LangConfig.SIGNETMAIN_NAME, ConfigId);

					case QConfigType.ATTRIBUTE:
						// Attribute names come from the MISC_DESC table offset by 130000, e.g.
						// ConfigId 4 reads key 130004. The same offset is used by Desc, Detail and
						// Icon.
						return QLanguage.GetLang(LangConfig.MISC_DESC, 130000 + ConfigId);

					case QConfigType.COMBAT_ITEM:
						return QLanguage.GetLang(LangConfig.COMBATITEM_NAME, ConfigId);

					case QConfigType.MOUNT:
						return QLanguage.GetLang(LangConfig.MOUNT_NAME, ConfigId);
				}

                return string.Empty;
            }
        }

        /// <summary>
        /// 类型描述
        /// </summary>
        public string TypeDesc
        {
            // Only materials and combat items have a type line; every other type returns empty.
            // The combat item case dereferences Config, so its record must exist.
            get
            {
                switch (ConfigType)
                {
                    case QConfigType.MATERIAL:
                        MaterialCfg materialCfg = (MaterialCfg)Config;
                        QMaterialIconParamStruct param = QMaterialIconParamStruct.GetMaterialIconParamByCfg(ConfigId, materialCfg);
                        return param.Type;

					case QConfigType.COMBAT_ITEM:
						return QLanguage.GetLang(LangConfig.COMBATITEM_SUBTITLE, Config.Id);

				}

                return string.Empty;
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc
        {
            // Mirrors Detail case for case except for GEM, which uses GEM_DESC here and GEM_DETAIL
            // there. Keep the skill book blocks of the two in step when changing either.
            get
            {
                switch (ConfigType)
                {
                    case QConfigType.AUXILIARY_PET:
                        return QLanguage.GetLang(LangConfig.AUXILIARYPET_DESC, ConfigId);

                    case QConfigType.WING:
                        return QLanguage.GetLang(LangConfig.WING_DESC, ConfigId);

                    case QConfigType.MOUNT:
                        return QLanguage.GetLang(LangConfig.MOUNT_DESC, ConfigId);

					case QConfigType.FASHION:
						return QLanguage.GetLang(LangConfig.EQUIPMENT_DESC, Config.Id);

						case QConfigType.EQUIPMENT:
                        return QLanguage.GetLang(LangConfig.EQUIPMENT_DESC, ConfigId);
                       
                    case QConfigType.GEM:
                        return QLanguage.GetLang(LangConfig.GEM_DESC, ConfigId);

                    case QConfigType.MATERIAL:
                        // No MaterialCfg is passed, so the material struct loads its own record
                        // only if its Desc needs it.
                        QMaterialIconParamStruct param = QMaterialIconParamStruct.GetMaterialIconParamByCfg(ConfigId);
                        return param.Desc;
                        
                    case QConfigType.PET:
                        PetCfg petcfg = (PetCfg)Config;
                        return petcfg != null ? QLanguage.GetLang(LangConfig.PETDESC_DESC, petcfg.PetDescId) : string.Empty;

                    case QConfigType.SKILLBOOK:
                        var skillBookInfo = (SkillBookDto)Param;
                        SkillBookCfg skillbookcfg = (SkillBookCfg)Config;
                        var desc = QLanguage.GetLang(LangConfig.SKILLBOOK_PARA2, ConfigId);
                        // The eight tip ids are indexed by star minus one, so star 1 picks TipsId1
                        // and star 8 picks TipsId8. A star above 8 would index past the array.
                        var tipsArray = new[]
                        {
                             skillbookcfg.TipsId1, skillbookcfg.TipsId2, skillbookcfg.TipsId3, skillbookcfg.TipsId4,
                             skillbookcfg.TipsId5, skillbookcfg.TipsId6, skillbookcfg.TipsId7, skillbookcfg.TipsId8
                        };

                        // With no dto, or a star of 0 or below, %1 is filled with TipsId1. Config
                        // is dereferenced in both branches, so the SkillBookCfg record must exist.
                        if (skillBookInfo != null && 0 < skillBookInfo.star)
                        {
                            desc = desc.Replace("%1", tipsArray[skillBookInfo.star - 1].ToString());
                        }
                        else
                        {
                            desc = desc.Replace("%1", skillbookcfg.TipsId1.ToString());
                        }
                        return desc;
                        
                    case QConfigType.PET_SPIRIT: 
                        var cfg = (PetSpiritCfg)Config;
                        return cfg != null ? QLanguage.GetLang(LangConfig.PETSPIRITDESC_DESC, cfg.PetSpiritDesc) : string.Empty;

                    case QConfigType.SIGNET:
                        return QLanguage.GetLang(LangConfig.SIGNETMAIN_DESC, ConfigId);

					case QConfigType.ATTRIBUTE:
						return QLanguage.GetLang(LangConfig.MISC_DESC1, 130000 + ConfigId);

					case QConfigType.COMBAT_ITEM:
						return QLanguage.GetLang(LangConfig.COMBATITEM_DESC, ConfigId);
				}

                return string.Empty;
            }
        }

        /// <summary>
        /// Same text as Desc for every type except GEM, which reads the longer GEM_DETAIL entry.
        /// </summary>
        public string Detail
        {
            get
            {
                switch (ConfigType)
                {
                    case QConfigType.AUXILIARY_PET:
                        return QLanguage.GetLang(LangConfig.AUXILIARYPET_DESC, ConfigId);

                    case QConfigType.WING:
                        return QLanguage.GetLang(LangConfig.WING_DESC, ConfigId);

                    case QConfigType.MOUNT:
                        return QLanguage.GetLang(LangConfig.MOUNT_DESC, ConfigId);

					case QConfigType.FASHION:
						return QLanguage.GetLang(LangConfig.EQUIPMENT_DESC, Config.Id);

						case QConfigType.EQUIPMENT:
						return QLanguage.GetLang(LangConfig.EQUIPMENT_DESC, ConfigId);
                        

                    case QConfigType.GEM:
                        return QLanguage.GetLang(LangConfig.GEM_DETAIL, ConfigId);

                    case QConfigType.MATERIAL:
                        QMaterialIconParamStruct param = QMaterialIconParamStruct.GetMaterialIconParamByCfg(ConfigId);
                        return param.Desc;

                    case QConfigType.PET:
                        PetCfg petcfg = (PetCfg)Config;
                        return petcfg != null ? QLanguage.GetLang(LangConfig.PETDESC_DESC, petcfg.PetDescId) : string.Empty;

                    case QConfigType.SKILLBOOK:
                        var skillBookInfo = (SkillBookDto)Param;
                        SkillBookCfg skillbookcfg = (SkillBookCfg)Config;
                        var desc = QLanguage.GetLang(LangConfig.SKILLBOOK_PARA2, ConfigId);
                        var tipsArray = new[]
                        {
                             skillbookcfg.TipsId1, skillbookcfg.TipsId2, skillbookcfg.TipsId3, skillbookcfg.TipsId4,
                             skillbookcfg.TipsId5, skillbookcfg.TipsId6, skillbookcfg.TipsId7, skillbookcfg.TipsId8
                        };

                        // Same star-to-tip mapping as in Desc: star n selects TipsId n for n from
                        // 1 to 8, and a missing dto or a non-positive star falls back to TipsId1.
                        if (skillBookInfo != null && 0 < skillBookInfo.star)
                        {
                            desc = desc.Replace("%1", tipsArray[skillBookInfo.star - 1].ToString());
                        }
                        else
                        {
                            desc = desc.Replace("%1", skillbookcfg.TipsId1.ToString());
                        }
                        return desc;

                    case QConfigType.PET_SPIRIT:
                        var cfg = (PetSpiritCfg)Config;
                        return cfg != null ? QLanguage.GetLang(LangConfig.PETSPIRITDESC_DESC, cfg.PetSpiritDesc) : string.Empty;

                    case QConfigType.SIGNET:
                        return QLanguage.GetLang(LangConfig.SIGNETMAIN_DESC, ConfigId);

                    case QConfigType.ATTRIBUTE:
                        return QLanguage.GetLang(LangConfig.MISC_DESC1, 130000 + ConfigId);

					case QConfigType.COMBAT_ITEM:
						return QLanguage.GetLang(LangConfig.COMBATITEM_DESC, ConfigId);
				}

                return string.Empty;
            }
        }

        /// <summary>
        /// 获取途径
        /// </summary>
        public string GainWay
        {
            // Gems, materials and combat items read GainWay from their own config. Signets share
            // one MiscCfg entry, and all other types, or a missing record, give an empty string.
            get
            {
                switch (ConfigType)
                {
                    case QConfigType.GEM:
                        GemCfg gemCfg = (GemCfg)Config;
                        return gemCfg != null ? gemCfg.GainWay : string.Empty;
                    case QConfigType.MATERIAL:
                        MaterialCfg materialCfg = (MaterialCfg)Config;
                        return materialCfg != null ? materialCfg.GainWay : string.Empty;

                    case QConfigType.SIGNET:
                        MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(GainWaySignetMiscID);
                        SignetMainCfg signetCfg = (SignetMainCfg)Config;
                        // Both records must be present. A signet of Type 4 shows Para2 and every
                        // other signet type shows Para1.
                        if (null != miscCfg && null != signetCfg)
                            return 4 != signetCfg.Type ? miscCfg.Para1 : miscCfg.Para2;
                        return string.Empty;
						case QConfigType.COMBAT_ITEM:
							CombatItemCfg combatItemCfg = (CombatItemCfg)Config;
							return combatItemCfg != null ? combatItemCfg.GainWay : string.Empty;

				}

                return string.Empty;
            }
        }

        /// <summary>
        /// 图标
        /// </summary>
        public int Icon
        {
            // Returns the numeric icon id from the type's config, or 0 when the record is missing
            // or the type has no case. IconName builds the sprite name from this value.
            get
            {
                switch (ConfigType)
                {
                    case QConfigType.AUXILIARY_PET:
                        AuxiliaryPetCfg petCfg = (AuxiliaryPetCfg)Config;
                        return petCfg != null ? petCfg.Icon : 0;

                    case QConfigType.WING:
                        WingCfg wingcfg = (WingCfg)Config;
                        return wingcfg != null ? wingcfg.Icon : 0;
					case QConfigType.MOUNT:
						MountCfg mountCfg = (MountCfg)Config;
						return mountCfg != null ? mountCfg.Icon : 0;
						case QConfigType.EQUIPMENT:
					case QConfigType.FASHION:
						EquipmentCfg equipmentCfg = (EquipmentCfg)Config;
                        return equipmentCfg != null ? equipmentCfg.Icon : 0;
                       
                    case QConfigType.GEM:
                        GemCfg gemCfg = (GemCfg)Config;
                        return gemCfg != null ? gemCfg.Icon : 0;

                    case QConfigType.MATERIAL:
                        MaterialCfg materialCfg = (MaterialCfg)Config;
                        return materialCfg != null ? materialCfg.Icon : 0;

                    case QConfigType.PET:
                        PetCfg petcfg = (PetCfg)Config;
                        return petcfg != null ? petcfg.Icon : 0;

                    case QConfigType.SKILLBOOK:
                        var cfg = (SkillBookCfg)Config;
                        return cfg != null ? cfg.Icon : 0;

                    case QConfigType.PET_SPIRIT: 
                        var sCfg = (PetSpiritCfg)Config;
                        return sCfg != null ? sCfg.Icon : 0;

                    case QConfigType.SIGNET:
                        var signetCfg = (SignetMainCfg)Config;
                        return signetCfg != null ? signetCfg.Icon : 0;

					case QConfigType.ATTRIBUTE:
						// Attribute icons are stored as text in MiscCfg.Para1 at ConfigId +
						// 130000, e.g. ConfigId 5 reads record 130005. A missing record or
						// non-numeric text leaves icon at 0, because TryParse writes 0 on failure.
						MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(ConfigId + 130000);
						int icon = 0;
						if (miscCfg != null)
							int.TryParse(miscCfg.Para1, out icon);
						return icon;

					case QConfigType.COMBAT_ITEM:
						CombatItemCfg combatItemCfg = (CombatItemCfg)Config;
						return combatItemCfg != null ? combatItemCfg.Icon : 0;
				}

                return 0;
            }
        }
       

        /// <summary>
        /// 品质
        /// </summary>
        public int Quality
        {
            // Quality from the type's config, or 0 when it is missing. QualityIcon below returns
            // the same values except for EQUIPMENT, FASHION, MATERIAL and PET_SPIRIT, which read a
            // separate QualityIcon field there.
            get
            {
                switch (ConfigType)
                {
                    case QConfigType.AUXILIARY_PET:
                        AuxiliaryPetCfg petCfg = (AuxiliaryPetCfg)Config;
                        return petCfg != null ? petCfg.Quality : 0;

                    case QConfigType.WING:
                        WingCfg wingCfg = (WingCfg)Config;
                        return wingCfg != null ? wingCfg.Quality : 0;
					case QConfigType.MOUNT:
						MountCfg mountCfg = (MountCfg)Config;
						return mountCfg != null ? mountCfg.Quality : 0;
						case QConfigType.EQUIPMENT:
					case QConfigType.FASHION:
						EquipmentCfg equipmentCfg = (EquipmentCfg)Config;
                        return equipmentCfg != null ? equipmentCfg.Quality : 0;
						

                    case QConfigType.GEM:
                        GemCfg gemCfg = (GemCfg)Config;
                        return gemCfg != null ? gemCfg.Quality : 0;

                    case QConfigType.MATERIAL:
                        MaterialCfg materialCfg = (MaterialCfg)Config;
                        return materialCfg != null ? materialCfg.Quality : 0;
                       

                    case QConfigType.PET:
                        PetCfg petcfg = (PetCfg)Config;
                        return petcfg != null ? petcfg.Quality : 0;

                    case QConfigType.SKILLBOOK:
                        SkillBookCfg cfg = (SkillBookCfg)Config;
                        return cfg != null ? cfg.Quality : 0;
                        
                    case QConfigType.PET_SPIRIT: 
                        PetSpiritCfg sCfg = (PetSpiritCfg)Config;
                        return sCfg != null ? sCfg.Quality : 0;
                        
					case QConfigType.ATTRIBUTE:
						// Attributes have no config: ids 4, 5 and 19 are gold and every other id
						// is purple. The same rule appears in QualityIcon.
						return (4 == ConfigId || 5 == ConfigId || 19 == ConfigId) ? (int)QualityType.GLODEN : (int)QualityType.PURPLE;

					case QConfigType.SIGNET:
                        var signetCfg = (SignetMainCfg)Config;
                        return signetCfg != null ? signetCfg.Quality : 0;

					case QConfigType.COMBAT_ITEM:
						CombatItemCfg combatItemCfg = (CombatItemCfg)Config;
						return combatItemCfg != null ? combatItemCfg.Quality : 0;
				}

                return 0;
            }
        }

        /// <summary>
        /// 质量
        /// </summary>
        public int QualityIcon
        {
            // Feeds BorderName. For equipment, fashion, materials and pet spirits it reads the
            // config's QualityIcon field instead of Quality; the other cases match Quality.
            get
            {
                switch (ConfigType)
                {
                    case QConfigType.AUXILIARY_PET:
                        AuxiliaryPetCfg auxiliaryPetCfg = (AuxiliaryPetCfg)Config;
                        return auxiliaryPetCfg != null ? auxiliaryPetCfg.Quality : 0;

                    case QConfigType.WING:
                        WingCfg wingCfg = (WingCfg)Config;
                        return wingCfg != null ? wingCfg.Quality : 0;
					case QConfigType.MOUNT:
						MountCfg mountCfg = (MountCfg)Config;
						return mountCfg != null ? mountCfg.Quality : 0;
						case QConfigType.EQUIPMENT:
					case QConfigType.FASHION:
						EquipmentCfg equipmentCfg = (EquipmentCfg)Config;
                        return equipmentCfg != null ? equipmentCfg.QualityIcon : 0;
                       
                    case QConfigType.GEM:
                        GemCfg gemCfg = (GemCfg)Config;
                        return gemCfg != null ? gemCfg.Quality : 0;

                    case QConfigType.MATERIAL:
                        MaterialCfg materialCfg = (MaterialCfg)Config;
                        return materialCfg != null ? materialCfg.QualityIcon : 0;
                        

                    case QConfigType.PET:
                        PetCfg petcfg = (PetCfg)Config;
                        return petcfg != null ? petcfg.Quality : 0;

                    case QConfigType.SKILLBOOK:
                        SkillBookCfg cfg = (SkillBookCfg)Config;
                        return cfg != null ? cfg.Quality : 0;

                    case QConfigType.PET_SPIRIT: 
                        PetSpiritCfg sCfg = (PetSpiritCfg)Config;
                        return sCfg != null ? sCfg.QualityIcon : 0;

					case QConfigType.ATTRIBUTE:
						return (4 == ConfigId || 5 == ConfigId || 19 == ConfigId) ? (int)QualityType.GLODEN : (int)QualityType.PURPLE;

					case QConfigType.SIGNET:
                        var signetCfg = (SignetMainCfg)Config;
                        return signetCfg != null ? signetCfg.Quality : 0;

					case QConfigType.COMBAT_ITEM:
						CombatItemCfg combatItemCfg = (CombatItemCfg)Config;
						return combatItemCfg != null ? combatItemCfg.Quality : 0;
				}

                return 0;
            }
        }

        /// <summary>
        /// Each type takes its price from a different field: SellGold for gems, PriceLimit for pets
        /// and pet spirits, SellPrice for signets and Price for materials and combat items. Every
        /// other type, or a missing record, gives 0.
        /// </summary>
        public int LimitPrice
        {
            get
            {
                switch (ConfigType)
                {
                    case QConfigType.GEM:
                        GemCfg cfg = (GemCfg)Config;
                        return null != cfg ? cfg.SellGold : 0;
                    case QConfigType.PET:
                        PetCfg petcfg = (PetCfg)Config;
                        return petcfg != null ? petcfg.PriceLimit : 0;

                    case QConfigType.PET_SPIRIT: 
                        PetSpiritCfg sCfg = (PetSpiritCfg)Config;
                        return sCfg != null ? sCfg.PriceLimit : 0;

                    case QConfigType.SIGNET:
                        SignetMainCfg signetCfg = (SignetMainCfg)Config;
                        return signetCfg != null ? signetCfg.SellPrice : 0;

                    case QConfigType.MATERIAL:
                        MaterialCfg materialCfg = (MaterialCfg)Config;
                        return materialCfg != null ? materialCfg.Price : 0;

					case QConfigType.COMBAT_ITEM:
						CombatItemCfg combatItemCfg = (CombatItemCfg)Config;
						return combatItemCfg != null ? combatItemCfg.Price : 0;

				}
                return 0;
            }
        }

        /// <summary>
        /// Chooses the sprite atlas that holds the icon. Equipment, auxiliary pets, wings and
        /// fashion share one atlas, and mounts and attributes share another. Materials and combat
        /// items get their atlas from QCommon helpers, and other types return empty.
        /// </summary>
        public string AtlasName
        {
            get
            {
                switch (ConfigType)
                {
                    case QConfigType.EQUIPMENT:
                    case QConfigType.AUXILIARY_PET:
                    case QConfigType.WING:
						case QConfigType.FASHION:
							return "atlas_equipment_icon";
						case QConfigType.MOUNT:
							return "atlas_role_icon";
						case QConfigType.GEM:
                        return "atlas_gem_icon";
                    case QConfigType.MATERIAL:
                        return QCommon.GetMaterialIconNameByCfgId(ConfigId);
                    case QConfigType.PET:
                        return "atlas_pet_icon";
                    case QConfigType.SKILLBOOK:
                        return "atlas_skillbook_icon";
                    case QConfigType.PET_SPIRIT:
                        return "atlas_guardian_spirit_icon";
                    case QConfigType.SIGNET:
                        return "atlas_special_material_icon";
					case QConfigType.ATTRIBUTE:
						return "atlas_role_icon";
					case QConfigType.COMBAT_ITEM:
						// Config is dereferenced without a null check, so the CombatItemCfg record
						// must exist.
						return QCommon.GetMaterialIconAtlasName(((CombatItemCfg)Config).Icon);
				}

                return string.Empty;
            }
        }

        /// <summary>
        /// The switch has only a default branch, so the result is an empty string for every type.
        /// </summary>
        public string MaskName
        {
            get
            {
                switch (ConfigType)
                {
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// Joins the prefix with the icon id, e.g. Icon 1234 gives "icon1234"; a missing config
        /// gives "icon0".
        /// </summary>
        public string IconName
        {
            get
            {
                return "icon" + Icon;
            }
        }

        /// <summary>
        /// Built from QualityIcon, not Quality, e.g. QualityIcon 3 gives "border3".
        /// </summary>
        public string BorderName
        {
            get
            {

                return "border" + QualityIcon;
            }
        }

        /// <summary>
        /// The type is derived from the id by QCommon.GetConfigTypeByCfgId, and dto is stored as
        /// Param; pass a SkillBookDto for skill books so Level, Desc and Detail can show the star.
        /// </summary>
        public static QGoodsIconParamStruct GetGoodsIconParamByCfgId(int configId, object dto = null)
        {
            QConfigType type = QCommon.GetConfigTypeByCfgId(configId);
            return new QGoodsIconParamStruct { ConfigType = type, ConfigId = configId, Param = dto };
        }
    }

    /// <summary>
    /// Supplies the material-specific parts of a goods tooltip: name, description, type line, level
    /// line and the count needed. Its type comes from QCommon.GetMaterialTypeByCfgId rather than
    /// from QGoodsIconParamStruct.MaterialType.
    /// </summary>
    public struct QMaterialIconParamStruct
    {
        private int MaterialConfigId;

        /// <summary>
        /// Cache for the material record, filled either by the factory or by the first read of
        /// MaterialCfg. A null record is looked up again on each read.
        /// </summary>
        private MaterialCfg materialCfg;
        private MaterialCfg MaterialCfg
        {
            get
            {
                if (null == materialCfg)
                {
                    materialCfg = CfgManager.GetConfigById<MaterialCfg>(MaterialConfigId);
                }
                return materialCfg;
            }
            // Exists so the factory's object initializer can seed the cache; seeding null just
            // leaves loading for later.
            set
            {
                materialCfg = value;
            }
        }

        private QMaterialType MaterialType
        {
            get { return QCommon.GetMaterialTypeByCfgId(MaterialConfigId); }
        }

        public string Name
        {
            get
            {
                return QLanguage.GetLang(LangConfig.MATERIAL_NAME, MaterialConfigId);
            }
        }

        public string Desc
        {
            get
            {
                // For the usable marriage material type, %1 in the text is replaced by the
                // spouse's player name. When there is no spouse info, the text is returned with %1
                // left in place.
                if (MaterialType == QMaterialType.MARRY_STUFF_USABLE)
                {
                    string desc = QLanguage.GetLang(LangConfig.MATERIAL_DESC, MaterialConfigId);
                    if (QYPlayerInfoData.Instance.SpouseInfo != null)
                    {
                        desc = desc.Replace("%1",QYPlayerInfoData.Instance.SpouseInfo.player_name);
                    }
                    return desc;
                }
                return QLanguage.GetLang(LangConfig.MATERIAL_DESC, MaterialConfigId);
            }
        }

        /// <summary>
        /// The listed types show their MATERIAL_PARA2 text. The pet skill experience book appends
        /// the experience label and "+" Para1, e.g. Para1 500 adds "+500". Unlisted types show a
        /// level line instead, which needs the MaterialCfg record to exist.
        /// </summary>
        public string Type
        {
            get
            {
                switch (MaterialType)
                {
                    case QMaterialType.EQUIPMENT:
                        return QLanguage.GetLang(LangConfig.MATERIAL_PARA2, MaterialConfigId);

                    case QMaterialType.PET_SKILL_EXP_BOOK:
                        return QLanguage.GetLang(LangConfig.MATERIAL_PARA2, MaterialConfigId) + QLanguage.GetLangCustom("Common_Exp")+"+"+this.MaterialCfg.Para1;

                    case QMaterialType.GEM:
                    case QMaterialType.BEAST_SOUL:
                    case QMaterialType.TONGLING_STONE:
                    case QMaterialType.FRAGMENT:
                    case QMaterialType.PET_EGG:
                    case QMaterialType.GIFT:
                    case QMaterialType.COMMON:
                    case QMaterialType.SKILL:
                    case QMaterialType.PET_FRAGMENT:
                    case QMaterialType.PLAYER_SKILL_BOOK:
                    case QMaterialType.FLOWER:
                        return QLanguage.GetLang(LangConfig.MATERIAL_PARA2, MaterialConfigId);
                    default:
                        return QLanguage.GetLangCustom("Common_Level") + "  " + QCommon.GetColoredRequiredLevel(this.MaterialCfg.RequiredPlayerLevel);
                }
            }
        }

        /// <summary>
        /// Gifts, fragments and pet fragments show the colored required player level. Flowers show
        /// Para4 as a glamour score wrapped in a green color tag, and every other material type
        /// shows nothing.
        /// </summary>
        public string Level
        {
            get
            {
                String prefix = QLanguage.GetLangCustom("Common_NeedLevel") + "  ";
                switch (MaterialType)
                {
                    case QMaterialType.GIFT:
                        return prefix + QCommon.GetColoredRequiredLevel(this.MaterialCfg.RequiredPlayerLevel);

                    case QMaterialType.FRAGMENT:
                       return prefix + QCommon.GetColoredRequiredLevel(this.MaterialCfg.RequiredPlayerLevel);

                    case QMaterialType.PET_FRAGMENT:
                        return prefix + QCommon.GetColoredRequiredLevel(this.MaterialCfg.RequiredPlayerLevel);

                    case QMaterialType.FLOWER:
                        return QLanguage.GetLangCustom("Glamour_Score") + "  [" + "00ff00" + "]" + this.MaterialCfg.Para4 + "[-]";

                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Compares the bag count with the amount needed and shows that amount in green when the
        /// player has enough or red when not. Fragments need Para1 and pet fragments need Para4,
        /// e.g. Para1 30 with 25 in the bag shows a red 30.
        /// </summary>
        public string NeedCount
        {
            get
            {
                switch (MaterialType)
                {
                    case QMaterialType.FRAGMENT:
                        if (this.MaterialCfg != null)
                        {
                            bool bHaveEnough = QYBagData.Instance.GetGoodsCountInBag(MaterialConfigId) >= this.MaterialCfg.Para1;
                            return QLanguage.GetLangCustom("Common_NeedCount") + "  " + (bHaveEnough ? "[00ff00]" : "[ff0000]") + this.MaterialCfg.Para1 + "[-]";
                        }
                        return string.Empty;

                    case QMaterialType.PET_FRAGMENT:
                        if (this.MaterialCfg != null)
                        {
                            bool bHaveEnough = QYBagData.Instance.GetGoodsCountInBag(MaterialConfigId) >= this.MaterialCfg.Para4;
                            return QLanguage.GetLangCustom("Common_NeedCount") + "  " + (bHaveEnough ? "[00ff00]" : "[ff0000]") + this.MaterialCfg.Para4 + "[-]";
                        }
                        return string.Empty;

                    case QMaterialType.FLOWER:
                        if (this.MaterialCfg != null)
                        {
                            // The first ';'-separated field of Para3 is read as the compound count
                            // and must be numeric, because int.Parse throws otherwise. Values of
                            // 9999 or more hide the line, e.g. Para3 "99;..." shows 99.
                            string[] materialNum = this.MaterialCfg.Para3.Split(';');
                            int materialId = int.Parse(materialNum[0]);
                            if (materialId < 9999)
                            {
                                bool bHaveEnough = QYBagData.Instance.GetGoodsCountInBag(MaterialConfigId) >= materialId;
                                return QLanguage.GetLangCustom("Compound_Num") + "  " + (bHaveEnough ? "[00ff00]" : "[ff0000]") + materialId + "[-]";
                            }
                        }
                        return string.Empty;

                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// A caller that already holds the MaterialCfg passes it here so the record is not fetched
        /// twice. Passing only the id leaves loading to the first property that needs it.
        /// </summary>
        public static QMaterialIconParamStruct GetMaterialIconParamByCfg(int materialConfigId, MaterialCfg materialCfg = null)
        {
            return new QMaterialIconParamStruct
            {
                MaterialConfigId = materialConfigId,
                MaterialCfg = materialCfg
            };
        }
    }
}
