using System;
using System.Linq;
using MELVERIX;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Pets and beasts from the start, as the README runs them, and the skill books that only the Lua screen
    /// calls, through the QPetData wrap; what the server stand-in keeps is checked after each step.</summary>
    public class PetsTests
    {
        const string Hud = "UI/UI_Map/Root/Panel/M_Anchor_BR/Root/";
        const string Tips = "UI/UI_PetInfo/Root/Panel/Left/PetInfoTips/UI_PetInfoTips/";
        const string Spirit = "UI/UI_PetSpirit/Root/Panel/";
        const string Beast = "UI/UI_Beast/Root/Panel/";
        const string Ok = "click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2";
        const string Tip = "UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info";

        /// <summary>
        /// The first role of account "alice", which Play.ToMap creates by default; the dictionary
        /// lookup throws if that account was never made.
        /// </summary>
        static StandInServer.State.Role Role(Play play) { return play.Server.State.Accounts["alice"].Roles[0]; }

        static T Read<T>(Play play, Func<StandInServer.State.Role, T> what) { lock (play.Server.State) return what(Role(play)); }

        [Fact]
        public void PetsAreRenamedComposedPromotedGivenASpiritAndDeposited()
        {
            using (var play = new Play())
            {
                play.ToMap();
                play.Do("click " + Hud + "Btn_210010");
                play.WaitFor("UI/UI_PetInfo/Root/Panel/Right/List/Grid/5");
                int first = Read(play, r => r.Pets[0].pet_id);
                play.Do("type " + Tips + "Center/Input Flamey");
                play.Do("click " + Tips + "Center/Input/BtnChangeName");
                // The rename travels through the server, so the label is polled; each Until round
                // costs a "wait 0.3" command.
                play.Until(() => play.Label("UI/UI_PetInfo/Root/Panel/Right/List/Grid/0/Name") == "Flamey");
                Assert.Equal("Flamey", Read(play, r => r.Pets.First(p => p.pet_id == first).name));
                // A name too long is the code's tip, and nothing is sent.
                play.Do("type " + Tips + "Center/Input AVeryLongPetName");
                play.Do("click " + Tips + "Center/Input/BtnChangeName");
                Assert.Equal("最多4個漢字或8個字母", play.Label(Tip));
                Assert.DoesNotContain(Read(play, r => r.Pets), p => p.name == "AVeryLongPetName");

                // Three pets of the lowest quality make one of the next.
                play.Do("click UI/UI_PetInfo/Root/Panel/Btns/BtnCompose");
                play.Do("click UI/UI_PetCompose/Root/Panel/Btns/BtnAuto");
                play.Do("click UI/UI_PetCompose/Root/Panel/Btns/BtnCompose");
                play.Until(() => play.Label("UI/UI_PetResult/Root/Panel/Main/Name/Label") == "風鷹");
                // The sorted config ids of the four remaining pets.
                // AutoFillLeavesALockedPetOutOfTheCompose expects 10101 in place of 10102, because
                // there the locked pet is kept.
                Assert.Equal(new[] { 10102, 10201, 10201, 10501 }, Read(play, r => r.Pets.Select(p => p.cfg_id).OrderBy(c => c).ToArray()));
                play.Do("click UI/UI_PetResult/Root/Panel/BtnContinue");
                play.Do("click UI/UI_PetCompose/Root/Panel/BtnClose");

                // A promotion takes two of the three fragments.
                play.Do("click " + Tips + "Left/Btns/BtnEvolution");
                play.Do("click UI/UI_PetPromotion/Root/Panel/BtnPromotion");
                play.Until(() => play.Label("UI/UI_PetResult/Root/Panel/Main/Lv/Next") == "Lv.2");
                Assert.Equal(1, Read(play, r => r.Pets.Count(p => p.qualification_level == 2)));
                Assert.Equal(1, Read(play, r => r.Material(StandInServer.Handlers.Fragment).count));
                play.Do("click UI/UI_PetResult/Root/Panel/BtnContinue");
                play.Do("click UI/UI_PetPromotion/Root/Panel/BtnClose");

                // The best spirit (chosen first) is broken into tickets, the next worn and grown by eating the top pet.
                play.Do("click " + Tips + "Left/Btns/BtnPetSpirit");
                play.Do("click " + Spirit + "Left/Info/Btn/Btn_1");
                play.Do("click UI/UI_PetSpiritDecompose/Root/Panel/BtnDecompose");
                play.Do(Ok);
                // Decomposing is confirmed only by the flying tip's exact text, which is polled
                // until it appears.
                play.Until(() => play.Label(Tip) == "分解獲得6張靈契券");
                play.Do("click " + Spirit + "Left/Info/Btn/Btn_0");
                // Equipping needs two confirmations in a row; a missing popup makes Do fail,
                // because the click prints a missing-object line.
                play.Do(Ok);
                play.Do(Ok);
                play.Until(() => play.Shown(Spirit + "Left/Info/Top/Equipped"));
                play.Do("click " + Spirit + "Left/Info/Btn/Btn_1");
                play.Do("click UI/UI_PetSpiritUpgrade/Root/Panel/Right/List/Grid/0/0");
                play.Do(Ok);
                play.Do(Ok);
                play.Until(() => play.Label("UI/UI_PetSpiritUpgrade/Root/Panel/Left/Props/Potential/Value") == "70/100");
                PetSpiritDto worn = Read(play, r => r.Bag.pet_spirit.Single(x => x.is_equipped));
                Assert.Equal(2, Read(play, r => r.Bag.pet_spirit.Count));
                Assert.Equal(worn.id, Read(play, r => r.Pets.Single(p => p.pet_spirit != null).pet_spirit.id));
                Assert.DoesNotContain(Read(play, r => r.Pets), p => p.cfg_id == 10501);
                play.Do("click UI/UI_PetSpiritUpgrade/Root/Panel/BtnClose");
                play.Do("click " + Spirit + "BtnClose");
                play.Do("click UI/UI_PetInfo/Root/Panel/BtnClose");

                // Two pets into the depot; the selection follows them, and they come back.
                play.Do("click " + Hud + "Btn_211002");
                play.Do("click UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_0/BtnGrid_0/Btn_210058");
                string depot = "UI/UI_PetDeposit/Root/Panel/";
                // Waiting for row 2 ensures that rows 1 and 2, clicked next, are laid out.
                play.WaitFor(depot + "Right/List/Grid/2");
                play.Do("click " + depot + "Right/List/Grid/1");
                play.Do("click " + depot + "Right/List/Grid/2");
                play.Do("click " + depot + "ArrowIn/Btn");
                play.Until(() => play.Label(depot + "Left/Count/Label") == "倉庫:2/5");
                Assert.Equal(2, Read(play, r => r.DepositPets.Count));
                // No rows are reselected before ArrowOut, so it moves back the selection that
                // followed the pets into the depot.
                play.Do("click " + depot + "ArrowOut/Btn");
                play.Until(() => play.Label(depot + "Left/Count/Label") == "倉庫:0/5");
                Assert.Equal(3, Read(play, r => r.Pets.Count));
                // The Log is the program's standard error; any exception text written there fails
                // the test.
                Assert.DoesNotContain("Exception", play.Log());
            }
        }

        /// <summary>A locked pet stays out of the compose's auto fill: the other three of the lowest quality go in.</summary>
        [Fact]
        public void AutoFillLeavesALockedPetOutOfTheCompose()
        {
            using (var play = new Play())
            {
                play.ToMap();
                play.Do("click " + Hud + "Btn_210010");
                play.WaitFor("UI/UI_PetInfo/Root/Panel/Right/List/Grid/5");
                int first = Read(play, r => r.Pets[0].pet_id);
                play.Do("click " + Tips + "Left/Basic/Lock");
                // The server state is polled rather than the screen, so the compose below starts
                // only once the protection change has been stored.
                play.Until(() => Read(play, r => r.Pets[0].protection_status) != PetProtectionStatus.PET_PROTECTION_FREE);

                play.Do("click UI/UI_PetInfo/Root/Panel/Btns/BtnCompose");
                play.Do("click UI/UI_PetCompose/Root/Panel/Btns/BtnAuto");
                play.Do("click UI/UI_PetCompose/Root/Panel/Btns/BtnCompose");
                play.Until(() => play.Label("UI/UI_PetResult/Root/Panel/Main/Name/Label") == "風鷹");
                Assert.Equal(new[] { 10101, 10201, 10201, 10501 }, Read(play, r => r.Pets.Select(p => p.cfg_id).OrderBy(c => c).ToArray()));
                Assert.Contains(Read(play, r => r.Pets), p => p.pet_id == first);
                Assert.DoesNotContain("Exception", play.Log());
            }
        }

        [Fact]
        public void BeastsAreUnlockedRaisedByTonglingPleasedAndSentToTheFront()
        {
            using (var play = new Play())
            {
                play.ToMap();
                play.Do("click " + Hud + "Btn_210020");
                play.WaitFor(Beast + "Right/Tongling/Level");
                play.Do("click " + Beast + "BtnNext");
                play.Do("click " + Beast + "Right/BtnUnlock");
                play.Until(() => play.Label(Beast + "Right/Name/Label") == "[出戰]朱雀");
                Assert.Equal(2, Read(play, r => r.Beast.front_beast_id));
                // Material returns null here, so the unlock used up that material entirely.
                Assert.Null(Read(play, r => r.Material(204002)));

                // Two tries of tongling are a level.
                play.Do("click " + Beast + "Right/Tongling/BtnTongling");
                play.Do("click UI/UI_BeastTongling/Root/Panel/Left/BtnTongling");
                // After the first try the soul reads 50 and no level-up screen appears yet; the
                // second try opens UI_BeastLevelUp.
                play.Until(() => Read(play, r => r.Beast.soul) == 50);
                play.Do("click UI/UI_BeastTongling/Root/Panel/Left/BtnTongling");
                play.Until(() => play.Label("UI/UI_BeastLevelUp/Root/Panel/Bottom/NewLevel") == "Lv. 2");
                Assert.Equal(2, Read(play, r => r.Beast.soul_level));
                Assert.Equal(1, Read(play, r => r.Material(StandInServer.Handlers.Stone).count));
                play.Do("click UI/UI_BeastTongling/Root/Panel/BtnClose");
                Assert.Equal("Lv. 2", play.Label(Beast + "Right/Tongling/Level"));

                // The one soul of an opened beast pleases it; with none left the code tips.
                play.Do("click " + Beast + "Right/Mood/BtnMood");
                play.Do("click UI/UI_BeastMood/Root/Panel/Left/BtnMood");
                play.Until(() => Read(play, r => r.Beast.mood) == 10);
                play.Do("click UI/UI_BeastMood/Root/Panel/Left/BtnMood");
                // The tip is read without waiting, since no request comes between the click and
                // the check.
                Assert.Equal("沒有可以餵食的魂魄", play.Label("UI/UI_CommonTipsAuto/Root/Panel/Content"));
                play.Do("click UI/UI_BeastMood/Root/Panel/BtnClose");

                play.Do("click " + Beast + "BtnPrev");
                play.Do("click " + Beast + "Right/BtnAwake");
                play.Until(() => play.Label(Beast + "Right/Name/Label") == "[出戰]玄武");
                Assert.Equal(1, Read(play, r => r.Beast.front_beast_id));
                Assert.Equal(10, Read(play, r => r.Beast.mood));
                Assert.DoesNotContain("Exception", play.Log());
            }
        }

        /// <summary>The skill books' screen was Lua: a Lua chunk calls QPetData's exported requests, in this process,
        /// against the server stand-in (the game link logged in as the start's is).</summary>
        [Fact]
        public void SkillBooksAreEquippedStarredUnequippedAndComposedThroughTheLuaWrap()
        {
            using (var game = new LuaGame())
            {
                var role = game.EnterGame("lua", "Lua1");
                // What the pets' combat values read: the player as GetPlayerInfo leaves it and the skills, as the login
                // asks for them; the data manager takes the change pushes.
                QYGameDataManager.Instance.Init();
                // The player is set by hand, as GetPlayerInfo would leave it, because no login
                // screen runs here.
                QYPlayerInfoData.Instance.PlayerInfo = new PlayerDto
                {
                    public_info = new PublicPlayerInfo { id = role.Id, name = role.Name, level = 20 },
                    properties_dto = new CombatPropertiesDto(),
                    talent = 1,
                };
                QSkillData.Instance.RequestSkillInfo();
                QYBagData.Instance.RequestGetBag();
                QYPetData.Instance.RequestGetPetList();
                // Both requests answer asynchronously; Pump runs the client until the pet list and
                // the bag have arrived.
                LuaGame.Pump(() => QYPetData.Instance.PetList != null && QYBagData.Instance.BagGoods != null);
                // No screen is open, so QPetData's selected pet is filled from the first listed
                // pet.
                QPetData.Instance.SelectedPet = new QPetData.PetBase { petDto = QYPetData.Instance.PetList[0] };
                int pet = QYPetData.Instance.PetList[0].pet_id;
                int[] books = role.Bag.skill_book.Select(b => b.id).ToArray();
                int xp = role.Material(StandInServer.Handlers.XpBook).id;

                game.Run("MELVERIX.QPetData.Instance:RequestEquipSkillBook(" + pet + ", " + books[0] + ", 0)");
                LuaGame.Pump(() => QYPetData.Instance.PetList.First(p => p.pet_id == pet).skill_books.Count == 1);
                Assert.Equal(1, role.Pets[0].skill_books.Single().slot);
                Assert.True(QYBagData.Instance.BagGoods.SkillBookList.First(b => b.id == books[0]).equiped);

                QPetData.Instance.SelectedSkillBook = QYBagData.Instance.BagGoods.SkillBookList.First(b => b.id == books[0]);
                game.Run("MELVERIX.QPetData.Instance:RequestAddStarSkillBook(" + books[0] + ", " + xp + ", -1)");
                LuaGame.Pump(() => QPetData.Instance.SelectedSkillBook.star == 2);
                // The star-up was passed -1 as its last argument, and one experience book is left
                // on the server afterwards.
                Assert.Equal(1, role.Material(StandInServer.Handlers.XpBook).count);

                game.Run("MELVERIX.QPetData.Instance:RequestUnequipSkillBook(" + pet + ", " + books[0] + ")");
                // The book is unequipped before the compose, and the Pump waits for the pet to
                // show no books.
                LuaGame.Pump(() => QYPetData.Instance.PetList.First(p => p.pet_id == pet).skill_books.Count == 0);
                game.Run("MELVERIX.QPetData.Instance:RequestComposeSkillBook(" + books[0] + ", " + books[1] + ")");
                LuaGame.Pump(() => QYBagData.Instance.BagGoods.SkillBookList.Count == 1);
                Assert.Equal(20101, role.Bag.skill_book.Single().config_id);
                Assert.Equal(20101, QYBagData.Instance.BagGoods.SkillBookList.Single().config_id);
            }
        }
    }
}
