/*
 * Drives a camera from drag and pinch gestures. OnDrag keeps the active drag gesture and OnPinch
 * moves the ideal zoom; each Update eases the current zoom toward the ideal, turns drag movement
 * into an angular velocity that rotates the camera within pitch limits around its initial angles,
 * and then places it according to controlType and zoomType. InitDefaultValues has to run first,
 * since base position, initial angles and default field of view come from what it caches.
 * Smoothing uses unscaled delta time, so it keeps moving when Time.timeScale is 0.
 */
using UnityEngine;
#region usifdef
#endregion

namespace MELVERIX {
	[RequireComponent(typeof(DragRecognizer))]
	[RequireComponent(typeof(PinchRecognizer))]
	[RequireComponent(typeof(Camera))]
	public class QBattleDragView : MonoBehaviour {
		[SerializeField]
		public bool allowUserInput = true;
		[SerializeField]
		public bool reverseControls = false;
		[SerializeField]
		public float dragAcceleration = 15f;
		[SerializeField]
		public float dragDeceleration = 10f;
		[SerializeField]
		public float minZoomAmount = 0; // field of view
		[SerializeField]
		public float minXPitchAngle = -20;
		[SerializeField]
		public float maxXPitchAngle = 20;
		[SerializeField]
		public float minYPitchAngle = -10;
		[SerializeField]
		public float maxYPitchAngle = 10;
		[SerializeField]
		public float idealRotationSmoothingSpeed = 7f;
		[SerializeField]
		public float maxZoomAmount = 50f;
		[SerializeField]
		public ZoomType zoomType = ZoomType.Position;
		[SerializeField]
		public ControlType controlType = ControlType.FreeLook;
		[SerializeField]
		public float SmoothSpeed = 4f;
		[SerializeField]
		public Transform lookAtTarget = null;
		float initXPitchAngle = 0f;
		float initYPitchAngle = 0f;
		Vector2 angularVelocity = Vector2.zero;

		Transform _cachedTransform = null;
		Vector3 basePosition = Vector3.zero;
		Quaternion idealRotation = Quaternion.identity;

		bool useAngularVelocity = false;
		float desiredDistance = 0;

		DragGesture dragGesture = null;
		/// <summary>
		/// Starts true, so no drag is taken until a gesture reports its Started phase.
		/// </summary>
		bool _dragCanceled = true;
		bool _forbidDrag = false;

		// cached values
		float defaultFov;
		float defaultOrthoSize;
		float _idealZoomAmount = 0;
		float _zoomAmount = 0;

		public Transform cachedTransform
		{
			get 
			{
				if(_cachedTransform == null)
					_cachedTransform = transform;
				
				return _cachedTransform;
			}
		}
		public bool forbidDrag
		{
			get 
			{
				return _forbidDrag;
			}
			set
			{
				_forbidDrag = value;
			}
		}

		public bool Dragging {
			get { return dragGesture != null; }
		}

		/// <summary>
		/// Pinches change the ideal zoom and Update eases ZoomAmount toward it; both are clamped to
		/// minZoomAmount..maxZoomAmount.
		/// </summary>
		public float IdealZoomAmount
		{
			get { return _idealZoomAmount; }
			set
			{
				_idealZoomAmount = Mathf.Clamp(value, minZoomAmount, maxZoomAmount);
			}
		}

		public float ZoomAmount
		{
			get { return _zoomAmount; }
			set
			{
				_zoomAmount = Mathf.Clamp(value, minZoomAmount, maxZoomAmount);
				switch (zoomType)
				{
				// In FOV mode zoom narrows the cached default view, never below 0.1: with
				// defaultFov 60, a zoom of 50 gives a field of view of 10. In Position mode the
				// value is only stored and Update moves the camera.
				case ZoomType.FOV:
					if (camera.orthographic)
					{
						camera.orthographicSize = Mathf.Max(defaultOrthoSize - _zoomAmount, 0.1f);
					}
					else
					{
						CameraFov = Mathf.Max(defaultFov - _zoomAmount, 0.1f);
					}
					break;
				case ZoomType.Position:
					break;
				}
			}
		}

