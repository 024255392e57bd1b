using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// Per-target shake component; one target can hold several, each told apart by name.
    /// </summary>
    public class QCameraShake : MonoBehaviour
    {
        #region Static
        /// <summary>
        /// Shakes the camera for the set period of time (lifetime) and ticks (t_scale).
        /// Amount is the possible shake.x and shake.y
        /// </summary>
        public enum ShakeType { Position, Rotation, Mix12 };
        /// <summary>
        /// Removes every shake on the target with this name; disabling first lets OnDisable restore
        /// the pose.
        /// </summary>
        public static void StopShake(GameObject target, string name)
        {
            QCameraShake[] csArr = target.GetComponents<QCameraShake>();
            foreach (QCameraShake c in csArr)
            {
                if (c.shakeName == name)
                {
                    c.enabled = false;
                    Destroy(c);
                }
            }
        }
        public static void StopShake(GameObject target)
        {
            QCameraShake[] csArr = target.GetComponents<QCameraShake>();
            foreach (QCameraShake c in csArr)
            {
                c.enabled = false;
                Destroy(c);
            }
        }
        /// <summary>
        /// Adds a new component on every call, so shakes overlap rather than replace each other.
        /// </summary>
        public static void Begin(GameObject cam, ShakeType type, string name, float time, float delay, Vector3 amount, float hz)
        {
            if (cam != null)
            {
                //that the calling function doesn't need to touch camera shake
                QCameraShake qcs = cam.AddComponent<QCameraShake>();
                qcs.Shake(type, name, time, delay, amount, hz);
            }
        }
        #endregion

        #region fields

        string shakeName = string.Empty;

        float lifeTime;
        float delayTime;
        /// <summary>
        /// Overwritten by Shake's Hz argument, which is used as a period in seconds, not as a
        /// frequency.
        /// </summary>
        float t_scale = 0.05f; //how quickly it changes intensity. (low value = sharp)

        Vector3 amount = new Vector3(0.5f, 0.5f, 0.5f);
        Vector3 _tweenTarget = new Vector3(0, 0, 0);
        Vector3 _orgPos;
        Vector3 _targetPos;

        Quaternion _orgRot;
        Quaternion _targetRot;
        Quaternion _tweenRot = Quaternion.identity;

        bool firstUpdate = true;
        float _startTime;

        Transform _transform;

        float _nextShake;
        float _it;

        ShakeType _shakeType;

        #endregion
        
        void Shake(ShakeType type, string strName, float time, float delay, Vector3 am, float Hz)
        {
            _shakeType = type;
            shakeName = strName;

            lifeTime = time;
            t_scale = Hz;
            amount = am;
            delayTime = delay;

            firstUpdate = true;
            _nextShake = 0;
            _startTime = 0;

            enabled = true;
        }

        /// <summary>
        /// Starts disabled so nothing runs until Shake sets its parameters.
        /// </summary>
        void Awake()
        {
            _transform = transform;            
            firstUpdate = true;
            this.enabled = false;
        }

        void Update()
        {
            // Counts from zero in scaled time, including the delay.
            _startTime += Time.deltaTime;

            //Delay time has been passed
            if (_startTime > delayTime)
            {
                //In the middle of its shaking time 
                if (lifeTime > _startTime - delayTime)
                {
                    //Save the original position, which will be referenced to shake the camera 
                    if (firstUpdate)
                    {
                        // The rest pose is captured after the delay, not when the shake was added.
                        _orgPos = _transform.localPosition;
                        _orgRot = _transform.localRotation;
                        foreach (QCameraShake c in GetComponents<QCameraShake>())
                        {
                            if (c != this && c.enabled && !c.firstUpdate)
                            {
                                _orgPos = c._orgPos;
                                _orgRot = c._orgRot;
                                break;
                            }
                        }
                        _targetPos = _orgPos;
                        _targetRot = _orgRot;

                        firstUpdate = false;
                    }
                    UpdateTween();
                }
                else //fin. Remove the component.
                {
                    // Disabling before Destroy makes OnDisable restore the saved pose.
                    this.enabled = false;
                    Destroy(this);
                }
            }
        }

        void OnDisable()
        {
            // The pose is restored only if it was captured, so a shake removed during its delay
            // never moves the object.
            if (!firstUpdate)
            {
                //Restore the original Transform
                _transform.localPosition = _orgPos;
                _transform.localRotation = _orgRot;
            }
            _nextShake = 0;
            _startTime = 0;
            firstUpdate = true;
        }

        #region Multi-Shake


        void UpdateTweenPosition()
        {
            if (_nextShake < _startTime) //Necessary changes after the whole ticks
            {
                // Next retarget comes in 62.5 to 100 percent of t_scale; 0.05 gives 0.031 to 0.05
                // s.
                _it = Random.Range(t_scale / 1.6f, t_scale);
                _nextShake = _startTime + _it;

                //Set some random position based on the Shake.x and .y
                _tweenTarget.x = UnityEngine.Random.Range(-amount.x, amount.x);
                _tweenTarget.y = UnityEngine.Random.Range(-amount.y, amount.y);
                _tweenTarget.z = UnityEngine.Random.Range(-amount.z, amount.z);

                //Transform to local location
                _tweenTarget = _transform.InverseTransformDirection(_tweenTarget) + _orgPos;
            }
            float f = this.GetTimeStep();

            //Move camera from one random point to another random point
            _targetPos = Vector3.Lerp(
                _orgPos,
                Vector3.Slerp(_targetPos, _tweenTarget, f),
                GetDimFactor() * Time.timeScale
            );
            _transform.localPosition = _targetPos;
        }

        // Reduces the function of the time passed.
        float GetDimFactor()
        {
            // Falls linearly from 1 to 0 over the lifetime; halfway through it is 0.5.
            return Mathf.Clamp01(1 - (this._startTime - delayTime) / (lifeTime));
        }

        // A kind of time interval
        float GetTimeStep()
        {
            // Fraction of the distance left to cover this frame, so the target is reached just as
            // the next retarget is due.
            return ((_nextShake - _startTime) > 0) ? Mathf.Clamp01(Time.deltaTime / (_nextShake - _startTime)) : 1.0f;
        }

        void UpdateTweenRotation()
        {
            if (_nextShake < _startTime)//Necessary changes after the whole ticks
            {
                _it = Random.Range(t_scale / 1.6f, t_scale);
                // Rotation uses a fixed period; the random value above is overwritten.
                _it = t_scale;
                _nextShake = _startTime + _it;
                Vector3 euler = new Vector3();

                euler.x = UnityEngine.Random.Range(-amount.x, amount.x);
                euler.y = UnityEngine.Random.Range(-amount.y, amount.y);
                euler.z = UnityEngine.Random.Range(-amount.z, amount.z);

                // Random euler offset in degrees, applied on top of the rest rotation.
                _tweenRot = Quaternion.Euler(euler) * _orgRot;
            }
            float f = this.GetTimeStep();
            _targetRot = Quaternion.Lerp(
                _orgRot,
                Quaternion.Lerp(_targetRot, _tweenRot, f),
                GetDimFactor() * Time.timeScale
            );
            _transform.localRotation = _targetRot;
        }

        void UpdateTween()
        {
            switch ((ShakeType)(_shakeType))
            {
                case ShakeType.Position:
                    this.UpdateTweenPosition();
                    break;
                case ShakeType.Rotation:
                    this.UpdateTweenRotation();
                    break;
                // Both update methods advance the shared _nextShake, so it is reset between them
                // to let the rotation step retarget on the same tick as the position step.
                case ShakeType.Mix12:
                    float mixNext = _nextShake;
                    this.UpdateTweenPosition();
                    _nextShake = mixNext;
                    this.UpdateTweenRotation();
                    break;
            }
        }

        #endregion
    }
}
