/*
 * Moves one or more copies of a particle effect around the edges of a width-by-height rectangle,
 * clockwise on screen: right along the top from x 0, down the right side, back along the bottom
 * and up the left side. InitParticle creates the effect once through QFxManager, keeps the created
 * object as the last particle, clones it for the others, and sets their starting corners. Play
 * activates the object so that FixedUpdate advances each particle by speed times real time
 * elapsed. Stop moves the particles back to the origin and deactivates the object.
 */
using UnityEngine;


namespace MELVERIX
{
    /// <summary>
    /// 粒子特效绕界面背景四边移动
    /// </summary>
    [ExportToLua]
    public class QParticleMoveQuardEffect : MonoBehaviour
    {
        /// <summary>
        /// 速度
        /// </summary>
        private int moveSpeed = 160;
        /// <summary>
        /// 移动距离X
        /// </summary>
        private float moveWidth = 100f;
        /// <summary>
        /// 移动距离Y
        /// </summary>
        private float moveHeight = 100f;
        /// <summary>
        /// 特效数量
        /// </summary>
        private int particleCount = 1;
        /// <summary>
        /// 特效路径
        /// </summary>
        private string particlName = "8_Common_Rotation";
        /// <summary>
        /// 是否正在播放
        /// </summary>
        private bool isPlayAnimation;

        /// <summary>
        /// One object per particle. It is null until InitParticle gets an effect and is never
        /// rebuilt afterwards.
        /// </summary>
        private GameObject[] particleArray;
        /// <summary>
        /// 上次更新时间
        /// </summary>
        private float timeLastUpdate;

        /// <summary>
        /// Starts hidden, since Play is what activates the object. The timestamp here is the base
        /// for the first FixedUpdate step.
        /// </summary>
        private void Awake()
        {
            timeLastUpdate = Time.realtimeSinceStartup;
            isPlayAnimation = false;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// 播放特效
        /// </summary>
        [ExportToLua]
        public void InitParticle(string particle_name, int width, int height, int speed, int particle_count)
        {
            // The settings are stored on every call, but particles are created only on the first
            // successful call; later calls change speed and range for the existing particles.
            particlName = particle_name;
            moveWidth = width;
            moveHeight = height;
            moveSpeed = speed;
            particleCount = particle_count;
            InitParticle();
        }

        /// <summary>
        /// 设置移动范围
        /// </summary>
        public void InitParticle(int width, int height)
        {
            moveWidth = width;
            moveHeight = height;
            InitParticle();
        }

        private void InitParticle()
        {
            if (particleArray == null)
            {
                // The effect is created under this transform. If creation fails, particleArray
                // stays null and a later call tries again.
                QFxManager.FxInfo fxinfo = QFxManager.Instance.CreateFx(particlName, 3, transform, Vector3.zero, Quaternion.identity, false, 0f);
                if (fxinfo != null && fxinfo.fxObject != null)
                {
                    particleArray = new GameObject[particleCount];
                    for (int i = 0; i < particleCount; i++)
                    {
                        // All particles except the last are clones; the last one uses the created
                        // object itself.
                        Transform t = (i < particleCount - 1) ? ((GameObject)GameObject.Instantiate(fxinfo.fxObject)).transform : fxinfo.fxObject.transform;
                        // Starting offsets alternate between the top left and bottom right corners; with width 100
                        // and height 100, particle 1 starts at (100, -100), which is the bottom
                        // right corner.
                        t.localPosition = new Vector3(moveWidth * (i % 2), -moveHeight * (i % 2), 0);
                        particleArray[i] = t.gameObject;
                    }
                }
            }
        }

        /// <summary>
        /// 设置渲染层级
        /// </summary>
        [ExportToLua]
        public void SetRenderQueue(int value)
        {
            if (particleArray != null)
            {
                for (int i = 0; i < particleArray.Length; i++)
                {
                    if (particleArray[i] != null)
                    {
                        QCommon.ChangeParticleRenderQueue(particleArray[i].transform, value);
                    }
                }
            }
        }

        /// <summary>
        /// 播放特效
        /// </summary>
        [ExportToLua]
        public void Play()
        {
            // FixedUpdate moves particles only while this flag is set.
            isPlayAnimation = true;
            gameObject.SetActive(true);
        }

        /// <summary>
        /// 停止播效
        /// </summary>
        [ExportToLua]
        public void Stop()
        {
            // Acts only while playing. Positions return to the top-left corner, so the next Play
            // starts every particle from there.
            if (isPlayAnimation)
            {
                if (particleArray != null)
                {
                    for (int i = 0; i < particleArray.Length; i++)
                    {
                        GameObject obj = particleArray[i];
                        if (obj != null)
                        {
                            obj.transform.localPosition = Vector3.zero;
                        }
                    }
                }
                isPlayAnimation = false;
                gameObject.SetActive(false);
            }
        }

        private void FixedUpdate()
        {
            // Uses real time instead of the fixed delta, so speed is in units per real second.
            float timeNow = Time.realtimeSinceStartup;
            float subTime = timeNow - timeLastUpdate;
            // The timestamp advances even when nothing is playing.
            timeLastUpdate = timeNow;
            if (isPlayAnimation && particleArray != null)
            {
                for (int i = 0; i < particleArray.Length; i++)
                {
                    if (particleArray[i] != null)
                    {
                        // A position that lies off the rectangle's edges matches none of the cases
                        // below and does not move.
                        Transform t = particleArray[i].transform;
                        Vector3 pos = t.localPosition;
                        // With a speed of 160, a 0.02 second step moves 3.2 units.
                        float offsetpos = moveSpeed * subTime;
                        if (pos.x < moveWidth && pos.y >= 0)
                        {
                            // Top edge: moves right along y 0, clamped at the corner.
                            float y = Mathf.Clamp(pos.x + offsetpos, 0, moveWidth);
                            t.localPosition = new Vector3(y, 0f, 0f);
                        }
                        else if (pos.x >= moveWidth && pos.y <= 0 && pos.y > -moveHeight)
                        {
                            // Right edge: moves down to -moveHeight.
                            float y = Mathf.Clamp(pos.y - offsetpos, -moveHeight, 0);
                            t.localPosition = new Vector3(moveWidth, y, 0f);
                        }
                        else if (pos.x <= moveWidth && pos.x > 0 && pos.y <= -moveHeight)
                        {
                            // Bottom edge: moves left toward x 0.
                            float y = Mathf.Clamp(pos.x - offsetpos, 0, moveWidth);
                            t.localPosition = new Vector3(y, -moveHeight, 0f);
                        }
                        else if (pos.x <= 0 && pos.y >= -moveHeight)
                        {
                            // Left edge: moves up to y 0, where the top-edge case takes over.
                            float y = Mathf.Clamp(pos.y + offsetpos, -moveHeight, 0);
                            t.localPosition = new Vector3(0f, y, 0f);
                        }
                    }
                }
            }
        }

    }

}
