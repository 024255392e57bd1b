/*
 * Orbit-style camera around LookAtTarget, zoomed by pinch and able to switch into a close focus
 * view. Start runs Init, which derives angles and distance from the current pose and records the
 * focus camera's offset and both fields of view. OnPinch moves IdealZoomAmount, and Update eases
 * ZoomAmount toward it, placing the camera along its view ray from an aim point UpFix above the
 * target. Pinching far enough in or back out calls ChangeFoucs, which tweens to or from the focus
 * pose and blocks zooming through _isFocusMoving until the tween completes.
 */
using UnityEngine;
using System.Collections;

namespace MELVERIX
{
    [RequireComponent(typeof(PinchRecognizer))]
    [RequireComponent(typeof(Camera))]
	public class QSceneCamera : MonoBehaviour {

        /// <summary>
        /// Zoom is added to desiredDistance in Update, so -10..6 lets the camera come up to 10
        /// units closer or 6 units farther than the set distance.
        /// </summary>
        [SerializeField]
        public float MinZoomAmount = -10;
        [SerializeField]
        public float MaxZoomAmount = 6;
        [SerializeField]
        public Transform LookAtTarget;
        [SerializeField]
        public Camera CamFocus;
        /// <summary>
        /// Per-second rate for the zoom and pitch easing in Update.
        /// </summary>
        [SerializeField]
        public float SmoothSpeed = 4;
        /// <summary>
        /// Seconds for the focus rotation and FOV tweens; the move tween takes 0.2 s longer.
        /// </summary>
        [SerializeField]
        public float FocusTime = 1;
        /// <summary>
        /// Degrees of pitch added per unit of ZoomAmount: -26 at zoom -10 and +15.6 at zoom 6.
        /// </summary>
        [SerializeField]
        public float RotateSpeed=2.6f;
        /// <summary>
        /// Height above LookAtTarget's pivot of the aim point used for both orbit and focus.
        /// </summary>
        [SerializeField]
        public float UpFix = 1.4f;

        /// <summary>
        /// Multiplies the pinch delta in centimetres: a 1 cm delta changes IdealZoomAmount by -5.
        /// </summary>
        private float zoomSpeed = -5;
        
        Transform _cachedTransform;
        Transform cachedTransform
        {
            get
            {
                if (_cachedTransform==null)
                {
                    _cachedTransform=this.transform;
                }
                return this.transform;
            }
        }
        /// <summary>
        /// The y component is the focus camera's height above the target and z its horizontal
        /// distance, both measured in Init; x stays 0.
        /// </summary>
        Vector3 focusPosParam;
        /// <summary>
        /// targetDirection holds the base local euler angles, desiredDistance the base distance
        /// from the aim point, and _basePosition the aim point in LookAtTarget's local space, all
        /// set by SetTranslation.
        /// </summary>
        Vector3 targetDirection;
        float desiredDistance;
        Vector3 _basePosition;

        /// <summary>
        /// Current pitch, eased on its own so LerpAngle can wrap across 0/360.
        /// </summary>
        float _focusPitch;
        float _idealZoomAmount;
        /// <summary>
        /// Gets or sets the ideal zoom amount. Set this to update the Camera Behaviour's idealZoomAmount
        /// </summary>
        public float IdealZoomAmount
        {
            get
            {
                return _idealZoomAmount;
            }
            set
            {
                _idealZoomAmount = Mathf.Clamp(value, MinZoomAmount, MaxZoomAmount);
            }
        }

        float _zoomAmount;
        /// <summary>
        /// Gets the current attached camera's zoom amount. This is the currently viewing zoom amount, where the
        /// IdealZoomAmount is what its lerping towards.
        /// </summary>
        public float ZoomAmount
        {
            get
            {
                return _zoomAmount;
            }
            protected set
            {
                _zoomAmount = Mathf.Clamp(value, MinZoomAmount, MaxZoomAmount);
            }
        }


