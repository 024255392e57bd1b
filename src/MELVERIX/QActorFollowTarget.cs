/*
 * Makes one actor trail another by replaying the target's recorded positions in LateUpdate. While
 * the target moves, its position is queued into a path queue created with a limit of 30 points. A
 * three-state machine (Idle, Following, FollowingIdle) then decides whether the follower walks
 * toward the head of that queue, waits, or snaps into place. Every distance threshold scales with
 * the team slot index, so followers in higher slots keep further back. Init must run first,
 * because LateUpdate and ChangeState do nothing while either actor is null.
 */
using System;
using UnityEngine;

namespace MELVERIX
{
	/// <summary>
	/// 组队跟随显示模式；
	///		使用单独的LateUpdate来处理,
	///		1、使用模拟帧[路径点队列(Position)]计算队员自己是否真的到达了两次帧更新的中间位置;
	///		2、进入到角色的状态机中, 拥有角色控制器的角色;
	/// </summary>
	public class QActorFollowTarget : QBaseController
	{
		/// <summary>
		/// Idle faces the target with a cleared path. Following steps along the path. FollowingIdle
		/// stays in follow mode without moving, and drops the Run animation after animSmoothFactor
		/// seconds.
		/// </summary>
		enum emState
		{
			Idle = 1,
			Following = 2,
			FollowingIdle,
		}

		/// <summary>
		/// Stop radius for slot 1; the effective value is this times the slot index, e.g. slot 2
		/// stops at 4 units.
		/// </summary>
		const float NORMAL_DISTANCE = 2.0f;
		/// <summary>
		/// Lag beyond the stop radius at which catch-up point skipping starts, e.g. 2.5 units for
		/// slot 1.
		/// </summary>
		const float MAX_LAGGING_DISTANCE = 0.5f;
		/// <summary>
		/// Margin that keeps Idle from flickering: Idle only turns into Following beyond stop +
		/// 0.2, i.e. 2.2 units for slot 1.
		/// </summary>
		const float LAZY_DISTANCE = 0.2f;
		/// <summary>
		/// AddPathPoint compares this against a squared distance, so a new point closer than about
		/// 0.141 units to the last queued point is dropped.
		/// </summary>
		const float PATH_RECORD_INTV = 0.02f;
		/// <summary>
		/// Squared distance under which the follower counts a path point as reached.
		/// </summary>
		const float PATH_FINDING_IGNORED_DISTANCE = 0.005f;
		const int PATH_LENGTH_LIMIT = 30;

		QActorController _actorSelf;
		QActorController _actorTarget;

		emState CurrentState = emState.Idle;
		QLoopingQueue<Vector3> _pathPoints;
		float _stateTime;
		/// <summary>
		/// The follower's step per frame is the target's speed times this factor, so it can close
		/// gaps.
		/// </summary>
		float speedUpFactor = 1.5f;
		/// <summary>
		/// When a point is skipped to catch up, the aim moves 25% of the way from the old head
		/// toward the next point.
		/// </summary>
		float pathLerpFactor = 0.25f;
		float animSmoothFactor = 0.1f;
		int _teamPosIndex = 1;

		/// <summary>
		/// All comparisons use squared distances, hence the sq variants; for slot 1 they are stop
		/// 4, start 4.84 and max/speeding 6.25.
		/// </summary>
		float stopDistanceValue {
			get { return NORMAL_DISTANCE * _teamPosIndex; }
		}
		float startDistanceValue {
			get { return stopDistanceValue + LAZY_DISTANCE; }
		}
		float maxDistanceValue {
			get { return stopDistanceValue + MAX_LAGGING_DISTANCE; }
		}
		float speedingDistanceValue {
			get {
				return maxDistanceValue;
			}
		}
		float sqStopDistanceValue {
			get { return stopDistanceValue * stopDistanceValue; }
		}
		float sqStartDistanceValue {
			get { return startDistanceValue * startDistanceValue; }
		}
		float sqMaxDistanceValue {
			get { return maxDistanceValue * maxDistanceValue; }
		}
		float sqSpeedingDistanceValue {
			get { return speedingDistanceValue * speedingDistanceValue; }
		}

		/// <summary>
		/// 是否已静止
		/// </summary>
		public bool isIdle {
			get { return CurrentState == emState.Idle; }
		}

