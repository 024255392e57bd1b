// Stand-in for the game's servers: a role's bag, coins and diamonds, as the server keeps them, and the requests of
// the bag, the shops, fashion and the trade market on them. Other groups put items into the bag with
// Role.AddItem/TakeItem/Pay on a PlayerChangeDto and send it with PushChange: the client's bag and money follow
// that push (PUSH_PLAYER_CHANGE).
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace StandInServer
{
    public partial class State
    {
        /// <summary>Attribute ids of the money an item list or a price names (the client's QAttributeType).</summary>
        public const int Gold = 3, BlueDiamond = 4, RedDiamond = 5;

        /// <summary>What the server knows of an item: what opening one gives (config id, count, ...) and the physical
        /// power one gives.</summary>
        public sealed class Goods
        {
            public int Power;
            public int[] Gives = new int[0];
        }

        /// <summary>The items a new role starts with and what using them does; the client's Material rows match.</summary>
        public static readonly Dictionary<int, Goods> Catalog = new Dictionary<int, Goods>
        {
            { 208001, new Goods { Gives = new[] { 209001, 2, Gold, 100 } } },   // starter gift
            { 209001, new Goods() },                                            // herb
            { 216001, new Goods { Power = 20 } },                               // energy potion
            { 224001, new Goods() },                                            // fireworks: used, they are gone
            { 218002, new Goods { Gives = new[] { Gold, 200, 209001, 1 } } },   // treasure map: what digging finds
            { 222001, new Goods() },                                            // guild red packet (Guild.cs sends it)
        };

        public partial class Role
        {
            public int Gold = 5000, BlueDiamond = 500, RedDiamond = 300;
            public int PhysicalPower;
            /// <summary>The treasure map in use (its config id) until its treasure is dug up, 0 when none.</summary>
            public int TreasureMap;
            /// <summary>The bag: materials stack by config id, equipment and fashion are one item each.</summary>
            public readonly ItemBagDto Bag = Starter(new[] { 208001, 3, 209001, 5, 216001, 2, 218002, 2, 224001, 3, 204005, 5, 110001, 3 }, 51001);

            private static int nextItem = 500;

            /// <summary>A bag with these materials and combat items (config id, count, ...; the combat items offered in
            /// fights) and pet spirits.</summary>
            private static ItemBagDto Starter(int[] materials, params int[] spirits)
            {
                var bag = new ItemBagDto();
                for (int i = 0; i < materials.Length; i += 2)
                    if (CombatItem(materials[i])) bag.combat_item.Add(new CombatItemDto { id = NewItemId(), config_id = materials[i], count = materials[i + 1], is_common = true });
                    else bag.material.Add(new MaterialDto { id = NewItemId(), config_id = materials[i], count = materials[i + 1] });
                foreach (int cfg in spirits) bag.pet_spirit.Add(new PetSpiritDto { id = NewItemId(), cfg_id = cfg, potential = 10 });
                return bag;
            }

            public static int NewItemId() { return System.Threading.Interlocked.Increment(ref nextItem); }

            public MaterialDto Material(int cfgId) { return Bag.material.FirstOrDefault(m => m.config_id == cfgId); }

            /// <summary>Combat items (the client's QConfigRange) stack by config id, as materials do.</summary>
            private static bool CombatItem(int cfgId) { return cfgId >= 110001 && cfgId <= 119999; }

            /// <summary>Adds money (attribute ids 3-5), materials (stacked), equipment or fashion, and notes it in
            /// the change that goes to the client.</summary>
            public void AddItem(int cfgId, int count, PlayerChangeDto change)
            {
                if (cfgId == State.Gold) change.new_gold = Gold += count;
                else if (cfgId == State.BlueDiamond) change.new_blue_diamond = BlueDiamond += count;
                else if (cfgId == State.RedDiamond) change.new_red_diamond = RedDiamond += count;
                else if (cfgId >= 200001 && cfgId <= 299999)
                {
                    var m = Material(cfgId);
                    if (m != null)
                    {
                        m.count += count;
                        change.modified_material.Add(m);
                    }
                    else
                    {
                        m = new MaterialDto { id = NewItemId(), config_id = cfgId, count = count };
                        Bag.material.Add(m);
                        change.new_material.Add(m);
                    }
                }
                else if (cfgId >= 40001 && cfgId <= 49999)
                    for (int i = 0; i < count; i++)
                    {
                        var e = new EquipmentDto { id = NewItemId(), config_id = cfgId, type = cfgId / 1000 % 10 };
                        Bag.equipment.Add(e);
                        change.new_equipment.Add(e);
                    }
                else if (cfgId >= 90001 && cfgId <= 99999)
                    for (int i = 0; i < count; i++)
                    {
                        var f = new FashionDto { fashion_id = NewItemId(), fashion_cfg = cfgId };
                        Bag.fashion.Add(f);
                        change.new_fashion.Add(f);
                    }
                else Console.WriteLine("[game] item {0}: not kept in the bag", cfgId);
            }

            /// <summary>Takes count of a material or combat item (by config id), or one piece of equipment or fashion
            /// (by item id), noting it in the change; false, and nothing taken, when the bag holds too few.</summary>
            public bool TakeItem(int cfgId, int count, PlayerChangeDto change, int id = 0)
            {
                var c = CombatItem(cfgId) ? Bag.combat_item.FirstOrDefault(x => x.config_id == cfgId) : null;
                if (c != null)
                {
                    if (count <= 0 || c.count < count) return false;
                    c.count -= count;
                    if (c.count > 0) change.modified_combat_item.Add(c);
                    else
                    {
                        Bag.combat_item.Remove(c);
                        change.removed_item.Add(new RemovedItemDto { item_id = c.id, cfg_id = cfgId });
                    }
                    return true;
                }
                var m = Material(cfgId);
                if (m != null)
                {
                    if (count <= 0 || m.count < count) return false;
                    m.count -= count;
                    if (m.count > 0) change.modified_material.Add(m);
                    else
                    {
                        Bag.material.Remove(m);
                        change.removed_item.Add(new RemovedItemDto { item_id = m.id, cfg_id = cfgId });
                    }
                    return true;
                }
                var e = Bag.equipment.FirstOrDefault(x => x.id == id && !x.equipped);
                var f = Bag.fashion.FirstOrDefault(x => x.fashion_id == id);
                if (count != 1 || (e == null && f == null)) return false;
                if (e != null) Bag.equipment.Remove(e);
                else Bag.fashion.Remove(f);
                change.removed_item.Add(new RemovedItemDto { item_id = id, cfg_id = e != null ? e.config_id : f.fashion_cfg });
                return true;
            }

            /// <summary>Takes a price in gold, blue diamonds, or red diamonds (red first, then blue, as the client
            /// counts them); false, and nothing taken, when the role has too little.</summary>
            public bool Pay(int currency, int price, PlayerChangeDto change)
            {
                if (price < 0) return false;
                if (currency == State.Gold && Gold >= price) change.new_gold = Gold -= price;
                else if (currency == State.BlueDiamond && BlueDiamond >= price) change.new_blue_diamond = BlueDiamond -= price;
                else if (currency == State.RedDiamond && RedDiamond + BlueDiamond >= price)
                {
                    int red = Math.Min(RedDiamond, price);
                    change.new_red_diamond = RedDiamond -= red;
                    if (price > red) change.new_blue_diamond = BlueDiamond -= price - red;
                }
                else return false;
                return true;
            }
        }
    }

    public partial class Handlers
    {
        /// <summary>Sends what a request changed in a role's bag and money; the client's bag, money and result
        /// windows follow it. A null session (a role not online) gets nothing.</summary>
        private void PushChange(Session s, MsgIdEnum cause, PlayerChangeDto change)
        {
            if (s != null) Reply(s, MsgIdEnum.PUSH_PLAYER_CHANGE, new PlayerChangePush { msg_id = (int)cause, change = change });
        }

        // The VIP reply carries the role's diamonds, which the client takes as its balance.
        [Answers(MsgIdEnum.MSG_GET_VIP_INFO)]
        private void GetVipInfo(Session s, GetVipInfoRequest req)
        {
            var res = (GetVipInfoResponse)Msg.Empty(typeof(GetVipInfoResponse), 0, true);
            lock (state)
            {
                res.vip_info.current_blue_diamond = s.Role.BlueDiamond;
                res.vip_info.current_red_diamond = s.Role.RedDiamond;
                VipInfo(s.Role, res.vip_info);
            }
            Reply(s, MsgIdEnum.MSG_GET_VIP_INFO, res);
        }

        [Answers(MsgIdEnum.MSG_GET_BAG)]
        private void GetBag(Session s, GetBagRequest req)
        {
            lock (state) Reply(s, MsgIdEnum.MSG_GET_BAG, new GetBagResponse { bag = s.Role.Bag });
        }

        /// <summary>What using an item does beyond the bag, in the file of the group it belongs to.</summary>
        partial void Used(Session s, int cfgId, int num);

        // Opening a gift gives what it holds, a potion gives physical power, fireworks go up; each of num items (a title item: Totem.cs).
        [Answers(MsgIdEnum.MSG_USE_MATERIAL)]
        private void UseMaterial(Session s, UseMaterialRequest req)
        {
            if (UseTitleItem(s, req)) return;
            var change = new PlayerChangeDto();
            lock (state)
            {
                var role = s.Role;
                var m = role.Bag.material.FirstOrDefault(x => x.id == req.id);
                State.Goods goods;
                if (m == null || !State.Catalog.TryGetValue(m.config_id, out goods) || !role.TakeItem(m.config_id, req.num, change))
                {
                    Console.WriteLine("[game] use {0} x{1}: not in the bag", req.id, req.num);
                    return;
                }
                for (int i = 0; i < goods.Gives.Length; i += 2) role.AddItem(goods.Gives[i], goods.Gives[i + 1] * req.num, change);
                if (goods.Power > 0) change.new_physical_power = role.PhysicalPower += goods.Power * req.num;
                Used(s, m.config_id, req.num);
            }
            Reply(s, MsgIdEnum.MSG_USE_MATERIAL, new UseMaterialResponse());
            PushChange(s, MsgIdEnum.MSG_USE_MATERIAL, change);
        }

        // Sells count of an item back for the price of its row (Material, Equipment or CombatItem), in the money the
        // row's SoldType names (gold else); what has no price is not bought, and a refusal is the error push that the
        // client takes for this request.
        [Answers(MsgIdEnum.MSG_SELL_ITEM)]
        private void SellItem(Session s, SellItemRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var row = new[] { "Material", "Equipment", "CombatItem" }.Select(t => ConfigRows.Row(t, req.cfg_id)).FirstOrDefault(r => r != null);
                int price = row == null ? 0 : ConfigRows.Int(row.Value, "Price");
                if (price <= 0 || !s.Role.TakeItem(req.cfg_id, req.count, change, req.id))
                {
                    Console.WriteLine("[game] sell {0} x{1}: refused", req.cfg_id, req.count);
                    Reply(s, MsgIdEnum.PUSH_ERROR, new ErrorPush { error_id = (int)ErrorCodeEnum.CLIENT_ERROR, msg_id = (uint)MsgIdEnum.MSG_SELL_ITEM, err_info = "無法出售" });
                    return;
                }
                int money = ConfigRows.Int(row.Value, "SoldType");
                s.Role.AddItem(money > 0 ? money : State.Gold, price * req.count, change);
            }
            Reply(s, MsgIdEnum.MSG_SELL_ITEM, new SellItemResponse());
            PushChange(s, MsgIdEnum.MSG_SELL_ITEM, change);
        }

        /// <summary>The treasure event (its TreasureEvent row: where the treasure lies) a map of each kind leads to.</summary>
        private static readonly Dictionary<int, int> TreasureEvents = new Dictionary<int, int> { { 218002, 1 } };

        // Using a map spends it and says where its treasure lies; the client walks there and digs (6105).
        [Answers(MsgIdEnum.MSG_USE_TREASURE_MAP)]
        private void UseTreasureMap(Session s, UseTreasureMapRequest req)
        {
            var change = new PlayerChangeDto();
            int eventId;
            lock (state)
            {
                if (!TreasureEvents.TryGetValue(req.cfg_id, out eventId) || !s.Role.TakeItem(req.cfg_id, 1, change))
                {
                    Console.WriteLine("[game] treasure map {0}: none in the bag", req.cfg_id);
                    return;
                }
                s.Role.TreasureMap = req.cfg_id;
            }
            Reply(s, MsgIdEnum.MSG_USE_TREASURE_MAP, new UseTreasureMapResponse { event_id = eventId });
            PushChange(s, MsgIdEnum.MSG_USE_TREASURE_MAP, change);
        }

        // Digging gives the treasure of the map in use, once; type 1 (a treasure found) lets the client go on with its
        // next map, or end the hunt when it has none.
        [Answers(MsgIdEnum.MSG_TRIGGER_TREASURE_MAP)]
        private void TriggerTreasureMap(Session s, TriggerTreasureMapRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                if (s.Role.TreasureMap == 0 || s.Role.TreasureMap != req.cfg_id)
                {
                    Console.WriteLine("[game] dig {0}: no map in use", req.cfg_id);
                    return;
                }
                s.Role.TreasureMap = 0;
                int[] gives = State.Catalog[req.cfg_id].Gives;
                for (int i = 0; i < gives.Length; i += 2) s.Role.AddItem(gives[i], gives[i + 1], change);
            }
            Reply(s, MsgIdEnum.MSG_TRIGGER_TREASURE_MAP, new TriggerTreasureMapResponse { type = 1 });
            PushChange(s, MsgIdEnum.MSG_TRIGGER_TREASURE_MAP, change);
        }
    }

    // The trade market: listings shared between roles (a fixed price, or an auction with bids held until it ends),
    // and the system market with its prices.
    public partial class State
    {
        /// <summary>One listing: the role that listed it and what the client sees of it (a count of a material,
        /// or a pet spirit; an auction has a start price in maxPrice and its end time).</summary>
        public sealed class Listing
        {
            public int Seller;
            public TradeItemDto Item;
        }

        public readonly List<Listing> Listings = new List<Listing>();
        private int nextListing = 900;

        public int NewListingId() { return ++nextListing; }

        /// <summary>The share of a sale the market keeps (the client shows it from its Misc row 250001).</summary>
        public const double TradeTax = 0.05;

        /// <summary>The system market: its goods and their prices in red diamonds (old price, price now).</summary>
        public static readonly Dictionary<int, int[]> Market = new Dictionary<int, int[]>
        {
            { 204005, new[] { 50, 50 } },
            { 204006, new[] { 80, 60 } },
        };

        public partial class Role
        {
            /// <summary>What the role bought from the system market today, by config id.</summary>
            public readonly Dictionary<int, int> MarketBought = new Dictionary<int, int>();
        }
    }

    public partial class Handlers
    {
        private static int Now() { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

        /// <summary>Moves a listing's goods to a role's bag, noting it in the change.</summary>
        private static void GiveListed(State.Role role, TradeItemDto item, PlayerChangeDto change)
        {
            if (item.pet_spirit == null) role.AddItem(item.cfg_id, item.amount, change);
            else
            {
                item.pet_spirit.is_equipped = false;
                role.Bag.pet_spirit.Add(item.pet_spirit);
                change.new_pet_spirit.Add(item.pet_spirit);
            }
        }

        /// <summary>Pays a role (online or not) and tells it; the item and money moved by a trade go straight to the
        /// bags and purses.</summary>
        private void PayRole(int roleId, int currency, int amount, MsgIdEnum cause)
        {
            var change = new PlayerChangeDto();
            var role = state.RoleById(roleId);
            if (role == null) return;
            role.AddItem(currency, amount, change);
            PushChange(OnlineRole("game", roleId), cause, change);
        }

        /// <summary>Ends the auctions whose time is up: the highest bid buys (its diamonds, held since the bid, go to
        /// the seller less the tax), one with no bid is taken down for its seller.</summary>
        private void SettleAuctions()
        {
            var ended = new List<State.Listing>();
            lock (state)
                foreach (var l in state.Listings)
                    if (l.Item.maxPrice > 0 && l.Item.status == TradeItemStatus.TRADE_ITEM_SELLING && Now() >= l.Item.end_time)
                        ended.Add(l);
            foreach (var l in ended)
            {
                int winner;
                lock (state)
                {
                    winner = l.Item.maxPlayerId;
                    if (winner == 0) { l.Item.status = TradeItemStatus.TRADE_ITEM_TAKEN_DOWN; continue; }
                    state.Listings.Remove(l);
                }
                var change = new PlayerChangeDto();
                var role = state.RoleById(winner);
                lock (state) GiveListed(role, l.Item, change);
                PushChange(OnlineRole("game", winner), MsgIdEnum.MSG_AUCTION_TRADE_ITEM, change);
                PayRole(l.Seller, State.BlueDiamond, (int)(l.Item.maxPrice * (1 - State.TradeTax)), MsgIdEnum.MSG_AUCTION_TRADE_ITEM);
            }
        }

        [Answers(MsgIdEnum.MSG_GET_MY_TRADE_INFO)]
        private void GetMyTradeInfo(Session s, GetMyTradeInfoRequest req)
        {
            SettleAuctions();
            var res = new GetMyTradeInfoResponse { broadcast_cd = BroadcastCd(s.Role) };
            lock (state) res.item.AddRange(state.Listings.Where(l => l.Seller == s.Role.Id).Select(l => l.Item));
            Reply(s, MsgIdEnum.MSG_GET_MY_TRADE_INFO, res);
        }

        // Lists a count of a material (by config id) or a pet spirit (by id) at a unit price; with a time in hours
        // it is an auction that starts at that price.
        [Answers(MsgIdEnum.MSG_SELL_TRADE_ITEM)]
        private void SellTradeItem(Session s, SellTradeItemRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var role = s.Role;
                var item = new TradeItemDto
                {
                    id = state.NewListingId(), cfg_id = req.cfg_id, amount = req.count, unit_price = req.unit_price,
                    publish_time = Now(), status = TradeItemStatus.TRADE_ITEM_SELLING,
                };
                if (req.time > 0)
                {
                    item.auction_hour = req.time;
                    item.end_time = item.publish_time + req.time * 3600;
                    item.maxPrice = req.unit_price * req.count;
                }
                var spirit = role.Bag.pet_spirit.FirstOrDefault(x => x.id == req.item_id && !x.is_equipped);
                bool taken;
                if (spirit != null && req.count == 1)
                {
                    role.Bag.pet_spirit.Remove(spirit);
                    change.removed_item.Add(new RemovedItemDto { item_id = spirit.id, cfg_id = spirit.cfg_id });
                    item.pet_spirit = spirit;
                    taken = true;
                }
                else taken = req.cfg_id >= 200001 && req.cfg_id <= 299999 && role.TakeItem(req.cfg_id, req.count, change);
                if (!taken || req.unit_price <= 0)
                {
                    Console.WriteLine("[game] list {0} x{1}: not in the bag", req.cfg_id, req.count);
                    return;
                }
                state.Listings.Add(new State.Listing { Seller = role.Id, Item = item });
            }
            // The bag changes first: the reply makes the client list what it can sell again.
            PushChange(s, MsgIdEnum.MSG_SELL_TRADE_ITEM, change);
            Reply(s, MsgIdEnum.MSG_SELL_TRADE_ITEM, new SellTradeItemResponse());
        }

        // Listings of one kind on sale: filter1 is the page (100: the auctions; for materials, the config id; for
        // pet spirits, the kind, a spirit's thousands digit), sorted by price or by time, one page of them.
        [Answers(MsgIdEnum.MSG_SEARCH_TRADE_ITEM)]
        private void SearchTradeItem(Session s, SearchTradeItemRequest req)
        {
            SettleAuctions();
            var res = new SearchTradeItemResponse { item_type = (int)req.item_type };
            lock (state)
            {
                IEnumerable<TradeItemDto> found = state.Listings.Select(l => l.Item).Where(i => i.status == TradeItemStatus.TRADE_ITEM_SELLING
                    && TradeKind(i) == req.item_type && (req.filter1 == 100 ? i.maxPrice > 0
                        : i.maxPrice == 0 && (req.item_type == TradeItemType.TRADE_ITEM_MATERIAL ? i.cfg_id == req.filter1 : i.cfg_id / 1000 % 10 == req.filter1)));
                Func<TradeItemDto, int> key = req.sort_property_type == TradeItemSortPropertyType.TRADE_ITEM_UNIT_PRICE
                    ? (Func<TradeItemDto, int>)(i => i.maxPrice > 0 ? i.maxPrice : i.unit_price) : i => i.publish_time;
                found = req.sort_type == TradeItemSortType.TRADE_ITEM_ASC ? found.OrderBy(key) : found.OrderByDescending(key);
                int size = req.page_size > 0 ? req.page_size : 6;
                res.item.AddRange(found.Skip(Math.Max(0, req.page_num - 1) * size).Take(size));
            }
            Reply(s, MsgIdEnum.MSG_SEARCH_TRADE_ITEM, res);
        }

        private static TradeItemType TradeKind(TradeItemDto i)
        {
            return i.pet_spirit != null ? TradeItemType.TRADE_ITEM_PET_SPIRIT : TradeItemType.TRADE_ITEM_MATERIAL;
        }

        // Buys a fixed-price listing: the buyer's blue diamonds pay, the goods go to the buyer's bag and the price,
        // less the tax, to the seller.
        [Answers(MsgIdEnum.MSG_BUY_TRADE_ITEM)]
        private void BuyTradeItem(Session s, BuyTradeItemRequest req)
        {
            var change = new PlayerChangeDto();
            State.Listing l;
            int price = 0;
            lock (state)
            {
                l = state.Listings.FirstOrDefault(x => x.Item.id == req.item_id);
                if (l == null || l.Item.status != TradeItemStatus.TRADE_ITEM_SELLING || l.Item.maxPrice > 0)
                {
                    Reply(s, MsgIdEnum.MSG_BUY_TRADE_ITEM, new BuyTradeItemResponse { result = BuyTradeItemResponse.Result.HAS_SOLD });
                    return;
                }
                price = l.Item.amount * l.Item.unit_price;
                if (!s.Role.Pay(State.BlueDiamond, price, change))
                {
                    Console.WriteLine("[game] buy listing {0}: {1} blue diamonds short", req.item_id, price);
                    return;
                }
                state.Listings.Remove(l);
                GiveListed(s.Role, l.Item, change);
            }
            Reply(s, MsgIdEnum.MSG_BUY_TRADE_ITEM, new BuyTradeItemResponse { result = BuyTradeItemResponse.Result.OK });
            PushChange(s, MsgIdEnum.MSG_BUY_TRADE_ITEM, change);
            PayRole(l.Seller, State.BlueDiamond, (int)(price * (1 - State.TradeTax)), MsgIdEnum.MSG_BUY_TRADE_ITEM);
            var seller = state.RoleById(l.Seller);
            Console.WriteLine("[game] {0} buys {1} x{2} from {3} for {4}; {3} has {5} blue diamonds", s.Role.Name, l.Item.cfg_id, l.Item.amount, seller.Name, price, seller.BlueDiamond);
        }

        // Takes one's own listing off sale (result 0); an auction that has a bid can't be (result 1).
        [Answers(MsgIdEnum.MSG_TAKE_DOWN_TRADE_ITEM)]
        private void TakeDownTradeItem(Session s, TakeDownTradeItemRequest req)
        {
            int result = 2;
            lock (state)
            {
                var l = state.Listings.FirstOrDefault(x => x.Item.id == req.item_id && x.Seller == s.Role.Id);
                if (l != null && l.Item.status == TradeItemStatus.TRADE_ITEM_SELLING)
                {
                    result = l.Item.maxPlayerId != 0 ? 1 : 0;
                    if (result == 0) l.Item.status = TradeItemStatus.TRADE_ITEM_TAKEN_DOWN;
                }
            }
            Reply(s, MsgIdEnum.MSG_TAKE_DOWN_TRADE_ITEM, new TakeDownTradeItemResponse { result = result });
        }

        // Puts a taken-down listing on sale again, from now (an auction for its hours again).
        [Answers(MsgIdEnum.MSG_RESELL_TRADE_ITEM)]
        private void ResellTradeItem(Session s, ResellTradeItemRequest req)
        {
            bool ok;
            lock (state)
            {
                var l = state.Listings.FirstOrDefault(x => x.Item.id == req.item_id && x.Seller == s.Role.Id);
                ok = l != null && l.Item.status == TradeItemStatus.TRADE_ITEM_TAKEN_DOWN;
                if (ok)
                {
                    l.Item.status = TradeItemStatus.TRADE_ITEM_SELLING;
                    l.Item.publish_time = Now();
                    if (l.Item.maxPrice > 0) l.Item.end_time = l.Item.publish_time + l.Item.auction_hour * 3600;
                }
            }
            Reply(s, MsgIdEnum.MSG_RESELL_TRADE_ITEM, new ResellTradeItemResponse { ok = ok });
        }

        // Takes a taken-down listing back into the bag.
        [Answers(MsgIdEnum.MSG_TAKE_BACK_TRADE_ITEM)]
        private void TakeBackTradeItem(Session s, TakeBackTradeItemRequest req)
        {
            var change = new PlayerChangeDto();
            bool ok;
            lock (state)
            {
                var l = state.Listings.FirstOrDefault(x => x.Item.id == req.item_id && x.Seller == s.Role.Id);
                ok = l != null && l.Item.status == TradeItemStatus.TRADE_ITEM_TAKEN_DOWN;
                if (ok)
                {
                    state.Listings.Remove(l);
                    GiveListed(s.Role, l.Item, change);
                }
            }
            Reply(s, MsgIdEnum.MSG_TAKE_BACK_TRADE_ITEM, new TakeBackTradeItemResponse { ok = ok });
            if (ok) PushChange(s, MsgIdEnum.MSG_TAKE_BACK_TRADE_ITEM, change);
        }

        // A bid holds the bidder's blue diamonds and gives the last bidder's back; it must reach the start price, or a
        // tenth over the last bid (result 3, with the listing as it is now); result 2 when the auction is over.
        [Answers(MsgIdEnum.MSG_AUCTION_TRADE_ITEM)]
        private void AuctionTradeItem(Session s, AuctionTradeItemRequest req)
        {
            SettleAuctions();
            var change = new PlayerChangeDto();
            int result, outbid = 0, refund = 0;
            TradeItemDto item = null;
            lock (state)
            {
                var l = state.Listings.FirstOrDefault(x => x.Item.id == req.trade_id);
                item = l?.Item;
                if (l == null || l.Item.maxPrice == 0 || l.Item.status != TradeItemStatus.TRADE_ITEM_SELLING) result = 2;
                else if (l.Seller == s.Role.Id || req.money < (item.maxPlayerId == 0 ? item.maxPrice : (int)Math.Ceiling(item.maxPrice * 1.1))) result = 3;
                else if (!s.Role.Pay(State.BlueDiamond, req.money, change)) result = 4;
                else
                {
                    outbid = item.maxPlayerId;
                    refund = item.maxPrice;
                    item.maxPrice = req.money;
                    item.maxPlayerId = s.Role.Id;
                    item.has_pay = true;
                    result = 0;
                }
            }
            Reply(s, MsgIdEnum.MSG_AUCTION_TRADE_ITEM, new AuctionTradeItemResponse { result = result, item = item });
            if (result == 0)
            {
                Console.WriteLine("[game] {0} bids {1} on listing {2}", s.Role.Name, req.money, req.trade_id);
                PushChange(s, MsgIdEnum.MSG_AUCTION_TRADE_ITEM, change);
                if (outbid != 0) PayRole(outbid, State.BlueDiamond, refund, MsgIdEnum.MSG_AUCTION_TRADE_ITEM);
            }
        }

        [Answers(MsgIdEnum.MSG_GET_MARKET_INFO)]
        private void GetMarketInfo(Session s, GetMarketInfoRequest req)
        {
            var info = new MarketInfoDto();
            lock (state)
                foreach (var m in State.Market)
                {
                    int bought;
                    s.Role.MarketBought.TryGetValue(m.Key, out bought);
                    info.item.Add(new MarketItemDto { cfg_id = m.Key, old_price = m.Value[0], price = m.Value[1], has_buy_count_today = bought });
                }
            Reply(s, MsgIdEnum.MSG_GET_MARKET_INFO, new GetMarketInfoResponse { market_info = info });
        }

        // Buys goods of the system market for red diamonds (blue ones make up what red ones lack).
        [Answers(MsgIdEnum.MSG_BUY_FROM_MARKET)]
        private void BuyFromMarket(Session s, BuyFromMarketRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                int[] price;
                if (req.count <= 0 || !State.Market.TryGetValue(req.cfg_id, out price) || !s.Role.Pay(State.RedDiamond, price[1] * req.count, change))
                {
                    Console.WriteLine("[game] market buy {0} x{1}: refused", req.cfg_id, req.count);
                    return;
                }
                s.Role.AddItem(req.cfg_id, req.count, change);
                int bought;
                s.Role.MarketBought.TryGetValue(req.cfg_id, out bought);
                s.Role.MarketBought[req.cfg_id] = bought + req.count;
            }
            Reply(s, MsgIdEnum.MSG_BUY_FROM_MARKET, new BuyFromMarketResponse());
            PushChange(s, MsgIdEnum.MSG_BUY_FROM_MARKET, change);
        }

        // Sells goods to the system market at four fifths of its price now, in red diamonds.
        [Answers(MsgIdEnum.MSG_SELL_TO_MARKET)]
        private void SellToMarket(Session s, SellToMarketRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                int[] price;
                if (!State.Market.TryGetValue(req.cfg_id, out price) || !s.Role.TakeItem(req.cfg_id, req.count, change))
                {
                    Console.WriteLine("[game] sell {0} x{1} to the market: refused", req.cfg_id, req.count);
                    return;
                }
                s.Role.AddItem(State.RedDiamond, (int)(price[1] * 0.8f) * req.count, change);
            }
            Reply(s, MsgIdEnum.MSG_SELL_TO_MARKET, new SellToMarketResponse());
            PushChange(s, MsgIdEnum.MSG_SELL_TO_MARKET, change);
        }
    }

    // The secret shop: each role's six offers from its goods, bought once each; a refresh brings the next ones.
    public partial class State
    {
        /// <summary>An offer of the secret shop (its MysteryShopItem row): what it gives, for how much of which
        /// money.</summary>
        public sealed class Offer
        {
            public int Item, Count, Currency, Price;
        }

        public static readonly Dictionary<int, Offer> SecretShop = new Dictionary<int, Offer>
        {
            { 1, new Offer { Item = 209001, Count = 5, Currency = Gold, Price = 100 } },
            { 2, new Offer { Item = 204005, Count = 1, Currency = RedDiamond, Price = 20 } },
            { 3, new Offer { Item = 216001, Count = 1, Currency = Gold, Price = 500 } },
            { 4, new Offer { Item = 218002, Count = 1, Currency = RedDiamond, Price = 30 } },
            { 5, new Offer { Item = 208001, Count = 1, Currency = BlueDiamond, Price = 50 } },
            { 6, new Offer { Item = 204006, Count = 1, Currency = Gold, Price = 50000 } },
            { 7, new Offer { Item = 209001, Count = 10, Currency = Gold, Price = 180 } },
            { 8, new Offer { Item = 216001, Count = 2, Currency = Gold, Price = 900 } },
        };

        /// <summary>What a refresh of the secret shop costs, in red diamonds (the client shows its Misc row 180009).</summary>
        public const int SecretShopRefresh = 20;

        /// <summary>The ticket that refreshes the secret shop instead (the client's Misc row 180010).</summary>
        public const int RefreshTicket = 209901;

        public partial class Role
        {
            /// <summary>The secret shop's offers now (their ids) and whether each was bought.</summary>
            public readonly List<ShopItemDto> SecretOffers = Enumerable.Range(1, 6).Select(i => new ShopItemDto { cfg_id = i }).ToList();
        }
    }

    public partial class Handlers
    {
        [Answers(MsgIdEnum.MSG_GET_MYSTERY_SHOP_INFO)]
        private void GetMysteryShopInfo(Session s, GetMysteryShopInfoRequest req)
        {
            var res = new GetMysteryShopInfoResponse();
            lock (state) res.shop_item_dto.AddRange(s.Role.SecretOffers);
            Reply(s, MsgIdEnum.MSG_GET_MYSTERY_SHOP_INFO, res);
        }

        // Buys an offer once: its price leaves, its goods arrive in the bag.
        [Answers(MsgIdEnum.MSG_BUY_MYSTERY_ITEM)]
        private void BuyMysteryItem(Session s, BuyMysteryItemRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var offer = s.Role.SecretOffers.FirstOrDefault(o => o.cfg_id == req.config_id && o.buy_count == 0);
                State.Offer goods;
                if (offer == null || !State.SecretShop.TryGetValue(offer.cfg_id, out goods) || !s.Role.Pay(goods.Currency, goods.Price, change))
                {
                    Console.WriteLine("[game] secret shop {0}: not bought", req.config_id);
                    return;
                }
                offer.buy_count = 1;
                s.Role.AddItem(goods.Item, goods.Count, change);
            }
            Reply(s, MsgIdEnum.MSG_BUY_MYSTERY_ITEM, new BuyMysteryItemResponse { config_id = req.config_id });
            PushChange(s, MsgIdEnum.MSG_BUY_MYSTERY_ITEM, change);
        }

        // A refresh, paid with red diamonds (blue ones make up the rest) or one of the refresh tickets the client
        // names, brings the next six offers.
        [Answers(MsgIdEnum.MSG_REFRESH_MYSTERY_SHOP)]
        private void RefreshMysteryShop(Session s, RefreshMysteryShopRequest req)
        {
            var change = new PlayerChangeDto();
            var res = new RefreshMysteryShopResponse();
            lock (state)
            {
                bool paid = req.spend_type == SpendType.SPEND_MATERIAL ? s.Role.TakeItem(State.RefreshTicket, 1, change)
                    : s.Role.Pay(State.RedDiamond, State.SecretShopRefresh, change);
                if (!paid)
                {
                    Console.WriteLine("[game] secret shop refresh: not paid");
                    return;
                }
                int first = s.Role.SecretOffers[0].cfg_id;
                for (int i = 0; i < s.Role.SecretOffers.Count; i++)
                    s.Role.SecretOffers[i] = new ShopItemDto { cfg_id = (first - 1 + 6 + i) % State.SecretShop.Count + 1 };
                res.shop_item_dto.AddRange(s.Role.SecretOffers);
            }
            PushChange(s, MsgIdEnum.MSG_REFRESH_MYSTERY_SHOP, change);
            Reply(s, MsgIdEnum.MSG_REFRESH_MYSTERY_SHOP, res);
        }
    }

    // The egg shop: each egg gives a pet fragment; one egg a day is free, others cost blue diamonds.
    public partial class State
    {
        /// <summary>The blue diamonds one egg and ten eggs cost (the client shows its Misc rows 200003, 200004).</summary>
        public static readonly Dictionary<int, int> EggPrice = new Dictionary<int, int> { { 1, 100 }, { 10, 450 } };

        /// <summary>What eggs hold: fragments of pets (their Material rows name the pet).</summary>
        public static readonly int[] EggFragments = { 214101, 214102, 214103 };

        public const int FreeEggWait = 86400;

        public partial class Role
        {
            /// <summary>When the next free egg may be opened (Unix seconds); a new role has one now.</summary>
            public int FreeEggAt;
        }

        private readonly Random eggs = new Random();

        public int RandomEggFragment() { lock (eggs) return EggFragments[eggs.Next(EggFragments.Length)]; }
    }

    public partial class Handlers
    {
        // left_time: seconds until the free egg (0: now).
        [Answers(MsgIdEnum.MSG_GET_FREE_CAPSULE_TOYS_INFO)]
        private void GetFreeCapsuleToysInfo(Session s, GetFreeCapsuleToysInfoRequest req)
        {
            int left;
            lock (state) left = Math.Max(0, s.Role.FreeEggAt - Now());
            Reply(s, MsgIdEnum.MSG_GET_FREE_CAPSULE_TOYS_INFO, new GetFreeCapsuleToysInfoResponse { left_time = left });
        }

        // Opens one egg (free once a day, or paid) or ten (paid): the price leaves, a fragment an egg arrives.
        [Answers(MsgIdEnum.MSG_OPEN_CAPSULE_TOYS)]
        private void OpenCapsuleToys(Session s, OpenCapsuleToysRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var role = s.Role;
                int price;
                bool free = req.spend_type == SpendType.SPEND_FREE && req.open_type == 1 && role.FreeEggAt <= Now();
                if (!State.EggPrice.TryGetValue(req.open_type, out price) || !(free || role.Pay(State.BlueDiamond, price, change)))
                {
                    Console.WriteLine("[game] open {0} eggs: not paid", req.open_type);
                    return;
                }
                if (free) role.FreeEggAt = Now() + State.FreeEggWait;
                for (int i = 0; i < req.open_type; i++) role.AddItem(state.RandomEggFragment(), 1, change);
            }
            Reply(s, MsgIdEnum.MSG_OPEN_CAPSULE_TOYS, new OpenCapsuleToysResponse());
            PushChange(s, MsgIdEnum.MSG_OPEN_CAPSULE_TOYS, change);
        }
    }

    // Fashion: bought for diamonds by its price row, then worn or taken off (clothes and weapons, one of each). What
    // the role wears is its look, which the role's PlayerDto carries.
    public partial class State
    {
        /// <summary>A fashion price row (FashionPrice): which fashion it buys (its Fashion row, and whether that is
        /// clothes, 2, or a weapon, 1), and its cost in which diamonds.</summary>
        public sealed class FashionPrice
        {
            public int Fashion, Kind, Currency = BlueDiamond, Price;
        }

        public static readonly Dictionary<int, FashionPrice> FashionPrices = new Dictionary<int, FashionPrice>
        {
            { 90101, new FashionPrice { Fashion = 1, Kind = 2, Price = 200 } },
            { 90201, new FashionPrice { Fashion = 2, Kind = 1, Price = 150 } },
        };

        public partial class Role
        {
            /// <summary>The fashion worn (item ids; 0: none).</summary>
            public int FashionClothes, FashionWeapon;
        }
    }

    public partial class Handlers
    {
        [Answers(MsgIdEnum.MSG_BUY_FASHION_ITEM)]
        private void BuyFashionItem(Session s, BuyFashionItemRequest req)
        {
            var change = new PlayerChangeDto();
            BuyFashionResult result;
            lock (state)
            {
                State.FashionPrice price;
                if (!State.FashionPrices.TryGetValue(req.fashion_price_id, out price) || price.Fashion != req.fashion_id) result = BuyFashionResult.FASHION_NOT_MATCH;
                else if (!s.Role.Pay(price.Currency, price.Price, change)) result = BuyFashionResult.DIAMOND_NO_ENOUGH;
                else
                {
                    s.Role.AddItem(req.fashion_price_id, 1, change);
                    result = BuyFashionResult.BUY_FASHION_SUCCESS;
                }
            }
            if (result == BuyFashionResult.BUY_FASHION_SUCCESS) PushChange(s, MsgIdEnum.MSG_BUY_FASHION_ITEM, change);
            Reply(s, MsgIdEnum.MSG_BUY_FASHION_ITEM, new BuyFashionItemResponse { result = result });
        }

        [Answers(MsgIdEnum.MSG_EQUIP_FASHION)]
        private void EquipFashion(Session s, EquipFashionRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                var role = s.Role;
                var f = role.Bag.fashion.FirstOrDefault(x => x.fashion_id == req.fashion_id);
                State.FashionPrice price;
                if (f == null || !State.FashionPrices.TryGetValue(f.fashion_cfg, out price))
                {
                    Console.WriteLine("[game] wear fashion {0}: not in the bag", req.fashion_id);
                    return;
                }
                int worn = req.equip ? f.fashion_id : 0;
                if (price.Kind == 2) role.FashionClothes = worn;
                else role.FashionWeapon = worn;
                // A fashion worn is in use from then on, as a wing is (Totem.cs); the bag's push refreshes its list.
                if (req.equip) f.use_state = 1;
                change.modified_fashion.Add(f);
                Console.WriteLine("[game] {0} {1} fashion {2}", role.Name, req.equip ? "wears" : "takes off", f.fashion_cfg);
            }
            Reply(s, MsgIdEnum.MSG_EQUIP_FASHION, new EquipFashionResponse { fashion_id = req.fashion_id });
            PushChange(s, MsgIdEnum.MSG_EQUIP_FASHION, change);
        }
    }
}