        bool _isFocusMoving=false;
        bool _isFocus = false;
        bool _isTriggerRotating = false;
        /// <summary>
        /// Ignored during cutscenes or trigger rotation. With the defaults the range is 16, so
        /// focus turns on below -6.8 (20%) and off above -8.4 (10%); the gap keeps small jitters
        /// from toggling. ChangeFoucs then sets the ideal zoom to -10 or 0, each clear of its own
        /// threshold, and no toggling happens while a focus tween runs.
        /// </summary>
        public void OnPinch(PinchGesture gesture)
        {            
            if (QGameModeManager.Instance.IsInCutsceneMode)
            {
                return;
            }

            if (_isTriggerRotating)
            {
                return;
            }

            IdealZoomAmount += zoomSpeed * gesture.Delta.Centimeters();

            if (!_isFocusMoving && _isFocus && IdealZoomAmount > MinZoomAmount + (MaxZoomAmount - MinZoomAmount) * 0.1f)
            {
                ChangeFoucs(false);
            }
            else if (!_isFocusMoving && !_isFocus && IdealZoomAmount < MinZoomAmount + (MaxZoomAmount - MinZoomAmount) * 0.2f)
            {
                ChangeFoucs(true);
            }
        }

        public bool IsFocus()
        {
            return !_isFocusMoving && _isFocus;
        }

        /// <summary>
        /// Reads back the state SetTranslation stored, and as a side effect also reapplies
        /// targetDirection as the local rotation.
        /// </summary>
        public void GetTranslation(ref Vector3 dirRef,ref float zoom, ref float distance)
        {
            dirRef = targetDirection;            
            cachedTransform.localRotation = Quaternion.Euler(dirRef.x, dirRef.y, dirRef.z);            
            zoom = IdealZoomAmount;
            distance = desiredDistance;
        }

        /// <summary>
        /// Use this method instead of setting the translation manually.
        /// </summary>
        /// <param name="angels"> Local euler angles of the camera, relative to the target.</param>
        /// <param name="zoom"> Zoom we want to use, this will be clamped between MinZoomAmount and MaxZoomAmount</param>
        /// <param name="distance"> Distance of the camera from the target.</param>
        public void SetTranslation(Vector3 angels, float zoom = 0,float distance=13.5f)
        {            
            // LookAtTarget falls back to the parent, so _basePosition, computed in the target's
            // local space, lines up with this camera's localPosition when the two are the same
            // object.
            if(LookAtTarget==null)
            {
                LookAtTarget = cachedTransform.parent;
            }
            if (LookAtTarget!=null)
            {
                desiredDistance = distance;
                cachedTransform.localEulerAngles = angels;                
                _basePosition = LookAtTarget.InverseTransformPoint(LookAtTarget.position + Vector3.up * UpFix);
                IdealZoomAmount = ZoomAmount = zoom;
                // Angles are read back from the transform, where Unity normalizes them to 0..360.
                targetDirection = cachedTransform.localEulerAngles;
            }
            // Marks the translation as set, so Init does not overwrite a call made before Start.
            _firstSetDefValue = false;
        }

