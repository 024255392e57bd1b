// Stand-in for the game's servers: the battle's barrage (a line sent in a fight goes to the roles in that fight) and
// the depot's next cell bought for gold (the quick buy of kind QUICKLY_BUY_NPC_BUG).
using System;
using System.Linq;
using ProtoBuf;

namespace StandInServer
{
    public partial class Handlers
    {
        /// <summary>Whether a role fights in a fight that is not over.</summary>
        private static bool Fights(State.Fight f, int roleId)
        {
            return f != null && !f.Over && f.All.Any(c => c.Type == 1 && c.PlayerId == roleId);
        }

        /// <summary>A line sent in a fight goes, with its colour, to the roles in that fight: the sender, and a role
        /// it fights in real time that fights it too (each side of a two-role fight has its own fight here). Out of a
        /// fight nothing is sent on.</summary>
        [Answers(MsgIdEnum.MSG_SEND_BARRAGE)]
        private void SendBarrage(Session s, SendBarrageRequest req)
        {
            Reply(s, MsgIdEnum.MSG_SEND_BARRAGE, new SendBarrageResponse());
            var me = s.Role;
            lock (state)
            {
                if (!Fights(me.Fight, me.Id)) return;
                foreach (var to in Online("game").Where(x => Fights(x.Role.Fight, me.Id) && Fights(me.Fight, x.Role.Id)))
                {
                    Console.WriteLine("[game] barrage: {0} to {1}: {2}", me.Name, to.Role.Name, req.barrage.text);
                    Reply(to, MsgIdEnum.PUSH_SEND_BARRAGE, new SendBarragePush { barrage = new BarrageDto { text = req.barrage.text, color_id = req.barrage.color_id } });
                }
            }
        }

        /// <summary>The depot's next cell: its PetDeposit row (the cells past the free ones, Misc 610001, counted from
        /// 1) says its gold, and the depot holds at most Misc 610002's cells. The reply carries the depot's cells.</summary>
        private void BuyDepotCell(Session s)
        {
            var r = s.Role;
            var change = new PlayerChangeDto();
            lock (state)
            {
                int free = ConfigRows.Int(ConfigRows.Row("Misc", 610001).Value, "Para1"), most = ConfigRows.Int(ConfigRows.Row("Misc", 610002).Value, "Para1");
                var row = ConfigRows.Row("PetDeposit", r.DepositRoom + 1 - free);
                if (r.DepositRoom >= most || row == null || !r.Pay(State.Gold, ConfigRows.Int(row.Value, "CostNum"), change))
                {
                    Console.WriteLine("[game] {0} opens a depot cell: refused", r.Name);
                    return;
                }
                r.DepositRoom++;
                Console.WriteLine("[game] {0} opens a depot cell: {1} cells, {2} gold left", r.Name, r.DepositRoom, r.Gold);
            }
            PushChange(s, MsgIdEnum.MSG_QUICKLY_BUY, change);
            Reply(s, MsgIdEnum.MSG_QUICKLY_BUY, new QuicklyBuyResponse { new_value = r.DepositRoom });
        }
    }
}
