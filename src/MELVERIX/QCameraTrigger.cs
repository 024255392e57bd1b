/*
 * Switches or blends the main camera as the Player passes through a box set in this object's local
 * space. Each frame, Update turns the Player's position into local coordinates and uses the local
 * x axis to decide which side the Player entered or left by. It passes one state value to
 * HandleTrigger, which reparents the main camera through ChangeMainCameraParent. It then either
 * blends the camera by how far the Player has crossed, starting from the pose saved by
 * CachedCamera, or, once the Player leaves through the far side, tweens it over ContinueTime.
 * Crossing from positive x to negative x targets NextCamera; the opposite direction targets
 * PrevCamera.
 */
using UnityEngine;
using System.Collections;

namespace MELVERIX
{
    public class QCameraTrigger : MonoBehaviour
    {
        /// <summary>
        /// Used only to tag the log messages written on each state change.
        /// </summary>
        [SerializeField]
        public int ID;
        [SerializeField]
        public Transform Player;
        /// <summary>
        /// Target when the Player crosses from the positive-x half to the negative-x half;
        /// PrevCamera, below, is the target for the opposite direction.
        /// </summary>
        [SerializeField]
        public Camera NextCamera;
        [SerializeField]
        public Camera PrevCamera;
        /// <summary>
        /// When true, the main camera is blended continuously by the Player's progress through the
        /// box; when false, a timed tween starts once the Player leaves through the far side.
        /// </summary>
        [SerializeField]
        public bool IsDependOnPosition;
        /// <summary>
        /// Tween length in seconds for the timed mode; 0.05 or less skips tweening (see
        /// ChangeCameraByTime).
        /// </summary>
        [SerializeField]
        public float ContinueTime;
        /// <summary>
        /// Pivot of the box as a fraction of Size on each axis: the box spans from -Center*Size to
        /// (1-Center)*Size in local units. With the defaults the box covers x -1..1, y 0..4 and z
        /// -2..2.
        /// </summary>
        [SerializeField]
        public Vector3 Center = new Vector3(0.5f,0,0.5f);
        [SerializeField]
        public Vector3 Size = new Vector3(2,4,4);

        //Constant
        const int STATE_POSITIVE_ENTER=1 << 0;
        /// <summary>
        /// Each state is a distinct bit, but HandleTrigger compares them with ==, so exactly one
        /// state is handled per call and none are combined.
        /// </summary>
        const int STATE_POSITIVE_EXIT=1 << 1;
        const int STATE_NEGATIVE_ENTER=1 << 2;
        const int STATE_NEGATIVE_EXIT=1 << 3;
        const int STATE_UPDATE = 1 << 4;
        const int STATE_TRIGGER_PREV = 1 << 5;
        const int STATE_TRIGGER_NEXT = 1 << 6;

        //cache
        private Transform _cachedTransform;
        /// <summary>
        /// These three values hold the main camera's pose, field of view and parenting at entry,
        /// which form the 0% end of the position-driven blend.
        /// </summary>
        private TransformData _cachedCameraTrans;
        private float _cachedCameraFov;
        private bool _cachedCameraLocal;
        /// <summary>
        /// Whether each target camera is a direct child of Player, checked once in Start; this
        /// picks local-space or world-space tweening.
        /// </summary>
        private bool _isNextCameraLocal;
        private bool _isPrevCameraLocal;
        /// <summary>
        /// At most one of the two entry flags is set at a time: entry sets one only while neither
        /// is set, and every exit clears it. Which one is set records the side the Player came in
        /// from, and that decides the blend target and direction.
        /// </summary>
        private bool _isInTriggerFromPositive=false;
        private bool _isInTriggerFromNegative = false;

        bool IsInTrigger
        {
            get
            {
                return _isInTriggerFromPositive || _isInTriggerFromNegative;
            }
        }
        /// <summary>
        /// Squared length of the box diagonal, compared against the squared world distance to skip
        /// the local test while the Player is far away; with the default Size it is 4+16+16 = 36, a
        /// 6-unit radius.
        /// </summary>
        float DiagonalSq;
        void Start()
        {
            _cachedTransform=this.transform;
            _cachedCameraTrans = new TransformData();
            DiagonalSq = Size.x * Size.x + Size.y * Size.y + Size.z * Size.z;
            _isInTriggerFromPositive = false;
            _isInTriggerFromNegative = false;
            // Compares the parent with Player itself, so a camera nested deeper under Player
            // counts as not local.
            if (NextCamera!=null && NextCamera.transform.parent==Player)
            {
                _isNextCameraLocal=true;
            }
            if (PrevCamera!=null && PrevCamera.transform.parent==Player)
            {
                _isPrevCameraLocal=true;
            }
        }

