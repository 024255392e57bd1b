/*
 * Lays out a ring of progress points around this object and fills them in one at a time with sound
 * and particle effects. Init clones a hidden "Point" child and a "BG" child into evenly spaced
 * spots on a circle of radius R, starting at the top and going clockwise. The background clones
 * are shown at once, while the point clones start hidden. PlayEnhanceEffect stores the enhance
 * parameters and starts a repeating timer that reveals one point per tick, beginning at the old
 * progress. On level-up the timer first runs to the end of the ring. After a short delay the ring
 * is rebuilt with the new count, and a second pass fills it up to the enhanced progress before the
 * finish event is sent. currentIndex and enhanceParam are shared by these timed callbacks, so Init
 * must run before PlayEnhanceEffect.
 */
using UnityEngine;

namespace MELVERIX
{
    // Unity UI circle or other widgets with this script
    // It can be used anywhere
    public class QUICircle : MonoBehaviour
    {
        /// <summary>
        /// An angle of π/2 puts point 0 straight above the centre, at (0, R).
        /// </summary>
        private const float AngleZeroPI = Mathf.PI / 2f;
        /// <summary>
        /// Templates found by name, and the clones made from them; PointsBG is always built
        /// alongside Points with the same length.
        /// </summary>
        private Transform PrefabPoint;
        private Transform PrefabPointBG;
        private Transform[] Points;
        private Transform[] PointsBG;
       
        // init 
        private int MaxNum = 10;
        /// <summary>
        /// Ring radius in local units. It is read only in Init, so changing it moves nothing until
        /// the next Init.
        /// </summary>
        [SerializeField]
        public float R = 100f;
        // end
    
        // interact
        private QEnhanceParam enhanceParam;
        /// <summary>
        /// Index of the next point to reveal. The timed callbacks advance it and
        /// PercentOneByOneWithLeveUp_Finished resets it.
        /// </summary>
        private int currentIndex;

        /// <summary>
        /// Finds the templates only on the first call and hides them so they never show as extra
        /// points. Children named "Point" and "BG" must exist.
        /// </summary>
        void InitPrefab()
        {
            if (PrefabPoint == null)
            {
                PrefabPoint = this.transform.Find("Point");
                PrefabPointBG = this.transform.Find("BG");
                PrefabPoint.gameObject.SetActive(false);
                PrefabPointBG.gameObject.SetActive(false);
            }
        }

        public void Init(int num)
        {
            //init prefabs
            if (Points != null)
            {
                // Destroys the clones of a previous Init. PointsBG uses the same index because
                // both arrays are created together.
                for (int i = 0; i < Points.Length; i++)
                {
                    if (Points[i] != null)
                    {
                        UnityEngine.GameObject.Destroy(Points[i].gameObject);
                    }
                    if (PointsBG[i] != null)
                    {
                        UnityEngine.GameObject.Destroy(PointsBG[i].gameObject);
                    }
                }
            }
            // Runs after the cleanup and before any cloning, so the templates are resolved on the
            // very first Init.
            InitPrefab();

            MaxNum = num;
            Points = new Transform[MaxNum];
            PointsBG = new Transform[MaxNum];
            for (int i = 0; i < MaxNum; i++)
            {
                // The angle steps clockwise. With MaxNum 4 it gives π/2, 0, -π/2 and -π, which
                // places the points at the top, right, bottom and left.
                float angle = AngleZeroPI - 2f * Mathf.PI * i / MaxNum;
                float mCosX = R * Mathf.Cos(angle);
                float mSinY = R * Mathf.Sin(angle);
                // Point clones start inactive and are shown later by SetPercent or the fill
                // callbacks.
                GameObject go = (GameObject)GameObject.Instantiate(PrefabPoint.gameObject);
                go.SetActive(false);
                go.name = "Point_" + i;
                Transform t = go.transform;
                // The localPosition set last decides where the clone sits under this transform.
                t.parent = transform;
                t.localScale = Vector3.one;
                t.position = Vector3.zero;
                t.localPosition = new Vector3(mCosX, mSinY, 0);
                Points[i] = t;

                // Background clones are active at once, so the whole ring outline shows while the
                // points are still hidden.
                go = (GameObject)GameObject.Instantiate(PrefabPointBG.gameObject);
                go.SetActive(true);
                go.name = "PointBG_" + i;
                t = go.transform;
                t.parent = transform;
                t.localScale = Vector3.one;
                t.position = Vector3.zero;
                t.localPosition = new Vector3(mCosX, mSinY, 0);
                PointsBG[i] = t;
            }
        }

