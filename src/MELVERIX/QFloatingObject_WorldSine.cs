/*
 * Bobs the object along its parent's up axis with a sine wave and spins it about its own Y axis.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QFloatingObject_WorldSine : MonoBehaviour
    {
        [SerializeField]
        public float phase = 0f;

        [SerializeField]
        public float maxOffset = 5f;

        [SerializeField]
        public float frequency = 1f;

        [SerializeField]
        public float rotationYSpeed = 15f;

        private Transform m_transform;
        private Vector3 m_origin;

        private void Awake()
        {
            m_transform = transform;
        }

        private void Update()
        {
            float fEpsilon = float.Epsilon;

            if (Mathf.Abs(maxOffset) > fEpsilon && Mathf.Abs(frequency) > fEpsilon)
            {
                // The offset is sin(frequency*time + phase)*maxOffset; with frequency 1 and phase
                // 0 it peaks at maxOffset near 1.57 s. The bob is skipped when amplitude or
                // frequency is zero.
                m_transform.localPosition = m_origin + Mathf.Sin(frequency * Time.time + phase) * maxOffset * Vector3.up;
            }

            if (Mathf.Abs(rotationYSpeed) > fEpsilon)
            {
                m_transform.Rotate(Vector3.up, rotationYSpeed * Time.deltaTime, Space.Self);
            }
        }

        /// <summary>
        /// The origin is captured on each enable and restored on disable; Awake runs first, so
        /// m_transform is already set.
        /// </summary>
        private void OnEnable()
        {
            m_origin = m_transform.localPosition;
        }

        private void OnDisable()
        {
            m_transform.localPosition = m_origin;
        }
    }
}
