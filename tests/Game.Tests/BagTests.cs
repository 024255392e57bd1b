using System.Linq;
using ProtoBuf;
using StandInServer;
using Xunit;

namespace Game.Tests
{
    /// <summary>The bag, shop and trade jobs from the map's HUD, as the README runs them, against the server stand-in
    /// (a second role speaks the protocol as another program would).</summary>
    public class BagTests
    {
        /// <summary>
        /// Path prefixes shared by the tests; each ends in "/" where callers append a child path,
        /// and Ok, Tip and Popup name full nodes.
        /// </summary>
        const string Bag = "UI/UI_Bag/Root/Panel/";
        const string Sell = "UI/UI_CommonSellGoods/Root/Panel/";
        const string Ok = "UI/UI_CommonPopup/Root/Panel/Btns/Btn_2";
        const string Tip = "UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info";
        const string Popup = "UI/UI_CommonPopup/Root/Panel/Content";
        const string Trade = "UI/UI_Trade/Root/Panel/";
        const string Goods = "UI/UI_TradeSelectSellGoods/Root/Panel/";
        const string More = "UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_2/BtnGrid_2/Btn_";

        /// <summary>Waits for the code's tip with this text (older tips may still be flying).</summary>
        static void TipShown(Play play, string text) { play.Until(() => play.Dump().Contains(Tip + " = \"" + text + "\"")); }

        /// <summary>
        /// Null when the role holds no material with this config id, which is how the tests check
        /// that a stack has been used up (FirstOrDefault rather than a zero count).
        /// </summary>
        static MaterialDto Material(State.Role role, int cfgId) { return role.Bag.material.FirstOrDefault(m => m.config_id == cfgId); }

        /// <summary>
        /// Bag cells sit four to a row, so cell i lies under row i / 4: cell 5 is
        /// ".../Grid/1/Grid/Item_5" and cell 3 is ".../Grid/0/Grid/Item_3".
        /// </summary>
        static string Cell(int i) { return Bag + "Content/List/Grid/" + i / 4 + "/Grid/Item_" + i; }

        /// <summary>Clicks the cells of the bag's tab until the one whose info shows this name; its cell.</summary>
        static string Select(Play play, string name)
        {
            // The loop has no end condition of its own. It returns on the first cell whose info
            // shows the name, so it relies on that item being somewhere in the open tab.
            for (int i = 0; ; i++)
            {
                play.Do("click " + Cell(i));
                // The quotes around the name make the dump match this exact name, not a longer one
                // that contains it.
                if (play.Dump().Contains("/BaseInfo/Name = \"" + name + "\"")) return Cell(i);
            }
        }

        /// <summary>
        /// Sums the counts of every material whose config id is in State.EggFragments, so the egg
        /// checks stay valid however the fragments are spread over ids.
        /// </summary>
        static int Fragments(State.Role role) { return role.Bag.material.Where(m => State.EggFragments.Contains(m.config_id)).Sum(m => m.count); }

        /// <summary>
        /// Waits for the tab node before clicking it, because the bag opens only after the map
        /// button's click.
        /// </summary>
        static void OpenBag(Play play, int tab)
        {
            play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/BtnBag");
            play.WaitFor(Bag + "Tab_" + tab);
            play.Do("click " + Bag + "Tab_" + tab);
        }

        /// <summary>
        /// Everything runs on one role, so each step starts from the counts the step before left:
        /// gold 5300 after the gifts, herbs 11.
        /// </summary>
        [Fact]
        public void BagOpensGiftsUsesFireworksSellsHerbsAndDigsTreasure()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                OpenBag(play, 0);
                // Three gifts: the count picker opens them all, and the result lists what they held.
                Select(play, "新手禮包");
                play.Do("click " + Bag + "Btns/BtnOpenGift");
                play.WaitFor("UI/UI_OpenBag_SelectNum/Root/Panel/Sprite_Item/OpenBtn");
                // The picker opens on 3, the number of gifts held, so confirming it opens all
                // three.
                Assert.Equal("3", play.Label("UI/UI_OpenBag_SelectNum/Root/Panel/Sprite_Item/Sprite_OpenNumBg/Current_Num"));
                play.Do("click UI/UI_OpenBag_SelectNum/Root/Panel/Sprite_Item/OpenBtn");
                // The result list is filled after the server answers. The wait on its fourth cell
                // showing 300 makes sure the gifts are gone and the role's material and gold are
                // updated before the asserts.
                play.Until(() => play.Label("UI/UI_BagBatchOpenGift/Root/Panel/Item/List/Grid/3/Count") == "300");
                Assert.Null(Material(role, 208001));
                Assert.Equal(11, Material(role, 209001).count);
                Assert.Equal("5300", play.Label("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/Coin/Label"));
                play.Do("click UI/UI_BagBatchOpenGift/Root/Panel/Item/BtnConfirm");

