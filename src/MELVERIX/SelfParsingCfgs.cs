using System;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class EquipmentCfg : CfgBase
    {
        public short Quality;
        public short QualityIcon;
        public short Icon;
        public short EquipType;
        public short RequiredLevel;
        public short MaxEnhanceLevel;
        public short PropertyType1;
        public short PropertyType2;
        public short RefineType;
        public short LevelupRepuiredLevel;
        public short Para3;
        public short GemLvl;
        public short Price;
        public short IsFashion;
        public int PropertyValue1;
        public int PropertyValue2;
        public int MaxStar;
        public string Model;
        private EquipmentModelStruct ModelStructH;
        private EquipmentModelStruct ModelStructL;

        /// <summary>
        /// Returns the low-quality model only when the graphics level is not High and a low-quality
        /// variant was parsed. Otherwise it falls back to the high-quality model, which may itself
        /// be null for non-model equipment.
        /// </summary>
        public EquipmentModelStruct ModelStruct
        {
            get
            {
                QGfxManager.GfxLevel qualityLevel = QGfxManager.Instance.QualityLevel;
                if (qualityLevel != QGfxManager.GfxLevel.High && ModelStructL != null)
                {
                    return ModelStructL;
                }
                return ModelStructH;
            }
        }

        /// <summary>
        /// Only EquipType 1 and 2 carry a model string. '#' separates the high-quality description
        /// from the low-quality one, as in "H#L". Without '#' only the high-quality slot is filled,
        /// and the low-quality one stays null so the getter falls back to it.
        /// </summary>
        public override void ParseSelfClass()
        {
            if (EquipType == 1 || EquipType == 2)
            {
                if (Model.Length > 0)
                {
                    int num = Model.IndexOf('#');
                    if (num >= 0)
                    {
                        InitEquipmentModelStruct(ref ModelStructH, Model.Substring(0, num));
                        InitEquipmentModelStruct(ref ModelStructL, Model.Substring(num + 1));
                    }
                    else
                    {
                        InitEquipmentModelStruct(ref ModelStructH, Model);
                    }
                }
            }
            // The raw string is dropped whether or not it was parsed, so this method must run only
            // once per row.
            Model = null;
        }

        /// <summary>
        /// Everything before the first ';' is the base description. The part after it holds
        /// effects. Type 1 reads a weapon pair; any other type reads a clothes id.
        /// </summary>
        private void InitEquipmentModelStruct(ref EquipmentModelStruct mdStruct, string str)
        {
            mdStruct = new EquipmentModelStruct();
            int num = str.IndexOf(';');
            string text = (num >= 0) ? str.Substring(0, num) : str;
            if (EquipType == 1)
            {
                // The weapon base must hold at least two comma-separated names, left then right.
                // With fewer, array[1] throws.
                string[] array = text.Split(new char[]
                {
                    ',',
                });
                mdStruct.LeftWeapon = array[0];
                mdStruct.RightWeapon = array[1];
                AnimationFxStruct[] fx = null;
                // The effect part is wrapped in one leading and one trailing character, which are
                // cut off. For "x,y;(fx)" the tail is "(fx)" and "fx" is passed on. Tails shorter
                // than 2 characters leave Fx null.
                if (num >= 0)
                {
                    string text2 = str.Substring(num + 1);
                    if (text2.Length >= 2)
                    {
                        AnimationCfg.InitAnimationFx(ref fx, text2.Substring(1, text2.Length - 2));
                    }
                    mdStruct.Fx = fx;
                }
            }
            else
            {
                // The base must be a plain integer, or int.Parse throws. Effects are optional:
                // each early return keeps Clothes set and leaves Fx and Fx2 null.
                int nClothes = int.Parse(text);
                mdStruct.Clothes = nClothes;
                int num2 = str.IndexOf('(');
                if (num2 < 0)
                {
                    return;
                }
                // Two "(...);" groups are expected in order, and the second ");" must end the
                // string exactly. For "7;(a);(b);" Fx gets "a" and Fx2 gets "b". Any deviation
                // skips both effect lists.
                int num3 = str.IndexOf(");", num2, StringComparison.Ordinal);
                if (num3 < 0)
                {
                    return;
                }
                int num4 = str.IndexOf('(', num3);
                if (num4 < 0)
                {
                    return;
                }
                int num5 = str.IndexOf(");", num4, StringComparison.Ordinal);
                if (num5 < 0 || num5 != str.Length - 2)
                {
                    return;
                }
                AnimationFxStruct[] fx2 = null;
                AnimationCfg.InitAnimationFx(ref fx2, str.Substring(num2 + 1, num3 - num2 - 1));
                mdStruct.Fx = fx2;
                AnimationFxStruct[] fx3 = null;
                AnimationCfg.InitAnimationFx(ref fx3, str.Substring(num4 + 1, num5 - num4 - 1));
                mdStruct.Fx2 = fx3;
            }
        }
    }

    public class MapCfg : CfgBase
    {
        public short MapGuardian;
        public short CompareNotesMap;
        public short GroupType;
        public short GroupParam;
        public short IsMount;
        public short IsTransformation;
        public int ExplorationSerial;
        public int RaremonsterRequieWorldLvl;
        public string MapRes;
        public string Respawn;
        public string RespawnPos;
        public string ExplorationCombatList;
        public string ExplorationGuide;
        public string Fog;
        public string PlayerNumber;
        public Vector3[] listRespawnPos;
        public int[] listFogId;
        public int[] listPlayerNumber;
        public string Background;
        public int[] listRespawnId;

        /// <summary>
        /// Fog and PlayerNumber are read with Length, so they must be non-null, while Respawn and
        /// RespawnPos may be null. Empty entries between ';' are skipped, so "1;;2" yields two ids.
        /// </summary>
        public override void ParseSelfClass()
        {
            if (Fog.Length > 0)
            {
                string[] array = Fog.Split(new char[]
                {
                    ';',
                }, StringSplitOptions.RemoveEmptyEntries);
                listFogId = new int[array.Length];
                for (int i = 0; i < array.Length; i++)
                {
                    listFogId[i] = int.Parse(array[i]);
                }
            }
            if (PlayerNumber.Length > 0)
            {
                string[] array2 = PlayerNumber.Split(new char[]
                {
                    ';',
                }, StringSplitOptions.RemoveEmptyEntries);
                listPlayerNumber = new int[array2.Length];
                for (int j = 0; j < array2.Length; j++)
                {
                    listPlayerNumber[j] = int.Parse(array2[j]);
                }
            }
            if (!string.IsNullOrEmpty(Respawn))
            {
                string[] array3 = Respawn.Split(new char[]
                {
                    ';',
                }, StringSplitOptions.RemoveEmptyEntries);
                if (array3 != null)
                {
                    listRespawnId = new int[array3.Length];
                    for (int k = 0; k < array3.Length; k++)
                    {
                        listRespawnId[k] = int.Parse(array3[k]);
                    }
                }
            }
            if (!string.IsNullOrEmpty(RespawnPos))
            {
                string[] array4 = RespawnPos.Split(new char[]
                {
                    ';',
                }, StringSplitOptions.RemoveEmptyEntries);
                if (array4 != null)
                {
                    listRespawnPos = new Vector3[array4.Length];
                    for (int l = 0; l < array4.Length; l++)
                    {
                        // Each respawn position is "x,y,z" and needs at least three parts.
                        // Positions are separated by ';'.
                        string[] array5 = array4[l].Split(new char[]
                        {
                            ',',
                        }, StringSplitOptions.RemoveEmptyEntries);
                        listRespawnPos[l] = new Vector3(float.Parse(array5[0]), float.Parse(array5[1]), float.Parse(array5[2]));
                    }
                }
            }
            // Only the raw strings are cleared. The parsed arrays stay null when their source was
            // empty.
            Fog = null;
            PlayerNumber = null;
            RespawnPos = null;
            Respawn = null;
        }
    }

    public class NpcLocationCfg : CfgBase
    {
        public short MapId;
        public int LocationId;
        public int NpcId;
        public static Dictionary<int, List<MapPeopleStruct>> DicMapNpc = new Dictionary<int, List<MapPeopleStruct>>();
        public static Dictionary<int, List<MapPeopleStruct>> DicMapMonster = new Dictionary<int, List<MapPeopleStruct>>();

        /// <summary>
        /// Each row appends one entry to a static per-map list. Running this twice for the same row
        /// duplicates the entry, and nothing here ever clears the dictionaries.
        /// </summary>
        public override void ParseSelfClass()
        {
            MapPeopleStruct mapPeopleStruct = new MapPeopleStruct();
            mapPeopleStruct.LocationId = LocationId;
            mapPeopleStruct.NpcOrMonsterId = NpcId;
            List<MapPeopleStruct> list;
            // Ids up to 99999 are filed as NPCs, and larger ids as monsters. Both tables are keyed
            // by MapId widened to int.
            if (NpcId <= 99999)
            {
                list = null;
                if (NpcLocationCfg.DicMapNpc.TryGetValue((int)MapId, out list))
                {
                    list.Add(mapPeopleStruct);
                }
                else
                {
                    List<MapPeopleStruct> value = new List<MapPeopleStruct>
                    {
                        mapPeopleStruct
                    };
                    list = value;
                    NpcLocationCfg.DicMapNpc[(int)MapId] = list;
                }
            }
            else
            {
                list = null;
                if (NpcLocationCfg.DicMapMonster.TryGetValue((int)MapId, out list))
                {
                    list.Add(mapPeopleStruct);
                }
                else
                {
                    List<MapPeopleStruct> value2 = new List<MapPeopleStruct>
                    {
                        mapPeopleStruct
                    };
                    list = value2;
                    NpcLocationCfg.DicMapMonster[(int)MapId] = list;
                }
            }
        }
    }

    public class PatrolNpcCfg : CfgBase
    {
        public int Npcid;

        public int Born;

        public List<PatrolNpcPath> mNpcPathStructList;

        public int Findingpath;

        public string Path;

        public List<PatrolNPCReactTerm> mNpcReactStructList;

        public string Click;

        /// <summary>
        /// Path is a ';' list of "start*stay*[d1:d2:...]" segments. The third part loses its first
        /// and last character, such as brackets, before it is split on ':'. Each detail is
        /// "rate,anim,speed,p1$p2$..."; for example "1*2.5*[a,run,3,4$5]" gives one detail with
        /// inflection points 4 and 5. Path must be non-null, and an empty Path leaves the list
        /// null.
        /// </summary>
        public override void ParseSelfClass()
        {
            if (this.Path.Length > 0)
            {
                string[] array = this.Path.Split(new char[]
                {
                    ';'
                });
                this.mNpcPathStructList = new List<PatrolNpcPath>(array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    string[] array2 = array[i].Split(new char[]
                    {
                        '*'
                    });
                    // A segment with fewer than three '*' parts, or a detail with fewer than four
                    // ',' parts, throws here.
                    string[] array3 = array2[2].Substring(1, array2[2].Length - 2).Split(new char[]
                    {
                        ':'
                    });
                    PatrolNpcPath patrolNpcPath = new PatrolNpcPath();
                    patrolNpcPath.startPoint = int.Parse(array2[0]);
                    patrolNpcPath.stayTime = float.Parse(array2[1]);
                    patrolNpcPath.pathStructList = new List<PatrolNpcPathDetail>(array3.Length);
                    for (int j = 0; j < array3.Length; j++)
                    {
                        string[] array4 = array3[j].Split(new char[]
                        {
                            ','
                        });
                        string[] array5 = array4[3].Split(new char[]
                        {
                            '$'
                        });
                        PatrolNpcPathDetail patrolNpcPathDetail = new PatrolNpcPathDetail();
                        patrolNpcPathDetail.Gailv = array4[0];
                        patrolNpcPathDetail.AnimationName = array4[1];
                        patrolNpcPathDetail.Speed = float.Parse(array4[2]);
                        patrolNpcPathDetail.InFlectionPoint = new List<int>(array5.Length);
                        List<int> inFlectionPoint = patrolNpcPathDetail.InFlectionPoint;
                        for (int k = 0; k < array5.Length; k++)
                        {
                            inFlectionPoint.Add(int.Parse(array5[k]));
                        }
                        patrolNpcPath.pathStructList.Add(patrolNpcPathDetail);
                    }
                    this.mNpcPathStructList.Add(patrolNpcPath);
                }
            }
            // Click is a ';' list of "percent*type*[...]" entries. The bracket body is laid out by
            // type. Type 1 reads anim,speed,fx,fxDelay,fxDisappear. Type 2 reads
            // anim,fx,fxDelay,fxDisappear,disappear,respawnDelay. Other types keep only anim.
            if (!string.IsNullOrEmpty(this.Click))
            {
                string[] array6 = this.Click.Split(new char[]
                {
                    ';'
                });
                if (array6.Length > 0)
                {
                    this.mNpcReactStructList = new List<PatrolNPCReactTerm>(array6.Length);
                    for (int l = 0; l < array6.Length; l++)
                    {
                        string[] array7 = array6[l].Split(new char[]
                        {
                            '*'
                        });
                        string[] array8 = array7[2].Substring(1, array7[2].Length - 2).Split(new char[]
                        {
                            ','
                        });
                        PatrolNPCReactTerm patrolNPCReactTerm = new PatrolNPCReactTerm();
                        patrolNPCReactTerm.percent = float.Parse(array7[0]);
                        patrolNPCReactTerm.type = int.Parse(array7[1]);
                        // Each pass reads the same fixed indexes, so repeating it yields the same
                        // values as a single pass.
                        for (int m = 0; m < array8.Length; m++)
                        {
                            patrolNPCReactTerm.anim = array8[0];
                            if (patrolNPCReactTerm.type == 1)
                            {
                                patrolNPCReactTerm.speed = float.Parse(array8[1]);
                                patrolNPCReactTerm.fxID = int.Parse(array8[2]);
                                patrolNPCReactTerm.fxDelay = float.Parse(array8[3]);
                                patrolNPCReactTerm.fxDispear = float.Parse(array8[4]);
                            }
                            if (patrolNPCReactTerm.type == 2)
                            {
                                patrolNPCReactTerm.fxID = int.Parse(array8[1]);
                                patrolNPCReactTerm.fxDelay = float.Parse(array8[2]);
                                patrolNPCReactTerm.fxDispear = float.Parse(array8[3]);
                                patrolNPCReactTerm.disappear = float.Parse(array8[4]);
                                patrolNPCReactTerm.respwanDelay = float.Parse(array8[5]);
                            }
                        }
                        this.mNpcReactStructList.Add(patrolNPCReactTerm);
                    }
                }
            }
            this.Path = null;
            this.Click = null;
        }
    }

    public class ProfessionCfg : CfgBase
    {
        public short Model;
        public int RequireLevel;
        public int InitWeapon;
        public int MarryClothes;
        public int MarryTitle;
        public int MarryWeapon;
        public string Armour;
        public string Icon;
        public string AbilityDesc;
        public SortedList<int, short> DicIcon;

        /// <summary>
        /// When the equipment id is not a key, this falls back to the icon of the smallest armour
        /// id, because SortedList orders its keys. An empty table throws here.
        /// </summary>
        public int GetIconByEquip(int equipmentId)
        {
            short result;
            if (!this.DicIcon.TryGetValue(equipmentId, out result))
            {
                result = this.DicIcon.Values[0];
            }
            return (int)result;
        }

        /// <summary>
        /// Armour and Icon are parallel ';' lists. Icon needs at least as many entries as Armour. A
        /// repeated armour id makes SortedList.Add throw.
        /// </summary>
        public override void ParseSelfClass()
        {
            string[] array = this.Armour.Split(new char[]
            {
                ';'
            });
            string[] array2 = this.Icon.Split(new char[]
            {
                ';'
            });
            this.DicIcon = new SortedList<int, short>(8);
            for (int i = 0; i < array.Length; i++)
            {
                int key = int.Parse(array[i]);
                short value = short.Parse(array2[i]);
                this.DicIcon.Add(key, value);
            }
            this.Armour = null;
            this.Icon = null;
        }
    }

    public class ShakeEffectCfg : CfgBase
    {
        public short Type;
        public float Time;
        public string Shake;
        public float[] _Shake;

        public override void ParseSelfClass()
        {
            // Only an exact "a,b,c" triple is kept. Any other count leaves _Shake null while still
            // discarding the raw string.
            string[] array = this.Shake.Split(new char[]
            {
                ','
            });
            if (array.Length == 3)
            {
                this._Shake = new float[]
                {
                    float.Parse(array[0]),
                    float.Parse(array[1]),
                    float.Parse(array[2])
                };
            }
            this.Shake = null;
        }
    }

    public class SkillDisplayCfg : CfgBase
    {
        public string AttackerCamera;
        public string BeAttackerCamera;
        public string ReadyAction;
        public string ReadyEffect;
        public string MoveTo;
        public string MoveToOffset;
        public string MoveToEffect;
        public string AttackAction;
        public string CameraShake;
        public string AttackDirection;
        public string AttackEffect;
        public string HurtNotification;
        public string HurtID;
        public string ParryID;
        public string DodgeID;
        public string CritID;
        public string MoveBack;
        public string MoveBackEffect;
        public BeastActionStruct[] _BeastAction;
        public ChangeCameraStruct[] _AttackerCamera;
        public ChangeCameraStruct[] _BeAttackerCamera;
        public SkillEffectStruct[] _ReadyEffect;
        public SkillMoveOffsetStruct _MoveToOffset;
        public MoveStruct _MoveTo;
        public SkillEffectStruct[] _MoveToEffect;
        public SkillEffectStruct[] _AttackEffect;
        public MoveStruct _MoveBack;
        public SkillEffectStruct[] _MoveBackEffect;
        public CameraShakeStruct[] _CameraShake;
        public HurtNotificationStruct[] _HurtNotification;
        public AttackedDisplayStruct[] _HurtID;
        public AttackedDisplayStruct[] _ParryID;
        public AttackedDisplayStruct[] _DodgeID;
        public AttackedDisplayStruct[] _CritID;
        public ActionStruct _AttackAction;

        public override void ParseSelfClass()
        {
            // Beast actions are read from AttackAction, the same field as _AttackAction below.
            // Each format rejects the other's shape: three or more parts for beasts, and at most
            // two for the plain action.
            this.InitEudemonsAction(ref this._BeastAction, this.AttackAction);
            this.InitSkillEffect(ref this._ReadyEffect, this.ReadyEffect, "ReadyEffect");
            this.InitSkillEffect(ref this._MoveToEffect, this.MoveToEffect, "MoveToEffect");
            this.InitSkillEffect(ref this._AttackEffect, this.AttackEffect, "AttackEffect");
            this.InitSkillEffect(ref this._MoveBackEffect, this.MoveBackEffect, "MoveBackEffect");
            this.InitChangeCamera(ref this._AttackerCamera, this.AttackerCamera);
            this.InitChangeCamera(ref this._BeAttackerCamera, this.BeAttackerCamera);
            this.InitMove(ref this._MoveTo, this.MoveTo);
            this.InitMove(ref this._MoveBack, this.MoveBack);
            // All string fields are read with Length, so every one must be non-null, even an empty
            // one.
            if (this.MoveToOffset.Length > 0)
            {
                string[] array = this.MoveToOffset.Split(new char[]
                {
                    ','
                });
                this._MoveToOffset = new SkillMoveOffsetStruct(int.Parse(array[0]), float.Parse(array[1]), float.Parse(array[2]));
            }
            if (this.AttackAction.Length > 0)
            {
                string[] array2 = this.AttackAction.Split(new char[]
                {
                    ','
                });
                // A single-part AttackAction passes this check but has no array2[1], so it throws.
                if (array2.Length <= 2)
                {
                    this._AttackAction = new ActionStruct(array2[0], float.Parse(array2[1]));
                }
            }
            this.InitAttackedDisplay(ref this._HurtID, this.HurtID);
            this.InitAttackedDisplay(ref this._ParryID, this.ParryID);
            this.InitAttackedDisplay(ref this._DodgeID, this.DodgeID);
            this.InitAttackedDisplay(ref this._CritID, this.CritID);
            this.InitAttackedShakeDisplay(ref this._CameraShake, this.CameraShake);
            this.InitHurtNotification(ref this._HurtNotification, this.HurtNotification);
            // The raw strings are cleared only after every parser has run. This matters because
            // AttackAction feeds two of them.
            this.MoveTo = null;
            this.MoveBack = null;
            this.MoveToOffset = null;
            this.ReadyEffect = null;
            this.MoveToEffect = null;
            this.AttackEffect = null;
            this.MoveBackEffect = null;
            this.AttackerCamera = null;
            this.BeAttackerCamera = null;
            this.HurtID = null;
            this.ParryID = null;
            this.DodgeID = null;
            this.CritID = null;
            this.CameraShake = null;
            this.HurtNotification = null;
            this.AttackAction = null;
        }

        /// <summary>
        /// Each ';' entry is "a,b" of floats.
        /// </summary>
        private void InitHurtNotification(ref HurtNotificationStruct[] hurtNotification, string str)
        {
            if (str.Length > 0)
            {
                string[] array = str.Split(new char[]
                {
            ';'
                });
                if (array.Length > 0)
                {
                    hurtNotification = new HurtNotificationStruct[array.Length];
                    for (int i = 0; i < array.Length; i++)
                    {
                        string[] array2 = array[i].Split(new char[]
                        {
                    ','
                        });
                        hurtNotification[i] = new HurtNotificationStruct(float.Parse(array2[0]), float.Parse(array2[1]));
                    }
                }
            }
        }

        /// <summary>
        /// Each ';' entry is "id,a,b". The field name parameter is not read here.
        /// </summary>
        private void InitSkillEffect(ref SkillEffectStruct[] skillEffects, string str, string field)
        {
            if (str.Length > 0)
            {
                string[] array = str.Split(new char[]
                {
            ';'
                });
                if (array.Length > 0)
                {
                    skillEffects = new SkillEffectStruct[array.Length];
                    for (int i = 0; i < array.Length; i++)
                    {
                        string[] array2 = array[i].Split(new char[]
                        {
                    ','
                        });
                        skillEffects[i] = new SkillEffectStruct(int.Parse(array2[0]), float.Parse(array2[1]), float.Parse(array2[2]));
                    }
                }
            }
        }

        private void InitMove(ref MoveStruct move, string str)
        {
            if (str.Length > 0)
            {
                string[] array = str.Split(new char[]
                {
            ','
                });
                move = new MoveStruct(array[0], float.Parse(array[1]));
            }
        }

        /// <summary>
        /// Each ';' entry is "float,int". Unlike its siblings, this one has no array-length check,
        /// but Split always returns at least one element.
        /// </summary>
        private void InitAttackedDisplay(ref AttackedDisplayStruct[] attackedDisplay, string str)
        {
            if (str.Length > 0)
            {
                string[] array = str.Split(new char[]
                {
            ';'
                });
                attackedDisplay = new AttackedDisplayStruct[array.Length];
                for (int i = 0; i < array.Length; i++)
                {
                    string[] array2 = array[i].Split(new char[]
                    {
                ','
                    });
                    attackedDisplay[i] = new AttackedDisplayStruct(float.Parse(array2[0]), int.Parse(array2[1]));
                }
            }
        }

        private void InitAttackedShakeDisplay(ref CameraShakeStruct[] attackedDisplayShakes, string str)
        {
            if (str.Length > 0)
            {
                string[] array = str.Split(new char[]
                {
            ';'
                });
                if (array.Length > 0)
                {
                    attackedDisplayShakes = new CameraShakeStruct[array.Length];
                    for (int i = 0; i < array.Length; i++)
                    {
                        string[] array2 = array[i].Split(new char[]
                        {
                    ','
                        });
                        attackedDisplayShakes[i] = new CameraShakeStruct(int.Parse(array2[0]), float.Parse(array2[1]));
                    }
                }
            }
        }

        /// <summary>
        /// The format is "time,(id,a,b,c;id,a,b,c);time,(...);". Splitting on ");" removes the
        /// closing of every group except when the string lacks a trailing ";". Splitting on ",("
        /// then separates the time from the item list. For "0.5,(1,2,3,4);" the time is 0.5 and
        /// there is one item with id 1.
        /// </summary>
        private void InitChangeCamera(ref ChangeCameraStruct[] cameraStruct, string str)
        {
            if (str.Length > 0)
            {
                string[] array = str.Split(new string[]
                {
                    ");",
                }, StringSplitOptions.RemoveEmptyEntries);
                if (array.Length > 0)
                {
                    cameraStruct = new ChangeCameraStruct[array.Length];
                    for (int i = 0; i < array.Length; i++)
                    {
                        string[] array2 = array[i].Split(new string[]
                        {
                            ",(",
                        }, StringSplitOptions.RemoveEmptyEntries);
                        float time = float.Parse(array2[0]);
                        string[] array3 = array2[1].Split(new char[]
                        {
                            ';'
                        });
                        ChangeCameraItem[] array4 = null;
                        if (array3.Length > 0)
                        {
                            array4 = new ChangeCameraItem[array3.Length];
                            for (int j = 0; j < array3.Length; j++)
                            {
                                // Only the very last item still carries the ')' that was not
                                // followed by ';', so that item alone has one trailing character
                                // cut. A string ending in ");" leaves no ')' there, so nothing is cut.
                                if (i == array.Length - 1 && j == array3.Length - 1 && array3[j].EndsWith(")", StringComparison.Ordinal))
                                {
                                    array3[j] = array3[j].Substring(0, array3[j].Length - 1);
                                }
                                string[] array5 = array3[j].Split(new char[]
                                {
                                    ',',
                                });
                                array4[j] = new ChangeCameraItem(int.Parse(array5[0]), float.Parse(array5[1]), float.Parse(array5[2]), float.Parse(array5[3]));
                            }
                        }
                        cameraStruct[i] = new ChangeCameraStruct(time, array4);
                    }
                }
            }
        }

        /// <summary>
        /// The string counts as beast actions when it holds several ';' entries or a single entry
        /// of three or more parts. Each entry is "int,float,name". Otherwise the array stays null.
        /// </summary>
        private void InitEudemonsAction(ref BeastActionStruct[] eudemonsAction, string str)
        {
            bool flag = false;
            if (str.Contains(";"))
            {
                flag = true;
            }
            else
            {
                string[] array = str.Split(new char[]
                {
                    ','
                });
                if (array.Length >= 3)
                {
                    flag = true;
                }
            }
            if (flag)
            {
                string[] array2 = str.Split(new char[]
                {
            ';'
                });
                if (array2.Length > 0)
                {
                    eudemonsAction = new BeastActionStruct[array2.Length];
                    for (int i = 0; i < array2.Length; i++)
                    {
                        string[] array3 = array2[i].Split(new char[]
                        {
                    ','
                        });
                        eudemonsAction[i] = new BeastActionStruct(int.Parse(array3[0]), float.Parse(array3[1]), array3[2]);
                    }
                }
            }
        }
    }

    public class SkillNodeCfg : CfgBase
    {
        public short RequiredLevel;
        public int EssenceCost;
        public float HpRate;
        public string ItemCost;
        public List<QDropParam> listItemCost;

        public override void ParseSelfClass()
        {
            this.listItemCost = new List<QDropParam>();
            // The value "0", with surrounding spaces allowed, means no item cost. In that case the
            // list is left empty rather than null.
            if (ItemCost.Length > 0 && ItemCost.Trim() != "0")
            {
                string[] array = ItemCost.Split(new char[]
                {
                    ';'
                });
                if (array.Length > 0)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        string[] array2 = array[i].Split(new char[]
                        {
                            ','
                        });
                        // Each ';' entry is "configId,count". Both parts must parse as integers.
                        listItemCost.Add(new QDropParam
                        {
                            ConfigId = int.Parse(array2[0]),
                            Count = int.Parse(array2[1])
                        });
                    }
                }
            }
            this.ItemCost = null;
        }
    }

    public class WingCfg : CfgBase
    {
        public short Quality;
        public short Model;
        public short EquipLvl;
        public short TimeType;
        public short DiamondType;
        public int Icon;
        public int SoldGold;
        public int GroupId;
        public int CharmCost;
        public int DiamondCost;
        public string Position;
        public string StandAction;
        public string RunAction;
        public string LastTime;
        private List<WingCfgPosStruct> posList = new List<WingCfgPosStruct>();

        /// <summary>
        /// Scans every entry, so when a profession id repeats, the last match wins. When there is
        /// no match, a fresh default struct is returned.
        /// </summary>
        public WingCfgPosStruct GetWingPos(int professionID)
        {
            WingCfgPosStruct empty;
            empty = new WingCfgPosStruct();
            for (int i = 0; i < this.posList.Count; i++)
            {
                if (this.posList[i].id == professionID)
                {
                    empty = this.posList[i];
                }
            }
            return empty;
        }

        /// <summary>
        /// Each ';' entry is "id,bone,x,y,z,scale" and needs all six parts. TryParse leaves a field
        /// at zero when its text is not a number, so a bad scale silently becomes 0.
        /// </summary>
        public override void ParseSelfClass()
        {
            string[] array = this.Position.Split(new char[]
            {
                ';'
            });
            for (int i = 0; i < array.Length; i++)
            {
                string[] array2 = array[i].Split(new char[]
                {
                    ','
                });
                WingCfgPosStruct empty = new WingCfgPosStruct();
                int.TryParse(array2[0], out empty.id);
                empty.bone = array2[1];
                float.TryParse(array2[2], out empty.offsetX);
                float.TryParse(array2[3], out empty.offsetY);
                float.TryParse(array2[4], out empty.offsetZ);
                float.TryParse(array2[5], out empty.scale);
                this.posList.Add(empty);
            }
            this.Position = null;
        }
    }

    public class EquipmentRisingStarCfg : CfgBase
    {
        public short PropertyType;
        public int PropertyValue;
        public string MaterialNeed;
        public List<QDropParam> NeedMaterialList = new List<QDropParam>();

        /// <summary>
        /// MaterialNeed is a ';' list of "configId,count". An empty string still yields one empty
        /// entry, which int.Parse rejects, so every row needs at least one material.
        /// </summary>
        public override void ParseSelfClass()
        {
            string[] array = this.MaterialNeed.Split(new char[]
            {
                ';'
            });
            for (int i = 0; i < array.Length; i++)
            {
                string[] array2 = array[i].Split(new char[]
                {
                    ','
                });
                int configId = int.Parse(array2[0]);
                int count = int.Parse(array2[1]);
                this.NeedMaterialList.Add(new QDropParam
                {
                    ConfigId = configId,
                    Count = count
                });
            }
            this.MaterialNeed = null;
        }
    }

    public class ActivitySummaryCfg : CfgBase
    {
        public short Type;
        public short Icon;
        public int MiscId;
        public int ClockSerial;
        public int ShowType;
        public int ShortCut;
        public int TipsIcon;
        public int TipsIcon1;
        public string WorldLvl;
        public string GainExp;
        public string OpenType;
        public string PreviewTime;
        public string Start;
        public string Finish;
        public string OpenTimeWeek;
        public string OpenTime;
        public string ActivityReward;
        public List<int> DropExpMapList = new List<int>();
        public List<int> WorldLvAreaList = new List<int>();

        /// <summary>
        /// Each raw string is cleared only when it held data. A null or empty field is left as it
        /// was, and its list stays empty.
        /// </summary>
        public override void ParseSelfClass()
        {
            if (!string.IsNullOrEmpty(this.GainExp))
            {
                string[] array = this.GainExp.Split(new char[]
                {
                    ';'
                });
                for (int i = 0; i < array.Length; i++)
                {
                    this.DropExpMapList.Add(int.Parse(array[i]));
                }
                this.GainExp = null;
            }
            if (!string.IsNullOrEmpty(this.WorldLvl))
            {
                string[] array2 = this.WorldLvl.Split(new char[]
                {
                    ';'
                });
                for (int i = 0; i < array2.Length; i++)
                {
                    this.WorldLvAreaList.Add(int.Parse(array2[i]));
                }
                this.WorldLvl = null;
            }
        }
    }

    public class SkillShowTypeToDisplayMapCfg : CfgBase
    {
        public string SkilldisplayId;
        public Dictionary<int, int> SkillShowTypeToDisplayIdDic = new Dictionary<int, int>();

        /// <summary>
        /// Each ';' entry must be "showType,displayId". Malformed entries and repeated show types
        /// are logged and skipped, and the first mapping for a key is kept.
        /// </summary>
        public override void ParseSelfClass()
        {
            if (!string.IsNullOrEmpty(SkilldisplayId))
            {
                string[] array = SkilldisplayId.Split(new char[]
                {
                    ';'
                });
                if (array.Length > 0)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        string[] array2 = array[i].Split(new char[]
                        {
                            ','
                        });
                        if (array2.Length == 2)
                        {
                            int key = int.Parse(array2[0]);
                            int value = int.Parse(array2[1]);
                            if (!SkillShowTypeToDisplayIdDic.ContainsKey(key))
                            {
                                SkillShowTypeToDisplayIdDic.Add(key, value);
                            }
                            else
                            {
                                QDebug.Log(DEBUG_LEVEL.Critical, "Multi ShowType: " + key + ", id: " + Id, false);
                            }
                        }
                        else
                        {
                            QDebug.Log(DEBUG_LEVEL.Critical, "SkillShowTypeToDisplayMapCfg length!=2, id: " + Id, false);
                        }
                    }
                }
                SkilldisplayId = null;
            }
        }
    }

    public class MountAnimStruct
    {
        public string mountAnimName;
        public string roleAnimName;

        public MountAnimStruct(string mountAnimName, string roleAnimName)
        {
            this.mountAnimName = mountAnimName;
            this.roleAnimName = roleAnimName;
        }
    }

    public class MountActStruct
    {
        public float rate;
        public float distance;
        public List<float> durationList;
        public List<MountAnimStruct> animationList;

        public MountActStruct(float rate, float distance, List<float> durationList, List<MountAnimStruct> animationList)
        {
            this.rate = rate;
            this.distance = distance;
            this.durationList = durationList;
            this.animationList = animationList;
        }
    }

    public class MountPointStruct
    {
        public int professionId;
        public string boneName;
        public Vector3 postion;
        public Vector3 rotation;
        public Vector3 scale;

        public MountPointStruct(int professionId, string boneName, Vector3 postion, Vector3 rotation, Vector3 scale)
        {
            this.professionId = professionId;
            this.boneName = boneName;
            this.postion = postion;
            this.rotation = rotation;
            this.scale = scale;
        }
    }
}
