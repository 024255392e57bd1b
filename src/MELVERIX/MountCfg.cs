/*
 * Holds a mount's settings and, in ParseSelfClass, turns its delimiter-encoded text columns into
 * structured fields: idle and run animations, action sequences, attachment points, ride effects
 * and action cooldowns. ParseAnim, ParseAct and ParsePoint each take a raw string and return a new
 * object. ParseAct reuses ParseAnim for every animation inside a sequence, so both share the
 * "name,playTime" format. Badly shaped pieces are mostly logged through QDebug at error level and
 * skipped or given defaults, while a non-numeric value makes int.Parse or float.Parse throw. Once
 * parsed, the raw strings it used are set to null.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    /// <summary>
    /// 坐骑配置
    /// </summary>
    public class MountCfg : CfgBase
    {
        /// <summary>
        /// 待机
        /// </summary>
        public MountAnimStruct IdleAnim;

        /// <summary>
        /// 跑步
        /// </summary>
        public MountAnimStruct RunAnim;

        /// <summary>
        /// 动作
        /// </summary>
        public Dictionary<int, List<MountActStruct>> ActAnimDic;

        /// <summary>
        /// 挂点信息
        /// </summary>
        public Dictionary<int, MountPointStruct> MountPointDic;

        /// <summary>
        /// 两个特效信息
        /// </summary>
        public List<string> RideFxNameList;

        /// <summary>
        /// 动作CD信息
        /// </summary>
        public List<int> ActCdList;

        public short Icon;
        /// <summary>
        /// 品质
        /// </summary>
        public short Quality;
        public short InitDegree;
        public short EquipLvl;
        /// <summary>
        /// 有效期类型
        /// </summary>
        public short TimeType;
        public short DiamondType;
        public int Model;
        /// <summary>
        /// 出售金币
        /// </summary>
        public int SoldGold;
        public int GroupId;
        /// <summary>
        /// 出售魅力
        /// </summary>
        public int CharmCost;
        /// <summary>
        /// 钻石购买价格
        /// </summary>
        public int DiamondCost;
        public float Scale;
        public float SpeedAdd;
        public float UiScale;
        public float UiOffset;
        /// <summary>
        /// 挂点信息
        /// </summary>
        public string Point;

        /// <summary>
        /// 两个特效
        /// </summary>
        public string Effect;
        public string Idle;
        public string Run;
        public string ActCd;
        public string Act;
        /// <summary>
        /// 有效期
        /// </summary>
        public string LastTime;

        /// <summary>
        /// Idle, Run, Act and Point go through the helper parsers, and Effect and ActCd are handled
        /// inline. LastTime is not parsed here and keeps its raw value.
        /// </summary>
        public override void ParseSelfClass()
        {
            // Idle
            IdleAnim = ParseAnim(Idle);

            // Run
            RunAnim = ParseAnim(Run);

            // Act
            ActAnimDic = ParseAct(Act);

            // Point
            MountPointDic = ParsePoint(Point);

            // Effect
            string[] sp = Effect.Split(';');
            // Effect must split into exactly two names. Any other count leaves RideFxNameList null
            // and logs nothing.
            if (sp != null && sp.Length == 2)
            {
                RideFxNameList = new List<string>();
                RideFxNameList.Add(sp[0]);
                RideFxNameList.Add(sp[1]);
            }

            // ActCd
            sp = ActCd.Split(',');
            // ActCd must be exactly two comma-separated integers, for example "3,5" gives [3, 5].
            // Otherwise ActCdList stays null and an error is logged.
            if (sp != null && sp.Length == 2)
            {
                ActCdList = new List<int>();
                ActCdList.Add(int.Parse(sp[0]));
                ActCdList.Add(int.Parse(sp[1]));
            }
            else
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "MountCfg split ActCD with , is invalid!!, id: " + Id + ", param: " + ActCd, false);
            }

            // 解析完毕 置空参数字符串
            Effect = null;
            Idle = null;
            Run = null;
            Act = null;
            Point = null;
            ActCd = null;
        }

        /// <summary>
        /// 解析挂点信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Dictionary<int, MountPointStruct> ParsePoint(string param)
        {
            Dictionary<int, MountPointStruct> pointDic = new Dictionary<int, MountPointStruct>();
            // Points are separated by ';'. Each point is parsed on its own, so one bad point is
            // logged and skipped without affecting the rest.
            string[] sp = param.Split(';');
            if (sp != null)
            {
                for (int i = 0; i < sp.Length; i++)
                {
                    string[] sp1 = sp[i].Split(',');
                    // A point needs exactly 11 fields: id, point name, then position, rotation and
                    // scale as x,y,z triples. For example, "2,Saddle,0,1,0,0,90,0,1,1,1" gives id
                    // 2 with rotation (0,90,0).
                    if (sp1 != null && sp1.Length == 11)
                    {
                        int sekeId = int.Parse(sp1[0]);
                        string pointName = sp1[1];
                        Vector3 riderLocPos = new Vector3(float.Parse(sp1[2]), float.Parse(sp1[3]), float.Parse(sp1[4]));
                        Vector3 riderLocRot = new Vector3(float.Parse(sp1[5]), float.Parse(sp1[6]), float.Parse(sp1[7]));
                        Vector3 riderLocScale = new Vector3(float.Parse(sp1[8]), float.Parse(sp1[9]), float.Parse(sp1[10]));
                        // When an id repeats, the first entry is kept and later ones are silently
                        // dropped.
                        if (!pointDic.ContainsKey(sekeId))
                        {
                            pointDic.Add(sekeId, new MountPointStruct(sekeId, pointName, riderLocPos, riderLocRot, riderLocScale));
                        }
                    }
                    else
                    {
                        QDebug.Log(DEBUG_LEVEL.ERROR, "MountCfg split with , is invalid!!, id: " + Id + ", param: " + sp[i], false);
                    }
                }
            }

            return pointDic;
        }

        /// <summary>
        /// 解析动画与播放时间信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public MountAnimStruct ParseAnim(string param)
        {
            string animName = null;
            string playTime = null;
            string[] sp = param.Split(',');
            // On a bad split, both values stay null and a struct is still returned, so callers
            // always get an object. playTime is passed on as text, not parsed.
            if (sp != null && sp.Length == 2)
            {
                animName = sp[0];
                playTime = sp[1];
            }
            else
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "MountCfg split with , is invalid!!, id: " + Id + ", param: " + param, false);
            }
            return new MountAnimStruct(animName, playTime);
        }

        /// <summary>
        /// 解析播放动画
        /// </summary>
        /// <param name="param"></param>
        public Dictionary<int, List<MountActStruct>> ParseAct(string param)
        {
            Dictionary<int, List<MountActStruct>> actAnimDic = new Dictionary<int, List<MountActStruct>>();
            string[] sp = param.Split(';');

            if (sp != null && sp.Length > 0)
            {
                for (int i = 0; i < sp.Length; i++)
                {
                    List<MountActStruct> animList = new List<MountActStruct>();
                    string[] sp1 = sp[i].Split(':');
                    // Each entry must contain ':', because without it sp1[1] throws
                    // IndexOutOfRangeException.
                    string[] sp2 = sp1[1].Split('|');
                    if (sp2 != null && sp2.Length > 0)
                    {
                        for (int j = 0; j < sp2.Length; j++)
                        {
                            // These defaults survive when a segment is malformed, giving loc 0, bl
                            // 0 and empty lists.
                            float loc = 0;
                            float bl = 0;
                            List<float> timeList = new List<float>();
                            List<MountAnimStruct> animStrList = new List<MountAnimStruct>();

                            string[] sp3 = sp2[j].Split('#');
                            if (sp3 != null && sp3.Length == 2)
                            {
                                loc = float.Parse(sp3[0]);
                                string[] sp4 = sp3[1].Split('$');
                                if (sp4 != null && sp4.Length == 2)
                                {
                                    bl = float.Parse(sp4[0]);
                                    string[] sp5 = sp4[1].Split('@');

                                    if (sp5 != null && sp5.Length > 0)
                                    {
                                        for (int k = 0; k < sp5.Length; k++)
                                        {
                                            // An item that does not split into exactly two parts
                                            // on '&' is logged and skipped. The time and animation
                                            // lists stay aligned because both are added together.
                                            string[] sp6 = sp5[k].Split('&');

                                            if (sp6 != null && sp6.Length == 2)
                                            {
                                                float time = float.Parse(sp6[0]);
                                                timeList.Add(time);
                                                animStrList.Add(ParseAnim(sp6[1]));
                                            }
                                            else
                                            {
                                                QDebug.Log(DEBUG_LEVEL.ERROR, "MountCfg split with & is invalid!!, id: " + Id + ", param: " + sp5[k], false);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    QDebug.Log(DEBUG_LEVEL.ERROR, "MountCfg split with # is invalid!!, id: " + Id + ", param: " + sp3[1], false);
                                }
                            }
                            else
                            {
                                QDebug.Log(DEBUG_LEVEL.ERROR, "MountCfg split with # is invalid!!, id: " + Id + ", param: " + sp2[j], false);
                            }
                            // A struct is added even for a malformed segment, so animList always
                            // has one element per '|'-separated segment.
                            animList.Add(new MountActStruct(loc, bl, timeList, animStrList));
                        }
                    }

                    // Dictionary.Add throws ArgumentException on a repeated key, unlike
                    // ParsePoint, which keeps the first.
                    actAnimDic.Add(int.Parse(sp1[0]), animList);
                }
            }
            return actAnimDic;
        }
    }
}
