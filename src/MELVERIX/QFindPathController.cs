/*
 * Moves an actor either along a NavMesh path or in a steered direction, pushing it through a
 * NavMeshAgent each frame. FindPath computes or accepts a path in the shared _navPath and enters a
 * run state. UpdatePath, called per frame, aims at each corner in turn and allots
 * distance-over-speed seconds to reach it. UpdateMove then turns the chosen transform and moves
 * the agent along _direction. FingerMove drops the path to steer toward a point, and StopMove
 * clears the path and returns the actor to idle.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QFindPathController
    {
        /// <summary>
        /// Seconds between automatic recalculations toward Destination while a path is followed
        /// with IsAutoMove set.
        /// </summary>
        private const float REPATH_INTERVAL = 4f;
        private QActorController _actorController;
        private NavMeshAgent _navAgent;

        private NavMeshPath _navPath;
        private bool _isMoving;
        private Vector3 _direction;

        public Vector3 Destination = Vector3.zero;
        public QFindPathController(QActorController actorController, NavMeshAgent navAgent)
        {
            _navPath = new NavMeshPath();
            _actorController = actorController;
            _navAgent = navAgent;
        }

        /// <summary>
        /// Picks the mount instance's transform when mounted, otherwise the first non-null of
        /// transBase, transRoot and the actor's own transform.
        /// </summary>
        private Transform _cachedTransform
        {
            get
            {
                if (this._actorController.mountBase != null && this._actorController.mountBase.Instance != (UnityEngine.Object) null)
                    return this._actorController.mountBase.Instance.transform;

                return this._actorController.transBase ?? this._actorController.transRoot ?? this._actorController.transform;
            }
        }

        private float _totalTime = 0f;
        /// <summary>
        /// Starting at -100 keeps the corner step (_spendTime &gt; _totalTime) from firing until
        /// FindPath resets both timers to zero.
        /// </summary>
        private float _spendTime = -100f;
        private int _currentIndex = 0;
        private bool _followPath = false;

        /// <summary>
        /// FindPath overwrites this with the full interval, and following only begins there, so
        /// this starting value is not used for timing.
        /// </summary>
        private float _repathCD = REPATH_INTERVAL * .5f;

        /// <summary>
        /// Adds the mount config's SpeedAdd when mounted, so actor speed 5 with SpeedAdd 2 gives 7.
        /// </summary>
        private float _speed
        {
            get
            {
                if (_actorController != null)
                {
                    if (_actorController.mountBase != null)
                    {
                        var mountCfg = (MountCfg)_actorController.mountBase.Config;
                        if (mountCfg != null)
                            return _actorController.Speed + mountCfg.SpeedAdd;
                    }
                    return _actorController.Speed;
                }
                return 0f;
            }
        }

        public bool IsMoving { get { return _isMoving; } }
        public bool IsAutoMove;
        /// <summary>
        /// These are the corners of whatever _navPath last received, which CalculatePath or
        /// FindClosestPoint may have replaced.
        /// </summary>
        public Vector3[] GetAgentPath
        {
            get { return _navPath != null ? _navPath.corners : null; }
        }
        public void FindPath(Vector3 worldPos, bool hasPath, string animName = null, bool isMountRelax = false)
        {
            if (_navPath == null || _navAgent == null)
            {
                Debug.Log("Nav Mesh or Agent is null!");
                return;
            }

            // With hasPath true no query runs and the path already held in _navPath is followed as
            // is.
            bool foundPath = hasPath || CalculatePath(worldPos);

            if (foundPath)
            {
                Destination = worldPos;
                _followPath = true;
                _currentIndex = 0;
                _spendTime = 0f;
                _totalTime = 0f;
                _repathCD = REPATH_INTERVAL;

                // The direction starts at zero. Since _spendTime must exceed _totalTime, which is
                // 0, the second UpdatePath call after this sets the first real heading.
                StartMove(Vector3.zero, animName, isMountRelax);
            }
            else
            {
                Debug.Log("Path not found!");
            }
        }



        public bool CalculatePath(Vector3 worldPos)
        {
            // An invalid agent path status returns false without touching _navPath.
            if (_navAgent != null && _navAgent.pathStatus != NavMeshPathStatus.PathInvalid)
            {
                return _navAgent.CalculatePath(worldPos, _navPath);
            }
            return false;
        }

        /// <summary>
        /// Returns the index of the shortest reachable candidate, or 0 when none is reachable. Each
        /// query reuses _navPath, so the last calculated candidate's path is left there.
        /// </summary>
        public int FindClosestPoint(Vector3[] posList)
        {
            float minDist = float.MaxValue;
            int minDistIndex = 0;
            for (int index = 0; index < posList.Length; ++index)
            {
                bool foundPath = _navAgent.CalculatePath(posList[index], _navPath);
                if (foundPath)
                {
                    var pointList = _navPath.corners;
                    // The straight end-to-start distance is checked first: no path is shorter than
                    // its chord, so a candidate whose chord already exceeds the best is skipped
                    // before its corners are summed.
                    float chord = (pointList[pointList.Length - 1] - pointList[0]).magnitude;
                    if (chord < minDist)
                    {
                        float dist = 0f;
                        for (int pointIndex = 1; pointIndex < pointList.Length; ++pointIndex)
                        {
                            dist += (pointList[pointIndex] - pointList[pointIndex - 1]).magnitude;
                            // Stops summing once past the best length, and such a total then fails
                            // the comparison below.
                            if (dist > minDist)
                            {
                                break;
                            }
                        }
                        // The summed total is the plain path length. For example, a path of
                        // corners 0, 3 and 6 along one axis gives 3 + 3 = 6.
                        if (dist < minDist)
                        {
                            minDist = dist;
                            minDistIndex = index;
                        }
                    }
                }
            }
            return minDistIndex;
        }

        public void StopMove()
        {
            _isMoving = false;
            _followPath = false;
            if (_navPath != null)
                _navPath.ClearCorners();
            // Clears the path and also puts the actor into the Idle state.
            _actorController.EnterState(FSMState.Idle);
        }

        public void FingerMove(Vector3 point)
        {
            _followPath = false;
            // Keeps the y component for movement. A point equal to the current position normalizes
            // to zero, which gives no motion.
            _direction = Vector3.Normalize(point - _cachedTransform.position);

            if (!_isMoving)
            {
                StartMove(_direction);
            }
            else if (_currentIndex < int.MaxValue)
            {
                _currentIndex = int.MaxValue;
            }
        }

        private void StartMove(Vector3 dir, string animName = null, bool isMountRelax = false)
        {
            _direction = dir;
            // IsMoved is set only on the transition into moving, though the run state is entered
            // on every call.
            if (!_isMoving)
            {
                _isMoving = true;
                _actorController.IsMoved = true;
            }

            _actorController.EnterState(isMountRelax ? FSMState.Mount_Relax_Run : FSMState.Run, animName: animName);
        }

        public void UpdatePath()
        {
            if (_actorController == null)
                return;

            // Allowing an index equal to the corner count gives one extra pass, which ends the
            // move.
            if (_followPath && _navPath != null && _navPath.corners != null && _navPath.corners.Length > 0 && _navPath.corners.Length >= _currentIndex)
            {
                if (_spendTime > _totalTime)
                {
                    if (_navPath.corners.Length > _currentIndex)
                    {
                        _spendTime = 0f;
                        Vector3 prevPoint = _navPath.corners[_currentIndex];
                        float value = Vector3.Distance(_cachedTransform.position, prevPoint);
                        // Corners within 0.01 are skipped with _totalTime unchanged, so the next
                        // step comes as soon as the timer passes it.
                        if (value > 0.01f)
                        {
                            // For example, a corner 6 units away at speed 3 gets 2 seconds before
                            // the next corner is taken.
                            _totalTime = value / _speed;
                            _direction = Vector3.Normalize(prevPoint - _cachedTransform.position);
                        }
                    }
                    else if (_navPath.corners.Length <= _currentIndex)
                    {
                        // Every corner has been visited, so the actor controller's StopMove is
                        // called.
                        _actorController.StopMove();
                    }
                    _currentIndex++;
                }
                _spendTime += Time.deltaTime;
            }

            UpdateMove();
        }

        private void UpdateMove()
        {
            if (_isMoving)
            {
                if (_followPath)
                {
                    // The countdown falls by deltaTime each frame, so with the 4 second interval a
                    // recalculation toward Destination happens about every 4 seconds, and FindPath
                    // restarts from corner 0.
                    if (_repathCD < 0f)
                    {
                        if(IsAutoMove)
                        FindPath(Destination, false);
                        _repathCD = REPATH_INTERVAL;
                    }
                    else
                    {
                        _repathCD -= Time.deltaTime;
                    }
                }
                if (_actorController != null)
                {
                    var trans = _cachedTransform;
                    if(trans != null)
                    trans.LookAt(new Vector3(trans.position.x + _direction.x, trans.position.y, trans.position.z + _direction.z));
                    else
                    QDebug.Log("_cachedTransform is NULL");
                    if (_navAgent != null)
                        _navAgent.Move(_direction * _speed * Time.deltaTime);
                }
            }
        }


        public void OnDrawGizmos()
        {
            // Draws a red line from the actor to the first corner, then a 0.5 radius sphere at
            // each later corner joined by lines.
            if (_cachedTransform != null && _navPath != null && _navPath.corners != null && _navPath.corners.Length > 0)
            {
                Gizmos.color = Color.red;
                Gizmos.DrawLine(_cachedTransform.position, _navPath.corners[0]);
                for (int index = 1; index < _navPath.corners.Length; ++index)
                {
                    Gizmos.DrawSphere(_navPath.corners[index], 0.5f);
                    Gizmos.DrawLine(_navPath.corners[index - 1], _navPath.corners[index]);
                }
            }
        }
    }
}
