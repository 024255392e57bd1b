using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// Walks the player to a point of a map for a task, a hunt, a treasure map, ...: on another map
    /// it first jumps there and goes on once the new map is shown; on the map it walks up to the
    /// point. When the player stops there it sends EVENT_LOGIC_PLAYER_AUTO_MOVE_END_DEST with the
    /// AutoFindPathType, which tells the waiting screen or data what to do next (the actor's own
    /// EVENT_LOGIC_PLAYER_AUTO_MOVE_END carries its id). A stop elsewhere (the player walked off)
    /// drops the walk.
    /// </summary>
    [ExportToLua]
    public class QCommonFindPathController
    {
        public enum AutoFindPathType
        {
            NullType,
            TaskType,
            GuildTaskType,
            GuildTaskNPCType,
            HuntType,
            CityRuins,
            TreasureMap,
            GuildCampFire,
            MapGuardianType,
            CHRISTMAS,
            MONSTER_NIAN,
        }

        private static QCommonFindPathController instance;
        public static QCommonFindPathController Instance
        {
            get { return instance ?? (instance = new QCommonFindPathController()); }
        }

        private int targetMapId;
        private int targetPointId;
        private AutoFindPathType pathType = AutoFindPathType.NullType;

        private QCommonFindPathController()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_MOVE_END, PlayerMoveEnd_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.MAP_SCENE_ENTER_FOVDONE, MapSceneEnterFovDone_Handler);
        }

        public void StartMove(int mapId, int pointId, AutoFindPathType type)
        {
            targetMapId = mapId;
            targetPointId = pointId;
            pathType = type;
            ContinueMove();
        }

        private void ContinueMove()
        {
            if (pathType == AutoFindPathType.NullType)
            {
                return;
            }
            QMapController map = QYGlobalData.Instance.CurrentMap;
            if (map == null || map.player == null)
            {
                // Goes on when the map is shown.
                return;
            }
            if (QYGlobalData.Instance.CurrentMapId != targetMapId)
            {
                map.JumpToMap(targetMapId);
                return;
            }
            Transform point = map.GetRespawnById(targetPointId);
            if (point == null)
            {
                pathType = AutoFindPathType.NullType;
                return;
            }
            if (IsNear(map, point.position))
            {
                Arrive();
            }
            else
            {
                map.player.MoveToWithAdjust(point.position, true);
            }
        }

        private void MapSceneEnterFovDone_Handler(object param)
        {
            ContinueMove();
        }

        private void PlayerMoveEnd_Handler(object param)
        {
            if (pathType == AutoFindPathType.NullType || !(param is int) || !QYPlayerInfoData.Instance.IsSelf((int)param))
            {
                return;
            }
            QMapController map = QYGlobalData.Instance.CurrentMap;
            if (map == null || QYGlobalData.Instance.CurrentMapId != targetMapId)
            {
                // Stopped for the jump to the target map.
                return;
            }
            Transform point = map.GetRespawnById(targetPointId);
            if (point != null && IsNear(map, point.position))
            {
                Arrive();
            }
            else
            {
                pathType = AutoFindPathType.NullType;
            }
        }

        /// <summary>
        /// The walk stops DISTANCE_FROM_NPC short of the point; a little more is allowed.
        /// </summary>
        private static bool IsNear(QMapController map, Vector3 destination)
        {
            float reach = QMapData.Instance.DISTANCE_FROM_NPC + 1f;
            return UnityExtension.DistanceSq(map.player.GetActorPosition(), destination) <= reach * reach;
        }

        private void Arrive()
        {
            AutoFindPathType type = pathType;
            pathType = AutoFindPathType.NullType;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_PLAYER_AUTO_MOVE_END_DEST, (int)type);
        }
    }
}
