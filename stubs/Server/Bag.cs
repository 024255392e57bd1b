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

        /// <summary>What the server knows of an item: the price it sells back for (0: it can't be sold), the money
        /// that price is in, what opening one gives (config id, count, ...) and the physical power one gives.</summary>
        public sealed class Goods
        {
            public int Price, Currency = Gold, Power;
            public int[] Gives = new int[0];
        }

        /// <summary>The items a new role starts with and what they are worth; the client's Material rows match.</summary>
        public static readonly Dictionary<int, Goods> Catalog = new Dictionary<int, Goods>
        {
            { 1008001, new Goods { Gives = new[] { 1009001, 2, Gold, 100 } } },   // starter gift
            { 1009001, new Goods { Price = 10 } },                               // herb
            { 1016001, new Goods { Power = 20 } },                               // energy potion
            { 1018001, new Goods() },                                            // treasure map
        };

        public partial class Role
        {
            public int Gold = 5000, BlueDiamond = 0, RedDiamond = 300;
            /// <summary>0 at the start, as the default GetPhysicalPowerInfo reply says.</summary>
            public int PhysicalPower;
            /// <summary>The bag: materials stack by config id, equipment and fashion are one item each.</summary>
            public readonly ItemBagDto Bag = Starter(1008001, 3, 1009001, 5, 1016001, 2, 1018001, 2);

            private static int nextItem = 500;

            private static ItemBagDto Starter(params int[] items)
            {
                var bag = new ItemBagDto();
                for (int i = 0; i < items.Length; i += 2)
                    bag.material.Add(new MaterialDto { id = NewItemId(), config_id = items[i], count = items[i + 1] });
                return bag;
            }

            public static int NewItemId() { return System.Threading.Interlocked.Increment(ref nextItem); }

            public MaterialDto Material(int cfgId) { return Bag.material.FirstOrDefault(m => m.config_id == cfgId); }

            public int Money(int type)
            {
                return type == State.Gold ? Gold : type == State.BlueDiamond ? BlueDiamond : type == State.RedDiamond ? RedDiamond : 0;
            }

            /// <summary>Adds money (attribute ids 3-5), materials (stacked), equipment or fashion, and notes it in
            /// the change that goes to the client.</summary>
            public void AddItem(int cfgId, int count, PlayerChangeDto change)
            {
                if (cfgId == State.Gold) change.new_gold = Gold += count;
                else if (cfgId == State.BlueDiamond) change.new_blue_diamond = BlueDiamond += count;
                else if (cfgId == State.RedDiamond) change.new_red_diamond = RedDiamond += count;
                else if (cfgId >= 1000000 && cfgId <= 1999999)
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

            /// <summary>Takes count of a material (by config id), or one piece of equipment or fashion (by item
            /// id), noting it in the change; false, and nothing taken, when the bag holds too few.</summary>
            public bool TakeItem(int cfgId, int count, PlayerChangeDto change, int id = 0)
            {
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

        [Answers(MsgIdEnum.MSG_GET_BAG)]
        private void GetBag(Session s, GetBagRequest req)
        {
            lock (state) Reply(s, MsgIdEnum.MSG_GET_BAG, new GetBagResponse { bag = s.Role.Bag });
        }

        // Opening a gift gives what it holds, a potion gives physical power; each of num items.
        [Answers(MsgIdEnum.MSG_USE_MATERIAL)]
        private void UseMaterial(Session s, UseMaterialRequest req)
        {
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
            }
            Reply(s, MsgIdEnum.MSG_USE_MATERIAL, new UseMaterialResponse());
            PushChange(s, MsgIdEnum.MSG_USE_MATERIAL, change);
        }

        // Sells count of an item back for its catalog price; what has no price is not bought.
        [Answers(MsgIdEnum.MSG_SELL_ITEM)]
        private void SellItem(Session s, SellItemRequest req)
        {
            var change = new PlayerChangeDto();
            lock (state)
            {
                State.Goods goods;
                if (!State.Catalog.TryGetValue(req.cfg_id, out goods) || goods.Price <= 0 || !s.Role.TakeItem(req.cfg_id, req.count, change, req.id))
                {
                    Console.WriteLine("[game] sell {0} x{1}: refused", req.cfg_id, req.count);
                    return;
                }
                s.Role.AddItem(goods.Currency, goods.Price * req.count, change);
            }
            Reply(s, MsgIdEnum.MSG_SELL_ITEM, new SellItemResponse());
            PushChange(s, MsgIdEnum.MSG_SELL_ITEM, change);
        }
    }
}