		float CameraFov
		{
			get
			{
				return camera.fieldOfView;
			}
			set
			{
				camera.fieldOfView = value;
			}
		}

		public float ZoomPercent
		{
			// With the defaults 0 and 50, a zoom of 25 gives 0.5.
			get { return (ZoomAmount - minZoomAmount) / (maxZoomAmount - minZoomAmount); }
		}

		public void OnDrag(DragGesture gesture)
		{
			if(forbidDrag)
				return;

			// A drag whose start point hits UI under the UI_Chat window's camera is ignored until
			// the next Started phase; without that window the drag is accepted.
			if (gesture.Phase == ContinuousGesturePhase.Started)
			{
				_dragCanceled = false;
				QUIManager.UI_Instance instance = QUIManager.Instance.GetUIByName("UI_Chat");
				if (instance != null && instance.camera != null)
				{
					Ray ray = instance.camera.ScreenPointToRay((Vector3)gesture.StartPosition);
					// The ray has no distance limit and only hits colliders on the UI layer.
					_dragCanceled = Physics.Raycast(ray.origin, ray.direction, Mathf.Infinity, 1 << GameConfig.LAYER_UI);
				}
			}
			
			if(!_dragCanceled)
			{
				// Ended clears dragGesture, which makes Dragging false and lets the angular
				// velocity decay.
				if (gesture.Phase != ContinuousGesturePhase.Ended)
				{
					dragGesture = gesture;
				}
				else
				{
					dragGesture = null;
				}
			}
		}

		/// <summary>
		/// Maps an angle into (-180, 180]: 350 becomes -10 and -190 becomes 170.
		/// </summary>
		static float NormalizePitch(float angle)
		{
			angle = Mathf.Repeat(angle, 360);
			if (angle > 180)
			{
				angle -= 360;
			}
			return angle;
		}
		public Quaternion IdealRotation
		{
			get { return idealRotation; }
			// Setting an ideal rotation stops drag-driven rotation, so Update eases toward this
			// rotation instead.
			set
			{
				idealRotation = value;
				useAngularVelocity = false;
			}
		}
		void LookAt(Vector3 pos)
		{
			IdealRotation = Quaternion.LookRotation(pos - cachedTransform.position);
		}
		public void OnPinch(PinchGesture gesture)
		{
			// Each centimetre of pinch delta shifts the ideal zoom by 5 in the opposite direction,
			// clamped by the setter.
			IdealZoomAmount += -5.0f * gesture.Delta.Centimeters();
		}

		public void InitDefaultValues()
		{
			// cache base position
			basePosition = cachedTransform.position;
			
			// cache initial rotation
			if(lookAtTarget != null)
			{
				if(controlType == ControlType.Orbit)
					cachedTransform.rotation = Quaternion.LookRotation(lookAtTarget.position - cachedTransform.position);
				desiredDistance = (lookAtTarget.position - basePosition).magnitude;
			}
			IdealRotation = cachedTransform.rotation;
			
			// cache initial rotation offsets
			Vector3 localEuler = transform.localEulerAngles;
			initXPitchAngle = localEuler.x;
			initYPitchAngle = localEuler.y;
			
			// cache initial fov
			defaultFov = CameraFov;
			defaultOrthoSize = camera.orthographicSize;
		}
		
