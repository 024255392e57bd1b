using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>Deleting a role and keeping it, composing and decomposing gems, composing pet eggs and compounding
    /// flowers, the mount and the auxiliary pet worn, the refine tab's high-property mark and a pet's details in the
    /// depot: each from the start as the README runs it, against the server stand-in (stubs/Server/Roles.cs).</summary>
    public class RolesTests
    {
        /// <summary>
        /// Path prefixes below end with a slash, so callers append only the child path.
        /// </summary>
        const string Hud = "UI/UI_Map/Root/Panel/M_Anchor_BR/Root/";
        const string Profile = "UI/UI_ChangeProfile/Root/Panel/";
        const string Info = "UI/UI_PlayerInfo/Root/Panel/Panel/";
        const string Op = "UI/UI_EquipmentOperation/Root/Panel/";
        const string Gems = "UI/UI_EquipmentEquipGemList/Root/Panel/";
        const string Bag = "UI/UI_Bag/Root/Panel/";
        const string Count = "UI/UI_OpenBag_SelectNum/Root/Panel/Sprite_Item/";
        const string Store = Info + "Right_FashionStore/List/Grid/";
        const string Depot = "UI/UI_PetDeposit/Root/Panel/";
        /// <summary>
        /// This is the flying tip; the pet egg test reads the other tip panel, UI_CommonTipsAuto,
        /// by its full path.
        /// </summary>
        const string Tip = "UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info";

        /// <summary>
        /// Always picks the first role of the "alice" account, so it throws once that account has
        /// no roles; the deletion test reads Roles directly at that point.
        /// </summary>
        static StandInServer.State.Role Role(Play play) { return play.Server.State.Accounts["alice"].Roles[0]; }

        /// <summary>
        /// The whole delegate runs while the state's lock is held, so callers that need a sequence
        /// build it with ToArray inside the lambda rather than returning a lazy query.
        /// </summary>
        static T Read<T>(Play play, Func<StandInServer.State.Role, T> what) { lock (play.Server.State) return what(Role(play)); }

        /// <summary>
        /// A missing material counts as 0 through ?. and ??, so a cfg id the role never held reads
        /// 0 instead of throwing.
        /// </summary>
        static int Material(Play play, int cfgId) { return Read(play, r => r.Material(cfgId)?.count ?? 0); }

        /// <summary>From the role's screen, the sword worn and one of its operations (0 refine .. 4 strengthen) opened.</summary>
        static void SwordOperation(Play play, int operation)
        {
            // First click on Icon_0 opens the equipment list, and Btn1 there wears the sword.
            play.Do("click " + Hud + "Btn_211001");
            play.WaitFor(Info + "Left/Equipments/Icon_0");
            play.Do("click " + Info + "Left/Equipments/Icon_0");
            play.WaitFor(Info + "Right_EquipmentList/Btn1");
            play.Do("click " + Info + "Right_EquipmentList/Btn1");
            // Continues only once the server shows an equipped type-1 item and the combat value
            // popup has closed. Only then is the second click on Icon_0 made, which opens the worn
            // sword's info with its operation buttons.
            play.Until(() => Read(play, r => r.Bag.equipment.Any(e => e.type == 1 && e.equipped)) && !play.Shown("UI/UI_TotalCombatValue"));
            play.Do("click " + Info + "Left/Equipments/Icon_0");
            // The operation index is appended to the button name: 0 opens refining and 3 opens the
            // gem slots, as the tests below use them.
            play.WaitFor(Info + "Right_EquipmentInfo/Btns/BtnOperation_" + operation);
            play.Do("click " + Info + "Right_EquipmentInfo/Btns/BtnOperation_" + operation);
            play.WaitFor(Op + "LabelTitle");
        }

        [Fact]
        public void ADeletedRoleWaitsWithItsTimeLeftAndIsKeptWhenCancelled()
        {
            using (var play = new Play())
            {
                play.ToMap();
                // Goes back to role select through the game manager's lua entry rather than a UI
                // path.
                play.Do("lua MELVERIX.QGameManager.Instance:ReturnToSelectRole()");
                play.WaitFor(Profile + "Anchor_L/SelectRole_ButtonBox/List/Grid/SelectRoleItem(Clone)");
                play.Do("wait 3");
                play.Do("click " + Profile + "Anchor_BL/Image_Button_Delete");
                Assert.Equal("確定刪除該角色？24小時後刪除，期間可以恢復", play.Label("UI/UI_CommonPopup/Root/Panel/Content"));
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.Until(() => play.Label(Profile + "Anchor_BL/Image_Button_Delete/Label") == "恢復角色");
                Assert.Equal("刪除中", play.Label(Profile + "Anchor_L/SelectRole_ButtonBox/List/Grid/SelectRoleItem(Clone)/Label_Deleting"));
                // Either 24:00 or 23:59 is accepted, because a second may pass between the server
                // setting the time and the label being drawn.
                Assert.Matches(@"^(24:00|23:59):\d\d$", play.Label(Profile + "Anchor_B/Image_Button_GameStart/Label_deleteCD"));
                // 86000 s is 400 s short of 24 hours (86400 s), which leaves margin for the time
                // taken by the steps above.
                Assert.True(Read(play, r => r.DeleteTimeLeft()) > 86000);
                // A role being deleted does not enter the game.
                play.Do("click " + Profile + "Anchor_B/Image_Button_GameStart");
                play.Do("wait 2");
                Assert.False(play.Shown("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/LabelRoleName"));

                // Cancelled, the role stays; deleted again and its time up, the account's next login has no role.
                play.Do("click " + Profile + "Anchor_BL/Image_Button_Delete");
                // The same button cancels the deletion, and its label returning to the delete text
                // shows the server accepted the cancel.
                play.Until(() => play.Label(Profile + "Anchor_BL/Image_Button_Delete/Label") == "刪除角色");
                Assert.False(play.Shown(Profile + "Anchor_L/SelectRole_ButtonBox/List/Grid/SelectRoleItem(Clone)/Label_Deleting"));
                // A cancelled deletion leaves no time left, so DeleteTimeLeft reads exactly 0.
                Assert.Equal(0, Read(play, r => r.DeleteTimeLeft()));
                play.Do("click " + Profile + "Anchor_BL/Image_Button_Delete");
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.Until(() => Read(play, r => r.DeleteTimeLeft()) > 0);
                // Moving DeleteAt to now under the lock makes the waiting time run out at once,
                // without waiting 24 hours.
                lock (play.Server.State) Role(play).DeleteAt = DateTime.UtcNow;
                play.Do("lua MELVERIX.QGameManager.Instance:Logout(\"\")");
                play.WaitFor("UI/UI_Login/Root/Panel/BtnStartGame");
                play.Do("click UI/UI_Login/Root/Panel/BtnLogin");
                play.WaitFor("UI/UI_LoginAccount/Root/Panel/BtnLogin");
                play.Do("type UI/UI_LoginAccount/Root/Panel/InputAccount alice");
                play.Do("click UI/UI_LoginAccount/Root/Panel/BtnLogin");
                play.Do("click UI/UI_Login/Root/Panel/BtnStartGame");
                // The name input of role creation appears because the account's next login finds
                // no role to select.
                play.WaitFor(Profile + "Anchor_B/NameGroup/Input");
                // Read directly, because Role would throw on the now empty list.
                Assert.Empty(play.Server.State.Accounts["alice"].Roles);
            }
        }

        [Fact]
        public void GemsOfTheListComposeIntoTheNextLevelAndDecomposeIntoTheOneBelow()
        {
            using (var play = new Play())
            {
                play.ToMap();
                SwordOperation(play, 3);
                play.Do("click " + Op + "EquipmentEquipGem/Right/Circle/Gem_0");
                play.WaitFor(Gems + "BtnCompose");
                // The list opens on the defence gems: two are too few, the code's tip, nothing sent.
                play.Do("click " + Gems + "BtnCompose");
                Assert.Equal("數量不足，無法合成", play.Label(Tip));
                // The defence gem count is still 2, which proves the failed compose sent nothing
                // to the server.
                Assert.Equal(2, Read(play, r => r.Gem(30201).count));

                // Tab 0 and row 1 select the attack gems before the compose is tried again.
                play.Do("click " + Gems + "0");
                play.Do("click " + Gems + "Content0/List/Grid/1");
                play.Do("click " + Gems + "BtnCompose");
                // The count dialog states the rate, three gems of one level for one gem of the
                // next.
                Assert.Equal("3個1級寶石合成1個2級寶石", play.Label(Count + "Max_OpenTips"));
                play.Do("click " + Count + "GemBtn");
                play.Until(() => play.Label(Gems + "Content0/List/Grid/1/Name") == "2級攻擊寶石");
                Assert.Equal("合成成功", play.Label(Tip));
                Assert.Equal("2", play.Label(Gems + "Content0/List/Grid/2/Icon/Count"));

                // Row 0 is decomposed next; after the decomposition its name shows the level-4
                // attack gem.
                play.Do("click " + Gems + "Content0/List/Grid/0");
                play.Do("click " + Gems + "BtnDecompose");
                play.Do("click " + Count + "GemBtn");
                play.Until(() => play.Label(Gems + "Content0/List/Grid/0/Name") == "4級攻擊寶石");
                // The counts are read for gem ids 30101, 30102, 30104 and 30105 in that order, and
                // 30105 ends at 0 once it has been decomposed.
                Assert.Equal(new[] { 2, 1, 3, 0 }, Read(play, r => new[] { 30101, 30102, 30104, 30105 }.Select(g => r.Gem(g)?.count ?? 0).ToArray()));
            }
        }

        [Fact]
        public void PetEggsComposeIntoTheBetterEggWhichOpensFromItsLevel()
        {
            using (var play = new Play())
            {
                play.ToMap();
                play.Do("click " + Hud + "BtnBag");
                play.WaitFor(Bag + "Content/List/Grid/1/Grid/Item_4");
                play.Do("click " + Bag + "Content/List/Grid/1/Grid/Item_4");
                Assert.Equal("寵物蛋", play.Label(Bag + "GiftInfo/BaseInfo/Name"));
                play.Do("click " + Bag + "Btns/BtnCompose");
                // The count dialog opens at 2 eggs before the compose is confirmed.
                Assert.Equal("2", play.Label(Count + "Sprite_OpenNumBg/Current_Num"));
                play.Do("click " + Count + "GemBtn");
                play.Until(() => play.Label(Bag + "Content/List/Grid/1/Grid/Item_4/Count") == "2");
                // After the compose, 207001 has 1 left and the better egg 207002 has 2.
                Assert.Equal(new[] { 1, 2 }, new[] { Material(play, 207001), Material(play, 207002) });

                play.Do("click " + Bag + "Content/List/Grid/1/Grid/Item_4");
                Assert.Equal("高級寵物蛋", play.Label(Bag + "GiftInfo/BaseInfo/Name"));
                play.Do("click " + Bag + "Btns/BtnOpenGift");
                // Opening the better egg needs role level 10, so it fails here and its count stays
                // 2.
                Assert.Equal("角色等級達到10級才能操作", play.Label("UI/UI_CommonTipsAuto/Root/Panel/Content"));
                Assert.Equal(2, Material(play, 207002));
            }
        }

        [Fact]
        public void WildFlowersCompoundIntoRosesWhileThreeAreLeft()
        {
            using (var play = new Play())
            {
                play.ToMap();
                play.Do("click " + Hud + "BtnBag");
                play.WaitFor(Bag + "Content/List/Grid/1/Grid/Item_5");
                play.Do("click " + Bag + "Content/List/Grid/1/Grid/Item_5");
                Assert.Equal("野花", play.Label(Bag + "CommonInfo/BaseInfo/Name"));
                play.Do("click " + Bag + "Btns/BtnFragmentCompose");
                Assert.Equal("3個野花合成1個玫瑰", play.Label(Count + "Max_OpenTips"));
                play.Do("click " + Count + "OpenBtn");
                play.Until(() => play.Label(Bag + "Content/List/Grid/0/Grid/Item_2/Count") == "2");
                // The order is 219002 then 219001: the single flower left, then the two roses.
                Assert.Equal(new[] { 1, 2 }, new[] { Material(play, 219002), Material(play, 219001) });
                // The one flower left is too few: no compose button.
                Assert.False(play.Shown(Bag + "Btns/BtnFragmentCompose"));
            }
        }

        [Fact]
        public void AMountAndAuxiliaryPetsAreWornFromTheFashionStoreFromTheirLevel()
        {
            using (var play = new Play())
            {
                play.ToMap();
                play.Do("click " + Hud + "Btn_211001");
                play.WaitFor(Info + "Left/Equipments/Button_Fashion");
                play.Do("click " + Info + "Left/Equipments/Button_Fashion");
                // Icon_10 opens the mount list; Item_0 is the one worn, whose button reads as take
                // off.
                play.Do("click " + Info + "Left/Equipments/Icon_10");
                play.WaitFor(Store + "Item_2/Button");
                Assert.Equal("卸下", play.Label(Store + "Item_0/Button/Label"));
                play.Do("click " + Store + "Item_1/Button");
                // Item_1 needs level 10 and is refused with the tip, while Item_2 can be worn.
                Assert.Equal("角色等級達到10級才能操作", play.Label(Tip));
                play.Do("click " + Store + "Item_2/Button");
                // The newly worn mount moves to the top row, so Item_0 now names it.
                play.Until(() => play.Label(Store + "Item_0/BaseInfo/Name") == "[279da1]白馬[-]");
                Assert.Equal("卸下", play.Label(Store + "Item_0/Button/Label"));
                Assert.Equal(100002, Read(play, r => r.MountCfgId));

                play.Do("click " + Info + "Left/Equipments/Icon_9");
                play.WaitFor(Store + "Item_1/Button");
                // The first auxiliary pet is worn, and the test waits for the server to record it
                // before choosing the second one.
                play.Do("click " + Store + "Item_0/Button");
                play.Until(() => Read(play, r => r.AuxiliaryPetId) != 0);
                play.Do("wait 1");
                play.Do("click " + Store + "Item_1/Button");
                // Wearing Item_1 replaces the first pet, and the newly worn pet rises to Item_0,
                // whose cfg id 60001 is checked below.
                play.Until(() => play.Label(Store + "Item_0/BaseInfo/Name") == "[5ca216]小狐[-]" && play.Label(Store + "Item_0/Button/Label") == "卸下");
                Assert.Equal(60001, Read(play, r => r.Bag.auxiliary_pet.First(p => p.id == r.AuxiliaryPetId).cfg_id));
                // Taking it off shows in the list at once.
                play.Do("click " + Store + "Item_0/Button");
                // Both rows must show the wear label again, proving no auxiliary pet is left
                // marked as worn.
                play.Until(() => play.Label(Store + "Item_0/Button/Label") == "佩戴" && play.Label(Store + "Item_1/Button/Label") == "佩戴");
                Assert.Equal(0, Read(play, r => r.AuxiliaryPetId));
            }
        }

        [Fact]
        public void AKeptTopRollMarksItsHighPropertyWhichATouchTakesOff()
        {
            using (var play = new Play())
            {
                play.ToMap();
                SwordOperation(play, 0);
                string info = Op + "EquipmentRefine/Right/RefineInfo/";
                // The stand-in's rolls start the same on a new server: the first refinement rolls a top hit.
                play.Do("click " + info + "BtnRefine");
                play.WaitFor(info + "BtnSave");
                play.Do("click " + info + "BtnSave");
                // Saving a top roll lights the hit property's mark in the high-property row.
                play.Until(() => play.Label(info + "Top/HighProp/Prop1/Light") == "命中");
                Assert.Equal("命中+4%", play.Label(info + "Attrs/Grid/Attr3/Old"));
                // The equipped item's achievement list holds the single entry 5 after the save.
                Assert.Equal(new[] { 5 }, Read(play, r => r.Bag.equipment.First(e => e.equipped).achievement.ToArray()));
                Assert.Equal("暴擊", play.Label(info + "Top/HighProp/Prop3/Dark"));

                // Touching the lit mark takes it off, so the label returns to the dark slot and
                // the achievement list empties.
                play.Do("click " + info + "Top/HighProp/Prop1/Light/HighPropLightBg_0");
                play.Until(() => play.Label(info + "Top/HighProp/Prop1/Dark") == "命中");
                Assert.Empty(Read(play, r => r.Bag.equipment.First(e => e.equipped).achievement));
            }
        }

        [Fact]
        public void AnAutoRefineRunShowsTheGainOfAllItsRefinements()
        {
            using (var play = new Play())
            {
                play.ToMap();
                SwordOperation(play, 0);
                const string Ex = "UI/UI_EquipmentExRefine/Root/Panel/";
                play.Do("click " + Op + "EquipmentRefine/Right/RefineInfo/BtnExRefine");
                play.WaitFor(Ex + "BtnRefine");
                play.Do("click " + Ex + "BtnRefine");
                // Five refinements, each saved; the sword had none before, so the run gained all it keeps.
                play.Until(() => play.Label(Ex + "FlyInTips/Tip(Clone)/Label_Info") == "命中+40 暴擊+40 破擊+20 ", 40);
                // Saved properties are compared as property_id:value pairs, in the order the
                // server stores them.
                Assert.Equal(new[] { "7:30", "7:10", "5:40", "10:20" },
                    Read(play, r => r.Bag.equipment.First(e => e.equipped).saved_refined_property.Select(p => p.property_id + ":" + p.value).ToArray()));
            }
        }

        [Fact]
        public void APetsDetailsOpenFromTheDepotForAStoredPetAndOneInTheBag()
        {
            using (var play = new Play())
            {
                play.ToMap();
                play.Do("click " + Hud + "Btn_211002");
                play.Do("click UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_0/BtnGrid_0/Btn_210058");
                play.WaitFor(Depot + "Right/List/Grid/2");
                play.Do("click " + Depot + "ArrowIn/Btn");
                // Moving a pet in with nothing selected only shows the tip.
                Assert.Equal("請先選擇寵物", play.Label(Tip));
                play.Do("click " + Depot + "Right/List/Grid/1");
                play.Do("click " + Depot + "ArrowIn/Btn");
                // The selected pet from the bag side (Right) appears as the first row of the depot
                // side (Left).
                play.WaitFor(Depot + "Left/List/Grid/0/NormalGrid/Icon");
                play.Do("click " + Depot + "Left/List/Grid/0/NormalGrid/Icon");
                play.Until(() => play.Label("UI/UI_PetTips/Root/Panel/UI_PetInfoTips/Center/Name") == "水龜");
                // The stored pet's details show its name and a combat value of 270.
                Assert.Equal("270", play.Label("UI/UI_PetTips/Root/Panel/UI_PetInfoTips/Left/Basic/CombatEffect/Count"));

                play.Do("click UI/UI_PetTips/Root/Panel/UI_PetInfoTips/BtnClose");
                // A pet still in the bag opens the same details panel, this time showing the other
                // pet.
                play.Do("click " + Depot + "Right/List/Grid/0/NormalGrid/Icon");
                play.Until(() => play.Label("UI/UI_PetTips/Root/Panel/UI_PetInfoTips/Center/Name") == "火狐");
            }
        }
    }
}