        private bool _firstSetDefValue=true;
        void Init()
        {
            if (LookAtTarget == null)
            {
                LookAtTarget = cachedTransform.parent;
            }

            if (LookAtTarget != null && _firstSetDefValue)
            {
                // Derives the orbit from the editor-placed pose: the offset from camera to aim
                // point, turned into LookAtTarget's local axes, gives the angles through
                // LookRotation and the distance through its length. Below 0.01 units the direction
                // can't be normalized reliably, so the identity rotation is used.
                Vector3 offset = LookAtTarget.position + Vector3.up * UpFix - cachedTransform.position; 
                offset = LookAtTarget.InverseTransformDirection(offset);
                Quaternion quat=Quaternion.identity;
                float dist=offset.magnitude;
                if(dist>0.01f)
                {
                    quat=Quaternion.LookRotation(offset.normalized);
                }
                SetTranslation(quat.eulerAngles,0, dist);
            }
            
            if (CamFocus==null)
            {
                // When no focus camera is assigned, looks one up by a fixed child path under the
                // parent.
                CamFocus=cachedTransform.parent.Find("Camera/FocusCamera").GetComponent<Camera>();
            }

            if (CamFocus!=null && LookAtTarget!=null)
            {
                focusFov = CamFocus.fieldOfView;
                // Keeps only height and horizontal distance, so GetFocusParam can place the focus
                // camera around the target in whatever direction the main camera faces.
                Vector3 focusOffset = CamFocus.transform.position - LookAtTarget.position;
                focusPosParam.x=0;
                focusPosParam.y = focusOffset.y;
                focusPosParam.z = Mathf.Sqrt(focusOffset.x*focusOffset.x+focusOffset.z*focusOffset.z);
            }
            // Field of view restored when leaving focus; it is read from Camera.main, not from
            // this camera.
            initFov = Camera.main.fieldOfView;
            SyncLocalValues();
        }

        /// <summary>
        /// Copies the actual local pitch into _focusPitch, so easing in Update resumes from where a
        /// tween left off.
        /// </summary>
        private void SyncLocalValues()
        {
            var localEulerAngles = cachedTransform.localEulerAngles;
            _focusPitch = localEulerAngles.x;
        }

        // Use this for initialization
        void Start()
        {
            Init();           
        }

        /// <summary>
        /// iTween completion callback of the focus move; clears the moving flag only after the move
        /// ends.
        /// </summary>
        private void SetIsFocus()
        {
            _isFocus = true;
            _isFocusMoving = false;
        }

        private void ResetIsFocus()
        {
            _isFocus = false;
            _isFocusMoving = false;
        }

        private float focusFov;
        private float initFov;
        /// <summary>
        /// The focus branch sets IdealZoomAmount to the minimum so the pinch check treats the
        /// camera as focused, then tweens to the pose from GetFocusParam. The move lasts
        /// FocusTime+0.2, so SetIsFocus fires after the rotation and FOV tweens end. FOV is tweened
        /// only when it differs by more than 0.05.
        /// </summary>
        public void ChangeFoucs(bool isFocus)
        {
            if (isFocus && CamFocus != null && this.camera != null)
            {

                _isFocusMoving = true;
                IdealZoomAmount = MinZoomAmount;

                Vector3 toPos = Vector3.zero;
                Vector3 toRot = Vector3.zero;
                GetFocusParam(ref toPos, ref toRot);

                iTween.MoveTo(this.gameObject, iTween.Hash("position", toPos, "time", FocusTime + 0.2f, "isLocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "SetIsFocus"
                    , "oncompletetarget", this.gameObject
                    ));
                iTween.RotateTo(this.gameObject, iTween.Hash("rotation", toRot, "time", FocusTime, "isLocal", true, "easetype", iTween.EaseType.linear));

                if(Mathf.Abs(this.camera.fieldOfView - focusFov)>0.05f)
                {
                    System.Collections.Hashtable parmasFov = iTween.Hash("from", this.camera.fieldOfView, "to", focusFov, "time", FocusTime, "easeType", iTween.EaseType.linear, "onupdate", (System.Action<object>)((newValue) =>
                    {
                        this.camera.fieldOfView = (float)newValue;
                    }));
                    iTween.ValueTo(this.gameObject, parmasFov);
                }
                
            }
            else
            {
                // Runs for unfocus and also when focus was asked for but CamFocus or the camera is
                // missing. Zero zoom is set before GetTargetPos and GetTargetAngles read
                // ZoomAmount, so the tween returns to the base orbit pose; on completion the flags
                // clear and the pitch is resynced.
                _isFocusMoving = true;
                IdealZoomAmount = 0;
                ZoomAmount = 0;

                iTween.MoveTo(this.gameObject, iTween.Hash("position", GetTargetPos(), "time", FocusTime + 0.2f, "isLocal", true, "easetype", iTween.EaseType.linear, "oncomplete", (System.Action<object>)((newValue) =>
                {
                    ResetIsFocus();
                    SyncLocalValues();
                })));
                iTween.RotateTo(this.gameObject, iTween.Hash("rotation", GetTargetAngles(), "time", FocusTime, "isLocal", true, "easetype", iTween.EaseType.linear));

                if (this.camera != null && Mathf.Abs(this.camera.fieldOfView - initFov) > 0.05f)
                {
                    System.Collections.Hashtable parmasFov = iTween.Hash("from", this.camera.fieldOfView, "to", initFov, "time", FocusTime, "easeType", iTween.EaseType.linear, "onupdate", (System.Action<object>)((newValue) =>
                    {
                        this.camera.fieldOfView = (float)newValue;
                    }));
                    iTween.ValueTo(this.gameObject, parmasFov);
                }
            }
        }

