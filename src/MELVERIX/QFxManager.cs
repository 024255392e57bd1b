/*
 * Loads, places, times, pools and destroys particle effect GameObjects through a lazily created
 * singleton exposed to Lua. CreateFx loads an effect from an asset bundle or from a Resources path
 * picked by fxType, parents and positions it, and can schedule a timer that destroys it.
 * CreateFxWithPool first tries to reuse a pooled instance keyed by resource name, and its timer
 * hands the effect to ReleaseFx, which either pools it with an expiry time or destroys it if it
 * was scaled. FixedUpdate, which something outside this class must call, destroys pooled effects
 * whose expiry has passed. Init must run before loading or destroying in asset bundle mode, since
 * that is where resMgr is set.
 */
using System.Collections.Generic;
using UnityEngine;
namespace MELVERIX
{
    [ExportToLuaAttribute]
    public class QFxManager
    {
        #region Moving
        /// <summary>
        /// Seconds a released effect may wait in the pool; ReleaseFx stores Time.time plus this
        /// value, and FixedUpdate destroys the entry once that time has passed.
        /// </summary>
        private const float fxObjectLifeTime = 30.0f;

        // FxParticle

        [ExportToLuaAttribute]
        public class FxInfo
        {
            [ExportToLuaAttribute]
            public GameObject fxObject;
            [ExportToLuaAttribute]
            public string fxPath;

            /// <summary>
            /// Set by ScaleParticle and ScaleParticleRC, which multiply start size and speed in
            /// place. ReleaseFx destroys a dirty effect instead of pooling it, so a scaled instance
            /// is not handed out again.
            /// </summary>
            public bool isDirty;

            public FxInfo()
            {
                isDirty = false;
            }
        }

        /// <summary>
        /// Two parallel lists: listLifeTime[i] is the expiry time of listFxObject[i], so every add
        /// or remove must touch both at the same index.
        /// </summary>
        private class FxList
        {
            public List<FxInfo> listFxObject;
            public List<float> listLifeTime;

            public FxList()
            {
                listFxObject = new List<FxInfo>();
                listLifeTime = new List<float>();
            }
        }

        /// <summary>
        /// Maps the fxPath of released effects to the instances waiting for reuse; CreateFxWithPool
        /// reads it and ReleaseFx fills it.
        /// </summary>
        private readonly Dictionary<string, FxList> poolFx = new Dictionary<string, FxList>();

        #endregion

        #region Singleton

        private static QFxManager instance;

        [ExportToLuaAttribute]
        public static QFxManager Instance
        {
            // Created on first access. After Destroy clears it, the next access builds a fresh
            // instance whose resMgr stays unset until Init is called again.
            get { return instance ?? (instance = new QFxManager()); }
        }

        // Keep it for lua usage
        public QFxManager() { }

        #endregion

        #region Fx Root

        private static Transform transFxRoot;

        /// <summary>
        /// The root is static and shared by every instance. Unity's overloaded null check also
        /// reports a destroyed root as null, so a new unnamed top-level GameObject is built in that
        /// case too.
        /// </summary>
        private static Transform GetFxRoot()
        {
            if (transFxRoot == null)
            {
                transFxRoot = new GameObject().transform;
                transFxRoot.parent = null;
            }

            return transFxRoot;
        }

        #endregion

        #region Init And Cleanup

        private QResourceManager resMgr;

        public void Init()
        {
            // Loading from asset bundles and unloading them in DestroyFx both go through this
            // reference, so calling them before Init fails on a null resMgr.
            resMgr = QResourceManager.Instance;
        }

        /// <summary>
        /// Only effects sitting in the pool are destroyed; effects in use, or waiting on a release
        /// timer, are left alone.
        /// </summary>
        public void Cleanup()
        {
            foreach (KeyValuePair<string, FxList> pair in poolFx)
            {
                FxList fxList = pair.Value;
                List<FxInfo> list = fxList.listFxObject;
                for (int i = 0; i < list.Count; ++i)
                {
                    FxInfo obj = list[i];
                    DestroyFx(obj);
                }

                fxList.listFxObject.Clear();
                fxList.listLifeTime.Clear();
            }

            poolFx.Clear();
        }

