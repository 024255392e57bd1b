/*
 * Wraps one of several item DTO kinds into a single bag entry so callers can handle them
 * uniformly. Each constructor stores its DTO in the matching field, copies an id from it and sets
 * configType to a fixed code; the other DTO fields stay null. Callers can tell the kind from
 * configType or from which DTO field is non-null.
 */
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    //背包物品信息
    public class CommonBagItem
    {
        public int id;            
        /// <summary>
        /// Codes set by the constructors: 1 equipment, 2 material, 3 gem, 4 skill book, 7 pet
        /// spirit, 8 auxiliary pet, 9 wing, 11 signet, 12 combat item.
        /// </summary>
        public int configType;
        /// <summary>
        /// Only the material constructor sets this; for every other kind it stays 0.
        /// </summary>
        public int materialType;
        public MaterialDto materialDto;
        public AuxiliaryPetDto auxiliaryPetDto;
        public WingDto wingDto;
        public EquipmentDto equipmentDto;
        public SkillBookDto skillBookDto;
        public PetSpiritDto petSpiritDto;
        public SignetDto signetDto;
        public GemDto gemDto;
        public CombatItemDto combatItemDto;

        //材料道具
        public CommonBagItem(MaterialDto materialDto)
        {
            this.materialDto = materialDto;
            // Each constructor reads from its DTO, so passing null throws NullReferenceException.
            this.id = materialDto.id;
            this.configType = 2;
            this.materialType = (int)QCommon.GetMaterialTypeByCfgId(materialDto.config_id);
        }

        //辅助魂灵
        public CommonBagItem(AuxiliaryPetDto auxiliaryPetDto)
        {
            this.auxiliaryPetDto = auxiliaryPetDto;
            this.id = auxiliaryPetDto.id;
            this.configType = 8;
        }

        //翅膀
        public CommonBagItem(WingDto wingDto)
        {
            this.wingDto = wingDto;
            this.id = wingDto.id;
            this.configType = 9;
        }

        //普通装备
        public CommonBagItem(EquipmentDto equipmentDto)
        {
            this.equipmentDto = equipmentDto;
            this.id = equipmentDto.id;
            this.configType = 1;
        }

        //技能书
        public CommonBagItem(SkillBookDto skillBookDto)
        {
            this.skillBookDto = skillBookDto;
            this.id = skillBookDto.id;
            this.configType = 4;
        }

        public CommonBagItem(PetSpiritDto petSpiritDto)
        {
            this.petSpiritDto = petSpiritDto;
            this.id = petSpiritDto.id;
            this.configType = 7;
        }

        public CommonBagItem(SignetDto signetDto)
        {
            this.signetDto = signetDto;
            this.id = signetDto.id;
            this.configType = 11;
        }

        //宝石
        public CommonBagItem(GemDto gemDto)
        {
            this.gemDto = gemDto;
            // Gems take config_id rather than id, so two gems with the same config share one id.
            this.id = gemDto.config_id;
            this.configType = 3;
        }

        public CommonBagItem(CombatItemDto combatItemDto)
        {
            this.combatItemDto = combatItemDto;
            id = combatItemDto.id;
            configType = 12;
        }
    }
}
