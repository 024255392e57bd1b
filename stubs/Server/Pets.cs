// Stand-in for the game's servers: a role's pets, spirits, skill books, pet materials and beasts as the server
// keeps them, and the pet and beast requests answered from them. What a request changes in the bag or the pet
// list reaches the client as the game's PlayerChangePush (new, modified and removed items) before the reply,
// as the client's handlers expect. Material ids are the code's own: 204001.. beast souls, 205001 tongling
// stones, 217001 spirit tickets; 214001 pet fragments and 202001 skill experience books are chosen here.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace StandInServer
{
    public partial class State
    {
        public partial class Role
        {
            // A new role starts with four pets of the lowest quality, one of the next and one of the top.
            public readonly List<PetDto> Pets = new[] { 10101, 10102, 10101, 10102, 10201, 10501 }.Select(Handlers.NewPet).ToList();
            public readonly List<PetDto> DepositPets = new List<PetDto>();
            public int DepositRoom = 5;
            public readonly BeastDto Beast = new BeastDto { front_beast_id = 1, mood_level = 1, soul_level = 1, opened_beast_id = { 1 } };

            /// <summary>Into the bag (Bag.cs) go two spirits, two skill books, fragments for one promotion, an
            /// experience book, stones for one tongling level and a soul for each of two beasts.</summary>
            public Role()
            {
                foreach (int kind in new[] { 50001, 50002 }) Bag.pet_spirit.Add(new PetSpiritDto { id = NewItemId(), cfg_id = kind, potential = 10 * (kind - 50000) });
                // Every spirit can wake the same three skills, one after another.
                foreach (var spirit in Bag.pet_spirit.Where(x => x.can_activate_skill_id.Count == 0)) spirit.can_activate_skill_id.AddRange(new[] { 1911, 1912, 1913 });
                foreach (int kind in new[] { 20001, 20002 }) Bag.skill_book.Add(new SkillBookDto { id = NewItemId(), config_id = kind, star = 1 });
                int[] items = { Handlers.Fragment, 3, Handlers.XpBook, 2, 204001, 1, 204002, 1, Handlers.Stone, 3 };
                for (int i = 0; i < items.Length; i += 2) Bag.material.Add(new MaterialDto { id = NewItemId(), config_id = items[i], count = items[i + 1] });
            }
        }
    }

    public partial class Handlers
    {
        public const int Fragment = 214001, Stone = 205001, SpiritTicket = 217001, XpBook = 202001;

        /// <summary>The pet kinds the server hands out: config id and quality (as PetCfg).</summary>
        private static readonly Dictionary<int, int> PetKinds = new Dictionary<int, int>
        {
            { 10101, 1 }, { 10102, 1 }, { 10201, 2 }, { 10202, 2 }, { 10301, 3 }, { 10501, 5 },
        };

        /// <summary>The spirits' kinds: config id and the tickets a spirit breaks into before its potential counts
        /// (as PetSpiritCfg.Quality and the Misc rows 240008 less the quality).</summary>
        private static readonly Dictionary<int, int> SpiritTickets = new Dictionary<int, int> { { 50001, 1 }, { 50002, 3 }, { 51001, 5 } };

        /// <summary>The beasts (as BeastCfg): the soul that unlocks each and how many it takes.</summary>
        private static readonly Dictionary<int, int[]> Beasts = new Dictionary<int, int[]>
        {
            { 1, new[] { 204001, 1 } }, { 2, new[] { 204002, 1 } }, { 3, new[] { 204003, 5 } },
        };

        /// <summary>Tongling: stones a try takes, soul it adds, soul a level needs (as BeastSoulCfg); mood a soul
        /// adds and mood a level needs (as MaterialCfg.Para1, BeastMoodCfg).</summary>
        private const int StonesPerTry = 1, SoulPerTry = 50, SoulPerLevel = 100, MoodPerSoul = 10, MoodPerLevel = 30;

        public static PetDto NewPet(int kind)
        {
            var pet = new PetDto { pet_id = State.Role.NewItemId(), cfg_id = kind, name = "", formation_slot = -1, qualification_level = 1 };
            SetProps(pet);
            return pet;
        }

        /// <summary>A pet's combat properties grow with its quality and qualification level.</summary>
        private static void SetProps(PetDto pet)
        {
            int q = PetKinds[pet.cfg_id] * 10 + pet.qualification_level;
            pet.combat_props = new CombatPropertiesDto { attack = 10 * q, defense = 8 * q, hp = 50 * q, speed = 2 * q };
            pet.next_qlevel_attack = 10 * (q + 1);
            pet.next_qlevel_defense = 8 * (q + 1);
            pet.next_qlevel_hp = 50 * (q + 1);
        }

        private static PetDto Pet(State.Role r, int petId) { return r.Pets.FirstOrDefault(p => p.pet_id == petId); }

        private static int Count(State.Role r, int cfgId) { var m = r.Material(cfgId); return m == null ? 0 : m.count; }

        /// <summary>Takes materials from the bag and notes it in the change; false (and nothing taken) when too few.</summary>
        private static bool Take(State.Role r, int cfgId, int count, PlayerChangeDto change) { return count <= 0 || r.TakeItem(cfgId, count, change); }

        private static void RemovePet(State.Role r, PetDto pet, PlayerChangeDto change)
        {
            r.Pets.Remove(pet);
            change.removed_item.Add(new RemovedItemDto { item_id = pet.pet_id, cfg_id = pet.cfg_id });
            foreach (var spirit in new[] { pet.pet_spirit, pet.sub_pet_spirit })
                if (spirit != null) { spirit.is_equipped = false; change.modified_pet_spirit.Add(spirit); }
        }

        private static void Refused(Session s, string request, string why) { Console.WriteLine("[{0}] {1} refused: {2}", s.Kind, request, why); }

        [Answers(MsgIdEnum.MSG_GET_PET_LIST)]
        private void GetPetList(Session s, GetPetListRequest req)
        {
            var res = new GetPetListResponse { list_type = req.list_type };
            lock (state)
            {
                if (req.list_type == PetListType.NPC)
                {
                    res.NPC_bag_num = s.Role.DepositRoom;
                    res.simple_pet.AddRange(s.Role.DepositPets.Select(Simple));
                }
                else res.pet.AddRange(s.Role.Pets);
            }
            Reply(s, MsgIdEnum.MSG_GET_PET_LIST, res);
        }

        private static SimplePetDto Simple(PetDto p)
        {
            return new SimplePetDto { pet_id = p.pet_id, cfg_id = p.cfg_id, name = p.name, qualification_level = p.qualification_level,
                extra_qualification = p.extra_qualification, protection_status = p.protection_status, bound = p.bound };
        }

        [Answers(MsgIdEnum.MSG_CHANGE_PET_NAME)]
        private void ChangePetName(Session s, ChangePetNameRequest req)
        {
            lock (state)
            {
                var pet = Pet(s.Role, req.pet_id);
                if (pet == null || string.IsNullOrWhiteSpace(req.pet_name)) { Refused(s, "rename", "no such pet or no name"); return; }
                pet.name = req.pet_name;
            }
            Reply(s, MsgIdEnum.MSG_CHANGE_PET_NAME, new ChangePetNameResponse());
        }

        [Answers(MsgIdEnum.MSG_CHANGE_PROTECTION_LOCK)]
        private void ChangeProtectionLock(Session s, ChangeProtectionLockRequest req)
        {
            lock (state)
                foreach (var change in req.change_pet_protection)
                {
                    var pet = Pet(s.Role, change.pet_id);
                    if (pet != null) pet.protection_status = change.protection_status;
                }
            Reply(s, MsgIdEnum.MSG_CHANGE_PROTECTION_LOCK, new ChangeProtectionLockResponse());
        }

        // Three free pets of one quality make one pet of the next quality (or of the same, at the top).
        [Answers(MsgIdEnum.MSG_COMPOSE_PET)]
        private void ComposePet(Session s, ComposePetRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var pets = req.pet_id.Distinct().Select(id => Pet(s.Role, id)).ToList();
                if (pets.Count != 3 || pets.Any(p => p == null || PetKinds[p.cfg_id] != req.pet_quality || p.formation_slot != -1
                    || p.protection_status != PetProtectionStatus.PET_PROTECTION_FREE))
                { Refused(s, "compose", "not three free pets of quality " + req.pet_quality); return; }
                foreach (var pet in pets) RemovePet(s.Role, pet, change);
                int quality = PetKinds.ContainsValue(req.pet_quality + 1) ? req.pet_quality + 1 : req.pet_quality;
                var made = NewPet(PetKinds.First(k => k.Value == quality).Key);
                s.Role.Pets.Add(made);
                change.new_pet.Add(made);
            }
            PushChange(s, MsgIdEnum.MSG_COMPOSE_PET, change);
            Reply(s, MsgIdEnum.MSG_COMPOSE_PET, new ComposePetResponse());
        }

        // A promotion raises the qualification level by one for the items of the pet's PetPromotion row (and eats the
        // pet given, which must be of the row's range when the row asks for one).
        [Answers(MsgIdEnum.MSG_LEVEL_UP_QUALIFICATION)]
        private void LevelUpQualification(Session s, LevelUpQualificationRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var pet = Pet(s.Role, req.pet_id);
                var eaten = req.ate_pet_id != 0 ? Pet(s.Role, req.ate_pet_id) : null;
                if (pet == null || (req.ate_pet_id != 0 && (eaten == null || eaten == pet))) { Refused(s, "promotion", "no such pet"); return; }
                var row = ConfigRows.Table("PetPromotion").Values.Where(x => ConfigRows.Int(x, "MinPetId") <= pet.cfg_id && pet.cfg_id <= ConfigRows.Int(x, "MaxPetId")
                    && ConfigRows.Int(x, "QualificationLvl") == pet.qualification_level).Cast<System.Text.Json.JsonElement?>().FirstOrDefault();
                if (row == null) { Refused(s, "promotion", "no promotion row"); return; }
                int least = ConfigRows.Int(row.Value, "PetCostMinId"), most = ConfigRows.Int(row.Value, "PetCostMaxId");
                if (least != 0 && (eaten == null || eaten.cfg_id < least || eaten.cfg_id > most)) { Refused(s, "promotion", "no pet of its range to eat"); return; }
                var items = new[] { 1, 2 }.Select(i => new[] { ConfigRows.Int(row.Value, "ItemCost" + i), ConfigRows.Int(row.Value, "ItemNum" + i) }).Where(x => x[0] != 0).ToList();
                if (items.Any(x => Count(s.Role, x[0]) < x[1])) { Refused(s, "promotion", "too few materials"); return; }
                foreach (var x in items) Take(s.Role, x[0], x[1], change);
                if (eaten != null) RemovePet(s.Role, eaten, change);
                pet.qualification_level++;
                SetProps(pet);
                change.modified_pet.Add(pet);
            }
            PushChange(s, MsgIdEnum.MSG_LEVEL_UP_QUALIFICATION, change);
            Reply(s, MsgIdEnum.MSG_LEVEL_UP_QUALIFICATION, new LevelUpQualificationResponse());
        }

        private static PetSpiritDto Spirit(State.Role r, int id) { return r.Bag.pet_spirit.FirstOrDefault(x => x.id == id); }

        // A spirit goes on the main (type 1) or second (type 2) place of a pet; the one there comes off. Both bind.
        [Answers(MsgIdEnum.MSG_EQUIP_PET_SPIRIT)]
        private void EquipPetSpirit(Session s, EquipPetSpiritRequest req)
        {
            lock (state)
            {
                var pet = Pet(s.Role, req.pet_id);
                var spirit = Spirit(s.Role, req.pet_sprit_id);
                if (pet == null || spirit == null || spirit.is_equipped || (req.type != 1 && req.type != 2)) { Refused(s, "equip spirit", "no such pet or free spirit"); return; }
                var old = req.type == 1 ? pet.pet_spirit : pet.sub_pet_spirit;
                if (old != null) old.is_equipped = false;
                spirit.is_equipped = spirit.bound = pet.bound = true;
                if (req.type == 1) pet.pet_spirit = spirit; else pet.sub_pet_spirit = spirit;
            }
            Reply(s, MsgIdEnum.MSG_EQUIP_PET_SPIRIT, new EquipPetSpiritResponse());
        }

        [Answers(MsgIdEnum.MSG_UNEQUIP_PET_SPIRIT)]
        private void UnequipPetSpirit(Session s, UnequipPetSpiritRequest req)
        {
            lock (state)
            {
                var pet = Pet(s.Role, req.pet_id);
                var spirit = pet == null ? null : req.type == 1 ? pet.pet_spirit : req.type == 2 ? pet.sub_pet_spirit : null;
                if (spirit == null) { Refused(s, "unequip spirit", "no spirit there"); return; }
                spirit.is_equipped = false;
                if (req.type == 1) pet.pet_spirit = null; else pet.sub_pet_spirit = null;
            }
            Reply(s, MsgIdEnum.MSG_UNEQUIP_PET_SPIRIT, new UnequipPetSpiritResponse());
        }

        // A spirit grows by eating a pet: ten potential a quality of the pet, up to its most (as PetSpiritCfg).
        [Answers(MsgIdEnum.MSG_LEVEL_UP_PET_SPIRIT)]
        private void LevelUpPetSpirit(Session s, LevelUpPetSpiritRequest req)
        {
            var change = new PlayerChangeDto();
            int added;
            lock (state)
            {
                var spirit = Spirit(s.Role, req.pet_sprit_id);
                var eaten = Pet(s.Role, req.cost_pet_id);
                if (spirit == null || eaten == null || eaten.pet_spirit == spirit || eaten.sub_pet_spirit == spirit || eaten.formation_slot != -1)
                { Refused(s, "spirit level up", "no such spirit or free pet"); return; }
                added = Math.Min(10 * PetKinds[eaten.cfg_id], 100 - spirit.potential);
                spirit.potential += added;
                RemovePet(s.Role, eaten, change);
            }
            PushChange(s, MsgIdEnum.MSG_LEVEL_UP_PET_SPIRIT, change);
            Reply(s, MsgIdEnum.MSG_LEVEL_UP_PET_SPIRIT, new LevelUpPetSpiritResponse { add_potential = added });
        }

        // A free spirit breaks into tickets: those of its kind and one for each ten potential (Misc 240008).
        [Answers(MsgIdEnum.MSG_DECOMPOSE_PET_SPIRIT)]
        private void DecomposePetSpirit(Session s, DecomposePetSpiritRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var spirit = Spirit(s.Role, req.pet_sprit_id);
                if (spirit == null || spirit.is_equipped) { Refused(s, "decompose spirit", "no such free spirit"); return; }
                s.Role.Bag.pet_spirit.Remove(spirit);
                change.removed_item.Add(new RemovedItemDto { item_id = spirit.id, cfg_id = spirit.cfg_id });
                s.Role.AddItem(SpiritTicket, SpiritTickets[spirit.cfg_id] + spirit.potential / 10, change);
            }
            PushChange(s, MsgIdEnum.MSG_DECOMPOSE_PET_SPIRIT, change);
            Reply(s, MsgIdEnum.MSG_DECOMPOSE_PET_SPIRIT, new DecomposePetSpiritResponse());
        }

        // Option 2 puts pets into the depot (as far as its room goes), option 1 takes them back.
        [Answers(MsgIdEnum.MSG_CHANGE_PET_PLACE)]
        private void ChangePetPlace(Session s, ChangePetPlaceRequest req)
        {
            var res = new ChangePetPlaceResponse { optionType = req.optionType };
            lock (state)
            {
                var r = s.Role;
                bool deposit = req.optionType == 2;
                var from = deposit ? r.Pets : r.DepositPets;
                var moving = req.pet_id.Distinct().Select(id => from.FirstOrDefault(p => p.pet_id == id)).ToList();
                if (moving.Any(p => p == null || (deposit && p.formation_slot != -1)) || (req.optionType != 1 && !deposit)
                    || (deposit && r.DepositPets.Count + moving.Count > r.DepositRoom))
                { Refused(s, "pet place", "no such free pet or no room"); return; }
                foreach (var pet in moving)
                {
                    from.Remove(pet);
                    (deposit ? r.DepositPets : r.Pets).Add(pet);
                    if (deposit) res.simplePet.Add(Simple(pet)); else res.pet.Add(pet);
                }
            }
            Reply(s, MsgIdEnum.MSG_CHANGE_PET_PLACE, res);
        }

        private static SkillBookDto Book(State.Role r, int id) { return r.Bag.skill_book.FirstOrDefault(b => b.id == id); }

        // A free book goes into the slot asked for (the book there comes off) or the first free of eight.
        [Answers(MsgIdEnum.MSG_EQUIP_SKILL_BOOK)]
        private void EquipSkillBook(Session s, EquipSkillBookRequest req)
        {
            var change = new PlayerChangeDto();
            int slot;
            lock (state)
            {
                var pet = Pet(s.Role, req.pet_id);
                var book = Book(s.Role, req.skill_book_id);
                slot = req.replace_slot;
                if (slot == 0 && pet != null) slot = Enumerable.Range(1, 8).FirstOrDefault(i => pet.skill_books.All(b => b.slot != i));
                if (pet == null || book == null || book.equiped || slot < 1 || slot > 8) { Refused(s, "equip skill book", "no such pet, free book or slot"); return; }
                var old = pet.skill_books.FirstOrDefault(b => b.slot == slot);
                if (old != null) { pet.skill_books.Remove(old); old.equiped = false; old.slot = 0; change.modified_skill_book.Add(old); }
                book.equiped = true;
                book.slot = slot;
                pet.skill_books.Add(book);
                change.modified_skill_book.Add(book);
                change.modified_pet.Add(pet);
            }
            PushChange(s, MsgIdEnum.MSG_EQUIP_SKILL_BOOK, change);
            Reply(s, MsgIdEnum.MSG_EQUIP_SKILL_BOOK, new EquipSkillBookResponse { equipped_slot = slot });
        }

        [Answers(MsgIdEnum.MSG_UNEQUIP_SKILL_BOOK)]
        private void UnequipSkillBook(Session s, UnequipSkillBookRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var pet = Pet(s.Role, req.pet_id);
                var book = pet == null ? null : pet.skill_books.FirstOrDefault(b => b.id == req.skill_book_id);
                if (book == null) { Refused(s, "unequip skill book", "not on that pet"); return; }
                pet.skill_books.Remove(book);
                book.equiped = false;
                book.slot = 0;
                change.modified_skill_book.Add(book);
                change.modified_pet.Add(pet);
            }
            PushChange(s, MsgIdEnum.MSG_UNEQUIP_SKILL_BOOK, change);
            Reply(s, MsgIdEnum.MSG_UNEQUIP_SKILL_BOOK, new UnequipSkillBookResponse());
        }

        // A book gains a star for each 100 experience: an experience book gives 100, an eaten free book 50 a star.
        [Answers(MsgIdEnum.MSG_ADD_STAR_SKILL_BOOK)]
        private void AddStarSkillBook(Session s, AddStarSkillBookRequest req)
        {
            var change = new PlayerChangeDto();
            SkillBookDto book;
            lock (state)
            {
                var r = s.Role;
                book = Book(r, req.skill_book_id);
                var eaten = req.ate_skill_book_id != 0 ? Book(r, req.ate_skill_book_id) : null;
                var xpBook = req.ate_xp_book_id != 0 ? r.Bag.material.FirstOrDefault(m => m.id == req.ate_xp_book_id) : null;
                if (book == null || (eaten == null) == (xpBook == null) || eaten == book || (eaten != null && eaten.equiped))
                { Refused(s, "skill book star", "no such book, or not one free book or experience book to eat"); return; }
                if (xpBook != null) { Take(r, xpBook.config_id, 1, change); book.xp += 100; }
                else
                {
                    r.Bag.skill_book.Remove(eaten);
                    change.removed_item.Add(new RemovedItemDto { item_id = eaten.id, cfg_id = eaten.config_id });
                    book.xp += 50 * eaten.star;
                }
                book.star += book.xp / 100;
                book.xp %= 100;
                change.modified_skill_book.Add(book);
            }
            PushChange(s, MsgIdEnum.MSG_ADD_STAR_SKILL_BOOK, change);
            Reply(s, MsgIdEnum.MSG_ADD_STAR_SKILL_BOOK, new AddStarSkillBookResponse { new_star = book.star, xp = book.xp });
        }

        // Two free books make one of the next config id (as SkillBookCfg.ComposeId: the id after the first book's).
        [Answers(MsgIdEnum.MSG_COMPOSE_SKILL_BOOK)]
        private void ComposeSkillBook(Session s, ComposeSkillBookRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var r = s.Role;
                var books = new[] { Book(r, req.skill_book_id_1), Book(r, req.skill_book_id_2) };
                if (books.Any(b => b == null || b.equiped) || books[0] == books[1]) { Refused(s, "compose skill books", "not two free books"); return; }
                foreach (var b in books)
                {
                    r.Bag.skill_book.Remove(b);
                    change.removed_item.Add(new RemovedItemDto { item_id = b.id, cfg_id = b.config_id });
                }
                var made = new SkillBookDto { id = State.Role.NewItemId(), config_id = books[0].config_id + 100, star = 1 };
                r.Bag.skill_book.Add(made);
                change.new_skill_book.Add(made);
            }
            PushChange(s, MsgIdEnum.MSG_COMPOSE_SKILL_BOOK, change);
            Reply(s, MsgIdEnum.MSG_COMPOSE_SKILL_BOOK, new ComposeSkillBookResponse());
        }

        private static BeastDto Copy(BeastDto b)
        {
            var c = new BeastDto { front_beast_id = b.front_beast_id, mood = b.mood, mood_level = b.mood_level, soul = b.soul, soul_level = b.soul_level };
            c.opened_beast_id.AddRange(b.opened_beast_id);
            return c;
        }

        [Answers(MsgIdEnum.MSG_GET_BEAST_INFO)]
        private void GetBeastInfo(Session s, GetBeastInfoRequest req)
        {
            BeastDto beast;
            lock (state) beast = Copy(s.Role.Beast);
            Reply(s, MsgIdEnum.MSG_GET_BEAST_INFO, new GetBeastInfoResponse { beast = beast });
        }

        // A beast opens for its souls once the tongling level is the beast's number less one; it goes to the front.
        [Answers(MsgIdEnum.MSG_UNLOCK_BEAST)]
        private void UnlockBeast(Session s, UnlockBeastRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var b = s.Role.Beast;
                int[] need;
                if (!Beasts.TryGetValue(req.beast_cfg_id, out need) || b.opened_beast_id.Contains(req.beast_cfg_id) || b.soul_level < req.beast_cfg_id - 1
                    || !Take(s.Role, need[0], need[1], change))
                { Refused(s, "unlock beast", "no such locked beast, or too few souls or tongling"); return; }
                b.opened_beast_id.Add(req.beast_cfg_id);
                b.front_beast_id = req.beast_cfg_id;
            }
            PushChange(s, MsgIdEnum.MSG_UNLOCK_BEAST, change);
            Reply(s, MsgIdEnum.MSG_UNLOCK_BEAST, new UnlockBeastResponse { unlocked_beast_cfg_id = req.beast_cfg_id });
        }

        [Answers(MsgIdEnum.MSG_BEAST_GO_FRONT)]
        private void BeastGoFront(Session s, BeastGoFrontRequest req)
        {
            lock (state)
            {
                if (!s.Role.Beast.opened_beast_id.Contains(req.beast_cfg_id)) { Refused(s, "beast to front", "not opened"); return; }
                s.Role.Beast.front_beast_id = req.beast_cfg_id;
            }
            Reply(s, MsgIdEnum.MSG_BEAST_GO_FRONT, new BeastGoFrontResponse());
        }

        // Souls of opened beasts please the beasts: each adds mood, and each MoodPerLevel mood is a mood level.
        [Answers(MsgIdEnum.MSG_PLEASE_BEAST)]
        private void PleaseBeast(Session s, PleaseBeastRequest req)
        {
            var change = new PlayerChangeDto();
            BeastDto b;
            lock (state)
            {
                b = s.Role.Beast;
                var souls = req.ate_soul.Where(x => x.count > 0).ToList();
                if (souls.Count == 0 || souls.Any(x => !Beasts.Any(kv => kv.Value[0] == x.cfg_id && b.opened_beast_id.Contains(kv.Key)) || Count(s.Role, x.cfg_id) < x.count))
                { Refused(s, "please beast", "no souls of an opened beast"); return; }
                foreach (var soul in souls) { Take(s.Role, soul.cfg_id, soul.count, change); b.mood += MoodPerSoul * soul.count; }
                b.mood_level += b.mood / MoodPerLevel;
                b.mood %= MoodPerLevel;
            }
            PushChange(s, MsgIdEnum.MSG_PLEASE_BEAST, change);
            Reply(s, MsgIdEnum.MSG_PLEASE_BEAST, new PleaseBeastResponse { new_mood_level = b.mood_level, new_mood_value = b.mood });
        }

        // Tongling: a try takes stones and adds soul; each SoulPerLevel soul is a tongling level.
        [Answers(MsgIdEnum.MSG_LEVEL_UP_BEAST)]
        private void LevelUpBeast(Session s, LevelUpBeastRequest req)
        {
            var change = new PlayerChangeDto();
            BeastDto b;
            lock (state)
            {
                b = s.Role.Beast;
                if (!Take(s.Role, Stone, StonesPerTry, change)) { Refused(s, "tongling", "too few stones"); return; }
                b.soul += SoulPerTry;
                b.soul_level += b.soul / SoulPerLevel;
                b.soul %= SoulPerLevel;
            }
            PushChange(s, MsgIdEnum.MSG_LEVEL_UP_BEAST, change);
            Reply(s, MsgIdEnum.MSG_LEVEL_UP_BEAST, new LevelUpBeastResponse { new_soul_level = b.soul_level, new_soul_value = b.soul });
        }
    }
}