        /// <summary>
        /// Cleans up the pool and drops the singleton, so the next Instance access creates a new
        /// manager.
        /// </summary>
        public static void Destroy()
        {
            if (instance != null)
            {
                instance.Cleanup();
                instance = null;
            }
        }

        #endregion

        #region FX

        [ExportToLuaAttribute]
        public FxInfo CreateFx(string resName, int fxType, bool isAutoRelease = true, float durationTime = 0f)
        {
            // Shorthand that places the effect at the origin of the shared fx root with no
            // rotation.
            return CreateFx(resName, fxType, GetFxRoot(), Vector3.zero, Quaternion.identity, isAutoRelease, durationTime);
        }

        [ExportToLuaAttribute]
        public FxInfo CreateFxWithPool(string resName, int fxType, bool isAutoRelease = true, float durationTime = 0f)
        {
            return CreateFxWithPool(resName, fxType, GetFxRoot(), Vector3.zero, Quaternion.identity, isAutoRelease, durationTime);
        }

        /// <summary>
        /// Reads EffectDisplayCfg by id. Its hang point names the bone used as parent, and its
        /// three-element offset and rotation arrays give the local position and the Euler angles.
        /// fxType is always 1 here. Returns null when there is no config for the id.
        /// </summary>
        public FxInfo CreatreFx(QActorController actor, int effectId, bool withPool = true, bool autoRelease = false)
        {
            var config = CfgManager.GetConfigById<EffectDisplayCfg>(effectId);
            if (config != null)
            {
                var parent = actor.GetBoneTransform(config._HangPoint);
                var offset = new Vector3(config._Offset[0], config._Offset[1], config._Offset[2]);
                var rotation = Quaternion.Euler(config._Rotation[0], config._Rotation[1], config._Rotation[2]);
                if (withPool)
                {
                    return CreateFxWithPool(config.EffectName, 1, parent, offset, rotation, autoRelease);
                }
                return CreateFx(config.EffectName, 1, parent, offset, rotation, autoRelease);
            }
            return null;
        }

        #endregion

        #region Advanced create-release API

        [ExportToLuaAttribute]
        public FxInfo CreateFx(string resName, int fxType, Transform parent, Vector3 offset, Quaternion rotation, bool isAutoRelease = true, float durationTime = 0f)
        {
            // The FxInfo comes from ObjectPool and is returned even when loading fails, so callers
            // must check fxObject rather than the FxInfo itself.
            FxInfo go = ObjectPool<FxInfo>.Get();
            if (GameConfig.UseABFx)
            {
                go.fxObject = resMgr.LoadFxAssetBundle(resName, fxType);
            }
            else
            {
                // Example: fxType 2 with resName "Smoke" loads "Effect/Scene_FX/Smoke". Any type
                // other than 2 or 3 falls back to Character_FX.
                var path = (fxType == 3 ? "Effect/UI_FX/" :
                    fxType == 2 ? "Effect/Scene_FX/" : "Effect/Character_FX/") + resName;
                go.fxObject = QResourceManager.LoadResource(path);
            }

            if (go.fxObject == null)
            {
                QDebug.Log(DEBUG_LEVEL.Info, "[CreateParticle] Fx does not exist : " + resName, DEBUG_CATEGORY.EFFECT);
                return go;
            }

            go.fxObject.name = resName;
            // fxPath is both the pool key used by ReleaseFx and the bundle name unloaded in
            // DestroyFx.
            go.fxPath = resName;
            var transObj = go.fxObject.transform;
            transObj.parent = parent;
            transObj.localPosition = offset;
            transObj.localRotation = rotation;
            go.fxObject.SetActive(true);

            if (isAutoRelease)
            {
                // A duration under 0.05 counts as not given, so it is measured from the particles
                // plus a 0.5 s margin. Example: startDelay 0.2 and startLifetime 1.5 give 1.7 +
                // 0.5 = 2.2 s. With no particle systems at all it becomes 0.5 s.
                if (durationTime < 0.05f)
                {
                    durationTime = GetParticleDuration(go.fxObject.transform) + 0.5f;
                }

                // The timer destroys the object and returns the FxInfo to ObjectPool, so the
                // caller must not touch it after durationTime. A looping effect (-1 from
                // GetParticleDuration) has no end, so it gets no timer and plays on.
                if (durationTime > 0f)
                {
                    QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, (o) =>
                    {

                        var fx = o as FxInfo;
                        if (fx != null)
                        {
                            DestroyFx(fx);
                            ObjectPool<FxInfo>.Free(fx);
                        }

                    }, go, durationTime);
                }
            }