		public bool isFollowing {
			get { return CurrentState == emState.Following; }
		}

		public bool isFollowingIdle {
			get { return CurrentState == emState.FollowingIdle; }
		}

		public void Init(QActorController self, QActorController target, int index)
		{
			_actorSelf = self;
			_actorTarget = target;
			_teamPosIndex = index;

			// ResetState afterwards asks for Idle, which is already the initial state, so
			// ChangeState does nothing; the queue is fresh anyway.
			_pathPoints = new QLoopingQueue<Vector3>(PATH_LENGTH_LIMIT, true, Vector3.zero);
			ResetState();
		}

		private void ResetState()
		{
			ChangeState(emState.Idle, false);
		}

		private void ClearPath()
		{
			_pathPoints.Clear();
		}

		private void AddPathPoint(Vector3 position)
		{
			if (HasPathPoint() && position.DistanceSq(_pathPoints.PeekLast()) < PATH_RECORD_INTV)
			{
				return;
			}

			_pathPoints.Add(position);
		}

		private Vector3 GetPathPoint(int idx = 0)
		{
			return _pathPoints.Peek(idx);
		}

		private void DiscardHeadPathPoint()
		{
			_pathPoints.Pop();
		}

		private bool HasPathPoint(int count = 1)
		{
			// True when at least count points are queued; HasPathPoint(2) guarantees a point is
			// left after the head is popped.
			return _pathPoints.Count > count - 1;
		}

		private bool CanProceedToNextPoint(Vector3 pos, Vector3 target)
		{
			// True while a path point lies further from the target than the stop radius, so moving
			// onto it cannot take the follower inside that radius.
			return pos.DistanceSq(target, 0) > sqStopDistanceValue;
		}

		private void CalculatePathInfo(ref Vector3 dest, ref float wt, ref bool canProceed, Transform tSelf, Transform tTarget)
		{
			dest = GetPathPoint(0);
			wt = dest.DistanceSq(tSelf.position, 0);
			canProceed = CanProceedToNextPoint(dest, tTarget.position);
		}

		private void ChangeState(emState st, bool forced = false)
		{
			// Ignores state requests made before Init has set both actors.
			if (_actorSelf == null || _actorTarget == null)
				return;

			// A repeated non-forced request leaves _stateTime running, which the FollowingIdle
			// animation delay relies on; only Idle clears the path.
			if (st != CurrentState || forced)
			{
				CurrentState = st;
				_stateTime = 0f;

				switch (st)
				{
					case emState.Idle:
						ClearPath();
						break;

					case emState.Following:
						break;

					case emState.FollowingIdle:
						break;
				}
			}
		}

		private void LateUpdate()
		{
			if (_actorSelf == null || _actorTarget == null)
				return;

			Transform tSelf = _actorSelf.transRoot;
			Transform tTarget = _actorTarget.transRoot;
			float distance = tTarget.position.DistanceSq(tSelf.position, 0);

			// While Idle, this only fills an empty queue, so Idle keeps a single point; points are
			// recorded continuously only while following and the target moves.
			if (!HasPathPoint() || 
				_actorTarget.IsMoving && !isIdle)
			{
				AddPathPoint(tTarget.position);
			}

			// Handlers see the time elapsed since the last real state change.
			_stateTime += Time.deltaTime;
			switch (CurrentState)
			{
				case emState.Idle:
					HandleStateIdle(tSelf, tTarget, distance);
					break;

				case emState.Following:
				case emState.FollowingIdle:
					HandleStateFollowing(tSelf, tTarget, distance);
					break;
			}
		}

		private void HandleStateIdle(Transform tSelf, Transform tTarget, float distance)
		{
			_actorSelf.LookAt(tTarget.position);

			if (_actorSelf.State == FSMState.Run)
			{
				_actorSelf.EnterState(FSMState.Idle, false, null, false);
			}

			if (distance > sqStartDistanceValue)
			{
				// Places the follower exactly the stop radius from the target on their joining
				// line, e.g. target at origin and self at (5,0,0) on slot 1 gives (2,0,0).
				if(!HasPathPoint())
				{
					Vector3 pos = tTarget.position - Vector3.Normalize(tTarget.position - tSelf.position) * stopDistanceValue;
					_actorSelf.SetPosition(pos);
				}

				ChangeState(emState.Following);
			}
		}

