// Stand-in for the game's servers: the login queue (a player limit given on the command line; a login past it
// waits in line and moves on when a role logs out), and a role's totem, guardians, signets, wing, titles, profile
// numbers and stamina, as parts of the handlers and of the state.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace StandInServer
{
    // The login queue.
    public partial class State
    {
        /// <summary>How many accounts may be in the game at once (0: no limit).</summary>
        public int PlayerLimit;
        /// <summary>The accounts let in: from their login until their game connection closes.</summary>
        public readonly HashSet<int> InGame = new HashSet<int>();
        /// <summary>The login connections waiting in line, first first, each with its account.</summary>
        public readonly List<KeyValuePair<Session, Account>> Line = new List<KeyValuePair<Session, Account>>();
    }

    public partial class Handlers
    {
        /// <summary>Lets an account in, or puts its login in line when the game is full (the reply says its place);
        /// true when it waits.</summary>
        private bool WaitsInLine(Session s, State.Account a)
        {
            int total, place;
            lock (state)
            {
                if (state.PlayerLimit <= 0 || state.InGame.Contains(a.Id) || state.InGame.Count < state.PlayerLimit)
                {
                    state.InGame.Add(a.Id);
                    return false;
                }
                state.Line.Add(new KeyValuePair<Session, State.Account>(s, a));
                total = state.Line.Count;
                place = total;
            }
            Console.WriteLine("[login] {0} waits in line: {1} of {2}", a.Name, place, total);
            Reply(s, MsgIdEnum.PUSH_LOGIN_LS_RESULT, new LoginLsResultPush
            {
                result = LoginLsResultPush.Result.WAIT_QUEUE, total_num_in_queue = total, my_pos_in_queue = place
            });
            return true;
        }

        /// <summary>A closed connection: a login leaves the line; a role's game connection logs its account out,
        /// which lets the first in line in.</summary>
        private void LeftLine(Session s)
        {
            bool moved;
            List<Session> open;
            lock (sessions) open = sessions.Where(x => x.Kind == "game" && x.Account != null && x.Account == s.Account).ToList();
            lock (state)
            {
                if (s.Kind == "login") moved = state.Line.RemoveAll(x => x.Key == s) > 0;
                else moved = s.Kind == "game" && s.Account != null && open.Count == 0 && state.InGame.Remove(s.Account.Id);
            }
            if (moved) MoveLine();
        }

        /// <summary>Lets the first in line in while there is room, and tells the others their place.</summary>
        private void MoveLine()
        {
            var admitted = new List<KeyValuePair<Session, State.Account>>();
            List<Session> waiting;
            lock (state)
            {
                while (state.Line.Count > 0 && (state.PlayerLimit <= 0 || state.InGame.Count < state.PlayerLimit))
                {
                    var first = state.Line[0];
                    state.Line.RemoveAt(0);
                    state.InGame.Add(first.Value.Id);
                    admitted.Add(first);
                }
                waiting = state.Line.Select(x => x.Key).ToList();
            }
            // A login that closes meanwhile is told nothing (this runs on the thread of the connection that closed).
            foreach (var a in admitted)
            {
                Console.WriteLine("[login] {0} leaves the line", a.Value.Name);
                try
                {
                    Reply(a.Key, MsgIdEnum.PUSH_LOGIN_LS_RESULT, new LoginLsResultPush
                    {
                        result = LoginLsResultPush.Result.OK, account_id = a.Value.Id, identifying_code = a.Value.Code.ToString()
                    });
                }
                catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException) { }
            }
            for (int i = 0; i < waiting.Count; i++)
                try { Reply(waiting[i], MsgIdEnum.PUSH_LOGIN_UPDATE_QUEUE_WAIT_NUM, new LoginUpdateQueueWaitNumPush { total_num_in_queue = waiting.Count, my_pos_in_queue = i + 1 }); }
                catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException) { }
        }

        // The role leaves the game: its account's place goes to the first in line.
        [Answers(MsgIdEnum.MSG_EXIT)]
        private void Exit(Session s, ExitRequest req)
        {
            if (s.Account == null) return;
            lock (state) state.InGame.Remove(s.Account.Id);
            Console.WriteLine("[game] {0} exits", s.Account.Name);
            Reply(s, MsgIdEnum.MSG_EXIT, new ExitResponse());
            MoveLine();
        }
    }
}
