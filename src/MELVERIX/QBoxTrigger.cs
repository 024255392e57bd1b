/*
 * Each frame that the condition delegate allows, checks whether the map's player stands inside a
 * box of Size centred on this object in local space. A hit sets a flag, and LateUpdate then runs
 * the callback once and clears the flag.
 */
using UnityEngine;

namespace MELVERIX
{
	public class QBoxTrigger : MonoBehaviour
	{
		public delegate bool SetCondition();

		public delegate void RunMethod();

		[SerializeField]
		public Vector3 Size;

		public SetCondition condition;

		public RunMethod run_method;

		private Transform Player;

		private Transform _cachedTransform;

		private bool can_run;

		private void Start()
		{
			Player = QYGlobalData.Instance.CurrentMap.player.transform;
			_cachedTransform = base.transform;
		}

		private void Update()
		{
			if (null == Player || !condition())
			{
				return;
			}
			Vector3 position = Player.position;
			Vector3 vector = _cachedTransform.InverseTransformPoint(position);
			// Size is the box's full extent in local units, so each axis accepts plus or minus
			// half of it. For example, Size.x 4 accepts a local x from -2 to 2.
			if ((vector.x >= (0f - Size.x) / 2f && vector.x <= Size.x / 2f) && (vector.y >= (0f - Size.y) / 2f && vector.y <= Size.y / 2f) && (vector.z >= (0f - Size.z) / 2f && vector.z <= Size.z / 2f))
			{
				can_run = true;
			}
		}

		private void LateUpdate()
		{
			if (can_run)
			{
				run_method();
				can_run = false;
			}
		}
	}
}
