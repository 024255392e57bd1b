// Stand-in for the game's servers: deleting a role and cancelling it on the role screen, composing and decomposing
// gems, composing pet eggs and compounding flowers, the mount and the auxiliary pet worn from the role screen, the
// refine tab's high-property marks and a pet's details in the depot, answered from a role's state (Bag.cs, Equip.cs,
// Pets.cs, Map.cs) and the client's config rows (Gem, Material, Mount, AuxiliaryPet). None of these replies has a
// result to name a refusal, so a refused request gets no reply (and a line on the console).
using System;
using System.Linq;
using ProtoBuf;

namespace StandInServer
{
    public partial class State
    {
        /// <summary>Seconds a deleted role waits before it is gone; cancelling within them keeps it.</summary>
        public const int DeleteWait = 24 * 3600;

        /// <summary>A pet egg and a wild flower of the Material rows (their Para4/Para5 and Para3 say what they make).</summary>
        public const int PetEgg = 207001, WildFlower = 219002;

        /// <summary>The top quality of a refined property: keeping a roll of it marks the property on the piece.</summary>
        public const int TopRefineQuality = 5;

        public partial class Role
        {
            /// <summary>When the role's deletion falls due; MinValue while it is not being deleted.</summary>
            public DateTime DeleteAt = DateTime.MinValue;
            /// <summary>The auxiliary pet worn (its item id; 0: none).</summary>
            public int AuxiliaryPetId;
            private bool stocked;

            /// <summary>Seconds until the role's deletion (at least 1), 0 when it is not being deleted.</summary>
            public int DeleteTimeLeft()
            {
                return DeleteAt == DateTime.MinValue ? 0 : Math.Max(1, (int)Math.Ceiling((DeleteAt - DateTime.UtcNow).TotalSeconds));
            }

            /// <summary>Puts what a new role has for these jobs into its bag once: the mount it wears and two more (one
            /// from level 10), two auxiliary pets, seven pet eggs and seven wild flowers. The player info that entering
            /// the game asks for first (before the bag) calls it.</summary>
            public void Stock()
            {
                if (stocked) return;
                stocked = true;
                Bag.mount.Add(new MountDto { id = MountId, cfg_id = MountCfgId, useState = 1 });
                foreach (int cfg in new[] { 100002, 100003 }) Bag.mount.Add(new MountDto { id = NewItemId(), cfg_id = cfg });
                foreach (int cfg in new[] { 60001, 60002 }) Bag.auxiliary_pet.Add(new AuxiliaryPetDto { id = NewItemId(), cfg_id = cfg });
                foreach (int cfg in new[] { PetEgg, WildFlower }) Bag.material.Add(new MaterialDto { id = NewItemId(), config_id = cfg, count = 7 });
            }
        }

        /// <summary>The account's roles whose deletion fell due are gone.</summary>
        public void DropDeleted(Account a)
        {
            lock (this) a.Roles.RemoveAll(r => r.DeleteAt != DateTime.MinValue && r.DeleteAt <= DateTime.UtcNow);
        }
    }

    public partial class Handlers
    {
        /// <summary>What the role's PlayerDto carries of this part: the auxiliary pet worn; the mounts and pets go into its bag.</summary>
        private static void RolesPlayer(State.Role r, PlayerDto player)
        {
            r.Stock();
            player.auxiliary_pet_id = r.AuxiliaryPetId;
            player.public_info.auxiliary_pet_cfg = r.Bag.auxiliary_pet.Where(x => x.id == r.AuxiliaryPetId).Select(x => x.cfg_id).FirstOrDefault();
        }

        /// <summary>An int of a config row, 0 when the row or the field is missing.</summary>
        private static int RowInt(string table, int id, string field)
        {
            var row = ConfigRows.Row(table, id);
            return row == null ? 0 : ConfigRows.Int(row.Value, field);
        }

