/*
 * Holds the plain data objects that the config rows create while parsing: clip sounds and speed,
 * bone-bound effects, effect timing, camera shakes, camera change sequences, materials and patrol
 * NPC data. Several constructors take an id and look up the matching config row through CfgManager
 * right away. Those structs hold the looked-up config rather than the id, except
 * CameraShakeStruct, which keeps both.
 */
using System;
using System.Collections.Generic;

namespace MELVERIX
{
    /// <summary>
    /// The animation and effect display parsers build this from "id$delay$loop" text.
    /// </summary>
    public class AnimationSoundStruct
    {
        public int SoundId;
        public float Delay;
        public bool IsLoop;

        public AnimationSoundStruct() { }
        public AnimationSoundStruct(int _soundId, float _delay, bool _isLoop)
        {
            SoundId = _soundId;
            Delay = _delay;
            IsLoop = _isLoop;
        }
    }

    /// <summary>
    /// Weapon and Face are -1 when the clip entry did not give them.
    /// </summary>
    public class AnimationAnimStruct
    {
        public float Speed;         //动作播放速度
        public AnimationSoundStruct[] Sounds;             //动作播放时的声音
        public int Weapon;
        public int Face;

        public AnimationAnimStruct() { }
        public AnimationAnimStruct(float _speed, AnimationSoundStruct[] _sounds, int _weapon, int _face)
        {
            Speed = _speed;
            Sounds = _sounds;
            Weapon = _weapon;
            Face = _face;
        }

    }

    /// <summary>
    /// InitAnimationFx gives Offset, Rotation and Scale three values each.
    /// </summary>
    public class AnimationFxStruct
    {
        public string BoneName;         //所要绑定的骨骼名字
        public float[] Offset;       //位置偏移
        public float[] Rotation;        //旋转偏移
        public float[] Scale;           //缩放
        public string Fx;           //使用的Fx名
        public AnimationFxStruct() { }
        public AnimationFxStruct(string _boneName, float[] _offset, float[] _rotation, float[] _scale, string _fx)
        {
            BoneName = _boneName;
            Offset = _offset;
            Rotation = _rotation;
            Scale = _scale;
            Fx = _fx;
        }
    }

    /// <summary>
    /// The constructor does not set lastStartTime, so it starts at 0.
    /// </summary>
    public class AnimationEffectStruct
    {
        public QFxManager.FxInfo fxInfo;
        public float delay;
        public float duration;
        public float lastStartTime;

        public AnimationEffectStruct(QFxManager.FxInfo fxInfo, float delay, float duration)
        {
            this.fxInfo = fxInfo;
            this.delay = delay;
            this.duration = duration;
        }
    }

    public class EquipmentModelStruct
    {
        public int Clothes;
        public AnimationFxStruct[] Fx;
        public AnimationFxStruct[] Fx2;
        public string LeftWeapon;
        public string RightWeapon;
    }

    public class BeastActionStruct
    {
        public int Position;
        public float DelayTime;
        public string ActionName;

        public BeastActionStruct() { }
        public BeastActionStruct(int _position,float _delayTime,string _actionName)
        {
            Position = _position;
            DelayTime = _delayTime;
            ActionName = _actionName;
        }
    }

    public class MoveStruct
    {
        public string Action;
        public float Time;

        public MoveStruct() { }
        public MoveStruct(string _action, float _Time)
        {
            Action = _action;
            Time = _Time;
        }
    }

    /// <summary>
    /// Stores the looked-up EffectDisplayCfg instead of the id. time1 becomes DelayTime and time2
    /// becomes ContinuTime, so (5, 0.2, 1.5) means display 5 after 0.2, lasting 1.5.
    /// </summary>
    public class SkillEffectStruct
    {
        public float DelayTime;
        public float ContinuTime;
        public EffectDisplayCfg EffectDisplayCfg;

        public SkillEffectStruct() { }
        public SkillEffectStruct(int effectDisplayId, float time1, float time2)
        {
            EffectDisplayCfg = CfgManager.GetConfigById<EffectDisplayCfg>(effectDisplayId);
            DelayTime = time1;
            ContinuTime = time2;
        }
    }
    
    /// <summary>
    /// Keeps the raw effect id, and its constructor does no lookup.
    /// </summary>
    public class SimpleSkillEffectStruct
    {
        public int EffectId;
        public float DelayTime;
        public float ContinuTime;

