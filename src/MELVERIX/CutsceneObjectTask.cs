/*
 * Moves, turns, shows or hides, shakes and temporarily reparents scene transforms during a
 * cutscene. Each static factory resolves object names to cached transforms through the timeline,
 * fills the fields one task type needs and registers the task, and CheckValid then requires the
 * transforms that type uses. OnStart records the object's world pose and begins shakes or
 * reparenting. OnProcess interpolates or steers each frame from the base class's _rate and
 * _deltaTime, and OnFinish snaps to the final state and undoes temporary changes, with ori_pos,
 * ori_rot, obj_to and reparented carrying state between these phases.
 */
using UnityEngine;

namespace MELVERIX {
    public class CutsceneObjectTask : CutsceneTaskBase
    {
        public enum ObjectTaskType
        {
            WarpTo = 0,
            TranslateTo = 1,
            OrientTo = 2,
            Toggle = 3,
            LookAt = 4,
            Shake = 5,
            ReParent0 = 6,
        };

        Transform obj_this;
        Transform obj_to;
        bool toggle;
        bool reparented;

        /// <summary>
        /// Set only by TaskLookAt and read only in the LookAt branch of OnProcess, so locking x and
        /// z stores 0x05.
        /// </summary>
        byte lockBits;  //0 - x, 1 - y, 2 - z

        public ObjectTaskType taskType;

        /// <summary>
        /// Multiplied by _deltaTime to give the largest number of degrees the LookAt turn may cover
        /// in one frame.
        /// </summary>
        float lerpSpeed;

        Vector3 shakeVector;

        /// <summary>
        /// World pose captured in OnStart. The interpolating types blend from here rather than from
        /// the current pose, so _rate alone decides progress.
        /// </summary>
        Vector3 ori_pos;
        Quaternion ori_rot;		


        //------------------------TASKS--------------------------
        public static CutsceneObjectTask TaskWarpTo(CutsceneTimeLine tl, float startTime,
            string obj_this, string obj_to, float duration)
        {
            if (tl != null)
            {
                // taskType is not set, so it keeps its default value 0, which is WarpTo.
                CutsceneObjectTask objTask = new CutsceneObjectTask
                {
                    startAt = startTime,
                    lifeTime = duration,
                    obj_this = tl.GetCachedTransform(obj_this),
                    obj_to = tl.GetCachedTransform(obj_to),
                    timeLine = tl,
                    uniqueName = "ObjectTask_WarpTo_" + tl.taskCount
                };
                tl.AddTask(objTask, 6);
                return objTask;
            }
            return null;
        }

        public static CutsceneObjectTask TaskToggle(CutsceneTimeLine tl, float startTime, string obj_this, bool tgl)
        {
            if (tl != null)
            {
                CutsceneObjectTask taskObj = new CutsceneObjectTask
                {
                    taskType = ObjectTaskType.Toggle,
                    startAt = startTime,
                    obj_this = tl.GetCachedTransform(obj_this),
                    toggle = tgl,
                    timeLine = tl,
                    uniqueName = "ObjectTask_Toggle_" + tl.taskCount
                };
                tl.AddTask(taskObj, 6);
                return taskObj;
            }
            return null;
        }

        public static CutsceneObjectTask TaskLookAt(CutsceneTimeLine tl, float startTime,
            string obj_this, string obj_to, bool lockX, bool lockY, bool lockZ,
            float speed, float duration)
        {
            if (tl != null)
            {
                CutsceneObjectTask objTask = new CutsceneObjectTask
                {
                    taskType = ObjectTaskType.LookAt,
                    startAt = startTime,
                    lifeTime = duration,
                    obj_this = tl.GetCachedTransform(obj_this),
                    obj_to = tl.GetCachedTransform(obj_to)
                };

                //WARNING hardcoded mapping
                objTask.lockBits |= (byte)(lockX ? 0x01 : 0x00);
                // The OR chain starts from the field's default of 0, so lockY alone gives 0x02 and
                // all three locks give 0x07.
                objTask.lockBits |= (byte)(lockY ? 0x02 : 0x00);
                objTask.lockBits |= (byte)(lockZ ? 0x04 : 0x00);

                objTask.lerpSpeed = speed;

                objTask.timeLine = tl;
                objTask.uniqueName = "ObjectTask_Lookat_" + tl.taskCount;
                
                tl.AddTask(objTask, 2);
                return objTask;
            }
            return null;
        }

        public static CutsceneObjectTask TaskShake(CutsceneTimeLine tl, float startTime,
            string obj_this, float x, float y, float z, float duration)
        {
            if (tl != null)
            {
                // shakeVector is the per-axis amount handed to the shake in OnStart.
                CutsceneObjectTask objTask = new CutsceneObjectTask
                {
                    taskType = ObjectTaskType.Shake,
                    startAt = startTime,
                    lifeTime = duration,
                    obj_this = tl.GetCachedTransform(obj_this),
                    shakeVector = new Vector3(x, y, z),
                    timeLine = tl,
                    uniqueName = "ObjectTask_Shake_" + tl.taskCount
                };
                tl.AddTask(objTask, 2);
                return objTask;
            }
            return null;
        }

        public static CutsceneObjectTask TaskReParent0(CutsceneTimeLine tl, float startTime,
            string obj_this, string path, float duration)
        {
            if (tl != null)
            {
                // Here obj_to is the new parent, and OnStart later swaps it with the old parent.
                CutsceneObjectTask objTask = new CutsceneObjectTask
                {
                    taskType = ObjectTaskType.ReParent0,
                    startAt = startTime,
                    lifeTime = duration,
                    obj_this = tl.GetCachedTransform(obj_this),
                    obj_to = tl.GetCachedTransform(path),
                    timeLine = tl,
                    uniqueName = "ObjectTask_ReParent0_" + tl.taskCount
                };
                tl.AddTask(objTask, 2);
                return objTask;
            }
            return null;
        }

