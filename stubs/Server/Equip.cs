// Stand-in for the game's servers: a role's equipment, gems, skills, talents and formation as the server keeps them,
// the requests of the equipment, gem, skill and formation screens answered from them, and the combat properties
// that follow (the client's power on the HUD is computed from them). What an item does and costs is in the tables
// below; the client's config rows (Equipment, EquipmentLevelUp, Gem, SkillLvUp, SkillNode, ...) match them.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace StandInServer
{
    public partial class State
    {
        /// <summary>A piece of equipment: its slot type (1-6), its properties (id, value, ...), the enhance levels,
        /// stars and gem level it takes, what tempering turns it into and costs (config id, count, ...; 3 is
        /// gold), and the refine properties it can roll.</summary>
        public sealed class Gear
        {
            public int Type, MaxEnhance, MaxStar, GemLevel, Next;
            public int[] Props = new int[0], LevelUpCost = new int[0], Refines = new int[0];
        }

        public static readonly Dictionary<int, Gear> Gears = new Dictionary<int, Gear>
        {
            { 41001, new Gear { Type = 1, Props = new[] { 1, 40 }, MaxEnhance = 3, MaxStar = 3, GemLevel = 5, Next = 41002, LevelUpCost = new[] { Gold, 300, 211001, 2 }, Refines = new[] { 5, 7, 10 } } },
            { 41002, new Gear { Type = 1, Props = new[] { 1, 80 }, MaxEnhance = 5, MaxStar = 3, GemLevel = 5, Refines = new[] { 5, 7, 10 } } },
            { 42001, new Gear { Type = 2, Props = new[] { 2, 30, 3, 200 }, MaxEnhance = 3, MaxStar = 3, GemLevel = 2, Next = 42002, LevelUpCost = new[] { Gold, 300, 211001, 2 }, Refines = new[] { 6, 8, 9 } } },
            { 42002, new Gear { Type = 2, Props = new[] { 2, 60, 3, 400 }, MaxEnhance = 5, MaxStar = 3, GemLevel = 2, Refines = new[] { 6, 8, 9 } } },
        };

        /// <summary>Enhancing to level n (index n - 1): the steps it takes and the gold each step costs.</summary>
        public static readonly int[][] EnhanceLevels = { new[] { 2, 100 }, new[] { 2, 150 }, new[] { 3, 200 }, new[] { 3, 250 }, new[] { 3, 300 } };

        /// <summary>What each enhance level adds, by slot type: property id and value per level.</summary>
        public static readonly Dictionary<int, int[]> EnhanceProps = new Dictionary<int, int[]> { { 1, new[] { 1, 10 } }, { 2, new[] { 2, 6, 3, 40 } } };

        /// <summary>Rising star: by slot type * 1000 + the new star, the property it adds and its cost (config id,
        /// count, ...).</summary>
        public static readonly Dictionary<int, int[][]> Stars = new Dictionary<int, int[][]>
        {
            { 1001, new[] { new[] { 1, 15 }, new[] { 211002, 2 } } }, { 1002, new[] { new[] { 1, 30 }, new[] { 211002, 3 } } }, { 1003, new[] { new[] { 1, 50 }, new[] { 211002, 4 } } },
            { 2001, new[] { new[] { 3, 100 }, new[] { 211002, 2 } } }, { 2002, new[] { new[] { 3, 200 }, new[] { 211002, 3 } } }, { 2003, new[] { new[] { 3, 300 }, new[] { 211002, 4 } } },
        };

        /// <summary>A gem: its main property and value, level, kind (1 plain, 2 carved), compose experience and
        /// the carving knives carving into it takes.</summary>
        public sealed class Jewel { public int Prop, Value, Level, Kind = 1, Exp, Knives; }

        public static readonly Dictionary<int, Jewel> Jewels = new Dictionary<int, Jewel>
        {
            { 30101, new Jewel { Prop = 1, Value = 10, Level = 1, Exp = 10 } }, { 30102, new Jewel { Prop = 1, Value = 25, Level = 2, Exp = 30 } },
            { 30103, new Jewel { Prop = 1, Value = 45, Level = 3, Exp = 90 } }, { 30104, new Jewel { Prop = 1, Value = 70, Level = 4, Exp = 270 } },
            { 30105, new Jewel { Prop = 1, Value = 100, Level = 5, Exp = 810 } }, { 30125, new Jewel { Prop = 1, Value = 120, Level = 5, Kind = 2, Exp = 810, Knives = 2 } },
            { 30201, new Jewel { Prop = 2, Value = 8, Level = 1, Exp = 10 } }, { 30202, new Jewel { Prop = 2, Value = 20, Level = 2, Exp = 30 } },
            { 30203, new Jewel { Prop = 2, Value = 36, Level = 3, Exp = 90 } }, { 30204, new Jewel { Prop = 2, Value = 56, Level = 4, Exp = 270 } },
        };

        /// <summary>The carving knife that carving and composing carved gems use; the price of a gem bought from
        /// the market in compose, by its level (blue diamonds).</summary>
        public const int Knife = 209401, BlueDiamonds = 4;
        public static readonly int[] GemPrices = { 0, 10, 30, 90, 270 };

        /// <summary>A skill level: its profession, talent (0 both), type (1 active, 2 passive), the skill node it
        /// needs, its gold cost and the next level (0: the last).</summary>
        public sealed class SkillLevel { public int Profession = 1, Talent, Type = 1, Node, Gold, Next; }

        public static readonly Dictionary<int, SkillLevel> SkillLevels = new Dictionary<int, SkillLevel>
        {
            { 10011, new SkillLevel { Gold = 100, Next = 10012 } }, { 10012, new SkillLevel { Gold = 200, Next = 10013 } }, { 10013, new SkillLevel { Node = 1, Gold = 300 } },
            { 10021, new SkillLevel { Talent = 1, Gold = 100, Next = 10022 } }, { 10022, new SkillLevel { Talent = 1, Gold = 200 } },
            { 10031, new SkillLevel { Talent = 2, Gold = 100, Next = 10032 } }, { 10032, new SkillLevel { Talent = 2, Gold = 200 } },
            { 10041, new SkillLevel { Node = 2, Gold = 500, Next = 10042 } }, { 10042, new SkillLevel { Node = 2, Gold = 800 } },
            { 200011, new SkillLevel { Type = 2, Gold = 150, Next = 200012 } }, { 200012, new SkillLevel { Type = 2, Node = 1, Gold = 300 } },
            // Type 0: each profession's two fight skills, which every role has (the fight's, Battle.cs); the client
            // puts them into both talents' battle slots itself and sends them along with the learned ones.
            { 1011, new SkillLevel { Type = 0 } }, { 1021, new SkillLevel { Type = 0 } }, { 2011, new SkillLevel { Profession = 2, Type = 0 } },
            { 2021, new SkillLevel { Profession = 2, Type = 0 } }, { 3011, new SkillLevel { Profession = 3, Type = 0 } },
            { 3021, new SkillLevel { Profession = 3, Type = 0 } }, { 4011, new SkillLevel { Profession = 4, Type = 0 } },
            { 4021, new SkillLevel { Profession = 4, Type = 0 } },
        };

        /// <summary>Skill nodes by id: the level each needs and its essence cost.</summary>
        public static readonly int[][] SkillNodes = { new[] { 0, 0 }, new[] { 1, 100 }, new[] { 5, 200 }, new[] { 10, 400 } };

        /// <summary>Refine costs in gold and blue diamonds (the client's Misc rows 70001-70005), by locked count.</summary>
        public const int RefineGold = 200;
        public static readonly int[] RefineDiamonds = { 0, 10, 20, 30 };

        private readonly Random luck = new Random(19);

        /// <summary>A random number below max, shared by all roles (under the state's lock).</summary>
        public int Roll(int max) { lock (luck) return luck.Next(max); }

        public partial class Role
        {
            /// <summary>The six equipment slots (type 1-6): enhance level and steps, stars.</summary>
            public readonly List<EquipmentSlotInfoDto> Slots = Enumerable.Range(1, 6).Select(t => new EquipmentSlotInfoDto { equipment_type = t }).ToList();

            /// <summary>The gem bag: a stack per gem config.</summary>
            public readonly List<GemDto> Gems = new List<GemDto>
            {
                new GemDto { config_id = 30101, count = 5 }, new GemDto { config_id = 30201, count = 2 }, new GemDto { config_id = 30105, count = 1 },
            };

            /// <summary>Skills: the first active skill learned and in both talents' battle slots, node 0.</summary>
            public readonly SkillInfoDto Skills = new SkillInfoDto
            {
                talent_type = TalentType.TALENT1, learned_skills = { 10011 }, front_active_skill_1 = { 10011 }, front_active_skill_2 = { 10011 },
            };

            /// <summary>The role's own slot in the formation (0-5); a pet's is its formation_slot (-1: not placed).</summary>
            public int FormationSlot = 1;

            private bool geared;

            /// <summary>Puts what a new role has for these screens into its bag once: a weapon and clothes,
            /// tempering stones, star stones and carving knives, and 300 essence for the skill nodes. The player
            /// info that entering the game asks for first (before the bag) and every request here call it.</summary>
            public State.Role Geared()
            {
                if (geared) return this;
                geared = true;
                foreach (int cfg in new[] { 41001, 42001 })
                    Bag.equipment.Add(new EquipmentDto { id = NewItemId(), config_id = cfg, type = Gears[cfg].Type, equipped_gem = { 0, 0, 0 } });
                foreach (var m in new[] { new[] { 211001, 4 }, new[] { 211002, 4 }, new[] { Knife, 3 } })
                    Bag.material.Add(new MaterialDto { id = NewItemId(), config_id = m[0], count = m[1] });
                Essence += 300;
                return this;
            }

            public EquipmentDto Equipment(int id) { return Geared().Bag.equipment.FirstOrDefault(e => e.id == id); }

            public GemDto Gem(int cfgId) { return Gems.FirstOrDefault(g => g.config_id == cfgId); }

            /// <summary>Gives or takes gems, noting the changed stack in the change.</summary>
            public bool AddGems(int cfgId, int count, PlayerChangeDto change)
            {
                var g = Gem(cfgId);
                if (count < 0 && (g == null || g.count < -count)) return false;
                if (g == null)
                {
                    g = new GemDto { config_id = cfgId };
                    Gems.Add(g);
                }
                g.count += count;
                if (g.count > 0) change.modified_gem.Add(g);
                else
                {
                    Gems.Remove(g);
                    change.removed_item.Add(new RemovedItemDto { item_id = cfgId, cfg_id = cfgId });
                }
                return true;
            }

            /// <summary>Takes a cost (config id, count, ...; gold or materials), all or nothing.</summary>
            public bool PayAll(int[] cost, PlayerChangeDto change)
            {
                for (int i = 0; i < cost.Length; i += 2)
                    if ((cost[i] == State.Gold ? Gold : Material(cost[i])?.count ?? 0) < cost[i + 1]) return false;
                for (int i = 0; i < cost.Length; i += 2)
                    if (cost[i] == State.Gold) Pay(State.Gold, cost[i + 1], change);
                    else TakeItem(cost[i], cost[i + 1], change);
                return true;
            }

            /// <summary>The combat properties: the level's base, then each worn piece with its slot's enhance
            /// level and stars, its gems and its saved refine properties.</summary>
            public CombatPropertiesDto Properties()
            {
                var p = new int[12];
                p[1] = 40 + 10 * Level; p[2] = 20 + 5 * Level; p[3] = 400 + 50 * Level; p[4] = 100;
                foreach (var e in Geared().Bag.equipment.Where(x => x.equipped))
                {
                    Gear gear = Gears[e.config_id];
                    var slot = Slots[gear.Type - 1];
                    Add(p, gear.Props, 1);
                    Add(p, EnhanceProps[gear.Type], slot.enhance_level);
                    for (int s = 1; s <= slot.star; s++) Add(p, State.Stars[gear.Type * 1000 + s][0], 1);
                    foreach (int g in e.equipped_gem.Where(g => g != 0)) p[Jewels[g].Prop] += Jewels[g].Value;
                    foreach (var r in e.saved_refined_property) p[r.property_id] += (int)r.value;
                }
                return new CombatPropertiesDto
                {
                    attack = p[1], defense = p[2], hp = p[3], speed = p[4], hit_odds = p[5], dodge_odds = p[6], critical_odds = p[7],
                    toughness_odds = p[8], parry_odds = p[9], wreck_odds = p[10], damage_kill = p[11],
                };
            }

            private static void Add(int[] p, int[] props, int times)
            {
                for (int i = 0; i < props.Length; i += 2) p[props[i]] += props[i + 1] * times;
            }
        }
    }

    public partial class Handlers
    {
        /// <summary>What GetPlayerInfo's player holds of this part: essence, the equipment slots and the
        /// combat properties.</summary>
        private void EquipPlayer(State.Role r, PlayerDto player)
        {
            r.Geared();
            player.essence = r.Essence;
            player.slot_info.AddRange(r.Slots);
            player.properties_dto = r.Properties();
        }

        [Answers(MsgIdEnum.MSG_GET_COMBAT_PROPERTIES)]
        private void GetCombatProperties(Session s, GetCombatPropertiesRequest req)
        {
            lock (state) Reply(s, MsgIdEnum.MSG_GET_COMBAT_PROPERTIES, new GetCombatPropertiesResponse { properties_dto = s.Role.Properties() });
        }

        // Wearing a piece takes off the one worn in its slot.
        [Answers(MsgIdEnum.MSG_EQUIP_EQUIPMENT)]
        private void EquipEquipment(Session s, EquipEquipmentRequest req)
        {
            lock (state)
            {
                var e = s.Role.Equipment(req.equipment_id);
                if (e == null) { Console.WriteLine("[game] equip {0}: not in the bag", req.equipment_id); return; }
                foreach (var worn in s.Role.Bag.equipment.Where(x => x.equipped && x.type == e.type)) worn.equipped = false;
                e.equipped = true;
            }
            Reply(s, MsgIdEnum.MSG_EQUIP_EQUIPMENT, new EquipEquipmentResponse());
        }

        /// <summary>A worn piece of the role, or null (and a line on the console).</summary>
        private EquipmentDto Worn(Session s, int id, string what)
        {
            var e = s.Role.Equipment(id);
            if (e != null && e.equipped) return e;
            Console.WriteLine("[game] {0} {1}: not worn", what, id);
            return null;
        }

        // One step of the slot's enhance progress for the next level's gold; enough steps make the level.
        [Answers(MsgIdEnum.MSG_ENHANCE_EQUIPMENT)]
        private void EnhanceEquipment(Session s, EnhanceEquipmentRequest req)
        {
            var change = new PlayerChangeDto();
            EquipmentSlotInfoDto slot;
            lock (state)
            {
                var e = Worn(s, req.equipment_id, "enhance");
                if (e == null) return;
                slot = s.Role.Slots[e.type - 1];
                if (slot.enhance_level >= State.Gears[e.config_id].MaxEnhance || !s.Role.Pay(State.Gold, State.EnhanceLevels[slot.enhance_level][1], change))
                {
                    Console.WriteLine("[game] enhance {0}: at the top or too little gold", req.equipment_id);
                    return;
                }
                if (++slot.enhance_progress >= State.EnhanceLevels[slot.enhance_level][0])
                {
                    slot.enhance_level++;
                    slot.enhance_progress = 0;
                }
            }
            Reply(s, MsgIdEnum.MSG_ENHANCE_EQUIPMENT, new EnhanceEquipmentResponse { equipment_type = slot.equipment_type, enhanced_level = slot.enhance_level, enhanced_progress = slot.enhance_progress });
            PushChange(s, MsgIdEnum.MSG_ENHANCE_EQUIPMENT, change);
        }

        // Tempering turns the piece into its next config for gold and stones; its gems and refining stay.
        [Answers(MsgIdEnum.MSG_LEVEL_UP_EQUIPMENT)]
        private void LevelUpEquipment(Session s, LevelUpEquipmentRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var e = Worn(s, req.equipment_id, "temper");
                if (e == null) return;
                State.Gear gear = State.Gears[e.config_id];
                if (gear.Next == 0 || !s.Role.PayAll(gear.LevelUpCost, change))
                {
                    Console.WriteLine("[game] temper {0}: no next piece or too little to pay", req.equipment_id);
                    return;
                }
                e.config_id = gear.Next;
                change.modified_equipment.Add(e);
            }
            Reply(s, MsgIdEnum.MSG_LEVEL_UP_EQUIPMENT, new LevelUpEquipmentResponse());
            PushChange(s, MsgIdEnum.MSG_LEVEL_UP_EQUIPMENT, change);
        }

        // Refining rolls four properties of quality 2-5 into the unsaved list; a locked one of the first three keeps its
        // saved roll.
        [Answers(MsgIdEnum.MSG_REFINE_EQUIPMENT)]
        private void RefineEquipment(Session s, RefineEquipmentRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var e = Worn(s, req.equipment_id, "refine");
                if (e == null) return;
                State.Gear gear = State.Gears[e.config_id];
                int locked = req.locked.Count(x => x);
                var r = s.Role;
                if (gear.Refines.Length == 0 || locked > 3 || r.Gold < State.RefineGold || r.BlueDiamond < State.RefineDiamonds[locked])
                {
                    Console.WriteLine("[game] refine {0}: not refinable or too little to pay", req.equipment_id);
                    return;
                }
                r.Pay(State.Gold, State.RefineGold, change);
                r.Pay(State.BlueDiamond, State.RefineDiamonds[locked], change);
                e.unsaved_refined_property.Clear();
                for (int i = 0; i < 4; i++)
                {
                    if (i < 3 && i < req.locked.Count && req.locked[i] && i < e.saved_refined_property.Count)
                    {
                        e.unsaved_refined_property.Add(e.saved_refined_property[i]);
                        continue;
                    }
                    int quality = 2 + state.Roll(4);
                    e.unsaved_refined_property.Add(new RefinedPropertyDto { property_id = gear.Refines[state.Roll(gear.Refines.Length)], quality = quality, value = 10 * (quality - 1) });
                }
                change.modified_equipment.Add(e);
            }
            Reply(s, MsgIdEnum.MSG_REFINE_EQUIPMENT, new RefineEquipmentResponse());
            PushChange(s, MsgIdEnum.MSG_REFINE_EQUIPMENT, change);
        }

        // Keeping the result makes it the saved one; giving it up drops it.
        [Answers(MsgIdEnum.MSG_SAVE_EQUIPMENT_REFINEMENT)]
        private void SaveEquipmentRefinement(Session s, SaveEquipmentRefinementRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var e = Worn(s, req.equipment_id, "keep refining");
                if (e == null || e.unsaved_refined_property.Count == 0) return;
                if (req.save)
                {
                    e.saved_refined_property.Clear();
                    e.saved_refined_property.AddRange(e.unsaved_refined_property);
                    MarkHighProperties(e);
                }
                e.unsaved_refined_property.Clear();
                change.modified_equipment.Add(e);
            }
            Reply(s, MsgIdEnum.MSG_SAVE_EQUIPMENT_REFINEMENT, new SaveEquipmentRefinementResponse());
            PushChange(s, MsgIdEnum.MSG_SAVE_EQUIPMENT_REFINEMENT, change);
        }

        // A star for the slot, for the next star's stones.
        [Answers(MsgIdEnum.MSG_EQUIPMENT_RISING_STAR)]
        private void EquipmentRisingStar(Session s, EquipmentRisingStarRequest req)
        {
            var change = new PlayerChangeDto();
            EquipmentSlotInfoDto slot;
            lock (state)
            {
                var e = Worn(s, req.equipment_id, "rising star");
                if (e == null) return;
                slot = s.Role.Slots[e.type - 1];
                int[][] star;
                if (slot.star >= State.Gears[e.config_id].MaxStar || !State.Stars.TryGetValue(e.type * 1000 + slot.star + 1, out star) || !s.Role.PayAll(star[1], change))
                {
                    Console.WriteLine("[game] rising star {0}: at the top or too little to pay", req.equipment_id);
                    return;
                }
                slot.star++;
            }
            Reply(s, MsgIdEnum.MSG_EQUIPMENT_RISING_STAR, new EquipmentRisingStarResponse { equipment_type = slot.equipment_type, star = slot.star });
            PushChange(s, MsgIdEnum.MSG_EQUIPMENT_RISING_STAR, change);
        }

        [Answers(MsgIdEnum.MSG_GET_GEM_LIST)]
        private void GetGemList(Session s, GetGemListRequest req)
        {
            var res = new GetGemListResponse();
            lock (state) res.gemsList.AddRange(s.Role.Gems.Select(g => new GemDto { config_id = g.config_id, count = g.count }));
            Reply(s, MsgIdEnum.MSG_GET_GEM_LIST, res);
        }

        // A gem from the bag into an empty socket, one gem of a main property per piece, up to the piece's gem level.
        [Answers(MsgIdEnum.MSG_EQUIP_GEM)]
        private void EquipGem(Session s, EquipGemRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var e = Worn(s, req.equipment_id, "socket");
                State.Jewel jewel;
                if (e == null || req.slot < 0 || req.slot >= e.equipped_gem.Count || e.equipped_gem[req.slot] != 0 || !State.Jewels.TryGetValue(req.gem_cfgId, out jewel)
                    || jewel.Level > State.Gears[e.config_id].GemLevel || e.equipped_gem.Any(g => g != 0 && State.Jewels[g].Prop == jewel.Prop)
                    || !s.Role.AddGems(req.gem_cfgId, -1, change))
                {
                    Console.WriteLine("[game] socket gem {0} into {1}: refused", req.gem_cfgId, req.equipment_id);
                    return;
                }
                e.equipped_gem[req.slot] = req.gem_cfgId;
                change.modified_equipment.Add(e);
            }
            Reply(s, MsgIdEnum.MSG_EQUIP_GEM, new EquipGemResponse());
            PushChange(s, MsgIdEnum.MSG_EQUIP_GEM, change);
        }

        [Answers(MsgIdEnum.MSG_UNEQUIP_GEM)]
        private void UnequipGem(Session s, UnequipGemRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var e = Worn(s, req.equipId, "take out gem");
                if (e == null || req.solt < 0 || req.solt >= e.equipped_gem.Count || e.equipped_gem[req.solt] == 0) return;
                s.Role.AddGems(e.equipped_gem[req.solt], 1, change);
                e.equipped_gem[req.solt] = 0;
                change.modified_equipment.Add(e);
            }
            Reply(s, MsgIdEnum.MSG_UNEQUIP_GEM, new UnequipGemResponse());
            PushChange(s, MsgIdEnum.MSG_UNEQUIP_GEM, change);
        }

        /// <summary>The carved gem a plain gem carves into: same main property and level, kind 2.</summary>
        private static int Carved(int cfgId)
        {
            State.Jewel j = State.Jewels[cfgId];
            return State.Jewels.Where(x => x.Value.Kind == 2 && x.Value.Prop == j.Prop && x.Value.Level == j.Level).Select(x => x.Key).FirstOrDefault();
        }

        // Carving a gem of level 5 or more, on a worn piece or in the bag, into its carved kind for knives.
        [Answers(MsgIdEnum.MSG_CARVE_GEM)]
        private void CarveGem(Session s, CarveGemRequest req)
        {
            var change = new PlayerChangeDto();
            int result = 1;
            lock (state)
            {
                var r = s.Role;
                int carved = State.Jewels.ContainsKey(req.gem_cfg_id) && State.Jewels[req.gem_cfg_id].Kind == 1 && State.Jewels[req.gem_cfg_id].Level >= 5 ? Carved(req.gem_cfg_id) : 0;
                var e = req.equipment_id != 0 ? Worn(s, req.equipment_id, "carve") : null;
                int socket = e == null ? -1 : e.equipped_gem.IndexOf(req.gem_cfg_id);
                if (carved != 0 && (e == null ? r.Gem(req.gem_cfg_id) != null : socket >= 0) && r.PayAll(new[] { State.Knife, State.Jewels[carved].Knives }, change))
                {
                    if (e == null)
                    {
                        r.AddGems(req.gem_cfg_id, -1, change);
                        r.AddGems(carved, 1, change);
                    }
                    else
                    {
                        e.equipped_gem[socket] = carved;
                        change.modified_equipment.Add(e);
                    }
                    result = 0;
                }
                else Console.WriteLine("[game] carve {0}: refused", req.gem_cfg_id);
            }
            Reply(s, MsgIdEnum.MSG_CARVE_GEM, new CarveGemResponse { result = result });
            PushChange(s, MsgIdEnum.MSG_CARVE_GEM, change);
        }

        /// <summary>The market's four plain gems of a main property (levels 1-4) that compose can buy.</summary>
        private static List<int> MarketGems(int prop)
        {
            return State.Jewels.Where(x => x.Value.Kind == 1 && x.Value.Prop == prop && x.Value.Level <= 4).OrderBy(x => x.Value.Level).Select(x => x.Key).ToList();
        }

        [Answers(MsgIdEnum.MSG_GET_MARKET_GEM_INFO)]
        private void GetMarketGemInfo(Session s, GetMarketGemInfoRequest req)
        {
            var res = new GetMarketGemInfoResponse();
            State.Jewel target;
            if (State.Jewels.TryGetValue(req.gem_type, out target))
                res.gem.AddRange(MarketGems(target.Prop).Select(g => new MarketItemDto { cfg_id = g, price = State.GemPrices[State.Jewels[g].Level] }));
            Reply(s, MsgIdEnum.MSG_GET_MARKET_GEM_INFO, res);
        }

        // Composing a gem from the bag's gems (and the one on the worn piece), gems bought from the market for
        // blue diamonds and, for a carved gem, knives: their compose experience must reach the gem's. The new gem
        // goes onto the piece when it replaces the piece's gem, else into the bag.
        [Answers(MsgIdEnum.MSG_QUICK_COMPOSE_GEM)]
        private void QuickComposeGem(Session s, QuickComposeGemRequest req)
        {
            var change = new PlayerChangeDto();
            int result = 1;
            lock (state)
            {
                var r = s.Role;
                State.Jewel target;
                var e = req.equipment_id != 0 ? Worn(s, req.equipment_id, "compose") : null;
                int socket = e == null ? -1 : e.equipped_gem.IndexOf(req.gem_on_equipment);
                if (State.Jewels.TryGetValue(req.gem_cfg_id, out target) && (req.equipment_id == 0 || socket >= 0))
                {
                    var fromBag = req.gem_in_bag.ToDictionary(x => x.cfg_id, x => x.count);
                    if (req.cost_gem_on_equipment) fromBag[req.gem_on_equipment] = fromBag[req.gem_on_equipment] - 1;
                    int exp = req.gem_in_bag.Concat(req.item_in_market).Sum(x => State.Jewels.ContainsKey(x.cfg_id) ? State.Jewels[x.cfg_id].Exp * x.count : 0);
                    int price = req.item_in_market.Sum(x => MarketGems(target.Prop).Contains(x.cfg_id) ? State.GemPrices[State.Jewels[x.cfg_id].Level] * x.count : int.MaxValue / 64);
                    int knives = target.Kind == 2 ? Math.Max(0, target.Knives - req.gem_in_bag.Sum(x => State.Jewels.ContainsKey(x.cfg_id) ? State.Jewels[x.cfg_id].Knives * x.count : 0)) : 0;
                    bool enough = fromBag.All(x => x.Value <= 0 || (r.Gem(x.Key)?.count ?? 0) >= x.Value) && r.BlueDiamond >= price && (r.Material(State.Knife)?.count ?? 0) >= knives;
                    if (exp >= target.Exp && enough)
                    {
                        foreach (var x in fromBag.Where(x => x.Value > 0)) r.AddGems(x.Key, -x.Value, change);
                        if (price > 0) r.Pay(State.BlueDiamond, price, change);
                        if (knives > 0) r.TakeItem(State.Knife, knives, change);
                        if (req.cost_gem_on_equipment)
                        {
                            e.equipped_gem[socket] = req.gem_cfg_id;
                            change.modified_equipment.Add(e);
                        }
                        else r.AddGems(req.gem_cfg_id, 1, change);
                        result = 0;
                    }
                }
                if (result != 0) Console.WriteLine("[game] compose {0}: refused", req.gem_cfg_id);
            }
            Reply(s, MsgIdEnum.MSG_QUICK_COMPOSE_GEM, new QuickComposeGemResponse { result = result });
            PushChange(s, MsgIdEnum.MSG_QUICK_COMPOSE_GEM, change);
        }

        [Answers(MsgIdEnum.MSG_GET_SKILL_INFO)]
        private void GetSkillInfo(Session s, GetSkillInfoRequest req)
        {
            lock (state) Reply(s, MsgIdEnum.MSG_GET_SKILL_INFO, new GetSkillInfoResponse { skill_info = s.Role.Skills });
        }

        // Learning (current 0) or levelling a skill of the role's profession for gold, once its skill node is open;
        // the new level takes the old one's place, in the battle slots too.
        [Answers(MsgIdEnum.MSG_LEVEL_UP_SKILL)]
        private void LevelUpSkill(Session s, LevelUpSkillRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var r = s.Role;
                var k = r.Skills;
                State.SkillLevel next, current = null;
                bool ok = State.SkillLevels.TryGetValue(req.next_cfg_id, out next) && next.Profession == r.Profession % 10 && next.Type != 0
                    && (req.current_cfg_id == 0 ? req.next_cfg_id / 10 != 0 && !k.learned_skills.Any(x => x / 10 == req.next_cfg_id / 10)
                        : k.learned_skills.Contains(req.current_cfg_id) && State.SkillLevels.TryGetValue(req.current_cfg_id, out current) && current.Next == req.next_cfg_id)
                    && next.Node <= k.learned_skill_node_id && r.Pay(State.Gold, next.Gold, change);
                if (!ok) { Console.WriteLine("[game] level up skill {0}: refused", req.next_cfg_id); return; }
                k.learned_skills.Remove(req.current_cfg_id);
                k.learned_skills.Add(req.next_cfg_id);
                foreach (var front in new[] { k.front_active_skill_1, k.front_active_skill_2 })
                    for (int i = 0; i < front.Count; i++)
                        if (front[i] == req.current_cfg_id) front[i] = req.next_cfg_id;
            }
            Reply(s, MsgIdEnum.MSG_LEVEL_UP_SKILL, new LevelUpSkillResponse());
            PushChange(s, MsgIdEnum.MSG_LEVEL_UP_SKILL, change);
        }

        // The battle slots of both talents, five at most: the profession's fight skills and learned active skills of
        // that talent.
        [Answers(MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE)]
        private void ActiveSkillChange(Session s, ActiveSkillChangeRequest req)
        {
            lock (state)
            {
                var k = s.Role.Skills;
                int profession = s.Role.Profession % 10;
                State.SkillLevel l = null;
                Func<List<int>, int, bool> fits = (ids, talent) => ids.Count <= 5 && ids.Distinct().Count() == ids.Count && ids.All(id =>
                    State.SkillLevels.TryGetValue(id, out l) && l.Profession == profession
                    && (l.Type == 0 || k.learned_skills.Contains(id) && l.Type == 1 && (l.Talent == 0 || l.Talent == talent)));
                if (!fits(req.talent_type_1_ids, 1) || !fits(req.talent_type_2_ids, 2)) { Console.WriteLine("[game] battle skills: refused"); return; }
                k.front_active_skill_1.Clear();
                k.front_active_skill_1.AddRange(req.talent_type_1_ids);
                k.front_active_skill_2.Clear();
                k.front_active_skill_2.AddRange(req.talent_type_2_ids);
            }
            Reply(s, MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE, new ActiveSkillChangeResponse());
        }

        [Answers(MsgIdEnum.MSG_CHANGE_TALENT_TYPE)]
        private void ChangeTalentType(Session s, ChangeTalentTypeRequest req)
        {
            lock (state)
            {
                if (req.new_talent_type != 1 && req.new_talent_type != 2) return;
                s.Role.Talent = req.new_talent_type;
                s.Role.Skills.talent_type = (TalentType)req.new_talent_type;
            }
            Reply(s, MsgIdEnum.MSG_CHANGE_TALENT_TYPE, new ChangeTalentTypeResponse());
        }

        // The next skill node, at its level, for its essence.
        [Answers(MsgIdEnum.MSG_OPEN_SKILL_NODE)]
        private void OpenSkillNode(Session s, OpenSkillNodeRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var r = s.Role.Geared();
                if (req.node_id != r.Skills.learned_skill_node_id + 1 || req.node_id >= State.SkillNodes.Length
                    || r.Level < State.SkillNodes[req.node_id][0] || r.Essence < State.SkillNodes[req.node_id][1])
                {
                    Console.WriteLine("[game] open skill node {0}: refused", req.node_id);
                    return;
                }
                change.new_essence = r.Essence -= State.SkillNodes[req.node_id][1];
                r.Skills.learned_skill_node_id = req.node_id;
            }
            Reply(s, MsgIdEnum.MSG_OPEN_SKILL_NODE, new OpenSkillNodeResponse());
            PushChange(s, MsgIdEnum.MSG_OPEN_SKILL_NODE, change);
        }

        [Answers(MsgIdEnum.MSG_GET_FORMATION)]
        private void GetFormation(Session s, GetFormationRequest req)
        {
            lock (state) Reply(s, MsgIdEnum.MSG_GET_FORMATION, new GetFormationResponse { player_formation_slot = s.Role.FormationSlot });
        }

        // SET puts a pet (id 0: the role) into a free slot, or a pet out of the formation (slot -1); SWAP trades
        // the places of what stands in two slots. The reply names the moved one's new slot.
        [Answers(MsgIdEnum.MSG_CHANGE_FORMATION)]
        private void ChangeFormation(Session s, ChangeFormationRequest req)
        {
            int slot;
            lock (state)
            {
                var r = s.Role;
                Func<int, bool> inZone = x => x >= 0 && x < 6;
                // What stands in a slot: the role (0), a pet's id, or -1 when it is free.
                Func<int, int> standing = x => r.FormationSlot == x ? 0 : r.Pets.Where(p => p.formation_slot == x).Select(p => p.pet_id).DefaultIfEmpty(-1).First();
                Action<int, int> place = (id, x) =>
                {
                    if (id == 0) r.FormationSlot = x;
                    else r.Pets.First(p => p.pet_id == id).formation_slot = x;
                };
                bool known = req.pet_id == 0 || r.Pets.Any(p => p.pet_id == req.pet_id);
                if (req.move_type == MoveType.SET && known && (req.formation_slot_1 == -1 ? req.pet_id != 0 : inZone(req.formation_slot_1) && standing(req.formation_slot_1) == -1))
                    place(req.pet_id, req.formation_slot_1);
                else if (req.move_type == MoveType.SWAP && known && inZone(req.formation_slot_1) && inZone(req.formation_slot_2)
                    && standing(req.formation_slot_2) == req.pet_id && standing(req.formation_slot_1) != -1)
                {
                    int other = standing(req.formation_slot_1);
                    place(req.pet_id, req.formation_slot_1);
                    place(other, req.formation_slot_2);
                }
                else
                {
                    Console.WriteLine("[game] formation {0} {1}/{2} of {3}: refused", req.move_type, req.formation_slot_1, req.formation_slot_2, req.pet_id);
                    return;
                }
                slot = req.pet_id == 0 ? r.FormationSlot : r.Pets.First(p => p.pet_id == req.pet_id).formation_slot;
            }
            Reply(s, MsgIdEnum.MSG_CHANGE_FORMATION, new ChangeFormationResponse { move_type = req.move_type, pet_id = req.pet_id, formation_slot_1 = slot });
        }
    }
}
