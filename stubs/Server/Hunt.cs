// Stand-in for the game's servers: the hunt's progress and its round reward. A team's leader takes a hunt on at the
// hunter (Pvp.cs); its target appears on every role's map, and the leader fights it (MSG_ENTER_HUNT) against the
// HuntLib row's target monster. A won fight ends the hunt (the target leaves the maps) and counts one hunt for each
// member; every tenth is a round, and each of the first rounds (Misc 170023 Para2) pays its reward into the bag.
using System.Linq;
using ProtoBuf;

namespace StandInServer
{
    public partial class State
    {
        public partial class Role
        {
            /// <summary>Hunts won (the client shows round and step from it).</summary>
            public int HuntCount;
        }

        /// <summary>A round's reward: gold and blue diamonds.</summary>
        public static readonly int[] HuntRoundReward = { Gold, 500, BlueDiamond, 10 };

        /// <summary>How many hunts pay a round reward: ten a round, the rounds from Misc 170023.</summary>
        public static int HuntRewardCount
        {
            get
            {
                System.Text.Json.JsonElement row;
                return ConfigRows.Table("Misc").TryGetValue(170023, out row) ? ConfigRows.Int(row, "Para2") * 10 : 0;
            }
        }
    }

    public partial class Handlers
    {
        /// <summary>The role's hunts for its player info.</summary>
        private static void HuntPlayer(State.Role r, PlayerDto player)
        {
            player.hunt_count = r.HuntCount;
            player.extra_hunt_reward_count = State.HuntRewardCount;
        }

        /// <summary>Tells every role on line that a hunt's target is on the map (add) or gone (remove).</summary>
        private void HuntTarget(int huntLibId, bool add)
        {
            foreach (Session to in Online("game"))
            {
                if (add) Reply(to, MsgIdEnum.PUSH_ADD_NPC, new AddNpcPush { hunt_lib_id = huntLibId });
                else Reply(to, MsgIdEnum.PUSH_REMOVE_NPC, new RemoveNpcPush { hunt_lib_id = huntLibId });
            }
        }

        /// <summary>The leader fights his team's hunt target: the team's hunt must be the one asked for, and every
        /// member on line.</summary>
        [Answers(MsgIdEnum.MSG_ENTER_HUNT)]
        private void EnterHunt(Session s, ChallengeCombatRequest req)
        {
            var res = new ChallengeCombatResponse { combat_type = CombatType.COMBAT_HUNT, fail_type = CombatChallengeFailType.CHALLENGE_OK, combat_stage_count = 1 };
            lock (state)
            {
                State.Role r = s.Role;
                State.Team t = state.TeamOf(r.Id);
                System.Text.Json.JsonElement row;
                if (t == null || t.Leader != r.Id || t.HuntLibId == 0 || t.HuntLibId != req.challenge_cfg_id
                    || !ConfigRows.Table("HuntLib").TryGetValue(t.HuntLibId, out row))
                    res.fail_type = CombatChallengeFailType.ACTIVITY_NOT_OPEN;
                else if (t.Members.Any(m => OnlineRole("game", m) == null))
                    res.fail_type = CombatChallengeFailType.HUNT_TEAMATE_OFFLINE;
                else
                {
                    State.Fight f = State.StartFight(r, CombatType.COMBAT_HUNT, ConfigRows.Int(row, "Combat"), State.Side(r),
                        State.Opponents(new[] { ConfigRows.Int(row, "TargetId") }));
                    f.Result = _ => { if (f.Won) HuntWon(t); };
                    res.combat = f.Dto();
                    res.combat_cfg_id = f.Combat;
                }
                System.Console.WriteLine("[game] hunt: {0} fights hunt {1}: {2}", r.Name, req.challenge_cfg_id, res.fail_type);
            }
            Reply(s, MsgIdEnum.MSG_ENTER_HUNT, res);
        }

        /// <summary>The hunt is done: its target leaves the maps, each member counts a hunt, and a member whose count
        /// ends a rewarded round gets the round's reward (the push the client keeps apart as the round's drops).</summary>
        private void HuntWon(State.Team t)
        {
            int hunt = t.HuntLibId;
            t.HuntLibId = 0;
            HuntTarget(hunt, false);
            foreach (int m in t.Members)
            {
                State.Role r = state.RoleById(m);
                r.HuntCount++;
                System.Console.WriteLine("[game] hunt: {0} has {1} hunts", r.Name, r.HuntCount);
                if (r.HuntCount % 10 != 0 || r.HuntCount > State.HuntRewardCount) continue;
                var change = new PlayerChangeDto();
                for (int i = 0; i < State.HuntRoundReward.Length; i += 2) r.AddItem(State.HuntRoundReward[i], State.HuntRoundReward[i + 1], change);
                Session to = OnlineRole("game", m);
                if (to != null) Reply(to, MsgIdEnum.PUSH_PLAYER_CHANGE, new PlayerChangePush { msg_id = -(int)MsgIdEnum.MSG_GET_COMBAT_RESULT, change = change });
            }
        }
    }
}