        /// <summary>
        /// Only shows points 0 to num-1 and never hides any. num must not exceed the count given to
        /// Init.
        /// </summary>
        public void SetPercent(int num)
        {
            // show 
            for (int i = 0; i < num; i++)
            {
                Points[i].gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Filling starts at oldProgress, so the points before it are expected to be visible
        /// already.
        /// </summary>
        public void PlayEnhanceEffect(QEnhanceParam param)
        {
            enhanceParam = param;
            currentIndex = enhanceParam.oldProgress;
            PlayParticleEffect(param.isLevelUp);
        }
        /// <summary>
        /// InvokeRepeating calls by method name after 0.1 s and then every 0.2 s. These strings
        /// must match the public methods and the CancelInvoke calls exactly.
        /// </summary>
        private void PlayParticleEffect(bool is_level_up)
        {
            // each 0.2 s switching a point
            InvokeRepeating(is_level_up ? "SetPercentOneByOneWithLeveUp" : "SetPercentOneByOne", 0.1f, 0.2f);
        }

        /// <summary>
        /// Each tick plays the sound, puts a pooled effect on the current point and reveals that
        /// point. After the last point of the ring it stops repeating and schedules the finish 0.2
        /// s later.
        /// </summary>
        public void SetPercentOneByOneWithLeveUp()
        {
            QSoundManager.Instance.PlaySfx(12032);
            // play one particle
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool(
                "8_ZB_baodian_01",
                3, 
                transform,
                new Vector3(0, 0, 0),
                Quaternion.identity,
                true,
                0.2f);
            // The effect is created under this transform and then moved to the point's world
            // position. If the pool returns nothing, the point is still revealed.
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform tt = fxInfo.fxObject.transform;
                tt.position = Points[currentIndex].position;
                QCommon.ChangeParticleRenderQueue(tt, 3105);
            }

            // Reveals the point and then advances. With MaxNum 10 and oldProgress 7, ticks reveal
            // 7, 8 and 9, and index 10 ends the pass.
            Points[currentIndex++].gameObject.SetActive(true);
            if (currentIndex >= MaxNum)
            {
                CancelInvoke("SetPercentOneByOneWithLeveUp");

                // wait for the particle effect finish
                QEventCenter.Instance.SendTimerHandlerEvent(
                    QEventType.EVENT_UI_EQUIPMENT_ENHANCE_LEVEL_UP_TIMER,
                    PercentOneByOneWithLeveUp_Finished,
                    null, 0.2f);

            }
        }

        /// <summary>
        /// Plays the second effect and rebuilds the ring with NewMaxNum, so every old point is
        /// destroyed and the new ring starts empty. It then sends the level-up event with the
        /// parameters and refills from 0 with the normal pass.
        /// </summary>
        void PercentOneByOneWithLeveUp_Finished(object param)
        {
            QFxManager.Instance.CreateFxWithPool(
                "8_ZB_shengji_01",
                3, 
                transform,
                new Vector3(0, 0, 0),
                Quaternion.identity,
                true,
                2.0f);
            
            Init(enhanceParam.NewMaxNum);
            // change the data 
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_EQUIPMENT_ENHANCE_LEVEL_UP, enhanceParam);
            // half-way, change the state
            currentIndex = 0;
            PlayParticleEffect(false);
        }

        /// <summary>
        /// Normal pass. With old progress 3 and enhanced progress 5, the first tick reveals 3 and
        /// the second reveals 4 and finishes. The sound plays on every tick, including one that
        /// only finishes.
        /// </summary>
        public void SetPercentOneByOne()
        {
            QSoundManager.Instance.PlaySfx(12032);
            bool is_finish = false;
            // Covers the case with nothing to reveal, for example when the old progress already
            // equals the target: the pass finishes on its first tick without an effect.
            if (currentIndex == enhanceParam.enhancedProgress)
            {
                is_finish = true;
            }
            else
            {
                // create effect 
                QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool(
                    "8_ZB_baodian_01",
                    3, 
                    transform,
                    new Vector3(0, 0, 0),
                    Quaternion.identity,
                    true,
                    2.0f);
               if (fxInfo != null && fxInfo.fxObject != null)
               {
                   Transform tt = fxInfo.fxObject.transform;
                   tt.position = Points[currentIndex].position;
                   QCommon.ChangeParticleRenderQueue(tt, 3105);
               }

               Points[currentIndex++].gameObject.SetActive(true); 
               if (currentIndex >= enhanceParam.enhancedProgress)
               {
                   is_finish = true;
               }
            }
            if (is_finish)
            {
                // Stops the repeat before sending the finish event, which carries no payload.
                CancelInvoke("SetPercentOneByOne");
                // notify the enhance view that the particle effect have finish
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_EQUIPMENT_ENHANCE_FINISH, null);
            }
        }

    }
}