		// Update is called once per frame
		void Update () {
            // Idle easing: each frame ZoomAmount covers dt*SmoothSpeed of the remaining gap, about
            // 6.7% at 60 fps with SmoothSpeed 4. The camera sits on its view ray behind the aim
            // point at ZoomAmount+desiredDistance, for example 13.5 + (-10) = 3.5 units.
            if (!_isTriggerRotating && !_isFocusMoving && !_isFocus && Mathf.Abs(ZoomAmount - IdealZoomAmount) > 0.001f)
            {
                float dt = Time.deltaTime;
                ZoomAmount = Mathf.Lerp(ZoomAmount, IdealZoomAmount, dt * SmoothSpeed);

                _focusPitch = Mathf.LerpAngle(_focusPitch,targetDirection.x + ZoomAmount * RotateSpeed,dt * SmoothSpeed);
                var temVec=targetDirection;
                temVec.x = _focusPitch;
                cachedTransform.localEulerAngles = temVec;

                cachedTransform.localPosition = (_basePosition - cachedTransform.localRotation * Vector3.forward * (ZoomAmount+ desiredDistance));
            }
		}

        /// <summary>
        /// The pose the Update easing converges to for the current ZoomAmount; used as the unfocus
        /// tween target.
        /// </summary>
        private Vector3 GetTargetAngles()
        {
            return new Vector3(targetDirection.x + ZoomAmount * RotateSpeed, targetDirection.y, targetDirection.z);
        }

        private Vector3 GetTargetPos()
        {
            Quaternion rotation = Quaternion.Euler(targetDirection.x + ZoomAmount * RotateSpeed, targetDirection.y, targetDirection.z);
            return _basePosition - rotation * Vector3.forward * (ZoomAmount + desiredDistance);
        }

        /// <summary>
        /// Moves the focus camera itself: it goes behind the target, opposite this camera's
        /// horizontal forward, at the recorded height and horizontal distance, aimed at the aim
        /// point. Its local position and angles become this camera's local tween target. Example:
        /// forward (0,-0.6,0.8) negates and flattens to (0,0,-0.8), normalized to (0,0,-1), so the
        /// focus camera sits focusPosParam.z units along -z.
        /// </summary>
        private void GetFocusParam(ref Vector3 pos, ref Vector3 rot)
        {
            if (CamFocus != null && LookAtTarget!=null)
            {
                focusFov = CamFocus.fieldOfView;
                Transform focusTrans = CamFocus.transform;
                Vector3 offsetDir = -cachedTransform.forward;
                offsetDir.y = 0;
                Vector3 offset = offsetDir.normalized * focusPosParam.z + focusPosParam.y * Vector3.up + LookAtTarget.position;
                focusTrans.position = offset;
                focusTrans.rotation = Quaternion.LookRotation(LookAtTarget.position + Vector3.up*UpFix - focusTrans.position);
                pos = focusTrans.localPosition;
                rot = CamFocus.transform.localEulerAngles;
            }
        }
	}
}
