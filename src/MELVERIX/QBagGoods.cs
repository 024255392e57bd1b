/*
 * Holds the player's bag split into typed lists, filled from an ItemBagDto. Init routes each
 * material into the common, experience-book or general material list by its config's ItemType. It
 * wraps pets, wings, fashions and mounts in QBagFashionItem and copies the remaining DTO lists as
 * they are. GetListCopySignet then fills a caller-owned list with signets filtered by equipped and
 * save state.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace MELVERIX
{
	public class QBagGoods
	{
		/// <summary>
		/// readonly fixes the list objects, not their contents.
		/// </summary>
		public readonly List<MaterialDto> CommonList = new List<MaterialDto>();
		public readonly List<EquipmentDto> EquipmentList = new List<EquipmentDto>();
		public readonly List<MaterialDto> MaterialList = new List<MaterialDto>();
		public readonly List<SkillBookDto> SkillBookList = new List<SkillBookDto>();
		public readonly List<MaterialDto> ExpBookList = new List<MaterialDto>();
		public readonly List<PetSpiritDto> PetSpiritList = new List<PetSpiritDto>();
		public readonly List<SignetDto> SignetList = new List<SignetDto>();
		public readonly List<CombatItemDto> CombatItemList = new List<CombatItemDto>();

		public readonly List<QBagFashionItem> AuxiliaryPetList = new List<QBagFashionItem>();
		public readonly List<QBagFashionItem> WingList = new List<QBagFashionItem>();
		public readonly List<QBagFashionItem> FashionList = new List<QBagFashionItem>();
		public readonly List<QBagFashionItem> MountList = new List<QBagFashionItem>();

		/// <summary>
		/// Appends without clearing, so a second call duplicates every entry. Each material's
		/// config must exist, because its ItemType is read without a null check.
		/// </summary>
		public void Init(ItemBagDto bag_dto)
		{
			for (int i = 0; i < bag_dto.material.Count; ++i)
			{
				MaterialDto mat = bag_dto.material[i];
				MaterialCfg cfg = CfgManager.GetConfigById<MaterialCfg>(mat.config_id);
				switch ((QMaterialType)cfg.ItemType)
				{
					case QMaterialType.FRAGMENT://碎片
					case QMaterialType.PET_EGG://宠物蛋
					case QMaterialType.GIFT://礼包
					case QMaterialType.PET_FRAGMENT://宠物碎片
					case QMaterialType.PLAYER_SKILL_BOOK://玩家技能书
					case QMaterialType.EGG_ROLL://彩蛋
					case QMaterialType.TREASURE_MAP://藏宝图
					case QMaterialType.FLOWER://鲜花
					case QMaterialType.RED_PACKET:
					case QMaterialType.SPARK://火花
					case QMaterialType.MARRY_STUFF_USABLE:
					case QMaterialType.MARRY_STUFF_UNUSABLE://婚戒
					case QMaterialType.TRANSFORMATION://变身卡
						CommonList.Add(mat);
						break;
					case QMaterialType.PET_SKILL_EXP_BOOK://宠物经验书
						ExpBookList.Add(mat);
						break;
					// Every material type not listed above lands in MaterialList.
					default:
						MaterialList.Add(mat);
						break;
				}
			}

			// Each wrapper reads its config in its constructor, so these loops also fix each
			// item's expiration type and time stamp.
			for (int i = 0; i < bag_dto.auxiliary_pet.Count; ++i)
				AuxiliaryPetList.Add(new QBagFashionItem(bag_dto.auxiliary_pet[i]));

			for (int i = 0; i < bag_dto.wing.Count; ++i)
				WingList.Add(new QBagFashionItem(bag_dto.wing[i]));

			for (int i = 0; i < bag_dto.fashion.Count; ++i)
				FashionList.Add(new QBagFashionItem(bag_dto.fashion[i]));

			for (int i = 0; i < bag_dto.mount.Count; ++i)
				MountList.Add(new QBagFashionItem(bag_dto.mount[i]));

			EquipmentList.AddRange(bag_dto.equipment);

			SkillBookList.AddRange(bag_dto.skill_book);
			PetSpiritList.AddRange(bag_dto.pet_spirit);
			SignetList.AddRange(bag_dto.signet);
			CombatItemList.AddRange(bag_dto.combat_item);
		}
		
		/// <summary>
		/// Filter for GetListCopySignet: UnEquipedNotSave is UnEquiped minus signets whose save
		/// flag is set.
		/// </summary>
		public enum CopyListOption
		{
			All,
			Equiped,
			UnEquiped,
			UnEquipedNotSave,
		}

		/// <summary>
		/// Reuses the caller's list through ref, creating it when null and clearing it otherwise,
		/// and returns that same list. With All, each signet is added once in SignetList order,
		/// since it is either equipped or not.
		/// </summary>
		public List<SignetDto> GetListCopySignet(ref List<SignetDto> sigList, CopyListOption opt = CopyListOption.All)
		{
			if (sigList == null)
				sigList = new List<SignetDto>();
			else
				sigList.Clear();
			foreach (SignetDto sig in SignetList)
			{
				if (opt == CopyListOption.All || opt == CopyListOption.Equiped)
				{
					if (sig.equiped)
						sigList.Add(sig);
				}
				if (opt == CopyListOption.All || opt == CopyListOption.UnEquiped || opt == CopyListOption.UnEquipedNotSave)
				{
					if (!sig.equiped)
					{
						if (opt != CopyListOption.UnEquipedNotSave || !sig.save)
							sigList.Add(sig);
					}
				}
			}
			return sigList;
		}
	}
}