            // UI effects, type 3, are moved recursively onto the UI effect layer so UI cameras
            // render them.
            if (fxType == 3)
            {
                go.fxObject.transform.ChangeLayerRecursively(GameConfig.LAYER_UI_FX);
            }
            return go;
        }

        [ExportToLuaAttribute]
        public FxInfo CreateFxWithPool(string resName, int fxType, Transform parent, Vector3 offset, Quaternion rotation, bool isAutoRelease = true, float durationTime = 0f)
        {
            // Returns the oldest pooled instance for this name, already reactivated, or null when
            // none is usable.
            FxInfo go = GetFreeFxObject(resName);
            if (go == null || go.fxObject == null)
            {
                // Passing false stops CreateFx from setting its own destroy timer; release is
                // handled by the pool timer below instead.
                go = CreateFx(resName, fxType, parent, offset, rotation, false);
                if (go.fxObject == null)
                    return go;

                if (fxType == 3)
                {
                    go.fxObject.transform.ChangeLayerRecursively(GameConfig.LAYER_UI_FX);
                }

                else if (fxType == 1)
                {
                    go.fxObject.transform.ChangeLayerRecursively(GameConfig.LAYER_Player);
                }
            }
            else
            {
                var transObj = go.fxObject.transform;
                transObj.parent = parent;
                transObj.localPosition = offset;
                transObj.localRotation = rotation;
                // A reused instance may still hold particles from its last use, so it is stopped,
                // cleared and played again.
                Restart(transObj);
            }

            if (isAutoRelease)
            {
                if (durationTime < 0.05f)
                {
                    durationTime = GetParticleDuration(go.fxObject.transform) + 0.5f;
                }

                // A looping effect (-1 from GetParticleDuration) has no end, so it gets no timer
                // and plays on.
                if (durationTime > 0f)
                {
                    // When the timer fires the effect goes back through ReleaseFx, so it is pooled
                    // or, if dirty, destroyed.
                    QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, (o) =>
                    {

                        var fx = o as FxInfo;
                        if (fx != null)
                        {
                            ReleaseFx(fx);
                        }

                    }, go, durationTime);
                }
            }
            return go;
        }

        /// <summary>
        /// Destroys only the GameObject, and in asset bundle mode unloads the bundle when resMgr
        /// lists dependencies for fxPath. Callers that want the FxInfo back in ObjectPool free it
        /// themselves.
        /// </summary>
        private void DestroyFx(FxInfo fxInfo)
        {
            if (fxInfo != null)
            {
                Object.Destroy(fxInfo.fxObject);

                if (GameConfig.UseABFx)
                {
                    if (resMgr.DicFxDeps.ContainsKey(fxInfo.fxPath))
                    {
                        resMgr.Unload(fxInfo.fxPath, QAssetBundleType.FX);
                    }
                }
            }
        }

        [ExportToLuaAttribute]
        public void ReleaseFx(FxInfo fxInfo)
        {
            // With no GameObject there is nothing to pool, so the FxInfo is neither pooled nor
            // freed.
            if (fxInfo == null || fxInfo.fxObject == null)
                return;

            if (fxInfo.isDirty)
            {
                DestroyFx(fxInfo);
                ObjectPool<FxInfo>.Free(fxInfo);
                return;
            }

            FxList fxList = null;
            // The list for a path is created on the first release of that path.
            if (!poolFx.TryGetValue(fxInfo.fxPath, out fxList))
            {
                fxList = new FxList();
                poolFx.Add(fxInfo.fxPath, fxList);
            }

            // Moved under the scene manager's pool transform so it no longer follows its old
            // parent; GetFreeFxObject turns it active again on reuse.
            fxInfo.fxObject.transform.parent = QSceneManager.transPoolFX;
            fxList.listFxObject.Add(fxInfo);
            fxList.listLifeTime.Add(Time.time + fxObjectLifeTime);
        }

        /// <summary>
        /// Only the head entry is checked. If its object was destroyed elsewhere, this returns null
        /// and leaves the entry in place, so the caller loads a new instance.
        /// </summary>
        private FxInfo GetFreeFxObject(string fxPath)
        {
            FxList fxList = null;
            if (poolFx.TryGetValue(fxPath, out fxList) && fxList.listFxObject.Count > 0)
            {
                FxInfo obj = fxList.listFxObject[0];
                if (obj != null && obj.fxObject != null)
                {
                    obj.fxObject.SetActive(true);
                    fxList.listFxObject.RemoveAt(0);
                    fxList.listLifeTime.RemoveAt(0);
                    return obj;
                }
            }

            return null;
        }

        /// <summary>
        /// Scans every pool and, for each entry whose expiry has passed, removes it from both
        /// lists, destroys its object and frees the FxInfo back to ObjectPool.
        /// </summary>
        public void FixedUpdate()
        {
            foreach (KeyValuePair<string, FxList> pair in poolFx)
            {
                FxList fxList = pair.Value;
                List<FxInfo> list = fxList.listFxObject;
                List<float> listTimer = fxList.listLifeTime;
                for (int i = 0; i < list.Count; ++i)
                {
                    if (Time.time > listTimer[i])
                    {
                        FxInfo obj = list[i];
                        list.RemoveAt(i);
                        listTimer.RemoveAt(i);
                        DestroyFx(obj);
                        ObjectPool<FxInfo>.Free(obj);
                    }
                }
            }
        }

        #endregion

        #region Helper

        /// <summary>
        /// Start pareticle manually.
        /// </summary>
        [ExportToLuaAttribute]
        public static void Start(Transform transFx)
        {
            if (transFx != null)
            {
                // Find all particle inside, in case of manual recovering
                // Support Legacy Particle System
                if (transFx.particleSystem != null)
                {
                    // Play(true) also starts the child systems of this root system.
                    transFx.particleSystem.Play(true);
                }
                else
                {
                    // Ngui particle is attached to other transform
                    var particles = transFx.GetComponentsInChildren<ParticleSystem>();
                    foreach (var item in particles)
                    {
                        item.Play(true);
                    }
                }
            }
        }

        /// <summary>
        /// Restart pareticle manually.
        /// </summary>
        [ExportToLuaAttribute]
        public static void Restart(Transform transFx)
        {
            if (transFx != null)
            {
                // Find all particle inside, in case of manual recovering
                // Support Legacy Particle System
                if (transFx.particleSystem != null)
                {
                    // Stop and Clear before Play make the effect start again from an empty state
                    // instead of continuing from where it was.
                    transFx.particleSystem.Stop(true);
                    transFx.particleSystem.Clear(true);
                    transFx.particleSystem.Play(true);
                }
                else
                {
                    // Ngui particle is attached to other transform
                    var particles = transFx.GetComponentsInChildren<ParticleSystem>();
                    foreach (var item in particles)
                    {
                        item.Stop(true);
                        item.Clear(true);
                        item.Play(true);
                    }
                }
            }
        }

        /// <summary>
        /// Get particle duration.
        /// This is not very accurate.
        /// </summary>

        [ExportToLuaAttribute]
        public static float GetParticleDuration(Transform particle)
        {
            // Returns the largest startDelay + startLifetime over this transform and all its
            // descendants, counting only systems with emission enabled. Example: a root at 0.5 +
            // 1.0 = 1.5 and a child at 0 + 2.0 = 2.0 give 2.0. Any enabled looping system makes
            // the whole result -1.
            float maxTime = 0.0f;

            if (particle == null)
                return maxTime;

            var all = particle.GetComponent<ParticleSystem>();
            if (all != null && all.enableEmission)
            {
                // A looping system never ends on its own, so -1 tells callers to set no release
                // timer.
                if (all.loop)
                    return -1f;

                float delay = all.startDelay + all.startLifetime;
                maxTime = maxTime < delay ? delay : maxTime;
            }

            //recursive call child
            for (int i = 0; i < particle.childCount; i++)
            {
                float time = GetParticleDuration(particle.GetChild(i));
                // A looping descendant ends the search at once and passes -1 up through every
                // level of recursion.
                if (time < 0f)
                    return -1f;

                maxTime = maxTime < time ? time : maxTime;
            }
            return maxTime;
        }

        /// <summary>
        /// Scale particleFX by the scale parameter.
        /// </summary>
        /// <param name="fxInfo">Fx info.</param>
        /// <param name="scale">Scale.</param>
        [ExportToLuaAttribute]
        public static void ScaleParticle(FxInfo fxInfo, float scale)
        {
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                var particle = fxInfo.fxObject.transform;
                ScaleParticle(particle, scale);
                // Marked dirty so ReleaseFx destroys the effect instead of pooling it with altered
                // sizes.
                fxInfo.isDirty = true;
            }
        }

        /// <summary>
        /// Scale particleFX by the scale parameter.
        /// </summary>
        /// <param name="particle">Particle.</param>
        /// <param name="scale">Scale.</param>
        [ExportToLuaAttribute]
        public static void ScaleParticle(Transform particle, float scale)
        {
            if (particle == null)
                return;

            // GetComponentsInChildren includes this transform and, by default, skips inactive
            // objects. The change multiplies, so two calls with 2 leave sizes at four times the
            // original.
            ParticleSystem[] systems = particle.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < systems.Length; i++)
            {
                systems[i].startSize *= scale;
                systems[i].startSpeed *= scale;
            }
        }

        /// <summary>
        /// Scale particleFX by the scale parameter.
        /// </summary>
        /// <param name="fxInfo">Fx info.</param>
        /// <param name="scale">Scale.</param>
        [ExportToLuaAttribute]
        public static void ScaleParticleRC(FxInfo fxInfo, float scale)
        {
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                var particle = fxInfo.fxObject.transform;
                ScaleParticleRC(particle, scale);
                fxInfo.isDirty = true;
            }
        }

        /// <summary>
        /// Scale particleFX by the scale parameter.
        /// </summary>
        /// <param name="pt">Particle.</param>
        /// <param name="scale">Scale.</param>
        [ExportToLuaAttribute]
        public static void ScaleParticleRC(Transform pt, float scale)
        {
            if (pt == null)
                return;

            // Works on this transform and then recurses into each child. It uses the absolute
            // value of scale, so a negative factor still shrinks or grows the effect, and it
            // simulates 0.1 s and replays each system after scaling it.
            ParticleSystem particle = pt.particleSystem;
            if (particle == null) particle = pt.GetComponent<ParticleSystem>();

            if (particle != null)
            {
                particle.startSize *= System.Math.Abs(scale);
                particle.startSpeed *= System.Math.Abs(scale);
                particle.Simulate(0.1f);
                particle.Play();
            }

            for (int i = 0; i < pt.childCount; i++)
            {
                ScaleParticleRC(pt.GetChild(i), scale);
            }
        }

        [ExportToLuaAttribute]
        public static void AutoScaleParticle(FxInfo fxInfo)
        {
            // scale particle
            float wideBase = 1136f;
            float heightBase = 640f;
            float wideCur = Screen.width * 1.0f;
            float heightCur = Screen.height * 1.0f;

            // The reference aspect is 1136 / 640 = 1.775. Example: a 1024x768 screen has 1.333,
            // giving a factor of about 0.751. Screens as wide as the reference or wider are not
            // scaled, and their FxInfo is not marked dirty.
            float standardScale = wideBase / heightBase;
            float curScale = wideCur / heightCur;

            if (standardScale > curScale)
                ScaleParticleRC(fxInfo, curScale / standardScale);
        }

        //used for the projection of material
        public static void InitWorldScale(Transform particle)
        {
            particle.localScale = Vector3.zero;
            var scale = particle.lossyScale;
            // Each axis gets the reciprocal of the measured lossy scale, and an axis near zero
            // falls back to 1 so there is no division by zero.
            particle.localScale = new Vector3(
                    System.Math.Abs(scale.x) < float.Epsilon ? 1 : 1 / scale.x,
                    System.Math.Abs(scale.y) < float.Epsilon ? 1 : 1 / scale.y,
                    System.Math.Abs(scale.z) < float.Epsilon ? 1 : 1 / scale.z);
        }

        #endregion
    }

}