		private void HandleStateFollowing(Transform tSelf, Transform tTarget, float distance)
		{
			Vector3 dest = Vector3.zero;
			float wt = 0f;
			bool canProceed = false;

			// With no path or inside the stop radius, wt stays 0 and canProceed false, so the
			// check below confirms FollowingIdle.
			if (!HasPathPoint() || distance < sqStopDistanceValue)
			{
				ChangeState(emState.FollowingIdle);
			}
			else
			{
				CalculatePathInfo(ref dest, ref wt, ref canProceed, tSelf, tTarget);
				// Drops head points already reached as long as they still lie beyond the stop
				// radius from the target and another point remains.
				while (wt < PATH_FINDING_IGNORED_DISTANCE && canProceed && HasPathPoint(2))
				{
					DiscardHeadPathPoint();
					CalculatePathInfo(ref dest, ref wt, ref canProceed, tSelf, tTarget);
				}
			}

			if (wt < PATH_FINDING_IGNORED_DISTANCE)
			{
				// A reached, proceedable head here is the last queued point; the frame ends
				// without any state or animation change.
				if (canProceed)
				{
					return;
				}
				else
				{
					ChangeState(emState.FollowingIdle);
				}
			}
			else
			{
				ChangeState(emState.Following);
			}

			if (isFollowing)
			{
				if (_actorSelf.State != FSMState.Run)
					_actorSelf.EnterState(FSMState.Run, false, null, false);

				float wtPrev = 0f;

				// Lagging past the max distance: pop the head and aim 25% of the way toward the
				// next point; wtPrev keeps the old squared distance for the pop test below.
				if (distance > sqSpeedingDistanceValue && canProceed && HasPathPoint(2))
				{
					DiscardHeadPathPoint();
					wtPrev = wt;
					Vector3 dp = dest;
					CalculatePathInfo(ref dest, ref wt, ref canProceed, tSelf, tTarget);
					dest = Vector3.Lerp(dp, dest, pathLerpFactor);
				}

				if (wt > PATH_FINDING_IGNORED_DISTANCE)
				{
					// E.g. deltaTime 0.02 and target speed 5 give a 0.15-unit step.
					float stepLen = Time.deltaTime * _actorTarget.Speed * speedUpFactor;

					// A head further than one step but within the start distance is approached by
					// one step. Otherwise the follower is set onto dest directly, both when the
					// head is within a step and when it is beyond the start distance.
					if (wt > stepLen * stepLen && wt < sqStartDistanceValue)
					{
						_actorSelf.LookAt(dest);

						dest -= tSelf.position;
						Vector3 fs = dest;
						fs.y = 0;
						// The dot of the flat unit direction with the full offset is the offset's
						// horizontal length. Dividing by it makes the horizontal part exactly
						// stepLen, e.g. offset (3,0,4) becomes (0.15,0,0.2). A purely vertical
						// offset gives 0 and falls back to 1.
						float dot = Vector3.Dot(fs.normalized, dest);
						if (dot < float.Epsilon)
						{
							dot = 1f;
						}
						dest = (dest / dot) * stepLen + tSelf.position;
						_actorSelf.SetPosition(dest);
						// wt now holds the unsquared step length for the pop test below.
						wt = stepLen;
					}
					else
					{
						_actorSelf.LookAt(dest);
						_actorSelf.SetPosition(dest);
					}
				}

				// wtPrev stays 0 unless catch-up ran, so normally any positive wt passes and the
				// head is dropped after each move whenever it is proceedable.
				if (HasPathPoint(1) && canProceed && wt > wtPrev)
				{
					DiscardHeadPathPoint();
				}
			}
			else if (_stateTime > animSmoothFactor && _actorSelf.State == FSMState.Run)
			{
				_actorSelf.EnterState(FSMState.Idle, false, null, false);
			}
		}

		/// <summary>
		/// Re-enabling returns to Idle; the path is cleared only if the state was not already Idle.
		/// </summary>
		protected override void DoEnable()
		{
			base.DoEnable();

			ResetState();
		}

		protected override void DoDestroy()
		{
			base.DoDestroy();

			ClearPath();
		}
	}
}