		void Update()
		{
			float dt = Time.unscaledDeltaTime;
			
			// update zoom amount
			ZoomAmount = Mathf.Lerp(ZoomAmount, IdealZoomAmount, dt * SmoothSpeed);
			
			// Once a drag sets it, useAngularVelocity stays on until IdealRotation is assigned, so
			// after a release the rotation coasts while the velocity decays.
			if (Dragging && allowUserInput) {
				useAngularVelocity = true;
			}
			
			if (useAngularVelocity) {
				Vector3 localEuler = cachedTransform.localEulerAngles;
				Vector2 targetAngularVelocity = Vector2.zero;
				float decelerationRate = dragDeceleration;
				
				if (Dragging) {
					// While dragging, the target velocity is 480 times the drag movement in
					// centimetres and the blend uses dragAcceleration; otherwise the velocity
					// decays toward zero at dragDeceleration.
					targetAngularVelocity = sensitivity * dragGesture.DeltaMove.Centimeters();
					decelerationRate = dragAcceleration;
				}

				angularVelocity = Vector2.Lerp(angularVelocity, targetAngularVelocity, dt * decelerationRate);
		         
				Vector2 delta = dt * angularVelocity;
		         
				if (reverseControls) {
					delta = -delta;
				}
		         
				// Pitch is tracked relative to the initial angles: with initial x 30 and current x
				// 45 the offset is 15, and a delta of 10 gives 25, clamped to 20, so x becomes 50.
				// Horizontal movement turns the y angle in the opposite sign.
				float xPitchAngle = Mathf.Clamp(NormalizePitch(localEuler.x - initXPitchAngle) + delta.y, minXPitchAngle, maxXPitchAngle);
				float yPitchAngle = Mathf.Clamp(NormalizePitch(localEuler.y - initYPitchAngle) - delta.x, minYPitchAngle, maxYPitchAngle);

				localEuler.x = NormalizePitch(initXPitchAngle + xPitchAngle);
				localEuler.y = NormalizePitch(initYPitchAngle + yPitchAngle);
		         
				cachedTransform.localEulerAngles = localEuler;
		         
				// Keeps idealRotation in step with the dragged rotation so IdealPosition matches
				// the camera.
				idealRotation = cachedTransform.rotation;
		      }
		      else if (idealRotationSmoothingSpeed > 0) {
				cachedTransform.rotation = Quaternion.Slerp(cachedTransform.rotation, IdealRotation, dt * idealRotationSmoothingSpeed);
		      }
		      else {
		         cachedTransform.rotation = idealRotation;
		      }
			
			if(controlType == ControlType.Orbit)
			{
				// Orbit keeps the camera desiredDistance behind the target along its current
				// forward, then backs it off by the zoom in Position mode.
				if(lookAtTarget != null)
					basePosition = lookAtTarget.position - (cachedTransform.forward * desiredDistance);
				cachedTransform.position = (zoomType == ZoomType.Position) ? basePosition - (ZoomAmount * cachedTransform.forward) : basePosition;
			}
			else if(controlType == ControlType.FreeLook)
			{
				float zoomAmount = (zoomType == ZoomType.Position) ? ZoomAmount : 0.0f;
				Vector3 pos = basePosition + (cachedTransform.forward * zoomAmount);
				cachedTransform.position = pos;
			}
		}
		
		/// <summary>
		/// Predicts where Update would settle, using idealRotation and IdealZoomAmount instead of
		/// the current values; in Orbit mode with a target the getter also rewrites basePosition.
		/// </summary>
		public Vector3 IdealPosition
		{
			get
			{
				if(controlType == ControlType.Orbit)
				{
					if(lookAtTarget != null)
						basePosition = lookAtTarget.position - (idealRotation * Vector3.forward * desiredDistance);
					return (zoomType == ZoomType.Position) ? basePosition - (idealRotation * Vector3.forward * IdealZoomAmount) : basePosition;
				}
				else if(controlType == ControlType.FreeLook)
				{
					float zoomAmount = (zoomType == ZoomType.Position) ? IdealZoomAmount : 0.0f;
				   	return (basePosition + (idealRotation * Vector3.forward * zoomAmount));
				}
				else
				{
					return Vector4.zero;
				}
			}
		}

		public void SetupData(Vector3 rot, float zoom)
		{
			// Both zoom values and the rotation are set before IdealPosition is read, and the
			// transform is written directly so no smoothing follows.
			IdealRotation = Quaternion.Euler(rot);
			ZoomAmount = IdealZoomAmount = zoom;
			cachedTransform.position = IdealPosition;
			cachedTransform.rotation = IdealRotation;
		}
		public enum ControlType
		{	
			FreeLook, // camera doesn't necessarily rotate around a specific point
			Orbit	// camera rotates around the initial point of view
		}
		public enum ZoomType
		{
			Position,
			FOV
		}
		const float zoomSpeed = -5;
		const float sensitivity = 480.0f;
	}
}