        // A role of the account starts waiting for its deletion; the role list shows the time left.
        [Answers(MsgIdEnum.MSG_DELETE_PLAYER)]
        private void DeletePlayer(Session s, DeletePlayerRequest req)
        {
            lock (state)
            {
                var r = s.Account?.Roles.FirstOrDefault(x => x.Id == req.player_id);
                if (r == null || r.DeleteAt != DateTime.MinValue)
                {
                    Console.WriteLine("[game] delete role {0}: not a role of the account, or already being deleted", req.player_id);
                    return;
                }
                r.DeleteAt = DateTime.UtcNow.AddSeconds(State.DeleteWait);
                Console.WriteLine("[game] {0} is deleted in {1} s", r.Name, State.DeleteWait);
            }
            Reply(s, MsgIdEnum.MSG_DELETE_PLAYER, new DeletePlayerResponse());
        }

        [Answers(MsgIdEnum.MSG_CANCEL_DELETE_PLAYER)]
        private void CancelDeletePlayer(Session s, CancelDeletePlayerRequest req)
        {
            lock (state)
            {
                var r = s.Account?.Roles.FirstOrDefault(x => x.Id == req.player_id);
                if (r == null || r.DeleteAt == DateTime.MinValue)
                {
                    Console.WriteLine("[game] keep role {0}: not a role of the account being deleted", req.player_id);
                    return;
                }
                r.DeleteAt = DateTime.MinValue;
                Console.WriteLine("[game] {0} is kept", r.Name);
            }
            Reply(s, MsgIdEnum.MSG_CANCEL_DELETE_PLAYER, new CancelDeletePlayerResponse());
        }

        // compose_num gems of the next level (the Gem row's ComposeId), each from ComposeNum of this one.
        [Answers(MsgIdEnum.MSG_COMPOSE_GEM)]
        private void ComposeGem(Session s, ComposeGemRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                int into = RowInt("Gem", req.gem_cfg_id, "ComposeId"), need = RowInt("Gem", req.gem_cfg_id, "ComposeNum") * req.compose_num;
                if (into == 0 || req.compose_num <= 0 || !s.Role.AddGems(req.gem_cfg_id, -need, change))
                {
                    Console.WriteLine("[game] compose gem {0} x{1}: refused", req.gem_cfg_id, req.compose_num);
                    return;
                }
                s.Role.AddGems(into, req.compose_num, change);
                Console.WriteLine("[game] {0} composes {1} gems {2} into {3} x{4}", s.Role.Name, need, req.gem_cfg_id, into, req.compose_num);
            }
            Reply(s, MsgIdEnum.MSG_COMPOSE_GEM, new ComposeGemResponse());
            PushChange(s, MsgIdEnum.MSG_COMPOSE_GEM, change);
        }

