/*
 * Drives one combatant in a fight. It holds the actor's HP, energy, speed and progress-bar values,
 * and sends each change to its head info bar and, for the player's own actor or a boss, to fight
 * UI events through QEventCenter. InitActor must run after Create, because it reads the fight
 * controller that Create stores and builds the head info that the HP, energy and buff updates use.
 * Buffs come in through AddBuff and UpdateBuffState and leave through the RemoveBuff overloads,
 * which undo each buff's scale, material, animation and state effects with reference counts.
 * Animation goes through EnterState and the PlayAnimation helpers, which apply a stage suffix, the
 * seal state and hold-person locks, while LateUpdate rotates numbered idle variants.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace MELVERIX
{
    public class QFightActorController : QActorController
    {
        // Clip names of the fight animations; idle variants are named "fight_idle_<n>".
        private const string ANIM_FIGHT_IDLE = "fight_idle";
        private const string ANIM_ICE_IDLE = "ice_idle";
        private const string ANIM_RUN = "run";
        private const string ANIM_HURT_NORMAL = "hurt_normal";
        private const string ANIM_ATTACK = "attack";
        private const string ANIM_DEAD = "dead";

        /// <summary>
        /// One visual effect shared by every buff that uses the same display id, with the ids and
        /// types of the buffs that still reference it, so the effect is released only when the last
        /// of them goes.
        /// </summary>
        private class QBuffEffectParam
        {
            public QFxManager.FxInfo Effect;
            public List<int> RefBuffId;
            public List<int> RefBuffType;
        }

        /// <summary>
        /// Value at which the progress bar is full; Distance is divided by it to get the head bar
        /// fraction, so 250 shows as 0.25.
        /// </summary>
        public const int MaxDistance = 1000;
        /// <summary>
        /// Shortest wait in seconds before a random idle variant plays; GetRandomIdleTime adds up
        /// to 10 more.
        /// </summary>
        private const float FightIdleChangeTime = 10f;
        private QFightController FightController;
        public QFightActorHeadInfo HeadInfo;
        public int PositionId;
        public bool IsLeadingActor;
        public bool IsBoss;
        public QBossHpType BossHpType;
        private int MaxHP;
        private int MaxEnergy;
        /// <summary>
        /// Speed from the server data at init, kept as the baseline the Speed setter compares
        /// against to report a raised or lowered speed.
        /// </summary>
        private int oriSpeed;
        public bool IsPlayingSpecialIdle;
        public QBossType BossType;
        public string BossDesc;
        /// <summary>
        /// -1 means no summon attack limit; IsLimitSummonDeath only applies once this is zero or
        /// more.
        /// </summary>
        public int SummonAttackCount = -1;
        public bool CanBeSelected = true;
        public bool IsHide;
        public ProtoBuf.CombaterDto cachedCombaterDto;
        /// <summary>
        /// These counters let buffs of the same kind stack: each removal decrements one, and the
        /// visual or animation effect is undone only when it reaches zero.
        /// </summary>
        public int FrozenRefCount;
        public int PetrifactionRefCount;
        public int HoldPersonRefCount;
        public int ScaleRefCount;
        public int AddAttackCount;
        public int AddCritCount;
        public bool IsSeal;
        private int silencedRefCount;
        private int actorState;
        /// <summary>
        /// Names of the "fight_idle_&lt;number&gt;" clips found on the Animation component in
        /// InitActor, used by LateUpdate to pick random idle variants.
        /// </summary>
        private List<string> animsFightIdle;

        public int SilencedRefCount
        {
            get { return silencedRefCount; }
            // Clamped at zero so an extra removal cannot leave a negative count; the player's own
            // actor also refreshes the state UI.
            set
            {
                silencedRefCount = value;
                if (silencedRefCount < 0)
                {
                    silencedRefCount = 0;
                }
                if (IsLeadingActor)
                {
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_STATE);
                }
            }
        }

        public int ActorState
        {
            get { return actorState; }
            set
            {
                actorState = value;
                if (IsLeadingActor)
                {
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_STATE);
                }
            }
        }

        private int sneerId = -1;

        public int SneerId
        {
            get { return sneerId; }
            // Setting a real target id makes the player's own actor retarget to it through the
            // fight controller; -1 clears the taunt without retargeting.
            set
            {
                sneerId = value;
                if (IsLeadingActor && sneerId != -1)
                {
                    FightController.SetMainTargetId(sneerId);
                }
            }
        }

        private int tolerance;

        public int Tolerance
        {
            get { return tolerance; }
            // An unchanged value returns early, so no UI event is sent for a repeated assignment.
            set
            {
                if (tolerance == value)
                {
                    return;
                }
                tolerance = value;
                if (IsLeadingActor)
                {
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_TOLERANCE, tolerance);
                }
            }
        }

        private int realHp;

        public int RealHp
        {
            get { return realHp; }
            // Clamps into 0..MaxHP, where MaxHP is the current stage's HP for multi-stage actors;
            // with MaxHP 400, assigning 450 stores 400 and -10 stores 0.
            set
            {
                if (realHp == value)
                {
                    return;
                }
                realHp = value > MaxHP
                    ? MaxHP
                    : value < 0
                        ? 0
                        : value;
            }
        } 

        /// <summary>
        /// Turns a total HP into the HP left in the current stage by subtracting all later stages.
        /// With stages [400, 400, 200] at index 0 and value 900, later stages sum to 600 and the
        /// result is 300; results below zero become 0, and actors without stages get the value back
        /// unchanged.
        /// </summary>
        public int GetRealHp(int value)
        {
            int realHp = value;

            if (MultiStageHp.Count > 0)
            {
                int nextStageHp = 0;

                for (int i = 0; i < MultiStageHp.Count; i++)
                {
                    if (i > MultiStageIndex)
                    {
                        nextStageHp += MultiStageHp[i];
                    }
                }

                realHp -= nextStageHp;

                if (realHp < 0)
                {
                    realHp = 0;
                }
            }

            return realHp;
        }

        /// <summary>
        /// After InitActor this holds the HP of each stage, not the raw server values.
        /// </summary>
        public List<int> MultiStageHp = new List<int>();

        private int disHp;

        public int DisHp
        {
            get { return disHp; }
            // Display HP drives the head bar. Death is only triggered here, when both display and
            // real HP are empty, the actor is on its last stage and it is not already dead, so a
            // repeated zero does not run Dead_Api twice.
            set
            {
                disHp = value < 0
                    ? 0
                    : value;

                // In first-combat mode, empty display HP forces real HP to zero too, so the death
                // check below can pass.
                if (QFirstCombat.CombatInstance != null)
                {
                    if (disHp <= 0)
                    {
                        RealHp = 0;
                    }
                }

                if (disHp <= 0 && RealHp <= 0 && CanDead() && ActorState != (int)QActorCombatState.DEAD)
                {
                    Dead_Api();
                }

                UpdateActorHp();
            }
        }

        private int multiStageIndex;
 
        public int MultiStageIndex
        {
            get { return multiStageIndex; }
            // Every assignment sends the stage index to the UI, including the reset to 0 during
            // InitActor.
            set
            {
                multiStageIndex = value;
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_UPDATE_BOSS_HP_STAGE, multiStageIndex);
            }
        }

        private int energy;

        public int Energy
        {
            get { return energy; }
            // Clamped into 0..MaxEnergy before the head bar and, for the player's own actor, the
            // energy UI are refreshed; an unchanged value skips both.
            set
            {
                if (energy == value)
                {
                    return;
                }
                energy = value > MaxEnergy
                    ? MaxEnergy
                    : value < 0
                        ? 0
                        : value;
                UpdateActorEp();
            }
        }

        private int realEnergy;

        public int RealEnergy
        {
            get { return realEnergy; }
            set { realEnergy = value; }
        }

        private int speed;

        public int Speed
        {
            get { return speed; }
            // The UI gets state 1 when the new speed is above the baseline from init, 2 when below
            // and 0 when equal, together with this actor's position id.
            set
            {
                if (speed == value)
                {
                    return;
                }
                speed = value;

                int state = 0; //1 -- up    2 -- down

                if (speed > oriSpeed)
                {
                    state = 1;
                }
                else if (speed < oriSpeed)
                {
                    state = 2;
                }

                Dictionary<string, object> refreshInfo = new Dictionary<string, object>();
                refreshInfo["actorId"] = PositionId;
                refreshInfo["state"] = state;

                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_SPEED_STATE,refreshInfo);
            }
        }

        public float RealDistance;
        public float FixedSkillCDRate;
        private float distance;

        public float Distance
        {
            get { return distance; }
            set
            {
                // In first-combat mode the incoming value is only taken while the stored distance
                // is below MaxDistance; once it has reached it, one full bar is subtracted
                // instead, so a stored 1030 becomes 30.
                if (QFirstCombat.CombatInstance != null)
                {
                    distance = distance >= MaxDistance
                        ? distance - MaxDistance
                        : value;
                }
                else
                {
                    // Otherwise the value is clamped into 0..MaxDistance, so 1200 stores 1000 and
                    // -5 stores 0.
                    distance = value <= 0
                        ? 0
                        : value;
                    if (distance >= MaxDistance)
                    {
                        distance = MaxDistance;
                    }
                }

                float percent = distance / MaxDistance;
                if (HeadInfo != null)
                {
                    HeadInfo.UpdateSpeed(percent);
                }
            }
        }

        /// <summary>
        /// Original materials are captured once, before the first material swap, so
        /// ResetActorMaterial can restore them after frozen, petrified, hidden or color buffs end.
        /// </summary>
        private bool hasCachedMaterial;
        private Material[] cachedRoleMaterials;
        private Material[] cachedLeftWeaponMaterials;
        private Material[] cachedRightWeaponMaterials;
        public float stateAnimTime;
        /// <summary>
        /// Idle rotation timers for LateUpdate: _idleCD counts down to the next variant, _actionCD
        /// counts down the variant clip's length, and _isIdleSpcAct tells which one is running.
        /// </summary>
        private float _idleCD;
        private bool _isIdleSpcAct;
        private float _actionCD;
        public List<QBuffInfo> AllBuffList = new List<QBuffInfo>();
        public List<QBuffInfo> Grardian9SpecialBuffList = new List<QBuffInfo>();
        /// <summary>
        /// Keyed by display id; filled by AddBuffEffect and emptied by RemoveBuffEffect and
        /// RemoveAllBuff.
        /// </summary>
        private Dictionary<int, QBuffEffectParam> buffEffectDic = new Dictionary<int, QBuffEffectParam>();
        /// <summary>
        /// Appended to clip names by PlayAnimWithSuffix, for example "_stage_2" after a stage
        /// change; empty means the plain clips.
        /// </summary>
        private string animStageSuffix = string.Empty;


        /// <summary>
        /// An actor with HP stages can only die on its last stage; earlier stages end with a stage
        /// change instead.
        /// </summary>
        public bool CanDead()
        {
            return MultiStageHp.Count == 0 ||
                   (MultiStageHp.Count > 0 && MultiStageIndex == MultiStageHp.Count - 1);
        }

        public bool IsDead
        {
            get
            {
                if (CanDead())
                {
                    return RealHp <= 0;
                }
                return false;
            }
        }

        protected override void PostInit()
        {

        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FIGHT_DISPLAY_ACTOR, DisplayActor_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FIGHT_SYNC_EVENT_ATTACK_STATE, SyncEventAttackState_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FIGHT_DISPLAY_ACTOR, DisplayActor_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FIGHT_SYNC_EVENT_ATTACK_STATE, SyncEventAttackState_Handler);
        }

        /// <summary>
        /// Adds the component to the actor's game object and stores the fight controller and actor
        /// base that InitActor and EnterState need.
        /// </summary>
        public static QFightActorController Create(ActorBase _actorBase, QFightController fightController)
        {
            QFightActorController actorController = _actorBase.Instance.AddComponent<QFightActorController>();
            actorController.FightController = fightController;
            actorController.actorBase = _actorBase;

            return actorController;
        }

        public void InitActor(ProtoBuf.CombaterDto playerData, string strName)
        {
            // The legacy Animation component is disabled before any clip is played.
            if (animation != null)
            {
                animation.enabled = false;
            }

            cachedCombaterDto = playerData;
            ID = playerData.player_id;
            PositionId = playerData.position_id;
            // Only the actor at the player's own position counts as the leading actor, which
            // enables its UI events in the setters.
            IsLeadingActor = FightController.PlayerPosition == PositionId;
            Name = strName;

            oriSpeed = playerData.speed;
            speed = playerData.speed;
            MaxHP = playerData.max_hp;
            MaxEnergy = playerData.max_energy;
            MultiStageHp = playerData.multi_stage_hp;

            // The server list is rewritten into per-stage HP. With max_hp 1000 and values [600,
            // 200], the new list is [1000-600, 600-200, 200] = [400, 400, 200], one entry longer
            // than the input, and MaxHP becomes the first stage's 400.
            if (MultiStageHp.Count > 0)
            {
                List<int> newList = new List<int>();
                newList.Add(playerData.max_hp - MultiStageHp[0]);

                for (int i = 0; i < MultiStageHp.Count; i++)
                {
                    if (i < MultiStageHp.Count - 1)
                    {
                        newList.Add(MultiStageHp[i] - MultiStageHp[i + 1]);
                    }
                    else
                    {
                        newList.Add(MultiStageHp[i]);
                    }
                }

                MultiStageHp.Clear();
                MultiStageHp.AddRange(newList);

                MultiStageIndex = 0;
                MaxHP = MultiStageHp[MultiStageIndex];
            }

            ActorState = (int) QActorCombatState.ALIVE;
            Tolerance = 0;
            SummonAttackCount = -1;
            IsBoss = false;

            // EnterState plays the idle clip right away; the idle variant list is only built
            // below.
            EnterState(FSMState.Fight_Idle);

            animsFightIdle = new List<string>();
            string prefix = ANIM_FIGHT_IDLE + "_";
            Animation ator = gameObject.GetComponent<Animation>();
            if (ator)
            {
                IEnumerator em = ator.GetEnumerator();
                while (em.MoveNext())
                {
                    AnimationState a = (AnimationState) em.Current;
                    // Only clips named "fight_idle_" plus a whole number are kept, so
                    // "fight_idle_2" is collected while "fight_idle_ex" is not.
                    if (a.name.StartsWith(prefix))
                    {
                        string id = a.name.Substring(prefix.Length);
                        int number;
                        bool isNumber = Int32.TryParse(id, out number);
                        if (isNumber)
                        {
                            animsFightIdle.Add(a.name);
                        }
                    }
                }
            }

            // The head info must exist before Energy is assigned below, since the Energy setter
            // refreshes it.
            HeadInfo = QFightActorHeadInfo.Create(FightController.transHeadInfoRoot, FightController.transComponent, this);
            HeadInfo.SetActive(false);

            // The backing fields are written directly, so these first values skip the clamps and
            // the death check of the HP setters.
            realHp = disHp = MultiStageHp.Count > 0 ? MultiStageHp[MultiStageIndex] : playerData.hp;
            RealEnergy = Energy = playerData.energy;

            if (IsMonster)
            {
                ParseBossTypeAndDescMisc(playerData.config_id, out BossType, out BossDesc);
            }
        }

        void ParseBossTypeAndDescMisc( int monsterCfgId,out QBossType bossType, out string bossDesc)
        {
            // Reads ClientPara1 of misc config 680002 as "monsterId,type,descKey" entries
            // separated by ';'. The Contains test is only a quick substring check; the exact match
            // comes from comparing each entry's parsed id.
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(680002);//boss怪对应关系
            if (!String.IsNullOrEmpty(cfg.ClientPara1))
            {
                if (cfg.ClientPara1.Contains(monsterCfgId.ToString()))
                {

                    string[] bosses = cfg.ClientPara1.Split(';');
                    if (bosses.Length > 0)
                    {
                        for (int i = 0; i < bosses.Length; i++)
                        {
                            string[] bossData = bosses[i].Split(',');
                            // Entries that do not have exactly three fields are skipped; a monster
                            // with no matching entry falls through to NORMAL with an empty
                            // description.
                            if (bossData.Length == 3)
                            {
                                int bossMonsterCfgId = Int32.Parse(bossData[0]);
                                if (monsterCfgId == bossMonsterCfgId)
                                {
                                    int type = int.Parse(bossData[1]);

                                    string descKey = bossData[2];
                                    bossType = (QBossType) type;
                                    bossDesc = QLanguage.GetLangCustom(descKey);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            bossType = QBossType.NORMAL;
            bossDesc = string.Empty;
        }

        public void UpdateActorHp()
        {
            // The fraction uses the current stage's MaxHP, so 200 display HP in a 400 HP stage
            // shows as 0.5.
            float percent = DisHp*1.0f/MaxHP;
            HeadInfo.UpdateHp(percent);
            if (IsBoss)
            {
                Dictionary<string, object> refreshInfo = new Dictionary<string, object>
                {
                    {"actor",this},
                    {"percent",percent}
                };
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_UPDATE_BOSS_HP, refreshInfo);
            }
        }

        private void UpdateActorEp()
        {
            // The head bar is updated only when it exists; the player's own actor also gets the
            // raw energy and fraction in a UI event.
            float percent = Energy * 1.0f/MaxEnergy;
            if (HeadInfo != null)
            {
                HeadInfo.UpdateEnergy(percent);
            }

            if (IsLeadingActor)
            {
                Dictionary<string, object> refreshInfo = new Dictionary<string, object>
                {
                    {"energy",Energy},
                    {"percent",percent}
                };
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FIGHT_UPDATE_ACTOR_EP, refreshInfo);
            }
        }

        private void ResetData()
        {
            AddAttackCount= 0;
            AddCritCount = 0;
        }

        /// <summary>
        /// Marks the actor dead before anything else, so the DisHp death check cannot run this
        /// again. Then it plays the death animation, drops every buff except fake death and clears
        /// the attack and crit counters.
        /// </summary>
        public void Dead_Api()
        {
            ActorState = (int)QActorCombatState.DEAD;
            EnterState(FSMState.Fight_Dead);
            RemoveAllBuff();
            ResetData();

            switch (BossType)
            {
                case QBossType.RAGE_BOSS:
                    {
                        // When a rage boss dies while a revive boss still lives, the revive boss's
                        // description is shown as a warning with %1 replaced by the revive boss's
                        // name and %2 by this actor's name.
                        QFightActorController reviveBoss = FightController.GetBoss(QBossType.REVIVE_BOSS);
                        if (reviveBoss != null && !reviveBoss.IsDead)
                        {
                            string desc = reviveBoss.BossDesc;
                            desc = desc.Replace("%1", reviveBoss.Name);
                            desc = desc.Replace("%2", Name);
                            QFightData.ShowWarning(true, desc);
                        }
                    }
                    break;
                case QBossType.REVIVE_BOSS:
                    {
                        QFightData.ShowWarning(false, string.Empty);
                    }
                    break;
            }

            PlayDeadDropFx();
            RemoveGuradian12Effect();
        }

        private void RemoveGuradian12Effect()
        {
            // Each key holds two position ids: key / 1000000 is the first and key % 1000000 /
            // 10000 is the second, so key 3050000 links positions 3 and 5.
            var effectDic = FightController.skillManager.Guardian12SkillEffectDic;
            if (effectDic.Count > 0)
            {
                List<int> removeList = new List<int>();
                foreach (var item in effectDic)
                {
                    int pos1 = item.Key / 1000000;
                    int pos2 = item.Key % 1000000 / 10000;
                    if (PositionId == pos1 || PositionId == pos2)
                    {
                        removeList.Add(item.Key);

                        if (item.Value != null)
                        {
                            Object.Destroy(item.Value);
                        }

                        QDebug.Log("======Remove Line Effect!!!  pos1: " + pos1 + ", pos2: " + pos2);
                    }
                }

                // Keys are removed only after the foreach ends, because changing a Dictionary
                // while enumerating it throws.
                for (int i = 0; i < removeList.Count; i++)
                {
                    if (effectDic.ContainsKey(removeList[i]))
                    {
                        effectDic.Remove(removeList[i]);
                    }
                }
            }
        }

        private void DisplayActor_Handler(object param)
        {
            Dictionary<string, object> info = (Dictionary<string, object>) param;
            int executerId = (int) info["executer_id"];
            bool show = (bool) info["display"];
            // The event is matched against the current position id. Hiding sets it to -1, so later
            // events for the old position no longer reach this actor, while showing takes the new
            // id from the event.
            if (IsExecuter(executerId))
            {
                if (show)
                {
                    PositionId = (int)info["id"];
                }
                else
                {
                    PositionId = -1;
                }

                HeadInfo.SetActive(show);
                gameObject.SetActive(show);
            }
        }


        private void SyncEventAttackState_Handler(object param)
        {
            var message = (ProtoBuf.SyncEventAttackStatePush) param;
            // When the server reports this position's attack as ready, the effect of its mark buff
            // is shown.
            if (PositionId == message.position_id && message.is_ready)
            {
                ShowBuffEffectByType((int)ProtoBuf.BuffType.BUFF_MARK, true);
            }
        }

        public void DisplayActor(bool b_display)
        {
            HeadInfo.SetActive(b_display);
            gameObject.SetActive(b_display);
        }

        public void TurnBackProgressBar()
        {
            Distance = RealDistance;
        }

        /// <summary>
        /// Positive values show as "-value" with a red gradient, negative values as "+" and their
        /// absolute value with a green gradient, and zero shows nothing; the label size is set to
        /// 45.
        /// </summary>
        public void AddFloatText(int value, float fontSize = 45f)
        {
            UILabel label;
            if (value > 0)
            {
                label = HeadInfo.AddHudText("-" + value, Color.white, 0);
                label.fontSize = 45;
                label.effectStyle = UILabel.Effect.Outline;
                label.effectDistance = new Vector2(1, 1);
                label.effectColor = new Color(4f / 255f, 10f / 255f, 0f / 255f);
                label.applyGradient = true;
                label.gradientTop = new Color(1f, 242f / 255f, 217f / 255f, 1f);
                label.gradientBottom = new Color(1f, 8f / 255f, 23f / 255f, 1f);
                label.depth = 2000;
            }
            else if (value < 0)
            {
                label = HeadInfo.AddHudText("+" + (-value), Color.white, 0);
                label.fontSize = 45;
                label.effectStyle = UILabel.Effect.Outline;
                label.effectDistance = new Vector2(1, 1);
                label.effectColor = new Color(3f / 255f, 97f / 255f, 23f / 255f);
                label.applyGradient = true;
                label.gradientTop = new Color(242f / 255f, 1f, 238f / 255f, 1f);
                label.gradientBottom = new Color(9f / 255f, 1f, 32f / 255f, 1f);
                label.depth = 2000;
            }
        }


        private bool IsExecuter(int id)
        {
            return PositionId == id;
        }

        public bool IsLimitSummonDeath()
        {
            return ActorState == (int)QActorCombatState.SUMMON && SummonAttackCount >= 0;
        }

        /// <summary>
        /// Adds the buff and refreshes the icons, then schedules its emotes. Each ';'-separated
        /// entry of the buff's Emo string is read as "type,p,duration,param"; p is passed as the
        /// timer argument, and the timer callback sends QFIGHT_EXCUTE_EMO with this actor.
        /// </summary>
        public void AddBuff(QBuffInfo buff)
        {
            AllBuffList.Add(buff);

            UpdateBuffIcon();

            if (!string.IsNullOrEmpty(buff.buffCfg.Emo))
            {
                string[] emo = buff.buffCfg.Emo.Split(';');
                if (emo != null && emo.Length > 0)
                {
                    for (int i = 0; i < emo.Length; i++)
                    {
                        string[] emos = emo[i].Split(',');
                        if (emos != null && emos.Length > 0)
                        {
                            float p = float.Parse(emos[1]);

                            Dictionary<string, object> param = new Dictionary<string, object>()
                            {
                                { "type",int.Parse(emos[0]) },
                                { "duration",float.Parse(emos[2]) },
                                { "param",emos[3] },
                                { "actor",this }
                            };

                            QEventCenter.Instance.SendTimerActionEvent(QEventType.QFIGHT_CHANGE_OBJECT, (o) =>
                            {
                                QEventCenter.Instance.SendEvent(QEventType.QFIGHT_EXCUTE_EMO, o);
                            }, param, p);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Effects are released and the effect table is cleared first, so RemoveBuffEffect inside
        /// RemoveBuff finds nothing left to release.
        /// </summary>
        private void RemoveAllBuff()
        {
            foreach (var item in buffEffectDic)
            {
                var buffEffectParam = item.Value;
                QFxManager.Instance.ReleaseFx(buffEffectParam.Effect);
            }
            buffEffectDic.Clear();

            int i = 0;
            // Fake-death buffs stay in the list. Others are undone with forceUpdate false and
            // removed here by index, so the list is changed only in this loop and the icons
            // refresh once at the end.
            while (i < AllBuffList.Count)
            {
                QBuffInfo buff = AllBuffList[i];
                if (buff.buffType != ProtoBuf.BuffType.BUFF_FAKE_DEATH)
                {
                    RemoveBuff(buff, null, false);
                    AllBuffList.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            UpdateBuffIcon();
        }

        public void RemoveAllImmediatelyRemoveBuff()
        {
            for (int i = 0; i < AllBuffList.Count; i++)
            {
                if (AllBuffList[i].immediatelyRemove)
                {
                    // forceUpdate true removes the buff from AllBuffList while this loop is still
                    // indexing it, so the index steps back to the buff that moves into its place.
                    RemoveBuff(AllBuffList[i--],null,true);
                }
            }
        }

        /// <summary>
        /// Only the first buff with this id is removed; param is passed on as the "buff failed"
        /// flag.
        /// </summary>
        public void RemoveBuff(int buff_id, object param = null)
        {
            for (int i = 0; i < AllBuffList.Count; i++)
            {
                QBuffInfo buff = AllBuffList[i];
                if (buff.buffId == buff_id)
                {
                    RemoveBuff(buff, param);
                    break;
                }
            }
        }

        /// <summary>
        /// Undoes one buff. The removal effect plays first; then each special display effect in the
        /// buff config is reverted through its counter, then the buff-type state, then the buff's
        /// visual effect. With forceUpdate true the buff also leaves AllBuffList and the icons
        /// refresh.
        /// </summary>
        private void RemoveBuff(QBuffInfo buff, object param = null, bool forceUpdate = true)
        {
            bool isBuffFail = false;
            if (param != null)
            {
                isBuffFail = (bool) param;
            }
            FightController.skillManager.AddBuffEffect(this, buff.buffId, QBuffPlayType.WHEN_REMOVE);

            Dictionary<int, string> dic = buff.buffCfg.DicSpecialEffect;
            if (dic != null)
            {
                // The scale value's second and third comma fields give the tween time and delay
                // back to scale 1, which starts only when the last scale buff ends.
                if (dic.ContainsKey((int)QSpecialBuffDisType.SCALE))
                {
                    ScaleRefCount--;
                    if (ScaleRefCount <= 0)
                    {
                        string[] scale = dic[(int) QSpecialBuffDisType.SCALE].Split(',');
                        float s = 1;
                        float duration = float.Parse(scale[1]);
                        float delay = float.Parse(scale[2]);
                        Hashtable args = iTween.Hash("x", s, "y", s, "z", s, "time", duration, "delay", delay);
                        iTween.ScaleTo(gameObject, args);
                    }
                }
                // A color buff restores the materials only if no frozen or petrified look is still
                // active, since that would be overwritten.
                if (dic.ContainsKey((int)QSpecialBuffDisType.COLOR) && FrozenRefCount <= 0 && PetrifactionRefCount <= 0)
                {
                    ResetActorMaterial();
                }
                if (dic.ContainsKey((int)QSpecialBuffDisType.FROZEN))
                {
                    FrozenRefCount--;
                    if (FrozenRefCount <= 0)
                    {
                        FrozenRefCount = 0;
                        if (IsHide)
                        {
                            buff.actorController.ChangeActorMaterial("Shader/RoleHideMat");
                        }
                        else
                        {
                            ResetActorMaterial();
                        }   
                     }
                }
                // When petrification ends, a still-active frozen buff gets its frozen material
                // back before the hidden or original look is considered.
                if (dic.ContainsKey((int)QSpecialBuffDisType.PETRIFACTION))
                {
                    PetrifactionRefCount--;
                    if (PetrifactionRefCount <= 0)
                    {
                        PetrifactionRefCount = 0;
                        if (FrozenRefCount > 0)
                        {
                            ChangeActorMaterial("Shader/RoleFrozenMat");
                        }
                        else if (IsHide)
                        {
                            buff.actorController.ChangeActorMaterial("Shader/RoleHideMat");
                        }
                        else
                        {
                            ResetActorMaterial();
                        }
                    }
                }
                if (dic.ContainsKey((int) QSpecialBuffDisType.HOLD_PERSON))
                {
                    HoldPersonRefCount--;
                    if (HoldPersonRefCount <= 0)
                    {
                        HoldPersonRefCount = 0;
                        // A dead actor keeps its death pose instead of going back to idle.
                        if (IsDead == false)
                        {
                            PlayAnimation(ANIM_FIGHT_IDLE, true);
                        }
                    }
                }
                if (dic.ContainsKey((int) QSpecialBuffDisType.CHANGE_ANIMATION_WITH_IDLE))
                {
                    if (IsDead == false)
                    {
                        ChangeAnimationWithSuffix(string.Empty);
                        PlayAnimWithSuffix(ANIM_FIGHT_IDLE, true);
                    }
                }
                if (dic.ContainsKey((int) QSpecialBuffDisType.CHANGE_ANIMATION_WITHOUT_IDLE))
                {
                    if (IsDead == false)
                    {
                        ChangeAnimationWithSuffix(string.Empty);
                    }
                }
            }

            switch (buff.buffType)
            {
                case ProtoBuf.BuffType.BUFF_SNEER:
                    // This runs before the buff leaves AllBuffList, so a count of 1 means the buff
                    // being removed is the last taunt, and only then is the taunt target cleared.
                    if (FindBuffRefCountByType(ProtoBuf.BuffType.BUFF_SNEER) == 1)//最后一个嘲讽buff结束
                    {
                        SneerId = -1;
                    }
                    break;
                case ProtoBuf.BuffType.BUFF_SILENCE:
                    SilencedRefCount--;
                    break;
                case ProtoBuf.BuffType.BUFF_HIDE:
                    IsHide = false;
                    break;
                case ProtoBuf.BuffType.BUFF_WILL_KILL_CRAZY_IN_FUTURE:
                    {
                        ChangeAnimationWithSuffix(string.Empty);
                        // The idle clip is replayed only when the caller passed true as param and
                        // the actor is alive.
                        if (IsDead == false && isBuffFail == true)
                        {
                            PlayAnimWithSuffix(ANIM_FIGHT_IDLE, true);
                        }
                        IsPlayingSpecialIdle = false;
                        QEventCenter.Instance.RemoveBuffTimerEvent(QEventType.QFIGHT_BOSS_SPECIAL_IDLE);
                        QFightData.ShowWarning(false, string.Empty);
                    }break;
                case ProtoBuf.BuffType.BUFF_WILL_BREAK_BOSS_ON_DEATH:
                {
                    if (IsDead)
                    {
                        FightController.skillManager.AddBuffEffect(this, buff.buffId, QBuffPlayType.BY_SPECIAL);
                    }
                }
                    break;
            }

            RemoveBuffEffect(buff.buffId);

            if (forceUpdate == true)
            {
                AllBuffList.Remove(buff);
                UpdateBuffIcon();
            }
        }

        /// <summary>
        /// The UI event is sent only for the player's own actor or a boss; the head info icons
        /// update for every actor.
        /// </summary>
        private void UpdateBuffIcon()
        {
            if (IsLeadingActor || IsBoss)
            {
                Dictionary<string, object> refreshInfo = new Dictionary<string, object>
                {
                    {"actor",this},
                    {"buff_list",AllBuffList}
                };
                QEventCenter.Instance.SendEvent(QEventType.FIGHT_EVENT_BUFF_STATE_UPDATE, refreshInfo);
            }
            HeadInfo.UpdateBuffIcon(AllBuffList);
        }

        public QBuffInfo FindBuffById(int buff_id)
        {
            for (int i = 0; i < AllBuffList.Count; i ++ )
            {
                QBuffInfo buff = AllBuffList[i];
                if (buff.buffId == buff_id)
                {
                    return buff;
                }
            }

            return null;
        }

        public QBuffInfo FindBuffByType(int buffType)
        {
            for (int i = 0; i < AllBuffList.Count; i++)
            {
                QBuffInfo buff = AllBuffList[i];
                if ((int) buff.buffType == buffType)
                {
                    return buff;
                }
            }

            return null;
        }

        /// <summary>
        /// Counts buffs of the given type still in AllBuffList; RemoveBuff relies on the removed
        /// buff still being counted.
        /// </summary>
        private int FindBuffRefCountByType(ProtoBuf.BuffType type)
        {
            int count = 0;
            for (int i = 0; i < AllBuffList.Count; i++)
            {
                if (AllBuffList[i].buffType == type)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// A display id already in use gets its old effect released and replaced by the new one,
        /// and the new buff is added to its references, so two buffs with the same display id share
        /// one effect object.
        /// </summary>
        public void AddBuffEffect(QBuffInfo buffInfo, int display_id, QFxManager.FxInfo effect)
        {
            if (buffEffectDic.ContainsKey(display_id))
            {
                QFxManager.FxInfo fxInfo = buffEffectDic[display_id].Effect;
                QFxManager.Instance.ReleaseFx(fxInfo);  //delete before
                buffEffectDic[display_id].Effect = effect;
                buffEffectDic[display_id].RefBuffId.Add(buffInfo.buffId);
                buffEffectDic[display_id].RefBuffType.Add((int)buffInfo.buffType);

            }
            else
            {
                buffEffectDic.Add(display_id,new QBuffEffectParam()
                {
                   Effect = effect,
                   RefBuffId = new List<int>{ buffInfo.buffId },
                   RefBuffType = new List<int>{ (int)buffInfo.buffType }
                });
            }

        }

        /// <summary>
        /// A buff that is the only reference releases the effect and drops the entry; a shared
        /// effect only loses this buff's id and stays visible for the others.
        /// </summary>
        private void RemoveBuffEffect(int buff_id)
        {
            List<int> removeKeyList = new List<int>();
            foreach (var item in buffEffectDic)
            {
                var buffEffectParam = item.Value;
                if (buffEffectParam.RefBuffId.Contains(buff_id))
                {
                    if (buffEffectParam.RefBuffId.Count == 1)
                    {
                        QFxManager.Instance.ReleaseFx(buffEffectParam.Effect);
                        removeKeyList.Add(item.Key);
                    }
                    else//delete id
                    {
                        buffEffectParam.RefBuffId.Remove(buff_id);
                    }
                }
            }

            for (int i = 0; i < removeKeyList.Count; i++)
            {
                int key = removeKeyList[i];
                if (buffEffectDic.ContainsKey(key))
                {
                    buffEffectDic.Remove(key);
                }
            }
        }

        public void ShowBuffEffectByType(int buffType,bool isShow)
        {
            // Only the first entry referencing the type is toggled.
            foreach (var item in buffEffectDic)
            {
                var buffEffectParam = item.Value;
                if (buffEffectParam.RefBuffType.Contains((int)buffType))
                {
                    buffEffectParam.Effect.fxObject.SetActive(isShow);
                    break;
                }
            }
        }

        /// <summary>
        /// Syncs the buffs with a server id list. Matched ids are removed from the caller's list,
        /// so afterwards it holds only new ids: current [1, 2] with server [2, 3] removes buff 1,
        /// adds buff 3 and leaves the passed list as [3].
        /// </summary>
        public void UpdateBuffState(List<int> buffIdList)
        {
            List<int> removeList = new List<int>();
            for (int i = 0; i < AllBuffList.Count; i++)
            {
                QBuffInfo buff = AllBuffList[i];
                if (!buffIdList.Contains(buff.buffId))
                {
                    removeList.Add(buff.buffId);
                }
                else
                {
                    buffIdList.Remove(buff.buffId);
                }
            }

            for (int i = 0; i < removeList.Count; i++)
            {
                RemoveBuff(removeList[i]);
            }

            for (int i = 0; i < buffIdList.Count; i++)
            {
                int buffId = buffIdList[i];
                QBuffInfo buff = new QBuffInfo(new ProtoBuf.BuffInfo() {buff_id=buffId},this);
                FightController.skillManager.DoAddBuff(buff);
            }
        }

        /// <summary>
        /// The originals are cached before the first swap, so the swapped materials are never saved
        /// as the ones to restore.
        /// </summary>
        public void ChangeActorMaterial(string mat_name)
        {
            CacheActorMaterial();
            QCommon.ChangeActorMaterial(this, mat_name);
        }

        private void CacheActorMaterial()
        {
            if (!hasCachedMaterial)
            {
                // Renderer.materials returns per-renderer instance arrays, which
                // ResetActorMaterial later assigns back as sharedMaterials.
                Renderer conRender = transform.GetComponentInChildren<SkinnedMeshRenderer>();
                if (conRender != null)
                {
                    cachedRoleMaterials = conRender.materials;
                }

                Renderer lWeapon = QCommon.GetWeaponRenderer(this, true);
                if (lWeapon != null)
                {
                    cachedLeftWeaponMaterials = lWeapon.materials;
                }

                Renderer rWeapon = QCommon.GetWeaponRenderer(this, false);
                if (rWeapon != null)
                {
                    cachedRightWeaponMaterials = rWeapon.materials;
                }
                hasCachedMaterial = true;
            }
        }

        private void ResetActorMaterial()
        {
            Renderer conRender = transform.GetComponentInChildren<SkinnedMeshRenderer>();
            if (conRender != null && cachedRoleMaterials != null)
            {
                conRender.sharedMaterials = cachedRoleMaterials;
            }

            Renderer lWeapon = QCommon.GetWeaponRenderer(this, true);
            if (lWeapon != null)
            {
                lWeapon.sharedMaterials = cachedLeftWeaponMaterials;
            }

            Renderer rWeapon = QCommon.GetWeaponRenderer(this, false);
            if (rWeapon != null)
            {
                rWeapon.sharedMaterials = cachedRightWeaponMaterials;
            }
        }

        /// <summary>
        /// The bar fills by speed times elapsed time, for example speed 120 over 0.5 s adds 60;
        /// dead or transforming actors do not advance.
        /// </summary>
        public void UpdateProgressBar(float deltaTime)
        {
            if (ActorState != (int)QActorCombatState.DEAD && ActorState != (int)QActorCombatState.TRANSFORM)
            {
                Distance += Speed * deltaTime;
            }
        }

        public void ChangeAnimationWithSuffix(string suffix = "")
        {
            animStageSuffix = suffix;
        }

        /// <summary>
        /// Nothing happens when the state is unchanged unless force is set. A sealed actor always
        /// loops the ice idle clip whatever the state. Idle, run and hurt use stage-suffixed clips,
        /// while attack, dead and skill use the plain name. Skill with no clip name leaves
        /// stateAnimTime unchanged.
        /// </summary>
        public override void EnterState(FSMState state, bool force = false, string animName = null, bool useDefaultAnim = false)
        {
            if (state != State || force)
            {
                State = state;
                if (actorBase != null && actorBase.Instance != null)
                {
                    if (IsSeal == true)
                    {
                        stateAnimTime = PlayAnimWithSuffix(ANIM_ICE_IDLE, true);
                    }
                    else
                    {
                        switch (State)
                        {
                            case FSMState.Fight_Idle:
                                stateAnimTime = PlayAnimWithSuffix(ANIM_FIGHT_IDLE, true);
                                // Entering idle restarts the wait before the next random idle
                                // variant.
                                _idleCD = GetRandomIdleTime();
                                break;
                            case FSMState.Fight_Run:
                                stateAnimTime = PlayAnimWithSuffix(animName??ANIM_RUN,true);
                                break;
                            case FSMState.Fight_Hurt:
                                stateAnimTime = PlayAnimWithSuffix(animName??ANIM_HURT_NORMAL, false);
                                break;
                            case FSMState.Fight_Attack:
                                stateAnimTime = PlayAnimation(animName??ANIM_ATTACK, false);
                                break;
                            case FSMState.Fight_Dead:
                                stateAnimTime = PlayAnimation(animName??ANIM_DEAD, false);
                                break;
                            case FSMState.Fight_Skill:
                                if (animName != null)
                                {
                                    stateAnimTime = PlayAnimation(animName, false);
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// While a hold-person buff is active, only the death clip can play and 0 is returned;
        /// otherwise the clip length comes from PlayAction.
        /// </summary>
        public float PlayAnimation(string anim_name,bool loop = false)
        {
            if (HoldPersonRefCount <= 0 || anim_name.Equals(ANIM_DEAD))
            {
                return PlayAction(anim_name, loop);
            }
            return 0;
        }

        /// <summary>
        /// Tries the clip with the stage suffix first and uses the plain clip when that one is
        /// missing or has zero length. With suffix "_stage_2", "fight_idle" plays
        /// "fight_idle_stage_2" if it exists.
        /// </summary>
        public float PlayAnimWithSuffix(string anim_name, bool loop)
        {
            string originName = anim_name;
            anim_name = anim_name + animStageSuffix;
            float animTime = 0;
            if (animation[anim_name] != null && animation[anim_name].clip.length> 0)
            {
                animTime = PlayAnimation(anim_name, loop);
            }
            else
            {
                animTime = PlayAnimation(originName, loop);
            }
            return animTime;
        }

        private void PlayDeadDropFx()
        {
            // Only monsters whose config has a positive DeadDropEffect play a drop effect, and the
            // fight end is asked to wait 5 before finishing.
            if (IsMonster)
            {
                MonsterDescCfg cfg = (MonsterDescCfg) Config;
                if (cfg.DeadDropEffect > 0)
                {
                    SkillEffectStruct effectStruct = new SkillEffectStruct((int) cfg.DeadDropEffect, 0, 5);
                    QShowEffectParam param = ObjectPool<QShowEffectParam>.Get();
                    param.Reset((int) EffectOpType.OPTION_SKILL, this, this, effectStruct);
                    QEventCenter.Instance.SendEvent(QEventType.QFIGHT_PLAY_FX, param);
                    QFightData.Instance.SetNeedWaitWhenCombatEnd(5);
                }
                
            }
        }

        /// <summary>
        /// While idle and not playing a special idle, actors with more than one numbered idle
        /// variant alternate two countdowns: a random wait of 10 to 20 seconds, then one play of a
        /// random variant, timed by that clip's length, before looping the main idle again.
        /// </summary>
        void LateUpdate()
        {
            if (State == FSMState.Fight_Idle)
            {
                if (IsPlayingSpecialIdle)
                {
                    return;
                }

                if (animsFightIdle.Count > 1)
                {
                    if (_isIdleSpcAct)
                    {
                        _actionCD -= Time.deltaTime;
                        if (_actionCD < 0)
                        {
                            PlayAnimation(ANIM_FIGHT_IDLE, true);
                            _isIdleSpcAct = false;
                            _idleCD = GetRandomIdleTime();
                        }
                    }
                    else
                    {
                        _idleCD -= Time.deltaTime;
                        if (_idleCD < 0)
                        {
                            string anim = animsFightIdle[UnityEngine.Random.Range(0, animsFightIdle.Count - 1)];
                            _actionCD = PlayAnimation(anim, false);
                            _isIdleSpcAct = true;
                        }
                    }
                }
            }
        }

        private float GetRandomIdleTime()
        {
            // The float overload of Random.Range gives a time from 10 to 20 seconds.
            float time = UnityEngine.Random.Range(FightIdleChangeTime, FightIdleChangeTime + 10);
            return time;
        }

        /// <summary>
        /// Index is the 1-based stage number; 0 and 1 do nothing. Index 2 selects stage index 1, so
        /// with stages [400, 400, 200] MaxHP becomes 400 and the clip suffix becomes "_stage_2".
        /// </summary>
        public void UpdateMulitiStageHp(int index)
        {
            if (index >= 2)
            {
                MultiStageIndex = index - 1;

                MaxHP = MultiStageHp[index - 1];
                // MaxHP is set first so the RealHp clamp uses the new stage. The chained
                // assignment fills RealHp before DisHp, so the DisHp setter sees full HP and does
                // not run its death check.
                DisHp = RealHp = MaxHP;

                ChangeAnimationWithSuffix("_stage_" + index);
            }
        }

        public void CreateDialog(QFirstCombat.QCombatDialogParam dialog)
        {

            float positionX = 0;
            float positionY = 20;

            bool isLeftDirection = false;
            // Host-team actors get the bubble 30 units to the right; others get it 30 to the left
            // with the background flipped on x.
            if (QFightData.Instance.IsInHostTeam(PositionId))
            {
                positionX = 30;
            }
            else
            {
                positionX = -30;
                isLeftDirection = true;
            }
            Transform dialogNode = FightController.transComponent.Find("Dialog");
            Transform cloneNode = ((GameObject) Object.Instantiate(dialogNode.gameObject)).transform;
            cloneNode.gameObject.SetActive(true);
            cloneNode.parent = HeadInfo.FloatFx;
            cloneNode.LocalNormalize();
            cloneNode.localPosition = new Vector3(positionX, positionY, 0);
            UISprite bg = cloneNode.Find("Bg").GetComponent<UISprite>();
            bg.transform.localScale = new Vector3((isLeftDirection?-1:1), 1, 1);
            UILabel label = cloneNode.GetComponent<UILabel>();
            label.alpha = 1;
            label.text = dialog.content;

            // The clone is hidden after the dialog's duration, but never sooner than 0.1 seconds.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.FadeAnimation, HiddenDialog, cloneNode,
                dialog.duration>0.1f?dialog.duration:0.1f);
        }

        /// <summary>
        /// Hides the cloned bubble; the clone itself stays under the head info's float node.
        /// </summary>
        private void HiddenDialog(object param)
        {
            Transform cloneNode = param as Transform;
            if (cloneNode == null)
                return;
            var label = cloneNode.GetComponent<UILabel>();
            label.alpha = 0;
            cloneNode.gameObject.SetActive(false);
        }
    }
}