        /// <summary>
        /// Types that move toward or attach to another object need both transforms, while Toggle
        /// and Shake need only the object itself. Any other value falls through to false.
        /// </summary>
        public override bool CheckValid()
        {
            switch (taskType)
            {
                case ObjectTaskType.WarpTo:
                case ObjectTaskType.TranslateTo:
                case ObjectTaskType.OrientTo:
                case ObjectTaskType.LookAt:
                case ObjectTaskType.ReParent0:
                    if (obj_this != null && obj_to != null) return true;
                    break;

                case ObjectTaskType.Toggle:
                case ObjectTaskType.Shake:
                    if (obj_this != null) return true;
                    break;
            }

            return false;
        }

        #region Processing
        protected override void OnStart()
        {
            base.OnStart();
            // A missing object skips everything, including the pose capture below.
            if (obj_this==null) return;
            
            ori_pos = obj_this.position;
            ori_rot = obj_this.rotation;

            switch (taskType)
            {
                case ObjectTaskType.Shake:
                    // The shake is registered under this task's uniqueName so OnFinish can stop it
                    // by the same name.
                    QGfxManager.Instance.ShakeEffect( obj_this.gameObject, QCameraShake.ShakeType.Position, uniqueName, lifeTime, 0f, shakeVector, 0.05f);
                    break;

                case ObjectTaskType.ReParent0:
                    if (obj_to!=null)
                    {
                        // The old parent is kept in obj_to so OnFinish can put the object back,
                        // which means obj_to no longer refers to the target after this swap.
                        Transform store = obj_this.parent;
                        obj_this.parent = obj_to;
                        obj_to = store;
                        // The flag makes OnFinish restore the parent only when this swap actually
                        // happened, and only once.
                        reparented = true;
                        obj_this.LocalNormalize();
                    }
                    break;
            }
        }
        
        protected override void OnProcess()
        {
            if (obj_this == null) return;

            switch (taskType)
            {
                case ObjectTaskType.WarpTo:
                    if (obj_to!=null)                    
                    {
                        // Lerp and Slerp clamp _rate to 0..1. The target's pose is read every
                        // frame, so a target that moves is followed.
                        obj_this.position = Vector3.Lerp(ori_pos, obj_to.position, _rate);
                        obj_this.rotation = Quaternion.Slerp(ori_rot, obj_to.rotation, _rate);
                    }
                    break;

                case ObjectTaskType.TranslateTo:
                    if (obj_to!=null)                    
                        obj_this.position = Vector3.Lerp(ori_pos, obj_to.position, _rate);
                    break;

                case ObjectTaskType.OrientTo:
                    if (obj_to!=null)                    
                        obj_this.rotation = Quaternion.Slerp(ori_rot, obj_to.rotation, _rate);
                    break;

                case ObjectTaskType.LookAt:
                    if (obj_to!=null)
                    {
                        // FromToRotation gives the world-space turn that would point the current
                        // forward at the target. Its euler angles are then zeroed on the locked
                        // axes, so locking y removes the part of the turn about the y axis.
                        Quaternion currentRotation = obj_this.rotation;
                        Quaternion tgtRot = Quaternion.FromToRotation(
						    obj_this.forward,
						    obj_to.position - obj_this.position
					    );

                        Vector3 V0 = tgtRot.eulerAngles;

                        if ((lockBits & 0x01) != 0) V0.x = 0.0f;
                        if ((lockBits & 0x02) != 0) V0.y = 0.0f;
                        if ((lockBits & 0x04) != 0) V0.z = 0.0f;

                        tgtRot.eulerAngles = V0;

                        // The turn is applied on top of the current rotation and capped at
                        // lerpSpeed * _deltaTime degrees, so the object steers toward the target
                        // gradually instead of snapping. For example, speed 90 with a 0.02 step
                        // turns at most 1.8 degrees.
                        obj_this.rotation = Quaternion.RotateTowards(
                            currentRotation, tgtRot * currentRotation, 
                            lerpSpeed * _deltaTime
                        );	
                    }                    
                    break;
            }
        }

        protected override void OnFinish()
        {
            if (obj_this == null) return;

            switch (taskType)
            {
                // Snapping to the exact target makes the end pose independent of the last _rate
                // value seen in OnProcess.
                case ObjectTaskType.WarpTo:
                    if (obj_to!=null)
                    {
                        obj_this.position = obj_to.position;
                        obj_this.rotation = obj_to.rotation;
                    }
                    break;

                case ObjectTaskType.TranslateTo:
                    if (obj_to!=null)                    
                        obj_this.position = obj_to.position;
                    break;

                case ObjectTaskType.OrientTo:
                    if (obj_to!=null)
                        obj_this.rotation = obj_to.rotation;
                    break;

                // Toggle does its only work here, so the active state changes when the task ends.
                case ObjectTaskType.Toggle:
                    obj_this.gameObject.SetActive(toggle);
                    break;

                case ObjectTaskType.Shake:
                    // Stops the shake started in OnStart, found by the same uniqueName.
                    QGfxManager.Instance.StopShakeEffectByName(obj_this.gameObject, uniqueName);
                    break;

                case ObjectTaskType.ReParent0:
                    // obj_to now holds the original parent, so this undoes the reparent. Clearing
                    // the flag stops a second finish from reparenting again.
                    if (reparented) { obj_this.parent = obj_to; reparented = false; }
                    break;
            }

            // The base finish runs last, after this task's state has been restored.
            base.OnFinish();
        }
        #endregion
    }
}