                // Two of three fireworks go up (the count picker, one less than all); a potion is refused while
                // physical power is full (the code's tip); herbs are sold, a count of 0 first (the tip, nothing sold).
                Select(play, "煙花");
                play.Do("click " + Bag + "Btns/Use");
                play.WaitFor("UI/UI_OpenBag_SelectNum/Root/Panel/Sprite_Item/OpenBtn");
                // BtnLeft lowers the picker from 3 to 2, so two fireworks go up and 1 of the 3 is
                // left (checked just below).
                play.Do("click UI/UI_OpenBag_SelectNum/Root/Panel/Sprite_Item/Sprite_OpenNumBg/BtnLeft");
                play.Do("click UI/UI_OpenBag_SelectNum/Root/Panel/Sprite_Item/OpenBtn");
                play.Until(() => Material(role, 224001).count == 1);
                play.Do("click " + Bag + "Tab_2");
                Select(play, "體力藥水");
                play.Do("click " + Bag + "Btns/Use");
                TipShown(play, "體力已滿");
                Assert.Equal(2, Material(role, 216001).count);
                string herbs = Select(play, "草藥");
                play.Do("click " + Bag + "Btns/BtnSale");
                play.WaitFor(Sell + "BtnSell");
                // Zero is refused with the code's tip, and the herb count stays at 11. The valid
                // count of 2 follows.
                play.Do("type " + Sell + "Count/Input 0");
                play.Do("click " + Sell + "BtnSell");
                TipShown(play, "數量不正確");
                Assert.Equal(11, Material(role, 209001).count);
                play.Do("type " + Sell + "Count/Input 2");
                play.Do("click " + Sell + "BtnSell");
                play.WaitFor(Ok);
                play.Do("click " + Ok);
                // 11 herbs less the 2 sold leaves 9 in the cell. Gold goes from 5300 to 5320,
                // which is 10 for each herb.
                play.Until(() => play.Label(herbs + "/Count") == "9");
                Assert.Equal(5320, role.Gold);

                // The gems' tab prices a level 5 gem by the level 4 gems it splits into.
                play.Do("click " + Bag + "Tab_4");
                Select(play, "5級攻擊寶石");
                // The check is that the client's log holds no line naming DisplaySellPrice once
                // the level 5 gem is selected.
                Assert.DoesNotContain("DisplaySellPrice", play.Log());

