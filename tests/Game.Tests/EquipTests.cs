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
    }
}
