/*
 * Most classes here turn one row's raw text columns into typed data when ParseSelfClass runs, and
 * the three Mount classes at the end only hold values. Each override splits its strings on fixed
 * delimiters. Entries are separated by ';' and fields by ',', with '#', '*', ':', '$' and
 * bracketed groups used for nesting. Most overrides then set the raw strings to null, so the
 * parsed fields are the only copy left. NpcLocationCfg keeps no parsed field of its own: it
 * appends to two static dictionaries shared by every instance. ModelStruct, GetIconByEquip and
 * GetWingPos read the parsed results, so ParseSelfClass has to run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// An equipment row. Its Model text is parsed into one or two model descriptions, and only rows
    /// with EquipType 1 or 2 do this.
    /// </summary>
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
        /// <summary>
        /// ModelStructH is built from the part of Model before '#', or from all of Model.
        /// ModelStructL is built only from the part after '#' and stays null when Model has no '#'.
        /// </summary>
        private EquipmentModelStruct ModelStructH;
        private EquipmentModelStruct ModelStructL;

        public EquipmentModelStruct ModelStruct
        {
            get
            {
                // The low struct is chosen only when the current level is not High and that struct
                // exists. For Model "a#b", any lower level returns the struct parsed from "b". For
                // Model "a", every level returns the struct parsed from "a". Both structs are null
                // for other EquipTypes or an empty Model.
                QGfxManager.GfxLevel qualityLevel = QGfxManager.Instance.QualityLevel;
                if (qualityLevel != QGfxManager.GfxLevel.High && ModelStructL != null)
                {
                    return ModelStructL;
                }
                return ModelStructH;
            }
        }

        public override void ParseSelfClass()
        {
            // Rows of any other EquipType skip model parsing, so ModelStruct returns null for
            // them.
            if (EquipType == 1 || EquipType == 2)
            {
                // Model is read without a null check, so rows of type 1 or 2 need a non-null
                // Model. An empty Model leaves both structs null.
                if (Model.Length > 0)
                {
                    // The split is at the first '#' only. Any later '#' stays inside the low half
                    // passed to InitEquipmentModelStruct.
                    int hashIndex = Model.IndexOf('#');
                    if (hashIndex >= 0)
                    {
                        InitEquipmentModelStruct(ref ModelStructH, Model.Substring(0, hashIndex));
                        InitEquipmentModelStruct(ref ModelStructL, Model.Substring(hashIndex + 1));
                    }
                    else
                    {
                        InitEquipmentModelStruct(ref ModelStructH, Model);
                    }
                }
            }
            // Model is dropped for every row, including rows that parsed nothing. After this,
            // ModelStruct is the only way to reach the model data.
            Model = null;
        }

        /// <summary>
        /// Replaces the referenced field with a new struct. baseDesc is the text before the first
        /// ';', or the whole string when there is no ';'.
        /// </summary>
        private void InitEquipmentModelStruct(ref EquipmentModelStruct mdStruct, string str)
        {
            mdStruct = new EquipmentModelStruct();
            int semicolonIndex = str.IndexOf(';');
            string baseDesc = (semicolonIndex >= 0) ? str.Substring(0, semicolonIndex) : str;
            if (EquipType == 1)
            {
                // The weapon base must hold at least two comma-separated names, left then right.
                // With fewer, weaponNames[1] throws.
                string[] weaponNames = baseDesc.Split(new char[]
                {
                    ',',
                });
                mdStruct.LeftWeapon = weaponNames[0];
                mdStruct.RightWeapon = weaponNames[1];
                // Fx is assigned only when a ';' exists. Without one, Fx is left as the new
                // struct's default.
                AnimationFxStruct[] fx = null;
                if (semicolonIndex >= 0)
                {
                    string fxTail = str.Substring(semicolonIndex + 1);
                    // The first and last characters of the tail are cut off before it reaches
                    // InitAnimationFx. For "a,b;(x)", LeftWeapon is "a", RightWeapon is "b" and
                    // InitAnimationFx receives "x". A tail shorter than two characters makes no
                    // call, so Fx is set to null.
                    if (fxTail.Length >= 2)
                    {
                        AnimationCfg.InitAnimationFx(ref fx, fxTail.Substring(1, fxTail.Length - 2));
                    }
                    mdStruct.Fx = fx;
                }
            }
            else
            {
                // Clothes comes from the text before the first ';' and must parse as an integer,
                // so "12;(ab);(cd);" gives 12. A string with no ';' must be an integer as a whole.
                int nClothes = int.Parse(baseDesc);
                mdStruct.Clothes = nClothes;
                // Fx and Fx2 are filled only when two parenthesised groups are found, each closed
                // by ");", and the second closer ends the string. Any missing piece returns with
                // only Clothes set.
                int fxOpenIndex = str.IndexOf('(');
                if (fxOpenIndex < 0)
                {
                    return;
                }
                int fxCloseIndex = str.IndexOf(");", fxOpenIndex, StringComparison.Ordinal);
                if (fxCloseIndex < 0)
                {
                    return;
                }
                int fx2OpenIndex = str.IndexOf('(', fxCloseIndex);
                if (fx2OpenIndex < 0)
                {
                    return;
                }
                int fx2CloseIndex = str.IndexOf(");", fx2OpenIndex, StringComparison.Ordinal);
                // Tracing "12;(ab);(cd);", which is 13 characters long: fxOpenIndex is 3,
                // fxCloseIndex is 6 and fx2OpenIndex is 8. fx2CloseIndex is 11, which equals 13 -
                // 2, so parsing goes on.
                if (fx2CloseIndex < 0 || fx2CloseIndex != str.Length - 2)
                {
                    return;
                }
                AnimationFxStruct[] firstFx = null;
                // Each substring starts after its '(' and stops before its ')'. In the trace,
                // Substring(4, 2) gives "ab" for Fx and Substring(9, 2) gives "cd" for Fx2.
                AnimationCfg.InitAnimationFx(ref firstFx, str.Substring(fxOpenIndex + 1, fxCloseIndex - fxOpenIndex - 1));
                mdStruct.Fx = firstFx;
                AnimationFxStruct[] secondFx = null;
                AnimationCfg.InitAnimationFx(ref secondFx, str.Substring(fx2OpenIndex + 1, fx2CloseIndex - fx2OpenIndex - 1));
                mdStruct.Fx2 = secondFx;
            }
        }
    }

    /// <summary>
    /// A map row. Its semicolon-separated id lists and respawn positions are parsed into arrays.
    /// Each array stays null when its source is empty.
    /// </summary>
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

        public override void ParseSelfClass()
        {
            // Fog and PlayerNumber are read through Length with no null check, so both must be
            // non-null. Respawn and RespawnPos are guarded with IsNullOrEmpty instead.
            if (Fog.Length > 0)
            {
                // RemoveEmptyEntries drops blank items, so "3;;5;" gives listFogId [3, 5] rather
                // than failing on an empty entry.
                string[] fogIds = Fog.Split(new char[]
                {
                    ';',
                }, StringSplitOptions.RemoveEmptyEntries);
                listFogId = new int[fogIds.Length];
                for (int i = 0; i < fogIds.Length; i++)
                {
                    listFogId[i] = int.Parse(fogIds[i]);
                }
            }
            if (PlayerNumber.Length > 0)
            {
                string[] playerNumbers = PlayerNumber.Split(new char[]
                {
                    ';',
                }, StringSplitOptions.RemoveEmptyEntries);
                listPlayerNumber = new int[playerNumbers.Length];
                for (int j = 0; j < playerNumbers.Length; j++)
                {
                    listPlayerNumber[j] = int.Parse(playerNumbers[j]);
                }
            }
            if (!string.IsNullOrEmpty(Respawn))
            {
                string[] respawnIds = Respawn.Split(new char[]
                {
                    ';',
                }, StringSplitOptions.RemoveEmptyEntries);
                if (respawnIds != null)
                {
                    listRespawnId = new int[respawnIds.Length];
                    for (int k = 0; k < respawnIds.Length; k++)
                    {
                        listRespawnId[k] = int.Parse(respawnIds[k]);
                    }
                }
            }
            // Each position is "x,y,z" and must have at least three non-empty parts, and any extra
            // parts are ignored. "1,0,2.5;4,0,-1" gives (1, 0, 2.5) and (4, 0, -1).
            if (!string.IsNullOrEmpty(RespawnPos))
            {
                string[] respawnPosList = RespawnPos.Split(new char[]
                {
                    ';',
                }, StringSplitOptions.RemoveEmptyEntries);
                if (respawnPosList != null)
                {
                    listRespawnPos = new Vector3[respawnPosList.Length];
                    for (int l = 0; l < respawnPosList.Length; l++)
                    {
                        string[] coords = respawnPosList[l].Split(new char[]
                        {
                            ',',
                        }, StringSplitOptions.RemoveEmptyEntries);
                        listRespawnPos[l] = new Vector3(float.Parse(coords[0]), float.Parse(coords[1]), float.Parse(coords[2]));
                    }
                }
            }
            // Only the four parsed strings are dropped. MapRes, ExplorationCombatList,
            // ExplorationGuide and Background keep their raw text.
            Fog = null;
            PlayerNumber = null;
            RespawnPos = null;
            Respawn = null;
        }
    }

    /// <summary>
    /// A row of this class stores nothing on itself. ParseSelfClass files the row's location and id
    /// under its MapId in one of two shared static dictionaries.
    /// </summary>
    public class NpcLocationCfg : CfgBase
    {
        public short MapId;
        public int LocationId;
        public int NpcId;
        /// <summary>
        /// Both dictionaries are static, so every row parsed adds to the same maps. Each map's list
        /// keeps rows in parse order, and nothing in this class clears them. Parsing the same row
        /// again appends it a second time.
        /// </summary>
        public static Dictionary<int, List<MapPeopleStruct>> DicMapNpc = new Dictionary<int, List<MapPeopleStruct>>();
        public static Dictionary<int, List<MapPeopleStruct>> DicMapMonster = new Dictionary<int, List<MapPeopleStruct>>();

        public override void ParseSelfClass()
        {
            MapPeopleStruct mapPeopleStruct = new MapPeopleStruct();
            mapPeopleStruct.LocationId = LocationId;
            mapPeopleStruct.NpcOrMonsterId = NpcId;
            List<MapPeopleStruct> list;
            // The id alone picks the dictionary. NpcId 12345 goes to DicMapNpc and 100001 goes to
            // DicMapMonster, with 99999 the last id that counts as an NPC.
            if (NpcId <= 99999)
            {
                list = null;
                // The first row for a MapId creates that map's list. Later rows with the same
                // MapId append to the list already stored.
                if (NpcLocationCfg.DicMapNpc.TryGetValue((int)MapId, out list))
                {
                    list.Add(mapPeopleStruct);
                }
                else
                {
                    List<MapPeopleStruct> newList = new List<MapPeopleStruct>
                    {
                        mapPeopleStruct
                    };
                    list = newList;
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
                    List<MapPeopleStruct> newList = new List<MapPeopleStruct>
                    {
                        mapPeopleStruct
                    };
                    list = newList;
                    NpcLocationCfg.DicMapMonster[(int)MapId] = list;
                }
            }
        }
    }

    /// <summary>
    /// A patrolling NPC row. Path becomes a list of path segments with their movement details, and
    /// Click becomes a list of reaction terms.
    /// </summary>
    public class PatrolNpcCfg : CfgBase
    {
        public int Npcid;

        public int Born;

        public List<PatrolNpcPath> mNpcPathStructList;

        public int Findingpath;

        public string Path;

        public List<PatrolNPCReactTerm> mNpcReactStructList;

        public string Click;

        public override void ParseSelfClass()
        {
            // Path must be non-null because its Length is read. Each ';' segment is
            // "start*stay*(details)", the details are separated by ':', and each detail is
            // "field,anim,speed,p1$p2...". For example, "5*2.5*(a,walk,1.5,3$7:b,run,2,8)" gives
            // startPoint 5 and stayTime 2.5. It also gives two details: ("a", "walk", 1.5, [3, 7])
            // and ("b", "run", 2, [8]).
            if (this.Path.Length > 0)
            {
                // Empty entries are kept, so a trailing or doubled ';' produces a blank segment
                // with no third part. That segment makes segmentParts[2] throw.
                string[] segments = this.Path.Split(new char[]
                {
                    ';'
                });
                this.mNpcPathStructList = new List<PatrolNpcPath>(segments.Length);
                for (int i = 0; i < segments.Length; i++)
                {
                    string[] segmentParts = segments[i].Split(new char[]
                    {
                        '*'
                    });
                    // The first and last characters of the third part are cut off, which removes
                    // the brackets, before the ':' split.
                    string[] details = segmentParts[2].Substring(1, segmentParts[2].Length - 2).Split(new char[]
                    {
                        ':'
                    });
                    PatrolNpcPath patrolNpcPath = new PatrolNpcPath();
                    patrolNpcPath.startPoint = int.Parse(segmentParts[0]);
                    patrolNpcPath.stayTime = float.Parse(segmentParts[1]);
                    patrolNpcPath.pathStructList = new List<PatrolNpcPathDetail>(details.Length);
                    for (int j = 0; j < details.Length; j++)
                    {
                        string[] detailParts = details[j].Split(new char[]
                        {
                            ','
                        });
                        // The fourth field holds the point ids separated by '$'. Each id is parsed
                        // with int.Parse, so none of them may be blank.
                        string[] points = detailParts[3].Split(new char[]
                        {
                            '$'
                        });
                        PatrolNpcPathDetail patrolNpcPathDetail = new PatrolNpcPathDetail();
                        patrolNpcPathDetail.Gailv = detailParts[0];
                        patrolNpcPathDetail.AnimationName = detailParts[1];
                        patrolNpcPathDetail.Speed = float.Parse(detailParts[2]);
                        patrolNpcPathDetail.InFlectionPoint = new List<int>(points.Length);
                        List<int> inFlectionPoint = patrolNpcPathDetail.InFlectionPoint;
                        for (int k = 0; k < points.Length; k++)
                        {
                            inFlectionPoint.Add(int.Parse(points[k]));
                        }
                        patrolNpcPath.pathStructList.Add(patrolNpcPathDetail);
                    }
                    this.mNpcPathStructList.Add(patrolNpcPath);
                }
            }
            // Each Click entry is "percent*type*(fields)". For example,
            // "0.3*2*(idle,11,0.1,1,2,5)" gives percent 0.3, type 2, anim "idle" and fxID 11. It
            // also gives fxDelay 0.1, fxDispear 1, disappear 2 and respwanDelay 5.
            if (!string.IsNullOrEmpty(this.Click))
            {
                string[] reactEntries = this.Click.Split(new char[]
                {
                    ';'
                });
                // string.Split always returns at least one element, so the list is created
                // whenever Click is non-empty.
                if (reactEntries.Length > 0)
                {
                    this.mNpcReactStructList = new List<PatrolNPCReactTerm>(reactEntries.Length);
                    for (int l = 0; l < reactEntries.Length; l++)
                    {
                        string[] reactParts = reactEntries[l].Split(new char[]
                        {
                            '*'
                        });
                        string[] bodyParts = reactParts[2].Substring(1, reactParts[2].Length - 2).Split(new char[]
                        {
                            ','
                        });
                        PatrolNPCReactTerm patrolNPCReactTerm = new PatrolNPCReactTerm();
                        patrolNPCReactTerm.percent = float.Parse(reactParts[0]);
                        patrolNPCReactTerm.type = int.Parse(reactParts[1]);
                        // Fields are read by fixed position. anim is always the first field, type
                        // 1 needs five fields and type 2 needs six. Any other type sets only anim.
                        for (int m = 0; m < bodyParts.Length; m++)
                        {
                            patrolNPCReactTerm.anim = bodyParts[0];
                            if (patrolNPCReactTerm.type == 1)
                            {
                                patrolNPCReactTerm.speed = float.Parse(bodyParts[1]);
                                patrolNPCReactTerm.fxID = int.Parse(bodyParts[2]);
                                patrolNPCReactTerm.fxDelay = float.Parse(bodyParts[3]);
                                patrolNPCReactTerm.fxDispear = float.Parse(bodyParts[4]);
                            }
                            if (patrolNPCReactTerm.type == 2)
                            {
                                patrolNPCReactTerm.fxID = int.Parse(bodyParts[1]);
                                patrolNPCReactTerm.fxDelay = float.Parse(bodyParts[2]);
                                patrolNPCReactTerm.fxDispear = float.Parse(bodyParts[3]);
                                patrolNPCReactTerm.disappear = float.Parse(bodyParts[4]);
                                patrolNPCReactTerm.respwanDelay = float.Parse(bodyParts[5]);
                            }
                        }
                        this.mNpcReactStructList.Add(patrolNPCReactTerm);
                    }
                }
            }
            // Click may be null, but Path must not be, since its Length was read above.
            this.Path = null;
            this.Click = null;
        }
    }

    /// <summary>
    /// A profession row. Its two parallel lists, armour ids and icon ids, are combined into a
    /// sorted lookup of icon by equipment id.
    /// </summary>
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
        /// Needs ParseSelfClass to have built DicIcon. An unknown id falls back to Values[0], the
        /// icon of the smallest armour id, because SortedList orders by key. With Armour "30;10"
        /// and Icon "2;1", DicIcon is {10:1, 30:2}, so GetIconByEquip(30) returns 2 and
        /// GetIconByEquip(99) returns 1.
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

        public override void ParseSelfClass()
        {
            // The i-th armour id is paired with the i-th icon. Icon must have at least as many
            // entries as Armour, and any extra icons are ignored. A repeated armour id makes
            // SortedList.Add throw.
            string[] armourIds = this.Armour.Split(new char[]
            {
                ';'
            });
            string[] iconIds = this.Icon.Split(new char[]
            {
                ';'
            });
            // 8 is only the starting capacity, and the list grows past it as entries are added.
            this.DicIcon = new SortedList<int, short>(8);
            for (int i = 0; i < armourIds.Length; i++)
            {
                int key = int.Parse(armourIds[i]);
                short value = short.Parse(iconIds[i]);
                this.DicIcon.Add(key, value);
            }
            this.Armour = null;
            this.Icon = null;
        }
    }

    /// <summary>
    /// A shake-effect row. Its comma-separated Shake text becomes a three-float array.
    /// </summary>
    public class ShakeEffectCfg : CfgBase
    {
        public short Type;
        public float Time;
        public string Shake;
        public float[] _Shake;

        public override void ParseSelfClass()
        {
            string[] shakeParts = this.Shake.Split(new char[]
            {
                ','
            });
            // Only exactly three parts are accepted. "0.1,0.2" or "1,2,3,4" leaves _Shake null,
            // but Shake is still dropped.
            if (shakeParts.Length == 3)
            {
                this._Shake = new float[]
                {
                    float.Parse(shakeParts[0]),
                    float.Parse(shakeParts[1]),
                    float.Parse(shakeParts[2])
                };
            }
            this.Shake = null;
        }
    }

    /// <summary>
    /// A skill display row. Each raw string column is parsed into a typed struct or array by a
    /// matching Init helper.
    /// </summary>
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

        /// <summary>
        /// All helpers run before any raw string is nulled at the end, since AttackAction is read
        /// twice. Every parsed column is read through Length or Contains, so none may be null. An
        /// empty column leaves its target at its default.
        /// </summary>
        public override void ParseSelfClass()
        {
            // AttackAction feeds two parsers. Without a ';', "3,0.5,attack" has three comma parts,
            // so it becomes one beast action and is skipped by the ActionStruct branch below.
            // "attack01,0.3" has two parts, so it skips the beast parser and becomes
            // _AttackAction.
            this.InitEudemonsAction(ref this._BeastAction, this.AttackAction);
            this.InitSkillEffect(ref this._ReadyEffect, this.ReadyEffect, "ReadyEffect");
            this.InitSkillEffect(ref this._MoveToEffect, this.MoveToEffect, "MoveToEffect");
            this.InitSkillEffect(ref this._AttackEffect, this.AttackEffect, "AttackEffect");
            this.InitSkillEffect(ref this._MoveBackEffect, this.MoveBackEffect, "MoveBackEffect");
            this.InitChangeCamera(ref this._AttackerCamera, this.AttackerCamera);
            this.InitChangeCamera(ref this._BeAttackerCamera, this.BeAttackerCamera);
            this.InitMove(ref this._MoveTo, this.MoveTo);
            this.InitMove(ref this._MoveBack, this.MoveBack);
            // MoveToOffset is "int,float,float". For example, "2,0.5,1" gives
            // SkillMoveOffsetStruct(2, 0.5, 1).
            if (this.MoveToOffset.Length > 0)
            {
                string[] offsetParts = this.MoveToOffset.Split(new char[]
                {
                    ','
                });
                this._MoveToOffset = new SkillMoveOffsetStruct(int.Parse(offsetParts[0]), float.Parse(offsetParts[1]), float.Parse(offsetParts[2]));
            }
            if (this.AttackAction.Length > 0)
            {
                string[] actionParts = this.AttackAction.Split(new char[]
                {
                    ','
                });
                // A single-part AttackAction passes this check but has no actionParts[1], so it throws.
                if (actionParts.Length <= 2)
                {
                    this._AttackAction = new ActionStruct(actionParts[0], float.Parse(actionParts[1]));
                }
            }
            this.InitAttackedDisplay(ref this._HurtID, this.HurtID);
            this.InitAttackedDisplay(ref this._ParryID, this.ParryID);
            this.InitAttackedDisplay(ref this._DodgeID, this.DodgeID);
            this.InitAttackedDisplay(ref this._CritID, this.CritID);
            this.InitAttackedShakeDisplay(ref this._CameraShake, this.CameraShake);
            this.InitHurtNotification(ref this._HurtNotification, this.HurtNotification);
            // ReadyAction and AttackDirection are never parsed or cleared here, so they keep their
            // raw text.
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
        /// Each ';' entry is a pair of floats. "0.2,1;0.6,0.5" gives two HurtNotificationStruct
        /// values.
        /// </summary>
        private void InitHurtNotification(ref HurtNotificationStruct[] hurtNotification, string str)
        {
            if (str.Length > 0)
            {
                string[] entries = str.Split(new char[]
                {
            ';'
                });
                if (entries.Length > 0)
                {
                    hurtNotification = new HurtNotificationStruct[entries.Length];
                    for (int i = 0; i < entries.Length; i++)
                    {
                        string[] parts = entries[i].Split(new char[]
                        {
                    ','
                        });
                        hurtNotification[i] = new HurtNotificationStruct(float.Parse(parts[0]), float.Parse(parts[1]));
                    }
                }
            }
        }

        /// <summary>
        /// Each entry is "int,float,float", and parts after the third are ignored.
        /// "101,0.2,1.5;102,0,2" gives two SkillEffectStruct values, the first being (101, 0.2,
        /// 1.5).
        /// </summary>
        private void InitSkillEffect(ref SkillEffectStruct[] skillEffects, string str, string field)
        {
            if (str.Length > 0)
            {
                string[] entries = str.Split(new char[]
                {
            ';'
                });
                if (entries.Length > 0)
                {
                    skillEffects = new SkillEffectStruct[entries.Length];
                    for (int i = 0; i < entries.Length; i++)
                    {
                        string[] parts = entries[i].Split(new char[]
                        {
                    ','
                        });
                        skillEffects[i] = new SkillEffectStruct(int.Parse(parts[0]), float.Parse(parts[1]), float.Parse(parts[2]));
                    }
                }
            }
        }

        /// <summary>
        /// A single "name,float" value with no ';' handling. "run,0.4" gives MoveStruct("run",
        /// 0.4).
        /// </summary>
        private void InitMove(ref MoveStruct move, string str)
        {
            if (str.Length > 0)
            {
                string[] parts = str.Split(new char[]
                {
            ','
                });
                move = new MoveStruct(parts[0], float.Parse(parts[1]));
            }
        }

        /// <summary>
        /// Entries are "float,int", the reverse of the "int,float" order that
        /// InitAttackedShakeDisplay reads. "0.3,5;0.8,6" gives (0.3, 5) and (0.8, 6).
        /// </summary>
        private void InitAttackedDisplay(ref AttackedDisplayStruct[] attackedDisplay, string str)
        {
            if (str.Length > 0)
            {
                string[] entries = str.Split(new char[]
                {
            ';'
                });
                attackedDisplay = new AttackedDisplayStruct[entries.Length];
                for (int i = 0; i < entries.Length; i++)
                {
                    string[] parts = entries[i].Split(new char[]
                    {
                ','
                    });
                    attackedDisplay[i] = new AttackedDisplayStruct(float.Parse(parts[0]), int.Parse(parts[1]));
                }
            }
        }

        /// <summary>
        /// Entries are "int,float". "1,0.25" gives CameraShakeStruct(1, 0.25).
        /// </summary>
        private void InitAttackedShakeDisplay(ref CameraShakeStruct[] attackedDisplayShakes, string str)
        {
            if (str.Length > 0)
            {
                string[] entries = str.Split(new char[]
                {
            ';'
                });
                if (entries.Length > 0)
                {
                    attackedDisplayShakes = new CameraShakeStruct[entries.Length];
                    for (int i = 0; i < entries.Length; i++)
                    {
                        string[] parts = entries[i].Split(new char[]
                        {
                    ','
                        });
                        attackedDisplayShakes[i] = new CameraShakeStruct(int.Parse(parts[0]), float.Parse(parts[1]));
                    }
                }
            }
        }

        /// <summary>
        /// Groups are "time,(items)" joined by ");", and items are ';'-separated with four fields
        /// each. For "0.5,(1,2,3,4;5,6,7,8);1,(9,1,1,1)", the first group is time 0.5 with items
        /// (1,2,3,4) and (5,6,7,8). The second group is time 1 with the single item (9,1,1,1).
        /// </summary>
        private void InitChangeCamera(ref ChangeCameraStruct[] cameraStruct, string str)
        {
            if (str.Length > 0)
            {
                string[] groups = str.Split(new string[]
                {
                    ");",
                }, StringSplitOptions.RemoveEmptyEntries);
                if (groups.Length > 0)
                {
                    cameraStruct = new ChangeCameraStruct[groups.Length];
                    for (int i = 0; i < groups.Length; i++)
                    {
                        // ",(" separates the time from the item list. Splitting on the
                        // two-character string stops commas inside the items from being taken as
                        // the separator.
                        string[] groupParts = groups[i].Split(new string[]
                        {
                            ",(",
                        }, StringSplitOptions.RemoveEmptyEntries);
                        float time = float.Parse(groupParts[0]);
                        string[] itemEntries = groupParts[1].Split(new char[]
                        {
                            ';'
                        });
                        ChangeCameraItem[] items = null;
                        if (itemEntries.Length > 0)
                        {
                            items = new ChangeCameraItem[itemEntries.Length];
                            for (int j = 0; j < itemEntries.Length; j++)
                            {
                                // Only the very last item still carries the ')' that was not
                                // followed by ';', so that item alone has one trailing character
                                // cut. A string ending in ");" leaves no ')' there, so nothing is cut.
                                if (i == groups.Length - 1 && j == itemEntries.Length - 1 && itemEntries[j].EndsWith(")", StringComparison.Ordinal))
                                {
                                    itemEntries[j] = itemEntries[j].Substring(0, itemEntries[j].Length - 1);
                                }
                                string[] itemParts = itemEntries[j].Split(new char[]
                                {
                                    ',',
                                });
                                items[j] = new ChangeCameraItem(int.Parse(itemParts[0]), float.Parse(itemParts[1]), float.Parse(itemParts[2]), float.Parse(itemParts[3]));
                            }
                        }
                        cameraStruct[i] = new ChangeCameraStruct(time, items);
                    }
                }
            }
        }

        /// <summary>
        /// A ';' anywhere, or three or more comma parts, marks the string as beast actions. Each
        /// entry is then "int,float,text". "1,0.5,run;2,0.8,jump" gives two entries. Any other
        /// string leaves the target untouched.
        /// </summary>
        private void InitEudemonsAction(ref BeastActionStruct[] eudemonsAction, string str)
        {
            bool isBeastAction = false;
            if (str.Contains(";"))
            {
                isBeastAction = true;
            }
            else
            {
                string[] parts = str.Split(new char[]
                {
                    ','
                });
                if (parts.Length >= 3)
                {
                    isBeastAction = true;
                }
            }
            if (isBeastAction)
            {
                string[] entries = str.Split(new char[]
                {
            ';'
                });
                if (entries.Length > 0)
                {
                    eudemonsAction = new BeastActionStruct[entries.Length];
                    for (int i = 0; i < entries.Length; i++)
                    {
                        string[] entryParts = entries[i].Split(new char[]
                        {
                    ','
                        });
                        eudemonsAction[i] = new BeastActionStruct(int.Parse(entryParts[0]), float.Parse(entryParts[1]), entryParts[2]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A skill node row. Its item-cost text becomes a list of id and count pairs.
    /// </summary>
    public class SkillNodeCfg : CfgBase
    {
        public short RequiredLevel;
        public int EssenceCost;
        public float HpRate;
        public string ItemCost;
        public List<QDropParam> listItemCost;

        public override void ParseSelfClass()
        {
            // listItemCost is always created, so rows with no cost get an empty list rather than
            // null.
            this.listItemCost = new List<QDropParam>();
            // An empty string, or "0" after trimming, means no cost. "1001,2;1002,5" gives
            // ConfigId 1001 with Count 2 and ConfigId 1002 with Count 5.
            if (ItemCost.Length > 0 && ItemCost.Trim() != "0")
            {
                string[] entries = ItemCost.Split(new char[]
                {
                    ';'
                });
                if (entries.Length > 0)
                {
                    for (int i = 0; i < entries.Length; i++)
                    {
                        string[] parts = entries[i].Split(new char[]
                        {
                            ','
                        });
                        listItemCost.Add(new QDropParam
                        {
                            ConfigId = int.Parse(parts[0]),
                            Count = int.Parse(parts[1])
                        });
                    }
                }
            }
            this.ItemCost = null;
        }
    }

    /// <summary>
    /// A wing row. Position holds per-profession attach settings, which GetWingPos looks up by
    /// profession id.
    /// </summary>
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
        /// <summary>
        /// Created with the instance, and each ParseSelfClass call appends to it.
        /// </summary>
        private List<WingCfgPosStruct> posList = new List<WingCfgPosStruct>();

        /// <summary>
        /// Scans the whole list with no early exit, so when ids repeat the last matching entry
        /// wins. With no match, a newly constructed WingCfgPosStruct is returned.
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

        public override void ParseSelfClass()
        {
            // Position must be non-null. Each entry is "id,bone,x,y,z,scale" with at least six
            // parts, for example "1,back,0,0.5,-0.1,1.2". TryParse stores 0 for an unparsable
            // number instead of throwing, and the bone name is taken verbatim.
            string[] entries = this.Position.Split(new char[]
            {
                ';'
            });
            for (int i = 0; i < entries.Length; i++)
            {
                string[] parts = entries[i].Split(new char[]
                {
                    ','
                });
                WingCfgPosStruct empty = new WingCfgPosStruct();
                int.TryParse(parts[0], out empty.id);
                empty.bone = parts[1];
                float.TryParse(parts[2], out empty.offsetX);
                float.TryParse(parts[3], out empty.offsetY);
                float.TryParse(parts[4], out empty.offsetZ);
                float.TryParse(parts[5], out empty.scale);
                this.posList.Add(empty);
            }
            this.Position = null;
        }
    }

    /// <summary>
    /// A star upgrade row. MaterialNeed becomes a list of material id and count pairs.
    /// </summary>
    public class EquipmentRisingStarCfg : CfgBase
    {
        public short PropertyType;
        public int PropertyValue;
        public string MaterialNeed;
        public List<QDropParam> NeedMaterialList = new List<QDropParam>();

        public override void ParseSelfClass()
        {
            // MaterialNeed must be non-null and hold at least one "id,count" pair. An empty string
            // splits into one blank entry, which int.Parse rejects. "200,3;201,1" gives two
            // entries.
            string[] entries = this.MaterialNeed.Split(new char[]
            {
                ';'
            });
            for (int i = 0; i < entries.Length; i++)
            {
                string[] parts = entries[i].Split(new char[]
                {
                    ','
                });
                int configId = int.Parse(parts[0]);
                int count = int.Parse(parts[1]);
                this.NeedMaterialList.Add(new QDropParam
                {
                    ConfigId = configId,
                    Count = count
                });
            }
            this.MaterialNeed = null;
        }
    }

    /// <summary>
    /// An activity summary row. Only GainExp and WorldLvl are parsed, each a ';'-separated list of
    /// integers.
    /// </summary>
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

        public override void ParseSelfClass()
        {
            // Empty entries are not removed, so every item must be an integer: "1;;2" makes
            // int.Parse throw. The raw string is nulled only when it had content.
            if (!string.IsNullOrEmpty(this.GainExp))
            {
                string[] expMapIds = this.GainExp.Split(new char[]
                {
                    ';'
                });
                for (int i = 0; i < expMapIds.Length; i++)
                {
                    this.DropExpMapList.Add(int.Parse(expMapIds[i]));
                }
                this.GainExp = null;
            }
            // Parsed the same way as GainExp. The list is created with the instance, so it stays
            // empty when WorldLvl is empty.
            if (!string.IsNullOrEmpty(this.WorldLvl))
            {
                string[] worldLvAreas = this.WorldLvl.Split(new char[]
                {
                    ';'
                });
                for (int i = 0; i < worldLvAreas.Length; i++)
                {
                    this.WorldLvAreaList.Add(int.Parse(worldLvAreas[i]));
                }
                this.WorldLvl = null;
            }
        }
    }

    /// <summary>
    /// A mapping row. Its "showType,displayId" pairs become a dictionary.
    /// </summary>
    public class SkillShowTypeToDisplayMapCfg : CfgBase
    {
        public string SkilldisplayId;
        public Dictionary<int, int> SkillShowTypeToDisplayIdDic = new Dictionary<int, int>();

        public override void ParseSelfClass()
        {
            if (!string.IsNullOrEmpty(SkilldisplayId))
            {
                // For "1,200;1,300;5", the dictionary ends as {1:200}. One Critical log reports
                // the duplicate key 1, and another reports the one-part entry "5".
                string[] entries = SkilldisplayId.Split(new char[]
                {
                    ';'
                });
                if (entries.Length > 0)
                {
                    for (int i = 0; i < entries.Length; i++)
                    {
                        string[] parts = entries[i].Split(new char[]
                        {
                            ','
                        });
                        // Entries without exactly two parts are logged and skipped rather than
                        // thrown.
                        if (parts.Length == 2)
                        {
                            int key = int.Parse(parts[0]);
                            int value = int.Parse(parts[1]);
                            // The first value for a key is kept, and later duplicates are logged
                            // together with Id.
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

    /// <summary>
    /// The lists passed in are stored by reference, so later changes made by the caller are seen
    /// through this object.
    /// </summary>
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

    /// <summary>
    /// Holds attach settings for one profession: a bone name and three Vector3 values, kept under
    /// the field names as spelled.
    /// </summary>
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
