/*
 * Parses an effect display row into a hang point with its offset, a rotation, an optional target
 * point with its offset, a bitmask type, type-dependent float arguments and sounds. It then nulls
 * the source strings. The TYPE_ constants name the bits of the parsed type, and those bits decide
 * how many Arg values are read.
 */
using System;

namespace MELVERIX
{
    public class EffectDisplayCfg:CfgBase
    {
        public string EffectName;
        public string Type;
        public string HangPoint;

        public string Rotation;
        public string TargetPoint;
        public string Arg;
        public string Sound;

        public short ForwardCamera;
        public string _HangPoint;
        public float[] _Offset;
        public float[] _Rotation;
        public string _TargetPoint;
        public float[] _TargetOffset;
        /// <summary>
        /// A bitmask built from the Type text; test it with the TYPE_ constants.
        /// </summary>
        public int _Type;
        public float[] _Args;
        public AnimationSoundStruct[] _Sounds;

        /// <summary>
        /// HangPoint and Rotation are required. HangPoint must be "name,x,y,z" and Rotation must be
        /// "x,y,z".
        /// </summary>
        public override void ParseSelfClass()
        {
            string[] strs = HangPoint.Split(',');
            _HangPoint = strs[0];
            _Offset = new float[] { float.Parse(strs[1]), float.Parse(strs[2]), float.Parse(strs[3]) };

            strs = Rotation.Split(',');
            _Rotation = new float[] { float.Parse(strs[0]), float.Parse(strs[1]), float.Parse(strs[2]) };

            if (TargetPoint.Length > 0)
            {
                strs = TargetPoint.Split(',');
                _TargetPoint = strs[0];
                _TargetOffset = new float[] { float.Parse(strs[1]), float.Parse(strs[2]), float.Parse(strs[3]) };
            }

            _Type = 0;
            // Type is a string of '0' and '1' in which the leftmost character is the highest bit,
            // and any character other than '1' counts as zero. For example, "100001" gives 32 + 1
            // = 33, which is TYPE_MOVE plus TYPE_START_SCENE.
            for(int i=0;i<Type.Length;i++)
            {
                if(Type[i] == '1')
                {
                    _Type += 1 << (Type.Length - 1 - i);
                }
            }

            // The Arg count depends on the type bits. Move/extend types take 1, or 2 with curve,
            // or 3 with extend-return. Broken line takes 2, or 3 with curve. Extend-return on its
            // own takes 3, or 4 with curve.
            if(Arg.Length>0)
            {
                strs = Arg.Split(',');
                // Branch order matters here. Move and extend bits take precedence over broken
                // line, which takes precedence over extend-return on its own. Inside this branch
                // the curve bit is checked first, so curve plus extend-return reads two values,
                // not three.
                if((_Type&(TYPE_MOVE+TYPE_REVERSE_MOVE+TYPE_EXTEND+TYPE_REVERSE_EXTEND))!=0)
                {
                    if((_Type&TYPE_CURVE)!=0)
                    {
                        _Args = new float[2];
                        _Args[0] = float.Parse(strs[0]);
                        _Args[1] = float.Parse(strs[1]);
                    }
                    else if((_Type&(TYPE_EXTEND_RETURN)) != 0)
                    {
                        _Args = new float[3];
                        _Args[0] = float.Parse(strs[0]);
                        _Args[1] = float.Parse(strs[1]);
                        _Args[2] = float.Parse(strs[2]);
                    }
                    else
                    {
                        _Args = new float[1];
                        _Args[0] = float.Parse(strs[0]);
                    }
                }
                else if((_Type&(TYPE_BROKEN_LINE))!=0)
                {
                    // For example, broken line plus curve, 512 + 4096 = 4608, reads three values.
                    if ((_Type & TYPE_CURVE) != 0)
                    {
                        _Args = new float[3];
                        _Args[0] = float.Parse(strs[0]);
                        _Args[1] = float.Parse(strs[1]);
                        _Args[2] = float.Parse(strs[2]);
                    }
                    else
                    {
                        _Args = new float[2];
                        _Args[0] = float.Parse(strs[0]);
                        _Args[1] = float.Parse(strs[1]);
                    }
                }
                else if((_Type&(TYPE_EXTEND_RETURN)) != 0)
                {
                    if ((_Type & TYPE_CURVE) != 0)
                    {
                        _Args = new float[4];
                        _Args[0] = float.Parse(strs[0]);
                        _Args[1] = float.Parse(strs[1]);
                        _Args[2] = float.Parse(strs[2]);
                        _Args[3] = float.Parse(strs[3]);
                    }
                    else
                    {
                        _Args = new float[3];
                        _Args[0] = float.Parse(strs[0]);
                        _Args[1] = float.Parse(strs[1]);
                        _Args[2] = float.Parse(strs[2]);
                    }
                }
            }

            if(Sound.Length>0)
            {
                // Sounds use the same '#'-separated "id$delay$loop" format as the animation clips.
                strs = Sound.Split('#');
                if(strs.Length>0)
                {
                    _Sounds = new AnimationSoundStruct[strs.Length];
                    for(int i=0;i<strs.Length;i++)
                    {
                        string[] strs2 = strs[i].Split('$');
                        _Sounds[i] = new AnimationSoundStruct(int.Parse(strs2[0]), float.Parse(strs2[1]), int.Parse(strs2[2])==1);
                    }
                }
            }

            HangPoint = null;
            Rotation = null;
            TargetPoint = null;
            Type = null;
            Arg = null;
            Sound = null;
        }

        /// <summary>
        /// Each constant is a single bit, and the last character of the Type text maps to
        /// TYPE_START_SCENE.
        /// </summary>
        public const int TYPE_START_SCENE = 1;// 0,飞行，从场景中某点飞到某点
        public const int TYPE_END_SCENE = 1<<1;// 1,飞行，从某点飞到场景中某点
        public const int TYPE_START_BONE = 1<<2;// 2,飞行，从绑定点飞。HangPoint是绑定点名。
        public const int TYPE_END_BONE = 1<<3;// 3,飞行，飞到绑定点。TargetPoint是绑定点名。
        public const int TYPE_BIND_BONE = 1<<4;// 终点如果TargetPoint绑定骨骼一直跟踪
        public const int TYPE_MOVE = 1 << 5;// 4,匀速，从起始点位置飞行指定距离，飞行方向是向EffectCenter。
        public const int TYPE_REVERSE_MOVE = 1 << 6;// 5,匀速，从起始点位置开始向反方向飞行指定距离
        public const int TYPE_EXTEND = 1<<7;// 6,起始点从EffectCenter延伸开。
        public const int TYPE_REVERSE_EXTEND = 1<<8;// 7,终点从EffectCenter延伸开。
        public const int TYPE_BROKEN_LINE = 1 << 9;// 3点，起始点到EffectCenter，EffectCenter再到结束点
        public const int TYPE_EXTEND_RETURN = 1<<10;// 9，起始点在EffectCenter延伸一点后返回起始点；参数分别为：延伸距离，延伸时间，返回时间
        public const int TYPE_EXTEND_RETURN_1 = 1 << 11;
        public const int TYPE_CURVE = 1 << 12;// 匀速曲线，参数为曲线最大偏移量，曲线最高点距离起始点的距离

        public const int TYPE_START_ROTATE = 1 << 13;  // 10,特效起始位置旋转
        public const int TYPE_NOT_ROTATE = 1 << 14;	// 11，不旋转后方相机
    }
}