        void Update()
        {
            if (Player!=null)
            {
                Vector3 curPos=Player.position;
                // Squared distances avoid a square root. Beyond the DiagonalSq radius nothing
                // runs, so the entry flags keep whatever they held.
                Vector3 delta = curPos - _cachedTransform.position;
                float dist = (delta.x*delta.x+delta.y*delta.y+delta.z*delta.z);
                if (dist < DiagonalSq)
                {
                    // worldToLocalMatrix includes this object's rotation and scale, so
                    // TestInTrigger and the midpoint checks work in the trigger's own axes.
                    Matrix4x4 mtrx=_cachedTransform.worldToLocalMatrix;
                    Vector3 pos=mtrx.MultiplyPoint(curPos);
                    // Inside the box, the midpoint Size.x*(0.5-Center.x), which is 0 with the
                    // defaults, splits it into a positive and a negative half. The side is
                    // recorded only on the first frame inside; later frames report progress.
                    if (TestInTrigger(pos))
                    {
                        //First enter tirgger from positive
                        if (!IsInTrigger && pos.x > Size.x * (0.5f - Center.x) )
                        {
                            _isInTriggerFromPositive = true;
                            QDebug.Log(DEBUG_LEVEL.NOTICE,"Camera Trigger STATE_POSITIVE_ENTER " + ID, DEBUG_CATEGORY.CAMERA, gameObject, false);
                            HandleTrigger(STATE_POSITIVE_ENTER,0);
                        }
                        else if (!IsInTrigger && pos.x < Size.x * (0.5f - Center.x))
                        {
                            _isInTriggerFromNegative = true;
                            QDebug.Log(DEBUG_LEVEL.NOTICE, "Camera Trigger STATE_NEGATIVE_ENTER " + ID, DEBUG_CATEGORY.CAMERA, gameObject, false);
                            HandleTrigger(STATE_NEGATIVE_ENTER,0);
                        }
						else
						{
						    // Maps local x to 0..1 across the box: with the defaults, x=-1 gives
						    // 0, x=1 gives 1 and x=0.5 gives 0.75. After clamping, the value is
						    // flipped when the Player entered from the positive side, so it always
						    // grows from the entry face; there x=0.5 becomes 0.25. A frame landing
						    // exactly on the midpoint with no entry recorded also reaches here,
						    // with neither flag set.
						    float percent=pos.x/Size.x+Center.x;
						    percent = percent > 1 ? 1 : percent < 0 ? 0 : percent;
						    percent = _isInTriggerFromPositive ? (1 - percent) : percent;
						    HandleTrigger(STATE_UPDATE, percent);
						}
                    }
                    else
                    {
                        //Exit trigger
                        if (_isInTriggerFromNegative && pos.x > Size.x * (0.5f - Center.x))
                        {
                            // Outside the box after entering from the negative side and now past
                            // the midpoint, so the Player crossed through: the camera goes to
                            // PrevCamera, and in timed mode the tween starts as well. Only x is
                            // checked, so leaving through a top or side face past the midpoint
                            // counts the same.
                            _isInTriggerFromNegative = false;
                            QDebug.Log(DEBUG_LEVEL.NOTICE, "Camera Trigger STATE_POSITIVE_EXIT " + ID, DEBUG_CATEGORY.CAMERA, gameObject, false);
                            HandleTrigger(STATE_POSITIVE_EXIT,0);
                            if (!IsDependOnPosition)
                            {
                                QDebug.Log(DEBUG_LEVEL.NOTICE, "Camera Trigger STATE_TRIGGER_PREV " + ID, DEBUG_CATEGORY.CAMERA, gameObject, false);
                                HandleTrigger(STATE_TRIGGER_PREV, 0);
                            }
                        }
                        else if (_isInTriggerFromPositive && pos.x < Size.x * (0.5f - Center.x))
                        {
                            // Mirror case: the Player crossed through from the positive side, so
                            // the target is NextCamera.
                            _isInTriggerFromPositive = false;
                            QDebug.Log(DEBUG_LEVEL.NOTICE, "Camera Trigger STATE_NEGATIVE_EXIT " + ID, DEBUG_CATEGORY.CAMERA, gameObject, false);
                            HandleTrigger(STATE_NEGATIVE_EXIT,0);
                            if (!IsDependOnPosition)
                            {
                                QDebug.Log(DEBUG_LEVEL.NOTICE, "Camera Trigger STATE_TRIGGER_NEXT " + ID, DEBUG_CATEGORY.CAMERA, gameObject, false);
                                HandleTrigger(STATE_TRIGGER_NEXT, 0);
                            }
                        }
                        else if (IsInTrigger)
                        {
                            // The Player left on the same side it entered: both flags clear with
                            // no camera change, so the main camera stays as reparented at entry
                            // and, in position mode, as last blended.
                            _isInTriggerFromPositive = false;
                            _isInTriggerFromNegative = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Snapshots the main camera's local and world pose and its field of view as the blend's
        /// starting point. HandleTrigger calls it right after ChangeMainCameraParent, so the local
        /// values are relative to the new parent. _cachedCameraLocal later chooses local or world
        /// blending in ChangeCameraByPos.
        /// </summary>
        void CachedCamera()
        {
            var mainTrasnform= Camera.main.transform;
            _cachedCameraTrans.localPosition = mainTrasnform.localPosition;
            _cachedCameraTrans.localRotation = mainTrasnform.localEulerAngles;
            _cachedCameraTrans.position = mainTrasnform.position;
            _cachedCameraTrans.rotation = mainTrasnform.eulerAngles;
            _cachedCameraFov = Camera.main.fieldOfView;
            if (Camera.main.transform.parent==Player)
            {
                _cachedCameraLocal = true;
            }
        }

        /// <summary>
        /// Uses strict inequalities on all three axes, so a point exactly on a face counts as
        /// outside. Default example: local (0.5, 2, 0) lies inside x -1..1, y 0..4, z -2..2.
        /// </summary>
        bool TestInTrigger(Vector3 localPos)
        {
            return localPos.x > -Center.x * Size.x && localPos.x < (1 - Center.x) * Size.x
                && localPos.y > -Center.y * Size.y && localPos.y < (1 - Center.y) * Size.y
                && localPos.z > -Center.z * Size.z && localPos.z < (1 - Center.z) * Size.z;
        }

        /// <summary>
        /// Dispatches one state from Update. Entry and exit states both reparent toward the target
        /// of the current crossing direction, and position-mode entries also snapshot the pose. The
        /// TRIGGER states start timed tweens, and STATE_UPDATE drives the blend. Entry, exit and
        /// TRIGGER states do nothing when their camera is null.
        /// </summary>
        void HandleTrigger(int state, float percent)
        {
            if (state == STATE_UPDATE)
            {
                if (IsDependOnPosition)
                {
                    // Same target rule as the entry states: a Player who entered from the positive
                    // side is blended toward NextCamera, otherwise toward PrevCamera.
                    Camera toCamera=_isInTriggerFromPositive? NextCamera : PrevCamera;
                    ChangeCameraByPos(toCamera,_cachedCameraLocal, percent);
                }
            }
            else if (state == STATE_POSITIVE_ENTER)
            {
                if (NextCamera!=null)
                {
                    ChangeMainCameraParent(NextCamera);
                    if (IsDependOnPosition)
                    {
                        CachedCamera();
                    }
                }
            }
            else if (state == STATE_NEGATIVE_ENTER)
            {
                if (PrevCamera!=null)
                {
                    ChangeMainCameraParent(PrevCamera);
                    if (IsDependOnPosition)
                    {
                        CachedCamera();
                    }
                }
            }
            else if (state == STATE_POSITIVE_EXIT)
            {
                if (PrevCamera!=null)
                {
                    ChangeMainCameraParent(PrevCamera);
                }
            }
            else if (state == STATE_NEGATIVE_EXIT)
            {
                if (NextCamera!=null)
                {
                    ChangeMainCameraParent(NextCamera);
                }
            }
            else if (state == STATE_TRIGGER_NEXT)
            {
                if (NextCamera!=null && !IsDependOnPosition)
                {                    
                    ChangeCameraByTime(NextCamera,_isNextCameraLocal, ContinueTime);
                }
            }
            else if (state == STATE_TRIGGER_PREV)
            {
                if (PrevCamera!=null && !IsDependOnPosition)
                {
                    ChangeCameraByTime(PrevCamera,_isPrevCameraLocal, ContinueTime);
                }
            }
        }

        /// <summary>
        /// Moves the main camera onto or off Player to match the target camera's parenting, so
        /// later local-space tweens and blends share the target's frame. If both cameras are under
        /// Player, or neither is, nothing changes. Assigning Transform.parent keeps the world pose,
        /// so the camera doesn't jump.
        /// </summary>
        void ChangeMainCameraParent(Camera camera)
        {
            if(camera.transform.parent==Player.transform && Camera.main.transform.parent!=Player.transform)
            {
                Camera.main.transform.parent=Player.transform;
            }
            else if (camera.transform.parent != Player.transform && Camera.main.transform.parent == Player.transform)
            {
                Camera.main.transform.parent = camera.transform.parent;
            }
        }

        void ChangeCameraByTime(Camera camera, bool isLocal, float continue_time)
        {            
            // Tweens longer than 0.05 s move and rotate the main camera linearly toward the
            // target's pose, in local space when the target is a Player child; shorter ones hand
            // the target to QCommon.SetMainCamera instead.
            if (continue_time > 0.05f)
            {
                Hashtable parmas=iTween.Hash("easeType", iTween.EaseType.linear, "time", continue_time);
                // Move and rotate need separate argument tables because each carries its own
                // target key; only the local case adds islocal.
                Hashtable parmas_r=iTween.Hash("easeType", iTween.EaseType.linear, "time", continue_time);
                if (isLocal)
                {
                    parmas.Add("position",camera.transform.localPosition);
                    parmas.Add("islocal",true);
                    parmas_r.Add("rotation",camera.transform.localEulerAngles);
                    parmas_r.Add("islocal", true);
                }
                else
                {
                    parmas.Add("position", camera.transform.position);
                    parmas_r.Add("rotation", camera.transform.eulerAngles);
                }
                iTween.MoveTo(Camera.main.gameObject,parmas);
                iTween.RotateTo(Camera.main.gameObject, parmas_r);
                // The FOV ValueTo targets this trigger object, whose UpdateFov applies each value
                // to the main camera.
                Hashtable parmasFov = iTween.Hash("from", Camera.main.fieldOfView, "to", camera.fieldOfView, "easeType", iTween.EaseType.linear, "time", continue_time, "onupdate", "UpdateFov");
                iTween.ValueTo(gameObject, parmasFov);
            }
            else
            {
                QCommon.SetMainCamera(camera);
            }
        }
        
        /// <summary>
        /// Invoked by iTween through the "onupdate" name set in ChangeCameraByTime, once per tween
        /// step.
        /// </summary>
        private void UpdateFov(float value)
        {
            Camera.main.fieldOfView = value;
        }

        /// <summary>
        /// Blends from the pose saved by CachedCamera to secondCamera by percent: Lerp for
        /// position, Quaternion.Lerp for rotation and Mathf.Lerp for field of view. Example: a
        /// cached FOV of 60, a target of 40 and percent 0.25 give 55. Each frame starts again from
        /// the cached pose, so the camera follows the Player back and forth without drift.
        /// </summary>
        void ChangeCameraByPos(Camera secondCamera, bool isLocal,float percent)
        {
            if (isLocal)
            {
                Camera.main.transform.localPosition = Vector3.Lerp(_cachedCameraTrans.localPosition, secondCamera.transform.localPosition, percent);
                Camera.main.transform.localRotation = Quaternion.Lerp(Quaternion.Euler(_cachedCameraTrans.localRotation), secondCamera.transform.localRotation, percent);
                Camera.main.fieldOfView = Mathf.Lerp(_cachedCameraFov, secondCamera.fieldOfView, percent);
            }
            else
            {
                Camera.main.transform.position = Vector3.Lerp(_cachedCameraTrans.position, secondCamera.transform.position, percent);
                Camera.main.transform.rotation = Quaternion.Lerp(Quaternion.Euler(_cachedCameraTrans.rotation), secondCamera.transform.rotation, percent);
                Camera.main.fieldOfView = Mathf.Lerp(_cachedCameraFov, secondCamera.fieldOfView, percent);
            }
        }

        /// <summary>
        /// Draws the box in the editor as two cubes, each Size.x/2 wide: red for the positive-x
        /// half and green for the negative-x half. With the defaults, red is centred at local x 0.5
        /// and green at -0.5, both at y 2, matching TestInTrigger's extent.
        /// </summary>
        void OnDrawGizmos()
        {
            Gizmos.matrix = Matrix4x4.TRS(this.transform.position, this.transform.rotation,this.transform.localScale);
            Vector3 pos=new Vector3((0.75f - Center.x) * Size.x,
                (0.5f - Center.y) * Size.y,
                (0.5f - Center.z) * Size.z);
            Gizmos.color = Color.red;
            Vector3 fromSize = new Vector3(Size.x*0.5f,Size.y,Size.z);
            Gizmos.DrawCube(pos,fromSize);
            pos.x-=0.5f* Size.x;
            Gizmos.color = Color.green;
            Gizmos.DrawCube(pos, fromSize);
        }
    }
}