        public SimpleSkillEffectStruct(int effectId, float delay, float duration)
        {
            this.EffectId = effectId;
            this.DelayTime = delay;
            this.ContinuTime = duration;
        }
    }

    public class SkillMoveOffsetStruct
    {
        public int Type;
        public float OffsetX;
        public float OffsetY;

        public SkillMoveOffsetStruct() { }
        public SkillMoveOffsetStruct(int type,float offsetX,float offsetY)
        {
            Type = type;
            OffsetX = offsetX;
            OffsetY = offsetY;
        }
    }

    public class HurtNotificationStruct
    {
        public float DelayTime;
        public float Percent;

        public HurtNotificationStruct() { }
        /// <summary>
        /// The start-time argument is stored as DelayTime.
        /// </summary>
        public HurtNotificationStruct(float _startTime,float _percent)
        {
            DelayTime = _startTime;
            Percent = _percent;
        }
    }

    public class AttackedDisplayStruct
    {
        public float DelayTime;
        public AttackedDisplayCfg AttackedDisplayCfg;

        public AttackedDisplayStruct() { }
        /// <summary>
        /// Parameters come delay first and id second, the reverse of CameraShakeStruct.
        /// </summary>
        public AttackedDisplayStruct(float _startTime, int _attackedDisplayId)
        {
            DelayTime = _startTime;
            AttackedDisplayCfg = CfgManager.GetConfigById<AttackedDisplayCfg>(_attackedDisplayId);
        }
    }

    /// <summary>
    /// Keeps the id alongside the looked-up ShakeEffectCfg.
    /// </summary>
    public class CameraShakeStruct
    {
        public int ShakeId;
        public float DelayTime;
        public ShakeEffectCfg ShakeEffectCfg;

        public CameraShakeStruct() { }
        public CameraShakeStruct(int _shakeId, float _delayTime)
        {
            ShakeId = _shakeId;
            DelayTime = _delayTime;
            ShakeEffectCfg = CfgManager.GetConfigById<ShakeEffectCfg>(_shakeId);
        }
    }

    public class ActionStruct
    {
        public float DelayTime;
        public string ActionName;

        public ActionStruct() { }
        /// <summary>
        /// Parameters come as name then delay, matching the "action,delay" text that
        /// AttackedDisplayCfg reads.
        /// </summary>
        public ActionStruct(string _action, float _delayTime)
        {
            ActionName = _action;
            DelayTime = _delayTime;
        }
    }

    public class ChangeCameraItem
    {
        public int CameraId;
        public float DelayTime;
        public float ContinueTime;
        public float SpeedRate;

        public ChangeCameraItem() { }
        public ChangeCameraItem(int _cameraId,float _delayTime, float _continueTime, float _speedRate)
        {
            CameraId = _cameraId;
            DelayTime = _delayTime;
            ContinueTime = _continueTime;
            SpeedRate = _speedRate;
        }
    }
    /// <summary>
    /// Pairs a percent value with an ordered sequence of camera steps. The array is stored by
    /// reference, not copied.
    /// </summary>
    public class ChangeCameraStruct 
    {
        public float Percent;
        public ChangeCameraItem[] Sequence;

        public ChangeCameraStruct() { }
        public ChangeCameraStruct(float _percent, ChangeCameraItem[] _sequence)
        {
            Percent = _percent;
            Sequence = _sequence;
        }
    }


    public class MaterialStruct
    {
        public int Num;
        public MaterialCfg MaterialCfg;

        public MaterialStruct() { }
        /// <summary>
        /// The first argument is looked up as a MaterialCfg, and the second is the count.
        /// </summary>
        public MaterialStruct(int _materialId,int _nun)
        {
            MaterialCfg = CfgManager.GetConfigById<MaterialCfg>(_materialId);
            Num = _nun;
        }
    }

    /// <summary>
    /// The patrol types have no constructors, so their fields start at defaults, and the lists stay
    /// null until assigned.
    /// </summary>
    public class PatrolNpcPath
    {
        public int startPoint;
        public float stayTime;
        public List<PatrolNpcPathDetail> pathStructList;
    }

    public class PatrolNpcPathDetail
    {
        public float Speed;
        public string Gailv;
        public string AnimationName;
        public List<int> InFlectionPoint;
    }

    public class PatrolNPCReactTerm
    {
        public float percent;
        public int type;
        public string anim;
        public int fxID;
        public float fxDelay;
        public float fxDispear;
        public float speed;
        public float disappear;
        public float respwanDelay;
    }

}