        // gem_num gems, each into SplitNum of the level below (the Gem row's SplitId).
        [Answers(MsgIdEnum.MSG_DECOMPOSE_GEM)]
        private void DecomposeGem(Session s, DecomposeGemRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                int into = RowInt("Gem", req.gem_cfg_id, "SplitId"), each = RowInt("Gem", req.gem_cfg_id, "SplitNum");
                if (into == 0 || req.gem_num <= 0 || !s.Role.AddGems(req.gem_cfg_id, -req.gem_num, change))
                {
                    Console.WriteLine("[game] decompose gem {0} x{1}: refused", req.gem_cfg_id, req.gem_num);
                    return;
                }
                s.Role.AddGems(into, each * req.gem_num, change);
                Console.WriteLine("[game] {0} decomposes {1} gems {2} into {3} x{4}", s.Role.Name, req.gem_num, req.gem_cfg_id, into, each * req.gem_num);
            }
            Reply(s, MsgIdEnum.MSG_DECOMPOSE_GEM, new DecomposeGemResponse());
            PushChange(s, MsgIdEnum.MSG_DECOMPOSE_GEM, change);
        }

        /// <summary>Turns count times "need" of a material into count of another, noting it in the change; false, and
        /// nothing taken, when the bag holds too few or the material makes nothing.</summary>
        private static bool Compose(State.Role r, int cfgId, int need, int into, int count, PlayerChangeDto change)
        {
            if (into == 0 || need <= 0 || count <= 0 || !r.TakeItem(cfgId, need * count, change)) return false;
            r.AddItem(into, count, change);
            Console.WriteLine("[game] {0} composes {1} of {2} into {3} x{4}", r.Name, need * count, cfgId, into, count);
            return true;
        }

        // compose_num eggs of the egg's Para5, each from Para4 of this one; the client waits for the bag's change only.
        [Answers(MsgIdEnum.MSG_COMPOSE_PET_EGG)]
        private void ComposePetEgg(Session s, ComposePetEggRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
                if (!Compose(s.Role, req.cfg_id, RowInt("Material", req.cfg_id, "Para4"), RowInt("Material", req.cfg_id, "Para5"), req.compose_num, change))
                {
                    Console.WriteLine("[game] compose egg {0} x{1}: refused", req.cfg_id, req.compose_num);
                    return;
                }
            Reply(s, MsgIdEnum.MSG_COMPOSE_PET_EGG, new ComposePetEggResponse());
            PushChange(s, MsgIdEnum.MSG_COMPOSE_PET_EGG, change);
        }

        // compound_num flowers of the flower's Para3 "count;flower", each from that count of this one.
        [Answers(MsgIdEnum.MSG_COMPOUND_FLOWER)]
        private void CompoundFlower(Session s, CompoundFlowerRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var row = ConfigRows.Row("Material", req.cfg_id);
                var recipe = ConfigRows.Pairs(row == null ? "" : ConfigRows.Str(row.Value, "Para3"));
                if (recipe.Count < 2 || !Compose(s.Role, req.cfg_id, recipe[0][0], recipe[1][0], req.compound_num, change))
                {
                    Console.WriteLine("[game] compound flower {0} x{1}: refused", req.cfg_id, req.compound_num);
                    return;
                }
            }
            Reply(s, MsgIdEnum.MSG_COMPOUND_FLOWER, new CompoundFlowerResponse());
            PushChange(s, MsgIdEnum.MSG_COMPOUND_FLOWER, change);
        }

        // Wearing one of the bag's mounts from its row's level on, or taking the worn one off (it is then not ridden).
        [Answers(MsgIdEnum.MSG_EQUIP_MOUNT)]
        private void EquipMount(Session s, EquipMountRequest req)
        {
            var r = s.Role;
            MountDto mount;
            lock (state)
            {
                mount = r.Bag.mount.FirstOrDefault(x => x.id == req.mount_id);
                if (mount == null || (req.is_equip ? r.Level < RowInt("Mount", mount.cfg_id, "EquipLvl") : r.MountId != req.mount_id))
                {
                    Console.WriteLine("[game] {0} {1} mount {2}: refused", r.Name, req.is_equip ? "wears" : "takes off", req.mount_id);
                    return;
                }
                r.MountId = req.is_equip ? mount.id : 0;
                r.MountCfgId = req.is_equip ? mount.cfg_id : 0;
                r.Riding &= req.is_equip;
                mount.useState = 1;
                Console.WriteLine("[game] {0} {1} mount {2}", r.Name, req.is_equip ? "wears" : "takes off", mount.cfg_id);
            }
            Reply(s, MsgIdEnum.MSG_EQUIP_MOUNT, new EquipMountResponse { mount_id = r.MountId, mount_cfg_id = r.MountCfgId });
            PushChange(s, MsgIdEnum.MSG_EQUIP_MOUNT, new PlayerChangeDto { modified_mount = { mount } });
        }

        // Wearing one of the bag's auxiliary pets from its row's level on; 0 takes the worn one off.
        [Answers(MsgIdEnum.MSG_EQUIP_AUXILIARY_PET)]
        private void EquipAuxiliaryPet(Session s, EquipAuxiliaryPetRequest req)
        {
            var r = s.Role;
            AuxiliaryPetDto pet, changed;
            lock (state)
            {
                pet = r.Bag.auxiliary_pet.FirstOrDefault(x => x.id == req.auxiliary_id);
                if (req.auxiliary_id != 0 && (pet == null || r.Level < RowInt("AuxiliaryPet", pet.cfg_id, "EquipLvl")))
                {
                    Console.WriteLine("[game] {0} wears auxiliary pet {1}: refused", r.Name, req.auxiliary_id);
                    return;
                }
                changed = pet ?? r.Bag.auxiliary_pet.FirstOrDefault(x => x.id == r.AuxiliaryPetId);
                r.AuxiliaryPetId = req.auxiliary_id;
                if (pet != null) pet.useState = 1;
                Console.WriteLine("[game] {0} {1}", r.Name, pet != null ? "wears auxiliary pet " + pet.cfg_id : "takes the auxiliary pet off");
            }
            Reply(s, MsgIdEnum.MSG_EQUIP_AUXILIARY_PET, new EquipAuxiliaryPetResponse { auxiliary_id = req.auxiliary_id, auxiliary_cfg = pet != null ? pet.cfg_id : 0 });
            if (changed != null) PushChange(s, MsgIdEnum.MSG_EQUIP_AUXILIARY_PET, new PlayerChangeDto { modified_auxiliary = { changed } });
        }

        /// <summary>Marks on a worn piece the properties of its kept refinement that rolled the top quality (Equip.cs
        /// calls it when a refinement is kept).</summary>
        private static void MarkHighProperties(EquipmentDto e)
        {
            foreach (var p in e.saved_refined_property)
                if (p.quality == State.TopRefineQuality && !e.achievement.Contains(p.property_id)) e.achievement.Add(p.property_id);
        }

        // A touch on a worn piece's high-property mark takes it off; a property whose top roll the piece keeps is marked again.
        [Answers(MsgIdEnum.MSG_CHANGE_ACHIEVEMENT)]
        private void ChangeAchievement(Session s, ChangeAchievementRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var e = Worn(s, req.equipment_id, "high-property mark");
                if (e == null) return;
                if (!e.achievement.Remove(req.achievement_id))
                {
                    if (!e.saved_refined_property.Any(p => p.property_id == req.achievement_id && p.quality == State.TopRefineQuality))
                    {
                        Console.WriteLine("[game] mark {0} on {1}: no top roll of it kept", req.achievement_id, req.equipment_id);
                        return;
                    }
                    e.achievement.Add(req.achievement_id);
                }
                Console.WriteLine("[game] {0}'s {1} is marked for {2}", s.Role.Name, e.config_id, e.achievement.Count == 0 ? "no high property" : string.Join(", ", e.achievement));
                change.modified_equipment.Add(e);
            }
            Reply(s, MsgIdEnum.MSG_CHANGE_ACHIEVEMENT, new ChangeAchievementResponse());
            PushChange(s, MsgIdEnum.MSG_CHANGE_ACHIEVEMENT, change);
        }

        // A pet of the role, in its bag or in the depot.
        [Answers(MsgIdEnum.MSG_GET_PET_DETAIL)]
        private void GetPetDetail(Session s, GetPetDetailRequest req)
        {
            PetDto pet;
            lock (state) pet = s.Role.Pets.Concat(s.Role.DepositPets).FirstOrDefault(p => p.pet_id == req.pet_id);
            if (pet == null) { Console.WriteLine("[game] pet {0}: not a pet of {1}", req.pet_id, s.Role.Name); return; }
            Reply(s, MsgIdEnum.MSG_GET_PET_DETAIL, new GetPetDetailResponse { pet_dto = pet });
        }
    }
}
