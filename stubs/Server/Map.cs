// Stand-in for the game's servers: the map's requests (moving on a scene, riding the mount), as parts of the
// handlers and of a role's state.
using System;
using ProtoBuf;

namespace StandInServer
{
    public partial class State
    {
        public partial class Role
        {
            /// <summary>Where the role stands on its scene (SceneId), as it last entered or moved there.</summary>
            public float X, Y, Z;
            /// <summary>A new role has a mount (its item in the bag, Roles.cs, and the MountCfg row), not ridden.</summary>
            public int MountId = 1, MountCfgId = 100001;
            public bool Riding;
        }
    }

    public partial class Handlers
    {
        /// <summary>A stopped server drops its connections.</summary>
        public void CloseAll()
        {
            lock (sessions) foreach (var s in sessions.ToArray()) s.Close();
        }

        [Answers(MsgIdEnum.MSG_PLAYER_MOVE)]
        private void PlayerMove(Session s, PlayerMoveRequest req)
        {
            if (s.Role == null || req.position == null) return;
            lock (state) { s.Role.X = req.position.x; s.Role.Y = req.position.y; s.Role.Z = req.position.z; }
            Console.WriteLine("[game] {0} at ({1:0.##}, {2:0.##}, {3:0.##}) on scene {4}", s.Role.Name, s.Role.X, s.Role.Y, s.Role.Z, s.Role.SceneId);
            Reply(s, MsgIdEnum.MSG_PLAYER_MOVE, new PlayerMoveResponse());
            ToScene(s, MsgIdEnum.PUSH_PLAYER_MOVE, new PlayerMovePush { player_id = s.Role.Id, position = req.position });
        }

        // Only a role with a mount rides.
        [Answers(MsgIdEnum.MSG_RIDE_MOUNT)]
        private void RideMount(Session s, RideMountRequest req)
        {
            if (s.Role == null) return;
            lock (state) s.Role.Riding = req.is_ride && s.Role.MountCfgId > 0;
            Console.WriteLine("[game] {0} {1}", s.Role.Name, s.Role.Riding ? "rides" : "walks");
            Reply(s, MsgIdEnum.MSG_RIDE_MOUNT, new RideMountResponse());
        }
    }
}