                // Two treasure maps: each is spent, walked to and dug, the hunt going on to the next, then ending.
                play.Do("click " + Bag + "Tab_0");
                Select(play, "藏寶圖");
                play.Do("click " + Bag + "Btns/Use");
                // The larger argument allows a longer wait here, because the hunt walks and digs
                // for both maps before the popup appears.
                play.WaitFor(Popup, 40);
                Assert.Equal("藏寶圖已用完，自動尋寶結束", play.Label(Popup));
                Assert.Null(Material(role, 218002));
                Assert.Equal(5720, role.Gold);
                // Gold rose from 5320 to 5720 over the two digs, and the herbs, 9 after the sale,
                // are back at 11 as the role's material reads it.
                Assert.Equal(11, Material(role, 209001).count);
            }
        }

        /// <summary>
        /// Covers a listing that is turned down, bought, taken down and taken back, then a bid on
        /// another role's auction. Alice's diamonds carry over between the steps: 557 after the
        /// sale, 457 after the bid.
        /// </summary>
        [Fact]
        public void ListingMovesBeastSoulsToTheBuyerAndABidHoldsDiamonds()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var alice = play.Server.State.Accounts["alice"].Roles[0];
                // This map button opens the trade screen; MainTab1 is its sell side.
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_210016");
                play.WaitFor(Trade + "MainTab1");
                play.Do("click " + Trade + "MainTab1");
                play.Do("click " + Trade + "Sell/Left/BtnSell");
                play.WaitFor(Goods + "Right/TabGrid/RightTab_2");
                play.Do("click " + Goods + "Right/TabGrid/RightTab_2");
                play.Do("click " + Goods + "Right/RightContent_2/List/Grid/Item_0");
                // Below the lowest price: the code's tip, nothing listed.
                play.Do("type " + Goods + "Left/GoodsInfo/UnitPrice/Input 5");
                play.Do("type " + Goods + "Left/GoodsInfo/Count/Input 2");
                play.Do("click " + Goods + "Left/GoodsInfo/BtnSell");
                TipShown(play, "價格不能低於最低價");
                // The tip alone is not enough: an empty server listing list shows nothing was sent
                // or kept.
                Assert.Empty(play.Server.State.Listings);
                play.Do("type " + Goods + "Left/GoodsInfo/UnitPrice/Input 30");
                play.Do("click " + Goods + "Left/GoodsInfo/BtnSell");
                play.WaitFor(Ok);
                play.Do("click " + Ok);
                // After the listing, the goods list is refreshed: the first cell's count drops
                // from 5 to 3 for the 2 souls listed, and the second cell still shows the other
                // soul.
                play.Until(() => play.Label(Goods + "Right/RightContent_2/List/Grid/Item_0/PropValue1") == "3");
                Assert.Equal("朱雀之魂", play.Label(Goods + "Right/RightContent_2/List/Grid/Item_1/PropValue0"));
                // Single also checks that exactly one listing exists. Its fields must match the
                // config id, amount and unit price typed into the form.
                var listing = play.Server.State.Listings.Single().Item;
                Assert.Equal(new[] { 204005, 2, 30 }, new[] { listing.cfg_id, listing.amount, listing.unit_price });

                // bob is a second client on the same server, so its requests go through the
                // server's protocol handling and not through alice's UI.
                using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
                {
                    // Another role finds the listing and buys it: the souls go to its bag, the price (less the
                    // tax) to the seller.
                    bob.Send(MsgIdEnum.MSG_SEARCH_TRADE_ITEM, new SearchTradeItemRequest { item_type = TradeItemType.TRADE_ITEM_MATERIAL,
                        filter1 = 204005, page_num = 1, page_size = 6, sort_type = TradeItemSortType.TRADE_ITEM_DESC,
                        sort_property_type = TradeItemSortPropertyType.TRADE_ITEM_PUBLISH_TIME });
                    // Single fails unless the search returns exactly alice's listing.
                    var found = bob.Read<SearchTradeItemResponse>(MsgIdEnum.MSG_SEARCH_TRADE_ITEM).item.Single();
                    bob.Send(MsgIdEnum.MSG_BUY_TRADE_ITEM, new BuyTradeItemRequest { item_id = found.id });
                    Assert.Equal(BuyTradeItemResponse.Result.OK, bob.Read<BuyTradeItemResponse>(MsgIdEnum.MSG_BUY_TRADE_ITEM).result);
                    var bobRole = play.Server.State.RoleById(bob.RoleId);
                    Assert.Equal(7, Material(bobRole, 204005).count);
                    Assert.Equal(440, bobRole.BlueDiamond);
                    // Bob's side is asserted at once, after his own response. Alice's credit is
                    // waited for, and 557 is what the seller holds once the sale and its tax are
                    // settled.
                    play.Until(() => alice.BlueDiamond == 557);
                    Assert.Equal(3, Material(alice, 204005).count);
                    Assert.Empty(play.Server.State.Listings);

                    // Alice lists one more; taking it down is refused until it has been on sale five minutes (the
                    // code's tip), then it comes down and back into the bag.
                    play.Do("click " + Goods + "Right/RightContent_2/List/Grid/Item_0");
                    play.Do("type " + Goods + "Left/GoodsInfo/UnitPrice/Input 30");
                    play.Do("type " + Goods + "Left/GoodsInfo/Count/Input 1");
                    play.Do("click " + Goods + "Left/GoodsInfo/BtnSell");
                    play.WaitFor(Ok);
                    play.Do("click " + Ok);
                    // The listing is confirmed on the server before the sell form is closed and
                    // the list below is used.
                    play.Until(() => play.Server.State.Listings.Count == 1);
                    play.Do("click " + Goods + "BtnClose");
                    string mine = Trade + "Sell/Right/List/Grid/Item_0";
                    play.WaitFor(mine);
                    play.Do("click " + mine);
                    // The first take-down comes right after listing, so the five-minute rule
                    // refuses it and the listing is still selling.
                    play.Do("click " + mine + "/Btns/BtnTakeDown_0");
                    TipShown(play, "上架5分鐘後才能下架");
                    var second = play.Server.State.Listings.Single().Item;
                    Assert.Equal(TradeItemStatus.TRADE_ITEM_SELLING, second.status);
                    // The time left is read now, so the later wait can tell when a refreshed list
                    // shows the older publish time.
                    var shownLeft = System.TimeSpan.Parse(play.Label(mine + "/PropValue3"));
                    // Ten minutes older (the client's clock, kept by its frames, may run behind the server's).
                    second.publish_time -= 600;
                    // Switching to another tab and back makes the client ask the server for its
                    // sell list again.
                    play.Do("click " + Trade + "MainTab0");
                    play.Do("click " + Trade + "MainTab1");
                    // The list comes again from the server before the listing is taken down.
                    play.Until(() => System.TimeSpan.TryParse(play.Label(mine + "/PropValue3") ?? "", out var left) && left <= shownLeft - System.TimeSpan.FromSeconds(600));
                    play.Do("click " + mine);
                    play.Do("click " + mine + "/Btns/BtnTakeDown_0");
                    // After the take-down the listing stays on the server as taken down until it
                    // is taken back. The take-back below empties the listings and returns the
                    // soul, leaving alice's count at 3.
                    play.Until(() => second.status == TradeItemStatus.TRADE_ITEM_TAKEN_DOWN);
                    play.Until(() => play.Label(mine + "/PropValue3") == "已下架");
                    play.Do("click " + mine);
                    play.Do("click " + mine + "/Btns/BtnTakeBack_0");
                    play.Until(() => play.Server.State.Listings.Count == 0);
                    Assert.Equal(3, Material(alice, 204005).count);

                    // Bob auctions his pet spirit; alice bids the start price, which her diamonds now hold.
                    int spirit = bobRole.Bag.pet_spirit.First(x => x.cfg_id == 51001).id;
                    // Start price 100. The request carries the spirit's own id from bob's bag
                    // along with its config id.
                    bob.Send(MsgIdEnum.MSG_SELL_TRADE_ITEM, new SellTradeItemRequest { item_id = spirit, cfg_id = 51001, count = 1, unit_price = 100, time = 12 });
                    bob.Read<SellTradeItemResponse>(MsgIdEnum.MSG_SELL_TRADE_ITEM);
                }
                // bob's client is disposed, but his auction stays listed on the server, so alice
                // can still find it under this menu.
                string menu = Trade + "Buy/Left/List/Table/Level1MenuItem_1";
                play.Do("click " + Trade + "MainTab0");
                play.Do("click " + menu);
                play.Do("click " + menu + "/Tween/Grid/Level2MenuItem_100");
                string buy = Trade + "Buy/Right/Content/RightContent_0/Grid/Item_0/Btns/BtnBuy_0";
                play.WaitFor(buy);
                play.Do("click " + buy);
                play.WaitFor("UI/UI_AuctionTips/Root/Panel/Auction");
                play.Do("click UI/UI_AuctionTips/Root/Panel/Auction");
                var auction = play.Server.State.Listings.Single().Item;
                // The bid window closing and a top bidder being set together show the bid's answer
                // has come back. 557 less the bid of 100 leaves alice 457.
                play.Until(() => !play.Shown("UI/UI_AuctionTips") && auction.maxPlayerId != 0);
                Assert.Equal(new[] { 100, alice.Id }, new[] { auction.maxPrice, auction.maxPlayerId });
                Assert.Equal(457, alice.BlueDiamond);
            }
        }

        /// <summary>
        /// Alice's bid window is opened before Carol bids, so it shows the old top price when alice
        /// confirms.
        /// </summary>
        [Fact]
        public void ABidOutrunByAnotherIsRaisedFromTheNewTopPrice()
        {
            using (var play = new Play())
            using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
            using (var carol = new Play.Client(play.Server, "carol", "Hero3"))
            {
                play.ToMap();
                var alice = play.Server.State.Accounts["alice"].Roles[0];
                // Bob auctions his pet spirit from 100; Alice opens its bid box.
                var bobRole = play.Server.State.RoleById(bob.RoleId);
                int spirit = bobRole.Bag.pet_spirit.First(x => x.cfg_id == 51001).id;
                bob.Send(MsgIdEnum.MSG_SELL_TRADE_ITEM, new SellTradeItemRequest { item_id = spirit, cfg_id = 51001, count = 1, unit_price = 100, time = 12 });
                bob.Read<SellTradeItemResponse>(MsgIdEnum.MSG_SELL_TRADE_ITEM);
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_210016");
                play.WaitFor(Trade + "MainTab0");
                play.Do("click " + Trade + "MainTab0");
                string menu = Trade + "Buy/Left/List/Table/Level1MenuItem_1";
                play.Do("click " + menu);
                play.Do("click " + menu + "/Tween/Grid/Level2MenuItem_100");
                string buy = Trade + "Buy/Right/Content/RightContent_0/Grid/Item_0/Btns/BtnBuy_0";
                play.WaitFor(buy);
                play.Do("click " + buy);
                const string Tips = "UI/UI_AuctionTips/Root/Panel/";
                play.WaitFor(Tips + "Auction");

                // Carol bids 150 meanwhile: Alice's 100 is refused with the listing as it is now, and one step up
                // goes from Carol's price (180), which the server takes.
                var auction = play.Server.State.Listings.Single().Item;
                carol.Send(MsgIdEnum.MSG_AUCTION_TRADE_ITEM, new AuctionTradeItemRequest { trade_id = auction.id, money = 150 });
                // A result of 0 is Carol's accepted bid; the listing's top bidder is now Carol at
                // 150.
                Assert.Equal(0, carol.Read<AuctionTradeItemResponse>(MsgIdEnum.MSG_AUCTION_TRADE_ITEM).result);
                play.Do("click " + Tips + "Auction");
                // The refused bid refreshes the window with the listing's current top price, 150.
                play.Until(() => play.Label(Tips + "Content/Now/Diamond/Num") == "150");
                Assert.Equal(carol.RoleId, auction.maxPlayerId);
                play.Do("click " + Tips + "Content/Self/Add");
                // One press of Add from Carol's 150 gives 180, so the step is taken from the new
                // top price and not from alice's 100.
                Assert.Equal("180", play.Label(Tips + "Content/Self/Diamond/Num"));
                play.Do("click " + Tips + "Auction");
                play.Until(() => !play.Shown("UI/UI_AuctionTips") && auction.maxPlayerId == alice.Id);
                Assert.Equal(180, auction.maxPrice);
                // The bid of 180 is held out of alice's diamonds, leaving 320.
                Assert.Equal(320, alice.BlueDiamond);
            }
        }

        /// <summary>
        /// One role carries on from shop to shop, so the egg shop starts from the diamonds left
        /// after the secret shop.
        /// </summary>
        [Fact]
        public void ShopsSellForTheirPriceAndEggsGiveFragments()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                // The secret shop: two offers bought, one for more gold than the role has (the buy-gold tip).
                string shop = "UI/UI_SecretShop/Root/Panel/bg02/ItmeBg0";
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002");
                play.WaitFor(More + "210026");
                play.Do("click " + More + "210026");
                play.WaitFor(shop + "1/Item/BtnBuy_1");
                play.Do("click " + shop + "1/Item/BtnBuy_1");
                play.Do("click " + shop + "2/Item/BtnBuy_2");
                play.Until(() => play.Label(shop + "2/Item/BtnBuy_2/Desc_GouMai") == "已購買");
                // The two offers together take 100 gold and 20 red diamonds: 5000 to 4900 and 300
                // to 280.
                Assert.Equal(new[] { 4900, 280 }, new[] { role.Gold, role.RedDiamond });
                Assert.Equal(10, Material(role, 209001).count);
                Assert.Equal(6, Material(role, 204005).count);
                play.Do("click " + shop + "6/Item/BtnBuy_6");
                play.WaitFor(Popup);
                // The sixth offer costs more gold than the 4900 left, so the popup appears and the
                // gold does not change. Btn_1 then dismisses it without going to buy gold.
                Assert.Equal("金幣不足，是否前往購買金幣？", play.Label(Popup));
                Assert.Equal(4900, role.Gold);
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_1");
                play.Do("click UI/UI_SecretShop/Root/Panel/BtnClose");
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002");
                play.WaitFor(More + "210027");

                // The egg shop: ten eggs for diamonds, then ten more than the diamonds left pay for (the code's
                // recharge tip, nothing opened), then the day's free egg.
                string egg = "UI/UI_ShopOpenEgg/Root/Panel/Group/";
                play.Do("click " + More + "210027");
                play.WaitFor(egg + "Btn_10");
                play.Do("click " + egg + "Btn_10");
                play.WaitFor("UI/UI_ShopOpenEgg_Result_10/Root/Panel/Grid/Item_9");
                // Ten eggs leave 50 blue diamonds and give 10 fragments. The second batch of ten
                // costs more than those 50, so it raises the recharge popup instead.
                Assert.Equal(50, role.BlueDiamond);
                Assert.Equal(10, Fragments(role));
                play.Do("click UI/UI_ShopOpenEgg_Result_10/Root/Panel/BtnClose");
                play.Do("click " + egg + "Btn_10");
                play.WaitFor(Popup);
                Assert.Equal("鑽石不足，是否前往充值？", play.Label(Popup));
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_1");
                play.Do("click " + egg + "Btn_1");
                // The free egg adds the eleventh fragment and takes no diamonds: blue stays at 50.
                play.Until(() => Fragments(role) == 11);
                Assert.Equal(50, role.BlueDiamond);
            }
        }

        [Fact]
        public void TonglingWithNoStonesLeftOffersTheQuickBuy()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                const string Quick = "UI/UI_CommonQuickBuy/Root/Panel/";
                const string Try = "UI/UI_BeastTongling/Root/Panel/Left/BtnTongling";
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_210020");
                play.WaitFor("UI/UI_Beast/Root/Panel/Right/Tongling/BtnTongling");
                play.Do("click UI/UI_Beast/Root/Panel/Right/Tongling/BtnTongling");
                play.WaitFor(Try);
                const string Progress = "UI/UI_BeastTongling/Root/Panel/Left/Circle/Percent";
                // The role starts with three stones, so the stone count is expected to fall 3 to
                // 2, 1 and 0 over the tries.
                for (int left = 2; left >= 0; left--)
                {
                    string before = play.Label(Progress);
                    play.Do("click " + Try);
                    play.Until(() => { lock (play.Server.State) return (Material(role, Handlers.Stone)?.count ?? 0) == left; });
                    // The code tries again only after the answer, which moves the progress.
                    play.Until(() => play.Label(Progress) != before);
                }
                // The fourth try finds no stone: the quick-buy window says how many are missing; its button (to the
                // shop, a Lua screen) closes it.
                play.Do("click " + Try);
                // The fourth try with no stone left opens the quick buy, which reports one stone
                // missing.
                play.Until(() => play.Label(Quick + "Content") == "通靈石不足1個");
                Assert.Equal("去完成", play.Label(Quick + "Btn/Label"));
                play.Do("click " + Quick + "Btn");
                play.Until(() => !play.Shown("UI/UI_CommonQuickBuy"));
            }
        }

        /// <summary>
        /// The purchases are serial: two buys leave 150 blue diamonds, and the third costs more
        /// than that.
        /// </summary>
        [Fact]
        public void FashionIsBoughtForDiamondsAndWornUntilTooFewAreLeft()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                const string Role = "UI/UI_PlayerInfo/Root/Panel/Panel/";
                const string Store = Role + "Right_FashionStore/";
                const string Item = Store + "List/Grid/Item_0/Button";
                const string Buy = "UI/UI_BuyFashion/Root/Panel/BuyInfo/Tab_0/Button";
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211001");
                play.WaitFor(Role + "Left/Equipments/Button_Fashion");
                play.Do("click " + Role + "Left/Equipments/Button_Fashion");
                // The weapon's slot opens first, then the clothes': each fashion is bought in the shop tab (its price
                // in blue diamonds) and worn from the owned tab.
                for (int n = 1; n <= 2; n++)
                {
                    // The first pass uses the slot the fashion screen opens on, the weapon. The
                    // second opens the clothes' slot through Icon_7.
                    if (n == 2) play.Do("click " + Role + "Left/Equipments/Icon_7");
                    play.WaitFor(Item);
                    play.Do("click " + Item);
                    play.WaitFor(Buy);
                    play.Do("click " + Buy);
                    play.WaitFor(Ok);
                    play.Do("click " + Ok);
                    // The count of owned fashion reaching n, with the buy window gone, shows the
                    // purchase is done before the owned tab is used.
                    play.Until(() => role.Bag.fashion.Count == n && !play.Shown("UI/UI_BuyFashion"));
                    play.Do("click " + Store + "Tabs/Tab_OP_0");
                    play.Do("click " + Item);
                    // Pass 1 must set the weapon and pass 2 the clothes, each to the id of the
                    // fashion bought last.
                    play.Until(() => (n == 1 ? role.FashionWeapon : role.FashionClothes) == role.Bag.fashion.Last().fashion_id);
                    play.Until(() => play.Label(Item + "/Label") == "卸下");
                }
                Assert.Equal(150, role.BlueDiamond);

                // The clothes again, for more than the diamonds left: the code's tip, nothing bought; the owned tab
                // shows them worn.
                play.Do("click " + Store + "Tabs/Tab_OP_1");
                play.Do("click " + Item);
                play.WaitFor(Buy);
                play.Do("click " + Buy);
                // The refusal comes from the client's own check: the fashion count stays at 2 and
                // the diamonds stay at 150.
                play.Until(() => play.Label("UI/UI_CommonTipsAuto/Root/Panel/Content") == "鑽石不足");
                Assert.Equal(2, role.Bag.fashion.Count);
                Assert.Equal(150, role.BlueDiamond);
                play.Do("click UI/UI_BuyFashion/Root/MaskBg");
                play.Do("click " + Store + "Tabs/Tab_OP_0");
                // Reopening the owned tab still shows the clothes bought earlier as worn.
                Assert.Equal("卸下", play.Label(Item + "/Label"));
            }
        }

        /// <summary>
        /// The market buys at full price in red diamonds and takes goods back at four fifths of the
        /// price.
        /// </summary>
        [Fact]
        public void MarketSellsForRedDiamondsAndBuysBackAtFourFifths()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_210016");
                play.WaitFor(Trade + "MainTab2");
                play.Do("click " + Trade + "MainTab2");
                string buy = Trade + "Market/Right/Content/RightContent_0/List/Grid/Item_1/Btns/BtnBuy_1";
                play.WaitFor(buy);
                play.Do("click " + buy);
                play.WaitFor("UI/UI_CommonBuyGoods/Root/Panel/BtnBuy");
                play.Do("type UI/UI_CommonBuyGoods/Root/Panel/Count/Input 2");
                play.Do("click UI/UI_CommonBuyGoods/Root/Panel/BtnBuy");
                // The offer's stock reads 8/10 after 2 are bought. Red diamonds go from 300 to
                // 180, which is 60 each.
                play.Until(() => play.Label(Trade + "Market/Right/Content/RightContent_0/List/Grid/Item_1/PropValue1") == "8/10");
                Assert.Equal(2, Material(role, 204006).count);
                Assert.Equal(180, role.RedDiamond);
                play.Do("click " + Trade + "BtnClose");

                // A beast soul of the bag sells to the market at four fifths of its price, in red diamonds.
                OpenBag(play, 2);
                Select(play, "火之獸魂");
                play.Do("click " + Bag + "Btns/BtnSale");
                play.WaitFor(Sell + "BtnSell");
                // The sale button shows 40 for each soul, four fifths of 50.
                Assert.Equal("40", play.Label(Bag + "Btns/BtnSale/Price/Label"));
                play.Do("type " + Sell + "Count/Input 2");
                play.Do("click " + Sell + "BtnSell");
                play.WaitFor(Ok);
                play.Do("click " + Ok);
                // Two souls at 40 bring 80, so red diamonds go from 180 to 260, and the role's
                // souls drop from 5 to 3.
                play.Until(() => role.RedDiamond == 260);
                Assert.Equal(3, Material(role, 204005).count);
            }
        }
    }
}
