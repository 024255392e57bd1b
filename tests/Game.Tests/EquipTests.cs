using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    /// <summary>Equipment and gems, skills and talents, formation: each job from the HUD as the README runs it,
    /// then the server stand-in's rules that the jobs rest on, spoken to over the protocol.</summary>
    public class EquipTests
    {
        const string Tip = "UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info";
        const string Power = "UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/CombatEffectiveness/TotalValue";
        const string Role = "UI/UI_PlayerInfo/Root/Panel/Panel";
        const string Op = "UI/UI_EquipmentOperation/Root/Panel";

        static int PowerOf(Play play) { return int.Parse(play.Label(Power)); }

        /// <summary>From the role's screen, the worn piece of a slot's operation (0 refine .. 4 strengthen).</summary>
        static void Operate(Play play, int slot, int operation)
        {
            play.Do("click " + Role + "/Left/Equipments/Icon_" + slot);
            play.WaitFor(Role + "/Right_EquipmentInfo/Btns/BtnOperation_" + operation);
            play.Do("click " + Role + "/Right_EquipmentInfo/Btns/BtnOperation_" + operation);
            play.WaitFor(Op + "/LabelTitle");
        }

        [Fact]
        public void EquipmentIsWornStrengthenedStarredAndSocketed()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                int power = PowerOf(play), gold = role.Gold;
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211001");
                foreach (int slot in new[] { 0, 1 })
                {
                    int before = PowerOf(play);
                    play.WaitFor(Role + "/Left/Equipments/Icon_" + slot);
                    play.Do("click " + Role + "/Left/Equipments/Icon_" + slot);
                    play.WaitFor(Role + "/Right_EquipmentList/Btn1");
                    play.Do("click " + Role + "/Right_EquipmentList/Btn1");
                    // Worn, the power up, and its popup gone (the role's screen wakes then).
                    play.Until(() => role.Bag.equipment.Any(e => e.type == slot + 1 && e.equipped) && PowerOf(play) > before && !play.Shown("UI/UI_TotalCombatValue"));
                }
                // The icon's fly-in ran once each time, not again after its copy went.
                Assert.DoesNotContain("EquipmentIcoMovingFinished", play.Log());
                // Back to the properties: the server's, with both pieces.
                play.Do("click " + Role + "/Right_EquipmentList/BtnExit/BtnExit");
                play.Do("click " + Role + "/Right_EquipmentInfo/BtnExit");
                Assert.Equal("[f4dc7c]攻擊[-] [fcf9b6]90[-]", play.Label(Role + "/RightMine/BaseProps/Content/MainProps/Prop1"));
                Assert.Equal("[f4dc7c]生命[-] [fcf9b6]650[-]", play.Label(Role + "/RightMine/BaseProps/Content/MainProps/Prop3"));

                // Once by hand, then automatically to the top: each step's gold goes, the power follows on closing.
                Operate(play, 0, 4);
                play.Do("click " + Op + "/EquipmentStrength/Right/BtnStrength");
                play.Until(() => role.Slots[0].enhance_progress == 1);
                // Auto waits for the step's ring effect to end.
                play.Command("wait 1");
                play.Do("click " + Op + "/EquipmentStrength/Right/BtnAutoStrength");
                play.Until(() => role.Slots[0].enhance_level == 3 && play.Shown(Op + "/EquipmentStrength/Right/MaxStrengthDesc"), 40);
                Assert.Equal(gold - 1100, role.Gold);
                Assert.Equal("30", play.Label(Op + "/EquipmentStrength/Right/Prop/Prop1/Old"));
                power = PowerOf(play);
                play.Do("click " + Op + "/BtnClose");
                play.Until(() => PowerOf(play) > power);

                // A star for each piece takes the star stones; the next one lacks them: the code's tip, no star.
                Operate(play, 0, 1);
                play.Do("click " + Op + "/EquipmentRisingStar/Right/RisingInfo/BtnRisingStar");
                play.Until(() => role.Slots[0].star == 1);
                play.Do("click " + Op + "/Left/Icon_1");
                play.Do("click " + Op + "/EquipmentRisingStar/Right/RisingInfo/BtnRisingStar");
                play.Until(() => role.Slots[1].star == 1);
                play.Do("click " + Op + "/Left/Icon_0");
                play.Do("click " + Op + "/EquipmentRisingStar/Right/RisingInfo/BtnRisingStar");
                Assert.Equal("材料不足", play.Label("UI/UI_CommonTipsAuto/Root/Panel/Content"));
                Assert.Equal(1, role.Slots[0].star);
                play.Do("click " + Op + "/BtnClose");

                // A gem from the gem list into the weapon's first socket.
                Operate(play, 0, 3);
                play.Do("click " + Op + "/EquipmentEquipGem/Right/Circle/Gem_0");
                play.WaitFor("UI/UI_EquipmentEquipGemList/Root/Panel/BtnEquip");
                play.Do("click UI/UI_EquipmentEquipGemList/Root/Panel/BtnEquip");
                play.Until(() => play.Label(Op + "/EquipmentEquipGem/Right/Circle/Gem_0/Name") == "1級防禦寶石");
                Assert.Equal(30201, role.Bag.equipment.First(e => e.type == 1).equipped_gem[0]);
                Assert.Equal(1, role.Gem(30201).count);
            }
        }

        [Fact]
        public void SkillsAreLearnedLevelledSlottedAndTheTalentAndNodeChange()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                const string S = "UI/UI_SkillEquip/Root/Panel";
                const string T = S + "/talentContent1";
                const string Rows = T + "/Down/Content0/List/Grid/";
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_210011");
                play.WaitFor(Rows + "10011/Btn");
                play.Do("click " + Rows + "10011/Btn");
                play.WaitFor("UI/UI_SkillLevelUp/Root/Panel/BtnlevelUp");
                play.Do("click UI/UI_SkillLevelUp/Root/Panel/BtnlevelUp");
                play.Until(() => play.Label(Rows + "10012/icon/Level") == "Lv.2");
                play.Do("click " + Rows + "10021/Btn");
                play.WaitFor("UI/UI_SkillUnLock/Root/Panel/BtnlevelUp");
                play.Do("click UI/UI_SkillUnLock/Root/Panel/BtnlevelUp");
                // A skill just learned goes into the battle slots by itself.
                play.WaitFor(T + "/Up/IconGroup/10021");
                play.Until(() => role.Skills.front_active_skill_1.Contains(10021));
                Assert.Equal(new[] { 10012, 10021 }, role.Skills.learned_skills.OrderBy(x => x));

                // The battle slots: one out; a skill not learned yet can't go in (the code's tip).
                play.Do("click " + T + "/Up/Rbg/BtnChange");
                play.Do("click " + T + "/Up/IconGroup/10012");
                play.Do("click " + Rows + "10041");
                Assert.Equal("未習得的技能不能上陣", play.Label(Tip));
                play.Do("click " + T + "/Up/Rbg/Btn1/BtnConfirm");
                play.Until(() => role.Skills.front_active_skill_1.SequenceEqual(new[] { 1011, 1021, 10021 }));

                // The other talent.
                play.Do("click " + S + "/Tab_1");
                play.Do("click " + T + "(Clone)/Up/Rbg/BtnChangeTalent");
                play.WaitFor("UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.Until(() => role.Talent == 2 && role.Skills.talent_type == TalentType.TALENT2);

                // The next skill node for essence; the one after needs a level the role lacks.
                play.Do("click " + S + "/BtnSkillUpgrade");
                play.WaitFor("UI/UI_SkillUpgrade/Root/Panel/Content/BtnOpen");
                play.Do("click UI/UI_SkillUpgrade/Root/Panel/Content/BtnOpen");
                play.Until(() => play.Label(S + "/Information/StateNum") == "Lv.1" && !play.Shown("UI/UI_SkillUpgrade"));
                Assert.Equal(200, role.Essence);
                play.Do("click " + S + "/BtnSkillUpgrade");
                play.WaitFor("UI/UI_SkillUpgrade/Root/Panel/Content/BtnOpen");
                play.Do("click UI/UI_SkillUpgrade/Root/Panel/Content/BtnOpen");
                Assert.Equal("等級不足，無法領悟下一境界", play.Label(Tip));
                Assert.Equal(1, role.Skills.learned_skill_node_id);
            }
        }

        [Fact]
        public void FormationPlacesTwoPetsAndSwapsThem()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                const string F = "UI/UI_Formation/Root/Panel";
                const string Zone = F + "/FormationInfo/Zone/";
                int power = PowerOf(play);
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002");
                play.WaitFor("UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_0/BtnGrid_0/Btn_210009");
                play.Do("click UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_0/BtnGrid_0/Btn_210009");
                play.WaitFor(F + "/Right/List/Grid/1/Icon");
                // Slots 2 and 3 (the role stands in 1).
                play.Do("drag " + F + "/Right/List/Grid/0/Icon 490 460");
                play.Until(() => role.Pets.Count(p => p.formation_slot == 2) == 1);
                play.Do("drag " + F + "/Right/List/Grid/1/Icon 190 260");
                play.Until(() => role.Pets.Count(p => p.formation_slot == 3) == 1);
                int second = role.Pets.First(p => p.formation_slot == 2).pet_id, third = role.Pets.First(p => p.formation_slot == 3).pet_id;
                play.Until(() => PowerOf(play) > power);

                // A pet dropped on the role's slot: the code's tip, nothing moves.
                play.Do("drag " + F + "/Right/List/Grid/2/Icon 340 460");
                Assert.Equal("不能放在角色的位置", play.Label("UI/UI_CommonTipsAuto/Root/Panel/Content"));
                Assert.Equal(2, role.Pets.Count(p => p.formation_slot >= 0));

                // The pet of slot 2 onto slot 3: the two change places.
                play.WaitFor(Zone + "pet3Pos/pet_5(Clone)");
                play.Do("drag " + Zone + "pet3Pos/pet_5(Clone) 190 260");
                play.Until(() => role.Pets.First(p => p.pet_id == second).formation_slot == 3 && role.Pets.First(p => p.pet_id == third).formation_slot == 2);
                play.WaitFor(Zone + "pet4Pos/pet_5(Clone)");
                Assert.Equal(1, role.FormationSlot);
            }
        }

        /// <summary>The server stand-in alone, and a role on it spoken to over the protocol.</summary>
        sealed class Server : IDisposable
        {
            public readonly StandInServer.GameServer Game;
            public readonly Play.Client Client;
            public readonly StandInServer.State.Role Role;

            public Server()
            {
                int[] ports = Enumerable.Range(0, 4).Select(_ => { var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); int p = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop(); return p; }).ToArray();
                Game = new StandInServer.GameServer(ports[0], ports[1], ports[2], ports[3]);
                Game.Start();
                Client = new Play.Client(Game, "bob", "Hero2");
                Role = Game.State.RoleById(Client.RoleId).Geared();
            }

            /// <summary>Sends a request and reads its reply; requests run in order, so once the properties that
            /// follow come back a refused request (one with no reply) has run too.</summary>
            public T Ask<T>(MsgIdEnum id, IExtensible request)
            {
                Client.Send(id, request);
                return Client.Read<T>(id);
            }

            public CombatPropertiesDto Refused(MsgIdEnum id, IExtensible request)
            {
                Client.Send(id, request);
                return Ask<GetCombatPropertiesResponse>(MsgIdEnum.MSG_GET_COMBAT_PROPERTIES, new GetCombatPropertiesRequest()).properties_dto;
            }

            public EquipmentDto Piece(int type) { return Role.Bag.equipment.First(e => e.type == type); }

            public void Dispose() { Client.Dispose(); Game.Stop(); }
        }

        [Fact]
        public void WornGearMakesTheCombatPropertiesAndEnhancingStopsAtTheTop()
        {
            using (var s = new Server())
            {
                var base_ = s.Refused(MsgIdEnum.MSG_GET_COMBAT_PROPERTIES, new GetCombatPropertiesRequest());
                // Enhancing a piece that is not worn is refused.
                s.Refused(MsgIdEnum.MSG_ENHANCE_EQUIPMENT, new EnhanceEquipmentRequest { equipment_id = s.Piece(1).id });
                Assert.Equal(0, s.Role.Slots[0].enhance_progress);

                s.Ask<EquipEquipmentResponse>(MsgIdEnum.MSG_EQUIP_EQUIPMENT, new EquipEquipmentRequest { equipment_id = s.Piece(1).id });
                int gold = s.Role.Gold;
                EnhanceEquipmentResponse last = null;
                for (int i = 0; i < 7; i++)
                    last = s.Ask<EnhanceEquipmentResponse>(MsgIdEnum.MSG_ENHANCE_EQUIPMENT, new EnhanceEquipmentRequest { equipment_id = s.Piece(1).id });
                Assert.Equal(3, last.enhanced_level);
                Assert.Equal(1, last.equipment_type);
                Assert.Equal(gold - 1100, s.Role.Gold);
                // At the top: no step, no gold.
                var props = s.Refused(MsgIdEnum.MSG_ENHANCE_EQUIPMENT, new EnhanceEquipmentRequest { equipment_id = s.Piece(1).id });
                Assert.Equal(gold - 1100, s.Role.Gold);
                // The sword's 40 and three enhance levels of 10.
                Assert.Equal(base_.attack + 70, props.attack);

                // Tempering turns it into the next sword; its slot keeps the enhance level.
                s.Ask<LevelUpEquipmentResponse>(MsgIdEnum.MSG_LEVEL_UP_EQUIPMENT, new LevelUpEquipmentRequest { equipment_id = s.Piece(1).id });
                Assert.Equal(41002, s.Piece(1).config_id);
                Assert.Equal(2, s.Role.Material(211001).count);
                Assert.Equal(base_.attack + 110, s.Refused(MsgIdEnum.MSG_GET_COMBAT_PROPERTIES, new GetCombatPropertiesRequest()).attack);
                // The tempered sword tempers no further.
                s.Refused(MsgIdEnum.MSG_LEVEL_UP_EQUIPMENT, new LevelUpEquipmentRequest { equipment_id = s.Piece(1).id });
                Assert.Equal(41002, s.Piece(1).config_id);
            }
        }

        [Fact]
        public void RefiningIsKeptOrGivenUpAndALockedRollStays()
        {
            using (var s = new Server())
            {
                var sword = s.Piece(1);
                s.Ask<EquipEquipmentResponse>(MsgIdEnum.MSG_EQUIP_EQUIPMENT, new EquipEquipmentRequest { equipment_id = sword.id });
                s.Ask<RefineEquipmentResponse>(MsgIdEnum.MSG_REFINE_EQUIPMENT, new RefineEquipmentRequest { equipment_id = sword.id, locked = { false, false, false } });
                var rolled = sword.unsaved_refined_property.ToList();
                Assert.Equal(4, rolled.Count);
                Assert.All(rolled, r => Assert.Contains(r.property_id, new[] { 5, 7, 10 }));
                s.Ask<SaveEquipmentRefinementResponse>(MsgIdEnum.MSG_SAVE_EQUIPMENT_REFINEMENT, new SaveEquipmentRefinementRequest { equipment_id = sword.id, save = true });
                Assert.Equal(rolled, sword.saved_refined_property);
                Assert.Empty(sword.unsaved_refined_property);

                // The first roll locked (for blue diamonds); given up, the saved ones stay.
                int diamonds = s.Role.BlueDiamond;
                s.Ask<RefineEquipmentResponse>(MsgIdEnum.MSG_REFINE_EQUIPMENT, new RefineEquipmentRequest { equipment_id = sword.id, locked = { true, false, false } });
                Assert.Same(rolled[0], sword.unsaved_refined_property[0]);
                Assert.Equal(diamonds - 10, s.Role.BlueDiamond);
                s.Ask<SaveEquipmentRefinementResponse>(MsgIdEnum.MSG_SAVE_EQUIPMENT_REFINEMENT, new SaveEquipmentRefinementRequest { equipment_id = sword.id, save = false });
                Assert.Equal(rolled, sword.saved_refined_property);
                Assert.Empty(sword.unsaved_refined_property);
            }
        }

        [Fact]
        public void GemsGoIntoSocketsByTheirRulesAndAreCarvedAndComposed()
        {
            using (var s = new Server())
            {
                EquipmentDto sword = s.Piece(1), clothes = s.Piece(2);
                foreach (var piece in new[] { sword, clothes })
                    s.Ask<EquipEquipmentResponse>(MsgIdEnum.MSG_EQUIP_EQUIPMENT, new EquipEquipmentRequest { equipment_id = piece.id });
                // Above the clothes' gem level, and a second gem of one main property: refused.
                s.Refused(MsgIdEnum.MSG_EQUIP_GEM, new EquipGemRequest { equipment_id = clothes.id, gem_cfgId = 30105, slot = 0 });
                s.Ask<EquipGemResponse>(MsgIdEnum.MSG_EQUIP_GEM, new EquipGemRequest { equipment_id = sword.id, gem_cfgId = 30101, slot = 0 });
                s.Refused(MsgIdEnum.MSG_EQUIP_GEM, new EquipGemRequest { equipment_id = sword.id, gem_cfgId = 30105, slot = 1 });
                Assert.Equal(new[] { 30101, 0, 0 }, sword.equipped_gem);
                Assert.Equal(0, clothes.equipped_gem[0]);
                Assert.Equal(4, s.Role.Gem(30101).count);

                // Composing the socketed gem up a level: the one in the socket and two from the bag.
                s.Ask<QuickComposeGemResponse>(MsgIdEnum.MSG_QUICK_COMPOSE_GEM, new QuickComposeGemRequest
                {
                    gem_cfg_id = 30102, equipment_id = sword.id, gem_on_equipment = 30101, cost_gem_on_equipment = true, gem_in_bag = { new ItemDto { cfg_id = 30101, count = 3 } },
                });
                Assert.Equal(30102, sword.equipped_gem[0]);
                Assert.Equal(2, s.Role.Gem(30101).count);
                // Too little experience: nothing is composed.
                Assert.Equal(1, s.Ask<QuickComposeGemResponse>(MsgIdEnum.MSG_QUICK_COMPOSE_GEM, new QuickComposeGemRequest
                {
                    gem_cfg_id = 30102, gem_in_bag = { new ItemDto { cfg_id = 30101, count = 2 } },
                }).result);
                Assert.Null(s.Role.Gem(30102));

                // Carving: a level 5 gem of the bag becomes its carved kind for two knives; a level 1 gem can't.
                Assert.Equal(1, s.Ask<CarveGemResponse>(MsgIdEnum.MSG_CARVE_GEM, new CarveGemRequest { gem_cfg_id = 30101 }).result);
                Assert.Equal(0, s.Ask<CarveGemResponse>(MsgIdEnum.MSG_CARVE_GEM, new CarveGemRequest { gem_cfg_id = 30105 }).result);
                Assert.Null(s.Role.Gem(30105));
                Assert.Equal(1, s.Role.Gem(30125).count);
                Assert.Equal(1, s.Role.Material(209401).count);

                // Taking the gem out puts it back into the bag.
                s.Ask<UnequipGemResponse>(MsgIdEnum.MSG_UNEQUIP_GEM, new UnequipGemRequest { equipId = sword.id, solt = 0 });
                Assert.Equal(0, sword.equipped_gem[0]);
                Assert.Equal(1, s.Role.Gem(30102).count);
            }
        }

        [Fact]
        public void SkillsNeedTheirNodeAndBattleSlotsTakeOnlyLearnedActiveSkillsOfTheTalent()
        {
            using (var s = new Server())
            {
                var k = s.Role.Skills;
                // A skill of the next node, and a level that is not the next of the learned one: refused.
                s.Refused(MsgIdEnum.MSG_LEVEL_UP_SKILL, new LevelUpSkillRequest { current_cfg_id = 0, next_cfg_id = 10041 });
                s.Refused(MsgIdEnum.MSG_LEVEL_UP_SKILL, new LevelUpSkillRequest { current_cfg_id = 10011, next_cfg_id = 10013 });
                Assert.Equal(new[] { 10011 }, k.learned_skills);
                int gold = s.Role.Gold;
                s.Ask<LevelUpSkillResponse>(MsgIdEnum.MSG_LEVEL_UP_SKILL, new LevelUpSkillRequest { current_cfg_id = 10011, next_cfg_id = 10012 });
                Assert.Equal(new[] { 10012 }, k.learned_skills);
                Assert.Equal(new[] { 10012 }, k.front_active_skill_2);
                Assert.Equal(gold - 200, s.Role.Gold);

                // The second talent's skill in the first talent's slots, or one not learned: refused.
                s.Ask<LevelUpSkillResponse>(MsgIdEnum.MSG_LEVEL_UP_SKILL, new LevelUpSkillRequest { next_cfg_id = 10031 });
                s.Refused(MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE, new ActiveSkillChangeRequest { talent_type_1_ids = { 10012, 10031 } });
                s.Refused(MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE, new ActiveSkillChangeRequest { talent_type_1_ids = { 10021 } });
                Assert.Equal(new[] { 10012 }, k.front_active_skill_1);
                s.Ask<ActiveSkillChangeResponse>(MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE, new ActiveSkillChangeRequest { talent_type_1_ids = { 10012 }, talent_type_2_ids = { 10031, 10012 } });
                Assert.Equal(new[] { 10031, 10012 }, k.front_active_skill_2);
                // The profession's fight skills go into the slots unlearned; another profession's don't, nor one twice.
                s.Refused(MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE, new ActiveSkillChangeRequest { talent_type_1_ids = { 2011, 10012 } });
                s.Refused(MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE, new ActiveSkillChangeRequest { talent_type_1_ids = { 1011, 1021, 10012, 10012 } });
                s.Refused(MsgIdEnum.MSG_LEVEL_UP_SKILL, new LevelUpSkillRequest { next_cfg_id = 1011 });
                s.Ask<ActiveSkillChangeResponse>(MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE, new ActiveSkillChangeRequest { talent_type_1_ids = { 1011, 1021, 10012 }, talent_type_2_ids = { 1011, 1021, 10031, 10012 } });
                Assert.Equal(new[] { 1011, 1021, 10012 }, k.front_active_skill_1);

                // Node 1 for its essence opens the next levels; node 2 needs level 5.
                s.Ask<OpenSkillNodeResponse>(MsgIdEnum.MSG_OPEN_SKILL_NODE, new OpenSkillNodeRequest { node_id = 1 });
                s.Refused(MsgIdEnum.MSG_OPEN_SKILL_NODE, new OpenSkillNodeRequest { node_id = 2 });
                Assert.Equal(1, k.learned_skill_node_id);
                Assert.Equal(200, s.Role.Essence);
                s.Ask<LevelUpSkillResponse>(MsgIdEnum.MSG_LEVEL_UP_SKILL, new LevelUpSkillRequest { current_cfg_id = 10012, next_cfg_id = 10013 });
                Assert.Equal(new[] { 1011, 1021, 10031, 10013 }, k.front_active_skill_2);
            }
        }

        [Fact]
        public void FormationSlotsHoldOneEachAndTheRoleStaysInIt()
        {
            using (var s = new Server())
            {
                var pets = s.Role.Pets;
                var set = s.Ask<ChangeFormationResponse>(MsgIdEnum.MSG_CHANGE_FORMATION, new ChangeFormationRequest { move_type = MoveType.SET, formation_slot_1 = 0, pet_id = pets[0].pet_id });
                Assert.Equal(0, set.formation_slot_1);
                // The role's slot, a taken slot, the role out of the formation: refused.
                s.Refused(MsgIdEnum.MSG_CHANGE_FORMATION, new ChangeFormationRequest { move_type = MoveType.SET, formation_slot_1 = 1, pet_id = pets[1].pet_id });
                s.Refused(MsgIdEnum.MSG_CHANGE_FORMATION, new ChangeFormationRequest { move_type = MoveType.SET, formation_slot_1 = 0, pet_id = pets[1].pet_id });
                s.Refused(MsgIdEnum.MSG_CHANGE_FORMATION, new ChangeFormationRequest { move_type = MoveType.SET, formation_slot_1 = -1, pet_id = 0 });
                Assert.Equal(-1, pets[1].formation_slot);
                Assert.Equal(1, s.Role.FormationSlot);

                // The role and the pet change places; then the pet leaves the formation.
                var swap = s.Ask<ChangeFormationResponse>(MsgIdEnum.MSG_CHANGE_FORMATION, new ChangeFormationRequest { move_type = MoveType.SWAP, formation_slot_1 = 1, formation_slot_2 = 0, pet_id = pets[0].pet_id });
                Assert.Equal(1, swap.formation_slot_1);
                Assert.Equal(0, s.Role.FormationSlot);
                s.Ask<ChangeFormationResponse>(MsgIdEnum.MSG_CHANGE_FORMATION, new ChangeFormationRequest { move_type = MoveType.SET, formation_slot_1 = -1, pet_id = pets[0].pet_id });
                Assert.Equal(-1, pets[0].formation_slot);
                Assert.Equal(0, s.Ask<GetFormationResponse>(MsgIdEnum.MSG_GET_FORMATION, new GetFormationRequest()).player_formation_slot);
            }
        }
    }
}
